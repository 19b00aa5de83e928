using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace BrareTro.Forms
{
	/// <summary>
	/// TForm is an enhanced/custom Form that has movable/sizeable properties and may be given a custom look with use of it's properties
	/// </summary>
	public class TForm : Form
	{
		/// <summary>
		/// Width in pixels of the band along each edge that WndProc reports as a resize area.
		/// </summary>
		private int ResizeBorderSize_ = 5;
		public PictureBox MinimizeButton = new PictureBox();
		public PictureBox WindowStateButton = new PictureBox();
		public PictureBox ExitButton = new PictureBox();

		/// <summary>
		/// The standard border is removed, so this class supplies the edges, caption buttons,
		/// moving and resizing. ResizeRedraw repaints the tiled borders at every size, not only in
		/// newly exposed strips.
		/// </summary>
		public TForm()
		{
			FormBorderStyle = FormBorderStyle.None;
			this.DoubleBuffered = true;
			this.ResizeRedraw = true;
			this.Controls.Add(MinimizeButton);
			this.Controls.Add(WindowStateButton);
			this.Controls.Add(ExitButton);

			ExitButton.BackgroundImageLayout = ImageLayout.Stretch;
			ExitButton.Cursor = Cursors.Hand;
			ExitButton.Size = new Size(28,28);
			ExitButton.Margin = new Padding(0);
			ExitButton.Name = "ExitButton";
			ExitButton.TabIndex = 14;
			ExitButton.TabStop = false;
			ExitButton.Anchor = AnchorStyles.None;
			ExitButton.Click += new EventHandler(ExitButton_Click);

			WindowStateButton.BackgroundImageLayout = ImageLayout.Stretch;
			WindowStateButton.Cursor = Cursors.Hand;
			WindowStateButton.Size = new Size(28,28);
			WindowStateButton.Margin = new Padding(0);
			WindowStateButton.Name = "WindowStateButton";
			WindowStateButton.TabIndex = 13;
			WindowStateButton.TabStop = false;
			WindowStateButton.Anchor = AnchorStyles.None;
			WindowStateButton.Click += new EventHandler(WindowStateButton_Click);

			MinimizeButton.BackgroundImageLayout = ImageLayout.Stretch;
			MinimizeButton.Cursor = Cursors.Hand;
			MinimizeButton.Size = new Size(28,28);
		MinimizeButton.Margin = new Padding(0);
		MinimizeButton.Name = "MinimizeButton";
			MinimizeButton.TabIndex = 12;
			MinimizeButton.TabStop = false;
			MinimizeButton.Anchor = AnchorStyles.None;
			MinimizeButton.Click += new EventHandler(MinimizeButton_Click);
		}

		/// <summary>
		/// Lays the three caption buttons out right to left, 22 pixels in from the right edge and 5
		/// down. With a client width of 709 and 28-pixel buttons, Exit lands at 659, WindowState at
		/// 631 and Minimize at 603.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			
			ExitButton.Location = new Point(ClientSize.Width - (ExitButton.Width + 22), 5);
			WindowStateButton.Location = new Point(ExitButton.Location.X - WindowStateButton.Width,5);
			MinimizeButton.Location = new Point(WindowStateButton.Location.X - MinimizeButton.Width,5);
		}

		/// <summary>
		/// Size in pixels for the Form's Resize border
		/// </summary>
		[DefaultValue(5)]
		public int ResizeBorderSize
		{
			get { return ResizeBorderSize_; }
			set { ResizeBorderSize_ = value; }
		}

		private bool IsSizeable_ = true;
		/// <summary>
		/// Determines if the Form is sizeable(resizable)
		/// </summary>
		[DefaultValue(true)]
		public bool IsSizeable
		{
			get { return IsSizeable_; }
			set { IsSizeable_ = value; }
		}

		private bool DrawShadow_ = true;
		/// <summary>
		/// Determines if the Form displays a Drop Shadow
		/// </summary>
		[DefaultValue(true)]
		public bool DrawShadow
		{
			get { return DrawShadow_; }
			set { DrawShadow_ = value; }
		}

		private bool DoubleClickMaximize_ = true;
		/// <summary>
		/// Determines if the Form is maximized/normalized on double click
		/// </summary>
		[DefaultValue(true)]
		public bool DoubleClickMaximize
		{
			get { return DoubleClickMaximize_; }
			set { DoubleClickMaximize_ = value; }
		}

		private Color LineBorderColor_ = Color.Black;
		/// <summary>
		/// Color for border drawn directly on the border of the Form
		/// </summary>
		[DefaultValue(typeof(Color), "Black")]
		public Color LineBorderColor
		{
			get { return LineBorderColor_; }
			// The line border and image setters call Refresh so a change shows at once. The size
			// and flag setters do not repaint.
			set { LineBorderColor_ = value; Refresh(); }
		}

		private int LineBorderSize_ = 0;
		/// <summary>
		/// Size of the border drawn directly on the border of the Form
		/// Size is rendered inwards from the edge of the Form
		/// </summary>
		[DefaultValue(0)]
		public int LineBorderSize
		{
			get { return LineBorderSize_; }
			set { LineBorderSize_ = value; Refresh(); }
		}

		private Image BorderTopImage_;
		/// <summary>
		/// Image for Top Border of Form, will tile along the top
		/// </summary>
		[DefaultValue(null)]
		public Image BorderTopImage
		{
			get { return BorderTopImage_; }
			set { BorderTopImage_ = value; Refresh(); }
		}

		private Image BorderRightImage_;
		/// <summary>
		/// Image for Right Border of Form, will tile along the Right
		/// </summary>
		[DefaultValue(null)]
		public Image BorderRightImage
		{
			get { return BorderRightImage_; }
			set { BorderRightImage_ = value; Refresh(); }
		}

		private Image BorderBottomImage_;
		/// <summary>
		/// Image for Bottom Border of Form, will tile along the Bottom
		/// </summary>
		[DefaultValue(null)]
		public Image BorderBottomImage
		{
			get { return BorderBottomImage_; }
			set { BorderBottomImage_ = value; Refresh(); }
		}

		private Image BorderLeftImage_;
		/// <summary>
		/// Image for Left Border of Form, will tile along the Left
		/// </summary>
		[DefaultValue(null)]
		public Image BorderLeftImage
		{
			get { return BorderLeftImage_; }
			set { BorderLeftImage_ = value; Refresh(); }
		}

		private Image BorderTopLeftCornerImage_;
		/// <summary>
		/// Image for Top Left Corner of Form
		/// </summary>
		[DefaultValue(null)]
		public Image BorderTopLeftCornerImage
		{
			get { return BorderTopLeftCornerImage_; }
			set { BorderTopLeftCornerImage_ = value; Refresh(); }
		}

		private Image BorderTopRightCornerImage_;
		/// <summary>
		/// Image for Top Right Corner of Form
		/// </summary>
		[DefaultValue(null)]
		public Image BorderTopRightCornerImage
		{
			get { return BorderTopRightCornerImage_; }
			set { BorderTopRightCornerImage_ = value; Refresh(); }
		}

		private Image BorderBottomRightCornerImage_;
		/// <summary>
		/// Image for Bottom Right Corner of Form
		/// </summary>
		[DefaultValue(null)]
		public Image BorderBottomRightCornerImage
		{
			get { return BorderBottomRightCornerImage_; }
			set { BorderBottomRightCornerImage_ = value; Refresh(); }
		}

		private Image BorderBottomLeftCornerImage_;
		/// <summary>
		/// Image for Bottom Left Corner of Form
		/// </summary>
		[DefaultValue(null)]
		public Image BorderBottomLeftCornerImage
		{
			get { return BorderBottomLeftCornerImage_; }
			set { BorderBottomLeftCornerImage_ = value; Refresh(); }
		}
		/// <summary>
		/// Paint order matters: edges first, then corners over the edge ends, and the line border
		/// last so it sits on top of every image.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			Rectangle ClientArea = this.ClientRectangle;
			#region Top Border
			if (BorderTopImage_ != null)
			{
				Image img = BorderTopImage_;
				// The first tile goes at 0 and the loop adds tiles until one reaches the right
				// edge, where the last is clipped. A 709-pixel width with a 100-pixel image draws
				// tiles at 0, 100, ..., 700.
				e.Graphics.DrawImageUnscaledAndClipped(img, new Rectangle(0, 0, img.Width, img.Height));
				int WidthU = img.Width;
				while (ClientArea.Width > WidthU)
				{
					e.Graphics.DrawImageUnscaledAndClipped(img, new Rectangle(WidthU, 0, img.Width, img.Height));//Tile ladders 
					WidthU += img.Width;
				}
			}
			#endregion
			#region Bottom Border
			if (BorderBottomImage_ != null)
			{
				Image img = BorderBottomImage_;
				e.Graphics.DrawImageUnscaledAndClipped(img, new Rectangle(0, ClientArea.Height - img.Height, img.Width, img.Height));
				int WidthU = img.Width;
				while (ClientArea.Width > WidthU)
				{
					e.Graphics.DrawImageUnscaledAndClipped(img, new Rectangle(WidthU, ClientArea.Height - img.Height, img.Width, img.Height));
					WidthU += img.Width;
				}
			}
			#endregion
			#region Left Border
			if (BorderLeftImage_ != null)
			{
				Image img = BorderLeftImage_;
				// Same tiling as the top edge, stepped downward by the image height.
				e.Graphics.DrawImageUnscaledAndClipped(img, new Rectangle(0, 0, img.Width, img.Height));//Left Border
				int HeightU = img.Height;
				while (ClientArea.Height > HeightU)
				{
					e.Graphics.DrawImageUnscaledAndClipped(img, new Rectangle(0, HeightU, img.Width, img.Height));//Tile ladders 
					HeightU += img.Height;
				}
			}
			#endregion
			#region Right Border
			if (BorderRightImage_ != null)
			{
				Image img = BorderRightImage_;
				e.Graphics.DrawImageUnscaledAndClipped(img, new Rectangle(ClientArea.Width - img.Width, 0, img.Width, img.Height));
				int HeightU = img.Height;
				while (ClientArea.Height > HeightU)
				{
					e.Graphics.DrawImageUnscaledAndClipped(img, new Rectangle(ClientArea.Width - img.Width, HeightU, img.Width, img.Height));
					HeightU += img.Height;
				}
			}
			#endregion
			#region Corners
			if (BorderTopLeftCornerImage_ != null)
			{
				Image img = BorderTopLeftCornerImage_;
				e.Graphics.DrawImageUnscaledAndClipped(img, new Rectangle(0,0, img.Width,img.Height));
			}
			if (BorderTopRightCornerImage_ != null)
			{
				Image img = BorderTopRightCornerImage_;
				e.Graphics.DrawImageUnscaledAndClipped(img, new Rectangle(ClientArea.Width - img.Width,0, img.Width,img.Height));
			}
			if (BorderBottomLeftCornerImage_ != null)
			{
				Image img = BorderBottomLeftCornerImage_;
				e.Graphics.DrawImageUnscaledAndClipped(img, new Rectangle(0, ClientArea.Height - img.Height, img.Width,img.Height));
			}
			if (BorderBottomRightCornerImage_ != null)
			{
				Image img = BorderBottomRightCornerImage_;
				e.Graphics.DrawImageUnscaledAndClipped(img, new Rectangle(ClientArea.Width - img.Width, ClientArea.Height - img.Height, img.Width, img.Height));
			}
			#endregion
			#region ColorLineBorder
			// Each step draws a one-pixel rectangle inset one pixel further, giving a border
			// LineBorderSize pixels thick inside the edge. Width and height lose one because a
			// one-pixel pen covers Width + 1 pixels. With size 5 and width 709, rectangles start
			// at offsets 0 to 4 with widths 708 down to 700.
			for (Int32 XO = 0; XO < LineBorderSize_; ++XO)
			{
				using (Pen LineColorPen = new Pen(LineBorderColor_)) //Must Dispose
				{
					e.Graphics.DrawRectangle(LineColorPen, ClientArea.X + XO, ClientArea.Y + XO, ClientArea.Width - (1 + (XO * 2)), ClientArea.Height - (1 + (XO * 2)));
				}
			}
			#endregion
		}
		protected override void WndProc(ref Message m)
		{
			// 0xA3 is WM_NCLBUTTONDBLCLK. Swallowing it stops a double click on the caption area
			// from maximizing.
			if (m.Msg == 0xa3 && DoubleClickMaximize_ == false) { return; }
			// Hit testing is customised only while not maximized, so a maximized window shows no
			// resize handles.
			if (m.Msg == 0x84 && WindowState != FormWindowState.Maximized)//WM_NCHITTEST
			{
				if (IsSizeable)
				{
				// LParam carries signed screen coordinates, X in the low word and Y in the high word.
				// They are converted to client coordinates before testing.
				Point p = this.PointToClient(new Point((Int16)(m.LParam.ToInt64() & 0xFFFFL), (Int16)((m.LParam.ToInt64() & 0xFFFF0000L) >> 16)));
				// Corners are tested before edges, so a point inside two bands resizes diagonally.
				// On mirrored layouts the left and right results swap. 17 is HTBOTTOMRIGHT.
				if (p.X >= this.ClientSize.Width - ResizeBorderSize_ && p.Y >= this.ClientSize.Height - ResizeBorderSize_ && ClientSize.Height >= ResizeBorderSize_)
				{
					m.Result = (IntPtr)(this.IsMirrored ? 0x10 : 17); // drag bottom right 
					return;
				}
				if (p.X <= ResizeBorderSize_ && p.Y >= this.ClientSize.Height - ResizeBorderSize_ && ClientSize.Height >= ResizeBorderSize_)
				{
					m.Result = (IntPtr)(this.IsMirrored ? 0x11 : 0x10); // drag bottom left
					return;
				}
				if (p.X <= ResizeBorderSize_ && p.Y <= ResizeBorderSize_ && ClientSize.Height >= ResizeBorderSize_)
				{
					m.Result = (IntPtr)(this.IsMirrored ? 0x0e : 0x0d); // drag top left
					return; 
				}
				if (p.X >= this.ClientSize.Width - ResizeBorderSize_ && p.Y <= ResizeBorderSize_ && ClientSize.Height >= ResizeBorderSize_)
				{
					m.Result = (IntPtr)(this.IsMirrored ? 0x0d : 0x0e); // drag top right
					return;
				}
				// Edge results are HTTOP 12, HTBOTTOM 15, HTLEFT 10 and HTRIGHT 11.
				if (p.Y <= ResizeBorderSize_ && ClientSize.Height >= ResizeBorderSize_) { m.Result = (IntPtr)(12); return; }//drag top border
				if (p.Y >= this.ClientSize.Height - ResizeBorderSize_ && ClientSize.Height >= ResizeBorderSize_){ m.Result = (IntPtr)(15); return; }// drag bottom border
				if (p.X <= ResizeBorderSize_ && ClientSize.Height >= ResizeBorderSize_) { m.Result = (IntPtr)(10); return; }//drag left border
				if (p.X >= this.ClientSize.Width - ResizeBorderSize_ && ClientSize.Height >= ResizeBorderSize_) { m.Result = (IntPtr)(11); return; }//drag right border
				}
				base.WndProc(ref m);
					// Turning HTCLIENT (1) into HTCAPTION (2) lets the user drag the window from
					// any empty client point, even when IsSizeable is false. Child controls get
					// their own hit tests, so their clicks still work.
					if ((int)m.Result == 0x1) { m.Result = (IntPtr)0x2; }
				return; 
			}

			base.WndProc(ref m);
		}
		/// <summary>
		/// CreateParams is read when the handle is created, so changing DrawShadow later has no
		/// effect until the handle is recreated.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				// 0x20000 in the class style is CS_DROPSHADOW.
				if (DrawShadow_)
				{ cp.ClassStyle |= 0x20000; }
				// WS_MINIMIZEBOX (0x20000) lets the borderless window be minimized from the
				// taskbar. WS_CLIPCHILDREN (0x2000000) keeps the form's painting out of child
				// control areas.
				cp.Style |= 0x20000 | 0x2000000;
				return cp;
			}
		}

		private void MinimizeButton_Click(object sender,EventArgs e)
		{
		WindowState = FormWindowState.Minimized;
		}
		private void WindowStateButton_Click(object sender, EventArgs e)
		{
		// Toggles between maximized and normal. A minimized window becomes maximized.
		WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
		}
		private void ExitButton_Click(object sender, EventArgs e)
		{
		this.Close();
		}
	}
}
