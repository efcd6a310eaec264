// Stand-in for WFC (com.ms.wfc.io), written for this project: how an open File is shared, with the values of System.IO.FileShare.
namespace com.ms.wfc.io
{
    public sealed class FileShare
    {
        public const int READ = (int)System.IO.FileShare.Read;

        public const int WRITE = (int)System.IO.FileShare.Write;

        private FileShare()
        {
        }
    }
}
