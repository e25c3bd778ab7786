// Stand-in for the BinaryFile library: RetrieveImage reads the next image of a stream
// (mybmp.dat) kept as a 4-byte little-endian length followed by the bytes of an image file.
using System.Drawing;
using System.IO;

namespace BinaryFile
{
	public class BinaryFile
	{
		BinaryReader reader;

		public BinaryFile(Stream stream, bool ascii)
		{
			reader = new BinaryReader(stream);
		}

		public Bitmap RetrieveImage()
		{
			return new Bitmap(new MemoryStream(reader.ReadBytes(reader.ReadInt32())));
		}
	}
}
