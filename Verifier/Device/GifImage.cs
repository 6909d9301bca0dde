using System.Drawing;
using System.Drawing.Imaging;

namespace Verifier.Device
{
	/// <summary>
	/// Steps through the frames of an animated image such as an animated GIF. Each GetNextFrame
	/// returns a copy of the next frame, which the caller owns and may dispose. After the last
	/// frame it starts again at the first or, with ReverseAtEnd, runs backwards.
	/// </summary>
	public class GifImage
	{
		private Image _gifImage;
		private FrameDimension _dimension;
		private int _frameCount;
		private int _currentFrame = -1;
		private int _step = 1;

		public GifImage(Image image)
		{
			_gifImage = image;
			_dimension = new FrameDimension(image.FrameDimensionsList[0]);
			_frameCount = image.GetFrameCount(_dimension);
		}

		public bool ReverseAtEnd { get; set; }

		public Image GetNextFrame()
		{
			_currentFrame += _step;
			if ((_currentFrame >= _frameCount) || (_currentFrame < 0))
			{
				if (ReverseAtEnd && (_frameCount > 1))
				{
					_step = -_step;
					_currentFrame += 2 * _step;
				}
				else
				{
					_currentFrame = 0;
				}
			}
			_gifImage.SelectActiveFrame(_dimension, _currentFrame);
			return new Bitmap(_gifImage);
		}
	}
}
