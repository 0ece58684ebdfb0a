/*
 * Shows a vertical list of TelnorioRow child controls as a scrollable view with no native scroll
 * bar. Each row's index in Controls is its row number, and the view scrolls by moving rows to
 * computed Y positions and hiding every row outside the view and its slack margins. RowtoTop and
 * RowtoBottom pin one row to the top or bottom edge and record that row and edge in CurrRow and
 * CurrentRowPosition. ResetDraw reapplies them after rows are removed or inserted or the control
 * is resized. Selection lives both in the SelectedRows index list and in each row's Selected flag,
 * and most changes raise UIChangedEvent.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace DorveBex.SelmeZo
{
	/// <summary>
	/// Summary description for SelmeZo.
	/// </summary>
	public class SelmeZo : System.Windows.Forms.UserControl
	{
		#region "API UIChanged"
		/// <summary>
		/// Raised with no arguments after layout or selection changes. One ScrolltoRow call can
		/// raise it several times, because the RowtoTop, RowtoBottom and SelectRow calls it makes
		/// raise it too.
		/// </summary>
		public event DorveBex.SelmeZo.UIChanged UIChangedEvent;
		#endregion
        
		#region "Private Declarations"
		/// <summary>
		/// Row last pinned by RowtoTop or RowtoBottom. It becomes -1 when ResetDraw runs on an
		/// empty list, and the Resize handler reads that as nothing to lay out.
		/// </summary>
		private int CurrRow = 0;
		private enum CurrRowPosition
		{
			Top,
			Bottom
		}
		private CurrRowPosition CurrentRowPosition = CurrRowPosition.Top;
		/// <summary>
		/// Extra pixels beyond the top and bottom edges in which rows are still placed and shown.
		/// They come from the last row given to AddRow or InsertRow, or from the first row of an
		/// AddRows batch.
		/// </summary>
		private int myTopSlack = 0;
		private int myBottomSlack = 0;
		private System.Collections.ArrayList mSelectedRows;
		private bool mySelectActiveRow = false;
		private System.ComponentModel.Container components = null;
		#endregion
        
		#region " Windows Form Designer generated code "
		public SelmeZo()
		{
			//This call is required by the Windows.Forms Designer.
			InitializeComponent();
			mSelectedRows = new ArrayList();
			//Set Control Styles
			this.SetStyle(ControlStyles.DoubleBuffer,true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint,true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor,false);
			this.SetStyle(ControlStyles.UserPaint,true);
			this.SetStyle(ControlStyles.Opaque,false);
			this.SetStyle(ControlStyles.ContainerControl,true);
			this.SetStyle(ControlStyles.EnableNotifyMessage,false);
			// UpdateStyles applies the style flags set above to the control now that it exists.
			this.UpdateStyles();
			//Add Event Handlers
			this.Resize += new EventHandler(SelmeZo_Resize);
		}
		//UserControl overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
		#region "Methods"

		/// <summary>
		/// Pins RowNumber's top at Y = 0, places later rows downward until Height + BottomSlack is
		/// passed and earlier rows upward until -TopSlack is passed, then hides all other rows.
		/// With rows of RowHeight 20, no slack, Height 50 and RowNumber 3, rows 3, 4 and 5 land at
		/// 0, 20 and 40 and row 2 at -20, while rows 0, 1 and 6 onward are hidden.
		/// </summary>
		public void RowtoTop(int RowNumber)
		{
			if (RowNumber >= this.Controls.Count)
				RowNumber = this.Controls.Count - 1;
			this.SuspendLayout();
			int i = RowNumber;
			int CurTop = 0;
			int BotPos = 0;
			int TopPos = 0;
			while (CurTop <= this.Height + BottomSlack && i >= 0 && i < this.Controls.Count)
			{
				this.Controls[i].Location = new Point(0,CurTop);
				this.Controls[i].Size = new System.Drawing.Size(this.Width,this.Controls[i].Height);
				this.Controls[i].CreateControl();
				// With SelectActiveRow set, the pinned row becomes the only selected row among
				// those placed here; rows outside this range keep their state.
				if (SelectActiveRow)
				{
					if (i == RowNumber)
					{
						((TelnorioRow) this.Controls[i]).Selected = true;
						if (!SelectedRows.Contains( i ))
							this.SelectedRows.Add( i );
					}
					else
					{
						((TelnorioRow) this.Controls[i]).Selected = false;
						if (SelectedRows.Contains( i ))
							SelectedRows.RemoveAt(SelectedRows.IndexOf( i ));
					}
				}
				// Rows advance by RowHeight rather than by control Height, so a control taller
				// than RowHeight overlaps the next one.
				CurTop += ((TelnorioRow) this.Controls[i]).RowHeight;
				i++;
			}
			i = RowNumber;
			CurTop = 0;
			BotPos = 0;
			TopPos = 0;
			//Show all controls so that we can calculate correct heights
			while (CurTop <= this.Height + BottomSlack && i >= 0 && i < this.Controls.Count)
			{
				this.Controls[i].Show();
				CurTop += ((TelnorioRow) this.Controls[i]).RowHeight;
				i++;
			}
			// BotPos is the first row past the shown range; it and every later row are hidden
			// below.
			BotPos = i;
			CurTop = 0;
			i = RowNumber;
			// The i > 0 test keeps the i-- below from going under row 0.
			while (CurTop >= -TopSlack && i < this.Controls.Count && i > 0)
			{
				i--;
				CurTop -= ((TelnorioRow) this.Controls[i]).RowHeight;
				this.Controls[i].Location = new Point(0,CurTop);
				this.Controls[i].Size = new Size(this.Width,this.Controls[i].Height);
			}
			CurTop = 0;
			i = RowNumber;
			while (CurTop >= -TopSlack && i < this.Controls.Count && i > 0)
			{
				i--;
				CurTop -= ((TelnorioRow) this.Controls[i]).RowHeight;
				this.Controls[i].Show();
			}
			// TopPos is the highest row placed above the pinned one, or RowNumber itself when none
			// was, so rows 0 to TopPos - 1 are hidden.
			TopPos = i;
			//Hide the unwanted controls
			//Top controls first
			for (int j = 0; j < TopPos;j++)
			{
				this.Controls[j].Hide();
			}
			for (int j = BotPos;j<this.Controls.Count;j++)
			{
				if (this.Controls.Count > 0) this.Controls[j].Hide();
			}
			this.ResumeLayout(false);
			// Recorded so that ResetDraw can restore this row and edge and ScrolltoRow can compare
			// against it.
			CurrRow = RowNumber;
			CurrentRowPosition = CurrRowPosition.Top;
			this.Refresh();
			if (UIChangedEvent != null)
				UIChangedEvent();
		}

		/// <summary>
		/// Pins RowNumber's bottom to the bottom edge by stacking it and earlier rows upward from
		/// Height until -TopSlack is passed, then placing later rows downward from Height. With
		/// rows of 20, no slack, Height 50 and RowNumber 5, rows 5, 4 and 3 land at 30, 10 and -10,
		/// and row 6 at 50 is shown just below the edge.
		/// </summary>
		public void RowtoBottom(int RowNumber)
		{
			if (RowNumber >= this.Controls.Count)
				RowNumber = this.Controls.Count - 1;
			int j = RowNumber;
			int CurTop = this.Height;
			int BotPos = 0;
			int TopPos = 0;
			while (CurTop >= -TopSlack && j >= 0)
			{
				CurTop -= ((TelnorioRow) this.Controls[j]).RowHeight;
				this.Controls[j].Location = new Point(0,CurTop);
				this.Controls[j].Size = new System.Drawing.Size(this.Width,this.Controls[j].Height);
				if (SelectActiveRow)
				{
					if (j == RowNumber)
					{
						((TelnorioRow) this.Controls[j]).Selected = true;
						if (!SelectedRows.Contains( j ))
							this.SelectedRows.Add( j );
					}
					else
					{
						((TelnorioRow) this.Controls[j]).Selected = false;
						if (SelectedRows.Contains( j ))
							SelectedRows.RemoveAt(SelectedRows.IndexOf( j ));
					}
				}
				this.Controls[j].Show();
				j--;
			}
			// The loop leaves j one above the last row it placed, so TopPos is the highest shown
			// row.
			TopPos = j + 1;
			CurTop = this.Height;
			j = RowNumber + 1;
			while (CurTop <= this.Height + BottomSlack && j < this.Controls.Count)
			{
				this.Controls[j].Location = new Point(0,CurTop);
				this.Controls[j].Size = new Size(this.Width,this.Controls[j].Height);
				this.Controls[j].Show();
				CurTop += ((TelnorioRow) this.Controls[j]).RowHeight;
				j++;
			}
			BotPos = j;
			//Hide the unwanted controls
			//Top controls first
			for (int i = 0;i < TopPos;i++)
			{
				this.Controls[i].Hide();
			}
			//Bottom controls next
			for (int i = BotPos;i<this.Controls.Count;i++)
			{
				if (this.Controls.Count > 0) this.Controls[i].Hide();
			}
			//resume layout
			this.ResumeLayout(false);
			CurrRow = RowNumber;
			CurrentRowPosition = CurrRowPosition.Bottom;
			if (UIChangedEvent != null)
				UIChangedEvent();

		}

		/// <summary>
		/// Moves the view only when RowNumber is hidden or its Y plus RowTop plus RowHeight runs
		/// past Height. A row after CurrRow is pinned to the bottom and one before it to the top; a
		/// row equal to CurrRow is not moved. Numbers out of range only raise UIChangedEvent.
		/// </summary>
		public void ScrolltoRow(int RowNumber)
		{
			if (RowNumber < this.Controls.Count && RowNumber >= 0)
			{
				//if row is visible we don't need to change
				if (!(this.Controls[RowNumber].Visible && this.Controls[RowNumber].Location.Y >= 0 && this.Controls[RowNumber].Location.Y + ((TelnorioRow) this.Controls[RowNumber]).RowHeight + ((TelnorioRow) this.Controls[RowNumber]).RowTop <= this.Height))
				{
					//if scrolling down
					if (RowNumber > CurrRow)
					{
						RowtoBottom(RowNumber);
					}
						//otherwise we must be scrolling up
					else if (RowNumber < CurrRow)
					{
						RowtoTop(RowNumber);
					}
				}
				// With SelectActiveRow set, the target becomes the current row and the sole
				// selection, even when no scroll happened.
				if (SelectActiveRow)
				{
					CurrRow = RowNumber;
					ClearSelect();
					SelectRow(RowNumber);
				}
			}
			if (UIChangedEvent != null)
				UIChangedEvent();
		}

		/// <summary>
		/// Counts rows from pixel 0 by RowHeight and returns the row whose span holds Pixel. With
		/// rows of 20, pixels 45 and 40 both give row 2, because a span's end pixel belongs to the
		/// next row. A pixel past the total gives the last row, and a negative pixel or an empty
		/// list gives -1.
		/// </summary>
		public int VerticalPixelToRow(int Pixel)
		{
			int pos = 0;
			int i = -1;
			while (pos <= Pixel && i < this.Controls.Count - 1)
			{
				i++;
				pos += ((TelnorioRow) this.Controls[i]).RowHeight;
			}
			return i;
		}

		private int TopSlack
		{
			get
			{
				return myTopSlack;
			}
		}

		private int BottomSlack
		{
			get
			{
				return myBottomSlack;
			}
		}

		#endregion

		#region "Properties"

		/// <summary>
		/// Row indices into Controls, stored as boxed ints. A list assigned here is used as it is
		/// by the selection methods.
		/// </summary>
		public System.Collections.ArrayList SelectedRows
		{
			get
			{
				return mSelectedRows;
			}
			set
			{
				mSelectedRows = value;
			}
		}

		/// <summary>
		/// Pixel offset of the current row's top from the top of row 0. When the row is pinned to
		/// the bottom, this is the offset of the view's top instead. With rows of 20 each, CurrRow
		/// 3 and Height 50, it gives 60 at the top and 60 + 20 - 50 = 30 at the bottom. An empty
		/// list gives 0.
		/// </summary>
		public int CurrentPostion
		{
			get
			{
				//returns the current pixel postion
				int pos = 0;
				for (int i = 0; i < CurrRow; i++)
				{
					pos += ((TelnorioRow) this.Controls[i]).RowHeight;
				}
				if (CurrentRowPosition == CurrRowPosition.Top || CurrRow <= -1)
				{
					return pos;
				}
				else
				{
					return pos + ((TelnorioRow) this.Controls[CurrRow]).RowHeight - this.Height;
				}
			}
		}

		public int CurrentRow
		{
			get
			{
				return CurrRow;
			}
		}

		#endregion
        
		#region "Someone Elses Code"
		private void InitializeComponent()
		{
			this.SuspendLayout();
			//
			// SelmeZo
			//
			this.Name = "SelmeZo";
			this.Size = new System.Drawing.Size(248, 536);
			this.ResumeLayout(false);
		}
		#endregion

		#region " Extended Methods "
		/// <summary>
		/// Adds the index only once, flags the row and repaints. UnSelectRow and ClearSelect below
		/// neither repaint nor raise the event.
		/// </summary>
		public void SelectRow(int RowNumber)
		{
			if (!mSelectedRows.Contains(RowNumber))
				mSelectedRows.Add(RowNumber);
			((TelnorioRow) this.Controls[RowNumber]).Selected = true;
			this.Refresh();
			if (UIChangedEvent != null)
				UIChangedEvent();

		}
		public void UnSelectRow(int RowNumber)
		{
			if (mSelectedRows.Contains(RowNumber))
				mSelectedRows.RemoveAt(mSelectedRows.LastIndexOf(RowNumber));
			((TelnorioRow) this.Controls[RowNumber]).Selected = false;
		}
		/// <summary>
		/// Every listed index must still be a valid row, because each one is used to reach its
		/// control before the list is emptied.
		/// </summary>
		public void ClearSelect()
		{
			for (int i = 0; i < mSelectedRows.Count; i++)
			{
				((TelnorioRow) this.Controls[(int) mSelectedRows[i]]).Selected = false;
			}
			mSelectedRows.Clear();
		}

		public bool SelectActiveRow
		{
			get
			{
				return mySelectActiveRow;
			}
			set
			{
				mySelectActiveRow = value;
			}
		}

		/// <summary>
		/// The row is hidden on entry and stays hidden until a later layout call or resize shows
		/// it. Its geometry resets the slack: with Height 30, RowHeight 20 and RowTop 4,
		/// BottomSlack is 4 and TopSlack is 30 - 24 = 6.
		/// </summary>
		public void AddRow(TelnorioRow Row)
		{
			this.SuspendLayout();
			Row.Hide();
			this.Controls.Add(Row);
			myBottomSlack = Row.RowTop;
			myTopSlack = Row.Height - (Row.RowHeight + Row.RowTop);
			this.ResumeLayout();
		}

		/// <summary>
		/// Works like AddRow for a batch but does not suspend layout, and the first row's geometry
		/// sets the slack.
		/// </summary>
		public void AddRows(TelnorioRow[] Rows)
		{
			for (int i = 0; i < Rows.Length; i++)
				Rows[i].Hide();
			this.Controls.AddRange(Rows);
			// An empty array adds nothing and leaves the slack as it was.
			if (Rows.Length == 0)
				return;
			myBottomSlack = Rows[0].RowTop;
			myTopSlack = Rows[0].Height - (Rows[0].RowHeight + Rows[0].RowTop);
		}

		/// <summary>
		/// Later rows each drop one index; ResetDraw then clamps CurrRow to the new count and
		/// re-pins.
		/// </summary>
		public void RemoveRow(int index)
		{
			this.SuspendLayout();
			this.Controls.RemoveAt(index);
			ResetDraw();
			this.ResumeLayout();
		}

		public void RemoveRow(TelnorioRow Row)
		{
			this.SuspendLayout();
			this.Controls.Remove(Row);
			ResetDraw();
			this.ResumeLayout();

		}

		/// <summary>
		/// Add appends the row, and SetChildIndex then moves it to index so it takes that row
		/// number, with later rows shifting up by one.
		/// </summary>
		public void InsertRow(int index, TelnorioRow Row)
		{
			this.SuspendLayout();
			Row.Hide();
			this.Controls.Add(Row);
			this.Controls.SetChildIndex(Row, index);
			ResetDraw();
			myBottomSlack = Row.RowTop;
			myTopSlack = Row.Height - (Row.RowHeight + Row.RowTop);
			this.ResumeLayout();
		}

		/// <summary>
		/// Selection is cleared before the rows are removed, since ClearSelect reaches each
		/// selected row through Controls.
		/// </summary>
		public void ClearRows()
		{
			this.SuspendLayout();
			ClearSelect();
			this.Controls.Clear();
			this.ResumeLayout();
		}

		/// <summary>
		/// Sums RowHeight, the same step the layout loops use, rather than each control's Height.
		/// </summary>
		public int TotalHeight
		{
			get
			{
				int height = 0;
				for (int i = 0; i < this.Controls.Count; i++)
					height += ((TelnorioRow) Controls[i]).RowHeight;		
				return height;
			}
		}

		/// <summary>
		/// Hides every row, clamps CurrRow to the new count, and reapplies the last top or bottom
		/// anchoring. A CurrRow of -1, left when the list was emptied, becomes the first row.
		/// </summary>
		private void ResetDraw()
		{
			//This function will rearrange the controls on the form.
			this.SuspendLayout();
			for (int i = 0;i < this.Controls.Count;i++)
				this.Controls[i].Hide();
			if (CurrRow < 0)
				CurrRow = 0;
			if (CurrRow >= this.Controls.Count)
				CurrRow = this.Controls.Count - 1;
			if (CurrentRowPosition == CurrRowPosition.Top)
			{
				RowtoTop(CurrRow);
			}
			else if (CurrentRowPosition == CurrRowPosition.Bottom)
			{
				RowtoBottom(CurrRow);
			}
			this.ResumeLayout();
			if (UIChangedEvent != null)
				UIChangedEvent();

		}

		#endregion

		#region " Handles "

		/// <summary>
		/// Skips an empty list and the -1 CurrRow left after emptying, when there is no row to pin.
		/// </summary>
		private void SelmeZo_Resize(object sender, System.EventArgs e)
		{
			if (this.Controls.Count > 0 && CurrRow > -1)
				ResetDraw();
		}
		#endregion


	}

}
