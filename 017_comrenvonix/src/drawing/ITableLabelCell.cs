namespace com.renvonix.drawing
{
    /// <summary>Interface of TableLabelCell; it names what callers use through it.</summary>
    public interface ITableLabelCell
    {
    }
}
