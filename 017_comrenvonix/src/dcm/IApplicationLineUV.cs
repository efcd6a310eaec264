namespace com.renvonix.dcm
{
    /// <summary>Interface of ApplicationLineUV; it names what callers use through it.</summary>
    public interface IApplicationLineUV
    {
    }
}
