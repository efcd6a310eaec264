/*
 * Converts ThickenSurfaceOperation objects to and from RoseObject entities on top of
 * BooleanOperationSponsor. The base class writes the shared boolean-operation data first and
 * supplies the operator on import. The surface body proxy, the reversed and both-sides flags and
 * the thickness parameter are stored under their own names. On import, the operation is rebuilt in
 * the workspace that the DesignWorkspace sponsor reports as its current import workspace.
 */
using System;
using System.Runtime.Remoting;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.rose;
using com.renvonix.topology;
namespace com.renvonix.design.rose
{
	/// <summary> Class ThickenSurfaceOperationSponsor - For converting ThickenSurfaceOperation objects to and from a RoseObject</summary>
	public sealed class ThickenSurfaceOperationSponsor:BooleanOperationSponsor
	{
		
		/// <summary> Constructs a new ThickenSurfaceOperationSponsor</summary>
		public ThickenSurfaceOperationSponsor(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(ThickenSurfaceOperation)), "ThickenSurfaceOperation")
		{
			return ;
		}
		
		public override void  exportObject(RoseObject entity, System.Object source) 
		{
			base.exportObject(entity, source);
			ThickenSurfaceOperation op = (ThickenSurfaceOperation) source;
			// Need to export the surface body too to keep the references alive.
			OperationTargetProxy surfaceBody = op.getSurfaceProxy();
			entity.putObject(getExportObject(surfaceBody), "surfaceBodyProxy");
			
			entity.putBoolean(op.isReversed(), "isReversed");
			entity.putBoolean(op.isBothSides(), "isBothSides");
			entity.putObject(getExportObject(op.getThickness()), "dThickness");
		}
		
		public override BooleanOperation newImportBooleanOperation(RoseObject entity, BooleanOperator @operator) 
		{
            // The workspace is not stored in the entity; it is taken from the DesignWorkspace
            // sponsor's current import workspace, so it depends on that sponsor's state at the
            // time of the call.
            DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
            DesignWorkspace designWorkspace = designWorkspaceSponsor.getCurrentImportWorkspace();
			OperationTargetProxy surfaceBody = (OperationTargetProxy) getImportObject(entity.getObject("surfaceBodyProxy"));
			bool reversed = entity.getBoolean("isReversed");
			bool bothSides = entity.getBoolean("isBothSides");
			com.renvonix.parametrics.server.DoubleParameter thickness = (com.renvonix.parametrics.server.DoubleParameter) getImportObject(entity.getObject("dThickness"));
			return new ThickenSurfaceOperation(designWorkspace, surfaceBody, reversed, bothSides, thickness, @operator);
		}
	}
}
