using System;
using System.Text;
using System.Text.RegularExpressions;
using DriveCheck.Helper;
using System.Collections.Generic;
using AbFlexTrans;

namespace DriveCheck.Check {
	/// <summary>
	/// Dieses Delegat repräsentiert die Funktion, die die
	/// neuen Kopfzeilen an das GUI zurückgibt.
	/// </summary>
	public delegate void NewLineReceivedEventHandler(NewLineReceivedEventArgs newLineArgs);

	/// <summary>
	/// Die Klasse, die das NewLineReceivedEventHandler-Delegat verwendet. Sie dient als Behälter für
	/// die zurückzugebenden Kopfzeilen.
	/// </summary>
	public class NewLineReceivedEventArgs {

		// Die neue Zeile von chkdsk/rougecheck der im GUI angezeigt werden soll.
		private string newLine;

		// Die aktuelle Phase von chkdsk/rougecheck.
		private string phaseOfChkDsk;

		// Enthält den aktuellen Fortschritt in Prozent von chkdsk/rougecheck.
		private int progressAsPercent;

		/// <summary>
		/// Der Konstruktor der Klasse NewLineReceivedEventArgs.
		/// </summary>
		/// <param name="newLine">Die neue Zeile von chkdsk/rougecheck.</param>
		public NewLineReceivedEventArgs(string newLine, string phaseOfChkDsk, int progressAsPercent)
		{this.newLine = newLine; this.phaseOfChkDsk = phaseOfChkDsk; this.progressAsPercent = progressAsPercent;}

		/// <summary>
		/// Gibt die aktuelle Phase von chkdsk/rougecheck zurück.
		/// </summary>
		public string PhaseOfChkDsk {get{return phaseOfChkDsk;}}

		/// <summary>
		/// Gibt den aktuellen Fortschritt in Prozent von chkdsk/rougecheck zurück.
		/// </summary>
		public int ProgressAsPercent{get{return progressAsPercent;}}

		/// <summary>
		/// Gibt die neue Zeile von chkdsk/rougecheck zurück.
		/// </summary>
		public string NewLine{get{return newLine;}}
	}

	/// <summary>
	/// Die Klasse schützt ihre adaptierenden Klassen gegen Zugriffe, die die Überprüfung von NTFS-Laufwerken
	/// betreffen und steuert deren Methodenaufrufe.
	/// </summary>
	internal class DriveCheckAlgorithm {

		// Enthält den Prozess, der den externen Algorithmus spiegelt.
		private System.Diagnostics.Process scanProcess;

		// Enthält den aktuellen Fortschritt der Überprüfung in Prozent.
		private int progressAsPercent;

		//Enthält die aktuelle Phase von chkdsk
		private string phaseOfChkDsk;

		//Enthält die Nummer der aktuellen Phase von chkdsk
		private int phaseOfChkDskNumber;

		// Enthält die Ausgabezeilen der Überprüfung.
		private List<string> processOutput;

		// Enthält den ExitCode der chkdsk-Überprüfung.
		private Int16 exitCode = 0;

		// Gibt an, ob eine sofortige oder eine geplante Überprüfung
		// (d.h. Laufwerk konnte nicht exklusiv gesperrrt werden)
		// durchgeführt wurde.
		private bool scheduled;

		// Dient zum Satz der wichtigen Informationen des ProgessForms (driveLetter,
		// deepCheck und secondTry).
		public DriveCheckEventArgs checkEventArgs = null;

		// Die Übersetzungen der Anwendung.
		private LanguageInfo language;

		// Dient zum Sperren der Auswertung der Ausgabe.
		private object syncLock = new object();

		/// <summary>
		/// Der externe Eventhandler, der vom GUI implementiert werden muss,
		/// um die neue Zeile zu erhalten.
		/// </summary>
		public event NewLineReceivedEventHandler NewLineReceived;

		/// <summary>
		/// Dieses Delegat beinhaltet die Funktion, die bei Beendigung der
		/// Überprüfung aufgerufen wird.
		/// </summary>
		public delegate void CheckFinishedEventHandler();

