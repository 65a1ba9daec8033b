/*
 * Static bitmap helpers for tinting, grayscale conversion, color lightening and resizing. Colorize
 * rewrites the given bitmap's pixels in place through a pixel accessor and returns that same
 * instance. ToGrayscale and ResizeBitmap draw into a new bitmap and leave the source untouched.
 * The methods share no state.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

public sealed class ImageTools
{
    /// <summary>
    /// Maps each pixel's brightness onto the tint: the pixel's brightest channel (or darkest, when
    /// useBrightest is false) is compared with the tint's smallest component, and the excess is
    /// added to every tint channel, capped at 255. Example: tint (100,150,200) and pixel
    /// (180,60,90) give level 180, delta 80, result (180,230,255) with the pixel's alpha.
    /// </summary>
    public static Bitmap Colorize(Bitmap bitmap, Color tint, bool skipGray, bool useBrightest, bool fillDarker) {
        int red = tint.R;
        int green = tint.G;
        int blue = tint.B;
        var minComponent = red;
        if (green < minComponent) {
            minComponent = green;
        }
        if (blue < minComponent) {
            minComponent = blue;
        }
        int level, delta;
        var accessor = new BitmapPixelAccessor(bitmap);
        accessor.LockPixels();
        var width = bitmap.Width;
        var height = bitmap.Height;
        Color pixel;
        for (var x = 0; x < width; x++) {
            for (var y = 0; y < height; y++) {
                pixel = accessor.GetPixel(x, y);
                level = pixel.R;
                // With skipGray set, pixels whose three channels are equal keep their color.
                if (!skipGray || level != pixel.G || level != pixel.B) {
                    if (useBrightest) {
                        if (pixel.G > level) {
                            level = pixel.G;
                        }
                        if (pixel.B > level) {
                            level = pixel.B;
                        }
                    } else {
                        if (pixel.G < level) {
                            level = pixel.G;
                        }
                        if (pixel.B < level) {
                            level = pixel.B;
                        }
                    }
                    if (level > minComponent) {
                        delta = level - minComponent;
                        if (red + delta < 255)
                        {
                            red += delta;
                        }
                        else
                        {
                            red = 255;
                        }
                        if (green + delta < 255)
                        {
                            green += delta;
                        }
                        else
                        {
                            green = 255;
                        }
                        if (blue + delta < 255)
                        {
                            blue += delta;
                        }
                        else
                        {
                            blue = 255;
                        }
                        accessor.SetPixel(x, y, Color.FromArgb(pixel.A, red, green, blue));
                        // The tint components double as working values, so they are restored
                        // before the next pixel.
                        red = tint.R;
                        green = tint.G;
                        blue = tint.B;
                    } else if (fillDarker || level == minComponent) {
                        accessor.SetPixel(x, y, Color.FromArgb(pixel.A, red, green, blue));
                    }
                }
            }
        }
        accessor.UnlockPixels();
        return bitmap;
    }

    public static Image ToGrayscale(Image image) {
        Image Oimg = new Bitmap(image.Width, image.Height);
        var g = Graphics.FromImage(Oimg);
        // Each output channel becomes 0.3 R + 0.59 G + 0.11 B and alpha passes through, so
        // (200,100,50) gives about 124 in all three channels.
        var ptsArray = new[] {
                        new[] {0.3f, 0.3f, 0.3f, 0, 0},
                        new[] {0.59f, 0.59f, 0.59f, 0, 0},
                        new[] {0.11f, 0.11f, 0.11f, 0, 0},
                        new float[] {0, 0, 0, 1, 0},
                        new float[] {0, 0, 0, 0, 1}
        };
        var ia = new ImageAttributes();
        ia.SetColorMatrix(
            new ColorMatrix(ptsArray)
        );
        g.DrawImage(image,
            new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, ia);
        // Only the drawing objects are disposed; the returned bitmap stays with the caller.
        g.Dispose();
        ia.Dispose();
        return Oimg;
    }

    /// <summary>
    /// Moves each channel halfway toward 250 with integer division, so 100 and 101 both become 175;
    /// channels at or above 250 become 250, and the result is opaque because alpha is not carried
    /// over.
    /// </summary>
    public static Color LightenColor(Color color) {
        var limit = 250;

        var red = limit;
        var green = limit;
        var blue = limit;
        if (color.R < limit) {
            red = color.R + (limit - color.R) / 2;
        }
        if (color.G < limit) {
            green = color.G + (limit - color.G) / 2;
        }
        if (color.B < limit) {
            blue = color.B + (limit - color.B) / 2;
        }
        return Color.FromArgb(red, green, blue);
    }

    public static Bitmap ResizeBitmap(Bitmap source, int width, int height) {
        var result = new Bitmap(width, height);
        using (var graphics = Graphics.FromImage(result)) {
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            // Targets narrower than 33 pixels use bicubic smoothing; wider ones use nearest
            // neighbor, keeping hard pixel edges.
            graphics.InterpolationMode = width < 33
                                        ? InterpolationMode.HighQualityBicubic
                                        : InterpolationMode.NearestNeighbor;
            graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            graphics.CompositingQuality = CompositingQuality.HighQuality;
            graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            graphics.DrawImage(source, 0, 0, width, height);
        }
        return result;
    }
}
