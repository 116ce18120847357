using System.Collections.Generic;

namespace DriveCheck.Helper
{
   /// <summary>
   /// The volume's runs of free clusters and a file's extents, as the cluster map reads them.
   /// Cluster numbers (LCN) are 64-bit; the map reads their low part.
   /// </summary>
   public static class Win32Helper
   {
      public struct LargeInteger
      {
         public long LowWORD;
      }

      /// <summary>
      /// ClusterCount free clusters from startLCN on.
      /// </summary>
      public class VolumeFreeClusters
      {
         public LargeInteger startLCN;
         public long ClusterCount;
      }

      /// <summary>
      /// One run of a file's clusters, starting at LCN.
      /// </summary>
      public class Extent
      {
         public LargeInteger LCN;
      }

      public class FileClusters
      {
         public List<Extent> Extents = new List<Extent>();
      }
   }
}
