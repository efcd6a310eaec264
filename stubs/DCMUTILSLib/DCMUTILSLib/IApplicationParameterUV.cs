// Stand-in for the DCM solver's COM interop library (DCMUTILSLib), written for this project: the solver's callback to a parameter of the 2D application.
namespace DCMUTILSLib
{
	public interface IApplicationParameterUV
	{
		int getReference();
		void setReference(int hReference);
		void setStatus(int oldStatus, int newStatus);
	}
}
