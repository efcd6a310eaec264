/*
 * Extends the axis sponsor for DesignSymmetryAxis. It adds the symmetry proxy to the exported
 * entity and reads the proxy back when the axis is rebuilt.
 */
using System;

using com.ms.com;
using com.fenvovio.jgl;

using com.renvonix.rose;
using com.renvonix.design.ops;
using com.renvonix.design.server;

namespace com.renvonix.design.rose
{
	/// <summary>
	/// Summary description for DesignSymmetryAxis.
	/// </summary>
	public sealed class DesignSymmetryAxisSponsor : DesignAxisSponsor
	{
		public DesignSymmetryAxisSponsor(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(DesignSymmetryAxis)), "DesignSymmetryAxis") {}

		public override void exportObject(RoseObject entity, Object source)
		{
			// The base writes the common axis attributes first, and this method adds only
			// "axisProxy".
			base.exportObject(entity, source);
			DesignSymmetryAxis axis = (DesignSymmetryAxis)source;
			entity.putObject(getExportObject(axis.getSymmetryProxy()), "axisProxy");
		}

		/// <summary>
		/// The name and the axis geometry arrive as arguments, so only the proxy is read here. The
		/// new axis belongs to the current import workspace.
		/// </summary>
		public override DesignAxis importDesignAxis(RoseObject entity, String name, com.renvonix.geometry.AxisXYZ axis)
		{
			DesignWorkspaceSponsor wspSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
			DesignWorkspace workspace = wspSponsor.getCurrentImportWorkspace(); 

			OperationTargetProxy axisProxy = (OperationTargetProxy)getImportObject(entity.getObject("axisProxy"));
			return new DesignSymmetryAxis(workspace, axis, axisProxy, name);
		}
	}
}
