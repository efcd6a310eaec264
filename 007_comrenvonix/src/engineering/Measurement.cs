#region

using System;
using com.renvonix.parametrics;
using com.renvonix.utils;
using java.lang;

#endregion

namespace com.renvonix.engineering
{
    /// <summary> The measurement class. This class is a basic file for a measured object.
    /// 
    /// </summary>
    [Serializable]
    public class Measurement
    {
        /// <summary>
        /// The line string and the displayable equation are caches. Every setter that changes the
        /// value, parameter, format or tolerance clears them.
        /// </summary>
        private String displayableEquation;
        private MeasurementFormat format;
        private bool dimensionFormatOverridden;
        private bool isDimensionValueOverriden;
        private String lineString;
        private String overrideString;
        private double value;

        private IParameter parameter;
        private Tolerance tolerance;

        #region >>>constructors<<<

        /// <summary>
        /// A measurement carries either a fixed value or a parameter; setValue and setParameter
        /// each clear the other.
        /// </summary>
        public Measurement(double value, MeasurementFormat format)
            : this(value, format, null)
        {
        }

        public Measurement(double value, MeasurementFormat format, Tolerance tolerance)
        {
            // A flag to indicate if the format of the dimension has been overridden
            // by a dimension property change.
            displayableEquation = null;
            dimensionFormatOverridden = false;
            // A flag to indicate if the value of the dimension has been overridden
            // by a dimension property change.
            isDimensionValueOverriden = false;
            this.value = value;
            this.format = format;
            this.tolerance = tolerance;
        }

        public Measurement(IParameter parameter, MeasurementFormat format)
        {
            displayableEquation = null;
            dimensionFormatOverridden = false;
            isDimensionValueOverriden = false;
            this.parameter = parameter;
            this.format = format;
            displayableEquation = null; //this is needed to generate after all variables are set
        }

        public virtual Measurement copy()
        {
            // The copy takes a copy of the format but shares the tolerance object. It is built
            // from the cached value, so a parameter, override string or override flags are not
            // carried over.
            Measurement copiedMeasurement = new Measurement(value, format.copy());
            copiedMeasurement.setTolerance(tolerance);
            return copiedMeasurement;
        }

        #endregion >>>constructors<<<


        #region >>>operations<<<

        /// <summary>
        /// Old implementation of equations in the dimension Strings
        /// </summary>
        public virtual String getDisplayString(bool showUnits)
        {
            String returnVal;

            // The override string is shown only while the override flag is also set.
            if ((overrideString != null) && getIsDimValueOverridden())
            {
                returnVal = overrideString;
            }
            else
            {
                returnVal = getLineString(showUnits, false);
            }
            return returnVal;
        }

        public virtual String getDisplayableEquation(IParameter inputParameter)
        {
            // Once built, the equation is returned even when a different parameter is passed in.
            if (displayableEquation != null)
            {
                return displayableEquation;
            }
            buildDisplayableEquation(false, inputParameter);
            return displayableEquation;
        }

        /// <summary> Get the edit string for this measurement.
        /// </summary>
        /// <returns> The edit string.
        /// </returns>
        public virtual String getEditString()
        {
            return getEditString(true);
        }

        /// <summary> Get the edit string for this measurement.
        /// </summary>
        /// <param name="showUnits">indicates if unit are to be shown or note
        /// </param>
        /// <returns> The edit string.
        /// </returns>
        /// 
        public virtual String getEditString(bool showUnits)
        {
            // When lineString is already cached, showUnits has no effect; the cached string is
            // returned as built.
            if (lineString == null)
            {
                buildLineString(showUnits);
            }

            //Check for and remove the prefix.  The editors that call this method
            //will handle editing the prefix variable.
            String result = lineString;
            String prefix = format.getPrefixString();
            // Only a leading prefix is stripped. For example, prefix "R" turns "R12.5" into
            // "12.5".
            int prefixIndex = prefix.Length;

            if (result.StartsWith(prefix, StringComparison.Ordinal))
            {
                result = result.Substring(prefixIndex);
            }

            return result;
        }

