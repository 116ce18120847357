// Stand-in for the maker's AlbeLix library: opening a web page.
using System.Diagnostics;

namespace AlbeLix.Internet
{
    public static class InternetTools
    {
        /// <summary>
        /// Opens the address in the user's web browser.
        /// </summary>
        public static void OpenURL(string url)
        {
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }
    }
}
