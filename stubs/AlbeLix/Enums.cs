// Stand-in for the maker's AlbeLix library: the edition of a program.
namespace AlbeLix.Enums
{
    public enum LicenseTypeEnum
    {
        Lite,
        Pro
    }
}
