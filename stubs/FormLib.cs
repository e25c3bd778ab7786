// Stand-in for the FormLib library: font name, font style and text alignment of a control.
using System.Drawing;
using System.Windows.Forms;

namespace FormLib
{
	public class FormLib
	{
		public FormLib(Form form, object b4p) { }

		public void ChangeFont(Control c, string name)
		{
			c.Font = new Font(name, c.Font.Size, c.Font.Style);
		}

		public void SetFontStyle(Control c, bool bold, bool italic, bool underline, bool strikeout)
		{
			c.Font = new Font(c.Font, (bold ? FontStyle.Bold : 0) | (italic ? FontStyle.Italic : 0)
				| (underline ? FontStyle.Underline : 0) | (strikeout ? FontStyle.Strikeout : 0));
		}

		/// 1 left, 2 centre, 3 right
		public void TextAlignment(Control c, int alignment)
		{
			((Label)c).TextAlign = alignment == 3 ? ContentAlignment.MiddleRight : alignment == 2 ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
		}
	}
}
