using System;
using System.Drawing;
using System.IO;

internal sealed class ImageLoader : BackgroundPoller
{
    public Exception Error;

    public Image Result;

    private Image image;

    private string path;

    private ColorMode colorMode;

    private bool autoRotate;

    public ImageLoader(string path, ColorMode colorMode, bool autoRotate)
    {
        this.path = path;
        this.colorMode = colorMode;
        this.autoRotate = autoRotate;
    }

    protected override void DoWork(object state)
    {
        try
        {
            using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                // A GDI+ image loaded from a stream needs that stream for its whole life, so all
                // work is done before the using block closes it.
                image = Image.FromStream(fileStream, false, false);
                // Property 274 is the EXIF orientation tag. Values 2 to 8 map to one flip or
                // rotation each; 1 or any other value leaves the image as is.
                if (autoRotate && Array.IndexOf<int>(image.PropertyIdList, 274) > -1)
                {
                    switch (image.GetPropertyItem(274).Value[0])
                    {
                        case 2:
                            image.RotateFlip(RotateFlipType.RotateNoneFlipX);
                            break;
                        case 3:
                            image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                            break;
                        case 4:
                            image.RotateFlip(RotateFlipType.Rotate180FlipX);
                            break;
                        case 5:
                            image.RotateFlip(RotateFlipType.Rotate90FlipX);
                            break;
                        case 6:
                            image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                            break;
                        case 7:
                            image.RotateFlip(RotateFlipType.Rotate270FlipX);
                            break;
                        case 8:
                            image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                            break;
                    }
                }
                if (colorMode == ColorMode.Grayscale)
                {
                    // The converted image replaces the field, and the source bitmap is disposed
                    // straight after to free its memory.
                    Image original = image;
                    image = ImageTools.ToGrayscale(image);
                    original.Dispose();
                }
                // The clone does not depend on the file stream, so Result stays usable after the
                // stream and the working image are disposed.
                Result = (Image)image.Clone();
                image.Dispose();
            }
        }
        catch (Exception ex)
        {
            // On any failure Result stays null and the exception is kept for the caller to read.
            Error = ex;
        }
    }
}
