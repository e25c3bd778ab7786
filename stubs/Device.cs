// Stand-ins for the device: its hardware (ID, Bluetooth), its hardware keys and its input panel.
using System.Windows.Forms;

namespace System
{
	public class Hardware
	{
		public int BluetoothMode { get; set; }

		public string GetDeviceID()
		{
			return Environment.MachineName;
		}
	}

	/// raises HardKeyPressed for the arrow, Enter, F1 and F2 keys pressed on the form
	public class HardKeys : IMessageFilter
	{
		Form form;
		public event EventHandler HardKeyPressed;
		public int KeyPressed { get; private set; }
		public int Key1 { get { return (int)Keys.F1; } }
		public int Key2 { get { return (int)Keys.F2; } }
		public int KeyLeft { get { return (int)Keys.Left; } }
		public int KeyRight { get { return (int)Keys.Right; } }
		public int KeyUp { get { return (int)Keys.Up; } }
		public int KeyDown { get { return (int)Keys.Down; } }
		public int KeyEnter { get { return (int)Keys.Enter; } }

		public HardKeys(Form form, bool a, bool b, bool c)
		{
			this.form = form;
			Application.AddMessageFilter(this);
		}

		public bool PreFilterMessage(ref Message m)
		{
			int key = (int)m.WParam & 0xFFFF;
			Control c = Control.FromHandle(m.HWnd);
			if (m.Msg != 0x100 || c == null || c.TopLevelControl != form
				|| System.Array.IndexOf(new int[] { Key1, Key2, KeyLeft, KeyRight, KeyUp, KeyDown, KeyEnter }, key) < 0)
				return false;
			KeyPressed = key;
			if (HardKeyPressed != null) HardKeyPressed(this, EventArgs.Empty);
			return true;
		}
	}
}

namespace Microsoft.WindowsCE.Forms
{
	public class InputPanel
	{
		public bool Enabled { get; set; }
	}
}
