// Stand-in for the CAB library (Renvonix.CabDotNet) written for this project.
namespace Renvonix.CabDotNet
{
    /// <summary>Compression kinds a cabinet folder may use.</summary>
    public enum FciCompression
    {
        msZip = 1
    }
}
