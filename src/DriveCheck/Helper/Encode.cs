/*
 * Converts text through code page 850 into a UTF-16 string with a line break appended, returning
 * null for null input.
 */
using System;
using System.Text;

namespace DriveCheck.Helper
{
   public static class Encode
   {
      /// <summary>
      /// Encodes codepage 850 terminal to unicode text and appends a Linebreak at the end
      /// </summary>
      /// <param name="textToEncode">text to encode</param>
      /// <returns>unicode encoded text</returns>
      public static string ToUnicode( string textToEncode )
      {
         if( textToEncode == null )
         {
            return null;
         }

         Encoding encodingSource = Encoding.GetEncoding( 850 );
         Encoding encodingDestination = Encoding.Unicode;
         
         byte[] bytes;
         try
         {
            bytes = encodingSource.GetBytes( textToEncode );
         }
         catch( ArgumentNullException )
         {
            return null;
         }
      
         byte[] unicodeBytes = Encoding.Convert( encodingSource, encodingDestination, bytes );
      
         // The count uses the single-byte source encoding, so it equals the byte count; for "Ab"
         // the 4 UTF-16 bytes give 4 slots, 2 filled, 2 left '\0'.
         char[] destinationChars = new char[encodingSource.GetCharCount( unicodeBytes, 0, unicodeBytes.Length )];
         encodingDestination.GetChars( unicodeBytes, 0, unicodeBytes.Length, destinationChars, 0 );
         string result = new string( destinationChars );

         // Strips the unused '\0' slots left by the oversized array, so "Ab" becomes "Ab" plus a
         // newline.
         result = result.Replace( "\0", "" ) + Environment.NewLine;
         return result;
      }
   }
}
