/*
 * Converts holders that pair a plane with a topological surface, storing references to both under
 * planeXYZ and surface.
 */
namespace com.renvonix.design.rose
{

	
	public class SurfaceHolderSponsor : com.renvonix.rose.ConversionSponsor
	{
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public SurfaceHolderSponsor(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.SurfaceHolder)), "SurfaceHolder")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			com.renvonix.design.server.SurfaceHolder surfaceHolder = (com.renvonix.design.server.SurfaceHolder) source;
			
			entity.putObject(getExportObject(surfaceHolder.getPlane()), "planeXYZ");
			entity.putObject(getExportObject(surfaceHolder.getSurface()), "surface");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			// The plane and the surface are resolved from their referenced entities before the
			// holder is built.
			com.renvonix.geometry.PlaneXYZ plane = (com.renvonix.geometry.PlaneXYZ) getImportObject(entity.getObject("planeXYZ"));
			com.renvonix.topology.server.Surface surface = (com.renvonix.topology.server.Surface) getImportObject(entity.getObject("surface"));
			DesignWorkspaceSponsor wss = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			System.Object tmpObject;
			// The workspace is not read from the entity; the holder is bound to the
			// DesignWorkspace sponsor's current import workspace.
			tmpObject =  new com.renvonix.design.server.SurfaceHolder(wss.getCurrentImportWorkspace(), plane, surface);
			
			return tmpObject;
		}
	}
}
