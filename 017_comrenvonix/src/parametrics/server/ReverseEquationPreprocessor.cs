namespace com.renvonix.parametrics.server
{
	using MeasurementFormat = com.renvonix.engineering.MeasurementFormat;
	using DelimiterSet = com.renvonix.engineering.DelimiterSet;
	using EngineeringWorkspace = com.renvonix.engineering.server.EngineeringWorkspace;
	
	
	/// <summary> An equation processor to handle reverse equations.
	/// using input expression terminology, this preprocessor is initialized
	/// with a measurement format (which specifies how to convert to and from
	/// display space), and a delimiter set (which specifies the valid tokens in
	/// the input expression).  Using these, it performs the following functions:
	/// 
	/// 1) Convert all unit-names to their model format
	/// 2) If the expression includes dimensionless numerals, append the standard
	///    units of the value it is being assigned to.
	/// 
	/// </summary>
	/// <version>  %I%, %G%
	/// </version>
	/// <since>    JDK1.0
	/// </since>
	public class ReverseEquationPreprocessor : EquationPreprocessor
	{
		
		public ReverseEquationPreprocessor(int parameterType, EngineeringWorkspace currentWorkspace, System.String inputExpression, MeasurementFormat measurementFormat, DelimiterSet inputSet) : base(parameterType, currentWorkspace, inputExpression, measurementFormat, inputSet)
		{
		}
		
		
		public override void  initializeStrings(System.String displayUnitString, MeasurementFormat measurementFormat, DelimiterSet inputSet)
		{
			// The display-form getter wraps each scale with a dimensionality token so the syntax
			// and dimensionality checks below can see linear or angular units; the local getter
			// yields the bare scale only.
			scaledUnitStringGetter = new ScaledUnitStringGetter(this, measurementFormat);
			IGetScaledUnitString reverseLocalScaledUnitStringGetter = new ReverseLocalScaledUnitStringGetter(this, measurementFormat);
			
			// Checks run on the user's raw expression, before unit completion, so errors refer to
			// what was typed rather than to appended units.
			System.String inputExpressionUnitForm = normalizedModelUnitForm(inputExpression, scaledUnitStringGetter, inputSet);
			checkSyntax(inputExpressionUnitForm);
			checkDimensionality(inputExpressionUnitForm, inputSet);
			
			// First completion appends the display units to bare numerals; the result is then
			// rewritten with bare scale factors and completed a second time.
			System.String unitCompletedString = unitCompletion(inputExpression, displayUnitString, inputSet);
			
			// now create a unit-name to model value string version of the UNIT-COMPLETED input expression.
			System.String standardUnitsInputExpression = normalizedModelUnitForm(unitCompletedString, reverseLocalScaledUnitStringGetter, inputSet);
			
			// now run the unit completion algorithm once more to cover the case where the user does not
			// preserve the units in that parameter reference
			System.String modifiedUnitCompletedString = unitCompletion(standardUnitsInputExpression, displayUnitString, inputSet);
			
			// Only the twice-completed form is kept; the intermediate strings are discarded.
			this.unitCompletedForm = modifiedUnitCompletedString;
		}
		
		//inner class
		public class ScaledUnitStringGetter : IGetScaledUnitString
		{
			private ReverseEquationPreprocessor preprocessor;
			public readonly MeasurementFormat measurementFormat;
			
			/// <summary>
			/// Returns "(scale*dimension)", choosing the angular token when the format uses angular
			/// units and the linear token otherwise.
			/// </summary>
			public virtual System.String scaledUnitString(System.String unitString)
			{
				System.String theScale = preprocessor.getScaleForUnitString(unitString, measurementFormat);
				System.String returnValue;
				if (measurementFormat.isAngularUnits())
				{
					returnValue = new System.Text.StringBuilder().Append("(").Append(theScale).Append("*").Append(EquationPreprocessor.ANGULAR_DIMENSIONALITY).Append(")").ToString();
				}
				else
				{
					returnValue = new System.Text.StringBuilder().Append("(").Append(theScale).Append("*").Append(EquationPreprocessor.LINEAR_DIMENSIONALITY).Append(")").ToString();
				}
				return returnValue;
			}
			
			public ScaledUnitStringGetter(ReverseEquationPreprocessor preprocessor, MeasurementFormat measurementFormat)
			{
				this.preprocessor = preprocessor;
				this.measurementFormat = measurementFormat;
			}
		}
		
		//inner class
		public class ReverseLocalScaledUnitStringGetter : IGetScaledUnitString
		{
			private ReverseEquationPreprocessor preprocessor;
			public readonly MeasurementFormat measurementFormat;
			
			/// <summary>
			/// Returns the scale factor alone, with no dimensionality token, for use after the
			/// checks have passed.
			/// </summary>
			public virtual System.String scaledUnitString(System.String unitString)
			{
				return preprocessor.getScaleForUnitString(unitString, measurementFormat);
			}
			
			public ReverseLocalScaledUnitStringGetter(ReverseEquationPreprocessor preprocessor, MeasurementFormat measurementFormat)
			{
				this.preprocessor = preprocessor;
				this.measurementFormat = measurementFormat;
			}
		}
		
		// method
		public override System.String getScaleForUnitString(System.String unitString, MeasurementFormat measurementFormat)
		{
			// The result is the format's physical-to-display factor divided by the unit's
			// model-to-final factor; for example 2.0 over 0.5 gives the string "4.0".
			int localUnitsOfMeasurementFormat = measurementFormat.getUnits();
			int aIndex = DelimiterSet.getInternalUnitIndex(unitString);
			double modelToFinalUnitsConversionFactor = DelimiterSet.getConversionFactor(aIndex, localUnitsOfMeasurementFormat);
			double physicalToDisplayUnitConversionFactor = measurementFormat.getPhysicalToDisplayUnitConversionFactor();
			
			// A zero conversion factor yields "Infinity" or "NaN" rather than an exception, since
			// this is double division.
			System.String returnValue = java.lang.Double.toString(physicalToDisplayUnitConversionFactor / modelToFinalUnitsConversionFactor);
			
			return returnValue;
		}
	}
}
