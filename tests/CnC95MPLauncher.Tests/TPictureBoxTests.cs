/*
 * Paints the launcher's Play Online tile into bitmaps to check TPictureBox colours. The border
 * must be at two opposite corners and the label colour somewhere inside. Each check is made
 * normally, after OnMouseEnter, and after OnMouseLeave.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrareTro.Forms;
using Xunit;

namespace CnC95MPLauncher.Tests
{
	public class TPictureBoxTests
	{
		// A real tile of the launcher, with a large bold label so that its strokes have pixels of the
		// full label colour.
		static TPictureBox Tile()
		{
			// Taking the tile from a new LauncherForm gives it the launcher's own colours and
			// images; the form is never shown.
			TPictureBox tile = new LauncherForm().Controls.OfType<TPictureBox>().Single(t => t.Name == "PlayOnlineButton");
			tile.LabelFont = new Font(FontFamily.GenericSansSerif, 24, FontStyle.Bold);
			return tile;
		}

		static Bitmap Paint(TPictureBox tile)
		{
			Bitmap shot = new Bitmap(tile.Width, tile.Height);
			tile.DrawToBitmap(shot, new Rectangle(Point.Empty, tile.Size));
			return shot;
		}

		static void AssertLook(TPictureBox tile, Color border, Color label)
		{
			Bitmap shot = Paint(tile);
			// The corners lie on the border rectangle, and the label search skips the outer ring
			// so that border pixels never count as label.
			Assert.Equal(border.ToArgb(), shot.GetPixel(0, 0).ToArgb());
			Assert.Equal(border.ToArgb(), shot.GetPixel(tile.Width - 1, tile.Height - 1).ToArgb());
			Assert.Contains(label.ToArgb(), from x in Enumerable.Range(1, tile.Width - 2)
				from y in Enumerable.Range(1, tile.Height - 2) select shot.GetPixel(x, y).ToArgb());
		}

		[Fact]
		public void PaintsLabelAndBorderInTheirColours()
		{
			AssertLook(Tile(), Color.DarkGreen, Color.Silver);
		}

		[Fact]
		public void HoverSwitchesTheLookAndBack()
		{
			TPictureBox tile = Tile();
			// Calling OnMouseEnter directly switches to the hover state; Assert.Same checks that
			// the hover image object itself became the background.
			Protected.Call(tile, "OnMouseEnter", EventArgs.Empty);
			Assert.Same(tile.TBackgroundImageHover, tile.BackgroundImage);
			AssertLook(tile, Color.Lime, Color.Lime);
			Protected.Call(tile, "OnMouseLeave", EventArgs.Empty);
			Assert.Same(tile.TBackgroundImage, tile.BackgroundImage);
			AssertLook(tile, Color.DarkGreen, Color.Silver);
		}
	}
}
