/*
 * Sets up the sheet metal settings of one design part as named parameters in that part's parameter
 * table, and reads them back from there. The constructor only fetches localized parameter names.
 * initialize must then create all seven parameters, starting from built-in defaults that a user
 * profile may override, and evaluate the table once. Every getter searches the table by the same
 * localized name on each call and caches nothing, so a getter finds a parameter only after
 * initialize has added it. getAllParameters gathers whatever the getters find, in a fixed order.
 */
using System;
namespace com.renvonix.design.server
{
    /// <summary> Contains parameters relevant to sheet metal features
    /// 
    /// </summary>
    /// <version>  1.1, 2005
    /// </version>
    /// <created>  May 10, 2005
    /// </created>
    public class SheetMetalAnchor:com.renvonix.design.ISheetMetalAnchor
    {
        /// <summary>
        /// The design part that owns every parameter created here; initialize and all getters reach
        /// the parameter table through it.
        /// </summary>
        [NonSerialized()]
        private Design design;
        //strings for design parameters
        private System.String AD_THICKNESS_PARAMETER_STRING;
        /// <summary>
        /// Each of these names is given to a parameter in initialize and is later used by a getter
        /// as its lookup key, so both sides must use the identical string.
        /// </summary>
        private System.String AD_MINIMUM_BEND_RADIUS_STRING;
        private System.String AD_GLOBAL_BEND_RADIUS_STRING;
        private System.String AD_BEND_RELIEF_WIDTH_STRING;
        private System.String AD_BEND_RELIEF_DEPTH_STRING;
        private System.String AD_KFACTOR_STRING;
        private System.String AD_BEND_RELIEF_TYPE_STRING;

        //enumerations for AD_BEND_RELIEF_TYPE_STRING
        private int AD_BEND_RELIEF_TYPE_NONE = 0;
        /// <summary>
        /// Integer codes stored in the bend relief type parameter: 0 none, 1 rectangle, 2 round;
        /// initialize falls back to rectangle.
        /// </summary>
        private int AD_BEND_RELIEF_TYPE_RECTANGLE = 1;
        private int AD_BEND_RELIEF_TYPE_ROUND = 2;

        //a priori default dimensions
        public const double AD_DEFAULT_THICKNESS = 0.1;
        /// <summary>
        /// These fallback values apply when there is no profile or no profile entry for a setting.
        /// The radius and relief width defaults of 0.05 are half the 0.1 default thickness.
        /// </summary>
        public const double AD_DEFAULT_MIN_BEND_RADIUS = 0.05;
        public const double AD_DEFAULT_GLOBAL_BEND_RADIUS = 0.05;
        public const double AD_DEFAULT_BEND_RELIEF_WIDTH = 0.05;
        public const double AD_DEFAULT_BEND_RELIEF_DEPTH = 0.05;
        public const double AD_DEFAULT_KFACTOR = 0.33;

        /// <summary>
        /// Creates no parameters; the getters only find parameters after initialize has added them
        /// to the part's table.
        /// </summary>
        public SheetMetalAnchor(DesignPart part)
        {
            //strings for design parameters
            AD_THICKNESS_PARAMETER_STRING = com.renvonix.executive.locale.LString.getLocalizedString("SERVER_AD_THICKNE");
            // Names are resolved from locale keys once per instance, so an instance keeps the same
            // names for its whole life.
            AD_MINIMUM_BEND_RADIUS_STRING = com.renvonix.executive.locale.LString.getLocalizedString("SERVER_AD_MINIMUM");
            AD_GLOBAL_BEND_RADIUS_STRING = com.renvonix.executive.locale.LString.getLocalizedString("SERVER_AD_GLOBALB");
            AD_BEND_RELIEF_WIDTH_STRING = com.renvonix.executive.locale.LString.getLocalizedString("SERVER_AD_BENDREL");
            AD_BEND_RELIEF_DEPTH_STRING = com.renvonix.executive.locale.LString.getLocalizedString("SERVER_AD_BENDREL_1");
            AD_KFACTOR_STRING = com.renvonix.executive.locale.LString.getLocalizedString("SERVER_AD_KFACTOR");
            AD_BEND_RELIEF_TYPE_STRING = com.renvonix.executive.locale.LString.getLocalizedString("SERVER_AD_BENDREL_2");

            //enumerations for AD_BEND_RELIEF_TYPE_STRING
            AD_BEND_RELIEF_TYPE_NONE = 0;
            AD_BEND_RELIEF_TYPE_RECTANGLE = 1;
            AD_BEND_RELIEF_TYPE_ROUND = 2;

            // The part is stored as the design; every later table access goes through it.
            this.design = part;
        }
        
