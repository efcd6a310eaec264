// Stand-in for the CAB library (Renvonix.CabDotNet) written for this project.
namespace Renvonix.CabDotNet
{
    /// <summary>Progress of a compressor, handed to its progress handlers.</summary>
    public class ProgressEventArgs : System.EventArgs
    {
        public object UserData;
        public int CompressedBlockSize;
        public int UncompressedBlockSize;
        public int FolderBytesCopied;
        public int FolderSize;
        public int Result;
    }
}
