/*
 * Integer codes for a parameter's type. IParameter re-exports the four non-negative codes as its
 * own constants, and TYPE_UNKNOWN is -1.
 */
namespace com.renvonix.parametrics
{
    public interface IParametricsConstants
    {
        const System.Int32 TYPE_UNKNOWN = -1;
        const System.Int32 TYPE_DISTANCE = 0;
        const System.Int32 TYPE_ANGLE = 1;
        const System.Int32 TYPE_INTEGER = 2;
        const System.Int32 TYPE_SCALE = 3;
    }
}
