using System;
using com.renvonix.ui.directX;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.renvonix.topology;
using com.renvonix.design.client;
using com.renvonix.design.ui;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;
namespace com.renvonix.design.app
{
	/// <summary> Interference preview listener.
	/// 
	/// </summary>
	
	public sealed class InterferenceListener:PreviewTopologyListener
	{
		// FrameAdapter object for interference display
		private FrameAdapter featureFrame;
		private FrameAdapter firstMemberFrame;
		private FrameAdapter secondMemberFrame;
		// Array that hold wireframed parts
		private Sequence wireframedParts;
		// Array that hold hidden parts
		private Sequence hiddenParts;
		private int currentIntDataSize;
		
		private InterferenceMediator mediator;
		private int currentInterferenceIndex;
		private bool currentWireframePartsOption;
		private bool currentShowAllIntOption;
		private bool currentHidePartsOption;
		
		/// <summary> Default Constructor
		/// 
		/// </summary>
		/// <param name="viewer">the the sceneviewer
		/// </param>
		public InterferenceListener(DesignSceneViewer viewer):this(viewer, viewer.getContext().getInterferenceMediator())
		{
		}
		
		/// <summary> Constructor
		/// 
		/// </summary>
		/// <param name="viewer">the scene viewer.
		/// </param>
		/// <param name="mediator">the interference mediator.
		/// </param>
		
		private InterferenceListener(DesignSceneViewer viewer, InterferenceMediator mediator):base(viewer, mediator, "ACTION_InterferenceListener")
		{
			
			this.mediator = mediator;
			
			//Initialize Array
			wireframedParts = new Array();
			hiddenParts = new Array();
			currentIntDataSize = 0;
			// -1 marks that no interference has been shown yet.
			currentInterferenceIndex = - 1;
			
			
			// The listener activates itself as soon as it is built.
			activate();
		}
		
		/// <summary>
		/// Clears the preview when the mouse leaves the sceneviewer
		/// </summary>
		
		public override void erasePreview(FrameAdapter previewBaseFrame)
		{
			DesignSceneBuilder builder = getViewer().getDesignSceneBuilderForCanvas(getPreviewCanvas());
			// Remove all of the highlighted frames.
			clearFrames();
			// Restoring the wireframed and hidden parts here undoes the view changes when the
			// preview ends; the records are cleared so a later update does not restore them twice.
			if (!wireframedParts.isEmpty())
			{
				builder.setViewMode(builder.getCurrentViewMode(), wireframedParts);
				wireframedParts.clear();
			}
			if (!hiddenParts.isEmpty())
			{
				builder.showPartsVisible(true, hiddenParts);
				hiddenParts.clear();
			}
			
			// The cached options are reset so the next update re-applies any option the mediator
			// still has turned on.
			currentWireframePartsOption = false;
			currentShowAllIntOption = false;
			currentHidePartsOption = false;
		}
		/// <summary> Sets up the FrameAdapter for previewing the topology symbology.
		/// 
		/// </summary>
		public override void  initPreview(FrameAdapter previewBaseFrame)
		{
			DesignSceneBuilder builder = getViewer().getDesignSceneBuilderForCanvas(getPreviewCanvas());
			
			//Create two frameadapter for the interfering two part instances
			firstMemberFrame = previewBaseFrame.newChild();
			firstMemberFrame.setColorOverride(true);
			firstMemberFrame.setColor(builder.getHighlightColor());
			secondMemberFrame = previewBaseFrame.newChild();
			secondMemberFrame.setColorOverride(true);
			secondMemberFrame.setColor(builder.getHighlightColor());
			//Create frame for the interference feature
			featureFrame = previewBaseFrame.newChild();
			featureFrame.setColorOverride(true);
			featureFrame.setColor(builder.getRolloverColor());
			// The z-buffer override on the shared-volume frame keeps it drawn in the rollover
			// color even though it lies inside the two highlighted parts.
			featureFrame.setZBufferOverride(true);
			
			//initiate interference display options
			currentWireframePartsOption = false;
			currentShowAllIntOption = false;
			currentHidePartsOption = false;
		}
		
