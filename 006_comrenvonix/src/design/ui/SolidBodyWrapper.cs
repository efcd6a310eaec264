/*
 * Wraps one solid body as a display frame, with child frames for faces, edges, optional tangent
 * edges, merged ("consolidated") copies, topology that is ineligible for boolean operations, and
 * section-modified topology. updateState compares the body's time stamp with the last one it
 * processed and, on a mismatch, rebuilds through updateTopologySet, which finds or creates a mesh
 * adapter per time-stamped topology and files it into one frame; adapters missing from the new
 * pass are then released. Consolidation hides the per-topology frames behind merged frames, and
 * any mesh or colour change undoes it. A wrapper with a source body passes its update and
 * consolidation calls on to that body's wrapper, and a reference count decides when
 * removeReference tears every frame down.
 */
using System;

namespace com.renvonix.design.ui
{
	public class SolidBodyWrapper : com.renvonix.ui.directX.FrameAdapter
	{
		private class TopologyWrapper
		{
			public com.renvonix.topology.ITopologyObject source;
			
			public TopologyWrapper(SolidBodyWrapper enclosing, com.renvonix.topology.ITopologyObject source)
			{
				this.source = source;
			}
			
			public override int GetHashCode()
			{
				com.renvonix.topology.ITopologyObject topology = this.source;
				
				// The hash is taken from the wrapped source, so two wrappers of one source land in
				// the same bucket.
				return ((System.Object) topology is System.String)?com.ms.vjsharp.lang.StringImpl.hashCode((System.String) (System.Object) topology):com.ms.vjsharp.lang.ObjectImpl.hashCode(topology);
			}
			
			public override bool Equals(System.Object that)
			{
				if (that is TopologyWrapper)
				{
					com.renvonix.topology.ITopologyObject otherTopology = ((TopologyWrapper) that).source;
					// Equality is decided only by comparing the hash codes of the two sources,
					// computed the same way as in GetHashCode.
					return (this.GetHashCode() == (((System.Object) otherTopology is System.String)?com.ms.vjsharp.lang.StringImpl.hashCode((System.String) (System.Object) otherTopology):com.ms.vjsharp.lang.ObjectImpl.hashCode(otherTopology)));
				}
				return false;
			}
		}
		
		/// <summary>
		/// Same value as the literal that the constructor and releaseSolidMesh assign to
		/// lastTimeStamp; updateState treats a body stamp equal to it as always needing a rebuild.
		/// </summary>
		private const int UNINTIALIZED_TIMESTAMP = - 9;
		
		private com.renvonix.topology.ISolidBody solidBody;
		private com.renvonix.topology.ISolidBody sourceBody;
		private com.renvonix.ui.directX.FrameAdapter edgeSet;
		private com.renvonix.ui.directX.FrameAdapter tangentEdgeSet;
		private com.renvonix.ui.directX.FrameAdapter faceSet;
		public bool isConsolidated;
		private com.renvonix.ui.directX.FrameAdapter consolidatedEdgeSet;
		private com.renvonix.ui.directX.FrameAdapter consolidatedTangentEdgeSet;
		private com.renvonix.ui.directX.FrameAdapter consolidatedFaceSet;
		private com.renvonix.ui.directX.FrameAdapter ineligibleEdgeSet;
		private com.renvonix.ui.directX.FrameAdapter ineligibleFaceSet;
		private com.renvonix.ui.directX.FrameAdapter sectionModifiedEdgeSet;
		private com.renvonix.ui.directX.FrameAdapter sectionModifiedFaceSet;
		/// <summary>
		/// Incremented by addReference and decremented by removeReference; teardown happens once it
		/// falls to zero or below.
		/// </summary>
		private int references;
		/// <summary>
		/// Body time stamp seen by the last successful rebuild in updateState; it is left unchanged
		/// when the rebuild throws, so the next call tries again.
		/// </summary>
		private int lastTimeStamp;
		private bool visibleEdges;
		private bool isEditing;
		private bool separateTangentEdges;
		private bool refinementsWereSet;
		
		/// <summary>
		/// Per state ID, the colours last applied, stored as Pair(Pair(face, tangent edge), mate);
		/// null rather than empty when no overrides apply.
		/// </summary>
		public com.fenvovio.jgl.HashMap stateIdToMeshColorMap;
		private bool isSheetMetal;
		private double scale;
		
		/// <summary>
		/// Incremented for every adapter placed by updateTopologySet and reset only when there is
		/// no source body, so a wrapper with a source body keeps accumulating across updates.
		/// </summary>
		private long topologyCount;
		/// <summary>
		/// Adapters placed during the latest rebuild; updateState releases every adapter in the
		/// previous set that is not in this one.
		/// </summary>
		private com.fenvovio.jgl.HashSet currentTopologyMeshes;
		
