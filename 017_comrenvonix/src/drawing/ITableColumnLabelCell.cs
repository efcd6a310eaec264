namespace com.renvonix.drawing
{
    /// <summary>Interface of TableColumnLabelCell; it names what callers use through it.</summary>
    public interface ITableColumnLabelCell
    {
    }
}
