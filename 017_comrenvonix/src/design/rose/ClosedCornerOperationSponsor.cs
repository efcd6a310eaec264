/*
 * Converts ClosedCornerOperation topology operations to and from STEP entities. Export adds the
 * edge proxy and the corner type to the base topology data. Import resolves the edge proxy, reads
 * the corner type, and constructs the operation in the DesignWorkspace sponsor's current import
 * workspace.
 */
using System;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.renvonix.rose;
using com.renvonix.design.ops;
using com.renvonix.design.server;
namespace com.renvonix.design.rose
{
	
	public class ClosedCornerOperationSponsor:TopologyOperationSponsor
	{
		[JavaFlags(0)]
		public ClosedCornerOperationSponsor(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(ClosedCornerOperation)), "ClosedCornerOperation")
		{
		}
		
		[JavaFlags(0x4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			base.exportObject(entity, source);
			ClosedCornerOperation cqo = (ClosedCornerOperation) source;
			entity.putObject(getExportObject(cqo.getEdgeProxy()), "edgeProxy");
			// The corner type is stored under the attribute name "nJointType", and import reads it
			// from the same name, so the two must stay aligned.
			entity.putInteger(cqo.getCornerType(), "nJointType");
		}
		
		[JavaFlags(0x4)]
		public override TopologyOperation newImportTopologyOperation(RoseObject entity)
		{
			// Uses the workspace currently being imported, obtained from the sponsor registered as
			// "DesignWorkspace".
			DesignWorkspaceSponsor workspaceSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
			DesignWorkspace designWorkspace = workspaceSponsor.getCurrentImportWorkspace();
			OperationTargetProxy edgeProxy = (OperationTargetProxy) getImportObject(entity.getObject("edgeProxy"));
			int cornerType = entity.getInteger("nJointType");
			return new ClosedCornerOperation(designWorkspace, edgeProxy, cornerType);
		}
	}
}
