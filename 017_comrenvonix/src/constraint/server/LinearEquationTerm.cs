using com.renvonix.constraint.server;


namespace com.renvonix.constraint.server
{
	/// <summary> Linear term helper class for internal use.  Consists a coefficient/variable pair.  
	/// 
	/// </summary>
	public sealed class LinearEquationTerm:EquationTerm
	{
		
		
		private double coefficient;
		
		/// <summary>
		/// The coefficient is stored as given, so zero or negative values are kept unchanged.
		/// </summary>
		public LinearEquationTerm(com.renvonix.constraint.server.Variable variable, double coefficient):base(variable)
		{
			
			this.coefficient = coefficient;
		}
		
		public double getCoefficient()
		{
			return coefficient;
		}
	}
}
