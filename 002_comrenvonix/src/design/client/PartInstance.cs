/*
 * Represents one placed occurrence of a design part and keeps its solid body, transform and
 * adapter objects for edges, faces, vertices and surfaces up to date. The constructor registers
 * one factory sponsor per topology interface, so the adapter selector builds FaceInstance,
 * EdgeInstance, VertexInstance and SurfaceInstance objects owned by this part. updateAll chooses
 * the member and transform from the inclusion chain, then calls updateTopology when the change
 * recorder asks for it or the body timestamp has moved. updateTopology clears every cache and
 * marks each kind as required, but it rebuilds at once only the kinds whose update method has run
 * before. topologyMap is shared by all rebuild methods and findTopologyInstance, and maps each
 * topology object to its adapter.
 */
using com.renvonix.design;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.utils;
using com.fenvovio.jgl;
using java.lang;
namespace com.renvonix.design.client {

public class PartInstance : DesignInstance {
	/// <summary>
	/// Starts as the identity and is replaced by setMember, setTransform or the exploded-view
	/// transform.
	/// </summary>
	private TransformXYZ transform = TransformXYZ.IDENTITY_TRANSFORM;

    /// <summary>
    /// Keys are edges, faces, vertices and design surfaces; values are their TopologyInstance
    /// adapters. It is emptied by updateTopology and terminate, and terminate also terminates every
    /// stored value.
    /// </summary>
    private OrderedMap topologyMap = new OrderedMap();
 
	/// <summary>
	/// These caches are filled only by the matching updateX method; getters hand out clones of them
	/// without triggering a rebuild.
	/// </summary>
	private Sequence edgeInstances = new Array();
	private Sequence faceInstances = new Array();
	private Sequence vertexInstances = new Array();
	private Sequence surfaceInstances = new Array();

    private IDesignPart part;

    private IDesignMember member;

	/// <summary>
	/// Set by updateTopology. Each updateX does work only while its flag is set and clears it
	/// first, so repeated calls return false until the next updateTopology.
	/// </summary>
	private bool updateEdgesRequired = false;
	private bool updateFacesRequired = false;
	private bool updateVerticesRequired = false;
	private bool updateSurfacesRequired = false;
	private bool updateSurfaceFacesRequired = false;

	/// <summary>
	/// Set once the matching updateX has run and never cleared here, so from then on updateTopology
	/// rebuilds that kind eagerly.
	/// </summary>
	private bool updateEdgesDesired = false;
	private bool updateFacesDesired = false;
	private bool updateVerticesDesired = false;
	private bool updateSurfacesDesired = false;

	/// <summary>
	/// Body timestamp recorded at the last topology rebuild, or -1 when there was no body;
	/// updateAll compares it to detect a changed body.
	/// </summary>
	private int solidBodyTimestamp = 0;
	/// <summary>
	/// Built by updateCurrentDedicatedAssembly; null when the part reports no dedicated assembly.
	/// </summary>
	private AssemblyInstance currentDedicatedAssembly = null;

	/** Constructs a part instance.*/
	public PartInstance(DesignContext context, InclusionInstance owner, IDesignPart part) : base(context, owner, part) {
		this.part = part;
		AdapterSelector selector = getSelector();
		PartInstance forPart = this;
		setPartOfCurrentEdit(true);
		// Each sponsor is consulted by the selector when no adapter exists yet for an object of
		// its interface, so new adapters are always created with this part as owner.
		selector.registerSponsor(new PartInstance.SurfaceSponsor(this, java.lang.Class.FromType(typeof(IDesignSurface)), forPart));
		selector.registerSponsor(new PartInstance.FaceSponsor(this, java.lang.Class.FromType(typeof(IFace)), forPart));
		selector.registerSponsor(new PartInstance.EdgeSponsor(this, java.lang.Class.FromType(typeof(IEdge)), forPart));
		selector.registerSponsor(new PartInstance.VertexSponsor(this, java.lang.Class.FromType(typeof(IVertex)), forPart));
	}

	/// <summary>
	/// A part is a leaf in the design tree, so it contributes only itself.
	/// </summary>
	public override void collectAllSubParts(Container subParts) {
		subParts.add(this);
	}

