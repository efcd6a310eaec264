namespace com.renvonix.design
{
    /// <summary>Interface of RemoveFaceOperation; it names what callers use through it.</summary>
    public interface IRemoveFaceOperation : ITopologyOperation
    {
    }
}
