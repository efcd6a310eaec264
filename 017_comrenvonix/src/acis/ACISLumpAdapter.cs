using com.renvonix.topology;

using com.fenvovio.jgl;
using com.ms.vjsharp.cor;

namespace com.renvonix.acis
{
	[JavaInterfaces("1;com/renvonix/topology/ILump;")]
	public sealed class ACISLumpAdapter : ACISEntityAdapter, ILump
	{
		private ACISSurfaceBodyAdapter surfaceBody;
		private int lump;
		
		[JavaFlags(0)]
		public ACISLumpAdapter(ACISPartAdapter part, int lump) : base(part, lump)
		{
			this.lump = lump;
		}
		
		[JavaFlags(8)]
		public static ACISLumpAdapter newInstance(ACISPartAdapter part, int lump)
		{
			ACISLumpAdapter adapter;
			// Same caching rule as loops: one adapter per lump handle per part, and a zero handle
			// returns null without adding anything.
			if (((adapter = part.findLump(lump)) == null) && (lump != 0))
				part.addLump(adapter = new ACISLumpAdapter(part, lump));
			return adapter;
		}
		
		[JavaFlags(8)]
		public static ACISLumpAdapter newInstance(ACISPartAdapter part, ACISSurfaceBodyAdapter surfaceBody, int lump)
		{
			ACISLumpAdapter lumpAdapter = com.renvonix.acis.ACISLumpAdapter.newInstance(part, lump);
			// The surface body is reassigned on every call, including when the adapter came from
			// the part's cache.
			lumpAdapter.surfaceBody = surfaceBody;
			return lumpAdapter;
		}
		
		public override bool belongsToSurface()
		{
			return false;
		}
		
		public Sequence getShells()
		{
			Sequence shells = ACISEntityAdapter.getShellsForEntity(getPart(), surfaceBody, lump);
			return shells;
		}
		
		public Sequence getFaces()
		{
			Sequence faces = ACISEntityAdapter.getFacesForEntity(getPart(), surfaceBody, lump);
			return faces;
		}
		
		public Sequence getEdges()
		{
			Sequence edges = ACISEntityAdapter.getEdgesForEntity(getPart(), surfaceBody, lump);
			return edges;
		}
		
		public ISolidBody getOwningBody()
		{
			ISolidBody body = getBody();
			return body;
		}
		
		public ACISBodyAdapter getBody()
		{
			ACISBodyAdapter body = ACISEntityAdapter.getBodyForEntity(getPart(), lump);
			return body;
		}
	}
}