		public SolidBodyWrapper(com.renvonix.topology.ISolidBody solidBody, com.renvonix.ui.directX.GeometryCanvas geometryCanvas, bool separateTangentEdges):base(geometryCanvas, solidBody, null)
		{
			this.isConsolidated = false;
			this.lastTimeStamp = - 9;
			this.refinementsWereSet = false;
			this.stateIdToMeshColorMap = null;
			this.scale = 1;
			this.currentTopologyMeshes = new com.fenvovio.jgl.HashSet();
			this.solidBody = solidBody;
			this.separateTangentEdges = separateTangentEdges;
			// Main frames are created first; the consolidated frames are excluded from picking and
			// start hidden, since they are shown only while consolidated.
			this.faceSet = newChild();
			this.edgeSet = newChild();
			this.consolidatedFaceSet = newChild();
			this.consolidatedEdgeSet = newChild();
			this.consolidatedEdgeSet.setSkipPick(true);
			this.consolidatedFaceSet.setSkipPick(true);
			// Tangent frames exist only when tangent edges are kept separate; every later use
			// checks them for null or checks separateTangentEdges.
			if (separateTangentEdges)
			{
				this.tangentEdgeSet = newChild();
				this.consolidatedTangentEdgeSet = newChild();
				this.consolidatedTangentEdgeSet.setSkipPick(true);
			}
			this.consolidatedEdgeSet.setVisible(false);
			this.consolidatedFaceSet.setVisible(false);
			if (separateTangentEdges)
			{
				this.consolidatedTangentEdgeSet.setVisible(false);
			}
			this.ineligibleEdgeSet = newChild();
			this.ineligibleFaceSet = newChild();
			// Section-modified frames are children of the edge and face frames, not direct
			// children of this wrapper.
			this.sectionModifiedEdgeSet = this.edgeSet.newChild();
			this.sectionModifiedFaceSet = this.faceSet.newChild();
		}
		
		public virtual void  addReference()
		{
			this.references++;
		}
		
		public virtual bool attachToHosts(com.renvonix.ui.directX.FrameAdapter edgesHost, com.renvonix.ui.directX.FrameAdapter ineligibleEdgesHost, com.renvonix.ui.directX.FrameAdapter facesHost, com.renvonix.ui.directX.FrameAdapter ineligibleFacesHost, com.renvonix.ui.directX.FrameAdapter consolidatedEdgesHost, com.renvonix.ui.directX.FrameAdapter consolidatedFacesHost)
		{
			// Each host is emptied before it receives its frame, so attaching again replaces the
			// previous content rather than adding to it.
			edgesHost.removeAllVisuals();
			edgesHost.addVisualFrame(edgeSet);
			// A shared host is not cleared a second time, since that would drop the edge frame
			// just added to it.
			if (ineligibleEdgesHost != edgesHost)
			{
				ineligibleEdgesHost.removeAllVisuals();
			}
			ineligibleEdgesHost.addVisualFrame(ineligibleEdgeSet);
			facesHost.removeAllVisuals();
			facesHost.addVisualFrame(faceSet);
			if (ineligibleFacesHost != facesHost)
			{
				ineligibleFacesHost.removeAllVisuals();
			}
			ineligibleFacesHost.addVisualFrame(ineligibleFaceSet);
			// Consolidated hosts are optional; passing null leaves the consolidated frames
			// unattached. The method always returns true.
			if (consolidatedEdgesHost != null)
			{
				consolidatedEdgesHost.removeAllVisuals();
				consolidatedEdgesHost.addVisualFrame(consolidatedEdgeSet);
			}
			if (consolidatedFacesHost != null)
			{
				consolidatedFacesHost.removeAllVisuals();
				consolidatedFacesHost.addVisualFrame(consolidatedFaceSet);
			}
			return true;
		}
		
		
		/// <summary>
		/// Same attachment without the ineligible frames, which stay detached from any host.
		/// </summary>
		public virtual bool attachToHosts(com.renvonix.ui.directX.FrameAdapter edgesHost, com.renvonix.ui.directX.FrameAdapter facesHost, com.renvonix.ui.directX.FrameAdapter consolidatedEdgesHost, com.renvonix.ui.directX.FrameAdapter consolidatedFacesHost)
		{
			edgesHost.removeAllVisuals();
			edgesHost.addVisualFrame(edgeSet);
			facesHost.removeAllVisuals();
			facesHost.addVisualFrame(faceSet);
			if (consolidatedEdgesHost != null)
			{
				consolidatedEdgesHost.removeAllVisuals();
				consolidatedEdgesHost.addVisualFrame(consolidatedEdgeSet);
			}
			if (consolidatedFacesHost != null)
			{
				consolidatedFacesHost.removeAllVisuals();
				consolidatedFacesHost.addVisualFrame(consolidatedFaceSet);
			}
			return true;
		}
		
