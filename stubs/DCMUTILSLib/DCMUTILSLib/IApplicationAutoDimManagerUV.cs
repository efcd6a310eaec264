// Stand-in for the DCM solver's COM interop library (DCMUTILSLib), written for this project: the solver's callback to the application's automatic dimensioning of a 2D sketch.
namespace DCMUTILSLib
{
	public interface IApplicationAutoDimManagerUV
	{
		void createAutoDimension(int type, double value, IApplicationGeometryUV geometry1, IApplicationGeometryUV geometry2, bool hasHelpPoint1, double helpPoint1U, double helpPoint1V, bool hasHelpPoint2, double helpPoint2U, double helpPoint2V, double helpParameter1, double helpParameter2);
		double getAutoDimensionWeight(int type, double value, IApplicationGeometryUV geometry1, IApplicationGeometryUV geometry2, bool hasHelpPoint1, double helpPoint1U, double helpPoint1V, bool hasHelpPoint2, double helpPoint2U, double helpPoint2V, double helpParameter1, double helpParameter2);
		bool getAbortStatus();
	}
}
