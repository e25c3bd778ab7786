// Stand-in for the Serial library: the portable printer's serial port.
// While the port is open, what Output sends is appended to COM<n>.prn next to the exe.
using System.IO;

namespace Serial
{
	public class Serial
	{
		public bool PortOpen { get; set; }
		public int CommPort { get; set; }
		public int BitRate { get; set; }
		public string Parity { get; set; }
		public int DataBits { get; set; }

		public void Output(string s)
		{
			byte[] bytes = new byte[s.Length];
			for (int i = 0; i < s.Length; i++) bytes[i] = (byte)s[i];
			Output(bytes);
		}

		public void Output(byte[] bytes)
		{
			if (!PortOpen) return;
			string file = Path.Combine(Path.GetDirectoryName(new System.Uri(typeof(Serial).Assembly.CodeBase).LocalPath), "COM" + CommPort + ".prn");
			using (FileStream f = new FileStream(file, FileMode.Append))
				f.Write(bytes, 0, bytes.Length);
		}
	}
}
