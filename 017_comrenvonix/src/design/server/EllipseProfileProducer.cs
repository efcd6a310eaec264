/*
 * Produces an ellipse profile with a narrow gap, or seam, at the end of the first axis. The two
 * diameters give the semi-axes along U and V around the UV origin. The seam width sets how far
 * apart the arc's end points are, and a missing seam parameter falls back to 0.0003.
 * validateProfile rejects small non-zero radii. generateProfileFigures returns a single node when
 * either radius is not positive.
 */
using System;
using com;
using com.renvonix.acis;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.topology.server;
using com.fenvovio.jgl;
using java.io;
using java.lang;
using java.util;
using Array = com.fenvovio.jgl.Array;
using Math = java.lang.Math;
using Exception = java.lang.Exception;
namespace com.renvonix.design.server{[Serializable]
public class EllipseProfileProducer : OffsetAngleProfileProducer, IEllipseProfileProducer
{
	private IDoubleParameter diameter1;

	private IDoubleParameter diameter2;

	private IDoubleParameter seamWidth;

	public const double resabs = 1E-06;

	public EllipseProfileProducer(OperationTargetProxy basePlaneProxy, IDoubleParameter offset, IDoubleParameter centerOffsetU, IDoubleParameter centerOffsetV, IAngleParameter angle, IDoubleParameter diameter1, IDoubleParameter diameter2, IDoubleParameter seamWidth)
		: base(basePlaneProxy, offset, centerOffsetU, centerOffsetV, angle)
	{
		this.diameter1 = diameter1;
		this.diameter2 = diameter2;
		this.seamWidth = seamWidth;
	}

	public override void validateProfile()
	{
		double radius1 = diameter1.getDoubleValue() / 2.0;
		double radius2 = diameter2.getDoubleValue() / 2.0;
		// Radii below 0.1 are rejected unless exactly zero. Diameter 0.15 gives radius 0.075 and
		// throws; diameter 0 passes and later yields a single-point profile.
		if ((radius1 < 0.1 && radius1 != 0.0) || (radius2 < 0.1 && radius2 != 0.0))
		{
			throw new ACISException(new Exception(LString.getLocalizedString("LF_RADIS_LESS_THAN_MINIMUM")));
		}
	}

	public virtual IDoubleParameter getDiameter1()
	{
		return diameter1;
	}

	public virtual IDoubleParameter getDiameter2()
	{
		return diameter2;
	}

	public virtual IDoubleParameter getSeamWidth()
	{
		return seamWidth;
	}

	public virtual double getSeamWidthValue()
	{
		double result;
		if (seamWidth == null)
		{
			result = 0.0003;
		}
		else
		{
			result = seamWidth.getDoubleValue();
		}
		return result;
	}

	public virtual void setSeamWidth(IDoubleParameter seamWidth)
	{
		this.seamWidth = seamWidth;
	}

	public override Sequence generateProfileFigures(PlaneXYZ profilePlane)
	{
		Sequence figures = new Array();
		PointUV pointUV = new PointUV(0.0, 0.0);
		double diameterValue1 = diameter1.getDoubleValue();
		double radius1 = diameterValue1 / 2.0;
		double diameterValue2 = diameter2.getDoubleValue();
		double radius2 = diameterValue2 / 2.0;
		double seamWidthValue = getSeamWidthValue();
		double halfSeam = seamWidthValue / 2.0;
		// Angle at which the seam's half width sits on a circle of radius1; halfSeam must not
		// exceed radius1 for asin to stay defined. When radius1 is 0 the ratio is not finite, but
		// the angle is only used in the branch that needs both radii positive.
		double seamAngle = Math.asin(halfSeam / radius1);
		if (radius1 <= 0.0 || radius2 <= 0.0)
		{
			NodeUV node = new NodeUV(pointUV);
                figures.add(node);
		}
		else
		{
			double radius1Squared = radius1 * radius1;
			double radius2Squared = radius2 * radius2;
			// Distance from the centre to the ellipse at seamAngle, r = ab / sqrt(a² sin² + b²
			// cos²). For a circle with both radii 5 and seam 0.0003, sin(seamAngle) is 0.00003 and
			// r is 5. The end points below then sit at V = ±0.00015, exactly one seam width apart.
			double seamRadius = Math.sqrt(radius1Squared * radius2Squared / (radius1Squared * Math.pow(Math.sin(seamAngle), 2.0) + radius2Squared * Math.pow(Math.cos(seamAngle), 2.0)));
			PointUV startPoint = pointUV.add(new PointUV(seamRadius * Math.cos(seamAngle), seamRadius * Math.sin(seamAngle)));
			PointUV endPoint = pointUV.add(new PointUV(seamRadius * Math.cos(0.0 - seamAngle), seamRadius * Math.sin(0.0 - seamAngle)));
			PointUV majorPoint = pointUV.add(new PointUV(radius1, 0.0));
			PointUV minorPoint = pointUV.add(new PointUV(0.0, radius2));
			// The arc is defined by the centre, the axis points at (radius1, 0) and (0, radius2),
			// and the two seam points.
			EllipticalArcUV arc = new EllipticalArcUV(pointUV, majorPoint, minorPoint, startPoint, endPoint, true);
                figures.add(arc);
		}
		return figures;
	}
}
}