		public virtual com.fenvovio.jgl.Pair attachTangentEdges(com.renvonix.ui.directX.FrameAdapter tangentEdgesHost, com.renvonix.ui.directX.FrameAdapter consolidatedTangentEdgesHost, bool connect)
		{
			// The frames are removed first, so repeated calls never attach them twice, and
			// connect=false simply detaches them and returns null. This relies on tangent frames,
			// which exist only if the wrapper was built with separateTangentEdges.
			tangentEdgesHost.removeVisualFrame(this.tangentEdgeSet);
			consolidatedTangentEdgesHost.removeVisualFrame(this.consolidatedTangentEdgeSet);
			com.fenvovio.jgl.Pair tangentEdgeFrames;
			if (connect)
			{
				tangentEdgesHost.addVisualFrame(this.tangentEdgeSet);
				consolidatedTangentEdgesHost.addVisualFrame(this.consolidatedTangentEdgeSet);
				tangentEdgeFrames = new com.fenvovio.jgl.Pair(this.tangentEdgeSet, this.consolidatedTangentEdgeSet);
			}
			else
			{
				tangentEdgeFrames = null;
			}
			return tangentEdgeFrames;
		}
		
		public virtual int countReferences()
		{
			return this.references;
		}
		
		public virtual com.renvonix.ui.directX.FrameAdapter getFaceSetFrame()
		{
			return this.faceSet;
		}
		public virtual bool getIsConsolidated()
		{
			return this.isConsolidated;
		}
		
		public virtual com.renvonix.topology.ISolidBody getSolidBody()
		{
			return this.solidBody;
		}
		
		public virtual com.renvonix.topology.ISolidBody getSourceBody()
		{
			return this.sourceBody;
		}
		
		public virtual long getTopologyCount()
		{
			return this.topologyCount;
		}
		
		/// <summary>
		/// Forces every face and then every edge adapter to refresh, reporting progress in two
		/// equal steps.
		/// </summary>
		public virtual void  refreshMeshes(com.renvonix.utils.IBusyBodyContextObject key, bool processForDrawings)
		{
            var tempLocale = com.renvonix.executive.locale.LString.getLocalizedString("DLG_TopologyFrameBuilder_758");

			com.renvonix.utils.BusyBodyManager.setProgressText(key, tempLocale);
			com.renvonix.utils.BusyBodyManager.start(key, new int[]{50, 50});
			bool wasConsolidated = this.isConsolidated;
			// Refreshing works on the per-topology meshes, so merged meshes are dropped first and
			// rebuilt afterwards only if they existed before.
			if (wasConsolidated)
			{
				unconsolidateTopologyMeshes();
			}
			this.refreshTopologyMeshes(this.solidBody.getFaces(), processForDrawings);
			com.renvonix.utils.BusyBodyManager.consume(key);
			this.refreshTopologyMeshes(this.solidBody.getEdges(), processForDrawings);
			if (wasConsolidated)
			{
				consolidateTopologyMeshes();
			}
			com.renvonix.utils.BusyBodyManager.consume(key);
			com.renvonix.utils.BusyBodyManager.stop(key);
		}
		
		
		/// <summary>
		/// Releases the meshes but keeps the frames. Resetting the stamp forces the next
		/// updateState to rebuild: a body stamp equal to it meets the first test, and any other
		/// stamp differs from it.
		/// </summary>
		public virtual void  releaseSolidMesh()
		{
			this.edgeSet.releaseAllMeshes();
			this.faceSet.releaseAllMeshes();
			this.consolidatedEdgeSet.releaseAllMeshes();
			this.consolidatedFaceSet.releaseAllMeshes();
			if (this.tangentEdgeSet != null)
			{
				this.tangentEdgeSet.releaseAllMeshes();
			}
			if (this.consolidatedTangentEdgeSet != null)
			{
				this.consolidatedTangentEdgeSet.releaseAllMeshes();
			}
			this.lastTimeStamp = - 9;
		}
		
