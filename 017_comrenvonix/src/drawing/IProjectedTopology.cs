namespace com.renvonix.drawing
{
    /// <summary>Interface of ProjectedTopology; it names what callers use through it.</summary>
    public interface IProjectedTopology : IProjectedObject
    {
    }
}