	/// <summary>
	/// Both filters must pass: a suppressed part with includeSuppressed false is skipped whatever
	/// includeMissingConfigurations says.
	/// </summary>
	public override void collectAllParts(Sequence collectedParts, bool includeSuppressed, bool includeMissingConfigurations) {
		if (includeSuppressed || !isSuppressed()) {
			if (includeMissingConfigurations || !isMissingConfiguration()) {
				collectedParts.add(this);
			}
		}
	}

	/// <summary>
	/// Lookup order: the map first; then, for a solid body with a positive state ID whose state is
	/// an insert-surface operation, the adapter of the inserted surface; otherwise forceAdapter,
	/// whose result is stored in the map. The surface fallback is not stored under the body key, so
	/// that state lookup repeats on each call.
	/// </summary>
	public virtual TopologyInstance findTopologyInstance(ITopologyObject topology) {
		TopologyInstance tOp = (TopologyInstance)topologyMap.get(topology);
		if (tOp != null) {
            return tOp;
		} else {
			if (topology is ISolidBody && topology.getStateID() > 0) {
				IDesignState state = part.getStateForID(topology.getStateID());
				if (state != null && state.getOperation() is IInsertSurfaceOperation) {
					tOp = (TopologyInstance)topologyMap.get(((IInsertSurfaceOperation)state.getOperation()).getSurface());
					if (tOp != null) {
						return tOp;
					}
				}
			}
			AdapterSelector selector = getSelector();
			tOp = (TopologyInstance)selector.forceAdapter(topology);
			topologyMap.add(topology, tOp);
			return tOp;
		}
	}

	/// <summary>
	/// Does not call updateEdges, so the result holds what the last rebuild produced; after
	/// updateTopology it stays empty unless updateEdges has run before.
	/// </summary>
	public virtual Sequence getEdges() {
        Sequence edgeInstances = (Sequence)this.edgeInstances.MemberwiseClone();
		return edgeInstances;
	}

	public virtual Sequence getFaces() {
        Sequence faceInstances = (Sequence)this.faceInstances.MemberwiseClone();
		return faceInstances;
	}

	/// <summary>
	/// Walks upward, going from each inclusion instance to its owning assembly and then to that
	/// assembly's own inclusion, until an assembly has no owner. Example: a part placed in
	/// sub-assembly S, which is placed in root R, yields [inclusion of the part in S, inclusion of
	/// S in R].
	/// </summary>
	public virtual Sequence getInclusions() {
		Sequence inclusions = new Array();
		InclusionInstance includeInstance = getOwner();
		while (includeInstance != null) {
			inclusions.add(includeInstance.getInclusion());
			AssemblyInstance assemblyInstance = includeInstance.getOwner();
			includeInstance = assemblyInstance == null ? null : assemblyInstance.getOwner();
		}
        return inclusions;
	}

	public override IDesignMember getMember() {
		IDesignMember member = this.member;
        return member;
	}

	/// <summary>
	/// With returnAny false the result is always null, even when a member is set.
	/// </summary>
	public override IMember getMember(bool returnAny) {
        IMember retValue;
		if (returnAny) {
			retValue = this.member;
		} else {
			retValue = null;
		}
        return retValue;
	}

	public virtual IDesignPart getPart() {
		IDesignPart part = this.part;
        return part;
	}

	public virtual ISolidBody getSectionBody() {
		// When this instance is not the current design, the body comes from the member, or is null
		// without one; when it is current, it comes from the part itself.
		ISolidBody sectionBody = !isCurrent() ? (this.member == null ? null : this.member.getSectionBody()) : part.getSectionBody();
        return sectionBody;
	}

	/// <summary>
	/// Precedence: the member's override body, then the member's body evaluated against the
	/// terminal parent design, then the part's own body for an unplaced instance.
	/// </summary>
	public virtual ISolidBody getSolidBody() {
		PartInstance forPart = this;
		ISolidBody memberOverride = null;
		if (member != null) {
			memberOverride = member.getOverride();
		}
		ISolidBody ret = null;
		if (memberOverride != null) {
			ret = memberOverride;
		} else if (member != null) {
			IDesign designParent = forPart.getTerminalParentDesign();
			ret = member.getSolidBody(designParent, null);
		} else {
			ret = part.getSolidBody();
		}
        ISolidBody json = ret;
		return json;
	}

