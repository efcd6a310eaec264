/*
 * Frame adapter for constraint symbols that remembers the decal mesh it last created, so callers
 * can read it back through getMesh or replace it with setMesh; the constructor passes null as the
 * base's third argument.
 */
using com.renvonix.ui.directX;
using com.ms.vjsharp.cor;
using com.ms.wfc.ui;
using com.renvonix.engineering.app;
namespace com.renvonix.engineering.app
{
	[JavaInterfaces("1;com/renvonix/engineering/IConstraintSymbolConstants;")]
	public class ConstraintSymbolFrameAdapter:FrameAdapter, IConstraintSymbolConstants
	{
		private MeshAdapter mesh;
		public ConstraintSymbolFrameAdapter(GeometryCanvas canvas, object source):base(canvas, source, null)
		{
		}
		
		public virtual MeshAdapter getMesh()
		{
			return mesh;
		}
		
		public override MeshAdapter newDecalMesh(Bitmap bitmap)
		{
			mesh = base.newDecalMesh(bitmap);
			return mesh;
		}
		
		public virtual void  setMesh(MeshAdapter mesh)
		{
			this.mesh = mesh;
		}
	}
}
