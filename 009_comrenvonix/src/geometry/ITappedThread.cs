/*
 * Gives a tapped thread's length, major, minor, pitch and tap-drill diameters and an internal
 * flag, and takes a conversion factor named for millimetres to model units.
 */
namespace com.renvonix.geometry
{
	[ComExtensions.JavaInterface]
	public interface ITappedThread
	{
		double getThreadLength();

		double getMajorDiameter();

		double getMajorDiameterInModelUnits();

		double getMinorDiameterInModelUnits();

		double getMinorDiameter();

		double getPitchDiameter();

		double getTapDrillDiameter();

		bool isInternal();

		void setModelUnitsConversionFactor(double mmToModelUnits);
	}
}
