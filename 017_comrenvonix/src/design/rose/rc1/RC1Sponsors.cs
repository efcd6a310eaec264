/*
 * Holds sponsors for the RC1 layout: operation target proxies, 3D reference axes and planes, and
 * revolve, shell and sweep operations. Their export methods either do nothing or throw a
 * RoseException, so these sponsors serve for reading only. On import they turn each entity into
 * current design objects. They take the workspace and its parameter table from the DesignWorkspace
 * sponsor's current import workspace, and they turn plain values from the file into new named
 * parameters. The axis and plane sponsors count their imports so that unnamed objects get numbered
 * names.
 */
using System;
namespace com.renvonix.design.rose.rc1
{
	using com.renvonix.design.server;
	using com.renvonix.design.ops;
	using com.renvonix.geometry;
	using com.renvonix.dcm;
	using com.renvonix.constraint;
	using com.renvonix.constraint.server;
	using com.renvonix.design;
	using com.renvonix.design.rose;
	using com.renvonix.design.StepPDM;
	using com.renvonix.rose;
	using com.renvonix.parametrics;
	using com.renvonix.parametrics.server;
	using com.renvonix.utils;
	using com.renvonix.topology;
	using com.fenvovio.jgl;

public sealed class OperationTargetProxySponsorRC1:com.renvonix.rose.ConversionSponsor
{
	private com.renvonix.rose.STEPConverter converter;

	public OperationTargetProxySponsorRC1(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.OperationTargetProxy)), "OperationTargetProxy")
	{
		this.converter = converter;
	}

	/// <summary>
	/// Export writes nothing for proxies in this layout.
	/// </summary>
	public override void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
	{
	}

	public override System.Object importObject(com.renvonix.rose.RoseObject entity)
	{
		System.String targetClass = null;
		RoseObject target = entity.getObject("target");
		// The target is a select: getAttribute names the branch that was set, and that name
		// decides both which object is fetched and how it is imported.
		targetClass = target.getAttribute();
		RoseObject resolvedSelect = target.getObject(targetClass);
		System.Object innerObject = null;
		// Names are compared ignoring case. Axes, planes and 3D reference figures are imported as
		// objects, a topology signature is kept as its signature string, and any other branch
		// throws.
		if (targetClass.Equals("_DesignAxis", System.StringComparison.OrdinalIgnoreCase) || targetClass.Equals("_DesignPlane", System.StringComparison.OrdinalIgnoreCase) || targetClass.Equals("_ReferenceFigureXYZ", System.StringComparison.OrdinalIgnoreCase))
		{
			innerObject = getImportObject(resolvedSelect);
		}
		else if (targetClass.Equals("_TopologySignature", System.StringComparison.OrdinalIgnoreCase))
		{
			innerObject = resolvedSelect.getString("signature");
		}
		else
		{
			throw new RoseException(this.GetType().FullName + " : Unknown select type: " + targetClass, false);
		}
		// The proxy wraps whichever was found, either an imported object or a signature string.
		com.renvonix.design.ops.OperationTargetProxy refProxy = new com.renvonix.design.ops.OperationTargetProxy(innerObject);
		return refProxy;
	}
}

public sealed class ReferenceAxisSponsorXYZ:com.renvonix.rose.ConversionSponsor
{
	/// <summary>
	/// Per-instance count of imported axes. It grows on every import, fixed or not, so the numbers
	/// in generated names can skip values.
	/// </summary>
	private int axisCounter;

