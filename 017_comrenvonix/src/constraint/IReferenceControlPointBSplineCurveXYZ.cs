namespace com.renvonix.constraint
{
    /// <summary>Interface of ApplicationControlPointBSplineCurveXYZ; it names what callers use through it.</summary>
    public interface IReferenceControlPointBSplineCurveXYZ : IReferenceBSplineCurveXYZ
    {
    }
}
