/*
 * Option sets for CSlide: one image effect choice, and sort orders with each key offered both
 * ascending and descending.
 */
namespace CSlide {
    internal enum ImageEffect {
        None, 
        Grayscale
    }

    internal enum ImageSorting {
        AsFound,
        NameAscend,
        NameDescend,
        TakenAscend,
        TakenDescend,
        CreatedAscend,
        CreatedDescend,
        ModifiedAscend,
        ModifiedDescend,
        TypeAscend,
        TypeDescend,
        SizeAscend,
        SizeDescend
    }
}
