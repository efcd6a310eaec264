namespace com.renvonix.design
{
    /// <summary>Interface of DesignPrimaryAxis; it names what callers use through it.</summary>
    public interface IDesignPrimaryAxis
    {
    }
}