        /// <summary> Initializes all parameters for this design part's sheet metal settings
        /// </summary>
        /// <param name="userProfile">the user profile to use for initialization.
        /// </param>
        public virtual void  initialize(com.renvonix.utils.Profile userProfile)
        {
            // Each numeric setting is tracked as a triple: an equation, a user expression and a
            // fallback value. The profile may replace all three before the parameters are created.
            com.renvonix.parametrics.server.ParameterTable parameterTable = this.design.getParameterTable();
            System.String eqn_thickness = null;
            System.String userExpr_thickness = null;
            // Thickness has no default equation, so without a profile it is the plain constant
            // 0.1.
            java.lang.Double val_thickness = new java.lang.Double(AD_DEFAULT_THICKNESS);

            // The default equation is the localized thickness name followed by "/2". With a
            // thickness of 0.1 that expression matches the 0.05 fallback value.
            System.String eqn_minimumRadius = new System.Text.StringBuilder().Append(AD_THICKNESS_PARAMETER_STRING).Append("/2").ToString();
            // Until the profile says otherwise, the user expression is the same text as the
            // equation.
            System.String userExpr_minimumRadius = eqn_minimumRadius;
            java.lang.Double val_minimumRadius = new java.lang.Double(AD_DEFAULT_MIN_BEND_RADIUS);

            System.String eqn_globalRadius = new System.Text.StringBuilder().Append(AD_THICKNESS_PARAMETER_STRING).Append("/2").ToString();
            System.String userExpr_globalRadius = eqn_globalRadius;
            java.lang.Double val_globalRadius = new java.lang.Double(AD_DEFAULT_GLOBAL_BEND_RADIUS);

            System.String eqn_reliefWidth = new System.Text.StringBuilder().Append(AD_THICKNESS_PARAMETER_STRING).Append("/2").ToString();
            System.String userExpr_reliefWidth = eqn_reliefWidth;
            java.lang.Double val_reliefWidth = new java.lang.Double(AD_DEFAULT_BEND_RELIEF_WIDTH);

            // Relief depth defaults to an equation that is just the thickness name, with no
            // divisor.
            System.String eqn_reliefDepth = AD_THICKNESS_PARAMETER_STRING;
            System.String userExpr_reliefDepth = eqn_reliefDepth;
            java.lang.Double val_reliefDepth = new java.lang.Double(AD_DEFAULT_BEND_RELIEF_DEPTH);

            // Like thickness, the K factor starts with no equation, only the constant 0.33.
            System.String eqn_KFactor = null;
            System.String userExpr_KFactor = null;
            java.lang.Double val_KFactor = new java.lang.Double(AD_DEFAULT_KFACTOR);

            // The relief type starts as the rectangle code 1 and never has an equation.
            java.lang.Integer val_bendReliefType = new java.lang.Integer(AD_BEND_RELIEF_TYPE_RECTANGLE);

            // The workspace is used only to convert a stored equation into a user expression in
            // display units.
            com.renvonix.engineering.server.EngineeringWorkspace workspace = this.design.getWorkspace();

            // With a null profile every setting keeps its default triple.
            if (userProfile != null)
            {
                // Each profile key is SHEET_METAL_PREFIX plus a fixed suffix. The cast throws
                // InvalidCastException if the stored object is not a java.lang.Double.
                java.lang.Double userVal = (java.lang.Double) userProfile.getValue(new System.Text.StringBuilder().Append(com.renvonix.design.SM.ISheetMetalProfileKeys.SHEET_METAL_PREFIX).Append("Thickness Double").ToString());
                // Only the presence of the value entry decides the override. Once it is present,
                // the equation and user expression are also read from the profile even when those
                // entries are missing. For example, a profile holding only a thickness value of
                // 0.2 gives thickness 0.2 with a null equation.
                if (userVal != null)
                {
                    val_thickness = userVal;
                    eqn_thickness = (System.String) userProfile.getValue(new System.Text.StringBuilder().Append(com.renvonix.design.SM.ISheetMetalProfileKeys.SHEET_METAL_PREFIX).Append("Thickness Equation").ToString());
                    userExpr_thickness = (System.String) userProfile.getValue(new System.Text.StringBuilder().Append(com.renvonix.design.SM.ISheetMetalProfileKeys.SHEET_METAL_PREFIX).Append("ThicknessUser Expression").ToString());
                    // When an equation is stored without a user expression, the user expression is
                    // derived from the equation instead of being left null.
                    if (eqn_thickness != null && userExpr_thickness == null)
                    {
                        userExpr_thickness = com.renvonix.parametrics.server.EquationTranslator.getStringConvertedToDisplayUnits(0, eqn_thickness, workspace);
                    }
                }
                // Here a stored value with no stored equation replaces the default thickness/2
                // equation with null, so the radius becomes the plain stored number.
                userVal = (java.lang.Double) userProfile.getValue(new System.Text.StringBuilder().Append(com.renvonix.design.SM.ISheetMetalProfileKeys.SHEET_METAL_PREFIX).Append("Minimum Bend Radius Double").ToString());
                if (userVal != null)
                {
                    val_minimumRadius = userVal;
                    eqn_minimumRadius = (System.String) userProfile.getValue(new System.Text.StringBuilder().Append(com.renvonix.design.SM.ISheetMetalProfileKeys.SHEET_METAL_PREFIX).Append("Minimum Bend Radius Equation").ToString());
                    userExpr_minimumRadius = (System.String) userProfile.getValue(new System.Text.StringBuilder().Append(com.renvonix.design.SM.ISheetMetalProfileKeys.SHEET_METAL_PREFIX).Append("Minimum Bend Radius User Expression").ToString());
                    if (eqn_minimumRadius != null && userExpr_minimumRadius == null)
                    {
                        userExpr_minimumRadius = com.renvonix.parametrics.server.EquationTranslator.getStringConvertedToDisplayUnits(0, eqn_minimumRadius, workspace);
                    }
                }
                userVal = (java.lang.Double) userProfile.getValue(new System.Text.StringBuilder().Append(com.renvonix.design.SM.ISheetMetalProfileKeys.SHEET_METAL_PREFIX).Append("Global Bend Radius Double").ToString());
                if (userVal != null)
                {
                    val_globalRadius = userVal;
                    eqn_globalRadius = (System.String) userProfile.getValue(new System.Text.StringBuilder().Append(com.renvonix.design.SM.ISheetMetalProfileKeys.SHEET_METAL_PREFIX).Append("Global Bend Radius Equation").ToString());
                    userExpr_globalRadius = (System.String) userProfile.getValue(new System.Text.StringBuilder().Append(com.renvonix.design.SM.ISheetMetalProfileKeys.SHEET_METAL_PREFIX).Append("Global Bend Radius User Expression").ToString());
                    if (eqn_globalRadius != null && userExpr_globalRadius == null)
                    {
                        userExpr_globalRadius = com.renvonix.parametrics.server.EquationTranslator.getStringConvertedToDisplayUnits(0, eqn_globalRadius, workspace);
                    }
                }
                userVal = (java.lang.Double) userProfile.getValue(new System.Text.StringBuilder().Append(com.renvonix.design.SM.ISheetMetalProfileKeys.SHEET_METAL_PREFIX).Append("Bend Relief Width Double").ToString());
                if (userVal != null)
                {
                    val_reliefWidth = userVal;
                    eqn_reliefWidth = (System.String) userProfile.getValue(new System.Text.StringBuilder().Append(com.renvonix.design.SM.ISheetMetalProfileKeys.SHEET_METAL_PREFIX).Append("Bend Relief Width Equation").ToString());
                    userExpr_reliefWidth = (System.String) userProfile.getValue(new System.Text.StringBuilder().Append(com.renvonix.design.SM.ISheetMetalProfileKeys.SHEET_METAL_PREFIX).Append("Bend Relief Width User Expression").ToString());
                    if (eqn_reliefWidth != null && userExpr_reliefWidth == null)
                    {
                        userExpr_reliefWidth = com.renvonix.parametrics.server.EquationTranslator.getStringConvertedToDisplayUnits(0, eqn_reliefWidth, workspace);
                    }
                }
                userVal = (java.lang.Double) userProfile.getValue(new System.Text.StringBuilder().Append(com.renvonix.design.SM.ISheetMetalProfileKeys.SHEET_METAL_PREFIX).Append("Bend Relief Depth Double").ToString());
                if (userVal != null)
                {
                    val_reliefDepth = userVal;
                    eqn_reliefDepth = (System.String) userProfile.getValue(new System.Text.StringBuilder().Append(com.renvonix.design.SM.ISheetMetalProfileKeys.SHEET_METAL_PREFIX).Append("Bend Relief Depth Equation").ToString());
                    userExpr_reliefDepth = (System.String) userProfile.getValue(new System.Text.StringBuilder().Append(com.renvonix.design.SM.ISheetMetalProfileKeys.SHEET_METAL_PREFIX).Append("Bend Relief Depth User Expression").ToString());
                    if (eqn_reliefDepth != null && userExpr_reliefDepth == null)
                    {
                        userExpr_reliefDepth = com.renvonix.parametrics.server.EquationTranslator.getStringConvertedToDisplayUnits(0, eqn_reliefDepth, workspace);
                    }
                }
                userVal = (java.lang.Double) userProfile.getValue(new System.Text.StringBuilder().Append(com.renvonix.design.SM.ISheetMetalProfileKeys.SHEET_METAL_PREFIX).Append("K Factor Double").ToString());
                if (userVal != null)
                {
                    val_KFactor = userVal;
                    eqn_KFactor = (System.String) userProfile.getValue(new System.Text.StringBuilder().Append(com.renvonix.design.SM.ISheetMetalProfileKeys.SHEET_METAL_PREFIX).Append("K Factor Equation").ToString());
                    userExpr_KFactor = (System.String) userProfile.getValue(new System.Text.StringBuilder().Append(com.renvonix.design.SM.ISheetMetalProfileKeys.SHEET_METAL_PREFIX).Append("K Factor User Expression").ToString());
                    if (eqn_KFactor != null && userExpr_KFactor == null)
                    {
                        // The K factor conversion passes 3 where the distance settings pass 0.
                        userExpr_KFactor = com.renvonix.parametrics.server.EquationTranslator.getStringConvertedToDisplayUnits(3, eqn_KFactor, workspace);
                    }
                }
                // The relief type override only replaces the integer code; there is no equation or
                // expression to read.
                java.lang.Integer userBendReliefType = (java.lang.Integer) userProfile.getValue(new System.Text.StringBuilder().Append(com.renvonix.design.SM.ISheetMetalProfileKeys.SHEET_METAL_PREFIX).Append("Bend Relief Type").ToString());
                if (userBendReliefType != null)
                {
                    val_bendReliefType = userBendReliefType;
                }
            }

            com.renvonix.parametrics.server.DoubleParameter parameter;
            // Thickness is added first, before the parameters whose default equations refer to its
            // name. Each created parameter is owned by this design and is given the user
            // expression worked out above, which may be null.
            parameter = parameterTable.newDistanceParameter(AD_THICKNESS_PARAMETER_STRING, eqn_thickness, val_thickness, true);
            parameter.setOwner(this.design);
            parameter.setUserExpression(userExpr_thickness);


            parameter = parameterTable.newDistanceParameter(AD_MINIMUM_BEND_RADIUS_STRING, eqn_minimumRadius, val_minimumRadius, true);
            parameter.setOwner(this.design);
            parameter.setUserExpression(userExpr_minimumRadius);

            parameter = parameterTable.newDistanceParameter(AD_GLOBAL_BEND_RADIUS_STRING, eqn_globalRadius, val_globalRadius, true);
            parameter.setOwner(this.design);
            parameter.setUserExpression(userExpr_globalRadius);


            parameter = parameterTable.newDistanceParameter(AD_BEND_RELIEF_WIDTH_STRING, eqn_reliefWidth, val_reliefWidth, true);
            parameter.setOwner(this.design);
            parameter.setUserExpression(userExpr_reliefWidth);


            parameter = parameterTable.newDistanceParameter(AD_BEND_RELIEF_DEPTH_STRING, eqn_reliefDepth, val_reliefDepth, true);
            parameter.setOwner(this.design);
            parameter.setUserExpression(userExpr_reliefDepth);


            // The K factor is created as a scale parameter, while the other five numeric settings
            // are distance parameters.
            parameter = parameterTable.newScaleParameter(AD_KFACTOR_STRING, eqn_KFactor, val_KFactor, true);
            parameter.setOwner(this.design);
            parameter.setUserExpression(userExpr_KFactor);

            com.renvonix.parametrics.server.IntegerParameter integerParameter;
            // The relief type is created with a null equation and no user expression is set on it.
            integerParameter = parameterTable.newIntegerParameter(AD_BEND_RELIEF_TYPE_STRING, null, val_bendReliefType, true);
            integerParameter.setOwner(this.design);

            // The table is evaluated once, only after all seven parameters have been added.
            parameterTable.evaluateAll(false);
        }
        
