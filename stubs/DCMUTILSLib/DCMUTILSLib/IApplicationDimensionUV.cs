// Stand-in for the DCM solver's COM interop library (DCMUTILSLib), written for this project: the solver's callback to a dimension of the 2D application.
namespace DCMUTILSLib
{
	public interface IApplicationDimensionUV
	{
		int getBoundedEnd();
		int getBoundedStart();
		int getDirected(out double u, out double v, out int geometryReference);
		int getHelpParameter(int geometryReference, out double param);
		int getHelpPoint(int geometryReference, out double u, out double v);
		int getReference();
		int getType();
		double getValue();
		void setHelpParameter(int geometryReference, double param);
		void setHelpPoint(int geometryReference, double u, double v);
		void setReference(int hReference);
		void setStatus(int oldStatus, int newStatus);
		void setValue(double newValue);
	}
}
