using AbFlexTrans;

namespace DriveCheck
{
    /// <summary>
    /// The language that Program.cs chooses at the start and the forms read. Program.cs stays
    /// outside the build (it starts a MainForm and a SplashScreen that exist nowhere): whoever shows
    /// a form that reads it sets it first.
    /// </summary>
    static class Program
    {
        public static LanguageInfo language;
    }
}
