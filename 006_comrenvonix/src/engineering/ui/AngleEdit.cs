namespace com.renvonix.engineering.ui
{
	using System;
using System.Windows.Forms;

	using com.renvonix;
	using com.renvonix.automation;
	using com.renvonix.engineering;
	using com.renvonix.engineering.app;
	using com.renvonix.engineering.client;
	using com.renvonix.geometry;
	using com.renvonix.ui.directX;
	using com.renvonix.utils;

	using com.ms.vjsharp.cor;
	using com.ms.wfc.core;
	/// <summary>
	/// <p>Top-level class to edit/display an angle.</p>
	/// <p>see {@link com.renvonix.engineering.ui.MeasurementEdit}</p>
	/// </summary>
	public class AngleEdit : MeasurementEdit
	{
		private double spinnerIncrement;
		/// <summary>
		/// Never returns null: a value that is not an AngleUV is replaced by AngleUV.ZERO first, so
		/// reading the angle can change the stored value.
		/// </summary>
		public virtual AngleUV getAngle()
		{
			if (! (getValue() is AngleUV))
			{
				setAngle(AngleUV.ZERO);
			}
			return (AngleUV)(getValue());
		}
		/// <summary>
		/// Reports the angle in radians, or 0 when no AngleUV is held; unlike getAngle this does
		/// not reset the stored value.
		/// </summary>
		public override double getDoubleValue()
		{
			object tempObj = getValue();
			if (! (tempObj is AngleUV))
			{
				return 0;
			}
			AngleUV av = (AngleUV)(getValue());
			return av.getRadians();
		}
		[JavaFlags(4)]
		public override MeasurementParser getParser(IParserProvider parserProvider)
		{
			// With no provider the failsafe parser is used, so callers always get a parser back.
			if (parserProvider == null)
			{
				return FAILSAFE_PARSER;
			}
			else
			{
				return parserProvider.getAngleParser();
			}
		}
		/// <param name="inputText">
		/// a string to be converted to a Java representation of a number type with double precision
		/// </param>
		/// <param name="inputMeasurement">
		/// the metadata describing the representation of the string as a measurement.
		///       For example, this defines the <tt>MeasurementFormat</tt> of the String.
		/// </param>
		/// <param name="inputParser">
		/// An instantiation of a class which extends MeasurementParser.  This knows how to capture the string
		///       into an InternalStateContainer, convert the requested representation to a physical type,
		///       and finally convert it to a double.
		/// </param>
		/// <returns> the double value of the input string, after being converted to a double, or null if invalid input
		/// </returns>
		public override java.lang.Double getParsedValue(string inputText, Measurement inputMeasurement, MeasurementParser inputParser)
		{
			MeasurementFormat z_measurementFormat = inputMeasurement.getFormat();
			double conversionFactor = z_measurementFormat.getPhysicalToDisplayUnitConversionFactor();
			// The parser must be given the text and format before isInputStringValid or
			// getOutputValue are read.
			inputParser.setInputString(inputText, z_measurementFormat);
			double z_angleValue;
			java.lang.Double rtnValue;
			if (inputParser.isInputStringValid() == true)
			{
				z_angleValue = inputParser.getOutputValue();
				rtnValue = new java.lang.Double(z_angleValue);
			}
			else
			{
				// Invalid text gives null rather than a number, so callers must check before
				// unboxing.
				rtnValue = null;
			}
			return rtnValue;
		}
		public virtual void setAngle(AngleUV value)
		{
			setValue(value);
		}
		/// <summary>
		/// Retrieve the current increment between values accessible by spinner.
		/// Since this ends up the lowest increment, we also use this value to
		/// help determine the number of decimals places to display.
		/// </summary>
		/// <returns> a double representing the spinner incrment used on this control. </returns>
		public override double getSpinnerIncrement()
		{
			// A positive increment is cached; the constructor's -1 and any value at or below zero
			// mean not yet computed.
			if (spinnerIncrement > 0.0d)
			{
				return spinnerIncrement;
			}
			IParserProvider parserProvider = getParserProvider();
			// Without an EngineeringContext the sentinel stays in place and is returned as is, so
			// callers may see -1.
			if (parserProvider is EngineeringContext)
			{
				EngineeringContext engContext = (EngineeringContext) parserProvider;
				if (engContext != null)
				{
					UnitOptions unitOptions = engContext.getUnitOptions();
					spinnerIncrement = unitOptions.getDefaultAngleIncrement();
					// Only for angle unit key 3 is the default increment passed through
					// convertConstantTermsToModelUnits before it is cached.
					if (unitOptions.getCurrentAngleUnits() == 3)
					{
                        spinnerIncrement = java.lang.Double.valueOf(convertConstantTermsToModelUnits(com.ms.vjsharp.lang.StringImpl.valueOf(spinnerIncrement))).doubleValue();
					}
				}
			}
			return spinnerIncrement;
		}
		public virtual void setSpinnerIncrement(double spinnerIncrement)
		{
			this.spinnerIncrement = spinnerIncrement;
		}
		public override void setValue(double inputValue)
		{
			// The double is taken as radians, matching what getDoubleValue returns.
			base.setValue(AngleUV.fromRadians(inputValue));
		}
		public override bool isChangedValueValid()
		{
			// Values are checked only when negatives or zero are disallowed; with both allowed
			// every value passes.
			if (getAllowNegativeValues() == false || getAllowZeroValues() == false)
			{
				double doubleValue = getDoubleValue();
				// A missing angle reads as 0 here, so it fails when zero values are disallowed.
				if (doubleValue < 0.0d && getAllowNegativeValues() == false)
				{
					return false;
				}
				if (doubleValue == 0.0d && getAllowZeroValues() == false)
				{
					return false;
				}
			}
			return true;
		}
		public AngleEdit()
		{
			// Negative marks the increment as unset so getSpinnerIncrement derives it on first
			// use.
			this.spinnerIncrement = - 1.0d;
		}
		[JavaFlags(4)]
		public override string convertConstantTermsToModelUnits(string inputString)
		{
			MeasurementFormat mf = getMeasurementFormat();
			double conversionFactor = 1.0d;
			int curUnitKey = getParser().getFactory().getCurrentUnits();
			// For unit keys 0, 1 and 2 the constant terms are scaled by the radians factor of the
			// default delimiter set; any other key uses 1.
			if (curUnitKey == 0 || curUnitKey == 1 || curUnitKey == 2)
			{
				conversionFactor = AngleDelimiterSet.DEFAULT_SET.getConversionFactor(DelimiterSet.RADIANS_STRING);
			}
			else
			{
				conversionFactor = 1.0d;
			}
			string returnString = MeasurementParser.convertToModelUnits(inputString, getParser(), mf, conversionFactor);
			if (returnString == null)
			{
				// If conversion fails the text is returned unchanged rather than null.
				return inputString;
			}
			return returnString;
		}

		/// <summary>
		/// <p>
		/// Metadata used by the JavaPlugin bean context
		/// compiler to generate a BeanInfo class at compile time.
		/// </p>.
		/// <p>
		/// It is brittle, as it makes the assumption, that, after
		/// inheritance, the property only appears in <i>one</i> place.
		/// That is, no PropertyInfo will need to be removed or modified
		/// due to the addition of a new <tt>getXxx()</tt> and/or
		/// <tt>setXxx()</tt> method.
		/// </p>
		/// </summary>
		[JavaFlags(41)]
		new public class ClassInfo : MeasurementEdit.ClassInfo
		{
			public new static readonly PropertyInfo angle = new PropertyInfo(java.lang.Class.FromType(typeof(AngleEdit)), "angle", java.lang.Class.FromType(typeof(AngleUV)));
			public new static readonly PropertyInfo spinnerIncrement = new PropertyInfo(java.lang.Class.FromType(typeof(AngleEdit)), "spinnerIncrement", java.lang.Class.FromType(typeof(double)));
			/// <summary>
			/// The base properties are added first, then angle and spinnerIncrement.
			/// </summary>
			public override void getProperties(IProperties props)
			{
				base.getProperties(props);
				props.@add(angle);
				props.@add(spinnerIncrement);
			}
		}
	}
}