        /* (non-Javadoc)
        * @see com.renvonix.design.ISheetMetalAnchor#getThickness()
        */
        public virtual com.renvonix.parametrics.IDoubleParameter getThickness()
        {
            // The lookup is by localized name on every call. The cast assumes the table entry
            // under this name implements IDoubleParameter.
            return (com.renvonix.parametrics.IDoubleParameter)design.getParameterTable().findParameter(AD_THICKNESS_PARAMETER_STRING);
        }
        
        /* (non-Javadoc)
        * @see com.renvonix.design.ISheetMetalAnchor#getMinimumBendRadius()
        */
        public virtual com.renvonix.parametrics.IDoubleParameter getMinimumBendRadius()
        {
            return (com.renvonix.parametrics.IDoubleParameter)design.getParameterTable().findParameter(AD_MINIMUM_BEND_RADIUS_STRING);
        }

        /* (non-Javadoc)
        * @see com.renvonix.design.ISheetMetalAnchor#getGlobalBendRadius()
        */
        public virtual com.renvonix.parametrics.IDoubleParameter getGlobalBendRadius()
        {
            return (com.renvonix.parametrics.IDoubleParameter)design.getParameterTable().findParameter(AD_GLOBAL_BEND_RADIUS_STRING);
        }

        /* (non-Javadoc)
        * @see com.renvonix.design.ISheetMetalAnchor#getBendReliefWidth()
        */
        public virtual com.renvonix.parametrics.IDoubleParameter getBendReliefWidth()
        {
            return (com.renvonix.parametrics.IDoubleParameter)design.getParameterTable().findParameter(AD_BEND_RELIEF_WIDTH_STRING);
        }

