/*
 * Wraps an integer lump handle from a part as a topology lump, with the part keeping one cached
 * adapter per handle. Shell, face and edge queries hand the handle and the stored surface body to
 * the shared entity-adapter helpers. The owning body is found from the handle alone.
 */
using com.renvonix.topology;

using com.fenvovio.jgl;
using com.ms.vjsharp.cor;

namespace com.renvonix.acis
{
	[JavaInterfaces("1;com/renvonix/topology/ILump;")]
	public sealed class ACISLumpAdapter : ACISEntityAdapter, ILump
	{
		/// <summary>
		/// Null unless the three-argument factory set it; forwarded to the shell, face and edge
		/// lookups.
		/// </summary>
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
			// Looks in the part's cache first; only a miss with a nonzero handle creates and
			// registers an adapter, so handle 0 returns null.
			if (((adapter = part.findLump(lump)) == null) && (lump != 0))
				part.addLump(adapter = new ACISLumpAdapter(part, lump));
			return adapter;
		}
		
		[JavaFlags(8)]
		public static ACISLumpAdapter newInstance(ACISPartAdapter part, ACISSurfaceBodyAdapter surfaceBody, int lump)
		{
			ACISLumpAdapter lumpAdapter = com.renvonix.acis.ACISLumpAdapter.newInstance(part, lump);
			// The surface body is reassigned on every call, including when the adapter came from
			// the part's cache. A lump handle of 0 gives null.
			if (lumpAdapter != null)
			{
				lumpAdapter.surfaceBody = surfaceBody;
			}
			return lumpAdapter;
		}
		
		public override bool belongsToSurface()
		{
			return false;
		}
		
		public Sequence getShells()
		{
			return ACISEntityAdapter.getShellsForEntity(getPart(), surfaceBody, lump);
		}
		
		public Sequence getFaces()
		{
			return ACISEntityAdapter.getFacesForEntity(getPart(), surfaceBody, lump);
		}
		
		public Sequence getEdges()
		{
			return ACISEntityAdapter.getEdgesForEntity(getPart(), surfaceBody, lump);
		}
		
		public ISolidBody getOwningBody()
		{
			return getBody();
		}
		
		public ACISBodyAdapter getBody()
		{
			// Unlike the other queries, the body lookup does not use the surface body.
			return ACISEntityAdapter.getBodyForEntity(getPart(), lump);
		}
	}
}
