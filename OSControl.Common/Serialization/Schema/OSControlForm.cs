using System.Collections.Generic;
using System.Xml.Serialization;

namespace OSControl.Common.Serialization.Schema
{
    /// <summary>
    /// The XML document of a design: the form and one element per control on it
    /// </summary>
    public class OSControlForm
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Text { get; set; }

        [XmlAttribute]
        public int Width { get; set; }

        [XmlAttribute]
        public int Height { get; set; }

        [XmlElement("Control")]
        public List<OSControlElement> Controls { get; set; } = new List<OSControlElement>();
    }

    /// <summary>
    /// A control of a design: its full type name, its name, the name of the control it sits in,
    /// its text, place and size
    /// </summary>
    public class OSControlElement
    {
        [XmlAttribute]
        public string Type { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Parent { get; set; }

        [XmlAttribute]
        public string Text { get; set; }

        [XmlAttribute]
        public int X { get; set; }

        [XmlAttribute]
        public int Y { get; set; }

        [XmlAttribute]
        public int Width { get; set; }

        [XmlAttribute]
        public int Height { get; set; }
    }
}
