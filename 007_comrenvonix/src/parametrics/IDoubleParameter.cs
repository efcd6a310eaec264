/*
 * Specializes IParameter to return its value as a java.lang.Double object rather than a primitive
 * double.
 */
namespace com.renvonix.parametrics
{
    #region Using directives

    using System;

    #endregion


    public interface IDoubleParameter : IParameter
    {
        java.lang.Double getDouble();
    }
}
