/*
 * Checks the row list on its own in a 200 by 100 form: adding, inserting and removing rows, and
 * the row tops and total height that follow. It also covers pinning a row to the top or bottom,
 * looking up a row from a pixel, layout after a resize, and how selection tracks the active row.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DorveBex.SelmeZo.Tests
{
	public class ListTests
	{
		[Fact]
		public void RowsAreAddedInsertedRemovedAndCleared()
		{
			SelmeZo list = new SelmeZo();
			using (Host.Show(list, 200, 100))
			{
				TelnorioRow[] rows = Host.Rows(5);
				rows[4].RowHeight = 30;
				list.AddRows(new[] { rows[0], rows[1], rows[2] });
				list.AddRow(rows[3]);
				list.InsertRow(1, rows[4]);
				Assert.Equal(new Control[] { rows[0], rows[4], rows[1], rows[2], rows[3] }, list.Controls.Cast<Control>());
				// Four rows of the default 24 plus one of 30 give 126, and rows[1] starts below 24
				// and 30, at 54.
				Assert.Equal(126, list.TotalHeight);
				Assert.Equal(54, rows[1].Top);
				list.RemoveRow(0);
				list.RemoveRow(rows[2]);
				Assert.Equal(new Control[] { rows[4], rows[1], rows[3] }, list.Controls.Cast<Control>());
				Assert.Equal(78, list.TotalHeight);
				list.ClearRows();
				Assert.Empty(list.Controls);
				Assert.Equal(0, list.TotalHeight);
				list.AddRow(rows[0]);
				list.RemoveRow(0);
				list.InsertRow(0, rows[1]);
				Assert.True(rows[1].Visible);
				Assert.Equal(0, rows[1].Top);
			}
		}

		[Fact]
		public void ListScrollsRowsToTopAndBottomAndRelaysOutOnResize()
		{
			SelmeZo list = new SelmeZo();
			using (Form form = Host.Show(list, 200, 100))
			{
				int changes = 0;
				list.UIChangedEvent += delegate { changes++; };
				TelnorioRow[] rows = Host.Rows(10);
				list.AddRows(rows);
				list.RowtoTop(3);
				Assert.Equal(0, rows[3].Top);
				Assert.Equal(24, rows[4].Top);
				Assert.False(rows[1].Visible);
				Assert.Equal(3, list.CurrentRow);
				Assert.Equal(72, list.CurrentPostion);
				list.RowtoBottom(8);
				// Row 8 pinned to the bottom of the 100-pixel view has its top at 76, and the view
				// starts at 216 − 100 = 116.
				Assert.Equal(76, rows[8].Top);
				Assert.Equal(116, list.CurrentPostion);
				list.ScrolltoRow(7);
				// Row 7 spans 168 to 192, inside the view from 116 to 216, and the current row
				// stays 8.
				Assert.Equal(8, list.CurrentRow);
				list.ScrolltoRow(1);
				Assert.Equal(0, rows[1].Top);
				Assert.Equal(1, list.CurrentRow);
				Assert.Equal(5, changes);
				// Row 2 begins at pixel 48, and a pixel past the end maps to the last row, 9.
				Assert.Equal(1, list.VerticalPixelToRow(47));
				Assert.Equal(2, list.VerticalPixelToRow(48));
				Assert.Equal(9, list.VerticalPixelToRow(10000));
				form.ClientSize = new Size(200, 150);
				Application.DoEvents();
				Assert.True(rows[7].Visible);
				// With row 1 at the top the view starts at 24, so row 7 at 168 shows at 144,
				// inside the new 150-pixel height.
				Assert.Equal(144, rows[7].Top);
			}
		}

		[Fact]
		public void RowsAreSelectedUnselectedAndFollowTheActiveRow()
		{
			SelmeZo list = new SelmeZo();
			using (Host.Show(list, 200, 100))
			{
				TelnorioRow[] rows = Host.Rows(10);
				list.AddRows(rows);
				list.RowtoTop(0);
				list.SelectRow(2);
				list.SelectRow(5);
				list.SelectRow(2);
				// Selecting row 2 again adds no duplicate and keeps the order of first selection.
				Assert.Equal(new object[] { 2, 5 }, list.SelectedRows.ToArray());
				Assert.True(rows[2].Selected);
				list.UnSelectRow(2);
				Assert.False(rows[2].Selected);
				list.ClearSelect();
				Assert.Empty(list.SelectedRows);
				Assert.False(rows[5].Selected);
				list.SelectActiveRow = true;
				list.ScrolltoRow(3);
				Assert.Equal(new object[] { 3 }, list.SelectedRows.ToArray());
				Assert.True(rows[3].Selected);
				list.RowtoTop(1);
				Assert.Equal(new object[] { 1 }, list.SelectedRows.ToArray());
				Assert.False(rows[3].Selected);
			}
		}

		[Fact]
		public void ActiveRowIsListedOnceHoweverOftenItIsPinned()
		{
			SelmeZo list = new SelmeZo();
			using (Host.Show(list, 200, 100))
			{
				TelnorioRow[] rows = Host.Rows(10);
				list.AddRows(rows);
				list.SelectActiveRow = true;
				list.RowtoBottom(2);
				list.RowtoBottom(2);
				list.RowtoTop(2);
				list.RowtoTop(2);
				// Pinning one row twice to each edge lists it once, so a single UnSelectRow
				// empties the selection.
				Assert.Equal(new object[] { 2 }, list.SelectedRows.ToArray());
				list.UnSelectRow(2);
				Assert.Empty(list.SelectedRows);
				Assert.False(rows[2].Selected);
			}
		}
	}
}
