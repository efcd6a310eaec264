namespace com.renvonix.design
{
    /// <summary>Interface of DesignPrimaryPlane; it names what callers use through it.</summary>
    public interface IDesignPrimaryPlane
    {
    }
}
