/*
 * Plain data holders for project settings: message brokers with a connection state, topic
 * descriptions, channels gathered into group views, database connection settings, serial port
 * settings and a phone number filter. All fields are public and there is no validation, so other
 * code reads and writes them directly. Parameterless constructors set strings to empty and lists
 * to new empty lists, so a fresh object has no null fields. GroupView owns a list of ChannelData,
 * MsAccessDbConnSetting builds on DbConnSetting, and TopicInfo defines equality by its topic
 * alone.
 */
using System;
using System.Net.NetworkInformation;
using System.Collections.Generic;
using ProjectManager;
using ProjectManager.Projects;
using ProjectManager.Projects.JS;

namespace ProjectManager.Projects.JS
{
    /// <summary>
    /// Every constructor starts state at Failed, so a broker counts as failed until other code
    /// assigns a different state.
    /// </summary>
    public class BrokerData
    {
        public string ip;
        public string port;
        public MQNET.Actions.BrokerState state;

        public BrokerData()
        {
            ip = string.Empty;
            port = string.Empty;
            state = MQNET.Actions.BrokerState.Failed;
        }

        /// <summary>
        /// When only the address is given, the port falls back to a fixed default instead of
        /// staying empty as in the parameterless form; the port is kept as a string and never
        /// parsed here.
        /// </summary>
        public BrokerData(string ip)
        {
            this.ip = ip;
            this.port = "1883";
            state = MQNET.Actions.BrokerState.Failed;
        }

        public BrokerData(string ip, string port)
        {
            this.ip = ip;
            this.port = port;
            state = MQNET.Actions.BrokerState.Failed;
        }
    }

    public class TopicInfo
    {
        public string topic;
        public string ioType;
        public string description;

        public TopicInfo()
        {
            topic = string.Empty;
            ioType = string.Empty;
            description = string.Empty;
        }

        public TopicInfo(string top, string type, string des)
        {
            topic = top;
            ioType = type;
            description = des;
        }

        /// <summary>
        /// Only topic takes part in the comparison, using ordinal string equality, so two instances
        /// with the same topic but different ioType or description are equal and would be treated
        /// as duplicates by Contains, Distinct or a HashSet.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is TopicInfo))
            {
                return false;
            }

            if (obj == null)
            {
                return false;
            }

            TopicInfo topicInfo = obj as TopicInfo;

            if (this.topic.Equals(topicInfo.topic))
                return true;
            else
                return false;
        }

        /// <summary>
        /// The hash comes from the topic string, as Equals compares it, so two TopicInfo instances
        /// that compare equal land in the same bucket of a hash-based collection.
        /// </summary>
        public override int GetHashCode()
        {
            return topic.GetHashCode();
        }
    }

    /// <summary>
    /// One channel entry, with a nickname beside its topic, four free-text description fields and
    /// plant and item numbers, all empty until set.
    /// </summary>
    public class ChannelData
    {
        public string nickname;
        public string topic;
        public string ioType;
        public string description;
        public string description2;
        public string description3;
        public string description4;
        //2012/11: Added to hold tag plant number and item number
        public string plantNo;
        public string itemNo;

        public ChannelData()
        {
            nickname = string.Empty;
            topic = string.Empty;
            ioType = string.Empty;
            description = string.Empty;
            description2 = string.Empty;
            description3 = string.Empty;
            description4 = string.Empty;
            //2012/11: Added to hold tag plant number and item number
            plantNo = string.Empty;
            itemNo = string.Empty;
        }
    }

    /// <summary>
    /// Adds no members of its own, so it carries exactly the ChannelData fields and can be passed
    /// wherever ChannelData is expected.
    /// </summary>
    public class CustomColumnHeader : ChannelData
    {
        public CustomColumnHeader() : base() {}
    }

    public class GroupView
    {
        public string name;
        public string updateRate;
        public string description;
        /// <summary>
        /// Created empty by the constructor, so callers can add channels straight away without a
        /// null check.
        /// </summary>
        public List<ChannelData> channelList;

        public GroupView()
        {
            name = string.Empty;
            updateRate = string.Empty;
            description = string.Empty;

            channelList = new List<ChannelData>();
        }
    }

    /// <summary>
    /// With no parameterless constructor, every subclass must pass a database type and name to
    /// base.
    /// </summary>
    public class DbConnSetting
    {
        public MQNET.Actions.DatabaseType Type;
        public string Dbname;

        public DbConnSetting(MQNET.Actions.DatabaseType type, string name)
        {
            this.Type = type;
            this.Dbname = name;
        }
    }

    public class MsAccessDbConnSetting : DbConnSetting
    {
        public string Location;
        public long MaxMBFileSize;
        public long MinMBDiskFreeSpace;
        public bool FileFullNewDbFileEnabled;
        public bool FileFullDelRecordsEnabled;
        public bool HDFullDelOldRecordsEnabled;
        public bool HDFullDelOldDbEnabled;

        /// <summary>
        /// The type is fixed to MsAccess, and the size and free-space limits start at 2048 and 1,
        /// with the file-full and disk-full options defaulted as set below.
        /// </summary>
        public MsAccessDbConnSetting(string dbname) : base (MQNET.Actions.DatabaseType.MsAccess, dbname)
        {
            Location = string.Empty;
            MaxMBFileSize = 2048;
            MinMBDiskFreeSpace = 1;
            FileFullNewDbFileEnabled = true;
            FileFullDelRecordsEnabled = false;
            HDFullDelOldDbEnabled = true;
            HDFullDelOldRecordsEnabled = true;
        }
    }

    public class ComSetting
    {
        public int comNo;
        public int baudRate;
        public byte dataBit;
        public byte parity;
        public byte stopBit;

        /// <summary>
        /// Defaults describe port 1 at 115200 baud with 8 data bits and 1 stop bit.
        /// </summary>
        public ComSetting()
        {
            comNo = 1;
            baudRate = 115200;
            dataBit = 8;
            parity = 0;
            stopBit = 1;
        }
    }
    //2012/12 Added for phone number filter feature
    public class PhoneFilter
    {
        public bool enable;
        public List<String> simNoList;

        /// <summary>
        /// The filter starts disabled with an empty SIM number list.
        /// </summary>
        public PhoneFilter()
        {
            enable = false;
            simNoList = new List<string>();
        }
    }
}