		/// <summary>
		/// Der externe Eventhandler, der vom GUI implementiert werden muss,
		/// um die letzte Nachricht der Überprüfung zu erhalten.
		/// </summary>
		public event CheckFinishedEventHandler CheckFinished;

		public event CheckFinishedEventHandler Cancelled;

		/// <summary>
		/// Die Methode dient zum Auslesen des Laufwerkbuchstaben des aktuell überprüften Geräts.
		/// </summary>
		public string CurrentDrive{get{return checkEventArgs.DriveLetter;}}

		/// <summary>
		/// Die Methode enthält den Exit-Code des Überprüfungsprozesses.
		/// </summary>
		public Int16 ExitCode
		{
			get{return exitCode;}
			set{exitCode=value;}
		}

		/// <summary>
		/// True only when "1" was written on a second deep check.
		/// </summary>
		public bool Scheduled{get{return scheduled;}}

		/// <summary>
		/// Gibt eine Kopie der bisherigen Ausgabezeilen der Überprüfung zurück.
		/// </summary>
		public string[] ProcessOutput
		{
			get
			{
				// Returns a copy so callers cannot change the internal list; taken under the lock,
				// as lines arrive on another thread.
				lock(this.syncLock)
				{
					string[] output = new string[processOutput.Count];
					processOutput.CopyTo(output);
					return output;
				}
			}
		}

		/// <summary>
		/// Der Konstruktor...
		/// </summary>
		public DriveCheckAlgorithm(LanguageInfo language)
		{this.language = language;progressAsPercent = 0;processOutput = new List<string>();}

		/// <summary>
		/// Die Methode steuert den externen Algorithmus an.
		/// </summary>
		/// <param name="driveCheckArgs">Laufwerk und Optionen der Überprüfung</param>
		/// <returns>
		/// Die Methode gibt true zurück, falls der Prozess gestartet werden konnte.
		/// </returns>
		public bool PerformCheck(DriveCheckEventArgs driveCheckArgs)
		{
			// Reset must run before checkEventArgs is assigned, because it sets checkEventArgs to
			// null; in the other order CurrentDrive would fail.
			Reset();

			checkEventArgs = driveCheckArgs;

			// The previous check's process is released before the next one is made.
			scanProcess?.Dispose();
			scanProcess = new System.Diagnostics.Process();

			// Startinformationen setzen
			scanProcess.StartInfo.UseShellExecute = false;
			// Redirecting output and input requires UseShellExecute to be false; output feeds
			// DataReceived, input carries the answer written below.
			scanProcess.StartInfo.RedirectStandardOutput = true;
			scanProcess.StartInfo.RedirectStandardInput = true;
			scanProcess.StartInfo.CreateNoWindow = true;
			// Without this the Exited event, and so CheckFinished, would never be raised.
			scanProcess.EnableRaisingEvents = true;

			// Überprüfungs-Parameter vervollsändigen
			scanProcess.StartInfo.Arguments = driveCheckArgs.DriveLetter;
			// The arguments always start with the drive letter; deep checks append the repair
			// options.
			if (driveCheckArgs.deepCheck)
				// Chkdsk mit zusätzlichen Optionen
				scanProcess.StartInfo.Arguments += " /X /F";

			// Pfad für Windows/System32 angeben
			scanProcess.StartInfo.FileName = Environment.SystemDirectory + @"\chkdsk.exe";

			// Die Standardausgabe von chkdsk ist CP850 codiert.
			scanProcess.StartInfo.StandardOutputEncoding = Encoding.GetEncoding(850);

			// Handlers are attached before Start so no early output or exit is missed.
			scanProcess.OutputDataReceived += new System.Diagnostics.DataReceivedEventHandler(DataReceived);
			scanProcess.Exited += new EventHandler(ProcessExited);

			// Chkdsk/Rougecheck-Prozess aufrufen
			// !!!!!! HINWEIS !!!!!!
			// Die Anwendung erwartet hier, dass alle für den Start von chkdsk/rougecheck
			// benötigten Dateien schon gesetzt worden sind.
			try
			{scanProcess.Start();}
			catch (Exception)
			{return false;}

			// Erst ab dem Aufruf von BeginOutputReadLine() beginnt der
			// asynchrone Leseprozess.
			scanProcess.BeginOutputReadLine();
			// If secondTry is set but deepCheck is not, nothing is written to the input.
			if (!driveCheckArgs.secondTry)
				// schreibt ein "0" als Parameter in die Standardeingabe
				// => chkdsk wird, falls chkdsk deepCheck false ist,
				// mit dem Parameter, dass chkdsk nur lesen soll,
				// gestartet
				scanProcess.StandardInput.WriteLine("0");
			else if (driveCheckArgs.deepCheck && driveCheckArgs.secondTry)
			{
				// schreibt ein "1" als Parameter in die Standardeingabe
				// => chkdsk wird, falls chkdsk deepCheck true ist
				// und bei secondTry die Laufwerk nicht direkt
				// überprüft werden konnte, beim nächsten Start
				// von Windows ausgeführt
				scanProcess.StandardInput.WriteLine("1");
				// Only this branch sets scheduled; Reset clears it for every new check.
				scheduled = true;
			}
			// True only means the process started; the result comes later through CheckFinished
			// and ExitCode.
			return true;
		}

