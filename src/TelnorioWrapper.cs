/*
 * Wraps a row list and a custom vertical scroll bar in one control, and keeps every row's colours
 * in step with its own colour properties. Each add, insert, remove or clear goes to selmeZo1
 * first. The scroll bar's Maximum is then set to the list's TotalHeight and its Value to the
 * list's CurrentPostion, so the bar mirrors the list after the change. In the other direction, the
 * bar's ValueIncreased and ValueDecreased events turn a pixel offset into a row index and ask the
 * list to bring that row to the bottom or top. Colour setters and changes to the list's structure
 * call SetRowColors, which restripes rows by their index in the list.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DorveBex.SelmeZo
{
	/// <summary>
	/// List of rows combined with its vertical scroll bar.
	/// </summary>
	public class TelnorioWrapper : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Holds the rows as its Controls collection; RowCount and SetRowColors read row order
		/// straight from there.
		/// </summary>
		private SelmeZo selmeZo1;
		private TelnorioVerticalScrollBar verticalScrollBar1;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// The wrapper keeps the colour pairs and copies them onto each row, so SetRowColors
		/// overwrites any colour that was set on a row directly.
		/// </summary>
		private Color mSelForeColor = Color.White;
		private Color mSelBackColor = Color.Blue;
		private Color mUSelBackColor = Color.WhiteSmoke;
		private Color mUSelForeColor = Color.Black;
		private Color mAltUSelBackColor = Color.WhiteSmoke;
		private Color mAltUSelForeColor = Color.Black;
		/// <summary>
		/// Backs AlternateRowColors; while it is false, the two alternate colour fields are never
		/// applied to a row.
		/// </summary>
		private bool AltColor = false;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TelnorioWrapper()
		{
			InitializeComponent();

			//initialize double buffering and transparency

			SetStyle(ControlStyles.DoubleBuffer,true);
			SetStyle(ControlStyles.AllPaintingInWmPaint,true);
			SetStyle(ControlStyles.SupportsTransparentBackColor,false);
			SetStyle(ControlStyles.UserPaint,true);
			UpdateStyles();
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.selmeZo1 = new SelmeZo();
			this.verticalScrollBar1 = new TelnorioVerticalScrollBar();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// selmeZo1
			// 
			this.selmeZo1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.selmeZo1.Location = new System.Drawing.Point(0, 0);
			this.selmeZo1.Name = "selmeZo1";
			this.selmeZo1.SelectActiveRow = false;
			this.selmeZo1.Size = new System.Drawing.Size(272, 248);
			this.selmeZo1.TabIndex = 0;
			this.selmeZo1.UIChangedEvent += new DorveBex.SelmeZo.UIChanged(this.selmeZo1_UIChangedEvent);
			// 
			// verticalScrollBar1
			// 
			this.verticalScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.verticalScrollBar1.BackColor = System.Drawing.SystemColors.Control;
			this.verticalScrollBar1.ButtonHeight = 32;
			this.verticalScrollBar1.DownImage = null;
			this.verticalScrollBar1.LargeChange = 96;
			this.verticalScrollBar1.Location = new System.Drawing.Point(272, 0);
			this.verticalScrollBar1.Maximum = 312;
			this.verticalScrollBar1.Minimum = 0;
			this.verticalScrollBar1.Name = "verticalScrollBar1";
			this.verticalScrollBar1.Size = new System.Drawing.Size(24, 248);
			this.verticalScrollBar1.SmallChange = 24;
			this.verticalScrollBar1.TabIndex = 0;
			this.verticalScrollBar1.ThumbImage = null;
			this.verticalScrollBar1.ThumbMinHeight = 10;
			this.verticalScrollBar1.UpImage = null;
			this.verticalScrollBar1.Value = 0;
			this.verticalScrollBar1.ValueDecreased += new DorveBex.SelmeZo.ValueDecreasedHandler(this.verticalScrollBar1_ValueDecreased);
			this.verticalScrollBar1.ValueIncreased += new DorveBex.SelmeZo.ValueIncreasedHandler(this.verticalScrollBar1_ValueIncreased);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(272, 248);
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// TelnorioWrapper
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.verticalScrollBar1,
																		  this.selmeZo1,
																		  this.pictureBox1});
			this.Name = "TelnorioWrapper";
			this.Size = new System.Drawing.Size(296, 248);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TelnorioWrapper_KeyPress);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// A new row's stripe follows its final index, the current count plus i. With an even
		/// count, even i lands on an even index and takes the primary colours.
		/// </summary>
		public void AddRows (TelnorioRow[] Rows)
		{
			// With AlternateRowColors off, every row takes the plain colours.
			if (selmeZo1.Controls.Count%2 ==0)
			{
		for (int i=0;i<Rows.Length;i++)
		{
			if (i%2 == 0 || !AltColor)
			{
				Rows[i].UnSelectedBackColor=UnSelectedBackColor;
				Rows[i].UnSelectedForeColor=UnSelectedForeColor;
			}
			else
			{
				Rows[i].UnSelectedBackColor=AlternateUnSelectedBackColor;
				Rows[i].UnSelectedForeColor=AlternateUnSelectedForeColor;
			}
			Rows[i].SelectedBackColor=SelectedBackColor;
			Rows[i].SelectedForeColor=SelectedForeColor;
		}
			}
			else
			{
				// With an odd count the parity flips, so even i takes the alternate colours. For
				// example, with 3 rows already present, Rows[0] becomes index 3 and is striped as
				// odd.
				for (int i=0;i<Rows.Length;i++)
				{
					if (i%2==0 && AltColor)
					{
						Rows[i].UnSelectedBackColor=AlternateUnSelectedBackColor;
						Rows[i].UnSelectedForeColor=AlternateUnSelectedForeColor;

					}
					else
					{
						Rows[i].UnSelectedBackColor=UnSelectedBackColor;
						Rows[i].UnSelectedForeColor=UnSelectedForeColor;

					}
					Rows[i].SelectedBackColor=SelectedBackColor;
					Rows[i].SelectedForeColor=SelectedForeColor;

				}
			}
			// Colours are set before the rows are handed over, so each row already carries its
			// stripe colours when the list receives it.
			selmeZo1.AddRows(Rows);
			// Unlike AddRow, which scrolls to the new last row, a batch add scrolls back to the
			// first row.
			RowtoTop(0);
			// Maximum is refreshed after the list changes so the thumb range matches the new total
			// height; Value then follows the list's scroll position.
			verticalScrollBar1.Maximum=selmeZo1.TotalHeight;
			verticalScrollBar1.Value =selmeZo1.CurrentPostion;
		}
		
		/// <summary>
		/// The parity of the current count, taken before the add, picks the stripe colours for this
		/// row when AlternateRowColors is on. The list then scrolls so the new last row (Count-1)
		/// is at the bottom.
		/// </summary>
		public void AddRow (TelnorioRow Row)
		{
			if (selmeZo1.Controls.Count%2 ==0 || !AltColor)
			{
				Row.UnSelectedBackColor=UnSelectedBackColor;
				Row.UnSelectedForeColor=UnSelectedForeColor;

			}
			else
			{
				Row.UnSelectedBackColor=AlternateUnSelectedBackColor;
				Row.UnSelectedForeColor=AlternateUnSelectedForeColor;
			}
			Row.SelectedBackColor=SelectedBackColor;
			Row.SelectedForeColor=SelectedForeColor;
			selmeZo1.AddRow(Row);
			RowtoBottom(selmeZo1.Controls.Count-1);
			verticalScrollBar1.Maximum=selmeZo1.TotalHeight;
			verticalScrollBar1.Value =selmeZo1.CurrentPostion;
		}

		public void ClearSelect()
		{
			selmeZo1.ClearSelect();
		}

		public void RemoveRow (int index)
		{
			// Removing a row shifts every later row up one index, so SetRowColors restripes all
			// rows afterwards to keep the stripes alternating.
			selmeZo1.RemoveRow(index);
			verticalScrollBar1.Maximum=selmeZo1.TotalHeight;
			verticalScrollBar1.Value=selmeZo1.CurrentPostion;
			SetRowColors();
		}
		public void InsertRow (int index, TelnorioRow Row)
		{
			Row.SelectedBackColor=SelectedBackColor;
			Row.SelectedForeColor=SelectedForeColor;
			// Primary colours are set first; with AlternateRowColors on, SetRowColors below
			// replaces them if the row lands on an odd index.
			Row.UnSelectedBackColor=UnSelectedBackColor;
			Row.UnSelectedForeColor=UnSelectedForeColor;
			selmeZo1.InsertRow(index, Row);
			verticalScrollBar1.Maximum=selmeZo1.TotalHeight;
			verticalScrollBar1.Value =selmeZo1.CurrentPostion;
			SetRowColors();
		}

		public void UnSelectRow (int RowNumber)
		{
			selmeZo1.UnSelectRow(RowNumber);
		}

		public void ClearRows ()
		{
			selmeZo1.ClearRows();
			verticalScrollBar1.Maximum=selmeZo1.TotalHeight;
			// With no rows there is nothing to scroll, so Value is reset to 0 directly instead of
			// being read back from the list.
			verticalScrollBar1.Value=0;
		}

		/// <summary>
		/// Every row in selmeZo1.Controls must be a TelnorioRow, or these casts throw. The even
		/// indices get the primary colours and the odd indices get the alternate ones.
		/// </summary>
		private void SetRowColors()
		{
			if (AltColor)
			{
				// Two passes with a step of 2: even indices first, then odd ones starting at 1.
				for (int i = 0; i <selmeZo1.Controls.Count;i=i+2)
				{
					((TelnorioRow)selmeZo1.Controls[i]).SelectedBackColor=SelectedBackColor;
					((TelnorioRow)selmeZo1.Controls[i]).SelectedForeColor=SelectedForeColor;
					((TelnorioRow)selmeZo1.Controls[i]).UnSelectedBackColor=UnSelectedBackColor;
					((TelnorioRow)selmeZo1.Controls[i]).UnSelectedForeColor=UnSelectedForeColor;
				}
				for (int i = 1; i <selmeZo1.Controls.Count;i=i+2)
				{
					((TelnorioRow)selmeZo1.Controls[i]).SelectedBackColor=SelectedBackColor;
					((TelnorioRow)selmeZo1.Controls[i]).SelectedForeColor=SelectedForeColor;
					((TelnorioRow)selmeZo1.Controls[i]).UnSelectedBackColor=AlternateUnSelectedBackColor;
					((TelnorioRow)selmeZo1.Controls[i]).UnSelectedForeColor=AlternateUnSelectedForeColor;
				}
			}
			else
			{
				for (int i = 0; i <selmeZo1.Controls.Count;i++)
				{
					((TelnorioRow)selmeZo1.Controls[i]).SelectedBackColor=SelectedBackColor;
					((TelnorioRow)selmeZo1.Controls[i]).SelectedForeColor=SelectedForeColor;
					((TelnorioRow)selmeZo1.Controls[i]).UnSelectedBackColor=UnSelectedBackColor;
					((TelnorioRow)selmeZo1.Controls[i]).UnSelectedForeColor=UnSelectedForeColor;
				}
			}
		}
		private void CaptureUI()
		{
		}

		private void FreezeUI()
		{
		pictureBox1.Hide();
		}

		private void UpdateUI()
		{
			pictureBox1.Hide();
		}
	
		private void UnFreezeUI()
		{
			pictureBox1.Hide();
			pictureBox1.SendToBack();
		}

		[ReadOnly(true)]
		public int RowCount
		{
			get {return selmeZo1.Controls.Count;}
		}

/// <summary>
/// Each colour setter restripes all existing rows at once; rows added later pick up the value in
/// AddRow, AddRows or InsertRow.
/// </summary>
public Color SelectedBackColor
{
	set 
	{
		mSelBackColor=value;
		SetRowColors();
	}
	get {return mSelBackColor;}
}		

public Color SelectedForeColor
{
	set 
	{
		mSelForeColor=value;
		SetRowColors();
	}
	get {return mSelForeColor;}

}

public Color UnSelectedBackColor
{
	set
	{
		mUSelBackColor=value;
		SetRowColors();
	}
	get {return mUSelBackColor;}

}

public Color UnSelectedForeColor
{
	set
	{
		mUSelForeColor=value;
		SetRowColors();
	}
	get {return mUSelForeColor;}

}

public Color AlternateUnSelectedBackColor
{
	set
	{
		mAltUSelBackColor=value;
		SetRowColors();
	}
	get {return mAltUSelBackColor;}

}

public Color AlternateUnSelectedForeColor
{
	set
	{
		mAltUSelForeColor=value;
		SetRowColors();
	}
	get {return mAltUSelForeColor;}

}

public bool AlternateRowColors
{
	set 
	{
		AltColor=value;
		SetRowColors();
	}
	get {return AltColor;}
}

public int VerticalScrollBarWidth
{
	set
	{
		verticalScrollBar1.Width=value;
		// The bar is pinned to the right edge and the list fills the rest. For example, on a 296
		// pixel wide control, a width of 30 puts the bar at x=266 and makes the list 266 wide.
		verticalScrollBar1.Location=new Point(Width-verticalScrollBar1.Width,0);
		selmeZo1.Width=Width-verticalScrollBar1.Width;
	}
	get {return verticalScrollBar1.Width;}
}
		public bool SelectActiveRow
		{
			set {selmeZo1.SelectActiveRow=value;}
			get {return selmeZo1.SelectActiveRow;}
		}
		public void ScrolltoRow (int index)
		{
			// The list does the scrolling and the bar's Value is read back afterwards so the thumb
			// matches; RowtoBottom and RowtoTop follow the same pattern.
			selmeZo1.ScrolltoRow(index);
			verticalScrollBar1.Value=selmeZo1.CurrentPostion;
		}

		public void SelectRow (int index)
		{
			selmeZo1.SelectRow(index);
		}

		public void RowtoBottom (int index)
		{
			selmeZo1.RowtoBottom(index);
			verticalScrollBar1.Value=selmeZo1.CurrentPostion;
		}

		public void RowtoTop (int index)
		{
			selmeZo1.RowtoTop(index);
			verticalScrollBar1.Value=selmeZo1.CurrentPostion;
		}

		private void verticalScrollBar1_ValueDecreased(object sender, System.EventArgs e)
		{
			// Scrolling up treats Value as the pixel offset of the top edge, maps it to a row and
			// puts that row at the top.
			int index=selmeZo1.VerticalPixelToRow(verticalScrollBar1.Value);
			selmeZo1.RowtoTop(index);
		}

		/// <summary>
		/// Scrolling down maps the last pixel of the visible area (Value plus Height minus 1) to a
		/// row and puts that row at the bottom.
		/// </summary>
		private void verticalScrollBar1_ValueIncreased(object sender, System.EventArgs e)
		{
			selmeZo1.RowtoBottom(selmeZo1.VerticalPixelToRow(verticalScrollBar1.Value+this.Height-1));
		}

		private void TelnorioWrapper_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		}

		
		private void selmeZo1_UIChangedEvent()
		{
			// Each UIChangedEvent from the list hides the picture box, which shares the list's
			// bounds and sits last in z-order.
			UpdateUI();
		}

		}


	public delegate void UIChanged();

}