        /* (non-Javadoc)
        * @see com.renvonix.design.ISheetMetalAnchor#getBendReliefDepth()
        */
        public virtual com.renvonix.parametrics.IDoubleParameter getBendReliefDepth()
        {
            return (com.renvonix.parametrics.IDoubleParameter)design.getParameterTable().findParameter(AD_BEND_RELIEF_DEPTH_STRING);
        }

        /* (non-Javadoc)
        * @see com.renvonix.design.ISheetMetalAnchor#getKFactor()
        */
        public virtual com.renvonix.parametrics.IDoubleParameter getKFactor()
        {
            return (com.renvonix.parametrics.IDoubleParameter)design.getParameterTable().findParameter(AD_KFACTOR_STRING);
        }

        /* (non-Javadoc)
        * @see com.renvonix.design.ISheetMetalAnchor#getBendReliefType()
        */
        public virtual com.renvonix.parametrics.IIntegerParameter getBendReliefType()
        {
            return (com.renvonix.parametrics.IIntegerParameter)design.getParameterTable().findParameter(AD_BEND_RELIEF_TYPE_STRING);
        }

        /// <summary> Utility method for providing access to all parameters.
        /// </summary>
        /// <returns> all parameters ({@link
        /// com.renvonix.parametrics.IParameter}) available from this instance.
        /// </returns>
        public virtual com.fenvovio.jgl.Sequence getAllParameters()
        {
            // Results are collected in a fixed order: thickness, minimum radius, global radius,
            // relief width, relief depth, K factor, relief type. Any getter that returns null is
            // skipped, so the sequence can hold anywhere from zero to seven entries.
            com.fenvovio.jgl.Array parameters = new com.fenvovio.jgl.Array();
            com.renvonix.parametrics.IParameter currentParameter = null;
            currentParameter = getThickness();
            if (currentParameter != null)
            {
                parameters.add(currentParameter);
            }
            currentParameter = getMinimumBendRadius();
            if (currentParameter != null)
            {
                parameters.add(currentParameter);
            }
            currentParameter = getGlobalBendRadius();
            if (currentParameter != null)
            {
                parameters.add(currentParameter);
            }
            currentParameter = getBendReliefWidth();
            if (currentParameter != null)
            {
                parameters.add(currentParameter);
            }
            currentParameter = getBendReliefDepth();
            if (currentParameter != null)
            {
                parameters.add(currentParameter);
            }
            currentParameter = getKFactor();
            if (currentParameter != null)
            {
                parameters.add(currentParameter);
            }
            currentParameter = getBendReliefType();
            if (currentParameter != null)
            {
                parameters.add(currentParameter);
            }
            return parameters;
        }
    }
}
