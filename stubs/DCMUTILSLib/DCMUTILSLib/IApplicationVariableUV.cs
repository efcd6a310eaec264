// Stand-in for the DCM solver's COM interop library (DCMUTILSLib), written for this project: the solver's callback to a variable of the 2D application.
namespace DCMUTILSLib
{
	public interface IApplicationVariableUV
	{
		int getReference();
		void setReference(int reference);
		int getVariableStartSign();
		double getStartValue();
		void setNewValue(double currentValue);
		void setStatus(int oldStatus, int newStatus);
	}
}
