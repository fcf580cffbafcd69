/*
 * Button drawn from one image per visual state. The state lives in status and is changed by the
 * mouse, focus and Enabled handlers through BtnStatus, which invalidates the control. OnPaint then
 * takes the state's image from GetCurrentImage, centers it, draws the text at the point from
 * CalcTextTopLeft and applies the mask region from imageMask last.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Text;

namespace CustomControl
{
	public class BitmapButton : Button
	{
        public enum ButtonStatus
        {
            None,
            Normal,
            Focused,
            Clicked,
            MouseOver,
            Disable,
        }

		/// <summary>
		/// Color.Empty leaves the image as is; any other color is made transparent in the drawn
		/// image on each paint.
		/// </summary>
		private Color transparentColor = Color.Empty;
		protected ButtonStatus status = ButtonStatus.Normal;
		private Image imageNormal;
		private Image imageClicked;
		private Image imageFocused;
		private Image imageMouseOver;
		private Image imageDisabled;
		protected ImageMaskRegion imageMask;
        /// <summary>
        /// True from a left-button press until the next mouse up; mouse move and leave use it to
        /// tell a press from a hover.
        /// </summary>
        private bool CapturingMouse;
		/// <summary>
		/// Starts at the enum's default, SystemDefault, until TextRendering is set.
		/// </summary>
		protected TextRenderingHint rendering;
		private System.ComponentModel.Container components = null;

		public BitmapButton()
		{
			// この呼び出しは Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();
			
			// Created here because the ImageMask property and OnPaint dereference it without a
			// null check.
			imageMask = new ImageMaskRegion();
			SetStyle(ControlStyles.SupportsTransparentBackColor,true);
			BackColor = Color.Transparent;
			FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            ForeColor = Color.Transparent;
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            
		}
		#endregion
		/// <summary>
		/// Hides Control.Enabled, so status follows only when this is set through a BitmapButton
		/// reference; setting it through a Control or Button reference leaves status unchanged.
		/// </summary>
		public new bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
				if (value)
				{
					if (this.Focused)
					{
						BtnStatus = ButtonStatus.Focused;
					}
					else
					{
						BtnStatus = ButtonStatus.Normal;
					}
				}
				else
				{
					BtnStatus = ButtonStatus.Disable;
				}
			}
		}
		/// <summary>
		/// Kept usable from code but hidden from the property browser, so pictures are set through
		/// the per-state image properties.
		/// </summary>
		[Browsable(false)]
		public new Image Image{
			get{
				return base.Image;
			}
			set{
				base.Image = value;
			}
		}
		[Browsable(false)]
		public new System.Windows.Forms.ImageList ImageList{
			get{
				return base.ImageList;
			}
			set{
				base.ImageList = value;
			}
		}
		[Browsable(false)]
		public new int ImageIndex{
			get{
				return base.ImageIndex;
			}
			set{
				base.ImageIndex = value;
			}
		}
		[Browsable(false)]
		public new string ImageKey{
			get{
				return base.ImageKey;
			}
			set{
				base.ImageKey = value;
			}
		}
		/// <summary>
		/// OnPaint uses this hint for the text unless
		/// BRIRARIA_Lens_Register.CurrentCulture.isNotAntiAlias() returns true, in which case
		/// SystemDefault is used; setting it does not invalidate.
		/// </summary>
		[Browsable(true)]
		[Category("Appearance"),Description("テキストのレンダリングを設定します")]
		[RefreshPropertiesAttribute(RefreshProperties.Repaint)]
		public TextRenderingHint TextRendering
		{
			get
			{
				return rendering;
			}
			set
			{
				rendering = value;
			}
		}
		/// <summary>
		/// These setters store the image without calling Invalidate, so a change shows at the next
		/// repaint. OnPaint casts the chosen image to Bitmap, so each must be one.
		/// </summary>
		[Browsable(true)]
		[Category("Appearance"),Description("通常時のイメージを設定します")]
		[RefreshPropertiesAttribute(RefreshProperties.Repaint)]
		public Image ImageNormal
		{
			get{return imageNormal;}
			set{imageNormal = value;}
		}
		[Browsable(true)]
		[Category("Appearance"),Description("ボタンがマウスオーバーされたときのイメージを設定します")]
		[RefreshPropertiesAttribute(RefreshProperties.Repaint)]
		public Image ImageMouseOver{
			get{return imageMouseOver;}
			set{imageMouseOver = value;}
		}
		[Browsable(true)]
		[Category("Appearance"),Description("ボタンがフォーカスされたときのイメージを設定します")]
		[RefreshPropertiesAttribute(RefreshProperties.Repaint)]
		public Image ImageFocused{
			get{return imageFocused;}
			set{imageFocused = value;}
		}
		[Browsable(true)]
		[Category("Appearance"),Description("ボタンがクリックされたときのイメージを設定します")]
		[RefreshPropertiesAttribute(RefreshProperties.Repaint)]
		public Image ImageClicked{
			get{return imageClicked;}
			set{imageClicked = value;}
		}
		[Browsable(true)]
		[Category("Appearance"),Description("ボタンが無効状態のときのイメージを設定します")]
		[RefreshPropertiesAttribute(RefreshProperties.Repaint)]
		public Image ImageDisabled{
			get{return imageDisabled;}
			set{imageDisabled = value;}
		}
		/// <summary>
		/// Bitmap.MakeTransparent changes the stored image object itself, because OnPaint gets the
		/// same instance the state property holds.
		/// </summary>
		[Browsable(true)]
		[Category("Appearance"),Description("描画されたときに透明に表示される色です")]
		[RefreshPropertiesAttribute(RefreshProperties.Repaint)]
		public Color TransparentColor
		{
			get
			{
				return transparentColor;
			}
			set
			{
				transparentColor = value;
			}
		}

		[Browsable(true)]
		[Category("Appearance"),Description("リージョンを作成するマスクパターン")]
		[RefreshPropertiesAttribute(RefreshProperties.Repaint)]
		public Image ImageMask
		{
			get{return imageMask.ImageMask;}
			set{imageMask.ImageMask = value;}
		}
		protected ButtonStatus BtnStatus
		{
			get
			{
				return this.status;
			}
			set
			{
				status = value;
				Invalidate();
			}
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			Bitmap image = (Bitmap)GetCurrentImage(this.BtnStatus);
			// Base painting runs when either the state image or the mask image is missing, so a
			// button with an image but no mask still gets the base background under it.
			if (image == null || imageMask.ImageMask == null)
			{
				base.OnPaint(e);
			}

			if (image != null)
			{
				if (TransparentColor != Color.Empty)
				{
					image.MakeTransparent(TransparentColor);
				}
				// Integer centering: a 100x40 button with a 60x20 image gives x = 20, y = 10; an
				// image larger than the button gets a negative offset and is clipped on both
				// sides.
				int x = (Width - image.Width) / 2;
				int y = (Height - image.Height) / 2;

				e.Graphics.DrawImage(image, x, y, image.Width, image.Height);
			}				
			if (this.Text != String.Empty)
			{
				// Text position is measured with the current Graphics and aligned within the
				// client area. Disabled text is always drawn gray, and the constructor's
				// transparent fore color is drawn in the system's text color.
				SizeF size = e.Graphics.MeasureString(this.Text, this.Font);
				Point point = CalcTextTopLeft(this.TextAlign, this.ClientRectangle, new Size((int)size.Width,(int)size.Height));
				if (this.Enabled)
				{
					using (Brush b = new SolidBrush(this.ForeColor.A == 0 ? SystemColors.ControlText : this.ForeColor))
					{
						e.Graphics.TextRenderingHint = BRIRARIA_Lens_Register.CurrentCulture.isNotAntiAlias() ? TextRenderingHint.SystemDefault : rendering;
						e.Graphics.DrawString(this.Text, this.Font, b, point);
					}
				}
				else
				{
					e.Graphics.TextRenderingHint = BRIRARIA_Lens_Register.CurrentCulture.isNotAntiAlias() ? TextRenderingHint.SystemDefault : rendering;
					e.Graphics.DrawString(this.Text, this.Font, Brushes.Gray, point);
				}
			}
			// The region is reassigned after drawing on every paint where MaskRegion is non-null;
			// a null region leaves the current Region as it is.
			Region rgn = imageMask.MaskRegion;
			if (rgn != null)
			{
				this.Region = rgn;
			}
			
		}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Only the left button enters the pressed state; capture keeps move and up events
			// coming here after the pointer leaves the control.
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				Capture = true;
				CapturingMouse = true;
				BtnStatus = ButtonStatus.Clicked;
			}
		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			// Ends the press wherever the pointer is released: an enabled button goes to Focused,
			// while a disabled one keeps its status.
			if (CapturingMouse)
			{
				if (Enabled)
				{
					BtnStatus = ButtonStatus.Focused;
				}
				CapturingMouse = false;
				Capture = false;
			}
			
		}
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (CapturingMouse)
			{
				Rectangle ClientRect = new Rectangle(0,0,Width,Height);
				// While pressed, a pointer inside the client area sets Focused only from states
				// other than Clicked and Focused, so a press keeps its Clicked image; outside,
				// status is left as is.
				if (ClientRect.Contains(new Point(e.X,e.Y)))
				{
					if ((BtnStatus != ButtonStatus.Clicked) && (BtnStatus != ButtonStatus.Focused))
					{
						BtnStatus = ButtonStatus.Focused;
					}
				}
				Capture = true;
			}
			else
			{
				// Hover shows the mouse-over image only while enabled and unfocused; the
				// comparison avoids an Invalidate on every move.
				if (!Focused && this.Enabled)
				{
					if( BtnStatus != ButtonStatus.MouseOver)
					{
						BtnStatus = ButtonStatus.MouseOver;
					}
				}
			}
		}
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);

			// A press in progress or a focused button keeps its status when the pointer leaves.
			if (!CapturingMouse)
			{
				if (!Focused && this.Enabled)
				{
					BtnStatus = ButtonStatus.Normal;
				}
			}
		}
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			if (Enabled)
			{
				BtnStatus = ButtonStatus.Focused;
			}
		}
		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus (e);
			if (Enabled)
			{
				BtnStatus = ButtonStatus.Normal;
			}
		
		}
		
		/// <summary>
		/// Every state except None falls back to ImageNormal when its own image is null, and
		/// Clicked tries ImageFocused first: with only normal and focus images set, Clicked gives
		/// the focus image. None returns null, so OnPaint draws no image.
		/// </summary>
		protected Image GetCurrentImage(ButtonStatus status)
		{
			//デフォルトは初期状態のイメージを返す						
			Image image = this.ImageNormal;

			switch(status)
			{
				case ButtonStatus.None:
				{
					image = null;
				}
					break;
				case ButtonStatus.Normal:
				{
					//通常時
					if (this.ImageNormal != null)
					{
						image = this.ImageNormal;
					}
				}
					break;
				case ButtonStatus.Clicked:
				{
					//クリック時
					if (this.ImageClicked != null)
					{
						//クリックされたときのイメージがあれば
						image = this.ImageClicked;
					}
					else if (this.ImageFocused != null)
					{
						//フォーカスされたときのイメージが代わりに使用される
						image = this.ImageFocused;
					}
				}
					break;
				case ButtonStatus.Focused:
				{
					//フォーカス状態
					if (this.ImageFocused != null)
					{
						image = this.ImageFocused;
					}
				}
					break;
				case ButtonStatus.MouseOver:
				{
					//マウスカーソル上
					if (this.ImageMouseOver != null)
					{
						image = this.ImageMouseOver;
					}
				}
					break;
				case ButtonStatus.Disable:
				{
					//disable状態
					if (this.ImageDisabled != null)
					{
						image = this.ImageDisabled;
					}
				}
					break;

			}
			return image;
		
		}

		/// <summary>
		/// Offsets are computed inside rect, then shifted by its Left and Top. MiddleCenter with a
		/// 100x40 rect at (0,0) and 60x20 text gives (20, 10); text larger than rect gives negative
		/// offsets.
		/// </summary>
		protected virtual Point CalcTextTopLeft(ContentAlignment align, Rectangle rect, Size size)
		{

			Point pt = new Point(0,0);
			switch(align)
			{
				case ContentAlignment.BottomCenter:
				{
					pt.X = (rect.Width - size.Width) / 2;
					pt.Y = rect.Height - size.Height;
				}
					break;
				case ContentAlignment.BottomLeft:
				{
					pt.X = 0;
					pt.Y = rect.Height - size.Height;
				}
					break;
				case ContentAlignment.BottomRight:
				{
					pt.X = rect.Width - size.Width;
					pt.Y = rect.Height - size.Height;
				}
					break;
				case ContentAlignment.MiddleCenter:
				{
					pt.X = (rect.Width - size.Width) / 2;
					pt.Y = (rect.Height - size.Height) / 2;
				}
					break;
				case ContentAlignment.MiddleLeft:
				{
					pt.X = 0;
					pt.Y = (rect.Height - size.Height) / 2;
				}
					break;
				case ContentAlignment.MiddleRight:
				{
					pt.X = rect.Width - size.Width;
					pt.Y = (rect.Height - size.Height) / 2;
				}
					break;
				case ContentAlignment.TopCenter:
				{
					pt.X = (rect.Width - size.Width) / 2;
					pt.Y = 0;
				}
					break;
				case ContentAlignment.TopLeft:
				{
					pt.X = 0;
					pt.Y = 0;
				}
					break;
				case ContentAlignment.TopRight:
				{
					pt.X = rect.Width - size.Width;
					pt.Y = 0;
				}
					break;
			}
			pt.X += rect.Left;
			pt.Y += rect.Top;
			return pt;
		}
	
	}
}
