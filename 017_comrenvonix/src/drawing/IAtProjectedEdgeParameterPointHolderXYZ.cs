namespace com.renvonix.drawing
{
    /// <summary>Interface of AtProjectedEdgeParameterPointHolderXYZ; it names what callers use through it.</summary>
    public interface IAtProjectedEdgeParameterPointHolderXYZ
    {
    }
}
