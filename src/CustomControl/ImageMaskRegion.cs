using System.Drawing;

namespace CustomControl
{
	/// <summary>
	/// Builds the region of a mask image's opaque pixels, which BitmapButton clips itself to.
	/// </summary>
	public class ImageMaskRegion
	{
		private Image imageMask;
		private Region maskRegion;

		/// <summary>
		/// Setting the mask rebuilds the region at once; null removes both.
		/// </summary>
		public Image ImageMask
		{
			get { return imageMask; }
			set
			{
				imageMask = value;
				maskRegion = (value == null) ? null : CreateRegion(new Bitmap(value));
			}
		}

		/// <summary>
		/// Null without a mask.
		/// </summary>
		public Region MaskRegion
		{
			get { return maskRegion; }
		}

		/// <summary>
		/// Joins each row's runs of pixels whose alpha is not zero.
		/// </summary>
		private static Region CreateRegion(Bitmap mask)
		{
			Region region = new Region(Rectangle.Empty);
			for (int y = 0; y < mask.Height; y++)
			{
				int start = -1;
				for (int x = 0; x <= mask.Width; x++)
				{
					bool opaque = x < mask.Width && mask.GetPixel(x, y).A != 0;
					if (opaque && start < 0)
					{
						start = x;
					}
					else if (!opaque && start >= 0)
					{
						region.Union(new Rectangle(start, y, x - start, 1));
						start = -1;
					}
				}
			}
			mask.Dispose();
			return region;
		}
	}
}
