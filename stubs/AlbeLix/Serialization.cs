// Stand-in for the maker's AlbeLix library: objects kept in XML files.
using System;
using System.IO;
using System.Xml.Serialization;

namespace AlbeLix.Serialization
{
    public static class SerializationHelper
    {
        /// <summary>
        /// The object of the given type read from the XML file; null when the file is missing or
        /// holds no such object.
        /// </summary>
        public static object Deserialize(Type type, string filePath)
        {
            try
            {
                using (var stream = File.OpenRead(filePath))
                {
                    return new XmlSerializer(type).Deserialize(stream);
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is InvalidOperationException)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the object to the XML file; false when it could not be written.
        /// </summary>
        public static bool Serialize(object value, string filePath)
        {
            try
            {
                using (var stream = File.Create(filePath))
                {
                    new XmlSerializer(value.GetType()).Serialize(stream, value);
                }
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is InvalidOperationException)
            {
                return false;
            }
        }
    }
}