	/// <summary>
	/// Gives null when the root design is current, the part itself when this instance is current,
	/// and otherwise the first ancestor assembly that is the current design, or null if none of
	/// them is.
	/// </summary>
	private IDesign getTerminalParentDesign() {
		DesignInstance currentDesign = getContext().getCurrentDesign();
        IDesign design;
		if (currentDesign == getContext().getRootDesign()) {
			design = null;
		} else if (this == currentDesign) {
			design = getPart();
		} else {
			design = null;
			InclusionInstance includeInstance = getOwner();
			while (includeInstance != null) {
				AssemblyInstance assemblyInstance = includeInstance.getOwner();
				if (assemblyInstance == currentDesign) {
					design = assemblyInstance.getDesign();
					break;
				}
				includeInstance = assemblyInstance.getOwner();
			}
		}
        return design;
	}

	public virtual int getTimeStamp() {
		return this.solidBodyTimestamp;
	}

	public override TransformXYZ getTransform() {
		return this.transform;
	}

	public virtual Sequence getVertices() {
        Sequence vertexInstances = (Sequence)this.vertexInstances.MemberwiseClone();
		return vertexInstances;
	}

	/// <summary>
	/// Adapters found or created here are returned only; they are not added to surfaceInstances or
	/// topologyMap, and a null from newAdapter is skipped.
	/// </summary>
	public virtual Sequence getAvailableUnsuppressedSurfaces() {
		PartInstance forPart = this;
		Sequence retVal = new Array();
		Sequence availableSurfaces = forPart.getAvailableDesignSurfaces(false);
		AdapterSelector selector = getSelector();
		ForwardIterator iter = availableSurfaces.start();
		while (iter.hasMoreElements()) {
			IDesignSurface designSurface = (IDesignSurface)iter.get();
			SurfaceInstance surfaceInstance = (SurfaceInstance)selector.findAdapter(designSurface);
			if (surfaceInstance == null) {
				surfaceInstance = (SurfaceInstance)selector.newAdapter(designSurface);
			}
			if (surfaceInstance != null) {
				retVal.add(surfaceInstance);
			}
			iter.advance();
		}
        return retVal;
	}

	/// <summary>
	/// Refreshes only when the counts differ: 3 design surfaces against 2 cached adapters triggers
	/// updateSurfaces with the fetched list. Equal counts with different surfaces keep the cache.
	/// The flag is set first because updateSurfaces returns early without it.
	/// </summary>
	public virtual Sequence getSurfaces() {
		PartInstance forPart = this;
		Sequence availableDesignSurfaces = forPart.getAvailableDesignSurfaces(true);
		if (availableDesignSurfaces.size() != this.surfaceInstances.size()) {
			updateSurfacesRequired = true;
			updateSurfaces(availableDesignSurfaces);
		}
		return (Sequence)this.surfaceInstances.MemberwiseClone();
	}

	public virtual bool hasInclusions() {
        return getOwner() != null;
	}

	public virtual bool hasSectionBody() {
        return getSectionBody() != null;
	}

	/// <summary>
	/// A missing configuration reports no topology without evaluating the solid body.
	/// </summary>
	public virtual bool hasTopology() {
        bool retValue;
		if (!isMissingConfiguration()) {
            retValue = getSolidBody() != null;
        } else {
			retValue = false;
		}
        return retValue;
	}

	public override bool isPart() {
        return true;
	}

	public override bool isDedicatedAssemblyOwner() {
        return currentDedicatedAssembly != null;
	}

	/// <summary>
	/// An instance without a member, such as an unplaced part, is always visible.
	/// </summary>
	public override bool isVisible() {
        bool retValue;
		if (getMember() == null) {
			retValue = true;
		} else {
            retValue = getMember().isVisible();
        }
        return retValue;
	}

