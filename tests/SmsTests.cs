/*
 * Runs the SMS wrapper end to end in one test. It opens the port, initialises the modem and sends
 * two messages, then expects both to be waiting. It decodes each by index and checks every field,
 * deletes one and expects one left, and closes the port. Message builds zero-padded buffers and
 * Text strips that padding.
 */
using System.Text;
using SMS_NET;
using Xunit;

namespace Tests
{
    public class SmsTests
    {
        /// <summary>
        /// Buffers are 30, 20 and 512 bytes. CopyTo throws for text longer than its buffer, and the
        /// unused bytes stay zero.
        /// </summary>
        private static SMS.strEncode_Msg Message(string phone, string time, string text, byte mode)
        {
            SMS.strEncode_Msg msg = new SMS.strEncode_Msg();
            msg.bPhone_number = new byte[30];
            msg.bTime = new byte[20];
            msg.bMsg = new byte[512];
            Encoding.ASCII.GetBytes(phone).CopyTo(msg.bPhone_number, 0);
            Encoding.ASCII.GetBytes(time).CopyTo(msg.bTime, 0);
            Encoding.ASCII.GetBytes(text).CopyTo(msg.bMsg, 0);
            msg.bMode = mode;
            return msg;
        }

        private static string Text(byte[] bytes)
        {
            return Encoding.ASCII.GetString(bytes).TrimEnd('\0');
        }

        [Fact]
        public void SendsReceivesDecodesAndDeletesThroughTheModem()
        {
            Assert.Equal(1, SMS.SMS_Open_Com(1, 115200, 8, 0, 1));
            Assert.Equal(1, SMS.SMS_Init_Modem());
            SMS.strEncode_Msg first = Message("+886912345678", "26/12/13,10:00:00", "pump on", 0);
            SMS.strEncode_Msg second = Message("+886987654321", "26/12/13,10:05:00", "tank full", 8);
            Assert.Equal(1, SMS.SMS_Send_Msg(ref first));
            Assert.Equal(1, SMS.SMS_Send_Msg(ref second));
            Assert.Equal(2, SMS.SMS_Recv_Msg());

            // Empty strings give all-zero buffers to decode into. The same message is reused for
            // both decodes.
            SMS.strEncode_Msg read = Message("", "", "", 0);
            // Index 0 holds the first message sent and index 1 the second.
            Assert.Equal(1, SMS.SMS_Decode_Msg(0, ref read));
            Assert.Equal("+886912345678", Text(read.bPhone_number));
            Assert.Equal("26/12/13,10:00:00", Text(read.bTime));
            Assert.Equal("pump on", Text(read.bMsg));
            // The mode byte comes back as it was sent, 0 here and 8 below.
            Assert.Equal(0, read.bMode);
            Assert.Equal(1, SMS.SMS_Decode_Msg(1, ref read));
            Assert.Equal("+886987654321", Text(read.bPhone_number));
            Assert.Equal("26/12/13,10:05:00", Text(read.bTime));
            Assert.Equal("tank full", Text(read.bMsg));
            Assert.Equal(8, read.bMode);

            // After deleting index 0, the waiting count drops from 2 to 1.
            Assert.Equal(1, SMS.SMS_Delete_Msg(0));
            Assert.Equal(1, SMS.SMS_Recv_Msg());
            Assert.Equal(1, SMS.SMS_Close_Com(1));
        }
    }
}
