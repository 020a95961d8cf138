/*
 * Reads and writes whole text files. Every ReadData overload forwards to the three-argument one,
 * which can pick the encoding from the file's byte order mark through GetType, while WriteData
 * replaces the file's content with UTF-16 text.
 */
using System.Text;
using System.IO;

namespace Share
{
	public class XFileIO
	{
		public XFileIO()
		{

		}

		public static string ReadData(string filePath)
		{
			return ReadData(filePath, Encoding.Unicode, false);
		}

		public static string ReadData(string filePath, Encoding code)
		{
			return ReadData(filePath, code, false);
		}

		public static string ReadData(string filePath, bool autoCode)
		{
			return ReadData(filePath, Encoding.Default, autoCode);
		}

		public static string ReadData(string filePath, Encoding code, bool autoCode)
		{
			string ret = string.Empty;

			// OpenOrCreate means a missing file is created empty and read back as an empty string.
			FileStream fStream = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.Read);
			Encoding tempCode = code;
			if (autoCode)
				tempCode = GetType(fStream);
			StreamReader rStream = new StreamReader(fStream, tempCode);

			ret = rStream.ReadToEnd();
			rStream.Close();
			fStream.Close();

			return ret;
		}

		public static void WriteData(string filePath, string content)
		{
			FileStream fStream = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
			Encoding code = Encoding.Unicode;
			StreamWriter wStream = new StreamWriter(fStream, code);
			// Truncates first, so a shorter new text leaves no tail of the old content behind.
			fStream.SetLength(0);
			
			wStream.Write(content);

			wStream.Close();
			fStream.Close();
		}

		private static Encoding GetType(FileStream fs)
		{
			BinaryReader r = new BinaryReader(fs, Encoding.ASCII);
			byte[] ss = r.ReadBytes(4);
			// Rewinds so the reader starts again at the first byte; an unrecognised or too short
			// head falls back to Encoding.Default.
			fs.Seek(0, SeekOrigin.Begin);
			if (ss.Length >= 3 && ss[0] == 0xEF && ss[1] == 0xBB && ss[2] == 0xBF)
				return Encoding.UTF8;
			else if (ss.Length >= 2 && ss[0] == 0xFE && ss[1] == 0xFF)
				return Encoding.BigEndianUnicode;
			else if (ss.Length >= 2 && ss[0] == 0xFF && ss[1] == 0xFE)
				return Encoding.Unicode;
			else if (ss.Length == 0 || ss[0] <= 0xEF)
				return Encoding.Default;
			else
				return Encoding.Default;
		}
	}
}
