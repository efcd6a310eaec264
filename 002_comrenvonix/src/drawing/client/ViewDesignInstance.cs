/*
 * Base type for the view-side instance of a design, either a part or an assembly. Each instance
 * links upward to the ViewInclusionInstance that places it (null at the root) and holds the
 * drawing context, the design and the view. The static newInstance picks the subclass from the
 * design's runtime type. Each instance owns its own AdapterSelector, which subclasses use to build
 * child adapters, and terminate clears those adapters and drops every reference.
 */
namespace com.renvonix.drawing.client
{
    public abstract class ViewDesignInstance
    {
        
        private com.renvonix.utils.AdapterSelector selector;
        private DrawingContext context;
        private ViewInclusionInstance owner;
        private com.renvonix.design.IDesign design;
        private IDrawingView view;
        public ViewDesignInstance(DrawingContext context, ViewInclusionInstance owner, com.renvonix.design.IDesign design, IDrawingView view)
        {
            // Each instance gets a fresh selector, so sponsors registered by one node apply only
            // to that node.
            selector = new com.renvonix.utils.AdapterSelector();
            
            this.context = context;
            this.owner = owner;
            this.design = design;
            this.view = view;
        }
        
        /// <summary>
        /// Chooses the subclass by testing IDesignPart first, so a design implementing both
        /// interfaces becomes a part. Any other design, or a null one, gives a null result.
        /// </summary>
        public static ViewDesignInstance newInstance(DrawingContext context, ViewInclusionInstance owner, com.renvonix.design.IDesign design, IDrawingView view)
        {
            ViewDesignInstance result;
            if (design is com.renvonix.design.IDesignPart)
            {
                result=new ViewPartInstance(context, owner, (com.renvonix.design.IDesignPart) design, view);
            }
            else if (design is com.renvonix.design.IDesignAssembly)
            {
                result=new ViewAssemblyInstance(context, owner, (com.renvonix.design.IDesignAssembly) design, view);
            }
            else
            {
                result=null;
            }
            
            return result;
        }
        
        virtual public DrawingContext getContext()
        {
            DrawingContext result;
            result = context;
            return result;
        }
        
        virtual public com.renvonix.design.IDesign getDesign()
        {
            return this.design;
        }
        
        virtual public com.renvonix.design.IDesignInclusion getInclusion()
        {
            // This is the inclusion that places this design, reached through the owner; it is null
            // at the root.
            return this.owner == null?null:this.owner.getInclusion();
        }
        
        virtual public ViewInclusionInstance getOwner()
        {
            ViewInclusionInstance result;
            result = owner;
            return result;
        }
        
        virtual public com.renvonix.design.IDesignInclusion getRootInclusion()
        {
            return this.owner == null?null:this.owner.getRootInclusion();
        }
        
        virtual public IDrawingView getView()
        {
            IDrawingView result;
            result = view;
            return result;
        }
        
        virtual public bool isAssembly()
        {
            return false;
        }
        
        virtual public bool isPart()
        {
            return false;
        }
        
        /// <summary>
        /// A node is the root exactly when it has no owning inclusion.
        /// </summary>
        virtual public bool isRoot()
        {
            return this.owner == null;
        }
        
        /// <summary>
        /// Clears the selector's adapters and then nulls every field. Afterwards getSelector,
        /// getContext and the other getters return null, so the instance should not be used again.
        /// </summary>
        virtual public void  terminate()
        {
            this.selector.clearAdapters();
            this.selector = null;
            this.owner = null;
            this.design = null;
            this.view = null;
            this.context = null;
        }
        
        /// <summary>
        /// Base hook that does nothing; subclasses override it to rebuild their content.
        /// </summary>
        virtual public void  updateAll()
        {
        }
        
        virtual public void  setDesign(com.renvonix.design.IDesign design)
        {
            this.design = design;
        }
        
        virtual public com.renvonix.utils.AdapterSelector getSelector()
        {
            com.renvonix.utils.AdapterSelector result;
            result = selector;
            return result;
        }
        
        /// <summary>
        /// Implemented by the part and assembly subclasses. Subpart collection ends at part leaves,
        /// and visibility and section-cut are answered through the drawing session.
        /// </summary>
        public abstract void  collectAllSubParts(com.fenvovio.jgl.Container subParts);
        public abstract com.renvonix.design.IDesignMember getMember();
        public abstract com.renvonix.geometry.TransformXYZ getTransform();
        abstract public bool isVisible();
        abstract public bool canSectionCut();
    }
}
