/*
 * Checks the wrapper that joins the list to its scroll bar in a 320 by 260 form. It covers
 * striping by position and restriping after inserts and removals, the bar and view moving together
 * both ways, the bar width, and selection passed through to the list. It also checks the bar's
 * value after clears and removals.
 */
using System.Drawing;
using System.Linq;
using Xunit;

namespace DorveBex.SelmeZo.Tests
{
	public class WrapperTests
	{
		private static void AddEach(TelnorioWrapper wrapper, int count)
		{
			foreach (TelnorioRow row in Host.Rows(count))
				wrapper.AddRow(row);
		}

		[Fact]
		public void WrapperStripesItsRowsAndKeepsThemColoured()
		{
			TelnorioWrapper wrapper = new TelnorioWrapper();
			using (Host.Show(wrapper, 320, 260))
			{
				wrapper.UnSelectedBackColor = Color.Honeydew;
				wrapper.AlternateUnSelectedBackColor = Color.LightYellow;
				wrapper.AlternateRowColors = true;
				TelnorioRow[] rows = Host.Rows(6);
				wrapper.AddRows(new[] { rows[0], rows[1], rows[2] });
				wrapper.AddRow(rows[3]);
				wrapper.AddRows(new[] { rows[4] });
				// Even positions take the plain colour and odd positions the alternate, whether
				// the rows came in batches or singly.
				Assert.Equal(new[] { Color.Honeydew, Color.LightYellow, Color.Honeydew, Color.LightYellow, Color.Honeydew }, rows.Take(5).Select(row => row.BackColor));
				wrapper.InsertRow(1, rows[5]);
				Assert.Equal(Color.LightYellow, rows[5].BackColor);
				// Inserting at 1 restripes the rows after it, so rows[1], now at position 2, turns
				// plain.
				Assert.Equal(Color.Honeydew, rows[1].BackColor);
				wrapper.RemoveRow(0);
				Assert.Equal(Color.Honeydew, rows[5].BackColor);
				Assert.Equal(5, wrapper.RowCount);
				wrapper.SelectedBackColor = Color.Red;
				wrapper.SelectRow(1);
				// The selected colour overrides the stripe.
				Assert.Equal(Color.Red, rows[1].BackColor);
				wrapper.AlternateRowColors = false;
				// With alternation off, rows[3], at odd position 3, turns plain.
				Assert.Equal(Color.Honeydew, rows[3].BackColor);
				wrapper.ClearRows();
				Assert.Equal(0, wrapper.RowCount);
			}
		}

		[Fact]
		public void RowsAddedWithAlternationOffTakeThePlainColours()
		{
			TelnorioWrapper wrapper = new TelnorioWrapper();
			using (Host.Show(wrapper, 320, 260))
			{
				wrapper.UnSelectedBackColor = Color.Honeydew;
				wrapper.AlternateUnSelectedBackColor = Color.LightYellow;
				TelnorioRow[] rows = Host.Rows(6);
				wrapper.AddRow(rows[0]);
				wrapper.AddRows(new[] { rows[1], rows[2] });
				wrapper.AddRow(rows[3]);
				wrapper.AddRows(new[] { rows[4], rows[5] });
				Assert.All(rows, row => Assert.Equal(Color.Honeydew, row.BackColor));
			}
		}

