using System;
using System.Drawing;

namespace CustomControl
{
	/// <summary>
	/// BitmapButton with a Checked state. The checked and unchecked image pairs decide which
	/// images the button shows for its normal, mouse-over and focused states.
	/// </summary>
	public class BitmapToggleButton : BitmapButton
	{
		private bool isChecked;
		private bool autoToggle;
		private Image imageNormalChecked;
		private Image imageNormalUnChecked;
		private Image imageMouseOverChecked;
		private Image imageMouseOverUnChecked;
		private Image imageFocusedChecked;
		private Image imageFocusedUnChecked;

		public bool Checked
		{
			get { return isChecked; }
			set
			{
				isChecked = value;
				UpdateImages();
			}
		}

		/// <summary>
		/// When set, a click flips Checked before the Click handlers run.
		/// </summary>
		public bool AutoToggle
		{
			get { return autoToggle; }
			set { autoToggle = value; }
		}

		public Image ImageNormalChecked
		{
			get { return imageNormalChecked; }
			set { imageNormalChecked = value; UpdateImages(); }
		}

		public Image ImageNormalUnChecked
		{
			get { return imageNormalUnChecked; }
			set { imageNormalUnChecked = value; UpdateImages(); }
		}

		public Image ImageMouseOverChecked
		{
			get { return imageMouseOverChecked; }
			set { imageMouseOverChecked = value; UpdateImages(); }
		}

		public Image ImageMouseOverUnChecked
		{
			get { return imageMouseOverUnChecked; }
			set { imageMouseOverUnChecked = value; UpdateImages(); }
		}

		public Image ImageFocusedChecked
		{
			get { return imageFocusedChecked; }
			set { imageFocusedChecked = value; UpdateImages(); }
		}

		public Image ImageFocusedUnChecked
		{
			get { return imageFocusedUnChecked; }
			set { imageFocusedUnChecked = value; UpdateImages(); }
		}

		protected override void OnClick(EventArgs e)
		{
			if (autoToggle)
			{
				Checked = !Checked;
			}
			base.OnClick(e);
		}

		/// <summary>
		/// A pair that is not set leaves the image of its state as it is.
		/// </summary>
		private void UpdateImages()
		{
			Image normal = isChecked ? imageNormalChecked : imageNormalUnChecked;
			Image mouseOver = isChecked ? imageMouseOverChecked : imageMouseOverUnChecked;
			Image focused = isChecked ? imageFocusedChecked : imageFocusedUnChecked;
			if (normal != null)
			{
				ImageNormal = normal;
			}
			if (mouseOver != null)
			{
				ImageMouseOver = mouseOver;
			}
			if (focused != null)
			{
				ImageFocused = focused;
			}
			Invalidate();
		}
	}
}
