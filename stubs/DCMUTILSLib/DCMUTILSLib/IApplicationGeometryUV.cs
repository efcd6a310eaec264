// Stand-in for the DCM solver's COM interop library (DCMUTILSLib), written for this project: the solver's callback to a geometry of the 2D application.
namespace DCMUTILSLib
{
	public interface IApplicationGeometryUV
	{
		void getBasePoint(out double pU, out double pV);
		void getCircleCenter(out double pU, out double pV);
		double getCircleRadius();
		int getDOF();
		void getEllipseCenter(out double u, out double v);
		void getEllipseDirection(out double u, out double v);
		double getEllipseMajorRadius();
		double getEllipseMinorRadius();
		void getLineDirection(out double pU, out double pV);
		void getOffsetDistance(int parentReference, out double distance);
		void getOffsetOrientation(int parentReference, out int orientation);
		void getParametricDirection(out double u, out double v);
		void getParametricDisconData(int dconindex, int size, out double t, out double u, out double v, out double u1, out double v1, out double u2, out double v2);
		void getParametricLimits(out double upper, out double lower);
		void getParametricNDiscon(out int ncondis);
		void getParametricPeriod(out double period);
		void getPointPoint(out double pU, out double pV);
		int getReference();
		int getStatus();
		int getType();
		void parametricEvaluator(double t, out double u, out double v, out double u1, out double v1, out double u2, out double v2);
		void parametricRegenerate();
		void setCircleRadius(double radius);
		void setEllipseMajorRadius(double majorRadius);
		void setEllipseMinorRadius(double minorRadius);
		void setNewUnderdefinedStatus(int oldStatus, int newStatus);
		void setReference(int hReference);
		void setSplineGeometryChanged();
		void setSplineStatusChanged();
		void setStatus(int oldStatus, int newStatus);
		void setUpdateSpline(int dataMask);
		void transform(double m00, double m01, double m10, double m11, double m20, double m21);
		void updateOffsetData(int parentReference, int side, double distance, int mask);
	}
}