		[Fact]
		public void ScrollBarAndListMoveTogether()
		{
			TelnorioWrapper wrapper = new TelnorioWrapper();
			using (Host.Show(wrapper, 320, 260))
			{
				wrapper.AddRows(Host.Rows(30));
				SelmeZo list = Host.Part<SelmeZo>(wrapper);
				TelnorioVerticalScrollBar bar = Host.Part<TelnorioVerticalScrollBar>(wrapper);
				Host.Click(bar, "Down");
				// A view top of 28 puts row 11's bottom edge, 288, at the view bottom, since 288 −
				// 260 = 28; a page then adds 96.
				Assert.Equal(28, Host.ViewTop(list));
				Host.Mouse(bar, "Down", 200);
				Assert.Equal(124, Host.ViewTop(list));
				Host.Drag(Host.Part<ThumbPanel>(bar), 200);
				// The 200-pixel drag runs past the end and clamps to 30 × 24 − 260 = 460.
				Assert.Equal(460, bar.Value);
				Assert.Equal(460, Host.ViewTop(list));
				Host.Click(bar, "Up");
				// The Up click puts row 18's top, 432, at the view top.
				Assert.Equal(432, Host.ViewTop(list));
				wrapper.RowtoTop(0);
				Assert.Equal(0, bar.Value);
				wrapper.ScrolltoRow(15);
				// Row 15's bottom, 384, sits at the view bottom: 384 − 260 = 124. Pinning row 20
				// gives 504 − 260 = 244.
				Assert.Equal(124, bar.Value);
				Assert.Equal(124, Host.ViewTop(list));
				wrapper.RowtoBottom(20);
				Assert.Equal(244, bar.Value);
				wrapper.InsertRow(0, Host.Rows(1)[0]);
				Assert.Equal(Host.ViewTop(list), bar.Value);
				wrapper.AddRow(Host.Rows(1)[0]);
				// Adding a row moves the bar to the end of the 32 rows: 768 − 260 = 508.
				Assert.Equal(508, bar.Value);
				wrapper.RemoveRow(0);
				Assert.Equal(Host.ViewTop(list), bar.Value);
				wrapper.VerticalScrollBarWidth = 30;
				// The bar takes 30 pixels at the right, leaving the list 290 wide.
				Assert.Equal(290, bar.Left);
				Assert.Equal(290, list.Width);
				wrapper.SelectRow(3);
				wrapper.SelectRow(4);
				wrapper.UnSelectRow(3);
				Assert.Equal(new object[] { 4 }, list.SelectedRows.ToArray());
				wrapper.ClearSelect();
				Assert.Empty(list.SelectedRows);
				wrapper.SelectActiveRow = true;
				Assert.True(list.SelectActiveRow);
			}
		}

		[Fact]
		public void ClearRowsPutsTheThumbAtTheTopOfTheTrack()
		{
			TelnorioWrapper wrapper = new TelnorioWrapper();
			using (Host.Show(wrapper, 320, 260))
			{
				AddEach(wrapper, 30);
				TelnorioVerticalScrollBar bar = Host.Part<TelnorioVerticalScrollBar>(wrapper);
				wrapper.ClearRows();
				Assert.Equal(0, bar.Value);
				Assert.Equal(32, Host.Part<ThumbPanel>(bar).Top);
			}
		}

		[Fact]
		public void DownArrowPinsTheRowHoldingTheViewsLastPixel()
		{
			TelnorioWrapper wrapper = new TelnorioWrapper();
			using (Host.Show(wrapper, 320, 260))
			{
				AddEach(wrapper, 30);
				SelmeZo list = Host.Part<SelmeZo>(wrapper);
				TelnorioVerticalScrollBar bar = Host.Part<TelnorioVerticalScrollBar>(wrapper);
				Host.Mouse(bar, "Down", 40);
				// The value 364 is the end, 460, less a 96-pixel page from the press above the
				// thumb.
				Assert.Equal(364, bar.Value);
				Host.Click(bar, "Down");
				// The view from 388 to 648 ends exactly at row 26's bottom edge.
				Assert.Equal(388, bar.Value);
				Assert.Equal(388, Host.ViewTop(list));
			}
		}

		[Fact]
		public void RemovingTheLastRowLeavesTheBarAtTheTop()
		{
			TelnorioWrapper wrapper = new TelnorioWrapper();
			using (Host.Show(wrapper, 320, 260))
			{
				AddEach(wrapper, 3);
				for (int i = 0; i < 3; i++)
					wrapper.RemoveRow(0);
				Assert.Equal(0, wrapper.RowCount);
				Assert.Equal(0, Host.Part<TelnorioVerticalScrollBar>(wrapper).Value);
			}
		}
	}
}
