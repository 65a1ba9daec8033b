/*
 * Wraps an image together with its first frame dimension. GetFrameCopy rewinds the image to frame
 * 0 and returns a clone of that frame.
 */
using System.Drawing;
using System.Drawing.Imaging;

internal sealed class AnimatedImageFrames {

	private Image image;

	private FrameDimension dimension;

	private int frameCount;

	public AnimatedImageFrames(Image img) {
		image = img;
		// The first dimension listed by the image is used, and frameCount counts the frames along
		// it.
		dimension = new FrameDimension(image.FrameDimensionsList[0]);
		frameCount = image.GetFrameCount(dimension);
	}

	public Image GetFrameCopy() {
		image.SelectActiveFrame(dimension, 0);
		return (Image)image.Clone();
	}
}
