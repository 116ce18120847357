/*
 * Makes a Dictionary XML-serializable by writing each entry as an item element that holds a key
 * element and a value element. The contents of each are produced by an XmlSerializer for the key
 * or value type. ReadXml expects exactly that layout and adds each entry it reads back.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace CheckDrive_WPF.Utils
{
    /// <summary>
    /// a xml serializable dictionary that is not included in .NET framework by default
    /// </summary>
    /// <typeparam name="TKey">alementary type (like string ,datetime...), CANNOT BE NULLABLE </typeparam>
    /// <typeparam name="TValue">alementary type (like string ,datetime...), CAN BE NULLABLE </typeparam>
    [XmlRoot("dictionary")]
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        #region IXmlSerializable Members
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            // Emptiness must be read before Read moves past the start tag. An empty dictionary
            // element then returns with nothing added.
            var wasEmpty = reader.IsEmptyElement;
            reader.Read();

            if (wasEmpty)
                return;

            // Loops until the wrapper's closing tag. Element names other than item, key and value
            // make the ReadStartElement and ReadEndElement calls throw.
            while (reader.NodeType != XmlNodeType.EndElement) //read all non empty elements
            {
                reader.ReadStartElement("item");

                reader.ReadStartElement("key");
                TKey key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();

                reader.ReadStartElement("value");
                TValue value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();

                // Entries are added to whatever the dictionary already holds, and a repeated key
                // in the XML throws from Add.
                this.Add(key, value);

                reader.ReadEndElement();
                // Skips whitespace so that the loop test sees the next item or the closing tag.
                reader.MoveToContent();
            } //while
            // Consumes the wrapper's end tag, leaving the reader after this dictionary.
            reader.ReadEndElement();
        }

        /// <summary>
        /// Writes only the items; the surrounding element is written by the caller's serializer.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            foreach (TKey key in this.Keys)
            {
                writer.WriteStartElement("item");

                writer.WriteStartElement("key");
                keySerializer.Serialize(writer, key);
                writer.WriteEndElement();

                writer.WriteStartElement("value");
                TValue value = this[key];
                valueSerializer.Serialize(writer, value);
                writer.WriteEndElement();

                writer.WriteEndElement();

            }
        }
        #endregion
    }
}
