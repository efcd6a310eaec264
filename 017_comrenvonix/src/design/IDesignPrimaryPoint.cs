namespace com.renvonix.design
{
    /// <summary>Interface of DesignPrimaryPoint; it names what callers use through it.</summary>
    public interface IDesignPrimaryPoint
    {
    }
}
