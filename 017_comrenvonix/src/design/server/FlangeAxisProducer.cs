/*
 * Produces a design axis for a sheet-metal flange from an edge found in the workspace and the bend
 * parameters. calculateAxis resolves the edge through the proxy and asks the SheetMetalHelper
 * singleton for line end points. For the intersection axis types it then shifts those points, and
 * it stores the result as the axis and line. getLine, updateAxis and SetEdgeProxy each trigger
 * that recomputation, while the parameter setters only store values for the next one. When no new
 * axis is found, the last stored axis is kept and returned.
 */
namespace com.renvonix.design.server
{
	using System;
	using com.renvonix.design.ops;
	using com.renvonix.geometry;
	using com.renvonix.parametrics.server;
	using com.renvonix.topology;
	using com.renvonix.topology.server;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;

	[Serializable]
	[JavaInterfaces("1;com/renvonix/geometry/IRemoteAxisProducerXYZ;")]
	public class FlangeAxisProducer : DesignAxis, IRemoteAxisProducerXYZ
	{
		/// <summary>
		/// Axis type codes: 1 asks the helper for the cool line and 2 for the non-cool line, while
		/// 3 and 4 offset the non-cool line to inner and outer intersection lines.
		/// </summary>
		public const int FLANGE_AXIS_COOL = 1;

		public const int FLANGE_AXIS_MOLD = 2;

		public const int FLANGE_AXIS_INNER_INT = 3;

		public const int FLANGE_AXIS_OUTER_INT = 4;

		private DesignWorkspace workSpace;

		private OperationTargetProxy edgeProxy;

		private PointXYZ StartPoint;

		private PointXYZ EndPoint;

		private AxisXYZ xAxisXYZ;

		private AngleParameter BendAngleInRadians;

		private int BendAlignmentType;

		private DoubleParameter BendRadius;

		private DoubleParameter Thickness;

		private bool UseUnFoldLength;

		private DoubleParameter KFactor;

		private DoubleParameter UnfoldLength;

		private bool IsMatchTaper;

		private bool IsTrimSideBends;

		/// <summary>
		/// Only the values 1 to 4 compute anything in calculateAxis; any other value leaves the
		/// stored axis unchanged.
		/// </summary>
		private int axisType;

		private VectorXYZ bendDir;

		/// <summary>
		/// Used only by types 3 and 4 and set only by the second constructor or SetPlaneNormal, so
		/// those types need it before calculateAxis runs.
		/// </summary>
		private VectorXYZ planeNormal;

		/// <summary>
		/// The boolean maps to axis type 1 when true and 2 when false; this constructor leaves the
		/// plane normal unset.
		/// </summary>
		public FlangeAxisProducer(IDesignWorkspace workspace, AxisXYZ xAxis, string name, OperationTargetProxy pEdgeProxy, AngleParameter dBendAngleInRadians, int nBendAlignmentType, DoubleParameter dBendRadius, DoubleParameter dThickness, bool bUseUnFoldLength, DoubleParameter dKFactor, DoubleParameter dUnfoldLength, bool bIsMatchTaper, bool bIsTrimSideBends, bool bIsCoolAxisProducer)
			: base((DesignWorkspace)workspace, xAxis, name)
		{
			// Without an initial axis, no line is set until calculateAxis finds one.
			if (xAxis != null)
			{
				xAxisXYZ = xAxis;
				setLine(xAxis.asLine());
			}
			setWorkspace((DesignWorkspace)workspace);
			edgeProxy = pEdgeProxy;
			BendAngleInRadians = dBendAngleInRadians;
			BendAlignmentType = nBendAlignmentType;
			BendRadius = dBendRadius;
			Thickness = dThickness;
			UseUnFoldLength = bUseUnFoldLength;
			KFactor = dKFactor;
			UnfoldLength = dUnfoldLength;
			IsMatchTaper = bIsMatchTaper;
			IsTrimSideBends = bIsTrimSideBends;
			if (bIsCoolAxisProducer)
			{
				axisType = 1;
			}
			else
			{
				axisType = 2;
			}
		}

		public FlangeAxisProducer(IDesignWorkspace workspace, AxisXYZ xAxis, string name, OperationTargetProxy pEdgeProxy, AngleParameter dBendAngleInRadians, VectorXYZ planeNormal, int nBendAlignmentType, DoubleParameter dBendRadius, DoubleParameter dThickness, bool bUseUnFoldLength, DoubleParameter dKFactor, DoubleParameter dUnfoldLength, bool bIsMatchTaper, bool bIsTrimSideBends, int axisType)
			: base((DesignWorkspace)workspace, xAxis, name)
		{
			if (xAxis != null)
			{
				xAxisXYZ = xAxis;
				setLine(xAxis.asLine());
			}
			setWorkspace((DesignWorkspace)workspace);
			edgeProxy = pEdgeProxy;
			BendAngleInRadians = dBendAngleInRadians;
			this.planeNormal = planeNormal;
			BendAlignmentType = nBendAlignmentType;
			BendRadius = dBendRadius;
			Thickness = dThickness;
			UseUnFoldLength = bUseUnFoldLength;
			KFactor = dKFactor;
			UnfoldLength = dUnfoldLength;
			IsMatchTaper = bIsMatchTaper;
			IsTrimSideBends = bIsTrimSideBends;
			this.axisType = axisType;
		}

