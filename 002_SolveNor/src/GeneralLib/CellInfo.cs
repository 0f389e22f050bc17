/*
 * Groups a value (default null) with a colour (default black) and a visibility flag (default
 * true).
 */
using System.Drawing;

namespace GeneralLib
{
	public class CellInfo
	{
		public object Value = null;
		public Color Color = Color.Black;
		public bool Visible = true;
	}
}
