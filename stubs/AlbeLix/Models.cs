// Stand-in for the maker's AlbeLix library: application information, purpose and feature flags.
namespace AlbeLix.Models
{
    public enum Purpose
    {
        WebsiteShareware = 0,
        // The program calls the shareware edition the website version: its Website checks hold for it.
        Website = WebsiteShareware
    }

    public class Features
    {
        public bool LiteRegistration { get; set; }
        public bool Advertisements { get; set; }
        public bool TipScreen { get; set; }
        public bool Expires { get; set; }
    }

    public class AppInformation
    {
        public string AppName { get; set; }
        public string Title { get; set; }
        public string CompanyName { get; set; }
        public string Version { get; set; }
        public bool DebugMode { get; set; }
        public Purpose Purpose { get; set; }
        public Features Features { get; set; } = new Features();
    }
}
