/*
 * Wraps an integer coedge handle from an ACIS part as a topology edge reference. The factories
 * cache one adapter per handle in the part through findCoedge and addCoedge. Queries call into the
 * part's underlying object through getPart().getPart() and rethrow ComException as
 * ACISRuntimeException. The surfaceBody stored by the three-argument factory is passed on to the
 * edge, loop and partner adapters built from this coedge.
 */
namespace com.renvonix.acis
{
	
	public sealed class ACISCoEdgeAdapter:ACISEntityAdapter, com.renvonix.topology.IEdgeReference
	{
		private ACISSurfaceBodyAdapter surfaceBody;
		private int coedge;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public ACISCoEdgeAdapter(ACISPartAdapter part, int coedge):base(part, coedge)
		{
			this.coedge = coedge;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static ACISCoEdgeAdapter newInstance(ACISPartAdapter part, int coedge)
		{
			// An adapter already cached for this handle is reused; a handle of 0 is never created
			// or registered.
			ACISCoEdgeAdapter retval = part.findCoedge(coedge);
			
			if (retval == null && coedge != 0)
			{
				part.addCoedge(retval = new ACISCoEdgeAdapter(part, coedge));
			}
			
			return retval;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static ACISCoEdgeAdapter newInstance(ACISPartAdapter part, ACISSurfaceBodyAdapter surfaceBody, int coedge)
		{
			// Returns null when the coedge handle is 0.
			ACISCoEdgeAdapter retval = newInstance(part, coedge);
			if (retval != null)
			{
				// This also overwrites surfaceBody on a cached instance, so the most recent
				// caller's body is the one kept.
				retval.surfaceBody = surfaceBody;
			}
			return retval;
		}
		
		public override bool belongsToSurface()
		{
			return false;
		}
		
		public com.renvonix.topology.IEdge getEdge()
		{
			try
			{
				int edge = getPart().getPart().coedgeGetEdge(coedge);
				return ACISEdgeAdapter.newInstance(getPart(), surfaceBody, edge);
			}
			catch (com.ms.com.ComException e)
			{
				
				throw new ACISRuntimeException(e);
			}
		}
		
		public com.renvonix.topology.ILoop getLoop()
		{
			try
			{
				int loop = getPart().getPart().coedgeGetLoop(coedge);
				return ACISLoopAdapter.newInstance(getPart(), surfaceBody, loop);
			}
			catch (com.ms.com.ComException e)
			{
				
				throw new ACISRuntimeException(e);
			}
		}
		
		public com.renvonix.topology.IEdgeReference getPartner()
		{
			try
			{
				int partner = getPart().getPart().coedgeGetPartner(coedge);
				// A partner handle of 0 means there is no partner coedge.
				if (partner == 0)
				{
					return null;
				}
				return newInstance(getPart(), surfaceBody, partner);
			}
			catch (com.ms.com.ComException e)
			{
				
				throw new ACISRuntimeException(e);
			}
		}
		
		public com.renvonix.geometry.IParametricCurve getParametricCurve()
		{
			return null;
		}
		
		public bool isReversed()
		{
			// The sense query is not wrapped, so a ComException from it propagates unchanged.
			return getPart().getPart().coedgeGetSense(coedge);
		}
		
		public com.renvonix.topology.ISolidBody getOwningBody()
		{
			return getBody();
		}
		
		public ACISBodyAdapter getBody()
		{
			// The body is resolved from the stored handle, independently of surfaceBody.
			return getBodyForEntity(getPart(), coedge);
		}
	}
}
