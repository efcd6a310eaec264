// Stand-in for the DCM solver's COM interop library (DCMUTILSLib), written for this project: the solver's callback to a geometry of the 3D application.
namespace DCMUTILSLib
{
	public interface IApplicationGeometryXYZ
	{
		void getBasePoint(out double pX, out double pY, out double pZ);
		void getCircleAxis(out double pX, out double pY, out double pZ);
		void getCircleCenter(out double pX, out double pY, out double pZ);
		double getCircleRadius();
		void getConeData(out double pX, out double pY, out double pZ, out double aX, out double aY, out double aZ, out double r, out double s, out double c);
		void getCylinderAxis(out double pX, out double pY, out double pZ);
		void getCylinderCenter(out double pX, out double pY, out double pZ);
		double getCylinderRadius();
		int getDOF();
		void getEllipseData(out double pX, out double pY, out double pZ, out double aX, out double aY, out double aZ, out double major_RadiusX, out double major_RadiusY, out double major_RadiusZ, out double majorRadius, out double minorRadius);
		void getLineDirection(out double pX, out double pY, out double pZ);
		void getPlaneNormal(out double pX, out double pY, out double pZ);
		void getPlanePoint(out double pX, out double pY, out double pZ);
		void getPointPoint(out double pX, out double pY, out double pZ);
		int getReference();
		void getSphereCenter(out double pX, out double pY, out double pZ);
		double getSphereRadius();
		void getToroidData(out double pX, out double pY, out double pZ, out double aX, out double aY, out double aZ, out double majorRadius, out double minorRadius, out int torusType);
		int getType();
		void setCircleRadius(double radius);
		void setCylinderRadius(double radius);
		void setNewUnderdefinedStatus(int oldStatus, int newStatus);
		void setReference(int hReference);
		void setSphereRadius(double radius);
		void setSplineGeometryChanged();
		void setSplineStatusChanged();
		void setStatus(int oldStatus, int newStatus);
		void setUpdateSpline(int dataMask);
		void transform(double m00, double m01, double m02, double m03, double m10, double m11, double m12, double m13, double m20, double m21, double m22, double m23, double m30, double m31, double m32, double m33);
	}
}
