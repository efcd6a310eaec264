/*
 * Builds the live preview of a component pattern: the first seed component from the mediator is
 * highlighted and drawn once for each transform the mediator supplies. The seed is drawn into one
 * shared substitute frame, which holds either its visible edges or its extent boxes depending on
 * how heavy all copies are estimated to be. Each instance frame refers to that shared frame under
 * its own transform. initPreview must run first, since it creates the instance frame and the
 * highlight observer. updatePreview clears and rebuilds the instances on each call, and
 * erasePreview also drops the substitute frame so the next update rebuilds it. highlightSelection
 * is used by all three but is not assigned in this class, so it must be set before initPreview.
 */
using System;
using java.util;
using com.fenvovio.jgl;
using com.renvonix.design.ui;
using com.renvonix.design.client;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.renvonix.geometry;

namespace com.renvonix.design.app
{
	public abstract class ComponentPatternListener : PreviewTopologyListener
	{
        /// <summary>
        /// The seed, topology count and box choice of the current substitute frame;
        /// updateSeedSubstituteFrame compares against them to skip rebuilding.
        /// </summary>
        public DesignInstance currentSeedDesignInstance;
        public long currentSeedTopologyCount;
        public bool currentUseBoxes;
        public FrameAdapter instancesPreviewFrame;
        public FrameAdapter seedSubstituteFrame;
        /// <summary>
        /// Estimated total count above which the substitute frame shows extent boxes instead of
        /// visible edges.
        /// </summary>
        static private long BOX_THRESHHOLD_TOPOLOGY_COUNT = 1000;
        public Selection highlightSelection;
        private ComponentPatternMediator mediator;
        private com.renvonix.design.ui.DesignFramedObserver framedObserver;

        public ComponentPatternListener(DesignSceneViewer viewer, ComponentPatternMediator mediator, string actionString)
            : base(viewer, mediator, actionString)
        {
            currentSeedDesignInstance = null;
            currentSeedTopologyCount = 0;
            currentUseBoxes = false;
            instancesPreviewFrame = null;
            seedSubstituteFrame = null;
            
            this.mediator = mediator;
            
        }

        public override void erasePreview(FrameAdapter previewBaseFrame)
        {

            // Erasing clears the highlight and detaches every instance frame, but keeps
            // instancesPreviewFrame itself for reuse.
            highlightSelection.clear();
                
            instancesPreviewFrame.callRemoveOnAllChildren();

            if (seedSubstituteFrame != null) 
            {
                // Meshes are released before the frame is removed, and the cached seed is cleared
                // so the next update cannot reuse a frame that no longer exists.
                seedSubstituteFrame.callRemoveAndReleaseMeshesOnAllChildrenRecursive(null);

                currentSeedDesignInstance = null;

                seedSubstituteFrame.remove();

                seedSubstituteFrame = null;
            }


        }

		public override void initPreview(FrameAdapter previewBaseFrame) 
		{
            // These two child frames hold the observer's primary and secondary sets; adding the
            // observer to highlightSelection makes later add and clear calls drive the highlight
            // drawing.
            FrameAdapter primarySetFrame   = previewBaseFrame.newChild();
            FrameAdapter secondarySetFrame = previewBaseFrame.newChild();

            int highlightColor = getSceneBuilder().getHighlightColor();
            
            framedObserver = new DesignFramedObserver (getViewer(), getActiveCanvas(),-1,highlightColor);

			framedObserver.setPrimarySetFrame(primarySetFrame);

			framedObserver.setSecondarySetFrame(secondarySetFrame);

            highlightSelection.addObserver(framedObserver);

            instancesPreviewFrame = previewBaseFrame.newChild();
	  	}

        private long getSeedTopologyCount(com.renvonix.design.client.DesignInstance seedDesignInstance)
        {
            // Counts come from the scene builder: a part gives its own count, an assembly the sum
            // over its sub-parts that are not suppressed, and any other instance gives 0.
            if (seedDesignInstance is PartInstance) 
            {
                PartInstance partInstance = (PartInstance) seedDesignInstance;

                return getViewer().getDesignSceneBuilder().getTopologyCountForPart(partInstance);
            }
            else if (seedDesignInstance is AssemblyInstance) 
            {
                long partTopologyCount = 0;

                AssemblyInstance assemblyInstance = (AssemblyInstance) seedDesignInstance;

                com.fenvovio.jgl.Array subParts = new com.fenvovio.jgl.Array();

                assemblyInstance.collectAllSubParts(subParts);

                ForwardIterator iter = subParts.start();

                while (iter.hasMoreElements())
                {
                    com.renvonix.design.client.PartInstance seedPart = (PartInstance) iter.nextElement();

                    if (!seedPart.isSuppressed())
                        partTopologyCount += getViewer().getDesignSceneBuilder().getTopologyCountForPart (seedPart);

                }

                return partTopologyCount;
            }
            else return 0;
        }

