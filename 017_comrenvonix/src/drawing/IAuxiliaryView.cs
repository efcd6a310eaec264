namespace com.renvonix.drawing
{
    /// <summary>Interface of AuxiliaryView; it names what callers use through it.</summary>
    public interface IAuxiliaryView
    {
    }
}
