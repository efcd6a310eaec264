// Stand-in for the DCM solver's COM interop library (DCMUTILSLib), written for this project: the solver's callback to a dimension of the 3D application.
namespace DCMUTILSLib
{
	public interface IApplicationDimensionXYZ
	{
		int getAlignment();
		int getAngleAxis();
		int getHalfSpace(int geometryReference);
		int getHelpParameter(int geometryReference, out double param);
		int getHelpPoint(int geometryReference, out double x, out double y, out double z);
		int getOrientation();
		int getReference();
		int getType();
		double getValue();
		void setHelpParameter(int geometryReference, double param);
		void setHelpPoint(int geometryReference, double x, double y, double z);
		void setReference(int hReference);
		void setStatus(int oldStatus, int newStatus);
		void setValue(double newValue);
	}
}
