namespace com.renvonix.design
{
    /// <summary>Interface of DesignAssemblyState; it names what callers use through it.</summary>
    public interface IDesignAssemblyState
    {
    }
}
