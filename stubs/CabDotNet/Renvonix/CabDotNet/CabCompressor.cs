// Stand-in for the CAB library (Renvonix.CabDotNet) written for this project.
namespace Renvonix.CabDotNet
{
    /// <summary>Holds the settings of a cabinet to be written; the code here only sets them.</summary>
    public class CabCompressor
    {
        public readonly CompressorCabInfo CabInfo = new CompressorCabInfo();
    }
}
