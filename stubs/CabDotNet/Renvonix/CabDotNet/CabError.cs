// Stand-in for the CAB library (Renvonix.CabDotNet) written for this project.
namespace Renvonix.CabDotNet
{
    /// <summary>Why the last operation failed: 0 none, 2 not a cabinet, 3 unknown compression, 4 corrupt data, 5 stopped by a handler, 6 file error.</summary>
    public class CabError
    {
        public int FciErrorCode;
    }
}
