namespace com.renvonix.dcm
{
	using LinearEquationTerm = com.renvonix.constraint.server.LinearEquationTerm;
	using ApplicationContext = com.renvonix.utils.ApplicationContext;
	using IApplicationEquationUV = DCMUTILSLib.IApplicationEquationUV;
	using IApplicationVariableUV = DCMUTILSLib.IApplicationVariableUV;
	using Sequence = com.fenvovio.jgl.Sequence;
	using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
	using Array = com.fenvovio.jgl.Array;

	/// <summary>
	/// Handle a linear equation in terms of <seealso cref="ApplicationVariableUV"/>.
	/// The constructor updates our equation to represent all the 
	/// variables involved in the equation.
	/// </summary>
	public class ApplicationLinearEquationUV : ApplicationEquationUV
	{
		/// <summary>
		/// Construct this equation for the equation solver.
		/// </summary>
		/// <param name="context">  the <seealso cref="DimensionSystemAdapterUV"/> that this was created in </param>
		/// <param name="terms">    a list of <seealso cref="LinearEquationTerm"/>.
		/// </param>
		public ApplicationLinearEquationUV(DimensionSystemAdapterUV context, Sequence terms,
											  double constant) : base(context, 0, terms, constant)
		{
            // Each term is sent to the solver with the coefficient of the variable registered for
            // this equation.
            ForwardIterator iter = terms.start();
			while (!iter.atEnd())
			{
				LinearEquationTerm curTerm = (LinearEquationTerm) iter.nextElement();
				ApplicationVariableUV curVar = (ApplicationVariableUV)curTerm.getVariable();
				double coefficient = curTerm.getCoefficient();
                // nextElement() moves the iterator forward, so the loop needs no separate advance
                // call.
                getSystem().addVariableToLinearEquation(coefficient, COMCallbackWrappers.dcm.ApplicationEquationUVCallback.newInstance(this), addVariable(curVar, coefficient));
			}
		}
	}
}
