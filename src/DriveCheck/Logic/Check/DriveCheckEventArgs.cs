using System;

namespace DriveCheck.Logic.Check
{
   /// <summary>
   /// Carries the drive letter and check options for one drive check; the options are public
   /// fields.
   /// </summary>
   public class DriveCheckEventArgs : EventArgs
   {
      public bool deepCheck;
      public bool detailCheck;
      /// <summary>
      /// Not set by the constructor, so it starts false until a caller assigns it.
      /// </summary>
      public bool secondTry;
      public int driveType;
      private readonly string driveLetter;

      /// <summary>
      /// driveType defaults to 3 and both check flags default to false.
      /// </summary>
      public DriveCheckEventArgs( string driveLetter, bool detailCheck = false, bool deepCheck = false, int driveType = 3 )
      {
         this.driveLetter = driveLetter;
         this.deepCheck = deepCheck;
         this.detailCheck = detailCheck;
         this.driveType = driveType;
      }

      public string DriveLetter
      {
         get
         {
            return driveLetter;
         }
      }

      public int DriveType
      {
         get { return driveType; }
      }
   }
}
