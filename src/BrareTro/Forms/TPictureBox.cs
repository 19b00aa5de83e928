using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace BrareTro.Forms
{
	/// <summary>
	/// TPictureBox is a PictureBox tile with a label and a line border, that changes its image and colors while the pointer is over it
	/// </summary>
	public class TPictureBox : PictureBox
	{
		/// <summary>
		/// True while the pointer is over the tile; the hover image and colors are shown then.
		/// </summary>
		private bool Hover_ = false;

		private Color BorderColor_ = Color.Black;
		/// <summary>
		/// Color for the border drawn on the edge of the tile
		/// </summary>
		[DefaultValue(typeof(Color), "Black")]
		public Color BorderColor
		{
			get { return BorderColor_; }
			set { BorderColor_ = value; Refresh(); }
		}

		private Color BorderColorHover_ = Color.Black;
		/// <summary>
		/// Color for the border while the pointer is over the tile
		/// </summary>
		[DefaultValue(typeof(Color), "Black")]
		public Color BorderColorHover
		{
			get { return BorderColorHover_; }
			set { BorderColorHover_ = value; Refresh(); }
		}

		private Color LabelColor_ = Color.Black;
		/// <summary>
		/// Color for the label text
		/// </summary>
		[DefaultValue(typeof(Color), "Black")]
		public Color LabelColor
		{
			get { return LabelColor_; }
			set { LabelColor_ = value; Refresh(); }
		}

		private Color LabelColorHover_ = Color.Black;
		/// <summary>
		/// Color for the label text while the pointer is over the tile
		/// </summary>
		[DefaultValue(typeof(Color), "Black")]
		public Color LabelColorHover
		{
			get { return LabelColorHover_; }
			set { LabelColorHover_ = value; Refresh(); }
		}

		private Font LabelFont_ = Control.DefaultFont;
		/// <summary>
		/// Font for the label text
		/// </summary>
		public Font LabelFont
		{
			get { return LabelFont_; }
			set { LabelFont_ = value; Refresh(); }
		}

		private string LabelText_ = "";
		/// <summary>
		/// Text of the label, drawn centered along the bottom of the tile
		/// </summary>
		[DefaultValue("")]
		public string LabelText
		{
			get { return LabelText_; }
			set { LabelText_ = value; Refresh(); }
		}

		private Image TBackgroundImage_;
		/// <summary>
		/// Background image of the tile
		/// </summary>
		[DefaultValue(null)]
		public Image TBackgroundImage
		{
			get { return TBackgroundImage_; }
			set { TBackgroundImage_ = value; if (!Hover_) { BackgroundImage = value; } }
		}

		private Image TBackgroundImageHover_;
		/// <summary>
		/// Background image of the tile while the pointer is over it
		/// </summary>
		[DefaultValue(null)]
		public Image TBackgroundImageHover
		{
			get { return TBackgroundImageHover_; }
			set { TBackgroundImageHover_ = value; if (Hover_) { BackgroundImage = value; } }
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			Hover_ = true;
			BackgroundImage = TBackgroundImageHover_;
			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			Hover_ = false;
			BackgroundImage = TBackgroundImage_;
			Invalidate();
		}

		/// <summary>
		/// The label is drawn over the background image, and the one-pixel border last, on top.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			using (Brush LabelBrush = new SolidBrush(Hover_ ? LabelColorHover_ : LabelColor_))
			using (StringFormat LabelFormat = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Far })
			{
				e.Graphics.DrawString(LabelText_, LabelFont_, LabelBrush, ClientRectangle, LabelFormat);
			}
			using (Pen BorderPen = new Pen(Hover_ ? BorderColorHover_ : BorderColor_)) //Must Dispose
			{
				e.Graphics.DrawRectangle(BorderPen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
			}
		}
	}
}
