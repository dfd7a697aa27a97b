// Stand-in for the maker's framework (namespace TELRAVIK): a set of string keys and values kept
// in an XML file.
using System.Collections.Generic;
using System.Xml;

namespace TELRAVIK
{
    public class KeyValueXml
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        /// <summary>The value of a key; null for a key that is not there.</summary>
        public string this[string key]
        {
            get
            {
                string value;
                return values.TryGetValue(key, out value) ? value : null;
            }
            set { values[key] = value; }
        }

        public void LoadFromXmlFile(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            values.Clear();
            foreach (XmlElement item in doc.DocumentElement.SelectNodes("item"))
                values[item.GetAttribute("key")] = item.GetAttribute("value");
        }

        public void SaveToXmlFile(string file)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("keyValues");
            doc.AppendChild(root);
            foreach (KeyValuePair<string, string> pair in values)
            {
                XmlElement item = doc.CreateElement("item");
                item.SetAttribute("key", pair.Key);
                item.SetAttribute("value", pair.Value);
                root.AppendChild(item);
            }
            doc.Save(file);
        }
    }
}
