/*
 * Builds a vertical scroll bar from two flat buttons and a draggable ThumbPanel, keeping an
 * integer Value between Minimum and Maximum minus the control's own Height, so Height acts as the
 * visible page. Button clicks step by SmallChange, clicks on the bare track step by LargeChange,
 * and dragging maps the thumb's new top back to a value. Each path sets Value, whose setter clamps
 * it and calls DrawThumb. Listeners receive ValueIncreased or ValueDecreased without the new value
 * and read Value themselves.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DorveBex.SelmeZo
{
	public class TelnorioVerticalScrollBar : System.Windows.Forms.UserControl
	{
		#region " API ValueDecreased, ValueIncreased, "
		public event ValueIncreasedHandler ValueIncreased;
		public event ValueDecreasedHandler ValueDecreased;
		#endregion

		#region "Designer Generated Code"
		private System.Windows.Forms.Button Up;
		private System.Windows.Forms.Button Down;
		private ThumbPanel Thumb;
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

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components = null;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.Up = new System.Windows.Forms.Button();
			this.Down = new System.Windows.Forms.Button();
			this.Thumb = new ThumbPanel();
			this.SuspendLayout();
			//
			// Up
			//
			this.Up.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.Up.BackColor = System.Drawing.Color.Transparent;
			this.Up.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Up.ForeColor = System.Drawing.Color.Transparent;
			this.Up.Location = new System.Drawing.Point(0, 0);
			this.Up.Name = "Up";
			this.Up.Size = new System.Drawing.Size(288, 32);
			this.Up.TabIndex = 1;
			this.Up.TabStop = false;
			this.Up.Click += new System.EventHandler(this.Up_Click);
			//
			// Down
			//
			this.Down.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.Down.BackColor = System.Drawing.Color.Transparent;
			this.Down.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Down.ForeColor = System.Drawing.Color.Transparent;
			this.Down.Location = new System.Drawing.Point(0, 280);
			this.Down.Name = "Down";
			this.Down.Size = new System.Drawing.Size(288, 32);
			this.Down.TabIndex = 2;
			this.Down.TabStop = false;
			this.Down.Click += new System.EventHandler(this.Down_Click);
			//
			// Thumb
			//
			this.Thumb.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.Thumb.BackColor = System.Drawing.Color.Transparent;
			this.Thumb.Location = new System.Drawing.Point(0, 100);
			this.Thumb.Name = "Thumb";
			this.Thumb.Size = new System.Drawing.Size(288, 32);
			this.Thumb.TabIndex = 3;
			this.Thumb.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Thumb_MouseUp);
			this.Thumb.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Thumb_MouseMove);
			this.Thumb.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Thumb_MouseDown);
			//
			// TelnorioVerticalScrollBar
			//
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.Thumb);
			this.Controls.Add(this.Down);
			this.Controls.Add(this.Up);
			this.Name = "TelnorioVerticalScrollBar";
			this.Size = new System.Drawing.Size(288, 312);
			this.Resize += new System.EventHandler(this.TelnorioVerticalScrollBar_Resize);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.VerticalScrollBar_MouseDown);
			this.ResumeLayout(false);

		}
		#endregion

		#region "Private Vars"
		/// <summary>
		/// Defaults; the 32-pixel button height matches the buttons' designer size.
		/// </summary>
		int myLargeChange = 10;
		int myMaximum = 100;
		int myMinimum = 0;
		int mySmallChange = 1;
		int myValue = 0;
		int myButtonHeight = 32;
		int myThumbMinHeight = 10;
		#endregion
		
		#region "Misc Methods (Private)"
		/// <summary>
		/// Sizes the thumb to the track length times Height over the value range, clamped between
		/// ThumbMinHeight and the track. With Height 312, ButtonHeight 32, Minimum 0 and Maximum
		/// 624, the track is 248 and the thumb is 248 * 312 / 624 = 124 pixels tall. Its top comes
		/// from MapToPixel(Value).
		/// </summary>
		protected void DrawThumb()
		{
			this.SuspendLayout();
			int TrackHeight = this.Height - 2 * ButtonHeight;
			int ThumbHeight = (int) Math.Round(TrackHeight * ((double)this.Height / (Maximum - Minimum)));
			if (ThumbHeight < ThumbMinHeight)
				ThumbHeight = ThumbMinHeight;
			else if (ThumbHeight > TrackHeight)
				ThumbHeight = TrackHeight;
			Thumb.Location = new Point(0,MapToPixel(Value));
			Thumb.Size = new Size(this.Width,ThumbHeight);
			this.ResumeLayout();
			this.Refresh();
		}

		/// <summary>
		/// Converts a Y pixel into a value. Pixel ButtonHeight maps to Minimum, and the track's full
		/// length maps to Maximum.
		/// </summary>
		private int MapToValue(int Ypixel)
		{
			int Diff = Maximum - Minimum;
			int PixHeight = this.Height - 2 * ButtonHeight;
			double ratio = (double)Diff / PixHeight;
			return (int) Math.Round(ratio * (Ypixel - ButtonHeight)) + Minimum;
		}

		/// <summary>
		/// Inverse of MapToValue. With a range of 624 over a 248-pixel track, Value 312 maps to 312
		/// / (624 / 248) = 124, plus ButtonHeight 32, giving 156.
		/// </summary>
		private int MapToPixel(int Value)
		{
			int Diff = Maximum - Minimum;
			int PixHeight = this.Height - 2 * ButtonHeight;
			double ratio = (double)Diff / PixHeight;
			return (int) Math.Round( (Value - Minimum) / ratio ) + ButtonHeight;
		}
		#endregion
		#region "Event Handlers"
		/// <summary>
		/// The setter already clamps to Minimum, and ValueDecreased is raised even when Value was
		/// already at Minimum.
		/// </summary>
		private void Up_Click(object sender, System.EventArgs e)
		{
			Value -= SmallChange;
			if (Value < Minimum)
				Value = Minimum;
			if (ValueDecreased != null)
				ValueDecreased(this, new EventArgs());
			DrawThumb();
		}

		private void Down_Click(object sender, System.EventArgs e)
		{
			Value += SmallChange;
			if (Value > Maximum)
				Value = Maximum;
			if (ValueIncreased != null)
				ValueIncreased(this, new EventArgs());
			DrawThumb();
		}

		/// <summary>
		/// Handles only presses on the control's own surface, not on the buttons or thumb. A press
		/// above the thumb steps back by LargeChange and any other press steps forward, with the
		/// setter clamping the result.
		/// </summary>
		private void VerticalScrollBar_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Y < Thumb.Location.Y)
			{
				Value -= LargeChange;
				if (ValueDecreased != null)
					ValueDecreased(this, new EventArgs());
			}
			else
			{
				Value += LargeChange;
				if (ValueIncreased != null)
					ValueIncreased(this, new EventArgs());
			}
			DrawThumb();
		}

		bool MouseIsDown = false;
		Point MousePoint = new Point(0,0);

		private void Thumb_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Move events report Y in the thumb's own coordinates, so e.Y minus this Y is how far
			// the pointer has moved from the press point.
			MouseIsDown = true;
			MousePoint = new Point(e.X,e.Y);
		}

		private void Thumb_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (MouseIsDown)
			{
				int OldValue = Value;
				// The offset from the press point moves the thumb's top, which is then mapped back
				// to a value. Equal values raise neither event.
				int NewValue = MapToValue(Thumb.Location.Y -(MousePoint.Y  - e.Y));
				Value = NewValue;
				if (NewValue > OldValue)
				{
					if (ValueIncreased != null)
						ValueIncreased(this, new EventArgs());
				}
				else if (NewValue < OldValue)
				{
					if (ValueDecreased != null)
						ValueDecreased(this, new EventArgs());
				}
				DrawThumb();
			}
		}

		private void Thumb_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			MouseIsDown = false;
		}

		#endregion

		#region "Common Properties"
		/// <summary>
		/// ForeColor is copied only after InitializeComponent, because the buttons and thumb are
		/// created there.
		/// </summary>
		public TelnorioVerticalScrollBar()
		{
			//This call is required by the Windows.Forms Designer.
			InitializeComponent();
			//This code should be changed if you want direct painting, etc.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            
			//Add any initialization after the InitializeComponent() call
			Up.ForeColor = this.ForeColor;
			Down.ForeColor = this.ForeColor;
			Thumb.ForeColor = this.ForeColor;
		}
		

		public int LargeChange
		{
			get
			{
				return myLargeChange;
			}
			set
			{
				myLargeChange = value;
			}
		}

		public int Maximum
		{
			get
			{
				return myMaximum;
			}
			set
			{
				// Maximum is kept at least this.Height, so the largest Value, Maximum - Height,
				// never falls below zero. A Value above the new largest one is pulled back to it.
				if (value < this.Height)
					myMaximum = this.Height;
				else
					myMaximum = value;
				if (myValue > myMaximum - this.Height)
					myValue = myMaximum - this.Height;
				DrawThumb();
			}
		}

		public int Minimum
		{
			get
			{
				return myMinimum;
			}
			set
			{
				myMinimum = value;
				DrawThumb();
			}
		}

		public int SmallChange
		{
			get
			{
				return mySmallChange;
			}
			set
			{
				mySmallChange = value;
			}
		}
		
		public int Value
		{
			get
			{
				return myValue;
			}
			// A value below Minimum stores Minimum. A value above Maximum - Height re-enters the
			// setter with that limit, which then stores it, so DrawThumb runs twice on that path.
			set
			{
				if (value < Minimum)
					myValue = Minimum;
				else if (value > ((Maximum - this.Height)))
					Value = Maximum - this.Height;
				else
					myValue = value;
				DrawThumb();
			}
		}

		public int ButtonHeight
		{
			get
			{
				return myButtonHeight;
			}
			// Down is moved so its bottom stays on the control's bottom edge, and the thumb is
			// redrawn because the track length changes.
			set
			{
				myButtonHeight = value;
				this.SuspendLayout();
				Up.Height = myButtonHeight;
				Down.Height = myButtonHeight;
				Down.Location = new Point(0,this.Height - myButtonHeight);
				this.ResumeLayout();
				DrawThumb();
			}
		}

		public int ThumbMinHeight
		{
			get
			{
				return myThumbMinHeight;
			}
			set
			{
				myThumbMinHeight = value;
				DrawThumb();
			}
		}

		/// <summary>
		/// Each image setter redraws the thumb after changing a button or thumb background.
		/// </summary>
		public System.Drawing.Image UpImage
		{
			get
			{
				return Up.BackgroundImage;
			}
			set
			{
				Up.BackgroundImage = value;
				DrawThumb();
			}
		}

		public System.Drawing.Image DownImage
		{
			get
			{
				return Down.BackgroundImage;
			}
			set
			{
				Down.BackgroundImage = value;
				DrawThumb();
			}
		}

		public System.Drawing.Image ThumbImage
		{
			get
			{
				return Thumb.BackgroundImage;
			}
			set
			{
				Thumb.BackgroundImage = value;
				DrawThumb();
			}
		}
		#endregion

		#region "Resize Handler"
		/// <summary>
		/// A new Height changes the track length and the page size, and so the thumb's size and
		/// position.
		/// </summary>
		private void TelnorioVerticalScrollBar_Resize(object sender, System.EventArgs e)
		{
			DrawThumb();
		}
		#endregion
	}
}
