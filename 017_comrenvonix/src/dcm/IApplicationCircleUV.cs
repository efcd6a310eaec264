namespace com.renvonix.dcm
{
    /// <summary>Interface of ApplicationCircleUV; it names what callers use through it.</summary>
    public interface IApplicationCircleUV
    {
    }
}
