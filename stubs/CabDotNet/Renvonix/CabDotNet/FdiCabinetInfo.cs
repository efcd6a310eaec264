// Stand-in for the CAB library (Renvonix.CabDotNet) written for this project.
namespace Renvonix.CabDotNet
{
    /// <summary>Header facts of a cabinet, filled by CabDecompressor.IsCabinetFile.</summary>
    public class FdiCabinetInfo
    {
        public int CabinetSize;
        public int FolderCount;
        public int FileCount;
    }
}
