/*
 * Describes a bookmark tree that is read from or written to XML. A Nodes element holds repeated
 * Node elements, and each Node can hold further Nodes elements, so the two classes nest to any
 * depth. Each scalar setting of a Node is stored as an XML attribute. NotifyModel is a separate
 * plain object that carries a control name, a value and two numeric kind codes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using QUANETIX.BT.Common;

namespace QUANETIX.BT.Framework
{
    /// <summary>
    /// 书签信息
    /// </summary>
    [Serializable, XmlRoot("Nodes")]
    public class Nodes
    {
        [XmlElement("Node")]
        public List<Node> NodeList { get; set; } = new List<Node>();
    }

    /// <summary>
    /// 书签信息
    /// </summary>
    [Serializable, XmlRoot("Node")]
    public class Node
    {
        /// <summary>
        /// The list starts empty, so a node with no child Nodes elements still has a non-null list
        /// to loop over.
        /// </summary>
        [XmlElement("Nodes")]
        public List<Nodes> NodesList { get; set; } = new List<Nodes>();

        private string _text;

        [XmlAttribute("id")]
        public string ID { get; set; }

        [XmlAttribute("BookMark")]
        public string BookMark { get; set; }

        [XmlAttribute("Token")]
        public string Token { get; set; }

        //PDF上盖的章印及签名
        [XmlAttribute("Resmage")]
        public string Resmage { get; set; }

        [XmlAttribute("Text")]
        public string Text
        {
            // When _text counts as null by the IsNull extension from QUANETIX.BT.Common, Ref is
            // returned in its place, so a node that has only Ref set still shows a text.
            get { return _text.IsNull() ? Ref : _text; }
            set { _text = value; }
        }

        [XmlAttribute("Value")]
        public string Value { get; set; }

        [XmlAttribute("Word")]
        public string Word { get; set; }

        [XmlAttribute("Hint")]
        public string Hint { get; set; }

        [XmlAttribute("Ref")]
        public string Ref { get; set; }

        [XmlAttribute("Offset")]
        public int Offset { get; set; }

        /// <summary>
        /// NoPageIndex, StartPage and EndPage are public fields, which XmlSerializer reads and
        /// writes as attributes just like the properties.
        /// </summary>
        [XmlAttribute("NoPageIndex")]
        public bool NoPageIndex = false;

        [XmlAttribute("StartPage")]
        public string StartPage;

        [XmlAttribute("EndPage")]
        public string EndPage;

        [XmlAttribute("ModuleRef")]
        public string ModuleRef { get; set; }

        [XmlAttribute("RootNodeName")]
        public string RootNodeName { get; set; }

        [XmlAttribute("DisplayName")]
        public string DisplayName { get; set; }

        public Node()
        {
            // This is the default when the XML has no DisplayName attribute. The serializer runs
            // this constructor before it applies attributes, so a value in the XML replaces it.
            DisplayName = "TzbNode";
        }
    }

    /// <summary>
    /// 通知需求
    /// </summary>
    public class NotifyModel
    {
        /// <summary>
        /// 枚举:单书签单值、多书签多值、单签章单值...
        /// </summary>
        public int lActionType { get; set; }

        /// <summary>
        /// 1 普通书签，0隐藏属性书签;2隐藏属性书签
        /// </summary>
        public int lType { get; set; }

        public string strName { get; set; }  //控件名
        public string strValue { get; set; } //控件值;如果是多值下的枚举，则两两相连。如选中类型为2，并且原来选中项为0、1，则书签名为：0；书签值为：class=1;obj=文件袋
    }
}