        public virtual String getEditStringWithOutUnits()
        {
            // This uses the same cache as getLineString, so an earlier string built with units may
            // be returned.
            if (lineString == null)
            {
                buildLineStringWithoutUnits();
            }

            //Check for and remove the prefix.  The editors that call this method
            //will handle editing the prefix variable.
            String result = lineString;
            String prefix = format.getPrefixString();
            int prefixIndex = prefix.Length;

            if (result.StartsWith(prefix, StringComparison.Ordinal))
            {
                result = result.Substring(prefixIndex);
            }

            return result;
        }

        /**
         * Gets the format of this Measurement.
         * @return MeasurementFormat The format for this measurement.
         */

        public virtual MeasurementFormat getFormat()
        {
            return format;
        }

        /// <summary> Boolean value to indicate if the dimension value is overriden by
        /// a change in model properties.
        /// </summary>
        /// <returns> True if the dimension is overriden.
        /// </returns>
        public virtual bool getIsDimValueOverridden()
        {
            return isDimensionValueOverriden;
        }

        /** returns the measurement as Dimension Line, without tolerance
         * @return String the measurementString
         */

        /// <summary> Get the String that represents the measurement without units.
        /// </summary>
        /// <returns> The dimension line string.
        /// </returns>
        public virtual String getLineString()
        {
            return getLineString(false, false);
        }

        public virtual String getLineString(bool showUnits)
        {
            return getLineString(showUnits, false);
        }

        public virtual String getLineString(bool showUnits, bool hasTolerance)
        {
            if (lineString == null)
            {
                buildLineString(showUnits, hasTolerance);
            }
            return lineString;
        }

        public virtual String getMeasurementString(bool showUnits)
        {
            if (lineString == null)
            {
                buildLineString(showUnits, false);
            }
            return lineString;
        }

        public virtual String getOverrideString()
        {
            return overrideString;
        }

        /// <summary>
        /// The value a limit is drawn from: the override string parsed and converted back from display
        /// units, or the measured value when it is not overridden or its text is not a number.
        /// </summary>
        internal double getCorrectedValue(MeasurementFormat format)
        {
            if (!getIsDimValueOverridden())
                return getValue();
            try
            {
                return java.lang.Double.valueOf(getOverrideString()).doubleValue() / format.getPhysicalToDisplayUnitConversionFactor();
            }
            catch (java.lang.NumberFormatException)
            {
                return getValue();
            }
        }

        public virtual IParameter getParameter()
        {
            return parameter;
        }

        public virtual Tolerance getTolerance()
        {
            return tolerance;
        }

        /// <summary>Get the numeric value of a measurement... the actual number of the numeric
        /// portion.
        ///
        /// 
        /// </summary>
        /// <returns> The numeric value.
        /// </returns>
        public virtual double getValue()
        {
            return value;
        }

        public virtual bool isDimensionFormatOverridden()
        {
            return dimensionFormatOverridden;
        }

        public virtual void setDimensionFormatOverriden(bool @override)
        {
            dimensionFormatOverridden = @override;
        }

        /// <summary> Set the format of this measurement.
        /// 
        /// </summary>
        /// <param name="format">- The new measurement format.
        /// </param>
        public virtual void setFormat(MeasurementFormat format)
        {
            this.format = format;
            lineString = null;
            displayableEquation = null;
        }

        public virtual void setIsDimValueOverridden(bool @override)
        {
            isDimensionValueOverriden = @override;
        }

        public virtual void setOverrideString(String overrideString)
        {
            this.overrideString = overrideString;
        }

        public virtual void setParameter(IParameter parameter)
        {
            this.parameter = parameter;
            // The value is zeroed here and read back from the parameter the next time the line
            // string is built.
            value = 0.0;
            lineString = null; // have to regenerate the lineString now.
            displayableEquation = null;
        }

        public virtual void setTolerance(Tolerance tolerance)
        {
            this.tolerance = tolerance;
            lineString = null;
            displayableEquation = null;
        }

        /// <summary>Set the numeric value of the measurement. Setting a new value will
        /// overwrite the previous parameter.
        /// </summary>
        /// <param name="value">- The new numeric value.
        /// </param>
        /// <returns> None.
        /// </returns>
        public virtual void setValue(double value)
        {
            this.value = value;
            parameter = null; // set parameter to null since we are setting a new value
            lineString = null; // have to regenerate the lineString now.
            displayableEquation = null;
        }