		// Diese Methode wertet die Ausgabe aus chkdsk/rougecheck aus.
		private void DataReceived(object sender, System.Diagnostics.DataReceivedEventArgs dataReceivedArgs)
		{
			// !!!!!!! WICHTIG !!!!!!!!
			/* Unbedingt dies kompletten Abschnitt synchronisieren, da er von zwei Threads aus aufgerufen wird,
			 * den Haupt-Thread und dem der chkdsk überprüft.
			 * */
			string line = Encode.ToUnicode(dataReceivedArgs.Data);
			// Output lines arrive on thread-pool threads; the lock keeps list, phase, progress and
			// the raised event consistent for each line.
			lock(this.syncLock)
			{
				processOutput.Add(line);
				MatchLine(line);
				// GUI über neue Zeile informieren.
				NewLineReceived(new NewLineReceivedEventArgs(line, phaseOfChkDsk, progressAsPercent));
			}
		}

		// Die Methode findet die Zeilen heraus, die den aktuellen Prozessschritt und den Fortschritt von chkdsk beinhalten.
		private void MatchLine(string outputLine)
		{
			// Prozessschritt mit einem regulären Ausdruck bestimmen.
			Regex regex = new Regex(@"(\(.*\)\.{3})");
			Match match;

			// Regex.Match throws on a null line; then phase and progress stay unchanged.
			try
			{match = regex.Match(outputLine);}
			// Falls NULL in der Chkdsk-Ausgabe enthalten sein sollte.
			catch (ArgumentNullException)
			{return;}

			if (match.Success)
			{
				phaseOfChkDsk = match.Value;
				// Every matching phase line raises the counter, including repeated ones.
				phaseOfChkDskNumber++;
			}

			// Fortschritt mit einem regulären Ausdruck bestimmen.
			// Die letzte Prozentangabe ist diejenige, die hier gesucht wird.
			// Der Grund hierfür ist, dass zahlreiche Prozent-Angaben für
			// jeden einzelnen Cluster gemacht werden.
			regex = new Regex(@"^(\s[0-9]|[0-9]{2})");
			// Reads only the first two characters of a line, a space and a digit or two digits.
			match = regex.Match(outputLine);

			if (match.Success)
			{
				// Stays 0 if parsing fails, and the range check below rejects 0, so progress keeps
				// its last value.
				int percent = 0;
				try
				{percent = int.Parse(match.Value);}
				catch (Exception)
				{/*progressAsPercent identisch zum letzten Wert, zu keiner Zeit umspringen*/}

				// Der Fortschritt der chkdsk-Überprüfung wird in drei Teile gesplittet (entsprechend der drei Phasen von chkdsk).
				// Die regulären Ausdrücke von chkdsk geben jedoch die prozentuelle Ausgabe (Fortschritt) immer wieder in den verschiedenen
				// Phasen beginnend mit 0.00% aus. Hier werden diese Prozentausgaben (0.00% - 100.00%) auf einen Bereich zwischen 0-100% skaliert,
				// indem jede Phase ein Drittel des Gesamtbereichs erhält. Der jeweilige Anfangswert folgt
				// dann aus der Nummer der Phase.
				// Hinweis:
				// Der Fortschritt wird jedoch nur geändert, falls der jeweilige Prozentwert größer als der bisherige Fortschritt ist.
				// Der Grund hierfür ist, dass der Prozentwert von chkdsk immer wieder von 0.00% startet. Wird der Prozentwert angenommen,
				// würde dies ein wildes Hin- und Herspringen des Fortschrittsbalkens bedeuten, was einem Anwender sehr unprofessionell vorkommt,
				// und wirklich nicht angebracht ist.
				if (percent > 0 && percent <= 100)
					if ((percent / 3) + (33 * (phaseOfChkDskNumber - 1)) > progressAsPercent)
						progressAsPercent = (percent / 3) + (33 * (phaseOfChkDskNumber - 1));
			}
		}

