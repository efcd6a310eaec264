/*
 * Lets a parameter's owner react when a parameter changes or is removed, with each of those
 * callbacks returning a Restorer, and lets it drop cached data.
 */
namespace com.renvonix.parametrics
{
    #region Using directives

    using com.renvonix.utils;

    #endregion


    public interface IParameterOwner
    {
        void resetCachedData();
        Restorer onParameterChanging(IParameter parameter, object newValue);
        Restorer onParameterRemoved(IParameter parameter);
    }
}
