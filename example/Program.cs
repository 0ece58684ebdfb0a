/*
 * Builds a window filled by a TelnorioWrapper, adds 30 rows that each hold one docked label, and
 * runs the form until it is closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DorveBex.SelmeZo;

namespace Example
{
	/// <summary>
	/// A form holding a TelnorioWrapper filled with 30 striped rows.
	/// </summary>
	public class Program
	{
		[STAThread]
		public static void Main()
		{
			Form form = new Form();
			form.Text = "DorveBex.SelmeZo";
			form.ClientSize = new Size(320, 260);
			TelnorioWrapper wrapper = new TelnorioWrapper();
			wrapper.Dock = DockStyle.Fill;
			wrapper.AlternateUnSelectedBackColor = Color.LightSteelBlue;
			// Alternation is switched on before the rows arrive, because rows added while it is
			// off keep the plain colour.
			wrapper.AlternateRowColors = true;
			form.Controls.Add(wrapper);
			TelnorioRow[] rows = new TelnorioRow[30];
			for (int i = 0; i < rows.Length; i++)
			{
				rows[i] = new TelnorioRow();
				rows[i].Height = rows[i].RowHeight;
				Label label = new Label();
				label.Text = "Row " + (i + 1);
				label.Dock = DockStyle.Fill;
				rows[i].Controls.Add(label);
			}
			wrapper.AddRows(rows);
			Application.Run(form);
		}
	}
}
