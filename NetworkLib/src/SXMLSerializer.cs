using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace NetworkLib
{
    /// <summary>
    /// Reads and writes a list of objects as one XML root holding one element per object, named
    /// after its type. The caller owns the stream.
    /// </summary>
    public class SXMLSerializer
    {
        private Stream Stream;

        public SXMLSerializer(Stream s)
        {
            Stream = s;
        }

        /// <summary>
        /// An empty stream gives an empty list.
        /// </summary>
        public List<object> Deserialize(Type ItemType)
        {
            List<object> result = new List<object>();
            if (Stream.Length == 0) return result;
            XmlSerializer serializer = new XmlSerializer(ItemType);
            foreach (XElement e in XDocument.Load(Stream).Root.Elements())
            {
                using (XmlReader r = e.CreateReader())
                    result.Add(serializer.Deserialize(r));
            }
            return result;
        }

        /// <summary>
        /// Writes and flushes, since the caller may keep the stream open.
        /// </summary>
        public void Serialize(IEnumerable<object> Items, string RootName)
        {
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");
            XDocument doc = new XDocument(new XElement(RootName));
            foreach (object o in Items)
            {
                XDocument item = new XDocument();
                using (XmlWriter w = item.CreateWriter())
                    new XmlSerializer(o.GetType()).Serialize(w, o, ns);
                doc.Root.Add(item.Root);
            }
            doc.Save(Stream);
            Stream.Flush();
        }
    }

    /// <summary>
    /// A string that SXMLSerializer can store and a combo box can show.
    /// </summary>
    public class QString
    {
        public string Value { get; set; }

        public QString() { }

        public QString(string value)
        {
            Value = value;
        }

        public override string ToString()
        {
            return Value;
        }
    }
}
