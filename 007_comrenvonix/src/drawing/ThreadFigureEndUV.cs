/*
 * Draws a thread end as one line through the end of the locator centerline, perpendicular to it
 * and one major diameter long. For example, with an end at (10,0) on a horizontal axis and a major
 * diameter of 8, the line runs between (10,4) and (10,-4). The constructor stores the diameter and
 * builds the figure; generateFigure clears the figure before redrawing.
 */
using com.renvonix.geometry;
using com.renvonix.drawing;

namespace com.renvonix.drawing
{
	public class ThreadFigureEndUV : ThreadFigureUV
{
	double majorDiameter;

	public ThreadFigureEndUV(LineUV locator, double minorDiameter, double majorDiameter)
		: base(locator, minorDiameter)
	{
		this.majorDiameter = majorDiameter;

		generateFigure();
	}

	/// <summary>
	/// Only the major diameter and the centerline end are used here; the minor diameter passed to
	/// the base does not change this figure.
	/// </summary>
	public override void generateFigure()
	{
		this.clearFigure();

		LineUV machineCenterline = (LineUV) getLocator();

		double radiusMajor = getMajorDiameter() * 0.5;

		VectorUV perpendicularVector = machineCenterline.asVector().normalize().perpendicular();

		VectorUV vMajor = perpendicularVector.scale(radiusMajor);
		PointUV point1 = machineCenterline.getEnd().offset(vMajor);
		VectorUV vMajor2 = perpendicularVector.reverse().scale(radiusMajor);
		PointUV point2 = machineCenterline.getEnd().offset(vMajor2);

		LineUV line = new LineUV(point1, point2);
		this.addFigure(line);
	}

	public virtual double getMajorDiameter()
	{
		return majorDiameter;
	}
}
}