	public ReferenceAxisSponsorXYZ(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.DesignAxis)), "ReferenceAxisXYZ")
	{
	}

	public override void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
	{
	}

	public override System.Object importObject(com.renvonix.rose.RoseObject entity)
	{
		DesignWorkspaceSponsor dwSponsor = (DesignWorkspaceSponsor) this.getConversionSponsor("DesignWorkspace");
		com.renvonix.design.server.DesignWorkspace dw = dwSponsor.getCurrentImportWorkspace();
		com.renvonix.geometry.AxisXYZ axisXYZ = (com.renvonix.geometry.AxisXYZ) this.getImportObject(entity.getObject("axis")); //$NON-NLS-1$
		// The counter is incremented before use, so the first axis imported by this sponsor is
		// named Axis<1> and the second Axis<2>.
		System.String name = "Axis<" + (axisCounter = (axisCounter + 1)) + ">"; //$NON-NLS-1$ //$NON-NLS-2$
		com.renvonix.design.server.DesignAxis refAxis = null;
		// Non-fixed axes become symmetry axes with an empty target proxy. Fixed axes become
		// primary axes named X-Axis, Y-Axis or Z-Axis when they equal one of the three standard
		// axes, and take the counter name otherwise.
		if (!entity.getBoolean("isFixed"))
			refAxis = new com.renvonix.design.server.DesignSymmetryAxis(dw, axisXYZ, new OperationTargetProxy(null), name);
		else
			refAxis = new com.renvonix.design.server.DesignPrimaryAxis(dw, axisXYZ, com.renvonix.geometry.AxisXYZ.AXIS_X.Equals(axisXYZ) ? "X-Axis" : com.renvonix.geometry.AxisXYZ.AXIS_Y.Equals(axisXYZ) ? "Y-Axis" : com.renvonix.geometry.AxisXYZ.AXIS_Z.Equals(axisXYZ) ? "Z-Axis" : name); //$NON-NLS-1$ //$NON-NLS-2$
		return refAxis;

    }
}

public sealed class ReferencePlaneSponsorXYZ:com.renvonix.rose.ConversionSponsor
{
	/// <summary>
	/// Per-instance count of imported planes, used for generated names in the same way as
	/// axisCounter.
	/// </summary>
	private int planeCounter;

	public ReferencePlaneSponsorXYZ(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.DesignPlane)), "ReferencePlaneXYZ")
	{
	}

	public override void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
	{
	}

	public override System.Object importObject(com.renvonix.rose.RoseObject entity)
	{
		DesignWorkspaceSponsor dwSponsor = (DesignWorkspaceSponsor) this.getConversionSponsor("DesignWorkspace");
		com.renvonix.design.server.DesignWorkspace dw = dwSponsor.getCurrentImportWorkspace();
		com.renvonix.geometry.PlaneXYZ planeXYZ = (com.renvonix.geometry.PlaneXYZ) this.getImportObject(entity.getObject("plane")); //$NON-NLS-1$
		System.String name = "Plane<" + (planeCounter = (planeCounter + 1)) + ">"; //$NON-NLS-1$ //$NON-NLS-2$
		com.renvonix.design.server.DesignPlane refPlane = null;
		// Non-fixed planes become offset planes with an empty target proxy. Fixed planes become
		// primary planes named after the matching XY, YZ or ZX plane, or take the counter name
		// otherwise.
		if (!entity.getBoolean("isFixed"))
			refPlane = new com.renvonix.design.server.DesignOffsetPlane(dw, planeXYZ, new OperationTargetProxy(null), null, name);
		else
			refPlane = new com.renvonix.design.server.DesignPrimaryPlane(dw, planeXYZ, com.renvonix.geometry.PlaneXYZ.PLANE_XY.Equals(planeXYZ) ? "XY-Plane" : com.renvonix.geometry.PlaneXYZ.PLANE_YZ.Equals(planeXYZ) ? "YZ-Plane" : com.renvonix.geometry.PlaneXYZ.PLANE_ZX.Equals(planeXYZ) ? "ZX-Plane" : name); //$NON-NLS-1$ //$NON-NLS-2$
		return refPlane;
	}
}

public sealed class RevolveSketchOperationSponsorRC1:BooleanSketchOperationSponsor
{

