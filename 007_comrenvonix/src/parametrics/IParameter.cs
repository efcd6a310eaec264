namespace com.renvonix.parametrics
{
    #region Using directives

    using System;
    using System.Runtime.InteropServices;
    using com.renvonix.net;
    using com.renvonix.utils;
    using com.fenvovio.jgl;

    #endregion


    /// <summary>
    /// A named, typed value in a parametric model. It may be driven by an equation, by an external
    /// driver or by parent parameters. It extends IRemote, so implementations can be reached
    /// through com.renvonix.net. getType returns one of the TYPE_ constants in
    /// IParametricsConstants. getValue gives an object, and getDoubleValue gives a double.
    /// getImmediateParents returns a jgl Sequence, which holds only the direct parents and not the
    /// whole chain. The owner is reached through getOwner, and hasOwner reports whether there is
    /// one.
    /// </summary>
    public interface IParameter : IRemote
    {
        const int DISTANCE = IParametricsConstants.TYPE_DISTANCE;
        const int ANGLE = IParametricsConstants.TYPE_ANGLE;
        const int INTEGER = IParametricsConstants.TYPE_INTEGER;
        const int SCALE = IParametricsConstants.TYPE_SCALE;

        /* --- Methods List --- */
        /* -- canEdit -- */
        bool canEdit();
        
        /* -- canRemove -- */
        bool canRemove();
        
        /* -- equalsValue -- */
        bool equalsValue(System.Object @object);
        
        /* -- getComment -- */
        string getComment();

        /* -- getDoubleValue -- */
        double getDoubleValue();

        /* -- getEquation -- */
        string getEquation();

        /* -- getExpression -- */
        string getExpression();

        /* -- getExternalDriver -- */
        ExternalParameterDriver getExternalDriver();

        /* -- getGuid -- */
        com.renvonix.utils.Guid getGuid();

        /* -- getImmediateParents -- */
        Sequence getImmediateParents();

        /* -- getName -- */
        string getName();

        /* -- getOwner -- */
        IParameterOwner getOwner();

        /* -- getType -- */
        int getType();

        /* -- getUnits -- */
        int getUnits();

        /* -- getUserExpression -- */
        string getUserExpression();

        /* -- getValue -- */
        object getValue();

        /* -- hasDependencies -- */
        bool hasDependencies();

        /* -- hasEquation -- */
        bool hasEquation();

        /* -- hasEquationDependencies -- */
        bool hasEquationDependencies();

        /* -- hasOwner -- */
        bool hasOwner();

        /* -- isExternallyDriven -- */
        bool isExternallyDriven();

        /* -- isValid -- */
        bool isValid();
    }
}
