// Stand-in for the Bitwise library: a string turned into the bytes of a code page.
using System.Text;

namespace Bitwise
{
	public class Bitwise
	{
		Encoding encoding;

		public Bitwise(int codepage)
		{
			encoding = Encoding.GetEncoding(codepage);
		}

		public byte[] StringToBytes(string s, int start, int count)
		{
			return encoding.GetBytes(s.Substring(start, count));
		}
	}
}