	// return part's Sheetmetal state
	public override bool isSheetMetal() 
	{
		return part.isSheetMetalPart();
	}

	/// <summary>
	/// Designs that are not parts are ignored completely, so the base design is not changed either.
	/// </summary>
	public override void setDesign(IDesign design) {
		if (design is IDesignPart) {
			part = (IDesignPart)design;
			base.setDesign(design);
		}
	}

	/// <summary>
	/// The flags change before the rebuild so that updateTopology will redo edges eagerly from now
	/// on. Existing adapters are updated and reused, and missing ones are created; each is
	/// registered in topologyMap. The edges of every cached surface are then registered too, and
	/// only those map entries are kept from updateSurfaceEdges.
	/// </summary>
	public virtual bool updateEdges() {
		if (!updateEdgesRequired) {
			return false;
		} else {
			updateEdgesRequired = false;
			updateEdgesDesired = true;
			edgeInstances.clear();
            AdapterSelector selector = getSelector();
            ISolidBody body = getSolidBody();
			if (body != null) {
                ForwardIterator iterator = body.getEdges().start();
                while (!iterator.atEnd()) {
                    IEdge edge = (IEdge)iterator.get();
					EdgeInstance instance = (EdgeInstance)selector.findAdapter(edge);
					if (instance == null) {
						instance = (EdgeInstance)selector.newAdapter(edge);
					} else {
						instance.update();
					}
					topologyMap.add(edge, instance);
					edgeInstances.add(instance);
					iterator.advance();
				}
			}
            ForwardIterator iter = surfaceInstances.start();
            while (!iter.atEnd()) {
                SurfaceInstance surface = (SurfaceInstance)iter.get();
				if (surface != null) {
					updateSurfaceEdges(surface);
				}
				iter.advance();
			}
			return true;
		}
	}

	/// <summary>
	/// Same pattern as updateEdges, applied to the body's faces and then to each cached surface's
	/// faces.
	/// </summary>
	public virtual bool updateFaces() {
		if (!updateFacesRequired) {
			return false;
		} else {
			updateFacesRequired = false;
			updateFacesDesired = true;
			faceInstances.clear();
            AdapterSelector selector = getSelector();
            ISolidBody body = getSolidBody();
			if (body != null) {
                ForwardIterator iterator = body.getFaces().start();
                while (!iterator.atEnd()) {
                    IFace face = (IFace)iterator.get();
                    FaceInstance instance = (FaceInstance)selector.findAdapter(face);
					if (instance == null) {
						instance = (FaceInstance)selector.newAdapter(face);
					} else {
						instance.update();
					}
					topologyMap.add(face, instance);
					faceInstances.add(instance);
					iterator.advance();
				}
			}
            ForwardIterator iter = surfaceInstances.start();
            while (!iter.atEnd()) {
				SurfaceInstance surface = (SurfaceInstance)iter.get();
				if (surface != null) {
					updateSurfaceFaces(surface);
				}
				iter.advance();
			}
			return true;
		}
	}

	/// <summary>
	/// Same pattern as updateEdges, applied to vertices; surface vertices go through
	/// updateSurfaceVertices, which updates existing adapters with update(true).
	/// </summary>
	public virtual bool updateVertices() {
		if (!updateVerticesRequired) {
			return false;
		} else {
			updateVerticesRequired = false;
			updateVerticesDesired = true;
			vertexInstances.clear();
            AdapterSelector selector = getSelector();
            ISolidBody body = getSolidBody();
			if (body != null) {
                ForwardIterator iterator = body.getVertices().start();
                while (!iterator.atEnd()) {
                    IVertex vertex = (IVertex)iterator.get();
                    VertexInstance instance = (VertexInstance)selector.findAdapter(vertex);
					if (instance == null) {
						instance = (VertexInstance)selector.newAdapter(vertex);
					} else {
						instance.update();
					}
					topologyMap.add(vertex, instance);
					vertexInstances.add(instance);
					iterator.advance();
				}
			}
            ForwardIterator iter = surfaceInstances.start();
            while (!iter.atEnd()) {
				SurfaceInstance surface = (SurfaceInstance)iter.get();
				if (surface != null) {
					updateSurfaceVertices(surface);
				}
				iter.advance();
			}
			return true;
		}
	}

