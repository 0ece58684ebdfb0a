using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace DorveBex.SelmeZo
{
	/// <summary>
	/// Panel drawn as the scroll bar thumb.
	/// </summary>
	public class ThumbPanel : System.Windows.Forms.Panel
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The constructor turns on double buffering and all-painting-in-WM_PAINT so that the
		/// gradient background and the corner pixels reach the screen as one frame.
		/// </summary>
		public ThumbPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			SetStyle(ControlStyles.DoubleBuffer,true);
			SetStyle(ControlStyles.AllPaintingInWmPaint,true);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// The gradient is filled in OnPaintBackground, so this method only redraws the border
			// and the corners over it.
			// The border is the full outline minus one pixel, for example 0..23 by 0..99 on a 24
			// by 100 thumb, so its right and bottom edges stay inside the client area.
			Pen lige=new Pen(Color.FromArgb(204,204,204),1);
			e.Graphics.DrawRectangle(lige,0,0,Width-1,Height-1);
			SolidBrush N235=new SolidBrush(Color.FromArgb(235,235,235));
			SolidBrush N215=new SolidBrush(Color.FromArgb(215,215,215));
			SolidBrush N209=new SolidBrush(Color.FromArgb(209,209,209));
			SolidBrush N205=new SolidBrush(Color.FromArgb(205,205,205));
			// The corners are softened one pixel at a time. The corner pixel gets the lightest
			// grey (235). Then each step along both edges gets a darker grey (215, 209, 205),
			// blending into the 204 border over four pixels.
			e.Graphics.FillRectangle(N235,0,0,1,1);
			e.Graphics.FillRectangle(N215,0,1,1,1);
			e.Graphics.FillRectangle(N215,1,0,1,1);
			e.Graphics.FillRectangle(N209,0,2,1,1);
			e.Graphics.FillRectangle(N209,2,0,1,1);
			e.Graphics.FillRectangle(N205,0,3,1,1);
			e.Graphics.FillRectangle(N205,3,0,1,1);
			
			// This is the bottom-left corner, mirrored against Height-1. A thumb shorter than
			// about 8 pixels makes the top and bottom shading overlap.
			e.Graphics.FillRectangle(N235,0,Height-1,1,1);
			e.Graphics.FillRectangle(N215,0,Height-2,1,1);
			e.Graphics.FillRectangle(N215,1,Height-1,1,1);
			e.Graphics.FillRectangle(N209,0,Height-3,1,1);
			e.Graphics.FillRectangle(N209,2,Height-1,1,1);
			e.Graphics.FillRectangle(N205,0,Height-4,1,1);
			e.Graphics.FillRectangle(N205,3,Height-1,1,1);
			
			// This is the top-right corner, mirrored against Width-1.
			e.Graphics.FillRectangle(N235,Width-1,0,1,1);
			e.Graphics.FillRectangle(N215,Width-1,1,1,1);
			e.Graphics.FillRectangle(N215,Width-2,0,1,1);
			e.Graphics.FillRectangle(N209,Width-1,2,1,1);
			e.Graphics.FillRectangle(N209,Width-3,0,1,1);
			e.Graphics.FillRectangle(N205,Width-1,3,1,1);
			e.Graphics.FillRectangle(N205,Width-4,0,1,1);
			
			// This is the bottom-right corner, mirrored against both Width-1 and Height-1.
			e.Graphics.FillRectangle(N235,Width-1,Height-1,1,1);
			e.Graphics.FillRectangle(N215,Width-1,Height-2,1,1);
			e.Graphics.FillRectangle(N215,Width-2,Height-1,1,1);
			e.Graphics.FillRectangle(N209,Width-1,Height-3,1,1);
			e.Graphics.FillRectangle(N209,Width-3,Height-1,1,1);
			e.Graphics.FillRectangle(N205,Width-1,Height-4,1,1);
			e.Graphics.FillRectangle(N205,Width-4,Height-1,1,1);
			lige.Dispose();
			N235.Dispose();
			N215.Dispose();
			N209.Dispose();
			N205.Dispose();
		}
		/// <summary>
		/// A BackgroundImage, when one is set, is the background, painted as a Panel paints its own.
		/// Else the gradient starts at x=1 and runs at 270 degrees, so it goes from the lighter lavender
		/// at the bottom to the darker one at the top. The border and corners are drawn again here
		/// so the background already looks finished before OnPaint runs.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			Rectangle Bound;
			Bound=new Rectangle(1,0,Width-1,Height-1);
			LinearGradientBrush brush2 =new LinearGradientBrush(Bound,Color.FromArgb(225,225,253),Color.FromArgb(211,212,251),270);
			if(BackgroundImage!=null)
				base.OnPaintBackground(e);
			else
				e.Graphics.FillRectangle(brush2,Bound);
			Pen lige=new Pen(Color.FromArgb(204,204,204),1);
			e.Graphics.DrawRectangle(lige,0,0,Width-1,Height-1);
			SolidBrush N235=new SolidBrush(Color.FromArgb(235,235,235));
			SolidBrush N215=new SolidBrush(Color.FromArgb(215,215,215));
			SolidBrush N209=new SolidBrush(Color.FromArgb(209,209,209));
			SolidBrush N205=new SolidBrush(Color.FromArgb(205,205,205));
			e.Graphics.FillRectangle(N235,0,0,1,1);
			e.Graphics.FillRectangle(N215,0,1,1,1);
			e.Graphics.FillRectangle(N215,1,0,1,1);
			e.Graphics.FillRectangle(N209,0,2,1,1);
			e.Graphics.FillRectangle(N209,2,0,1,1);
			e.Graphics.FillRectangle(N205,0,3,1,1);
			e.Graphics.FillRectangle(N205,3,0,1,1);
			
			e.Graphics.FillRectangle(N235,0,Height-1,1,1);
			e.Graphics.FillRectangle(N215,0,Height-2,1,1);
			e.Graphics.FillRectangle(N215,1,Height-1,1,1);
			e.Graphics.FillRectangle(N209,0,Height-3,1,1);
			e.Graphics.FillRectangle(N209,2,Height-1,1,1);
			e.Graphics.FillRectangle(N205,0,Height-4,1,1);
			e.Graphics.FillRectangle(N205,3,Height-1,1,1);
			
			e.Graphics.FillRectangle(N235,Width-1,0,1,1);
			e.Graphics.FillRectangle(N215,Width-1,1,1,1);
			e.Graphics.FillRectangle(N215,Width-2,0,1,1);
			e.Graphics.FillRectangle(N209,Width-1,2,1,1);
			e.Graphics.FillRectangle(N209,Width-3,0,1,1);
			e.Graphics.FillRectangle(N205,Width-1,3,1,1);
			e.Graphics.FillRectangle(N205,Width-4,0,1,1);
			
			e.Graphics.FillRectangle(N235,Width-1,Height-1,1,1);
			e.Graphics.FillRectangle(N215,Width-1,Height-2,1,1);
			e.Graphics.FillRectangle(N215,Width-2,Height-1,1,1);
			e.Graphics.FillRectangle(N209,Width-1,Height-3,1,1);
			e.Graphics.FillRectangle(N209,Width-3,Height-1,1,1);
			e.Graphics.FillRectangle(N205,Width-1,Height-4,1,1);
			e.Graphics.FillRectangle(N205,Width-4,Height-1,1,1);
			lige.Dispose();
			N235.Dispose();
			N215.Dispose();
			N209.Dispose();
			N205.Dispose();
			brush2.Dispose();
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
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
