/*
 * Parameter whose value is a java.lang.Integer. It accepts only Integer values and turns each
 * solver result back into an Integer. Because its type is INTEGER, Parameter.getVariable creates
 * an integer solver variable for it.
 */
namespace com.renvonix.parametrics.server
{
	public sealed class IntegerParameter : com.renvonix.parametrics.server.Parameter, com.renvonix.parametrics.IIntegerParameter, com.renvonix.parametrics.IParametricsConstants
	{
		public IntegerParameter(com.renvonix.parametrics.server.ParameterTable table, string name, string equation, java.lang.Integer value)
			: base(table, name, equation, value, com.renvonix.parametrics.IParameter.INTEGER)
		{
		}
		
		public IntegerParameter(com.renvonix.parametrics.server.ParameterTable table, string name, string equation, java.lang.Integer value, string expressionEnteredByUser)
			: base(table, name, equation, value, expressionEnteredByUser, com.renvonix.parametrics.IParameter.INTEGER)
		{
		}
		
		public override double getDoubleValue()
		{
			var tempDIF = (double) (getInteger().doubleValue());
			return (double) tempDIF;
		}
		
		public com.renvonix.parametrics.server.IntegerParameter copy()
		{
			// The copy carries only the value: it has no table, name, equation, GUID or owner, and
			// it holds the same Integer object.
			return new com.renvonix.parametrics.server.IntegerParameter(null, null, null, getInteger());
		}
		
		public java.lang.Integer getInteger()
		{
			var tempCast110 = (java.lang.Integer) (getValue());
			return tempCast110;
		}
		
		
		public override double asDoubleValue()
		{
			var tempDIF = (double) (getInteger().intValue());
			return (double) tempDIF;
		}
		
		public override object getEquationResult(double result)
		{
			// Solver doubles are narrowed to int through doubleToInt before boxing.
			return new java.lang.Integer(unchecked(com.ms.vjsharp.util.Utilities.doubleToInt(result)));
		}

		public override bool isValueValid(object value)
		{
			// Any value that is not a java.lang.Integer is rejected, so setValue ignores it.
			return value is java.lang.Integer;
		}
	}
}
