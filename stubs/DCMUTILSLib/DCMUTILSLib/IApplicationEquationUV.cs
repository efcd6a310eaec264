// Stand-in for the DCM solver's COM interop library (DCMUTILSLib), written for this project: the solver's callback to an equation of the 2D application.
namespace DCMUTILSLib
{
	public interface IApplicationEquationUV
	{
		double getEquationCoefficient(int variableReference);
		double getEquationConstantTerm();
		double getEquationDerivativeValue(int variableReference);
		double getEquationResidual();
		bool getInequalityMaximum(out double maximum);
		bool getInequalityMinimum(out double minimum);
		int getReference();
		int getStatus();
		int getType();
		void setReference(int hReference);
		void setStatus(int oldStatus, int newStatus);
	}
}
