/*
 * Gives pointer access to the pixels of a bitmap locked as 32-bit ARGB. LockPixels must run before
 * any GetPixel, NextPixel or SetPixel call, and UnlockPixels after them; unlocking clears the base
 * pointer. Pixel mirrors the in-memory byte order of each 4-byte pixel: blue, green, red, alpha.
 */
using System.Drawing;
using System.Drawing.Imaging;

internal sealed class BitmapPixelAccessor {

	private struct Pixel {

		public byte blue;

		public byte green;

		public byte red;

		public byte alpha;

		public override string ToString() {
			return ResourceStrings.ResolveString(53112203) + alpha + ResourceStrings.ResolveString(53112195) + red + ResourceStrings.ResolveString(53112195) + green + ResourceStrings.ResolveString(53112195) + blue + ResourceStrings.ResolveString(53107784);
		}
	}

	private Bitmap bitmap;

	private int stride;

	private BitmapData bitmapData;

	private unsafe byte* scan0;

	private unsafe Pixel* current;

	public unsafe BitmapPixelAccessor(Bitmap img) {
		scan0 = null;
		current = null;
		bitmap = img;
	}

	public unsafe void LockPixels() {
		Rectangle rectangle = new Rectangle(Point.Empty, bitmap.Size);
		// Row length in bytes, rounded up to a multiple of 4; with 4-byte pixels it already is
		// one, e.g. width 10 gives 40.
		stride = rectangle.Width * sizeof(Pixel);
		if (stride % 4 != 0) {
			stride = 4 * (stride / 4 + 1);
		}
		bitmapData = bitmap.LockBits(rectangle, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
		scan0 = (byte*)bitmapData.Scan0.ToPointer();
	}

	public unsafe Color GetPixel(int x, int y) {
		// The address is the row start plus the column offset, e.g. (2,1) at width 10 is scan0 +
		// 40 + 8.
		current = (Pixel*)(scan0 + y * stride + x * sizeof(Pixel));
		return Color.FromArgb(current->alpha, current->red, current->green, current->blue);
	}

	public unsafe Color NextPixel() {
		// Steps to the pixel after the one last read, so a GetPixel call must come first to set
		// the starting point.
		current++;
		return Color.FromArgb(current->alpha, current->red, current->green, current->blue);
	}

	public unsafe void SetPixel(int x, int y, Color val) {
		Pixel* ptr = (Pixel*)(scan0 + y * stride + x * sizeof(Pixel));
		ptr->alpha = val.A;
		ptr->red = val.R;
		ptr->green = val.G;
		ptr->blue = val.B;
	}

	public unsafe void UnlockPixels() {
		bitmap.UnlockBits(bitmapData);
		bitmapData = null;
		scan0 = null;
	}
}
