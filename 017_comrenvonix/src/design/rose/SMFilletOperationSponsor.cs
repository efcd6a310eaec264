/*
 * Maps fillet operations to and from STEP entities on top of the multiple-edge sponsor. Export
 * writes nothing beyond the base export, and getSetbackOverride offers the fillet radius as the
 * setback. Import rebuilds the fillet in the current import workspace from the setback and target
 * proxies it is handed.
 */
namespace com.renvonix.design.rose
{

	
	public sealed class SMFilletOperationSponsor : MultipleEdgeOperationSponsor
	{
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public SMFilletOperationSponsor(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.SMFilletOperation)), "SMFilletOperation")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public sealed override void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			// No fillet-specific attributes are written, so the entity holds only what the base
			// export puts there.
			base.exportObject(entity, source);
			
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public sealed override com.renvonix.parametrics.server.DoubleParameter getSetbackOverride(System.Object source)
		{
			com.renvonix.design.ops.SMFilletOperation fillet = (com.renvonix.design.ops.SMFilletOperation) source;
			// The radius stands in as the setback value, and the cast assumes getRadius yields a
			// DoubleParameter.
			return (com.renvonix.parametrics.server.DoubleParameter) fillet.getRadius();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public sealed override com.renvonix.design.ops.MultipleEdgeOperation newImportMultipleEdgeOperation(com.renvonix.rose.RoseObject entity, com.renvonix.parametrics.server.DoubleParameter setback, com.fenvovio.jgl.Sequence targetProxies)
		{
			// The received setback becomes the fillet's radius argument, and the workspace is the
			// one the DesignWorkspace sponsor reports as current.
			DesignWorkspaceSponsor wss = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace"); com.renvonix.design.ops.SMFilletOperation fillet = new com.renvonix.design.ops.SMFilletOperation(wss.getCurrentImportWorkspace(), targetProxies, setback);
			return fillet;
		}
	}
}
