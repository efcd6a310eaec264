/*
 * View-side instance of a single part, the leaf of the instance tree built by assembly instances.
 * Its transform starts as the identity and is replaced when setMember supplies a member, evaluated
 * for the view's active configuration. Visibility and section-cut status come from the drawing
 * session for that member and view. It also creates, on first request, one topology instance per
 * edge or silhouette edge and caches it.
 */
using System;
namespace com.renvonix.drawing.client
{
    
    public class ViewPartInstance:ViewDesignInstance
    {
        /// <summary>
        /// Stays the identity until setMember receives a non-null member.
        /// </summary>
        private com.renvonix.geometry.TransformXYZ transform;
        private com.renvonix.design.IDesignPart part;
        private com.renvonix.design.IDesignMember member;
        /// <summary>
        /// Cache from an edge source object to its ViewTopologyInstance, used by
        /// getTopologyInstance.
        /// </summary>
        private com.fenvovio.jgl.HashMap edgeMap;
        override public com.renvonix.geometry.TransformXYZ getTransform()
        {
            com.renvonix.geometry.TransformXYZ result;
            result = transform;
            return result;
        }
        
        /// <summary>
        /// True whenever an inclusion places the part, that is, whenever it is not a root part.
        /// </summary>
        virtual public bool hasInclusions()
        {
            return this.getOwner() != null;
        }
        
        override public bool isPart()
        {
            return true;
        }
        
        override public bool canSectionCut()
        {
            com.renvonix.drawing.IDrawingSession session=this.getContext().getSession();
            return session.getMemberCanSectionCut(this.member, this.getView());
        }
        
        override public bool isVisible()
        {
            return this.getContext().getSession().getMemberVisibility(this.member, this.getView());
        }
        
        /// <summary>
        /// A null member is stored but leaves the previous transform in place. Otherwise the
        /// transform is taken for the view's active configuration at the time of the call.
        /// </summary>
        virtual public void  setMember(com.renvonix.design.IDesignMember member)
        {
            this.member = member;
            
            if (member != null)
            {
                transform = member.getTransform(new java.lang.Integer(this.getView().getActiveConfigurationID()));
            }
        }
        
        virtual public void  setPart(com.renvonix.design.IDesignPart part)
        {
            this.part = part;
        }
        
        private void  setTransform(com.renvonix.geometry.TransformXYZ transform)
        {
            this.transform = transform;
        }
        
        override public void  terminate()
        {
            base.terminate();
            this.part = null;
            this.member = null;
        }
        
        override public void  updateAll()
        {
            base.updateAll();
        }
        public  ViewPartInstance(DrawingContext context, ViewInclusionInstance owner, com.renvonix.design.IDesignPart part, IDrawingView view):base(context, owner, part, view)
        {
            transform = com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
            edgeMap = new com.fenvovio.jgl.HashMap();
            this.part = part;
        }
        
        /// <summary>
        /// A part is its own only subpart; assembly walks reach parts through this.
        /// </summary>
        override public void  collectAllSubParts(com.fenvovio.jgl.Container subParts)
        {
            subParts.add(this);
        }
        
        /// <summary>
        /// Lists the inclusions from the one placing this part up to the one in the root assembly,
        /// leaf first, which is the reverse of getGuidPath's order. Example: a part placed by i2 in
        /// A, with A placed by i1 in the root, gives [i2, i1]. A root part gives an empty list.
        /// </summary>
        virtual public com.fenvovio.jgl.Sequence getInclusions()
        {
            com.fenvovio.jgl.Array inclusions=new com.fenvovio.jgl.Array();
            ViewInclusionInstance owner=this.getOwner();
            
            while (owner != null)
            {
                inclusions.add(owner.getInclusion());
                ViewAssemblyInstance viewAssembly=owner.getOwner();
                owner = viewAssembly == null?null:viewAssembly.getOwner();
            }
            
            return inclusions;
        }
        override public com.renvonix.design.IDesignMember getMember()
        {
            com.renvonix.design.IDesignMember result;
            result = member;
            return result;
        }
        virtual public com.renvonix.design.IDesignPart getPart()
        {
            return this.part;
        }
        
        /// <summary>
        /// Returns the cached instance for source, creating one the first time. An IEdge gets a
        /// ViewEdgeInstance; anything else is cast to SilhouetteEdge, so source must be one of
        /// those two types.
        /// </summary>
        virtual public ViewTopologyInstance getTopologyInstance(System.Object source)
        {
            ViewTopologyInstance instance=(ViewTopologyInstance) this.edgeMap.get(source);
            if (instance == null)
            {
                if (source is com.renvonix.topology.IEdge)
                {
                    instance = new ViewEdgeInstance((com.renvonix.topology.IEdge) source, this);
                }
                else
                {
                    instance = new ViewSilhouetteEdge((com.renvonix.topology.SilhouetteEdge) source, this);
                }
                
                this.edgeMap.add(source, instance);
            }
            
            return instance;
        }
    }
}