	/// <summary>
	/// A null list makes updateSurfaces fetch every part surface, suppressed ones included.
	/// </summary>
	public virtual bool updateSurfaces() {
		bool json = updateSurfaces(null);
        return json;
	}

	/// <summary>
	/// Old surface adapters are removed from the selector when it still maps their design surface,
	/// and the cache is cleared before the new list is resolved. Each resolved surface refreshes
	/// its topology and is registered; then its faces, edges and vertices enter topologyMap.
	/// Returns false and changes nothing when no rebuild is pending.
	/// </summary>
	public virtual bool updateSurfaces(Sequence surfaceList) {
		if (!updateSurfacesRequired) {
			return false;
		} else {
			updateSurfacesRequired = false;
			updateSurfacesDesired = true;
            AdapterSelector selector = getSelector();
            ForwardIterator iter1 = surfaceInstances.start();
            while (!iter1.atEnd()) {
                SurfaceInstance surface = (SurfaceInstance)iter1.get();
                IDesignSurface designSurface = surface.getDesignSurface();
				if (selector.findAdapter(designSurface) != null) {
					selector.removeAdapter(surface);
				}
				iter1.advance();
			}
			surfaceInstances.clear();
			if (surfaceList == null) {
				surfaceList = part.getSurfaces(true, false);
			}

			ForwardIterator iter2 = surfaceList.start();
            while (!iter2.atEnd()) 
            {
                IDesignSurface designSurface = (IDesignSurface)iter2.get();
                SurfaceInstance instance = (SurfaceInstance)selector.findAdapter(designSurface);
                if (instance == null) 
                {
                    instance = (SurfaceInstance)selector.newAdapter(designSurface);
                }
                if (instance != null) 
                {
                    instance.updateTopology();
                    topologyMap.add(designSurface, instance);
                    surfaceInstances.add(instance);
                    updateSurfaceFaces(instance);
                    updateSurfaceEdges(instance);
                    updateSurfaceVertices(instance);
                }
                iter2.advance();
			}
			return true;
		}
	}

	/// <summary>
	/// includeSuppressed is passed straight to the part; the second argument is fixed at false.
	/// </summary>
	private Sequence getAvailableDesignSurfaces(bool includeSuppressed) {
		Sequence availableSurfaces = part.getSurfaces(includeSuppressed, false);
        return availableSurfaces;
	}

	/// <summary>
	/// Gives -1 for no body. A light body is replaced by its original when it has one, so the
	/// timestamp follows the underlying body; without an original the light body's own timestamp is
	/// used.
	/// </summary>
	private int getSolidBodyTimeStamp(ISolidBody body) {
        int retValue;
		if (body == null) {
			retValue = -1;
		} else {
			if (body is ILightTopology) {
				ITopologyObject original = ((ILightTopology)body).getOriginal();
				if (original != null) {
					body = (ISolidBody)original;
				}
			}
            retValue = body.getTimeStamp();
        }
        return retValue;
	}

	/// <summary>
	/// Uses the surface's own solid body and selector rather than the part's, yet registers every
	/// face in this part's shared topologyMap. Gives an empty list when the surface has no body.
	/// </summary>
	public virtual Sequence updateSurfaceFaces(SurfaceInstance localSurfaceInstance) {
		ISolidBody solidBody = localSurfaceInstance.getSolidBody();
		Sequence newAllElements = new Array();
        AdapterSelector selector = localSurfaceInstance.getSelector();
		if (solidBody != null) {
            ForwardIterator iter = solidBody.getFaces().start();
            while (!iter.atEnd()) {
                IFace face = (IFace)iter.get();
				FaceInstance instance = (FaceInstance)selector.findAdapter(face);
				if (instance == null) {
					instance = (FaceInstance)selector.newAdapter(face);
				} else {
					instance.update();
				}
				topologyMap.add(face, instance);
				newAllElements.add(instance);
				iter.advance();
			}
		}
        return newAllElements;
	}

