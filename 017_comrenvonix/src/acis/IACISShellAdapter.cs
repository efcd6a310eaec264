namespace com.renvonix.acis
{
    /// <summary>Interface of ACISShellAdapter; it names what callers use through it.</summary>
    public interface IACISShellAdapter
    {
    }
}