		public override void setWorkspace(DesignWorkspace xDesignWorkSpace)
		{
			workSpace = xDesignWorkSpace;
		}

		public virtual string getAttributeName()
		{
			return "_FlangeAxisProducer";
		}

		public virtual AxisXYZ calculateAxis()
		{
			try
			{
				double[] startCoords = new double[3];
				double[] endCoords = new double[3];
				// The edge is looked up again on every call, so the result follows the workspace's
				// current topology.
				IEdge edge = (IEdge)edgeProxy.findSimpleTarget(workSpace);
				if (axisType == FLANGE_AXIS_COOL || axisType == FLANGE_AXIS_MOLD)
				{
					if (edge != null)
					{
						bool isCoolLine = axisType == FLANGE_AXIS_COOL;
						// A missing K-factor or unfold length is passed to the helper as 1.0; the
						// helper writes the end coordinates into the two arrays.
						SheetMetalHelper.getSingleton().GetCoolLineEndPts(ObjectImpl.hashCode(edge), BendAlignmentType, BendAngleInRadians.getAngle().getRadians(), BendRadius.getDoubleValue(), Thickness.getDoubleValue(), UseUnFoldLength, (KFactor != null) ? KFactor.getDoubleValue() : 1.0, (UnfoldLength != null) ? UnfoldLength.getDoubleValue() : 1.0, IsMatchTaper, IsTrimSideBends, isCoolLine, startCoords, endCoords);
						StartPoint = new PointXYZ(startCoords[0], startCoords[1], startCoords[2]);
						EndPoint = new PointXYZ(endCoords[0], endCoords[1], endCoords[2]);
						xAxisXYZ = new AxisXYZ(StartPoint, EndPoint);
					}
					else
					{
						// With no edge, any previous axis stays in place.
						java.lang.System.@out.println("EdgeforFlange is NULL. Did not recompute CoolPts.");
					}
				}
				else if ((axisType == FLANGE_AXIS_INNER_INT || axisType == FLANGE_AXIS_OUTER_INT) && edge != null)
				{
					double bendRadius = BendRadius.getDoubleValue();
					double thickness = Thickness.getDoubleValue();
					double bendAngle = BendAngleInRadians.getAngle().getRadians();
					// Angles above pi are reflex bends, and those use the helper's end points
					// without any shift.
					bool isReflexBend = bendAngle > AngleUV.PI.getRadians();
					// This branch always asks for the non-cool line.
					SheetMetalHelper.getSingleton().GetCoolLineEndPts(ObjectImpl.hashCode(edge), BendAlignmentType, bendAngle, bendRadius, thickness, UseUnFoldLength, (KFactor != null) ? KFactor.getDoubleValue() : 1.0, (UnfoldLength != null) ? UnfoldLength.getDoubleValue() : 1.0, IsMatchTaper, IsTrimSideBends, false, startCoords, endCoords);
					PointXYZ start = new PointXYZ(startCoords[0], startCoords[1], startCoords[2]);
					PointXYZ end = new PointXYZ(endCoords[0], endCoords[1], endCoords[2]);
					// bendDir is perpendicular to both the plane normal and the edge line; the
					// order of the cross product decides which side the offset goes to.
					bendDir = planeNormal.crossProduct(new VectorXYZ(start, end));
					if (isReflexBend)
					{
						StartPoint = start;
						EndPoint = end;
					}
					else
					{
						double setback;
						if (axisType == FLANGE_AXIS_INNER_INT)
						{
							// Bend radius 2 with bend angle pi/2 gives a setback of 2 × tan(pi/4)
							// = 2.
							setback = bendRadius * java.lang.Math.tan(bendAngle / 2.0);
						}
						else
						{
							// The outer line first moves one thickness against the plane normal,
							// then uses radius plus thickness, so radius 2, thickness 1 and angle
							// pi/2 give a setback of 3.
							PointXYZ thicknessOffset = planeNormal.reverse().normalize().scale(thickness).asPoint();
							start = start.@add(thicknessOffset);
							end = end.@add(thicknessOffset);
							setback = (bendRadius + thickness) * java.lang.Math.tan(bendAngle / 2.0);
						}
						PointXYZ offset = bendDir.normalize().scale(setback).asPoint();
						StartPoint = start.@add(offset);
						EndPoint = end.@add(offset);
					}
					xAxisXYZ = new AxisXYZ(StartPoint, EndPoint);
				}
			}
			catch (TopologyException)
			{
			}
			// A TopologyException caught above leaves the stored axis as it was. Whatever axis is
			// stored, new or earlier, is pushed into the base axis and line below, and null is
			// returned only when none was ever set.
			AxisXYZ result;
			if (xAxisXYZ != null)
			{
				setAxis(xAxisXYZ);
				setLine(xAxisXYZ.asLine());
				result = xAxisXYZ;
			}
			else
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// calculateAxis sets the axis and line when it finds an axis; otherwise none is set.
		/// </summary>
		public override void updateAxis()
		{
			calculateAxis();
		}

		public override LineXYZ getLine()
		{
			// calculateAxis has already stored the axis and line; the base line is read back, or
			// null is returned when no axis exists.
			AxisXYZ axisXYZ = calculateAxis();
			LineXYZ result;
			if (axisXYZ != null)
			{
				xAxisXYZ = axisXYZ;
				setAxis(xAxisXYZ);
				setLine(xAxisXYZ.asLine());
				result = base.getLine();
			}
			else
			{
				result = null;
			}
			return result;
		}

		public virtual OperationTargetProxy GetEdgeProxy()
		{
			return edgeProxy;
		}

		/// <summary>
		/// Setting a new proxy recomputes at once; the other setters wait for the next getLine or
		/// updateAxis.
		/// </summary>
		public virtual void SetEdgeProxy(OperationTargetProxy xEdgeProxy)
		{
			edgeProxy = xEdgeProxy;
			xAxisXYZ = calculateAxis();
		}

		public virtual PointXYZ GetStartPoint()
		{
			return StartPoint;
		}

		public virtual void SetStartPoint(PointXYZ xStartPoint)
		{
			StartPoint = xStartPoint;
		}

		public virtual PointXYZ GetEndPoint()
		{
			return EndPoint;
		}

		public virtual void SetEndPoint(PointXYZ xEndPoint)
		{
			EndPoint = xEndPoint;
		}

		public virtual AngleParameter getBendAngle()
		{
			return BendAngleInRadians;
		}

		public virtual void setBendAngle(AngleParameter xBendAngleInRadians)
		{
			BendAngleInRadians = xBendAngleInRadians;
		}

		public virtual int getBendAlignmentType()
		{
			return BendAlignmentType;
		}

		public virtual void setBendAlignmentType(int nBendAlignmentType)
		{
			BendAlignmentType = nBendAlignmentType;
		}

		public virtual DoubleParameter getBendRadius()
		{
			return BendRadius;
		}

		public virtual void setBendRadius(DoubleParameter dblBendRadius)
		{
			BendRadius = dblBendRadius;
		}

		public virtual DoubleParameter getThickness()
		{
			return Thickness;
		}

		public virtual void setThickness(DoubleParameter dblThickness)
		{
			Thickness = dblThickness;
		}

		public virtual bool GetUseUnFoldLength()
		{
			return UseUnFoldLength;
		}

		public virtual void SetUseUnFoldLength(bool bUseUnFoldLength)
		{
			UseUnFoldLength = bUseUnFoldLength;
		}

		public virtual DoubleParameter GetKFactor()
		{
			return KFactor;
		}

		public virtual void SetKFactor(DoubleParameter dblKFactor)
		{
			KFactor = dblKFactor;
		}

		public virtual DoubleParameter GetUnfoldLength()
		{
			return UnfoldLength;
		}

		/// <summary>
		/// A null unfold length is ignored, keeping the current parameter.
		/// </summary>
		public virtual void SetUnfoldLength(DoubleParameter dblUnfoldLength)
		{
			if (dblUnfoldLength != null)
			{
				UnfoldLength = dblUnfoldLength;
			}
		}

		public virtual bool GetIsMatchTaper()
		{
			return IsMatchTaper;
		}

		public virtual void SetIsMatchTaper(bool bIsMatchTaper)
		{
			IsMatchTaper = bIsMatchTaper;
		}

		public virtual bool GetIsTrimSideBends()
		{
			return IsTrimSideBends;
		}

		public virtual void SetIsTrimSideBends(bool bIsTrimSideBends)
		{
			IsTrimSideBends = bIsTrimSideBends;
		}

		/// <summary>
		/// Only type 1 reads as cool, so the intersection types 3 and 4 also report false.
		/// </summary>
		public virtual bool GetIsCoolAxisProducer()
		{
			return (axisType == 1) ? true : false;
		}

		/// <summary>
		/// Either value replaces an intersection type 3 or 4 with type 1 or 2.
		/// </summary>
		public virtual void SetIsCoolAxisProducer(bool bIsCoolAxisProducer)
		{
			axisType = bIsCoolAxisProducer ? FLANGE_AXIS_COOL : FLANGE_AXIS_MOLD;
		}

		public virtual int GetAxisType()
		{
			return axisType;
		}

		public virtual void SetPlaneNormal(VectorXYZ planeNormal)
		{
			this.planeNormal = planeNormal;
		}
	}
}
