using System.IO;

namespace DriveCheck.Helper
{
   /// <summary>
   /// Tests whether a drive can be queried by reading properties that throw when it is unavailable.
   /// </summary>
   internal class EnvironmentHelper
   {
      public static bool IsDriveOK( DriveInfo di )
      {
         try
         {
            // Values are discarded; only whether reading them throws matters.
            string format = di.DriveFormat;
            long totalSize = di.TotalSize;
         }
         catch
         {
            return false;
         }
         return true;
      }
   }
}
