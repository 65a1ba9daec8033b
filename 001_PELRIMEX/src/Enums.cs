/// <summary>
/// Color mode options, plus sort orders that keep found order or sort ascending or descending by
/// one field.
/// </summary>
internal enum ColorMode
{
    None,
    Grayscale
}

internal enum SortOrder
{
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
