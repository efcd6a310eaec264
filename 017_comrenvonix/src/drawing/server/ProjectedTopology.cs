/*
 * Resolves the design-side topology behind a projected drawing object. getTopologyContext goes
 * from the drawing view to its design, narrows that design through the Orb singleton to a server
 * Design, and takes the topology context of its workspace. getSolidBody and getMember build on the
 * same view, and pass the member guid only when the view's design is an assembly.
 */
using System;
using com.ms.vjsharp.lang;
using com.renvonix.drawing;
using com.renvonix.drawing.server;
using com.renvonix.design;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.geometry;
using com.renvonix.design.server;
using com.renvonix.utils;
using com.renvonix.net;

namespace com.renvonix.drawing.server
{
	
	[System.Serializable()]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/drawing/IProjectedTopology;")]
	public abstract class ProjectedTopology : com.renvonix.drawing.server.ProjectedObject, com.renvonix.drawing.IProjectedTopology
	{
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual com.renvonix.topology.ISolidBody getSolidBody()
		{
			com.renvonix.topology.ISolidBody result = null;
			// Without a topology context no body is looked up and null is returned.
			if (getTopologyContext() != null)
			{
				com.renvonix.utils.Guid designGuid = null;
				
				// For a non-assembly design, designGuid stays null and the view is asked for its
				// body with a null guid.
				if (view.getDesign() is IDesignAssembly)
				{
					designGuid = this.getMemberGuid();
				}
				result = view.getDesignSolidBody(designGuid, true);
			}
			return result;
		}
		
		public virtual com.renvonix.design.IDesignMember getMember()
		{
			IDesign design = view.getDesign();
			// Only assembly designs have members, so any other design, including null, gives null.
			if (design is IDesignAssembly)
			{
				com.renvonix.utils.Guid designGuid = this.getMemberGuid();
				return view.getMember(designGuid);
			}
			return null;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual com.renvonix.topology.server.TopologyContext getTopologyContext()
		{
			IDrawingView drawingView = this.getDrawingView();
			if (drawingView != null)
			{
				IDesign design = drawingView.getDesign();
				if (design != null)
				{
					// The cast throws InvalidCastException if the narrowed object is not a server
					// Design.
					Design serverDesign = (Design) Orb.getSingleton().narrow(design);
					return serverDesign.getWorkspace().getTopologyContext();
				}
			}
			return null;
		}
	}
}
