/*
 * Checks the parts beneath the list. A row recolours controls nested inside it as its selection
 * and colours change. The thumb paints a border, corners and a gradient. A 260-pixel scroll bar
 * steps, pages, drags, clamps and sizes its thumb.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace DorveBex.SelmeZo.Tests
{
	public class PartTests
	{
		[Fact]
		public void RowSwapsColourPairsOntoNestedChildrenAndShowsColourChangesAtOnce()
		{
			TelnorioRow row = new TelnorioRow();
			Panel panel = new Panel();
			Label label = new Label();
			panel.Controls.Add(label);
			row.Controls.Add(panel);
			using (Host.Show(row, 200, 40))
			{
				row.Selected = true;
				// The default colours reach the label inside the panel, not only the row's direct
				// child.
				Assert.Equal(Color.Blue, label.BackColor);
				Assert.Equal(Color.White, label.ForeColor);
				row.SelectedBackColor = Color.Red;
				Assert.Equal(Color.Red, label.BackColor);
				row.SelectedForeColor = Color.Yellow;
				Assert.Equal(Color.Yellow, label.ForeColor);
				row.UnSelectedBackColor = Color.Honeydew;
				// Changing the unselected colour while the row is selected leaves it red until it
				// is unselected.
				Assert.Equal(Color.Red, row.BackColor);
				row.Selected = false;
				Assert.Equal(Color.Honeydew, label.BackColor);
				Assert.Equal(Color.Black, label.ForeColor);
				row.UnSelectedBackColor = Color.LightYellow;
				Assert.Equal(Color.LightYellow, label.BackColor);
				row.UnSelectedForeColor = Color.Navy;
				Assert.Equal(Color.Navy, label.ForeColor);
			}
		}

		[Fact]
		public void ThumbPaintsGradientBorderAndSoftenedCorners()
		{
			ThumbPanel thumb = new ThumbPanel();
			using (Host.Show(thumb, 200, 100))
			using (Bitmap image = new Bitmap(thumb.Width, thumb.Height))
			{
				thumb.DrawToBitmap(image, new Rectangle(0, 0, thumb.Width, thumb.Height));
				int right = thumb.Width - 1, bottom = thumb.Height - 1;
				// Corner pixels are lighter than the 204 border, and the pixels next to them step
				// between the two.
				foreach (Point corner in new Point[] { new Point(0, 0), new Point(right, 0), new Point(0, bottom), new Point(right, bottom) })
					Assert.Equal(Color.FromArgb(235, 235, 235), image.GetPixel(corner.X, corner.Y));
				Assert.Equal(Color.FromArgb(215, 215, 215), image.GetPixel(1, 0));
				Assert.Equal(Color.FromArgb(209, 209, 209), image.GetPixel(right, bottom - 2));
				Assert.Equal(Color.FromArgb(205, 205, 205), image.GetPixel(0, bottom - 3));
				Assert.Equal(Color.FromArgb(204, 204, 204), image.GetPixel(0, 50));
				Assert.Equal(Color.FromArgb(204, 204, 204), image.GetPixel(right, 50));
				Assert.Equal(Color.FromArgb(204, 204, 204), image.GetPixel(100, bottom));
				// Two pixels inside the top and bottom edges, red rises from about 212 to about
				// 223 while blue stays near 252.
				Color top = image.GetPixel(100, 2), low = image.GetPixel(100, bottom - 2);
				Assert.InRange(top.R, 211, 214);
				Assert.InRange(low.R, 222, 225);
				Assert.InRange(top.B, 251, 253);
				Assert.InRange(low.B, 251, 253);
			}
		}

		[Fact]
		public void ScrollBarStepsPagesDragsAndDrawsTheThumbToScale()
		{
			TelnorioVerticalScrollBar bar = new TelnorioVerticalScrollBar();
			using (Host.Show(bar, 200, 260))
			{
				bar.Maximum = 720;
				bar.SmallChange = 24;
				bar.LargeChange = 96;
				ThumbPanel thumb = Host.Part<ThumbPanel>(bar);
				List<string> seen = new List<string>();
				bar.ValueIncreased += delegate { seen.Add("+" + bar.Value); };
				bar.ValueDecreased += delegate { seen.Add("-" + bar.Value); };
				Host.Click(bar, "Down");
				Host.Mouse(bar, "Down", 200);
				Host.Click(bar, "Up");
				Host.Mouse(bar, "Down", 40);
				Host.Drag(thumb, 98);
				// The Down button adds 24. A press at y 200, below the thumb, pages by 96 to 120.
				// The Up button gives 96, a press at y 40 pages to 0, and a 98-pixel drag lands on
				// 360.
				Assert.Equal(new[] { "+24", "+120", "-96", "-0", "+360" }, seen);
				bar.Value = -50;
				Assert.Equal(0, bar.Value);
				Assert.Equal(32, thumb.Top);
				bar.Value = 5000;
				// The largest value is Maximum less the bar's 260-pixel height: 720 − 260 = 460.
				Assert.Equal(460, bar.Value);
				// The track runs from 32 to 228, which is 196 pixels, and 196 × 260 / 720 is about
				// 70.8, giving 71.
				Assert.Equal(71, thumb.Height);
				Assert.Equal(228, thumb.Bottom);
				bar.Maximum = 600;
				Assert.Equal(340, bar.Value);
				Assert.Equal(228, thumb.Bottom);
				bar.ButtonHeight = 20;
				Assert.Equal(240, bar.Controls["Down"].Top);
				Assert.Equal(240, thumb.Bottom);
				bar.Maximum = 100000;
				// A huge Maximum shrinks the thumb to a floor of 10, which ThumbMinHeight then
				// raises to 16.
				Assert.Equal(10, thumb.Height);
				bar.ThumbMinHeight = 16;
				Assert.Equal(16, thumb.Height);
				using (Bitmap red = new Bitmap(8, 8))
				using (Bitmap image = new Bitmap(thumb.Width, thumb.Height))
				{
					using (Graphics g = Graphics.FromImage(red))
						g.Clear(Color.Red);
					bar.ThumbImage = red;
					thumb.DrawToBitmap(image, new Rectangle(0, 0, thumb.Width, thumb.Height));
					Assert.Equal(Color.Red.ToArgb(), image.GetPixel(100, 8).ToArgb());
					// The image fills the middle of the thumb, while the left border column keeps
					// its 204 grey.
					Assert.Equal(Color.FromArgb(204, 204, 204), image.GetPixel(0, 8));
				}
			}
		}

		[Fact]
		public void ScrollBarMinimumIsTheTopOfTheTrack()
		{
			TelnorioVerticalScrollBar bar = new TelnorioVerticalScrollBar();
			using (Host.Show(bar, 200, 260))
			{
				bar.Maximum = 400;
				bar.Minimum = 10;
				ThumbPanel thumb = Host.Part<ThumbPanel>(bar);
				bar.Value = 140;
				Assert.Equal(228, thumb.Bottom);
				bar.Value = 10;
				Assert.Equal(32, thumb.Top);
				Host.Drag(thumb, 20);
				// With Minimum 10 the range is 10 to 140, and a 20-pixel drag from the track top
				// adds 40.
				Assert.Equal(50, bar.Value);
			}
		}
	}
}