		/// <summary>
		/// Die Methode beendet chkdsk/rougecheck.
		/// </summary>
		public void KillProcess(bool dispose)
		{
			// Kill throws if the process has already exited; that is ignored so Cancelled is still
			// raised.
			try
			{scanProcess.Kill();}
			catch {}
			// With dispose true the process is ended without raising Cancelled.
			if (!dispose)
				// CancelFunction.
				Cancelled();
		}

		/// <summary>
		/// Raised on a thread-pool thread, so GUI handlers must switch to the UI thread themselves.
		/// </summary>
		private void ProcessExited(object sender, EventArgs e)
		{
			// WaitForExit without a timeout also waits until the asynchronous output reading has
			// ended, so no late output line follows the finished message.
			try
			{scanProcess.WaitForExit();}
			catch {}
			// The int exit code is narrowed to Int16.
			exitCode = (short)scanProcess.ExitCode;
			// WICHTIG: Fortschritt auf 100% setzen, sonst bleibt er stehen und der Balken ist nicht gefüllt.
			progressAsPercent = 100;

			// The finished text is passed both as line and as phase.
			this.NewLineReceived(new NewLineReceivedEventArgs(language.GetEntry("DriveCheck.Algorithm.Finished"), language.GetEntry("DriveCheck.Algorithm.Finished"), progressAsPercent));
			this.CheckFinished();
		}

		/// <summary>
		/// Die Methode setzt die Variablen auf ihre Standartwerte zurück.
		/// </summary>
		private void Reset()
		{
			progressAsPercent = 0;
			phaseOfChkDsk = null;
			phaseOfChkDskNumber = 0;
			processOutput.Clear();
			scheduled = false;
			checkEventArgs = null;
		}

	}

	/// <summary>
	/// This Args object is dedicated to be transferred from the GUI to the DriveCheck-algorithmic.
	/// It enthält the parameters driveLetter and deepCheck.
	/// </summary>
	public class DriveCheckEventArgs : EventArgs
	{
		private string driveLetter;

		/// <summary>
		/// Decides the extra arguments and, together with secondTry, which answer is written to the
		/// input.
		/// </summary>
		public bool deepCheck;

		// Sagt, ob Überprüfung schon einmal versucht worden ist.
		public bool secondTry;


		/// <summary>
		/// The constructor..
		/// </summary>
		public DriveCheckEventArgs(string driveLetter, bool deepCheck)
		{this.driveLetter = driveLetter; this.deepCheck = deepCheck;}


		public string DriveLetter{get{return driveLetter;}}
	}

}
