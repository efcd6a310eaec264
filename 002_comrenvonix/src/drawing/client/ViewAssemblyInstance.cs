/*
 * Represents one assembly in a drawing view's instance tree and keeps one ViewInclusionInstance
 * for each inclusion of the assembly; each of those wraps the view instance of the included part
 * or sub-assembly. The constructor registers an InclusionSponsor on the instance's own adapter
 * selector. updateAll then rebuilds the inclusion list by asking that selector for each design
 * inclusion's adapter and updating it, which recurses down the tree. collectAllSubParts, isVisible
 * and canSectionCut walk down to the part leaves. getGuidPath and getTransformWithRespectToRoot
 * climb through owners to the root, and terminate tears the subtree down child first.
 */
using System;
namespace com.renvonix.drawing.client
{
    
    public class ViewAssemblyInstance:ViewDesignInstance
    {
        /// <summary>
        /// Factory sponsor the adapter selector uses to build a ViewInclusionInstance for an
        /// IDesignInclusion. It carries the context, owning assembly and view that constructor
        /// needs.
        /// </summary>
        public class InclusionSponsor : com.renvonix.utils.FactorySponsor
        {
            private ViewAssemblyInstance enclosing_instance;
            public readonly DrawingContext context;
            public readonly ViewAssemblyInstance ownerAssembly;
            public readonly IDrawingView view;

            public override object newInstance(System.Object argument)
            {
                // The argument is cast to IDesignInclusion, so the selector may only pass
                // inclusions here.
                return new ViewInclusionInstance(context, ownerAssembly, (com.renvonix.design.IDesignInclusion) argument, view);
            }
            
            public  InclusionSponsor(ViewAssemblyInstance enclosing_instance, java.lang.Class sponsoredClass, DrawingContext context, ViewAssemblyInstance ownerAssembly, IDrawingView view):base(sponsoredClass)
            {
                this.enclosing_instance = enclosing_instance;
                // A null enclosing instance is rejected before any other field is set.
                if (enclosing_instance == null)
                {
                    throw new System.NullReferenceException();
                }
                this.context = context;
                this.ownerAssembly = ownerAssembly;
                this.view = view;
            }
        }

        /// <summary>
        /// Runnable that updates one inclusion of the enclosing assembly through updateInclusion,
        /// for the threaded branch of updateAll.
        /// </summary>
        public class InclusionUpdater : java.lang.Runnable
        {
            private ViewAssemblyInstance enclosing_instance;
            public readonly com.renvonix.design.IDesignInclusion source;
            virtual public void  run()
            {
                this.enclosing_instance.updateInclusion(this.source);
            }
            