        #endregion >>>operations<<<

        #region >>>helper methods<<<

        private void buildDisplayableEquation(bool supressUnits, IParameter inputParameter)
        {
            if ((inputParameter != null) && (inputParameter.getEquation() != null) && (format != null))
            {
                try
                {
                    //user expression will be the same but a bit more user friendly
                    displayableEquation = inputParameter.getUserExpression();
                }
                catch (System.Exception e)
                {
                    displayableEquation = null;
                }
            }
        }

        private void buildLineString(bool showUnits)
        {
            buildLineString(showUnits, false);
        }

        private void buildLineString(bool showUnits, bool hasTolerance)
        {
            const bool TRUE = true;

            if (parameter != null)
            {
                // A parameter always supplies the value when the string is built, overwriting the
                // stored value.
                value = parameter.getDoubleValue();
            }
            String primaryUnit = format.getPrimaryUnitString();
            String secondaryUnit = format.getSecondaryUnitString();
            bool isPrimaryUnitFoot;
            if (primaryUnit != null && secondaryUnit != null)
            {
                // Feet-and-inches formats and angular formats never get the units flag set.
                if (primaryUnit.Equals("'") && secondaryUnit.Equals("\""))
                {
                    isPrimaryUnitFoot = true;
                }
                else
                {
                    isPrimaryUnitFoot = false;
                }
            }
            else
            {
                isPrimaryUnitFoot = false;
            }
            //Check the format and enable unit display.
            int isEngineeringUnits = isEnglishMode(format.getUnits()) ? 1 : 0;
            // The flag passed is the inverse of showUnits (showUnits XOR true).
            lineString = FormattedStringBuilder.getFormattedString(format, isEngineeringUnits, !isPrimaryUnitFoot && !format.isAngularUnits() ? showUnits ^ TRUE : false, hasTolerance, value);
        }

        private void buildLineStringWithoutUnits()
        {
            if (parameter != null)
            {
                value = parameter.getDoubleValue();
            }
            if (format == null)
            {
                // A null format is replaced by a default format, so this path works without a
                // format.
                format = new MeasurementFormat();
            }
            //Check the format and enable unit display.
            int isEngineeringUnits = isEnglishMode(format.getUnits()) ? 1 : 0;
            lineString = FormattedStringBuilder.getFormattedString(format, isEngineeringUnits, true, true, value);
        }

        private bool isEnglishMode(int distanceUnit)
        {
            // English mode is true only for codes 3–5, 203–208 and 215–217; every other code,
            // unknown ones included, counts as non-English.
            switch (distanceUnit)
            {
               case 0:
               case 1:
               case 2:
                  return false;

               case 3:
               case 4:
               case 5:
                  return true;

               case 200:
               case 201:
               case 202:
               case 209:
               case 210:
               case 211:
               case 212:
               case 213:
               case 214:
                  return false;

               case 203:
               case 204:
               case 205:
               case 206:
               case 207:
               case 208:
               case 215:
               case 216:
               case 217:
                  return true;

               default:
                  return false;
            }
        }

        #endregion >>>helper methods<<<

        public virtual void debugDump(String prefixString)
        {
            if (prefixString == null)
            {
                // A null prefix is treated as empty.
                prefixString = "";
            }

            java.lang.System.@out.println(prefixString + ApplicationContext.getShortClassNameAndHash(this));
            prefixString += "   ";
            java.lang.System.@out.println(prefixString + "isDimensionFormatOverridden = " + dimensionFormatOverridden);
            java.lang.System.@out.println(prefixString + "isDimensionValueOverriden   = " + isDimensionValueOverriden);
            java.lang.System.@out.println(prefixString + "lineString                  -->" + lineString + "<--");
            java.lang.System.@out.println(prefixString + "overrideString              -->" + overrideString + "<--");
            java.lang.System.@out.println(prefixString + "value                       = " + ApplicationContext.formatNumber(value, 6, 12));
            java.lang.System.@out.println(prefixString + "tolerance:");
            java.lang.System.@out.println(prefixString + "----------");
            tolerance.debugDump(prefixString + "   ");
            java.lang.System.@out.println(prefixString + "format:");
            java.lang.System.@out.println(prefixString + "-------");
            format.debugDump(prefixString + "   ");
        }
    }
}
