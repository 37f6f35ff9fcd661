/*
 * Checks that DecXmlReader yields the same elements and attributes for a plain .dec file as for
 * one encoded with the CodecMethods steps. It also checks each codec step against its stated rule.
 * ReadAll flattens a reader into "name attr=value;" text and disposes of it, so both read tests
 * compare against one expected string.
 */
using System.IO;
using System.Text;
using PluginCore.Utilities;
using Xunit;

namespace Tests
{
    public class DecXmlReaderTests
    {
        // An odd number of bytes, so the second half holds the extra byte.
        private const string Xml = "<dec version=\"2\"><channel name=\"ch1\" topic=\"plant/pump\" /><group rate=\"500\"/></dec>";

        /// <summary>
        /// Only elements are recorded. Each element is followed by its attributes in document order
        /// and ends with ';'.
        /// </summary>
        private static string ReadAll(DecXmlReader reader)
        {
            StringBuilder text = new StringBuilder();
            using (reader)
            {
                while (reader.Read())
                {
                    if (reader.NodeType != System.Xml.XmlNodeType.Element)
                        continue;
                    text.Append(reader.Name);
                    while (reader.MoveToNextAttribute())
                        text.Append(" " + reader.Name + "=" + reader.Value);
                    text.Append(";");
                }
            }
            return text.ToString();
        }

        [Fact]
        public void ReadsPlainFile()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, Xml);

            Assert.Equal("dec version=2;channel name=ch1 topic=plant/pump;group rate=500;", ReadAll(new DecXmlReader(file)));
        }

        [Fact]
        public void ReadsEncryptedFileAsThePlainOne()
        {
            byte[] data = Encoding.UTF8.GetBytes(Xml);
            int length = data.Length;
            // An odd length makes the two halves differ in size. For a length of 7 they are 3 and
            // 4 bytes, which tests that the extra byte is handled.
            Assert.Equal(1, length % 2);
            // The steps run in reverse of their decoding order: XOR first, then each half
            // reversed, then the half-bytes swapped. Running them in this order encodes the file.
            CodecMethods.DeRandomByteArray(data, length);
            CodecMethods.ReverseOrder(data, length / 2, length - length / 2);
            CodecMethods.ReverseOrder(data, 0, length / 2);
            CodecMethods.InverseHalfByte(data, length);
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, data);

            Assert.Equal("dec version=2;channel name=ch1 topic=plant/pump;group rate=500;", ReadAll(new DecXmlReader(file, true)));
        }

        [Fact]
        public void CodecStepsFollowTheirRules()
        {
            byte[] data = { 0x1F, 0xA0, 0x33 };
            // Only the first 2 bytes are swapped, so 0x33 stays as it is.
            CodecMethods.InverseHalfByte(data, 2);
            Assert.Equal(new byte[] { 0xF1, 0x0A, 0x33 }, data);

            data = new byte[] { 1, 2, 3, 4, 5 };
            // Reverses positions 1 to 3, which turns 2,3,4 into 4,3,2.
            CodecMethods.ReverseOrder(data, 1, 3);
            Assert.Equal(new byte[] { 1, 4, 3, 2, 5 }, data);

            byte[] original = new byte[64];
            data = (byte[])original.Clone();
            // The sequence is seeded by the length, 64 here. NotEqual shows it XORs in nonzero
            // bytes, and a second call with the same length rebuilds the same sequence and
            // restores the zeros.
            CodecMethods.DeRandomByteArray(data, data.Length);
            Assert.NotEqual(original, data);
            CodecMethods.DeRandomByteArray(data, data.Length);
            Assert.Equal(original, data);
        }
    }
}
