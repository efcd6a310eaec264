/*
 * Draws the side view of a thread along a locator centerline: two lines parallel to the axis at
 * the minor radius. When runout is visible, two short lines also run from the far ends of those
 * lines out to the major radius, slanted forward along the axis. If a chamfer diameter other than
 * -1 is given and it is smaller than the minor diameter, the start of the centerline is first
 * moved along the axis. The constructor stores the parameters and calls generateFigure, which
 * clears and rebuilds the figure each time it runs.
 */
using com.renvonix.geometry;
using com.renvonix.drawing;

namespace com.renvonix.drawing
{
	public class ThreadFigureAxialUV : ThreadFigureUV
{
	/// <summary>
	/// Runout slant: the outer end of each runout line moves along the axis by the radius
	/// difference times tan 30°.
	/// </summary>
	private static AngleUV runoutAngle = AngleUV.fromSexagesimalDegrees(30.0);

	private double majorDiameter;

	private bool isRunoutVisible;

	private double chamferDiameter;

	private double chamferHeight;

	public ThreadFigureAxialUV(LineUV locator, double minorDiameter, double majorDiameter, double chamferDiameter, double chamferHeight, bool isRunoutVisible)
		: base(locator, minorDiameter)
		{
		this.majorDiameter = majorDiameter;

		this.isRunoutVisible = isRunoutVisible;

		this.chamferDiameter = chamferDiameter;
		this.chamferHeight = chamferHeight;

		generateFigure();
	}

	/// <summary>
	/// All four side points are taken from the adjusted centerline, so the chamfer shift shortens
	/// the minor-radius lines at their start only.
	/// </summary>
	public override void generateFigure()
	{
		this.clearFigure();

		LineUV machineCenterline = (LineUV) getLocator();

		double radiusMajor = getMajorDiameter() * 0.5;
		double radiusMinor = getMinorDiameter() * 0.5;

		LineUV adjustedMachineCenterline = machineCenterline;

		//	do the chamfer calculation only if chamferDiameter has a value
		if (chamferDiameter != -1d && minorDiameter > chamferDiameter)
		{
			// Angle whose tangent is the chamfer height over the drop from major radius to chamfer
			// radius. For example, major radius 5, chamfer diameter 6 and height 1 give 1/(5-3) =
			// 0.5.
			AngleUV chamferAngle = AngleUV.fromTangent(chamferHeight / (radiusMajor - chamferDiameter / 2));

			// Continuing that example, with minor radius 4 the shift is (4-3)·0.5 = 0.5 along the
			// axis.
			double shiftDistance = (radiusMinor - (chamferDiameter / 2)) * chamferAngle.getTangent();

			VectorUV directionV = machineCenterline.asVector().normalize();

			VectorUV sV = directionV.scale(shiftDistance);

			PointUV sP = machineCenterline.getStart().offset(sV);

			// Only the start moves; the end of the centerline is kept.
			adjustedMachineCenterline = new LineUV(sP, machineCenterline.getEnd());
		}

		// The two thread lines are offset by plus and minus the minor radius along this unit
		// normal.
		VectorUV perpendicularVector = adjustedMachineCenterline.asVector().normalize().perpendicular();

		VectorUV vMinorToEndPoint = perpendicularVector.scale(radiusMinor);
		PointUV point1 = adjustedMachineCenterline.getStart().offset(vMinorToEndPoint);

		VectorUV vMinor = perpendicularVector.scale(radiusMinor);
		PointUV point2 = adjustedMachineCenterline.getEnd().offset(vMinor);

		VectorUV vReversePerpendicularScaleMinor = perpendicularVector.reverse();
		VectorUV vMinorToEndPoint2 = vReversePerpendicularScaleMinor.scale(radiusMinor);
		PointUV point3 = adjustedMachineCenterline.getStart().offset(vMinorToEndPoint2);

		VectorUV vMinor2 = vReversePerpendicularScaleMinor.scale(radiusMinor);
		PointUV point4 = adjustedMachineCenterline.getEnd().offset(vMinor2);

		LineUV lineUp = new LineUV(point1, point2);
		LineUV lineDown = new LineUV(point3, point4);

		this.addFigure(lineUp);
		this.addFigure(lineDown);

		if (isRunoutVisible)
		{
			// For example, major radius 5 and minor radius 4 give 1·tan 30°, about 0.577.
			double radiusDelta = (radiusMajor - radiusMinor) * runoutAngle.getTangent();

			//line up
			PointUV point5 = point2;

			VectorUV vMajor = perpendicularVector.scale(radiusMajor);
			// The runout lines start at the minor-radius ends (point2, point4) and reach the major
			// radius past the centerline end by radiusDelta.
			PointUV point6 = adjustedMachineCenterline.getEnd().offset(vMajor);

			VectorUV directionV = adjustedMachineCenterline.asVector().normalize();
			VectorUV sV = directionV.scale(radiusDelta);
			PointUV sP = point6.offset(sV);

			//line down
			PointUV point7 = point4;
			VectorUV vMajor2 = perpendicularVector.reverse().scale(radiusMajor);
			PointUV point8 = adjustedMachineCenterline.getEnd().offset(vMajor2);

			VectorUV directionV2 = directionV;
			VectorUV sV2 = directionV2.scale(radiusDelta);
			PointUV sP2 = point8.offset(sV2);

			LineUV lineUp2 = new LineUV(point5, sP);
			LineUV lineDown2 = new LineUV(point7, sP2);

			this.addFigure(lineUp2);
			this.addFigure(lineDown2);
		}
	}
	public virtual double getChamferDiameter()
	{
		return this.chamferDiameter;
	}

	public virtual double getChamferHeight()
	{
		return this.chamferHeight;
	}

	public virtual bool getIsRunoutVisible()
	{
		return isRunoutVisible;
	}
	public virtual double getMajorDiameter()
	{
		return majorDiameter;
	}
	}
}