		/// <summary>
		/// Updates the preview of the interference results.
		/// </summary>
		public override void  updatePreview(FrameAdapter previewBaseFrame)
		{
			//if currently caputuring mouse input, then it should be in multi-select mode.
			if (mediator.getCurrentInterestArea() == InterferenceMediator.SELECT_GROUP1 || mediator.getCurrentInterestArea() == InterferenceMediator.SELECT_GROUP2)
			{
				setMultiSelecting(true);
			}
			else
			{
				setMultiSelecting(false);
			}
			
			//update interference visible result. only when the command can be executed.
			if (mediator.canCommit())
			{
				// Frames are emptied on every committable update before new meshes are added, so
				// visuals from an earlier interference do not pile up.
				clearFrames();
				//execute hide parts option
				if (currentHidePartsOption != mediator.isHidePartsOption())
				{
					currentHidePartsOption = mediator.isHidePartsOption();
					executeHidePartsOption();
				}
				//execute wireframing parts option
				if (currentWireframePartsOption != mediator.isWireframePartsOption())
				{
					currentWireframePartsOption = mediator.isWireframePartsOption();
					executeWireframePartsOption();
				}
				//execute feature and members show/hide option
				executeShowAllInterferencesOption();
				
				getViewer().invalidate();
			}
		}
		
		/// <summary>
		/// Clear all the displayed frame
		/// </summary>
		private void clearFrames()
		{
			if (featureFrame != null)
			{
				featureFrame.releaseAllMeshes();
				featureFrame.removeAllVisuals();
			}
			if (firstMemberFrame != null)
			{
				firstMemberFrame.releaseAllMeshes();
				firstMemberFrame.removeAllVisuals();
				
			}
			if (secondMemberFrame != null)
			{
				secondMemberFrame.releaseAllMeshes();
				secondMemberFrame.removeAllVisuals();
			}
		}
		
		/// <summary>
		/// Execute wireframed parts option
		/// </summary>
		private void  executeWireframePartsOption()
		{
			DesignSceneBuilder builder = getViewer().getDesignSceneBuilderForCanvas(getPreviewCanvas());
			
			// View mode 2 is the mode applied to uninvolved parts below; when the whole view is
			// already in that mode, nothing is wireframed.
			if (mediator.isWireframePartsOption() == true && mediator.getInterferenceData() != null && builder.getCurrentViewMode() != 2)
			{
				Sequence supportMembers = mediator.getInterferenceData();
				
				if (!supportMembers.isEmpty())
				{
					Sequence designMembers = new Array();
					//find all the interference members
					ForwardIterator start = supportMembers.start();
					while (! start.atEnd())
					{
						InterferenceData interfereData = (InterferenceData) start.nextElement();
						if (!designMembers.contains(interfereData.getDesignMember1()))
							designMembers.add(interfereData.getDesignMember1());
						if (!designMembers.contains(interfereData.getDesignMember2()))
							designMembers.add(interfereData.getDesignMember2());
					}
					//get the size of the interference member, it could include coifting member
					int desinMembersSize = designMembers.size();
					//get current all the part instance size
					Sequence allParts = getContext().getAllParts();
					int allPartsSize = allParts.size();
					//clear up what have wirefamed in previous selection
					if (!wireframedParts.isEmpty())
					{
						// Earlier wireframed parts are restored to the builder's current view mode
						// before the new set is computed, so parts that now belong to an
						// interfering pair do not stay wireframed.
						builder.setViewMode(builder.getCurrentViewMode(), wireframedParts);
						wireframedParts.clear();
					}
					//wireframed those parts that not in the designmembers.
					if (desinMembersSize > 0)
					{
						Sequence tempSequence = new Array();
						for (int i = 0; i < allPartsSize; i++)
						{
							PartInstance currentInstance = (PartInstance) allParts.at(i);
							IDesignMember tempDesignMember = currentInstance.getMember();
							int j = 0;
							for (j = 0; j < desinMembersSize; j++)
							{
								IDesignMember designMem = (IDesignMember) designMembers.at(j);
								if (tempDesignMember.Equals(designMem))
									break;
							}
							// j reaches desinMembersSize only when the inner loop found no
							// matching member, so only parts outside every interfering pair are
							// collected; the contains check drops duplicate instances from
							// getAllParts.
							if (j == desinMembersSize && (!tempSequence.contains(currentInstance)))
							{
								tempSequence.add(currentInstance);
							}
						}
						//store the currently wireframed parts instance
						wireframedParts = (Sequence)tempSequence.MemberwiseClone();
						//wireframe the final parts instance
						if (!tempSequence.isEmpty())
						{
							builder.setViewMode(2, tempSequence);
						}
					}
				}
				else
				// the wireframe parts option is turned on but there is no interference data, 
				//so automatically turned off the wireframe parts option.
				{
					// With no interference data the cached option goes back to false, so the next
					// update sees the flag differ again and retries once data exists.
					currentWireframePartsOption = false;
				}
			}
			// want to unwireframe the wireframed parts
			else if (!wireframedParts.isEmpty())
			{
				builder.setViewMode(builder.getCurrentViewMode(), wireframedParts);
				// clears up the record of the wireframed parts
				wireframedParts.clear();
			}
		}
		
