/*
 * Trims the part's solid body with a chosen surface. The surface is held as a proxy and resolved
 * to a design surface; its body for the active configuration is then passed, together with the
 * reversed flag, to the blank body's trim. The constructor turns patterning off, overriding the
 * base default. getTargets resolves proxies to surfaces rather than topology and skips any that
 * fail, and it does so only when the workspace owns a part. executePart stops with an
 * ACISException if either the blank body or the surface body is missing.
 */
#pragma warning disable 108
#pragma warning disable 162
namespace com.renvonix.design.ops
{
	using System;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp;
	
	[JavaInterfaces("1;com/renvonix/design/ITrimModelOperation;")]
	public class TrimModelOperation : TopologyOperation, ITrimModelOperation
	{
		private OperationTargetProxy surfaceProxy;
		private bool reversed;
		
		public TrimModelOperation(server.DesignWorkspace workspace, OperationTargetProxy surfaceProxy, bool isReversed) : base(workspace)
		{
			this.surfaceProxy = surfaceProxy;
			this.reversed = isReversed;
			// Runs after the base constructor has set patternable to true, so the false value is
			// the one kept.
			this.setIsPatternable(false);
		}
		
		public virtual bool isReversed()
		{
			return (bool) this.reversed;
		}
		
		public override fenvovio.jgl.Sequence getTargetProxies()
		{
			fenvovio.jgl.Sequence proxies = base.getTargetProxies();
			// Appends the surface proxy after any proxies from the base.
			proxies.add(this.getSurfaceProxy());
			return proxies;
		}
		
		public virtual OperationTargetProxy getSurfaceProxy()
		{
			return (OperationTargetProxy) this.surfaceProxy;
		}
		
		/// <summary>
		/// Unlike the base, each proxy resolves through findSurface, and a failure is skipped
		/// without logging. Example: with no base proxies, a found surface gives [surface] and a
		/// missing one gives an empty sequence.
		/// </summary>
		public override fenvovio.jgl.Sequence getTargets()
		{
			fenvovio.jgl.Sequence proxies = this.getTargetProxies();
			fenvovio.jgl.Sequence targets = new fenvovio.jgl.Array();
			server.Design workspaceDesign = this.getWorkspace().getOwnedDesignLocal();
			if (workspaceDesign is server.DesignPart && !proxies.isEmpty())
			{
				fenvovio.jgl.ForwardIterator proxiesi = proxies.start();
				while (!proxiesi.atEnd())
				{
					object item = proxiesi.nextElement();
					if (item is OperationTargetProxy)
					{
						try
						{
							IDesignSurface surface = ((OperationTargetProxy) item).findSurface(this.getWorkspace());
							targets.add(surface);
						}
						catch (topology.TopologyException ex)
						{
							topology.TopologyException exception = ex;
						}
					}
					else
					{
						targets.add(item);
					}
				}
			}
			return targets;
		}
		
		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual string getSurfaceBodyName()
		{
			// Throws TopologyException when the surface cannot be found; the surface must also be
			// an INameProducer, or the cast fails.
			IDesignSurface surface = (IDesignSurface) this.getTargetFromProxy((OperationTargetProxy) this.surfaceProxy);
			return (string) ((utils.INameProducer) surface).getName();
		}
		
		[JavaFlags(0x04)]
		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public override void executePart(server.DesignPartState state, topology.server.TopologyTransaction transaction)
		{
			server.DesignPart part = (server.DesignPart) this.getWorkspace().getOwnedDesignLocal();
			// The blank body is the part's own solid; when there is none, execution stops before
			// any trim.
			topology.server.SolidBody blankBody = part.getSolidBodyLocal();
			if (blankBody == null)
			{
				throw new acis.ACISException(new java.lang.Exception(executive.locale.LString.getLocalizedString("STR_NO_BLANK_BODY_EXCEPTION")));
			}
			topology.ISolidBody surfaceBody = this.getSurfaceBody();
			if (surfaceBody == null)
			{
				throw new acis.ACISException(new java.lang.Exception(executive.locale.LString.getLocalizedString("STR_NO_SURFACE_FOUND")));
			}
			blankBody.trimBodyWithSurface((topology.server.SolidBody) surfaceBody, (bool) this.reversed, (int) 2);
		}
		
		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		private IDesignSurface getTargetFromProxy(OperationTargetProxy surfaceProxy)
		{
			return surfaceProxy.findSurface(this.getWorkspace());
		}
		
		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		private topology.ISolidBody getSurfaceBody()
		{
			IDesignSurface surface = (IDesignSurface) this.getTargetFromProxy((OperationTargetProxy) this.surfaceProxy);
			// The surface body is looked up for the owner design's active configuration, so the
			// trim uses whichever configuration is active when execute runs.
			IDesign design = this.getState().getOwner().getOwnedDesign();
			java.lang.Integer configurationID = design.getActiveConfiguration().getId();
			return surface.getSurfaceBody(configurationID);
		}
	}
}
