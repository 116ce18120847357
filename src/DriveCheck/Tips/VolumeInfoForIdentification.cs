/*
 * A plain data holder with public fields for a drive letter, a total size and a file system name,
 * set by the three-argument constructor or left at their defaults by the parameterless one.
 */
namespace DriveCheck.Tips
{
    public class VolumeInfoForIdentification
    {
        public string driveLetter;
        public long totalSize;
        public string filesystem;

        public VolumeInfoForIdentification(string driveLetter, long totalSize, string filesystem)
        {
            this.driveLetter = driveLetter;
            this.totalSize = totalSize;
            this.filesystem = filesystem;
        }

        public VolumeInfoForIdentification()
        {
        }
    }
}
