namespace com.renvonix.design
{
    /// <summary>Interface of MoldCavityOperation; it names what callers use through it.</summary>
    public interface IMoldCavityOperation
    {
    }
}
