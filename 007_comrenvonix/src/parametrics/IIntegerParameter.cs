/*
 * Specializes IParameter to return its value as a java.lang.Integer object.
 */
namespace com.renvonix.parametrics
{
    #region Using directives


    #endregion


    public interface IIntegerParameter : IParameter
    {
        java.lang.Integer getInteger();
    }
}