		/// <summary>
		/// Execute hide parts option
		/// </summary>
		private void  executeHidePartsOption()
		{
			DesignSceneBuilder builder = getViewer().getDesignSceneBuilderForCanvas(getPreviewCanvas());
			
			if (mediator.isHidePartsOption() == true && mediator.getInterferenceData() != null)
			{
				if (!mediator.getInterferenceData().isEmpty())
				{
					// Only group options 1 and 2 hide parts; with option 2, group 2 members are
					// added to group 1's members, and every other part is hidden.
					if (mediator.getUserGroupOption() == 1 || mediator.getUserGroupOption() == 2)
					{
						Sequence supportMembers = new Array();
						// Group 1 is cloned so adding group 2 members never changes the mediator's
						// own sequence.
						supportMembers = (Sequence)mediator.getComponentsGroup1().MemberwiseClone();
						if (mediator.getUserGroupOption() == 2)
						{
							ForwardIterator start = mediator.getComponentsGroup2().start();
							while (start.hasMoreElements())
							{
								supportMembers.add(start.nextElement());
							}
						}
						if (!hiddenParts.isEmpty())
						{
							// Previously hidden parts are shown again before the new set is
							// hidden, so a changed group selection never leaves stale parts
							// hidden.
							builder.showPartsVisible(true, hiddenParts);
							hiddenParts.clear();
						}
						//hide components that are not related to interference members.
						if (supportMembers.size() > 0)
						{
							int hidePartsSize = supportMembers.size();
							Sequence allParts = getContext().getAllParts();
							int allPartsSize = allParts.size();
							
							Sequence tempSequence = new Array();
							for (int i = 0; i < allPartsSize; i++)
							{
								PartInstance currentInstance = (PartInstance) allParts.at(i);
								
								int j = 0;
								for (j = 0; j < hidePartsSize; j++)
								{
									PartInstance hideInstance = (PartInstance) supportMembers.at(j);
									if (currentInstance.Equals(hideInstance))
										break;
								}
								// Same no-break test as the wireframe loop: a part is hidden only
								// when it matches none of the chosen group members.
								if (j == hidePartsSize && (!tempSequence.contains(currentInstance)))
								{
									tempSequence.add(currentInstance);
								}
							}
							//store the currently hided parts
							hiddenParts = (Sequence)tempSequence.MemberwiseClone();
							//hide the final visible parts
							if (!tempSequence.isEmpty())
							{
								builder.showPartsVisible(false, tempSequence);
							}
						}
					}
				}
				else
				{
					// Resetting the cache here makes the next update re-run the hide step once
					// interference data appears.
					currentHidePartsOption = false;
				}
			}
			else if (!hiddenParts.isEmpty())
			{
				builder.showPartsVisible(true, hiddenParts);
				hiddenParts.clear();
			}
		}
		
		/// <summary>
		/// Execute show all interferences option
		/// </summary>
		private void  executeShowAllInterferencesOption()
		{
			DesignSceneBuilder builder = getViewer().getDesignSceneBuilderForCanvas(getPreviewCanvas());
			//execute show all interferences
			if (mediator.isShowAllIntOption() == false)
			{
				InterferenceData tempInterData = mediator.getCurrentInterferenceData();
				int tempIndex = mediator.getCurrentInterferenceIndex();
				
				
				if (tempInterData != null)
				{
					currentInterferenceIndex = tempIndex;
					featureFrame.newSolidMesh(tempInterData);
					
					IDesignMember designMember1 = tempInterData.getDesignMember1();
					ISolidBody solidBody1 = designMember1.getSolidBody();
					TransformXYZ transform1 = designMember1.getTransform();
					// Each member's transform is set on its frame before its face set is added, so
					// the highlight is drawn where the part sits in the assembly.
					firstMemberFrame.setTransform(transform1);
					firstMemberFrame.addVisualFrame(builder.getFaceSet(solidBody1));
					
					IDesignMember designMember2 = tempInterData.getDesignMember2();
					ISolidBody solidBody2 = designMember2.getSolidBody();
					TransformXYZ transform2 = designMember2.getTransform();
					secondMemberFrame.setTransform(transform2);
					secondMemberFrame.addVisualFrame(builder.getFaceSet(solidBody2));
				}
			}
			else
			{
				Sequence tempInterDatas = mediator.getInterferenceData();
				
				if (tempInterDatas != null && !tempInterDatas.isEmpty())
				{
					this.currentIntDataSize = tempInterDatas.size();
					// Null entries in the interference list are skipped rather than given a mesh.
					for (int i = 0; i < currentIntDataSize; i++)
					{
						InterferenceData tempInterData = (InterferenceData) tempInterDatas.at(i);
						if (tempInterData != null)
						{
							featureFrame.newSolidMesh(tempInterData);
						}
					}
				}
			}
		}
	}
}
