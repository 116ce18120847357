using System;

namespace DriveCheck.Logic.Check
{
   /// <summary>
   /// Each event holds one output line with the phase, percent and remaining time read for it
   /// (zero when no time is given: the algorithm reads none).
   /// </summary>
   public class NewLineReceivedEventArgs
   {
      public NewLineReceivedEventArgs( string newLine, string phaseOfChkDsk, int progressAsPercent, TimeSpan eta = default )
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