		public virtual void  removeReference()
		{
			// Once the count reaches zero or below, all frames are released and removed, then this
			// wrapper itself.
			int count = -- this.references;
			
			if (count <= 0)
			{
				// Meshes in the main and consolidated frames are released only when there is no
				// source body; otherwise those frames are removed without releasing their meshes.
				// Ineligible and section-modified meshes are always released.
				if (this.sourceBody == null)
				{
					this.edgeSet.releaseAllMeshes();
					this.faceSet.releaseAllMeshes();
					this.consolidatedEdgeSet.releaseAllMeshes();
					this.consolidatedFaceSet.releaseAllMeshes();
					if (this.tangentEdgeSet != null)
					{
						this.tangentEdgeSet.releaseAllMeshes();
					}
					if (this.consolidatedTangentEdgeSet != null)
					{
						this.consolidatedTangentEdgeSet.releaseAllMeshes();
					}
				}
				this.ineligibleEdgeSet.releaseAllMeshes();
				this.ineligibleFaceSet.releaseAllMeshes();
				this.sectionModifiedEdgeSet.releaseAllMeshes();
				this.sectionModifiedFaceSet.releaseAllMeshes();
				this.edgeSet.remove();
				this.faceSet.remove();
				this.consolidatedEdgeSet.remove();
				this.consolidatedFaceSet.remove();
				if (this.tangentEdgeSet != null)
				{
					this.tangentEdgeSet.remove();
				}
				if (this.consolidatedTangentEdgeSet != null)
				{
					this.consolidatedTangentEdgeSet.remove();
				}
				this.ineligibleEdgeSet.remove();
				this.ineligibleFaceSet.remove();
				this.sectionModifiedEdgeSet.remove();
				this.sectionModifiedFaceSet.remove();
				remove();
			}
		}
		
		public virtual void setIsSheetMetal(bool targetVal)
		{
			this.isSheetMetal = targetVal;
		}
		
		public virtual void  setSourceBody(com.renvonix.topology.ISolidBody sourceBody)
		{
			this.sourceBody = sourceBody;
		}
		
		public virtual void setScale(double scale)
		{
			this.scale = scale;
		}
		
