/*
 * Defines node types for an Aga.Controls.Tree node model: a plain project node plus three node
 * types that each carry string attributes alongside the node text. Every constructor trims the
 * display text before passing it to the base Node, so a null text throws before any field is set.
 * Fields that a constructor does not take stay null until they are assigned through the matching
 * property. ChannelNode, TopicNode and ConditionNode always report IsLeaf as true, so the tree
 * treats them as leaves.
 */
using Aga.Controls.Tree;
using System;

namespace ProjectManager.Controls
{
    /// <summary>
    /// Keeps the base Node's IsLeaf, unlike the three classes below, so it is the only type here
    /// that can be shown with children.
    /// </summary>
    public class DBProjectNode : Node
    {
        public DBProjectNode(string text)
            : base(text.Trim())
        {
        }
    }

    public class ChannelNode : Node
    {
        private string _topic;
        private string _ioType;
        private string _description;
        private string _description2;
        private string _description3;
        private string _description4;
        private string _plantNo;
        private string _itemNo;

        /// <summary>
        /// Sets only the topic and description, leaving IOType, PlantNo, ItemNo and Description2
        /// through Description4 null.
        /// </summary>
        public ChannelNode(string text, string topic, string description)
            : base(text.Trim())
        {
            _topic = topic;
            _description = description;
        }

        public ChannelNode(string text, string topic, string ioType, string description)
            : base(text.Trim())
        {
            _topic = topic;
            _ioType = ioType;
            _description = description;
        }

        /// <summary>
        /// The parameter order differs from the field order: plantNo and itemNo come before
        /// description2 to description4, so positional callers must follow this order and not the
        /// field list.
        /// </summary>
        public ChannelNode(string text, string topic, string ioType, string description, string plantNo, string itemNo, string description2, string description3, string description4)
            : base(text.Trim())
        {
            _topic = topic;
            _ioType = ioType;
            _description = description;
            _plantNo = plantNo;
            _itemNo = itemNo;
            _description2 = description2;
            _description3 = description3;
            _description4 = description4;
        }

        public string Topic
        {
            get { return _topic; }
            set { _topic = value; }
        }

        public string IOType
        {
            get { return _ioType; }
            set { _ioType = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string Description2
        {
            get { return _description2; }
            set { _description2 = value; }
        }

        public string Description3
        {
            get { return _description3; }
            set { _description3 = value; }
        }

        public string Description4
        {
            get { return _description4; }
            set { _description4 = value; }
        }

        public string PlantNo
        {
            get { return _plantNo; }
            set { _plantNo = value; }
        }

        public string ItemNo
        {
            get { return _itemNo; }
            set { _itemNo = value; }
        }

        /// <summary>
        /// Reads and writes the same field as Description2, so the two are interchangeable. For
        /// example, setting Description2 to "x" makes Condition return "x", and the reverse also
        /// holds.
        /// </summary>
        public string Condition
        {
            get { return _description2; }
            set { _description2 = value; }
        }

        /// <summary>
        /// This is a fixed true and does not depend on whether any children were added.
        /// </summary>
        public override bool IsLeaf
        {
            get
            {
                return true;
            }
        }
    }

    /// <summary>
    /// Has the same fields as ChannelNode but only the two shorter constructors, so Description2 to
    /// Description4, PlantNo and ItemNo can be filled only through their setters after
    /// construction.
    /// </summary>
    public class TopicNode : Node
    {
        private string _topic;
        private string _ioType;
        private string _description;
        private string _description2;
        private string _description3;
        private string _description4;
        private string _plantNo;
        private string _itemNo;

        public TopicNode(string text, string topic, string description)
            : base(text.Trim())
        {
            _topic = topic;
            _description = description;
        }

        public TopicNode(string text, string topic, string ioType, string description)
            : base(text.Trim())
        {
            _topic = topic;
            _ioType = ioType;
            _description = description;
        }

        public string Topic
        {
            get { return _topic; }
            set { _topic = value; }
        }

        public string IOType
        {
            get { return _ioType; }
            set { _ioType = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string Description2
        {
            get { return _description2; }
            set { _description2 = value; }
        }

        public string Description3
        {
            get { return _description3; }
            set { _description3 = value; }
        }

        public string Description4
        {
            get { return _description4; }
            set { _description4 = value; }
        }

        public string PlantNo
        {
            get { return _plantNo; }
            set { _plantNo = value; }
        }

        public string ItemNo
        {
            get { return _itemNo; }
            set { _itemNo = value; }
        }

        public override bool IsLeaf
        {
            get
            {
                return true;
            }
        }
    }

    /// <summary>
    /// Holds Operator and Value where ChannelNode holds Description2, and it has no Condition
    /// alias, so Description2 and Condition are not available on this type.
    /// </summary>
    public class ConditionNode : Node
    {
        private string _topic;
        private string _ioType;
        private string _operator;
        private string _value;
        private string _description;
        private string _description3;
        private string _description4;
        private string _plantNo;
        private string _itemNo;
        /// <summary>
        /// Sets only the topic and description, so Operator, Value and IOType start as null.
        /// </summary>
        public ConditionNode(string text, string topic, string description)
            : base(text.Trim())
        {
            _topic = topic;
            _description = description;
        }

        /// <summary>
        /// Here operator and value come before ioType, while in the ChannelNode constructors ioType
        /// follows topic directly, so positional arguments must not be copied between the two. The
        /// capitalised Operator parameter is stored in _operator.
        /// </summary>
        public ConditionNode(string text, string topic, string Operator, string value, string ioType, string description)
            : base(text.Trim())
        {
            _topic = topic;
            _operator = Operator;
            _value = value;
            _ioType = ioType;
            _description = description;
        }

        public string Topic
        {
            get { return _topic; }
            set { _topic = value; }
        }

        public string IOType
        {
            get { return _ioType; }
            set { _ioType = value; }
        }

        public string Operator
        {
            get { return _operator; }
            set { _operator = value; }
        }

        /// <summary>
        /// Inside this setter, value is the setter's implicit parameter, and _value is the backing
        /// field, so the two names do not clash.
        /// </summary>
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string Description3
        {
            get { return _description3; }
            set { _description3 = value; }
        }

        public string Description4
        {
            get { return _description4; }
            set { _description4 = value; }
        }

        public string PlantNo
        {
            get { return _plantNo; }
            set { _plantNo = value; }
        }

        public string ItemNo
        {
            get { return _itemNo; }
            set { _itemNo = value; }
        }

        /// <summary>
        /// This is a fixed true, the same as on the other two attribute-carrying node types.
        /// </summary>
        public override bool IsLeaf
        {
            get
            {
                return true;
            }
        }
    }
}
