/*
 * Adapter standing for one inclusion of a design inside an assembly's view instance. It keeps the
 * owning ViewAssemblyInstance, the adapted design inclusion and the view instance of the included
 * design, which it builds on construction. update refreshes that included instance and copies the
 * inclusion's design index, and getRoot climbs the owner chain.
 */
using System;
namespace com.renvonix.drawing.client
{
    public class ViewInclusionInstance:com.renvonix.utils.IAdapter
    {
        private ViewAssemblyInstance owner;
        private com.renvonix.design.IDesignInclusion inclusion;
        private ViewDesignInstance design;
        /// <summary>
        /// Copy of the inclusion's included-design index. Only update refreshes it, and it reads 0
        /// before the first update.
        /// </summary>
        private int index;
        public  ViewInclusionInstance(DrawingContext context, ViewAssemblyInstance owner, com.renvonix.design.IDesignInclusion inclusion, IDrawingView view)
        {
            this.owner = owner;
            this.inclusion = inclusion;
            com.renvonix.design.IDesign incdesign=inclusion.getIncludedDesign();
            if (incdesign != null)
            {
                // Builds the child view instance recursively. It stays null when the inclusion has
                // no included design or when newInstance does not recognise the design type.
                this.design = ViewDesignInstance.newInstance(context, this, incdesign, view);
            }
        }
        
        virtual public System.Object getSource()
        {
            return this.inclusion;
        }

        virtual public System.String getText()
        {
            return null;
        }

        virtual public ViewDesignInstance getIncludedDesign()
        {
            return this.design;
        }

        virtual public com.renvonix.design.IDesignInclusion getInclusion()
        {
            return this.inclusion;
        }

        virtual public int getIncludedDesignIndex()
        {
            return index;
        }

        virtual public ViewAssemblyInstance getOwner()
        {
            return this.owner;
        }

        /// <summary>
        /// Climbs one assembly level per call, from this inclusion to its owning assembly's owning
        /// inclusion, until it reaches an inclusion that sits in the root assembly.
        /// </summary>
        virtual public ViewInclusionInstance getRoot()
        {
            return isRoot()?this:this.owner.getOwner().getRoot();
        }

        virtual public com.renvonix.design.IDesignInclusion getRootInclusion()
        {
            return this.getRoot().getInclusion();
        }
        virtual public bool isRoot()
        {
            // Needs a non-null owner. True when the owning assembly has no owner of its own, that
            // is, when the inclusion sits directly in the root assembly.
            return this.owner.getOwner() == null;
        }
        
        virtual public void  terminate()
        {
            if (this.design != null)
            {
                this.design.terminate();
            }
            
            this.owner = null;
            this.inclusion = null;
            this.design = null;
        }
        
        /// <summary>
        /// Updates the included design's subtree first, then reads the index from the inclusion.
        /// </summary>
        virtual public void  update()
        {
            if (this.design != null)
            {
                this.design.updateAll();
            }
            
            this.index = this.inclusion.getIncludedDesignIndex();
        }
    }
}