        private void updateSeedSubstituteFrame(DesignInstance seedDesignInstance, int numberOfInstances) 
        {
            // The substitute frame is created lazily, on the first update after initPreview or
            // erasePreview.
            if (seedSubstituteFrame == null) {
                seedSubstituteFrame = getActiveCanvas().newFrameAdapter();
            }

	         // For the same seed the cached count is reused, and the frame is kept unless the
	         // instance count moves the total across the threshold. Example: a seed count of 150
	         // gives 750 for 5 instances and 1500 for 10, so going from 5 to 10 switches from
	         // edges to boxes and rebuilds the frame.
	         if (currentSeedDesignInstance == seedDesignInstance) 
            {
            	long numTriangles = numberOfInstances * currentSeedTopologyCount;

             	bool useBoxes = numTriangles > BOX_THRESHHOLD_TOPOLOGY_COUNT;

             	if (useBoxes == currentUseBoxes) 
                {
                		return;
             	}
            } 

            // The old contents are released before the new seed's frames are added, so the shared
            // frame never mixes two seeds or two styles.
            seedSubstituteFrame.callRemoveAndReleaseMeshesOnAllChildrenRecursive(null);
  
            currentSeedDesignInstance = seedDesignInstance;

            long seedTopologyCount = getSeedTopologyCount(seedDesignInstance);

            long estimatedNumTriangles = numberOfInstances * seedTopologyCount;

            bool useBoxes2 = estimatedNumTriangles > BOX_THRESHHOLD_TOPOLOGY_COUNT;

            // Stored only after a rebuild, so the cache describes what the frame holds.
            currentSeedTopologyCount = seedTopologyCount;
            currentUseBoxes          = useBoxes2;

            // A part gets one child frame with its own transform, an assembly gets one per
            // non-suppressed sub-part with that part's transform, and other instance types leave
            // the frame empty.
            if (seedDesignInstance is PartInstance) 
            {
                PartInstance partInstance = (PartInstance) seedDesignInstance;

                FrameAdapter partVisualsFrame = null;

                if (! useBoxes2) 
                {
                		partVisualsFrame = getViewer().getDesignSceneBuilder().getVisibleEdgeSetForPart(partInstance); 
                } 
                else 
                {
                		partVisualsFrame = getViewer().getDesignSceneBuilder().getExtentSetForPart(partInstance); 
             	}

                FrameAdapter partFrame = seedSubstituteFrame.newChild();

                partFrame.addVisualFrame(partVisualsFrame);

             	partFrame.setTransform (partInstance.getTransform());

            } 
            else  if (seedDesignInstance is AssemblyInstance) 
            {
                AssemblyInstance assemblyInstance = (AssemblyInstance) seedDesignInstance;

                com.fenvovio.jgl.Array subParts = new com.fenvovio.jgl.Array();

                assemblyInstance.collectAllSubParts(subParts);

	             GeometryCanvas activeCanvas = getActiveCanvas();

	             ForwardIterator iter = subParts.start();

	             while (iter.hasMoreElements()) 
                {
	             		 com.renvonix.design.client.PartInstance seedPart = (PartInstance) iter.nextElement();

                    if (!seedPart.isSuppressed())
                    {
                        FrameAdapter partVisualsFrame = null;

                        if (useBoxes2)
                            partVisualsFrame = getViewer().getDesignSceneBuilder().getExtentSetForPart (seedPart);
                        else
                            partVisualsFrame = getViewer().getDesignSceneBuilder().getVisibleEdgeSetForPart (seedPart);
                        

                        FrameAdapter partFrame = seedSubstituteFrame.newChild();

                        partFrame.addVisualFrame(partVisualsFrame);

                        partFrame.setTransform(seedPart.getTransform());
                    }
                 }
            }
        }

        public override void updatePreview(FrameAdapter previewBaseFrame) 
        {
            highlightSelection.clear();
                
            instancesPreviewFrame.callRemoveOnAllChildren();

            // Only the first seed component is previewed; with no seed nothing is highlighted and
            // the instance frame stays empty.
            Sequence seedComponents = mediator.getSeedComponents();

            DesignInstance seedDesignInstance = (seedComponents.isEmpty() ? null : (DesignInstance) seedComponents.front());

            if (seedDesignInstance != null) 
            {
		        highlightSelection.add(seedDesignInstance);

              	Sequence transforms = mediator.getTransforms();

              	// With no transforms the seed is highlighted, but no copies are made and the
              	// substitute frame is not updated.
              	if (! transforms.isEmpty()) 
                {
              		   // The substitute frame is brought up to date once before the loop, because
              		   // all instance frames share it.
              		   updateSeedSubstituteFrame(seedDesignInstance, transforms.size());

                       Enumeration transformEnum = transforms.elements();

	                   while(transformEnum.hasMoreElements())  
                    {
                        TransformXYZ transform = (TransformXYZ) transformEnum.nextElement();

		                  FrameAdapter frame = instancesPreviewFrame.newChild();

		                  frame.setTransform(transform);

		                  // Each instance frame adds the same substitute frame as its visual, so
		                  // the seed geometry is built once and drawn under each transform.
		                  frame.addVisualFrame(seedSubstituteFrame);
                    }
              	}
         	}
      }
	}
}
