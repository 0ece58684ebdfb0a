using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DorveBex.SelmeZo
{
	/// <summary>
	/// A selectable row of the list.
	/// </summary>
	public class TelnorioRow : System.Windows.Forms.UserControl
	{
		private bool mIsSelected=false;
		private Color mSelForeColor =Color.White;
		private Color mSelBackColor=Color.Blue;
		private Color mUSelBackColor=Color.WhiteSmoke;
		private Color mUSelForeColor=Color.Black;
		private int myRowHeight;
		private int myTop;


		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Every row starts as 24 pixels high at offset 0. The list is expected to set RowTop and
		/// RowHeight.
		/// </summary>
		public TelnorioRow()
		{
			myRowHeight=24;
			myTop=0;
			InitializeComponent();
			//I'll need these methods to set a single source, 
			//so all children of a row will have the same background color and forecolor
			ControlAdded+=new ControlEventHandler(TelnorioRow_ControlAdded);
			ControlRemoved+=new ControlEventHandler(TelnorioRow_ControlRemoved);
			BackColorChanged+=new EventHandler(TelnorioRow_BackColorChanged);
			ForeColorChanged+=new EventHandler(TelnorioRow_ForeColorChanged);

			SetStyle(ControlStyles.DoubleBuffer,true);
			SetStyle(ControlStyles.AllPaintingInWmPaint,true);
			SetStyle(ControlStyles.SupportsTransparentBackColor,true);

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

		public int RowTop
		{
			set{ myTop=value;}
			get{ return myTop;}
		}
		public int RowHeight
		{
			set{ myRowHeight=value;}
			get{ return myRowHeight;}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.BackColor=Color.White;
			this.Name = "TelnorioRow";
			this.Size = new System.Drawing.Size(648, 32);

		}
		#endregion

		/// <summary>
		/// SetColor is applied once for each existing child, but it always targets the added
		/// control. Any one call is enough to give it, and its own children, the row's colours.
		/// </summary>
		private void TelnorioRow_ControlAdded(object sender, System.Windows.Forms.ControlEventArgs e)
		{
			this.SuspendLayout();
			for (int i=0; i < this.Controls.Count;i++)
			{
				SetColor (e.Control);
			}
			this.ResumeLayout(false);
		}
		/// <summary>
		/// The control that was removed is recoloured with the row's colours even after it has left
		/// the row.
		/// </summary>
		private void TelnorioRow_ControlRemoved(object sender, System.Windows.Forms.ControlEventArgs e)
		{
			for (int i=0; i < this.Controls.Count;i++) SetColor(e.Control);
		}
		/// <summary>
		/// Any change to the row's BackColor or ForeColor is pushed down to every nested child, so
		/// a row always looks like one block.
		/// </summary>
		private void TelnorioRow_BackColorChanged(object sender,EventArgs e)
		{
				SetColor(this);
		}
		private void TelnorioRow_ForeColorChanged(object sender,EventArgs e)
		{
				SetColor(this);
		}

		// standard UserControl getters and setters
		[Description("Determines the highlight color when the row is in a selected state"),Category("Color")]
		public Color SelectedBackColor
		{
			set {mSelBackColor=value; SelectedChanger();}
			get {return mSelBackColor;}
		}
		
		[Description("Determines the highlight color when the row is in a selected state"),Category("Color")]
		public Color SelectedForeColor
		{
			set {mSelForeColor=value; SelectedChanger();}
			get {return mSelForeColor;}

		}
		
		[Description("Determines the highlight color when the row is in an unselected state"),Category("Color")]
		public Color UnSelectedBackColor
		{
			set
			{
				mUSelBackColor=value;
				SelectedChanger();
			}
			get {return mUSelBackColor;}

		}
	
		[Description("Determines the highlight color when the row is in an unselected state"),Category("Color")]
		public Color UnSelectedForeColor
		{
			set
			{
				mUSelForeColor =value;
				SelectedChanger();
			}
			get{ return mUSelForeColor;}

		}

		/// <summary>
		/// Setting Selected swaps in the selected or unselected colour pair. The BackColorChanged
		/// and ForeColorChanged handlers then recolour the children, and Refresh repaints straight
		/// away. Changing a colour property swaps in the current pair the same way.
		/// </summary>
		[Description("Changes the state of a row between selected, and unselected"),Category("State")]
		public bool Selected
		{
			set
			{
				SuspendLayout();
				mIsSelected=value;
				SelectedChanger();
				Refresh();
				ResumeLayout();
			}
			get
			{
				return mIsSelected;
			}
		}


		/// <summary>
		/// Children are recoloured depth-first. The row itself is skipped because its own colours
		/// are the source.
		/// </summary>
		public void SetColor (Control myControl)
		{
			for (int i=0; i < myControl.Controls.Count;i++) 
				SetColor(myControl.Controls[i]);
			if (myControl!=this)
			{
				myControl.BackColor=BackColor;
				myControl.ForeColor=ForeColor;
			}
		}

		private void SelectedChanger()
		{
			if (mIsSelected)
				{
					BackColor=SelectedBackColor;
					ForeColor=SelectedForeColor;
				}
			else 
				{
					BackColor=UnSelectedBackColor; 
					ForeColor=UnSelectedForeColor;
				}
		}

	}

	public delegate void ValueIncreasedHandler (object sender, System.EventArgs e);
	public delegate void ValueDecreasedHandler (object sender, System.EventArgs e);
	}
