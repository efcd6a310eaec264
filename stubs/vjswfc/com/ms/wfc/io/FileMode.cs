// Stand-in for WFC (com.ms.wfc.io) written for this project: how com.ms.wfc.io.File opens a file,
// numbered as System.IO.FileMode.
namespace com.ms.wfc.io
{
    public sealed class FileMode
    {
        public const int TRUNCATE = (int)System.IO.FileMode.Truncate;

        public const int OPEN = (int)System.IO.FileMode.Open;

        public const int OPEN_OR_CREATE = (int)System.IO.FileMode.OpenOrCreate;

        private FileMode()
        {
        }
    }
}
