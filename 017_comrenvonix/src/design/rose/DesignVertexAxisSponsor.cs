/*
 * Extends the axis sponsor for DesignVertexAxis. It stores the two vertex proxies that define the
 * axis, and restores them when the axis is rebuilt.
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
	/// Summary description for DesignVertexAxis.
	/// </summary>
	public sealed class DesignVertexAxisSponsor : DesignAxisSponsor
	{
		public DesignVertexAxisSponsor(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(DesignVertexAxis)), "DesignVertexAxis") {}

		public override void exportObject(RoseObject entity, Object source)
		{
			base.exportObject(entity, source);
			DesignVertexAxis axis = (DesignVertexAxis)source;
			// The two proxies are stored under separate names so their order survives the round
			// trip. Import reads "firstProxy" into the first slot and "secondProxy" into the
			// second.
			entity.putObject(getExportObject(axis.getFirstVertexProxy()), "firstProxy");
			entity.putObject(getExportObject(axis.getSecondVertexProxy()), "secondProxy");
		}

		public override DesignAxis importDesignAxis(RoseObject entity, String name, com.renvonix.geometry.AxisXYZ axis)
		{
			DesignWorkspaceSponsor wspSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
			DesignWorkspace workspace = wspSponsor.getCurrentImportWorkspace(); 

			// The proxies are read under the same names used on export. They are then passed, with
			// the name and axis given as arguments, to a new axis in the current import workspace.
			OperationTargetProxy firstProxy = (OperationTargetProxy)getImportObject(entity.getObject("firstProxy"));
			OperationTargetProxy secondProxy = (OperationTargetProxy)getImportObject(entity.getObject("secondProxy"));
			return new DesignVertexAxis(workspace, axis, firstProxy, secondProxy, name);
		}
	}
}
