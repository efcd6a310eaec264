namespace com.renvonix.dcm
{
    /// <summary>Interface of ApplicationRectangleUV; it names what callers use through it.</summary>
    public interface IApplicationRectangleUV
    {
    }
}
