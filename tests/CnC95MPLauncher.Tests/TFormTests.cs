/*
 * Drives TForm directly, mostly without a message loop: the layout and actions of the caption
 * buttons, painting of edges, corners and the line border, hit tests, caption double clicks and
 * CreateParams bits. Messages are passed to the protected WndProc through Protected.Call, and
 * results are read back from the Message.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrareTro.Forms;
using Xunit;

namespace CnC95MPLauncher.Tests
{
	public class TFormTests
	{
		// Windows answers an empty client point's hit test with HTCLIENT (1) in DefWndProc; Mono's
		// X11 driver answers 0, so this form gives Windows' answer and counts the double clicks
		// that reach it.
		class WindowsDefaults : TForm
		{
			/// <summary>
			/// Counts the caption double clicks that TForm passes on to default handling.
			/// </summary>
			public int DoubleClicks;

			protected override void DefWndProc(ref Message m)
			{
				// The hit-test message gets Windows' answer of 1 here and goes no further.
				if (m.Msg == 0x84) { m.Result = (IntPtr)1; return; }
				if (m.Msg == 0xA3) { DoubleClicks++; }
				base.DefWndProc(ref m);
			}
		}

		/// <summary>
		/// Converts the client point (x, y) to screen coordinates and packs it as y in the high 16
		/// bits and x in the low 16. The Message goes in an array so that the by-ref result comes
		/// back.
		/// </summary>
		static int Send(TForm form, int msg, int x = 0, int y = 0)
		{
			Point p = form.PointToScreen(new Point(x, y));
			object[] args = { Message.Create(form.Handle, msg, IntPtr.Zero, (IntPtr)((p.Y << 16) | p.X)) };
			Protected.Call(form, "WndProc", args);
			return (int)((Message)args[0]).Result;
		}

		/// <summary>
		/// A flat-coloured bitmap, so any pixel drawn from it is recognised by its colour alone.
		/// </summary>
		static Bitmap Solid(int width, int height, Color color)
		{
			Bitmap image = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(image)) { g.Clear(color); }
			return image;
		}

		[Fact]
		public void CaptionButtonsLayOutOnResizeAndAct()
		{
			// The three buttons sit 28 pixels apart, ending at 659. Shrinking the width by 309
			// (709 to 400) moves the first button 309 left, from 603 to 294, so the buttons keep
			// to the right edge.
			TForm form = new TForm { ClientSize = new Size(709, 477) };
			Assert.Equal(new[] { new Point(603, 5), new Point(631, 5), new Point(659, 5) },
				new[] { form.MinimizeButton, form.WindowStateButton, form.ExitButton }.Select(b => b.Location));
			form.ClientSize = new Size(400, 300);
			Assert.Equal(new Point(294, 5), form.MinimizeButton.Location);

			Protected.Call(form.MinimizeButton, "OnClick", EventArgs.Empty);
			Assert.Equal(FormWindowState.Minimized, form.WindowState);
			Protected.Call(form.WindowStateButton, "OnClick", EventArgs.Empty);
			Assert.Equal(FormWindowState.Maximized, form.WindowState);
			Protected.Call(form.WindowStateButton, "OnClick", EventArgs.Empty);
			Assert.Equal(FormWindowState.Normal, form.WindowState);
			Protected.Call(form.ExitButton, "OnClick", EventArgs.Empty);
			Assert.True(form.IsDisposed);
		}

		[Fact]
		public void PaintsTiledEdgesThenCornersThenLineBorder()
		{
			TForm form = new TForm
			{
				ClientSize = new Size(709, 477),
				BorderTopImage = Solid(100, 20, Color.Red),
				BorderRightImage = Solid(20, 100, Color.Blue),
				BorderTopRightCornerImage = Solid(30, 30, Color.Yellow),
				LineBorderSize = 2,
				LineBorderColor = Color.Lime,
			};
			Bitmap shot = new Bitmap(709, 477);
			form.DrawToBitmap(shot, form.ClientRectangle);
			// The 2-pixel Lime border covers columns 0-1 and 707-708, so (2,10) is red. The
			// 100-wide red top image tiles as far as x 670, the 30-pixel yellow corner covers x
			// 700, and the blue right edge tiles down to y 470.
			Assert.Equal(Color.Lime.ToArgb(), shot.GetPixel(1, 10).ToArgb());
			Assert.Equal(Color.Lime.ToArgb(), shot.GetPixel(707, 475).ToArgb());
			Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(2, 10).ToArgb());
			Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(670, 10).ToArgb());
			Assert.Equal(Color.Yellow.ToArgb(), shot.GetPixel(700, 10).ToArgb());
			Assert.Equal(Color.Blue.ToArgb(), shot.GetPixel(700, 470).ToArgb());
			Assert.NotEqual(Color.Blue.ToArgb(), shot.GetPixel(600, 470).ToArgb());
		}

		[Fact]
		public void HitTestsSizeOrDragTheWindow()
		{
			WindowsDefaults form = new WindowsDefaults { ClientSize = new Size(709, 477) };
			form.Show();
			// The points lie 2 pixels inside each corner and edge midline. They are expected as
			// the Windows codes for bottom-right, bottom-left, top-left, top-right, top, bottom,
			// left and right. The interior point gets 2, the caption code, so the body drags the
			// window.
			Assert.Equal(new[] { 17, 0x10, 0x0d, 0x0e, 12, 15, 10, 11, 2 },
				new[] { Send(form, 0x84, 706, 474), Send(form, 0x84, 2, 474), Send(form, 0x84, 2, 2), Send(form, 0x84, 706, 2),
					Send(form, 0x84, 300, 2), Send(form, 0x84, 300, 474), Send(form, 0x84, 2, 300), Send(form, 0x84, 706, 300),
					Send(form, 0x84, 300, 300) });
			// With sizing off, even a corner point answers 2.
			form.IsSizeable = false;
			Assert.Equal(2, Send(form, 0x84, 2, 2));
			form.Close();

			// Mono reports a shown window as normal without a window manager; before it is shown,
			// its handle keeps the maximized state.
			form = new WindowsDefaults { ClientSize = new Size(709, 477), WindowState = FormWindowState.Maximized };
			// The form is still maximized, so the corner gets no sizing zone and the answer is the
			// default 1.
			Assert.Equal(1, Send(form, 0x84, 2, 2));
		}

		[Fact]
		public void DoubleClickMaximizeFalseSwallowsTheCaptionDoubleClick()
		{
			WindowsDefaults form = new WindowsDefaults();
			// The first double click passes through; once DoubleClickMaximize is false the second
			// is swallowed, leaving the count at 1.
			Send(form, 0xA3);
			form.DoubleClickMaximize = false;
			Send(form, 0xA3);
			Assert.Equal(1, form.DoubleClicks);
		}

		[Fact]
		public void CreateParamsAddShadowAndStyles()
		{
			PropertyInfo createParams = typeof(TForm).GetProperty("CreateParams", BindingFlags.NonPublic | BindingFlags.Instance);
			TForm form = new TForm();
			CreateParams shadowed = (CreateParams)createParams.GetValue(form);
			form.DrawShadow = false;
			CreateParams plain = (CreateParams)createParams.GetValue(form);
			// The 0x20000 class-style bit follows DrawShadow, while the 0x2020000 style bits stay
			// set either way.
			Assert.Equal(0x20000, shadowed.ClassStyle & 0x20000);
			Assert.Equal(0, plain.ClassStyle & 0x20000);
			Assert.Equal(0x2020000, plain.Style & 0x2020000);
		}
	}
}
