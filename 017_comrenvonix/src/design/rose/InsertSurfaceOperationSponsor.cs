/*
 * Converts insert-surface operations by storing the surface and its visibility flag. Import
 * rebuilds the surface and applies the flag to both the new operation and the surface.
 */
using System;

using com.renvonix.rose;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.design.ops;
using com.renvonix.design.server;

namespace com.renvonix.design.rose
{
	/// <summary>
	/// Summary description for InsertSurfaceOperationSponsor.
	/// </summary>
	public sealed class InsertSurfaceOperationSponsor : TopologyOperationSponsor
	{
		public InsertSurfaceOperationSponsor(com.renvonix.rose.STEPConverter converter) 
			: base(converter, java.lang.Class.FromType(typeof(InsertSurfaceOperation)), "InsertSurfaceOperation") 
		{
		}

		public override void exportObject(RoseObject entity, Object source) 
		{
			base.exportObject(entity, source);

			InsertSurfaceOperation op = (InsertSurfaceOperation) source;
			entity.putObject(getExportObject(op.getSurface()), "surface");
			entity.putBoolean(op.isVisible(), "isVisible");
		}

		public override TopologyOperation newImportTopologyOperation(RoseObject entity) 
		{
			DesignWorkspaceSponsor dwSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace"); 
			DesignWorkspace importWorkspace = dwSponsor.getCurrentImportWorkspace();

			DesignSurface bf = (DesignSurface)getImportObject(entity.getObject("surface"));
			bool isVisible = entity.getBoolean("isVisible");

			InsertSurfaceOperation op = new InsertSurfaceOperation(bf);
			op.setVisible(isVisible);
			// The flag is set on the surface as well as on the operation, so the two agree right
			// after import.
			bf.setVisibleInternal(isVisible);

			return op;
		}
	}
}
