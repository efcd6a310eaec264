namespace com.renvonix.design.SM
{
    /// <summary>Interface of BooleanSketchOperation; it names what callers use through it.</summary>
    public interface IBooleanSketchOperation
    {
    }
}
