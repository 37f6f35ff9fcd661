using System.IO;
using System.Xml;
namespace PluginCore.Utilities
{
	/// <summary>
	/// XmlTextReader that can read plain or encrypted dec files.
	/// </summary>
	public class DecXmlReader: XmlTextReader
    {
        public DecXmlReader(string fileName) :
			base(fileName)
		{}
		/// <summary>
		/// XmlReader for dec file class
		/// </summary>
		/// <param name="fileName">dec file name</param>
		/// <param name="decrypt">Yes : the sourse file is crypted</param>
		public DecXmlReader(string fileName, bool decrypt) : 
			base(new Decoding_MemoryStream(fileName, decrypt))
		{}
	}

    /// <summary>
    /// By packaging file content of memory for DecXMLReader
    /// </summary>
    public	class Decoding_MemoryStream : MemoryStream
	{
		/// <summary>
        /// Read and Decrypt the specified file
		/// </summary>
		/// <param name="fileName">Include path and name</param>
		/// <param name="useDecrypt">Yes : the sourse file is crypted</param>
		public Decoding_MemoryStream(string fileName, bool useDecrypt)
		{
			// The whole file is copied into this stream's own buffer so the decoding steps can
			// work on it in place.
			FileStream fs = File.OpenRead(fileName);
			SetLength(fs.Length);

			// GetBuffer returns the backing array itself, so the bytes written here are what the
			// reader sees.
			byte[] tmpArray = this.GetBuffer();
			fs.Read(tmpArray, 0, (int)fs.Length);
			fs.Flush();
			fs.Close();

            if (useDecrypt && Length > 0)
            {
                // The steps run in this order to undo the stored form; an odd length leaves the
                // extra byte in the second half.
                int lenOfFile = (int)Length;
                CodecMethods.InverseHalfByte(tmpArray, lenOfFile);
                CodecMethods.ReverseOrder(tmpArray, 0, lenOfFile / 2);
                CodecMethods.ReverseOrder(tmpArray, lenOfFile / 2, lenOfFile - lenOfFile / 2);
                // Files shorter than one byte skip decoding and are read as empty.
                CodecMethods.DeRandomByteArray(tmpArray, lenOfFile);
            }
		}
	}
}
