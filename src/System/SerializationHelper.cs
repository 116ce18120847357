using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace System
{
   /// <summary>
   /// Some helper functions for converting objects to xml (string) and back to objects
   /// </summary>
   public class SerializationHelper
   {
      /// <summary>
      /// Converts an object into an XML string
      /// </summary>
      /// <param name="o">the object</param>
      /// <returns>the xml string</returns>
      public static string Serialize( Object o )
      {
         // The serializer is built from the runtime type, so a null object throws here and a
         // derived type is written with its own members.
         XmlSerializer serializer = new XmlSerializer( o.GetType() );
         var stream = new MemoryStream();
         serializer.Serialize( stream, o );
         // Rewind before reading, otherwise Read starts at the end and returns no bytes.
         stream.Position = 0;
         var bytes = new byte[stream.Length];
         stream.Read( bytes, 0, bytes.Length );
         stream.Close();
         // The serializer writes UTF-8; Deserialize uses the same encoding, so a round trip
         // matches.
         return Encoding.UTF8.GetString( bytes );
      }

      /// <summary>
      /// Converts an xml string into an object of the given type
      /// </summary>
      /// <param name="type">the expected type</param>
      /// <param name="xml">the xml-string</param>
      /// <returns>an object of the expected type</returns>
      public static Object Deserialize( Type type, string xml )
      {
         var stream = new MemoryStream();
         // Must use the same encoding as Serialize, or non-ASCII text in the XML changes on the
         // way back.
         byte[] data = Encoding.UTF8.GetBytes( xml );
         stream.Write( data, 0, data.Length );
         stream.Position = 0;
         XmlSerializer serializer = new XmlSerializer( type );
         var o = serializer.Deserialize( stream );
         stream.Close();
         return o;
      }
   }
}
