namespace com.renvonix.drawing
{
    /// <summary>Interface of TableRowLabelCell; it names what callers use through it.</summary>
    public interface ITableRowLabelCell
    {
    }
}
