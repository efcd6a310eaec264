namespace com.renvonix.design
{
    /// <summary>Interface of Import3DMFileOperation; it names what callers use through it.</summary>
    public interface IImport3DMFileOperation
    {
    }
}
