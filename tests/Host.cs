using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DorveBex.SelmeZo;
using Xunit;

// Mono's Windows Forms wants one UI thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DorveBex.SelmeZo.Tests
{
	/// <summary>
	/// Shows controls in a form, as a host program joins them, and plays the mouse on them.
	/// </summary>
	internal static class Host
	{
		public static Form Show(Control control, int width, int height)
		{
			Form form = new Form();
			form.ClientSize = new Size(width, height);
			control.Dock = DockStyle.Fill;
			form.Controls.Add(control);
			form.Show();
			Application.DoEvents();
			return form;
		}

		public static TelnorioRow[] Rows(int count)
		{
			TelnorioRow[] rows = new TelnorioRow[count];
			for (int i = 0; i < count; i++)
			{
				rows[i] = new TelnorioRow();
				rows[i].Height = rows[i].RowHeight;
			}
			return rows;
		}

		public static T Part<T>(Control control)
		{
			return control.Controls.OfType<T>().Single();
		}

		public static void Click(Control bar, string button)
		{
			((Button) bar.Controls[button]).PerformClick();
		}

		/// <summary>
		/// Raises OnMouseDown, OnMouseMove or OnMouseUp at the control's own y.
		/// </summary>
		public static void Mouse(Control control, string what, int y)
		{
			typeof(Control).GetMethod("OnMouse" + what, BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 2, y, 0) });
		}

		public static void Drag(Control thumb, int dy)
		{
			Mouse(thumb, "Down", 5);
			Mouse(thumb, "Move", 5 + dy);
			Mouse(thumb, "Up", 5 + dy);
		}

		/// <summary>
		/// The pixel of the whole list at the view's top, read off the first visible row.
		/// </summary>
		public static int ViewTop(SelmeZo list)
		{
			int offset = 0;
			foreach (TelnorioRow row in list.Controls)
			{
				if (row.Visible)
					return offset - row.Top;
				offset += row.RowHeight;
			}
			return 0;
		}
	}
}
