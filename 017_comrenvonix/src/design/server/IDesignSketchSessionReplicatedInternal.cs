namespace com.renvonix.design.server
{
    /// <summary>Interface of DesignSketchSession; it names what callers use through it.</summary>
    public interface IDesignSketchSessionReplicatedInternal
    {
    }
}
