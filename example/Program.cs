/*
 * Runs the project's parts in turn from a console entry point. It builds tree nodes from channel
 * and topic data and looks up one topic by name. If a .dec file is given on the command line, it
 * lists that file's elements and attributes, decoding the file first when the second argument is
 * "encrypted". It then opens a serial port, sends one SMS through the modem, reads back one
 * waiting message and closes the port. Messages travel in fixed-size byte buffers made by
 * NewMessage and read back by Text, which strips the trailing NUL padding.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using MQNET.Helpers;
using PluginCore.Utilities;
using ProjectManager.Controls;
using ProjectManager.Projects.JS;
using SMS_NET;

namespace Example
{
    public class Program
    {
        public static void Main(string[] args)
        {
            // Tree nodes from channel and topic data.
            ChannelData pump = new ChannelData();
            pump.nickname = " Pump 1 ";
            pump.topic = "plant/pump1";
            pump.ioType = "AI";
            pump.description = "pump current";
            pump.plantNo = "P01";
            pump.itemNo = "I07";
            // The node's Text is the trimmed nickname, so " Pump 1 " prints as 'Pump 1'.
            ChannelNode channel = new ChannelNode(pump.nickname, pump.topic, pump.ioType, pump.description,
                pump.plantNo, pump.itemNo, pump.description2, pump.description3, pump.description4);
            Console.WriteLine("channel '" + channel.Text + "' " + channel.Topic + " " + channel.IOType + " plant " + channel.PlantNo + " item " + channel.ItemNo);

            List<TopicInfo> topics = new List<TopicInfo>();
            topics.Add(new TopicInfo("plant/tank", "AI", "tank level"));
            topics.Add(new TopicInfo("plant/valve", "DO", "valve open"));
            List<string> entries = new List<string>();
            foreach (TopicInfo topic in topics)
            {
                // The node name is the text after the last '/', so "plant/tank" gives "tank". A
                // topic with no '/' makes LastIndexOf return -1, and adding 1 gives 0, so the
                // whole topic is used.
                TopicNode node = new TopicNode(topic.topic.Substring(topic.topic.LastIndexOf('/') + 1), topic.topic, topic.ioType, topic.description);
                Console.WriteLine("topic '" + node.Text + "' " + node.Topic + " " + node.IOType + " " + node.Description);
                // Entries take the form "name;topic" because MatchedTopic compares only the part
                // before the first semicolon.
                entries.Add(node.Text + ";" + node.Topic);
            }
            // This prints 1 because "valve" is the second entry. MatchedTopic returns -1 when no
            // entry matches.
            Console.WriteLine("MatchedTopic(valve) = " + SearchHelper.MatchedTopic(entries, "valve"));

            // A .dec file, plain or encrypted.
            if (args.Length > 0)
            {
                // The encrypted reader is chosen only when the second argument is exactly
                // "encrypted". Any other second argument gives a plain reader.
                DecXmlReader reader = args.Length > 1 && args[1] == "encrypted" ? new DecXmlReader(args[0], true) : new DecXmlReader(args[0]);
                using (reader)
                {
                    while (reader.Read())
                    {
                        // Skip nodes other than elements, such as text and end tags, so that each
                        // printed line is one element.
                        if (reader.NodeType != XmlNodeType.Element)
                            continue;
                        Console.Write("element " + reader.Name);
                        // MoveToNextAttribute walks the current element's attributes, and the next
                        // Read moves on from the last one.
                        while (reader.MoveToNextAttribute())
                            Console.Write(" " + reader.Name + "=\"" + reader.Value + "\"");
                        Console.WriteLine();
                    }
                }
            }

            // One SMS through the GSM modem.
            ComSetting com = new ComSetting();
            // The casts match the parameter types of SMS_Open_Com. Each call prints its raw
            // status, and the tests expect 1 from every call that succeeds.
            Console.WriteLine("open COM" + com.comNo + ": " + SMS.SMS_Open_Com((byte)com.comNo, (uint)com.baudRate, com.dataBit, com.parity, com.stopBit));
            Console.WriteLine("init modem: " + SMS.SMS_Init_Modem());
            SMS.strEncode_Msg msg = NewMessage();
            // CopyTo fills the start of the zeroed buffer and leaves the rest zero. It throws if
            // the text is longer than the buffer.
            Encoding.ASCII.GetBytes("+886912345678").CopyTo(msg.bPhone_number, 0);
            Encoding.ASCII.GetBytes(DateTime.Now.ToString("yy/MM/dd,HH:mm:ss")).CopyTo(msg.bTime, 0);
            Encoding.ASCII.GetBytes("pump 1 current high").CopyTo(msg.bMsg, 0);
            Console.WriteLine("send: " + SMS.SMS_Send_Msg(ref msg));
            // Returns how many messages are waiting. After two sends the tests see 2.
            int waiting = SMS.SMS_Recv_Msg();
            Console.WriteLine("waiting: " + waiting);
            SMS.strEncode_Msg received = NewMessage();
            // The && short-circuits, so nothing is decoded into slot 0 unless at least one message
            // waits.
            if (waiting > 0 && SMS.SMS_Decode_Msg(0, ref received) == 1)
            {
                Console.WriteLine("from " + Text(received.bPhone_number) + " at " + Text(received.bTime) + ": " + Text(received.bMsg) + " (mode " + received.bMode + ")");
                // Deleting slot 0 lowers the waiting count by one, as the tests check.
                Console.WriteLine("delete: " + SMS.SMS_Delete_Msg(0));
            }
            Console.WriteLine("library version: 0x" + SMS.SMS_GetLibVersion().ToString("X8"));
            Console.WriteLine("close: " + SMS.SMS_Close_Com((byte)com.comNo));
        }

        /// <summary>
        /// Allocates the three buffers that every message needs before it is filled or decoded
        /// into. The sizes are 30, 20 and 512 bytes, the same as in the tests.
        /// </summary>
        private static SMS.strEncode_Msg NewMessage()
        {
            SMS.strEncode_Msg msg = new SMS.strEncode_Msg();
            msg.bPhone_number = new byte[30];
            msg.bTime = new byte[20];
            msg.bMsg = new byte[512];
            return msg;
        }

        /// <summary>
        /// Decodes ASCII and drops the trailing NUL padding. For example, "pump on" followed by 505
        /// zero bytes becomes "pump on".
        /// </summary>
        private static string Text(byte[] bytes)
        {
            return Encoding.ASCII.GetString(bytes).TrimEnd('\0');
        }
    }
}