	public RevolveSketchOperationSponsorRC1(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.RevolveSketchOperation)), "RevolveSketchOperation")
	{
	}

	/// <summary>
	/// Writing in this layout is refused with a RoseException.
	/// </summary>
	public override void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
	{
		throw new RoseException("RevolveSketchOperation" + " not exported as RC1.", false);
	}

	public override com.renvonix.design.ops.BooleanOperation newImportBooleanOperation(RoseObject entity, com.renvonix.topology.BooleanOperator @operator)
	{
		com.renvonix.design.server.DesignSketch extrudeSketch = importDesignSketch(entity);
		// The axis in the file may import as any kind of design axis, primary or symmetry.
		com.renvonix.design.server.DesignAxis axis = (com.renvonix.design.server.DesignAxis) this.getImportObject(entity.getObject("axis")); //$NON-NLS-1$
        // Parameters are created in the parameter table of the current import workspace's owned
        // design local, so that workspace must already be set.
        ParameterTable parameterTable = ((DesignWorkspaceSponsor) this.getConversionSponsor("DesignWorkspace")).getCurrentImportWorkspace().getOwnedDesignLocal().getParameterTable(); //$NON-NLS-1$
		// The angle read from the file becomes a new angle parameter under a freshly generated
		// name.
		AngleParameter revolveAngle = parameterTable.newAngleParameter(this.newAngleName(), null, (com.renvonix.geometry.AngleUV) this.getImportObject(entity.getObject("revolveAngle")), false); //$NON-NLS-1$

		double outsideOffset = entity.getDouble("outsideOffset"); //$NON-NLS-1$
		double insideOffset = entity.getDouble("insideOffset"); //$NON-NLS-1$
		// Either both offset parameters are created or neither is; they are null only when both
		// offsets are zero. With outside 0 and inside 0.5, both are created, and the outside one
		// holds 0.
		DoubleParameter outside = (insideOffset == 0 && outsideOffset == 0)?null:parameterTable.newDoubleParameter(this.newDoubleName(), null, new java.lang.Double(outsideOffset), true);
		DoubleParameter inside = (insideOffset == 0 && outsideOffset == 0)?null:parameterTable.newDoubleParameter(this.newDoubleName(), null, new java.lang.Double(insideOffset), true);

		// The operation is assembled from the sketch, the axis wrapped in a target proxy, the
		// angle parameter, the two offsets and the boolean operator passed to this method.
		com.renvonix.design.ops.BooleanOperation revolveSketchOperation = new com.renvonix.design.ops.RevolveSketchOperation(extrudeSketch,
                                                                                                                     new OperationTargetProxy(axis),
                                                                                                                     revolveAngle,
                                                                                                                     outside,
                                                                                                                     inside,
                                                                                                                     2,
                                                                                                                     @operator);

		return revolveSketchOperation;
	}
}

public sealed class ShellOperationSponsorRC1:TopologyOperationSponsor
{
	public ShellOperationSponsorRC1(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.ShellOperation)), "ShellOperation")
	{
	}

	public override void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
	{
		throw new RoseException("ShellOperation" + " not exported as RC1.", false);
	}

	public override com.renvonix.design.ops.TopologyOperation newImportTopologyOperation(RoseObject entity)
	{
		// Both proxy lists are filled in file order from their aggregates by getImportAggregate.
		Sequence multiThickProxies = new com.fenvovio.jgl.Array();
		getImportAggregate(entity.getAggregate("multithickproxies"), multiThickProxies); //$NON-NLS-1$
		
		Sequence removedProxies = new com.fenvovio.jgl.Array();
		getImportAggregate(entity.getAggregate("removedProxies"), removedProxies); //$NON-NLS-1$

		// Each thickness is copied in file order into a plain double array, which is then wrapped
		// in a DoubleArray for the operation.
		RoseAggregate roseThicknesses = entity.getAggregate("thicknesses"); //$NON-NLS-1$
		int nThicknesses = roseThicknesses.getCount();
		double[] thicknessList = new double[nThicknesses];
		for (int n = 0; n < nThicknesses; n++)
		{
			double thickness = roseThicknesses.getDouble(n);
			thicknessList[n] = thickness;
		}
		com.fenvovio.jgl.adapters.DoubleArray thicknesses = new com.fenvovio.jgl.adapters.DoubleArray(thicknessList);
		
		bool insideShell = entity.getBoolean("shellInside"); //$NON-NLS-1$
		
		ParameterTable parameterTable = ((DesignWorkspaceSponsor) this.getConversionSponsor("DesignWorkspace")).getCurrentImportWorkspace().getOwnedDesignLocal().getParameterTable(); //$NON-NLS-1$
		// The single thickness attribute becomes a new named double parameter, while the
		// thicknesses list stays plain numbers.
		DoubleParameter thickness1 = parameterTable.newDoubleParameter(this.newDoubleName(), null, new java.lang.Double(entity.getDouble("thickness")), false); //$NON-NLS-1$
		DesignWorkspace dw = ((DesignWorkspaceSponsor)this.getConversionSponsor("DesignWorkspace")).getCurrentImportWorkspace();
		// The workspace is looked up again from the same DesignWorkspace sponsor that supplied the
		// parameter table.
		return new com.renvonix.design.ops.ShellOperation(dw, removedProxies, thickness1, multiThickProxies, thicknesses, insideShell);
	}
}

