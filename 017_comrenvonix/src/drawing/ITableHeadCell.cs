namespace com.renvonix.drawing
{
    /// <summary>Interface of TableHeadCell; it names what callers use through it.</summary>
    public interface ITableHeadCell
    {
    }
}