		public virtual void setRefinementsWereSet(bool targetVal)
		{
			this.refinementsWereSet = targetVal;
		}
		/// <summary>
		/// Brings the meshes in line with the body and its colour overrides and returns whether any
		/// adapter was created. Colour-only refreshes affect consolidation but not the return
		/// value.
		/// </summary>
		public virtual bool updateState(com.renvonix.utils.IBusyBodyContextObject key, com.fenvovio.jgl.HashMap configOverridenColorMap, bool processForDrawings)
		{
			SolidBodyWrapper sbw = this; 
			
			bool changedAnyMeshes = false;
			if (this.sourceBody != null)
			{
				// The source body's wrapper is brought up to date first; this cast assumes the
				// canvas holds a SolidBodyWrapper for it.
				SolidBodyWrapper sourceBodyWrapper = (SolidBodyWrapper) getCanvas().getVisualForObject(this.sourceBody);
				sourceBodyWrapper.updateState(key, configOverridenColorMap, processForDrawings);
			}
			int otherStamp =  this.solidBody.getTimeStamp();
			// Example: with lastTimeStamp 12, a body stamp of 12 skips the rebuild and 13 runs it;
			// a body stamp equal to UNINTIALIZED_TIMESTAMP always runs it.
			if (otherStamp == UNINTIALIZED_TIMESTAMP || (otherStamp != this.lastTimeStamp))
			{
				
				// Only set this if we need to.
				if ((this.solidBody is ILightSolidBody))
				{
					((ILightSolidBody) this.solidBody).prepareMeshFactory();
				}
				try
				{
					if (key != null)
					{
                        var tempLocale = com.renvonix.executive.locale.LString.getLocalizedString("MSG_UPDATING_TOPOLOGY");

						com.renvonix.utils.BusyBodyManager.setProgressText(key, tempLocale);
						// The rebuild is reported as two steps of 80 and 20, consumed after the
						// faces and after the edges.
						com.renvonix.utils.BusyBodyManager.start(key, new int[]{80, 20});
					}
					if (this.sourceBody == null)
					{
						topologyCount = 0;
					}
					
					// The old set is kept for the release pass below, and a fresh set collects the
					// adapters placed in this pass.
					com.fenvovio.jgl.HashSet previousSet = this.currentTopologyMeshes;
					this.currentTopologyMeshes = new com.fenvovio.jgl.HashSet();
					this.faceSet.setTransform(com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM);
					this.ineligibleFaceSet.setTransform(com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM);
					this.sectionModifiedFaceSet.setTransform(com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM);

					// A wrapper with a source body draws section-view data instead of the body's
					// own faces; the same choice is made for edges below.
					changedAnyMeshes = changedAnyMeshes | sbw.updateTopologySet(this.faceSet, this.ineligibleFaceSet, this.sectionModifiedFaceSet, (this.sourceBody != null)?this.solidBody.getSectionViewFaceData():this.solidBody.getFaces(true), null, null, processForDrawings, key, com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_FACE"));
					if (key != null)
					{
						com.renvonix.utils.BusyBodyManager.consume(key);
					}
					this.edgeSet.setTransform(com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM);
					if (this.separateTangentEdges)
					{
						this.tangentEdgeSet.setTransform(com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM);
					}
					this.ineligibleEdgeSet.setTransform(com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM);
					this.sectionModifiedEdgeSet.setTransform(com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM);
					// The tangent edge set is passed only when tangent edges are kept separate;
					// otherwise every edge goes to the main edge frame.
					changedAnyMeshes = changedAnyMeshes | sbw.updateTopologySet(this.edgeSet, this.ineligibleEdgeSet, this.sectionModifiedEdgeSet, (this.sourceBody != null)?this.solidBody.getSectionViewEdgeData():this.solidBody.getEdges(true), (!this.separateTangentEdges)?null:this.solidBody.getTangentEdges(), this.tangentEdgeSet, processForDrawings, key, com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_EDGE"));
					// Adapters that were present before but were not placed again in this pass are
					// released.
					for (java.util.Enumeration it = previousSet.difference(this.currentTopologyMeshes).start(); it.hasMoreElements(); )
					{
						if (key != null)
						{
							com.renvonix.utils.BusyBodyManager.consume(key);
						}
						((com.renvonix.ui.directX.MeshAdapter) it.nextElement()).release();
					}
					// Recorded only after both sets were rebuilt without a TopologyException, so a
					// failed rebuild is retried on the next call.
					this.lastTimeStamp = otherStamp;
					this.solidBody.onPostWrapperUpdateState();
				}
				catch (com.renvonix.topology.TopologyException topExce)
				{
					com.renvonix.utils.ApplicationContext.report(topExce);
				}
				finally
				{
                    // Progress is stopped even when the rebuild throws.
                    if (key != null) com.renvonix.utils.BusyBodyManager.stop(key);
				}
			}
			bool hasOutOfDateColoredMeshes = false;
			if (configOverridenColorMap != null)
			{
				// Only state IDs whose override colours changed, appeared or disappeared are
				// looked up, and then only their faces and edges are refreshed.
				com.fenvovio.jgl.Sequence outOfDateStateIDs = getOutOfDateColoredMeshStateIDs(configOverridenColorMap);
				if (!outOfDateStateIDs.isEmpty())
				{
					com.fenvovio.jgl.Sequence outOfDateFacesAndEdges = this.solidBody.getFacesAndEgesForStateIDs(outOfDateStateIDs, (this.sourceBody != null));
					com.renvonix.ui.directX.GeometryCanvas canvas = getCanvas();
					for (java.util.Enumeration it = outOfDateFacesAndEdges.elements(); it.hasMoreElements(); )
					{
						System.Object target = it.nextElement();
						// The same time-stamped key that updateTopologySet uses is rebuilt here,
						// so the lookup finds the adapter placed during the rebuild.
						System.Object ot = this.getTimeStampedTopology(target, processForDrawings).first;
						if (ot != null)
						{
							TopologyMeshAdapter adapter = (TopologyMeshAdapter) canvas.findVisualForObject(ot);
							if (adapter != null)
							{
								adapter.refresh();
								hasOutOfDateColoredMeshes = true;
							}
						}
					}
				}
			}
			try
			{
				// Merged meshes are dropped whenever a mesh or a colour changed, which makes the
				// per-topology frames holding the updated adapters visible again.
				if (changedAnyMeshes || hasOutOfDateColoredMeshes)
				{
					unconsolidateTopologyMeshes();
				}
			}
			catch (com.renvonix.topology.TopologyException topExce)
			{
				com.renvonix.utils.ApplicationContext.report(topExce);
			}
			return changedAnyMeshes;
		}
		
		public virtual void  consolidateTopologyMeshes()
		{
			// A wrapper with a source body never consolidates itself, so its own isConsolidated
			// stays false.
			if (this.sourceBody != null)
			{
				SolidBodyWrapper sourceBodyWrapper = (SolidBodyWrapper) getCanvas().getVisualForObject(this.sourceBody);
				sourceBodyWrapper.consolidateTopologyMeshes();
			}
			else
			{
				// The flag keeps the merge from running twice; it is cleared only by
				// unconsolidateTopologyMeshes.
				if (!this.isConsolidated)
				{
					this.edgeSet.consolidateMeshes(this.consolidatedEdgeSet);
					this.edgeSet.setVisible(false);
					this.consolidatedEdgeSet.setVisible(true);
					this.faceSet.consolidateMeshes(this.consolidatedFaceSet);
					this.faceSet.setVisible(false);
					this.consolidatedFaceSet.setVisible(true);
					if (this.tangentEdgeSet != null)
					{
						this.tangentEdgeSet.consolidateMeshes(this.consolidatedTangentEdgeSet);
						this.tangentEdgeSet.setVisible(false);
						this.consolidatedTangentEdgeSet.setVisible(true);
					}
					this.isConsolidated = true;
				}
			}
		}
		
		
		/// <summary>
		/// Releases the merged meshes and shows the per-topology frames again; it does nothing when
		/// not consolidated.
		/// </summary>
		public virtual void  unconsolidateTopologyMeshes()
		{
			if (this.isConsolidated)
			{
				this.consolidatedEdgeSet.releaseAllMeshes();
				this.consolidatedEdgeSet.setVisible(false);
				this.edgeSet.setVisible(true);
				this.consolidatedFaceSet.releaseAllMeshes();
				this.consolidatedFaceSet.setVisible(false);
				this.faceSet.setVisible(true);
				if (this.tangentEdgeSet != null)
				{
					this.consolidatedTangentEdgeSet.releaseAllMeshes();
					this.consolidatedTangentEdgeSet.setVisible(false);
					this.tangentEdgeSet.setVisible(true);
				}
				this.isConsolidated = false;
			}
		}
		
		private void  refreshTopologyMeshes(com.fenvovio.jgl.Sequence topologies, bool processForDrawings)
		{
			com.renvonix.ui.directX.GeometryCanvas canvas = getCanvas();
			for (java.util.Enumeration it = topologies.start(); it.hasMoreElements(); )
			{
				System.Object topology = it.nextElement();
				// forceVisualForObject is used rather than a lookup, so an adapter is obtained
				// even for a topology not yet shown, and the cast assumes the result is a
				// TopologyMeshAdapter.
				TopologyMeshAdapter tma = (TopologyMeshAdapter) canvas.forceVisualForObject(TimeStampedTopology.newInstance(topology, processForDrawings));
				if (tma != null)
				{
					tma.setSheetMetal(this.isSheetMetal);
					tma.refresh(processForDrawings);
				}
			}
		}
		
		/// <summary>
		/// Compares the override colours with those applied last time, returns the state IDs whose
		/// meshes need a refresh, and replaces stateIdToMeshColorMap with the current colours.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getOutOfDateColoredMeshStateIDs(com.fenvovio.jgl.HashMap configOverridenColorMap)
		{
			com.fenvovio.jgl.Array outOfDateColoredMeshStateIDs = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.HashMap currentStateIdToColorMap = new com.fenvovio.jgl.HashMap();
			for (com.fenvovio.jgl.HashMapIterator it = configOverridenColorMap.begin(); it.hasMoreElements(); it.advance())
			{
				System.Object intKey = it.key();
				// Keys that are not Integers are skipped, and each value must hold Pair(Pair(face,
				// tangent edge), Pair(mate, ...)); only the first of the mate pair is compared.
				if ((intKey is java.lang.Integer))
				{
					java.lang.Integer stateID = (java.lang.Integer) intKey;
					com.fenvovio.jgl.Pair colorCombo = (com.fenvovio.jgl.Pair) it.value();
					com.fenvovio.jgl.Pair faceAndEdgeColors = (com.fenvovio.jgl.Pair) colorCombo.first;
					java.lang.Integer faceColor = (java.lang.Integer) faceAndEdgeColors.first;
					java.lang.Integer tangentEdgeColor = (java.lang.Integer) faceAndEdgeColors.second;
					com.fenvovio.jgl.Pair mateColorPair = (com.fenvovio.jgl.Pair) colorCombo.second;
					java.lang.Integer mateColor = (java.lang.Integer) mateColorPair.first;
                    // Created on demand so the lookup below can run; it is set to null again at
                    // the end if no overrides remain.
                    if (this.stateIdToMeshColorMap == null)
                    {
                        this.stateIdToMeshColorMap = new com.fenvovio.jgl.HashMap();
                    }
                    com.fenvovio.jgl.Pair desiredMeshColors = (com.fenvovio.jgl.Pair)this.stateIdToMeshColorMap.get(stateID);
					if (desiredMeshColors == null)
					{
						desiredMeshColors = new com.fenvovio.jgl.Pair(new com.fenvovio.jgl.Pair(faceColor, tangentEdgeColor), mateColor);
						currentStateIdToColorMap.add(stateID, desiredMeshColors);
						outOfDateColoredMeshStateIDs.add(stateID);
					}
					else
					{
						com.fenvovio.jgl.Pair currentFaceAndEdgeColors = (com.fenvovio.jgl.Pair) desiredMeshColors.first;
						java.lang.Integer currentFaceColor = (java.lang.Integer) currentFaceAndEdgeColors.first;
						java.lang.Integer currentTangentEdgeColor = (java.lang.Integer) currentFaceAndEdgeColors.second;
						java.lang.Integer currentMateColor = (java.lang.Integer) desiredMeshColors.second;
						bool colorsChanged = false;
						// Object.Equals also treats two null colours as equal, so missing colours
						// never fail the comparison.
						if (!System.Object.Equals(currentFaceColor, faceColor))
						{
							colorsChanged = true;
						}
						else if (!System.Object.Equals(currentTangentEdgeColor, tangentEdgeColor))
						{
							colorsChanged = true;
						}
						else if (!System.Object.Equals(currentMateColor, mateColor))
						{
							colorsChanged = true;
						}
						if (colorsChanged)
						{
							desiredMeshColors = new com.fenvovio.jgl.Pair(new com.fenvovio.jgl.Pair(faceColor, tangentEdgeColor), mateColor);
							currentStateIdToColorMap.add(stateID, desiredMeshColors);
							outOfDateColoredMeshStateIDs.add(stateID);
						}
						else
						{
							currentStateIdToColorMap.add(stateID, desiredMeshColors);
						}
						// Each ID matched against the old map is removed from it, so whatever is
						// left afterwards is an override that no longer exists.
						this.stateIdToMeshColorMap.remove(stateID);
					}
				}
			}
            // Example: the old map has 5 and 7, and the new overrides have 5 with the same colours
            // plus a new 9. Then 9 is reported as new and 7 as left over, and the map becomes {5,
            // 9}. A second call with the same overrides reports nothing.
            if (this.stateIdToMeshColorMap != null && !this.stateIdToMeshColorMap.isEmpty())
			{
				for (java.util.Enumeration it = this.stateIdToMeshColorMap.keys(); it.hasMoreElements(); )
				{
					outOfDateColoredMeshStateIDs.add(it.nextElement());
				}
			}
			if (currentStateIdToColorMap.isEmpty())
			{
				this.stateIdToMeshColorMap = null;
			}
			else
			{
				this.stateIdToMeshColorMap = currentStateIdToColorMap;
			}
			return outOfDateColoredMeshStateIDs;
		}
		
		/// <summary>
		/// Returns Pair(time-stamped key, Pair(sectionModified, ineligible)); for plain topology
		/// both flags are false.
		/// </summary>
		private com.fenvovio.jgl.Pair getTimeStampedTopology(System.Object target, bool processForDrawings)
		{
            bool forwardTimeStamping = true;

			System.Object source = target;
			bool isSectionModified = false;
			bool isIneligibleForBooleanOp = false;
			// Section-view data produces meshes from the sectioned topology but is keyed by the
			// original topology, mapped to its light counterpart when the source body is an
			// ILightSolidBody.
			if (source is com.renvonix.topology.SectionViewData)
			{
				isSectionModified = true;
				com.renvonix.topology.SectionViewData svd = (com.renvonix.topology.SectionViewData) source;
				source = svd.getSectionedTopology();
				if (svd.getOriginalTopology() != null)
				{
					target = svd.getOriginalTopology();
					if (this.sourceBody is ILightSolidBody)
					{
						if (target is com.renvonix.topology.ITopologyObject)
						{
							target = ((ILightSolidBody) this.sourceBody).getMappedLightTopology((com.renvonix.topology.ITopologyObject) target);
						}
					}
				}
				else
				{
					// Without an original topology the sectioned one is keyed by itself and marked
					// ineligible for boolean operations.
					isIneligibleForBooleanOp = true;
					target = source;
				}
			}
			// The third argument is true except for ineligible topology. Any target that is not
			// section-view data must itself be an IMeshProducer, or this cast fails.
			System.Object timeStampedSource = TimeStampedTopology.newInstance(target, (com.renvonix.utils.IMeshProducer) source, isIneligibleForBooleanOp ^ forwardTimeStamping, processForDrawings);
			return new com.fenvovio.jgl.Pair(timeStampedSource, new com.fenvovio.jgl.Pair(new java.lang.Boolean(isSectionModified), new java.lang.Boolean(isIneligibleForBooleanOp)));
		}
		
		/// <summary>
		/// Finds or creates an adapter per topology and places it in exactly one frame, returning
		/// true if any adapter was created.
		/// </summary>
		private bool updateTopologySet(com.renvonix.ui.directX.FrameAdapter setFrame, com.renvonix.ui.directX.FrameAdapter ineligibleSetFrame, com.renvonix.ui.directX.FrameAdapter sectionModifiedSetFrame, com.fenvovio.jgl.Sequence topologies, com.fenvovio.jgl.HashSet tangentTopologies, com.renvonix.ui.directX.FrameAdapter tangentHostFrame, bool processForDrawings, com.renvonix.utils.IBusyBodyContextObject busyBodyCntxtObj, System.String progressText)
		{
			SolidBodyWrapper sbw = this; 
			
			bool changedAnyMeshes = false;
            var canvas = getCanvas();

			// Only the main and tangent frames are emptied before the adapters are placed again.
			setFrame.removeAllVisuals();
			if (tangentHostFrame != null)
			{
				tangentHostFrame.removeAllVisuals();
			}
			int meshCount = topologies.size();
			
			bool isProcessingBarEnabled = false;
			int processingChunk = 0;
			
			if (busyBodyCntxtObj != null)
			{
				// Progress is shown only with a context and at least 100 items. Example: 250 items
				// give a chunk of 25, reported after 25, 50, 75 items and so on, up to ten steps.
				if (meshCount >= 100)
				{
					isProcessingBarEnabled = true;
					processingChunk = meshCount / 10;
				}
			}
			try
			{
				if (isProcessingBarEnabled)
				{
					com.renvonix.utils.BusyBodyManager.start(busyBodyCntxtObj, 10);
				}
				int processedSinceReport = 0, approxReportedPercent = 0;
				
				for (java.util.Enumeration topologyIter = topologies.start(); topologyIter.hasMoreElements(); )
				{
					if (isProcessingBarEnabled)
					{
						if (processedSinceReport >= processingChunk)
						{
							approxReportedPercent += processingChunk;
							processedSinceReport = 0;
							com.renvonix.utils.BusyBodyManager.consume(busyBodyCntxtObj);
							
							
							com.renvonix.utils.BusyBodyManager.setProgressText(busyBodyCntxtObj, com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_UPDATED_0", new System.Object[]{new java.lang.Integer(approxReportedPercent), new java.lang.Integer(meshCount), progressText}));
						}
                    }
					System.Object target = topologyIter.nextElement();
					com.fenvovio.jgl.Pair ptResult = sbw.getTimeStampedTopology(target, processForDrawings);
					System.Object topology = ptResult.first;
					if (topology != null)
					{
						bool sectionModified = ((java.lang.Boolean) ((com.fenvovio.jgl.Pair) ptResult.second).first).booleanValue();
						bool ineligibleForBooleanOp = ((java.lang.Boolean) ((com.fenvovio.jgl.Pair) ptResult.second).second).booleanValue();
						bool createdNewMesh = false;
						// Adapters are looked up by time-stamped key, so an unchanged topology
						// reuses its adapter and only new keys count as a change.
						TopologyMeshAdapter tma = (TopologyMeshAdapter) canvas.findVisualForObject(topology);
						if (tma == null)
						{
							// Only a section-modified adapter that is new in this pass goes to the
							// section-modified frame; an existing one falls through to the main or
							// tangent frame.
							if (sectionModified)
							{
								createdNewMesh = true;
							}
							tma = (TopologyMeshAdapter) canvas.newVisualForObject(topology);
							changedAnyMeshes = true;
							tma.setSheetMetal(this.isSheetMetal);
							// A new adapter is refreshed at creation only if refinements were set
							// beforehand.
							if (this.refinementsWereSet)
							{
								tma.refresh(processForDrawings);
							}
						}
						tma.setScale(this.scale);
						// Placement priority: ineligible, then newly section-modified, then
						// tangent (tested on the original element, not the time-stamped key), then
						// main.
						if (ineligibleForBooleanOp)
						{
							ineligibleSetFrame.addVisual(tma);
						}
						else if (createdNewMesh)
						{
							sectionModifiedSetFrame.addVisual(tma);
						}
						else if (tangentTopologies == null)
						{
							setFrame.addVisual(tma);
						}
						else if (tangentTopologies.get(target) != null)
						{
							tangentHostFrame.addVisual(tma);
						}
						else
						{
							setFrame.addVisual(tma);
						}
						topologyCount++;
						this.currentTopologyMeshes.add(tma);
					}
					// Counted even when no key was produced, so progress tracks elements rather
					// than placed meshes.
					processedSinceReport++;
				}
			}
			finally
			{
				// Progress is stopped only if it was started above.
				if (isProcessingBarEnabled)
				{
					com.renvonix.utils.BusyBodyManager.stop(busyBodyCntxtObj);
				}
			}
			return changedAnyMeshes;
		}
	}
}
