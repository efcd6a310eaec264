namespace com.renvonix.drawing
{
    /// <summary>Interface of AtProjectedEdgeParameterPointHolderXYZ: a point holder at a parameter of a projected edge.</summary>
    public interface IAtProjectedEdgeParameterPointHolderXYZ : com.renvonix.geometry.IPointHolderXYZ
    {
    }
}
