namespace DriveCheck.Helper
{
   /// <summary>
   /// Formats a byte count as a GB, MB or KB string with up to two decimals, or as plain bytes for
   /// small values.
   /// </summary>
   public class StringHelper
   {
      public static string GetSizeAsString( long size )
      {
         long gigaByteLimit = 1024 * 1024 * 1024;
         long megaByteLimit = 1024 * 1024;
         long kiloByteLimit = 1024;

         // Integer division needs a quotient of at least 2, so 1.5 GB gives 1 here and falls
         // through to "1536 MB".
         if( ( size / gigaByteLimit ) > 1 )
            return string.Format( "{0:#.##} GB", size * 1.0f / gigaByteLimit );

         if( ( size / megaByteLimit ) > 1 )
            return string.Format( "{0:#.##} MB", size * 1.0f / megaByteLimit );

         if( ( size / kiloByteLimit ) > 1 )
            return string.Format( "{0:#.##} KB", size * 1.0f / kiloByteLimit );

         return string.Format( "{0} bytes", size );
      }
   }
}
