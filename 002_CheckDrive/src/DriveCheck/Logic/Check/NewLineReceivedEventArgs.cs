using System;

namespace DriveCheck.Logic.Check
{
   /// <summary>
   /// Each event holds one output line with the phase, percent and remaining time read for it.
   /// </summary>
   public class NewLineReceivedEventArgs
   {
      public NewLineReceivedEventArgs( string newLine, string phaseOfChkDsk, int progressAsPercent, TimeSpan eta )
      {
         NewLine = newLine;
         PhaseOfChkDsk = phaseOfChkDsk;
         ProgressAsPercent = progressAsPercent;
         ETA = eta;
      }

      public string PhaseOfChkDsk { get; }

      public int ProgressAsPercent { get; }

      public string NewLine { get; }

      public TimeSpan ETA { get; }
   }
}
