// Stand-in for the CAB library (Renvonix.CabDotNet) written for this project.
namespace Renvonix.CabDotNet
{
    /// <summary>Where a compressor writes its cabinet: folder (ending in a separator) and file name.</summary>
    public class CompressorCabInfo
    {
        public string CabPath;
        public string CabName;
    }
}
