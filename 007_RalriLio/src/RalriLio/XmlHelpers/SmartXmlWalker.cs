using System.Xml;

namespace RalriLio.XmlHelpers
{
    /// <summary>
    /// Builds an XML document by walking down into new child elements and back up; every value is
    /// written as a child element of the current one.
    /// </summary>
    public class SmartXmlWalker
    {
        public XmlDocument document = new XmlDocument();
        private XmlNode current;

        public SmartXmlWalker(string rootName)
        {
            current = document.AppendChild(document.CreateElement(rootName));
        }

        /// <summary>
        /// Appends a new child element to the current one and makes it current.
        /// </summary>
        public void WalkToNew(string name)
        {
            current = current.AppendChild(document.CreateElement(name));
        }

        /// <summary>
        /// Makes the parent of the current element current again.
        /// </summary>
        public void StepBack()
        {
            if (current.ParentNode != document)
                current = current.ParentNode;
        }

        /// <summary>
        /// Writes the text of the current element's child of this name, creating the child when
        /// missing.
        /// </summary>
        public string this[string name]
        {
            set
            {
                XmlNode node = current[name] ?? current.AppendChild(document.CreateElement(name));
                node.InnerText = value;
            }
        }
    }
}