            public  InclusionUpdater(ViewAssemblyInstance enclosing_instance, com.renvonix.design.IDesignInclusion source)
            {
                this.enclosing_instance = enclosing_instance;
                if (enclosing_instance == null)
                {
                    throw new System.NullReferenceException();
                }
                this.source = source;
            }
        }
        /// <summary>
        /// View instances for this assembly's direct inclusions, in the order updateInclusion added
        /// them.
        /// </summary>
        private com.fenvovio.jgl.Array inclusions = new com.fenvovio.jgl.Array();
        /// <summary>
        /// Maps an IDesignMember to its ViewPartInstance. It is filled only by
        /// populateMemberToPartMap and read by getPartInstanceForMember.
        /// </summary>
        private com.fenvovio.jgl.HashMap memberToPartMap = new com.fenvovio.jgl.HashMap();
        private com.renvonix.design.IDesignAssembly assembly;
        public  ViewAssemblyInstance(DrawingContext context, ViewInclusionInstance owner, com.renvonix.design.IDesignAssembly assembly, IDrawingView view):base(context, owner, assembly, view)
        {
            this.assembly = assembly;
            // The sponsor goes on this instance's own selector, so forceAdapter in updateInclusion
            // builds inclusion instances owned by this assembly.
            com.renvonix.utils.AdapterSelector selector=getSelector();
            ViewAssemblyInstance thisInstance=this;
            selector.registerSponsor(new ViewAssemblyInstance.InclusionSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.design.IDesignInclusion)), context, thisInstance, view));
        }
        
        public override void  collectAllSubParts(com.fenvovio.jgl.Container subParts)
        {
            // Starts the walk with the view's active configuration ID.
            collectAllSubParts(subParts, new java.lang.Integer(getView().getActiveConfigurationID()));
        }
        
        /// <summary>
        /// Appends the unsuppressed ViewPartInstance leaves under this assembly to subParts. The
        /// configuration ID is first translated through the inclusion that places this assembly; at
        /// the root there is none and the given ID is used as is. Each child's suppression is
        /// checked against the translated ID, which is also passed down. Example: the root, called
        /// with C, checks its children at C; a sub-assembly placed by inclusion i checks its own
        /// children at i.getDesignConfigurationId(C).
        /// </summary>
        virtual public void  collectAllSubParts(com.fenvovio.jgl.Container subParts, java.lang.Integer configID)
        {
            java.lang.Integer subConfigID=configID;
            com.fenvovio.jgl.ForwardIterator queues=this.inclusions.start();
            while (queues.hasMoreElements())
            {
                ViewInclusionInstance inclusion=(ViewInclusionInstance)queues.nextElement();
                ViewDesignInstance design=inclusion.getIncludedDesign();
                // The inclusion's owner is this assembly, so this is the inclusion placing this
                // assembly, the same one on every pass of the loop.
                com.renvonix.design.IDesignInclusion actualInclusion=inclusion.getOwner().getInclusion();
                
                if (actualInclusion != null)
                {
                    subConfigID = actualInclusion.getDesignConfigurationId(configID);
                }
                
                if (!inclusion.getInclusion().isSuppressed(subConfigID))
                {
                    // An inclusion whose included design is null fails both type tests and adds
                    // nothing.
                    if (design is ViewAssemblyInstance)
                    {
                        ((ViewAssemblyInstance) design).collectAllSubParts(subParts, subConfigID);
                    }
                    else if (design is ViewPartInstance)
                    {
                        ((ViewPartInstance) design).collectAllSubParts(subParts);
                    }
                }
            }
        }
        
        virtual public int countSubInclusions()
        {
            return this.inclusions.size();
        }

        virtual public com.renvonix.design.IDesignAssembly getAssembly()
        {
            return this.assembly;
        }
        /// <summary>
        /// Assemblies have no member; only part instances return one.
        /// </summary>
        public override com.renvonix.design.IDesignMember getMember()
        {
            return null;
        }
        /// <summary>
        /// Collects the GUIDs of the inclusions from the root down to the one placing this
        /// assembly. It climbs with pushFront, so the root-most GUID ends up first. Example: root R
        /// includes A by i1, and A includes this assembly by i2. The loop pushes i2, climbs to A,
        /// pushes i1 in front, then stops at R, giving [i1, i2]. The root itself gets an empty
        /// sequence.
        /// </summary>
        virtual public com.fenvovio.jgl.Sequence getGuidPath()
        {
            com.fenvovio.jgl.Array path=new com.fenvovio.jgl.Array();
            ViewAssemblyInstance instance=this;
            ViewInclusionInstance owner=instance.getOwner();
            com.renvonix.design.IDesignInclusion inclusion=null;
            
            if (owner != null)
            {
                inclusion = owner.getInclusion();
            }
            
            while (inclusion != null)
            {
                path.pushFront(inclusion.getGuid());
                inclusion = null;
                instance = owner.getOwner();
                
                if (instance != null)
                {
                    owner = instance.getOwner();
                    
                    if (owner != null)
                    {
                        inclusion = owner.getInclusion();
                    }
                }
            }
            
            return path;
        }
        
        virtual public com.fenvovio.jgl.Sequence getSubInclusions()
        {
            return (com.fenvovio.jgl.Sequence) this.inclusions.MemberwiseClone();
        }
        
        /// <summary>
        /// Looks the member up in memberToPartMap, which stays empty until populateMemberToPartMap
        /// has run.
        /// </summary>
        virtual public ViewPartInstance getPartInstanceForMember(com.renvonix.design.IDesignMember targetMember)
        {
            return (ViewPartInstance) this.memberToPartMap.get(targetMember);
        }
        
        /// <summary>
        /// Combines inclusion transforms from this assembly up to the root. Each step concatenates
        /// the running transform with the transform of the inclusion one level up, starting from
        /// getTransform, which is the identity for an assembly. Example: for this assembly placed
        /// by i2 inside A, with A placed by i1, the result is identity, then i2's transform, then
        /// i1's.
        /// </summary>
        virtual public com.renvonix.geometry.TransformXYZ getTransformWithRespectToRoot()
        {
            ViewAssemblyInstance instance=this;
            com.renvonix.geometry.TransformXYZ transform=instance.getTransform();
            try
            {
                while (instance.getOwner() != null)
                {
                    ViewInclusionInstance inclusionInstance=instance.getOwner();
                    transform = com.renvonix.geometry.TransformXYZ.newConcatenation(new com.renvonix.geometry.TransformXYZ[]{transform, inclusionInstance.getInclusion().getTransform()});
                    instance = inclusionInstance.getOwner();
                }
            }
            catch (System.Exception)
            {
            }
            // Any exception during the climb is swallowed, and the transform built up to that
            // point is returned.
            return transform;
        }
        
        public override com.renvonix.geometry.TransformXYZ getTransform()
        {
            return com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
        }
        override public bool isAssembly()
        {
            return true;
        }
        /// <summary>
        /// Keys each given part by its getMember() value. The sequence must hold only
        /// ViewPartInstance objects; a part whose member was never set is stored under a null key.
        /// </summary>
        virtual public void  populateMemberToPartMap(com.fenvovio.jgl.Sequence partInstances)
        {
            com.fenvovio.jgl.ForwardIterator partIterator=partInstances.start();
            while (!partIterator.atEnd())
            {
                ViewPartInstance part=(ViewPartInstance) partIterator.get();
                com.renvonix.design.IDesignMember mbr=part.getMember();
                this.memberToPartMap.add(mbr, part);
                partIterator.advance();
            }
        }
        
        /// <summary>
        /// True when at least one collected part's member is visible in its view for the session.
        /// An assembly with no collected parts, such as one whose children are all suppressed, also
        /// counts as visible. One whose parts are all hidden does not.
        /// </summary>
        override public bool isVisible()
        {
            com.fenvovio.jgl.Sequence subParts=new com.fenvovio.jgl.Array();
            collectAllSubParts(subParts);
            com.renvonix.drawing.IDrawingSession session=this.getContext().getSession();
            com.fenvovio.jgl.ForwardIterator vpIter=subParts.start();
            while (!vpIter.atEnd())
            {
                ViewPartInstance vp=(ViewPartInstance) vpIter.nextElement();
                if (vp != null)
                {
                    bool getMemberVisibilityResult=session.getMemberVisibility(vp.getMember(), vp.getView());
                    if (getMemberVisibilityResult)
                    {
                        return true;
                    }
                }
            }
            
            return subParts.isEmpty();
        }
        
        /// <summary>
        /// Same rule as isVisible, using the session's section-cut flag: true if any part can be
        /// cut or if there are no parts.
        /// </summary>
        override public bool canSectionCut()
        {
            com.fenvovio.jgl.Sequence subParts=new com.fenvovio.jgl.Array();
            collectAllSubParts(subParts);
            com.renvonix.drawing.IDrawingSession session=this.getContext().getSession();
            com.fenvovio.jgl.ForwardIterator vpIter=subParts.start();
            while (!vpIter.atEnd())
            {
                ViewPartInstance vp=(ViewPartInstance) vpIter.nextElement();
                if (vp != null)
                {
                    bool getMemberCanSectionCutResult=session.getMemberCanSectionCut(vp.getMember(), vp.getView());
                    if (getMemberCanSectionCutResult)
                    {
                        return true;
                    }
                }
            }
            
            return subParts.isEmpty();
        }
        
        /// <summary>
        /// Terminates each child inclusion, and with it that child's subtree, before clearing the
        /// list and running the base terminate, which clears this instance's selector. The assembly
        /// reference is dropped last.
        /// </summary>
        override public void  terminate()
        {
            com.fenvovio.jgl.ForwardIterator queues=this.inclusions.start();
            while (!queues.atEnd())
            {
                ViewInclusionInstance subInclusion=(ViewInclusionInstance) queues.nextElement();
                subInclusion.terminate();
            }
            
            this.inclusions.clear();
            base.terminate();
            this.assembly = null;
        }
        
        /// <summary>
        /// Rebuilds the inclusion list from the current design. The list is cleared, then each
        /// inclusion of the assembly goes to updateInclusion in the design's order. With useThreads
        /// false, threadWaiter is null, so every inclusion is updated on the calling thread.
        /// </summary>
        override public void  updateAll()
        {
            base.updateAll();
            this.inclusions.clear();
            bool useThreads = false;
            com.renvonix.utils.ThreadWaiter threadWaiter = !useThreads? null : new com.renvonix.utils.ThreadWaiter();
            com.fenvovio.jgl.ForwardIterator queues=this.assembly.getInclusions().start();
            while (!queues.atEnd())
            {
                com.renvonix.design.IDesignInclusion inclusion=(com.renvonix.design.IDesignInclusion) queues.nextElement();
                
                if (threadWaiter == null)
                {
                    updateInclusion(inclusion);
                }
                else
                {
                    threadWaiter.newThread(new ViewAssemblyInstance.InclusionUpdater(this, inclusion));
                }
            }
            
            if (threadWaiter != null)
            {
                threadWaiter.waitForThreads();
            }
        }
        
        /// <summary>
        /// Gets the ViewInclusionInstance for source from this instance's selector through
        /// forceAdapter, adds it to inclusions unless it is already there, then updates it. The
        /// update refreshes the included design's subtree and its index. The containment test keeps
        /// the list free of duplicates when the same inclusion is updated more than once.
        /// </summary>
        virtual public void  updateInclusion(com.renvonix.design.IDesignInclusion source)
        {
            ViewInclusionInstance inclusionInstance=(ViewInclusionInstance) this.getSelector().forceAdapter(source);
            bool containsResult=this.inclusions.contains(inclusionInstance);
            if (!containsResult)
            {
                this.inclusions.add(inclusionInstance);
            }
            
            inclusionInstance.update();
        }
        /// <summary>
        /// Only replaces the reference; the inclusion list is rebuilt from it on the next
        /// updateAll.
        /// </summary>
        virtual public void  setAssembly(com.renvonix.design.IDesignAssembly assembly)
        {
            this.assembly = assembly;
        }
    }
}
