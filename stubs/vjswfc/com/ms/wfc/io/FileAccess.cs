// Stand-in for WFC (com.ms.wfc.io), written for this project: the ways a File may be opened, with the values of System.IO.FileAccess.
namespace com.ms.wfc.io
{
    public sealed class FileAccess
    {
        public const int READ = (int)System.IO.FileAccess.Read;

        public const int WRITE = (int)System.IO.FileAccess.Write;

        public const int READ_WRITE = (int)System.IO.FileAccess.ReadWrite;

        private FileAccess()
        {
        }
    }
}
