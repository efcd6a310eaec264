namespace com.renvonix.BOM.server
{
    /// <summary>Interface of BOMTableSession; it names what callers use through it.</summary>
    public interface IBOMTableSessionReplicatedInternal
    {
    }
}