	/// <summary>
	/// Edge counterpart of updateSurfaceFaces: same lookup-or-create, update and register steps.
	/// </summary>
	public virtual Sequence updateSurfaceEdges(SurfaceInstance localSurfaceInstance) {
		ISolidBody solidBody = localSurfaceInstance.getSolidBody();
		Sequence newAllElements = new Array();
        AdapterSelector selector = localSurfaceInstance.getSelector();
		if (solidBody != null) {
            ForwardIterator iter = solidBody.getEdges().start();
            while (!iter.atEnd()) {
                IEdge edge = (IEdge)iter.get();
				EdgeInstance instance = (EdgeInstance)selector.findAdapter(edge);
				if (instance == null) {
					instance = (EdgeInstance)selector.newAdapter(edge);
				} else {
					instance.update();
				}
				topologyMap.add(edge, instance);
				newAllElements.add(instance);
				iter.advance();
			}
		}
        return newAllElements;
	}

	/// <summary>
	/// Vertex counterpart of updateSurfaceFaces; existing vertex adapters are refreshed with
	/// update(true).
	/// </summary>
	public virtual Sequence updateSurfaceVertices(SurfaceInstance localSurfaceInstance) {
		ISolidBody solidBody = localSurfaceInstance.getSolidBody();
		Sequence newAllElements = new Array();
        AdapterSelector selector = localSurfaceInstance.getSelector();
		if (solidBody != null) {
            ForwardIterator iter = solidBody.getVertices().start();
            while (!iter.atEnd()) {
                IVertex vertex = (IVertex)iter.get();
                VertexInstance instance = (VertexInstance)selector.findAdapter(vertex);
				if (instance == null) {
					instance = (VertexInstance)selector.newAdapter(vertex);
				} else {
					instance.update(true);
				}
				topologyMap.add(vertex, instance);
				newAllElements.add(instance);
				iter.advance();
			}
		}
        return newAllElements;
	}

	/// <summary>
	/// Only looks up; it never creates an adapter, so it gives null for a surface not resolved yet.
	/// </summary>
	public virtual SurfaceInstance findSurfaceInstance(IDesignSurface designSurface) {
		AdapterSelector selector = getSelector();
		SurfaceInstance retSurface = (SurfaceInstance)selector.findAdapter(designSurface);
        return retSurface;
	}

	/** Sets the IDesignMember of this PartInstance. */
	public virtual void setMember(IDesignMember member) {
		// A null member leaves the current transform in place.
		this.member = member;
		if (member != null) {
			transform = member.getTransform();
		}
	}

	/** Sets the TransformXYZ of the PartInstance from within this package. */
	public virtual void setTransform(TransformXYZ transform) {
		this.transform = transform;
	}

	/** @inheritDoc */
	public override void terminate() {
        // Every mapped adapter is terminated before the map is cleared. part and member are nulled
        // only after the base class has terminated.
        java.util.Enumeration enum_ = topologyMap.elements();
        while (enum_.hasMoreElements()) {
			((TopologyInstance)enum_.nextElement()).terminate();
		}
		topologyMap.clear();
		edgeInstances.clear();
		faceInstances.clear();
		vertexInstances.clear();
		surfaceInstances.clear();
		base.terminate();
		part = null;
		member = null;
	}

