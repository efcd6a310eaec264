/*
 * Specializes IParameter for angle values, returning them as an AngleUV through getAngle.
 */
namespace com.renvonix.parametrics
{
    #region Using directives

    using com.renvonix.geometry;

    #endregion


    public interface IAngleParameter : IParameter
    {
        AngleUV getAngle();
    }
}
