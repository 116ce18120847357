namespace DriveCheck.GUI
{
	public class ChartElement
	{

		private string argument;

		public string Argument{get{return argument;}}

		/// <summary>
		/// Starts at 1 until a value is set.
		/// </summary>
		public long Value
		{
			get{return value;}
			set{this.value = value;}
		}

		// Ausschlaggebend für die prozentuale Ausgabe auf der Grafik!
		private long value = 1;

		public ChartElement(string argument)
		{this.argument = argument;}

	}

}
