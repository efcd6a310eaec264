// Stand-in for the CAB library (Renvonix.CabDotNet) written for this project.
namespace Renvonix.CabDotNet
{
    /// <summary>What a decompressor tells its handlers: the entry name, the open output handle and the entry's DOS date and time.</summary>
    public class FdiNotification
    {
        public string str1;
        public System.IntPtr FileHandle;
        public short FileDate;
        public short FileTime;
    }
}
