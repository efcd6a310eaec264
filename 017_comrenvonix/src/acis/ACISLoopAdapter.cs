/*
 * Wraps an integer loop handle from a part as a topology loop, with the part caching one adapter
 * per handle so repeated lookups share it. Face, edge and coedge queries pass the handle and the
 * stored surface body to the shared entity-adapter helpers or to the part's own loop calls. Only
 * the three-argument factory sets the surface body, so adapters from the two-argument one carry
 * null there.
 */
using com.renvonix.topology;
using com.fenvovio.jgl;
using com.ms.com;
using com.ms.vjsharp.cor;

namespace com.renvonix.acis
{
	[JavaInterfaces("1;com/renvonix/topology/ILoop;")]
	public sealed class ACISLoopAdapter : ACISEntityAdapter, ILoop
	{
		/// <summary>
		/// Set only by the three-argument factory; forwarded to the face, edge and coedge lookups
		/// so the adapters they return share it.
		/// </summary>
		private ACISSurfaceBodyAdapter surfaceBody;
		private int loop;
		
		[JavaFlags(0)]
		public ACISLoopAdapter(ACISPartAdapter part, int loop) : base(part, loop)
		{
			this.loop = loop;
		}
		
		[JavaFlags(8)]
		public static ACISLoopAdapter newInstance(ACISPartAdapter part, int loop)
		{
			ACISLoopAdapter adapter;
			// Checks the part's cache first; only a miss with a nonzero handle builds and
			// registers a new adapter, so handle 0 returns null.
			if (((adapter = part.findLoop(loop)) == null) && (loop != 0))
				part.addLoop(adapter = new ACISLoopAdapter(part, loop));
			return adapter;
		}
		
		[JavaFlags(8)]
		public static ACISLoopAdapter newInstance(ACISPartAdapter part, ACISSurfaceBodyAdapter surfaceBody, int loop)
		{
			ACISLoopAdapter loopAdapter = com.renvonix.acis.ACISLoopAdapter.newInstance(part, loop);
			// This overwrites surfaceBody even on a cached adapter, so the last caller's surface
			// body wins. A loop handle of 0 gives null.
			if (loopAdapter != null)
			{
				loopAdapter.surfaceBody = surfaceBody;
			}
			return loopAdapter;
		}
		
		public override bool belongsToSurface()
		{
			// Returns false for loops whatever surface body is stored.
			return false;
		}
		
		public IFace getFace()
		{
			try
			{
				// COM failures from the part's loop query are rethrown as the package's runtime
				// exception.
				int face = getPart().getPart().loopGetFace(loop);
				return com.renvonix.acis.ACISFaceAdapter.newInstance(getPart(), surfaceBody, face);
			}
			catch (ComException comException)
			{
				throw new ACISRuntimeException(comException);
			}
		}
		
		public Sequence getEdgeReferences()
		{
			return ACISEntityAdapter.getCoedgesForEntity(getPart(), surfaceBody, loop);
		}
		
		public Sequence getEdges()
		{
			return ACISEntityAdapter.getEdgesForEntity(getPart(), surfaceBody, loop);
		}
		
		public ISolidBody getOwningBody()
		{
			return getBody();
		}
		
		public bool isOuter()
		{
			return getPart().getPart().loopGetIsOuter(loop);
		}
		
		public ACISBodyAdapter getBody()
		{
			return ACISEntityAdapter.getBodyForEntity(getPart(), loop);
		}
	}
}