	/** @inheritDoc */
	public override void updateAll(Integer partConfigurationID, bool inputSuppression, bool isPartOfCurrent, bool forceUpdate, DesignContext.ChangeRecorder changeRecorder) {
		base.updateAll(partConfigurationID, inputSuppression, isPartOfCurrent, forceUpdate, changeRecorder);
		// With a missing configuration nothing past the base update runs, so transform and
		// topology keep their old values.
		if (!isMissingConfiguration()) {
			// Inclusions are rebuilt when forced, when the recorder has no information, or when it
			// asks for reinitialization.
			bool updateInclusions = forceUpdate || !changeRecorder.isAvailable() || changeRecorder.reinitializeInclusions();
			if (updateInclusions) {
				getContext().addPart(this);
				bool foundMember = false;
                IDesignMember member = null;
                InclusionInstance includeInstance = getOwner();
				if (includeInstance != null) {
					// Starts from the first member of the immediate inclusion and translates it
					// upward one level per loop through getMemberFromSubMember. The loop stops at
					// the current design if that design is an owned assembly. Example: part in S,
					// S in root R, S current and owned, gives the part's member within S.
					member = (IDesignMember)includeInstance.getInclusion().getMembers().at(0);
				}
				while (includeInstance != null) {
					AssemblyInstance assemblyInstance = includeInstance.getOwner();
					if (assemblyInstance.Equals(getContext().getCurrentDesign()) && assemblyInstance.getOwner() != null) {
						setMember(member);
						foundMember = true;
						break;
					}
					includeInstance = assemblyInstance.getOwner();
					if (includeInstance != null) {
						member = includeInstance.getInclusion().getMemberFromSubMember(member);
					}
				}
				// Without a match the member is left at the outermost level reached and the
				// exploded-view transform may override its transform; with a match the member's
				// own transform is applied.
				if (!foundMember && member != null) {
					setMember(member);
					updateExplodedViewTransform();
				} else if (foundMember) {
					setTransform(member.getTransform());
				}
			} else {
                // Without an inclusion rebuild only transforms are refreshed. A member placed
                // directly in the root design gets its own transform plus any exploded-view
                // override. Any other member gets its transform concatenated with the current
                // design's transform.
                bool updateTransforms = forceUpdate || (changeRecorder.isAvailable() && changeRecorder.updateTransforms());
				if (updateTransforms) {
                    IDesignMember member = getMember();
					if (member != null) {
						if (member.getInclusion().getAssembly() == getContext().getRootDesign().getDesign()) {
							setTransform(member.getTransform());
							updateExplodedViewTransform();
						} else {
                            TransformXYZ designTransform = getContext().getCurrentDesign().getTransform();
							setTransform(TransformXYZ.newConcatenation(new TransformXYZ[] { member.getTransform(), designTransform }));
						}
					}
				}
			}
			// A rebuild is forced or requested by the recorder; otherwise it happens only when the
			// body timestamp differs from the recorded one or no faces are cached, and the
			// timestamp just read is passed on so it is not read again.
			bool topologyUpdateRequired = false;
            IDesign design = getDesign();
			if (design != null) {
				topologyUpdateRequired = forceUpdate || (changeRecorder.isAvailable() && changeRecorder.updateTopology(design));
			}
			if (topologyUpdateRequired) {
				updateTopology();
			} else {
                ISolidBody body = getSolidBody();
				if (body != null) {
                    int timestamp = getSolidBodyTimeStamp(body);
					if (timestamp != getTimeStamp() || faceInstances.isEmpty()) {
						updateTopology(new Integer(timestamp));
					}
				}
			}
			// The dedicated assembly is always fully updated with forceUpdate true and no change
			// recorder.
			if (getCurrentDedicatedAssembly() != null) {
                AssemblyInstance assemblyInstance = getCurrentDedicatedAssembly();
                assemblyInstance.updateAll(new Integer(0), false, false, true, null);
			}
		}
	}

	private void updateExplodedViewTransform() {
		TransformXYZ transform = null;
        // The transform changes only when the session has an exploded view that gives a non-null
        // transform for this member.
        IAssemblyExplodedView aev = getContext().getCurrentSession().getCurrentAssemblyExplodedView();
		if (aev != null) {
			transform = aev.getTransform(getMember());
			if (transform != null) {
				setTransform(transform);
			}
		}
	}

	/** @inheritDoc */
	public virtual void updateTopology() {
		// Passing null makes the rebuild read the timestamp from the solid body.
		PartInstance forPart = this;
		forPart.updateTopology(null);
	}

