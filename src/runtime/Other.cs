/*
 * Helpers the compiled subs call directly: small interfaces the control classes implement, stream
 * classes closable through IStream, and Other, which builds and strips control names, cuts
 * substrings, reads and writes files at given positions, searches folders and parses numbers and
 * dates. Control names follow one rule: "_" + module + "_" + name lowercased with b4p.cul, with
 * one more leading underscore as the key in htControls. Positional string reads and writes map
 * each char to one byte and back, so only chars up to 255 survive the round trip.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Telnorel
{
	/// The Basic4ppc runtime's part that the compiled program calls directly:
	/// names of controls, streams, files and strings.
	public interface IEnhancedControl
	{
		string propName { get; }
		void AddRunTimeEvent(string eventName, string subName);
	}

	public interface IText
	{
		string Text { get; set; }
	}

	public interface IChecked
	{
		bool Checked { get; set; }
	}

	public interface IStream
	{
		void Close();
	}

	/// htControls: every control by its name, whatever the case of the letters
	public class CHtControls : Hashtable
	{
		/// <summary>
		/// OrdinalIgnoreCase makes "__main_B7" and "__main_b7" the same key.
		/// </summary>
		public CHtControls() : base(StringComparer.OrdinalIgnoreCase) { }
	}

	public class CCompareNumbers { }

	public class CStreamReader : StreamReader, IStream
	{
		public CStreamReader(string path, Encoding encoding) : base(path, encoding) { }
	}

	public class CStreamWriter : StreamWriter, IStream
	{
		public CStreamWriter(string path, bool append, Encoding encoding) : base(path, append, encoding) { }
	}

	public class CStreamRandom : FileStream, IStream
	{
		public CStreamRandom(string path, FileMode mode, FileAccess access) : base(path, mode, access) { }
	}

	public class Other
	{
		b4p b;

		public Other(b4p b)
		{
			this.b = b;
		}

		public static string FixRuntimeControlName(string name, string module)
		{
			return ("_" + module + "_" + name).ToLower(b4p.cul);
		}

		public static string UnfixModuleName(string name)
		{
			// Cuts up to and including the first underscore after index 0: "_main_b7" gives "b7";
			// with no such underscore IndexOf gives -1 and the whole string comes back.
			return name.Substring(name.IndexOf('_', 1) + 1);
		}

		public string SubString(string s, int start, int count)
		{
			// A negative start counts as 0, a start past the end or a count of 0 or less gives "",
			// and count is cut to what remains: ("abc", 1, 5) gives "bc".
			if (start < 0) start = 0;
			if (start >= s.Length || count <= 0) return "";
			return s.Substring(start, Math.Min(count, s.Length - start));
		}

		public int GetByte(FileStream fs, long position)
		{
			fs.Position = position;
			// ReadByte returns -1 at end of file.
			return fs.ReadByte();
		}

		public string GetString(FileStream fs, long position, int count)
		{
			byte[] buffer = new byte[count];
			fs.Position = position;
			int read = 0, n;
			while (read < count && (n = fs.Read(buffer, read, count - read)) > 0) read += n;
			StringBuilder s = new StringBuilder(read);
			// Each byte becomes the char with the same code.
			for (int i = 0; i < read; i++) s.Append((char)buffer[i]);
			return s.ToString();
		}

		public void Put(FileStream fs, long position, string s)
		{
			byte[] buffer = new byte[s.Length];
			// The cast keeps only the low 8 bits of each char.
			for (int i = 0; i < s.Length; i++) buffer[i] = (byte)s[i];
			fs.Position = position;
			fs.Write(buffer, 0, buffer.Length);
			fs.Flush();
		}

		public int FileSearch(string arrayList, string folder, string pattern)
		{
			string[] files = Directory.GetFiles(folder, pattern);
			// Ordinal sorting gives an order that doesn't depend on culture.
			Array.Sort(files, StringComparer.Ordinal);
			((ArrayList)b.htControls[arrayList]).AddRange(files);
			return files.Length;
		}

		public void Shell(string file, string args)
		{
			// The file is taken relative to b4pdir.
			Process.Start(Path.Combine(b.b4pdir, file), args);
		}

		public string IsNumber(string s)
		{
			double d;
			// Returns the strings "true" or "false", parsing with cul.
			return double.TryParse(s, NumberStyles.Float, b4p.cul, out d) ? "true" : "false";
		}

		public string[] GetControls(string module, string form)
		{
			// Same key rule as the other lookups: an extra underscore before the fixed name.
			Control f = (Control)b.htControls["_" + FixRuntimeControlName(form, module)];
			string[] names = new string[f.Controls.Count];
			for (int i = 0; i < names.Length; i++) names[i] = f.Controls[i].Name;
			return names;
		}

		public string ControlType(string module, string name)
		{
			// Strips the class prefix, e.g. CEnhancedButton gives "Button".
			return b.htControls["_" + FixRuntimeControlName(name, module)].GetType().Name.Replace("CEnhanced", "");
		}

		public long DateTimeParse(string date, string format)
		{
			// The format must match exactly; the result is the date's Ticks.
			return DateTime.ParseExact(date, format, b4p.cul).Ticks;
		}

		public Bitmap GetBitmapFromString(object image)
		{
			return (Bitmap)image;
		}
	}
}