public sealed class SweepSketchOperationSponsorRC1:BooleanSketchOperationSponsor
{
	public SweepSketchOperationSponsorRC1(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.SweepSketchOperation)), "SweepSketchOperation")
	{
	}

	public override void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
	{
		throw new RoseException("SweepSketchOperation" + " not exported as RC1.", false);
	}
	
	public override com.renvonix.design.ops.BooleanOperation newImportBooleanOperation(RoseObject entity, com.renvonix.topology.BooleanOperator @operator)
	{
		com.renvonix.design.server.DesignSketch sweepSketch = importDesignSketch(entity);
		
		System.Object path = null;
		// The path is optional; when present, it is a select whose set branch is resolved and
		// imported.
		RoseObject pathObject = entity.getObject("path"); //$NON-NLS-1$
		if (pathObject != null)
		{
			RoseObject resolvedPath = pathObject.getObject(pathObject.getAttribute());
			path = getImportObject(resolvedPath);
			// Only a design sketch or a 3D path is accepted; anything else, including an import
			// that yields null, throws with the type name or "null class".
			if (!(path is DesignSketch) && !(path is PathXYZ))
				throw new RoseException(this.GetType().FullName + " : Unknown select type: " + ((path == null)?"null class":path.GetType().FullName), false);
		}

		bool isRigid = entity.getBoolean("isRigid"); //$NON-NLS-1$
        ParameterTable parameterTable = ((DesignWorkspaceSponsor) this.getConversionSponsor("DesignWorkspace")).getCurrentImportWorkspace().getOwnedDesignLocal().getParameterTable(); //$NON-NLS-1$
		com.renvonix.geometry.AngleUV draftAngleUV = (com.renvonix.geometry.AngleUV) this.getImportObject(entity.getObject("draftAngle")); //$NON-NLS-1$
		// A draft angle of exactly zero radians gives no parameter, so the operation gets null
		// instead.
		AngleParameter draftAngle = (draftAngleUV.radians == 0)?null:parameterTable.newAngleParameter(this.newAngleName(), null, draftAngleUV, true);

		double outsideOffset = entity.getDouble("outsideOffset"); //$NON-NLS-1$
		double insideOffset = entity.getDouble("insideOffset"); //$NON-NLS-1$
		// Offsets follow the same rule as in the revolve import: both parameters are null only
		// when both offsets are zero.
		DoubleParameter outside = (insideOffset == 0 && outsideOffset == 0)?null:parameterTable.newDoubleParameter(this.newDoubleName(), null, new java.lang.Double(outsideOffset), true);
		DoubleParameter inside = (insideOffset == 0 && outsideOffset == 0)?null:parameterTable.newDoubleParameter(this.newDoubleName(), null, new java.lang.Double(insideOffset), true);

		DesignWorkspace dw = ((DesignWorkspaceSponsor)this.getConversionSponsor("DesignWorkspace")).getCurrentImportWorkspace(); //$NON-NLS-1$
		// Every sweep imported here gets an entire-path termination condition; this method reads
		// no termination setting from the file.
		SweepTerminationCondition sweepType = new SweepEntirePathCondition(dw);
		
		com.renvonix.design.ops.BooleanOperation sweepSketchOperation = new com.renvonix.design.ops.SweepSketchOperation(sweepSketch,
                                                                                               new com.fenvovio.jgl.Array(1, path),
                                                                                               draftAngle,
                                                                                               outside,
                                                                                               inside,
                                                                                               isRigid,
                                                                                               2,
                                                                                               @operator,
                                                                                               sweepType);
		
		return sweepSketchOperation;
	}
}
}