	private void updateTopology(Integer newBodyTimestamp) {
		PartInstance forPart = this;
		// All kinds are marked pending and the caches and map are cleared; surfaceInstances is
		// left for updateSurfaces to clear. Surfaces rebuild first because the edge, face and
		// vertex loops walk surfaceInstances and would otherwise see the old surfaces.
		updateEdgesRequired = true;
		updateFacesRequired = true;
		updateVerticesRequired = true;
		updateSurfacesRequired = true;
		topologyMap.clear();
		edgeInstances.clear();
		faceInstances.clear();
		vertexInstances.clear();
		if (updateSurfacesDesired) {
			updateSurfaces();
		}
		if (updateEdgesDesired) {
			updateEdges();
		}
		if (updateFacesDesired) {
			updateFaces();
		}
		if (updateVerticesDesired) {
			updateVertices();
		}
		// A supplied timestamp is stored as given; otherwise it is read from the body, which gives
		// -1 for a missing configuration or no body.
		if (newBodyTimestamp != null) {
			solidBodyTimestamp = newBodyTimestamp.intValue();
		} else {
            ISolidBody body = null;
			if (!isMissingConfiguration()) {
				body = getSolidBody();
			}
			solidBodyTimestamp = forPart.getSolidBodyTimeStamp(body);
		}
	}

	/** @inheritDoc */
	public override AssemblyInstance getCurrentDedicatedAssembly() {
		AssemblyInstance currentDedicatedAssembly = this.currentDedicatedAssembly;
        return currentDedicatedAssembly;
	}

	public virtual void updateCurrentDedicatedAssembly(bool regenerateTopology) {
		// Cleared first, so a part that no longer reports a dedicated assembly ends with none. A
		// new owner-less AssemblyInstance is built each call, and regenerateTopology is passed as
		// its forceUpdate.
		currentDedicatedAssembly = null;
        IDesignAssembly cdAssembly = part.getCurrentDedicatedAssembly();
		if (cdAssembly != null) {
			currentDedicatedAssembly = (AssemblyInstance)DesignInstance.newInstance(getContext(), null, cdAssembly);
			currentDedicatedAssembly.updateAll(new Integer(0), false, false, regenerateTopology, null);
		}
	}

	/// <summary>
	/// Registered in the constructor for IDesignSurface; newInstance casts its argument and builds
	/// a SurfaceInstance owned by forPart.
	/// </summary>
	public class SurfaceSponsor : FactorySponsor {
		private PartInstance outer;
		public readonly PartInstance forPart;

		public override object newInstance(object argument) {
            return new SurfaceInstance(forPart, (IDesignSurface)argument);
		}

		public SurfaceSponsor(PartInstance outer, java.lang.Class sponsoredClass, PartInstance forPart) : base(sponsoredClass) {
			this.outer = outer;
			this.forPart = forPart;
		}
	}

	/// <summary>
	/// Registered for IFace; builds FaceInstance adapters owned by forPart.
	/// </summary>
	public class FaceSponsor : FactorySponsor {
		private PartInstance outer;
		public readonly PartInstance forPart;

		public override object newInstance(object argument) {
            return new FaceInstance(forPart, (IFace)argument);
		}

		public FaceSponsor(PartInstance outer, java.lang.Class sponsoredClass, PartInstance forPart) : base(sponsoredClass) {
			this.outer = outer;
			this.forPart = forPart;
		}
	}

	/// <summary>
	/// Registered for IEdge; builds EdgeInstance adapters owned by forPart.
	/// </summary>
	public class EdgeSponsor : FactorySponsor {
		private PartInstance outer;
		public readonly PartInstance forPart;

		public override object newInstance(object argument) {
            return new EdgeInstance(forPart, (IEdge)argument);
		}

		public EdgeSponsor(PartInstance outer, java.lang.Class sponsoredClass, PartInstance forPart) : base(sponsoredClass) {
			this.outer = outer;
			this.forPart = forPart;
		}
	}

	/// <summary>
	/// Registered for IVertex; builds VertexInstance adapters owned by forPart.
	/// </summary>
	public class VertexSponsor : FactorySponsor {
		private PartInstance outer;
		public readonly PartInstance forPart;

		public override object newInstance(object argument) {
            return new VertexInstance(forPart, (IVertex)argument);
		}

		public VertexSponsor(PartInstance outer, java.lang.Class sponsoredClass, PartInstance forPart) : base(sponsoredClass) {
			this.outer = outer;
			this.forPart = forPart;
		}
	}
}
}
