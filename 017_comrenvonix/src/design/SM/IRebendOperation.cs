namespace com.renvonix.design.SM
{
    /// <summary>Interface of RebendOperation; it names what callers use through it.</summary>
    public interface IRebendOperation : com.renvonix.design.ITopologyOperation
    {
    }
}
