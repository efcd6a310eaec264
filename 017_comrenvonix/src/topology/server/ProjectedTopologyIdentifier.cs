using System;

namespace com.renvonix.topology.server
{
	
	/// <summary>
	/// Shared lookup that turns a stored proxy back into live topology for a drawing view.
	/// </summary>
	public abstract class ProjectedTopologyIdentifier : com.renvonix.topology.server.ProjectedObjectIdentifier
	{
		
		[com.ms.vjsharp.cor.JavaFlags(44)]
		public class NullProxyException : com.renvonix.topology.TopologyException
		{
			public NullProxyException(com.renvonix.design.ops.OperationTargetProxy proxy) : base(new java.lang.StringBuffer().append(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_TARGET_NO_LONGER")).append(proxy).ToString(), false)
			{
			}
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual com.renvonix.topology.ITopologyObject findTopologyTarget(com.renvonix.design.ops.OperationTargetProxy proxy, com.renvonix.design.server.DesignWorkspace workspace, com.renvonix.drawing.server.DrawingView view, com.renvonix.design.server.DesignMember member)
		{
			if (proxy == null)
			{
				throw new com.renvonix.topology.server.ProjectedTopologyIdentifier.NullProxyException(proxy);
			}
			com.renvonix.design.server.DesignMember mem;
			// get the topology context for the appropriate configuration 
			// this only gets the configuration for the design and the member but NOT the parts ...
			// for our purposes that doesn't matter so we can use either any of these things
			java.lang.Integer activeConfig;
			activeConfig = new java.lang.Integer(view.getActiveConfigurationID());
			if (member != null)
			{
				com.fenvovio.jgl.Sequence graveyard;
				graveyard = new com.fenvovio.jgl.Array();
				com.renvonix.design.server.DesignPart header;
				// The part is fetched only for the configuration id it writes into graveyard;
				// index 0 is read without checking whether the list is empty.
				header = (com.renvonix.design.server.DesignPart) member.getPart(activeConfig, graveyard);
				activeConfig = (java.lang.Integer) graveyard.at(0);
			}
			com.renvonix.topology.server.TopologyContext topologyContext;
			topologyContext = workspace.getTopologyContextForConfiguration(activeConfig, false);
			com.renvonix.utils.Guid designMemberGuid;
			designMemberGuid = member == null ? null : member.getGuid(); 
			com.renvonix.topology.ITopologyObject targetObject;
			// 1st find target object in a transient body if there
			targetObject = null;
			// Section views, and detail views of sections, hold a transient cut body, so the
			// target is looked up there first.
			if (view is com.renvonix.drawing.ISectionView || view is com.renvonix.drawing.server.DetailView && view.getReferenceView() is com.renvonix.drawing.server.SectionView)
			{
				com.renvonix.topology.ISolidBody body;
				body = view.getProjectedSolidBody(designMemberGuid);
				if (body != null)
				{
					com.renvonix.design.server.DesignWorkspace owner;
					owner = (com.renvonix.design.server.DesignWorkspace)view.getDesign().getOwner();
					targetObject = proxy.findTopologyTarget(owner, body);
					// The autograph is remembered against the section body before it is upgraded;
					// upgradeAutograph runs even when the lookup returned null.
					proxy.rememberAutograph(owner, body);
					proxy.upgradeAutograph(targetObject);
				}
			}
			else
			{
				com.renvonix.topology.ISolidBody body;
				body = view.getFlattenedProjectionBody();
				if (body != null)
				{
					targetObject = proxy.findTopologyTarget(workspace, body);
					if (targetObject != null)
					{
						proxy.upgradeAutograph(targetObject);
					}
				}
				else
				{
					mem = view.getDesignMemberUpdated(member, true);
					java.lang.Integer targetConfigurationID;
					targetConfigurationID = new java.lang.Integer(view.getActiveConfigurationID());
					if (view.getDesign() is com.renvonix.design.server.DesignAssembly)
					{
						// If the instance is suppressed we don't want to look for the target
						//    in the instance (becase the target won't be there
						bool bSuppressed;
						// A missing member is treated the same as a suppressed one, and the method
						// returns null.
						bSuppressed = mem == null || mem.isSuppressed(targetConfigurationID);
						if (bSuppressed)
						{
							return targetObject;
						}
						// Pass null here becuase the part is already included
						// in the instance 
						targetObject = proxy.findTopologyTarget(workspace, null, 
							targetConfigurationID, mem);
					}
					else
					{
						// Pass null here becuase the part is already included
						// in the instance 
						targetObject = proxy.findTopologyTarget(workspace, null, 
							targetConfigurationID, mem);
					}
					if (targetObject != null)
					{
						proxy.upgradeAutograph(targetObject);
					}
				}
			}
			return targetObject;
		}
		
		public ProjectedTopologyIdentifier()
		{
		}

		/// <summary>
		/// The body in which the view finds targetObject: a section view's transient cut body, else
		/// the view's flat pattern, else the design's body for the member.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual com.renvonix.topology.ISolidBody getSolidBody(com.renvonix.topology.ITopologyObject targetObject, com.renvonix.drawing.server.DrawingView view, com.renvonix.design.server.DesignMember member)
		{
			com.renvonix.utils.Guid memberGuid = member == null ? null : member.getGuid();
			com.renvonix.topology.ISolidBody body = null;
			if (view is com.renvonix.drawing.ISectionView || view is com.renvonix.drawing.server.DetailView && view.getReferenceView() is com.renvonix.drawing.server.SectionView)
			{
				body = view.getProjectedSolidBody(memberGuid);
			}
			if (body == null)
			{
				body = view.getFlattenedProjectionBody();
			}
			if (body == null)
			{
				body = view.getDesignSolidBody(memberGuid, true);
			}
			return body;
		}

		/// <summary>
		/// The index of targetObject in its body, under the topology context of the configuration
		/// that the view shows for the member.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual int getTopologyIndex(com.renvonix.topology.ITopologyObject targetObject, com.renvonix.design.server.DesignWorkspace workspace, com.renvonix.drawing.server.DrawingView view, com.renvonix.design.server.DesignMember member)
		{
			java.lang.Integer activeConfiguration = new java.lang.Integer(view.getActiveConfigurationID());
			com.fenvovio.jgl.Sequence graveyard = new com.fenvovio.jgl.Array();
			if (member != null)
			{
				member.getPart(activeConfiguration, graveyard);
			}
			if (graveyard.isEmpty())
			{
                graveyard.@add(activeConfiguration);
			}
			com.renvonix.topology.server.TopologyContext topologyContext = workspace.getTopologyContextForConfiguration((java.lang.Integer) graveyard.front(), false);
			return topologyContext.findTopologyIndex(targetObject, this.getSolidBody(targetObject, view, member));
		}

		/// <summary>
		/// Whether the member is hidden in the view; with no member the target counts as visible.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public static bool isHidden(com.renvonix.drawing.server.DrawingView view, com.renvonix.design.server.DesignMember member)
		{
			if (member == null)
			{
				return false;
			}
			com.renvonix.drawing.server.DesignInstancePropertyAdapter dipa = view.getInstancePropertyAdapter(member);
			return dipa == null || !dipa.getIsVisible();
		}

		/// <summary>
		/// A found target as the callers read it: the projected object, its figure in a sketch
		/// view (false in a projected view or without a view), and false; a hidden member gives
		/// three false entries.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public static com.fenvovio.jgl.Sequence makeTarget(object projectedObject, com.renvonix.geometry.FigureUV figure, com.renvonix.drawing.server.DrawingView view)
		{
			com.fenvovio.jgl.Sequence target = new com.fenvovio.jgl.Array();
            target.@add(projectedObject != null ? projectedObject : new java.lang.Boolean(false));
            target.@add(projectedObject != null && view != null && !view.getIsProjected() ? figure : new java.lang.Boolean(false));
            target.@add(new java.lang.Boolean(false));
			return target;
		}
	}
}
