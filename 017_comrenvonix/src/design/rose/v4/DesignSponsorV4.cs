/*
 * Imports a whole v4 design into the design owned by the workspace currently being imported, and
 * leaves each concrete design kind to read its own content through importDesign. exportObject
 * writes nothing. importObject works in a fixed order: parameter table, GUID map, primary planes,
 * axes and points, stored states, current state and a new active configuration, subclass content,
 * sketch IDs, annotations, redlines and section views, and last the remaining reference geometry.
 * That geometry gets states after all the others, and reorderReferenceGeometryStates then moves
 * each one just after the last state it depends on.
 */
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.executive.locale;
using com.renvonix.net;
using com.renvonix.parametrics.rose;
using com.renvonix.rose;
using com.renvonix.topology;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.design.rose.v4
{
	public abstract class DesignSponsorV4 : com.renvonix.rose.ConversionSponsor {
		private com.renvonix.dcm.DimensionSystemAdapterXYZ importedConstraintContext;
		private com.renvonix.parametrics.server.ParameterTable currentTable;

		public abstract void exportDesign(com.renvonix.rose.RoseObject entity, com.renvonix.design.server.Design design);

		/// <summary>
		/// Hook called from importObject once the states and the active configuration exist, and
		/// for parts once legacy layers are imported. Subclasses read their own design content
		/// here.
		/// </summary>
		public abstract void importDesign(com.renvonix.rose.RoseObject entity, com.renvonix.design.server.Design design);

		public DesignSponsorV4(com.renvonix.rose.STEPConverter converter, java.lang.Class sponsorClass, string entityName)
			: base(converter, sponsorClass, entityName) {
		}

		public sealed override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
		}

		/// <summary>
		/// Sealed, so every subclass goes through this sequence. The design is not created here but
		/// taken from the workspace currently being imported.
		/// </summary>
		public sealed override object importObject(com.renvonix.rose.RoseObject entity) {
			DesignWorkspaceSponsor wsponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			com.renvonix.design.server.Design design = wsponsor.getCurrentImportWorkspace().getOwnedDesignLocal();

			// The parameter-table sponsor is told that a design table import is under way, and the
			// flag is cleared just before the design is returned.
			ParameterTableSponsor.setImportingDesignTable(true);
			if (entity.getObject("parameterTable") == null) {
				currentTable = design.getParameterTable();
			}
			else {
				// A stored table entity is bound to the design's existing table, so references to
				// it resolve to that table instead of a new one.
				forceAssociation(entity.getObject("parameterTable"), design.getParameterTable());
			}

			RoseAggregate guids = entity.getAggregate("guidMapGuids");
			RoseAggregate components = entity.getAggregate("guidMapComponents");
			// The two aggregates are parallel lists read at the same index g, and the count comes
			// from the GUID list. Each component entry is a wrapper whose attribute names the
			// field holding the actual object.
			if (guids != null && components != null) {
				int tempSizer = guids.getCount();
				for (int g = 0; g < tempSizer; g++) {
					RoseObject tempEnt = components.getObject(g);
					string tempAttr = tempEnt.getAttribute();
					RoseObject tempRose = tempEnt.getObject(tempAttr);
					object tempRemote = getImportObject(tempRose);
					Guid tempguid = new Guid(guids.getString(g));
					design.addToGuidTable((IRemote)tempRemote, tempguid);
				}
			}

			DesignState latestState = null;
			DesignWorkspace workSpace = wsponsor.getCurrentImportWorkspace();
			RoseAggregate planesAggregate = entity.getAggregate("planes");
			Sequence planesLeft = new Array();
			// Primary planes get an applied state at once. Other planes are held back in
			// planesLeft and receive states only after all stored states, so those states can
			// later be moved behind the features they use. Axes and points below follow the same
			// rule.
			if (planesAggregate != null) {
				int count = planesAggregate.getCount();
				for (int i = 0; i < count; i++) {
					DesignPlane plane = (DesignPlane) getImportObject(planesAggregate.getObject(i));
					if (plane is DesignPrimaryPlane) {
						DesignPlaneOperation primPlaneOp = new DesignPlaneOperation(plane);

						latestState = design.newCurrentState(primPlaneOp, plane.getName());
						latestState.makeApplied();
					}
					else {
						planesLeft.add(plane);
					}
				}
			}
			RoseAggregate aAggregate = entity.getAggregate("axes");
			Sequence axesLeft = new Array();
			if (aAggregate != null) {
				int count = aAggregate.getCount();
				for (int i = 0; i < count; i++) {
					DesignAxis axis = (DesignAxis) getImportObject(aAggregate.getObject(i));
					if (axis is DesignPrimaryAxis) {
						DesignAxisOperation primAxisOp = new DesignAxisOperation(axis);

						latestState = design.newCurrentState(primAxisOp, axis.getName());
						latestState.makeApplied();
					}
					else {
						axesLeft.add(axis);
					}
				}
			}
			RoseAggregate pAggregate = entity.getAggregate("points");
			Sequence pointsLeft = new Array();
			if (pAggregate != null) {
				int count = pAggregate.getCount();
				for (int i = 0; i < count; i++) {
					DesignPoint point = (DesignPoint) getImportObject(pAggregate.getObject(i));
					if (point is DesignPrimaryPoint) {
						DesignPointOperation primPointOp = new DesignPointOperation(point);

						latestState = design.newCurrentState(primPointOp, point.getName());
						latestState.makeApplied();
					}
					else {
						pointsLeft.add(point);
					}
				}
			}
			RoseAggregate aggregate = entity.getAggregate("states");
			RoseObject currentStateRose = entity.getObject("currentState");
			DesignState currentState = null;
			if (aggregate != null) {
				int count = aggregate.getCount();
				// Each stored state is rebuilt from its imported operation, and a missing
				// operation is reported and skipped. forceAssociation binds the state record to
				// the new DesignState, so later references to that record resolve to it.
				for (int i = 0; i < count; i++) {
					RoseObject tempState = aggregate.getObject(i);
					RoseObject operationObj = tempState.getObject("operation");
					DesignOperation tempOp = (DesignOperation) getImportObject(operationObj);
					if (tempOp == null) {
						com.renvonix.utils.ErrorHandling.errorFound("Operation not found!");
					}
					else {
						string name = tempState.getString("name");
						latestState = design.newCurrentState(tempOp, name);
						forceAssociation(tempState, latestState);
						// The current state is found by matching the stored currentState record
						// against each state record.
						if (currentStateRose != null && tempState.equals(currentStateRose)) {
							currentState = latestState;
						}
					}
				}
			}
			// When no record matches, the design's current state is left as it is, and null is
			// passed to the new configuration below.
			if (currentState != null)
				design.setCurrentState(currentState);

			// A fresh configuration gets an indexed localized name and the next free ID, becomes
			// active and carries the imported current state.
			string newAcName = design.getIndexedNewConfigurationName(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_CONFIG"));
			DesignConfiguration newConfig = design.getConfigurationContext().newConfiguration(newAcName, design.getNextAvailableConfigurationId(), 2, 0, false, 0, null, 1);
			newConfig.setCurrentState(currentState);
			design.getConfigurationContext().setActiveConfiguration(newConfig);

			((com.renvonix.design.server.DesignWorkspace)design.getOwner()).synchronizeActiveConfigTopologyContext();
			// Parts import legacy layers before importDesign. Other designs import them only after
			// the held-back reference geometry has states.
			if (design is DesignPart)
				DesignSponsor.importLegacyLayers(this, design, entity);

			importDesign(entity, design);

			// Sketches are renumbered 1..n in iteration order and the counter is set to n + 1.
			// With three sketches the IDs are 1, 2 and 3 and the counter becomes 4. With no
			// sketches the counter is untouched.
			int sketchIDIndex = 0;
			ForwardIterator diter = design.getSketches().start();
			DesignSketch sketch;
			while (!diter.atEnd()) {
				sketch = (DesignSketch)diter.nextElement();
				sketch.setSketchID(++sketchIDIndex);
			}
			if (sketchIDIndex != 0) {
				design.overrideSketchIDCounter(++sketchIDIndex);
			}

			// Annotations, and redlines below, are added only when both the holder and its content
			// were imported.
			RoseAggregate annAggregate = entity.getAggregate("annotations");
			if (annAggregate != null) {
				int count = annAggregate.getCount();
				for (int i = 0; i < count; i++) {
					RoseObject tempRec = annAggregate.getObject(i);
					com.renvonix.engineering.server.AnnotationHolder tempAnn = (com.renvonix.engineering.server.AnnotationHolder) getImportObject(tempRec);
					if (tempAnn != null && tempAnn.getAnnotation() != null) {
						design.addAbstractAnnotationHolder(tempAnn);
					}
				}
			}

			RoseAggregate redlinesAggregate = entity.getAggregate("redlines");
			if (redlinesAggregate != null) {
				int count = redlinesAggregate.getCount();
				for (int i = 0; i < count; i++) {
					RoseObject tempRedline = redlinesAggregate.getObject(i);
					com.renvonix.engineering.server.RedlineHolder tempRedlineInfo = (com.renvonix.engineering.server.RedlineHolder) getImportObject(tempRedline);
					if (tempRedlineInfo != null && tempRedlineInfo.getRedline() != null) {
						design.addAbstractAnnotationHolder(tempRedlineInfo);
					}
				}
			}

			RoseAggregate sectionViewsAggregate = entity.getAggregate("sectionViews");
			if (sectionViewsAggregate != null) {
				int count = sectionViewsAggregate.getCount();
				for (int i = 0; i < count; i++) {
					DesignSectionView tempSectionView = (DesignSectionView) getImportObject(sectionViewsAggregate.getObject(i));
					if (tempSectionView == null) continue;
					// Each section view is renamed with a fresh indexed localized name instead of
					// keeping its stored name.
					tempSectionView.setName(design.getIndexedNewSectionViewName(LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_SECTIONVIEW")));
					design.addSectionView(tempSectionView);
				}
			}

			// A stored counter of zero leaves the design's own state ID counter in place.
			int stateID = entity.getInteger("stateIDCounter");
			if (stateID != 0)
				design.overrideStateIDCounter(stateID);

			// The held-back planes, axes and points get applied states appended in that order.
			// They are collected into referenceGeometriesInOrder, which is the list of geometry
			// that reorderReferenceGeometryStates still has to place.
			Sequence referenceGeometriesInOrder = new Array();
			ForwardIterator referenceGeometryIterator = planesLeft.start();
			while (!referenceGeometryIterator.atEnd()) {
				DesignPlane plane = (DesignPlane)referenceGeometryIterator.nextElement();
				referenceGeometriesInOrder.add(plane);
				DesignPlaneOperation primPlaneOp = new DesignPlaneOperation(plane);

				latestState = design.newCurrentState(primPlaneOp, plane.getName());
				latestState.makeApplied();

			}

			referenceGeometryIterator = axesLeft.start();
			while (!referenceGeometryIterator.atEnd()) {
				DesignAxis axis = (DesignAxis)referenceGeometryIterator.nextElement();
				referenceGeometriesInOrder.add(axis);
				DesignAxisOperation primAxisOp = new DesignAxisOperation(axis);

				latestState = design.newCurrentState(primAxisOp, axis.getName());
				latestState.makeApplied();

			}

			referenceGeometryIterator = pointsLeft.start();
			while (!referenceGeometryIterator.atEnd()) {
				DesignPoint point = (DesignPoint)referenceGeometryIterator.nextElement();
				referenceGeometriesInOrder.add(point);
				DesignPointOperation primPointOp = new DesignPointOperation(point);

				latestState = design.newCurrentState(primPointOp, point.getName());
				latestState.makeApplied();

			}
			if (!(design is DesignPart))
				DesignSponsor.importLegacyLayers(this, design, entity);

			reorderReferenceGeometryStates(design, referenceGeometriesInOrder);

			DesignConfigurationContext context = design.getConfigurationContext();
			context.importLegacyHiddenInformation();

			if (design is DesignPart && shouldRegen()) {
				design.forceRegeneration();
				design.regenerate(null);
			}
			RoseObject productObject = entity.getObject("product");
			// Product data is read through the AP203 configuration-management helper only when the
			// entity under product has the name product, compared without regard to case.
			if (productObject != null && string.Equals(productObject.name, "product", System.StringComparison.OrdinalIgnoreCase)) {
				design.setProduct(getConverter().getAP203CMConversionHelper().importAP203CMData(productObject));
			}
			ParameterTableSponsor.setImportingDesignTable(false);

			return design;
		}

		/// <summary>
		/// Regenerates only when the workspace sponsor allows it and the workspace's
		/// stepFileVersion property is absent or equal to the given string, compared without regard
		/// to case.
		/// </summary>
		public virtual bool shouldRegen() {
			DesignWorkspaceSponsor wsponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			string stepversion = (string) wsponsor.getCurrentImportWorkspace().getProperty("stepFileVersion");
			return (wsponsor.shouldRegen() && (stepversion == null || string.Equals(stepversion, "PRODUCTVERSION 0,0,5,85", System.StringComparison.OrdinalIgnoreCase)));
		}

		/// <summary>
		/// blackList holds the reference geometries whose states are not yet placed. Each pass
		/// walks a copy of it, so removals during the pass don't disturb the walk. Passes stop when
		/// the list is empty or after as many passes as it first had entries.
		/// </summary>
		public virtual void reorderReferenceGeometryStates(com.renvonix.design.server.Design design, com.fenvovio.jgl.Sequence blackList) {
			com.fenvovio.jgl.DList unclonedStates = design.getAllUnclonedStates();
			int initialStatesSize = blackList.size();
			for (int watchdog = 0; !blackList.isEmpty() && watchdog < initialStatesSize; watchdog++) {
				Sequence blackListCopy = new Array();
				ForwardIterator copyIter = blackList.start();
				while (!copyIter.atEnd()) {
					blackListCopy.add(copyIter.nextElement());
				}
				ForwardIterator referencesIter = blackListCopy.start();

				while (!referencesIter.atEnd()) {
					IDesignReferenceGeometry thisReference = (IDesignReferenceGeometry)referencesIter.nextElement();
					IDesignState thisReferenceState = design.findReferenceGeometryState(thisReference);
					DesignState latestUsedState = findLatestUsedState(design, thisReference, blackList);
					// A geometry with a found dependency is moved to the index of the state that
					// follows its latest used state, and then leaves the list.
					if (latestUsedState != null) {
						int index = design.findStateIndex((DesignState) latestUsedState.getNext());
						unclonedStates.remove(thisReferenceState);
						unclonedStates.insert(index, thisReferenceState);
						blackList.remove(thisReference);
					}
					else if (!blackList.contains(thisReference)) {
						unclonedStates.remove(thisReferenceState);
						DesignState firstUserState = design.findFirstUserState();
						int index = design.findStateIndex(firstUserState);
						com.renvonix.utils.ErrorHandling.assert(index == 7);
						unclonedStates.insert(index, thisReferenceState);
					}
				}
			}
		}

		/// <summary>
		/// Collects the proxies the geometry depends on, chosen by its type, and returns the
		/// dependency state that comes latest in the uncloned state list. When none is found, the
		/// geometry is removed from blackList, which tells the caller to place it at the first user
		/// state.
		/// </summary>
		private DesignState findLatestUsedState(com.renvonix.design.server.Design design, IDesignReferenceGeometry geometry, com.fenvovio.jgl.Sequence blackList) {
			com.fenvovio.jgl.Sequence proxies = new Array();
			if (geometry is IDesignAssociatedGeometry) {
				proxies = ((IDesignAssociatedGeometry) geometry).getGeometryProducer().getAllProxies();
			}
			else if (geometry is com.renvonix.design.server.DesignOffsetPlane) {
				proxies.add(((com.renvonix.design.server.DesignOffsetPlane) geometry).getPlaneProxy());
			}
			else if (geometry is com.renvonix.design.server.DesignAnglePlane) {
				proxies.add(((com.renvonix.design.server.DesignAnglePlane) geometry).getPlaneProxy());
				proxies.add(((com.renvonix.design.server.DesignAnglePlane) geometry).getAxisProxy());
			}
			else if (geometry is com.renvonix.design.server.DesignSymmetryAxis) {
				proxies.add(((com.renvonix.design.server.DesignSymmetryAxis) geometry).getSymmetryProxy());
			}
			else if (geometry is com.renvonix.design.server.DesignVertexAxis) {
				proxies.add(((com.renvonix.design.server.DesignVertexAxis) geometry).getFirstVertexProxy());
				proxies.add(((com.renvonix.design.server.DesignVertexAxis) geometry).getSecondVertexProxy());
			}
			DesignState latestUsedState = null;
			com.fenvovio.jgl.DList allStates = design.getAllUnclonedStates();
			ForwardIterator proxiesIter = proxies.start();
			while (proxiesIter.hasMoreElements()) {
				com.renvonix.design.ops.OperationTargetProxy proxy = (com.renvonix.design.ops.OperationTargetProxy) proxiesIter.nextElement();
				IRemote remote = proxy.findSimpleTarget(design.getWorkspace());
				DesignState proxyState = null;
				if (remote is ITopologyObject) {
					int stateID = getLatestStateID((ITopologyObject) remote);
					if (stateID >= 0) {
						proxyState = design.findStateForID(stateID);
					}
				}
				else if (remote is IDesignAssociatedGeometry) {
					// A dependency on reference geometry that is still unplaced returns null at
					// once and leaves this geometry in blackList for a later pass.
					if (blackList.contains(remote)) {
						return null;
					}
					// The matching state is the one whose geometry operation produced this exact
					// object, and the scan keeps the last match.
					ForwardIterator iter = allStates.start();
					while (!iter.atEnd()) {
						DesignState probablestate = (DesignState)iter.nextElement();
						DesignOperation state = probablestate.getOperationLocal();
						if (state is DesignGeometryOperation && ((DesignGeometryOperation) state).getGeometry() == remote) {
							proxyState = probablestate;
						}
					}
				}
				if (proxyState != null) {
					// Example: proxies that resolve to states at list indexes 4 and 9 give the
					// state at index 9.
					if (latestUsedState == null || allStates.indexOf(proxyState) > allStates.indexOf(latestUsedState)) {
						latestUsedState = proxyState;
					}
				}
			}
			if (latestUsedState == null)
				blackList.remove(geometry);

			return latestUsedState;
		}

		/// <summary>
		/// A face gives its own state ID, and an edge or vertex gives the largest state ID among
		/// its faces, so an edge on faces with IDs 3 and 5 gives 5. Other topology, or no faces,
		/// gives -1, which the caller treats as no state.
		/// </summary>
		private int getLatestStateID(com.renvonix.topology.ITopologyObject topology) {
			int returnVal = -1;
			com.fenvovio.jgl.Sequence faces = null;
			if (topology is com.renvonix.topology.IFace) {
				return ((com.renvonix.topology.IFace) topology).getStateID();
			}
			else if (topology is com.renvonix.topology.IEdge) {
				faces = ((com.renvonix.topology.IEdge) topology).getFaces();
			}
			else if (topology is com.renvonix.topology.IVertex) {
				faces = ((com.renvonix.topology.IVertex) topology).getFaces();
			}
			if (faces != null) {
				ForwardIterator iter = faces.start();
				while (iter.hasMoreElements()) {
					int stateID = ((com.renvonix.topology.IFace) iter.nextElement()).getStateID();
					if (stateID > returnVal) {
						returnVal = stateID;
					}
				}
			}
			return returnVal;
		}

		/// <summary>
		/// Walks the states from last to first and returns the first one that is non-null, has no
		/// errors and does not define a sketch. Returns null when none qualifies.
		/// </summary>
		public virtual DesignState getLastValidState(com.renvonix.design.server.Design design) {
			com.fenvovio.jgl.Sequence allStates = design.getAllStates();
			for (int i = allStates.size() - 1; i >= 0; i--) {
				DesignState state = (DesignState) allStates.at(i);
				if (state != null && isStateValid(state) && !state.definesSketch())
					return state;
			}
			return null;
		}

		public virtual bool isStateValid(com.renvonix.design.server.DesignState state) {
			return (state != null && !state.hasErrors());
		}
	}
}
