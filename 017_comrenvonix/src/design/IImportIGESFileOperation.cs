namespace com.renvonix.design
{
    /// <summary>Interface of ImportIGESFileOperation; it names what callers use through it.</summary>
    public interface IImportIGESFileOperation
    {
    }
}
