/*
 * Drives the sheet-metal unbend command: the user picks one fixed planar layer face and then bend
 * faces, and the mediator builds an unbend operation from them. Two filtered rebroadcasters, one
 * per pick, stand between the design context's selection and the mediator's own selections. The
 * current interest area decides which filter is active. onActivate creates both filters and must
 * run before the methods that dereference them, and onDeactivate clears them and drops them.
 * newOperation turns the two selections into faces, and updateCurrentOperation loads an existing
 * operation's faces back into them.
 */
namespace com.renvonix.design.client.SM {
	
	using System;
	using System.ComponentModel;
	
	public class UnbendMediator : TopologyMediator {
		
		public static readonly com.renvonix.utils.InterestArea SELECT_FIXED_TOPOLOGY = new com.renvonix.utils.InterestArea("SELECT_FIXED_TOPOLOGY");
		
		public static readonly com.renvonix.utils.InterestArea SELECT_BENDS = new com.renvonix.utils.InterestArea("SELECT_BENDS");
		
		public static readonly com.renvonix.utils.InterestArea SET_NAME = new com.renvonix.utils.InterestArea("SET_NAME");
		
		/// <summary>
		/// Holds the picked bend faces; created in onActivate and set to null in onDeactivate, so
		/// it is null while the mediator is inactive.
		/// </summary>
		private com.renvonix.engineering.client.FilteredRebroadcaster bendRebroadcaster;
		
		/// <summary>
		/// Holds the fixed-face pick; it has the same lifetime as bendRebroadcaster.
		/// </summary>
		private com.renvonix.engineering.client.FilteredRebroadcaster fixedTopologyRebroadcaster;
		
		public UnbendMediator(DesignContext context) : 
				base(context, java.lang.Class.FromType(typeof(com.renvonix.design.SM.IUnbendOperation)))
		{
		}
		
		public virtual com.fenvovio.jgl.Sequence getBends()
		{
			com.fenvovio.jgl.Sequence bends = new com.fenvovio.jgl.Array();
			java.util.Enumeration selectedFaces;
			// The filter is null while inactive, and the result is then an empty sequence.
			if (bendRebroadcaster != null)
			{
				selectedFaces = bendRebroadcaster.getRebroadcastSelection().getSelectedElements().elements();
				while (selectedFaces.hasMoreElements())
					bends.add(selectedFaces.nextElement());
			}
			return bends;
		}
		
		public virtual TopologyInstance getFixedTopology()
		{
			// Only the first selected element counts; an empty selection or a first element that
			// is not a TopologyInstance gives null.
			object instance = fixedTopologyRebroadcaster.getRebroadcastSelection().getFirstSelectedElement();
            TopologyInstance fixedTopology;
            if (instance is TopologyInstance)
				fixedTopology = ((TopologyInstance)(instance));
			else
				fixedTopology = null;
			return fixedTopology;
		}
		
		public override bool isTopologyValid()
		{
			bool @value = true;
			// Valid exactly when at least one bend is picked: an empty selection gives true ^ true
			// = false, and a non-empty one gives false ^ true = true.
			return bendRebroadcaster.getRebroadcastSelection().isEmpty() ^ @value;
		}
		
		public virtual void removeAllBends()
		{
			// Any area other than SELECT_FIXED_TOPOLOGY, SET_NAME included, clears the context's
			// whole selection; in the fixed-face area only the bend filter's own selection is
			// cleared.
			if (getCurrentInterestArea() != SELECT_FIXED_TOPOLOGY)
				getContext().clearSelection();
			else
				bendRebroadcaster.getRebroadcastSelection().clear();
		}
		
		public virtual void selectAllBends()
		{
			setCurrentInterestArea(SELECT_BENDS);
			PartInstance part = (PartInstance)getContext().getCurrentDesign();
			DesignContext context = getContext();
			// The start/stop pair brackets the clear and all the picks as one selection pass on
			// the current design.
			context.startSelectingCurrent();
			context.clearSelection();
			com.fenvovio.jgl.Sequence faceInstances = part.getFaces();
			com.fenvovio.jgl.ForwardIterator iter = faceInstances.start();
			while (iter.hasMoreElements())
			{
				FaceInstance selected = (FaceInstance)iter.nextElement();
				com.renvonix.topology.IFace face = selected.getFace();
				// Skips faces that are not on a bend, are already unbent, or have a congruent bend
				// face already in the current selection; passing false means nothing is removed by
				// the check.
				if (face.isOnBend() && (!face.isUnbent()) && (!bendAlreadySelected(face, false)))
					context.select(selected, false);
			}
			context.stopSelectingCurrent();
		}
		
		public virtual void setBends(com.renvonix.utils.Selection selection)
		{
			// Replaces the bend picks as a whole, then noteChanges reports the change.
			bendRebroadcaster.reset(selection);
			noteChanges();
		}
		
		public virtual void setFixedTopology(com.renvonix.utils.Selection fixedTopology)
		{
			fixedTopologyRebroadcaster.reset(fixedTopology);
			// Picking a fixed face moves the command on to the bend step, which also swaps the
			// active filter.
			setCurrentInterestArea(SELECT_BENDS);
		}
		
		public override void setCurrentInterestArea(com.renvonix.utils.InterestArea currentInterestArea)
		{
			// Filters are switched only while active, and SET_NAME or any other area leaves both
			// as they are; the base call runs in every case, so the area is recorded even when
			// inactive.
			if (isActive())
			{
				DesignContext context = getContext();
				if (currentInterestArea == SELECT_FIXED_TOPOLOGY)
				{
					bendRebroadcaster.deactivate();
					fixedTopologyRebroadcaster.activate(context);
				}
				else if (currentInterestArea == SELECT_BENDS)
				{
					fixedTopologyRebroadcaster.deactivate();
					bendRebroadcaster.activate(context);
				}
			}
			base.setCurrentInterestArea(currentInterestArea);
		}
		
		public override bool canCommit()
		{
			return base.canCommit() && isTopologyValid();
		}
		
		/// <summary>
		/// Passes design-state objects and still-folded bend faces of the current part; picking a
		/// bend whose congruent face is already selected deselects that face instead.
		/// </summary>
		public class BendFilter : com.renvonix.engineering.client.FilteredRebroadcaster {
			public BendFilter(UnbendMediator enclosing_this, com.renvonix.utils.Notable dummy0) : base(dummy0)
			{
				this.mediator = enclosing_this;
				// Calling GetType on null throws NullReferenceException, so a filter cannot be
				// built without its mediator.
				if (enclosing_this == null)
					enclosing_this.GetType();
			}
			
			[EditorBrowsable(EditorBrowsableState.Never)]
			private UnbendMediator mediator;
			
			public override bool canRebroadcast(object candidate)
			{
				PartInstance part;
				com.renvonix.topology.IFace face;
                bool ok;
				if (candidate is IDesignState)
				{
					ok = true;
				}
				else if (candidate is FaceInstance)
				{
					part = ((FaceInstance)candidate).getPart();
					// Faces with no part, faces of a part that is not current, and faces that
					// belong to a surface instance are refused.
					if ((part == null) || !part.isCurrent())
						ok = false;
					else if (((FaceInstance) candidate).getSurface() != null)
						ok = false;
					else
					{
						face = ((FaceInstance)candidate).getFace();
						ok = face.isOnBend() && (!face.isUnbent());
					}
				}
				else
					ok = false;
				return ok;
			}
			
			public override object rebroadcastObject(object candidate)
			{
				com.renvonix.topology.IFace face;
				object desired;
				// Design-state objects pass canRebroadcast but are never forwarded; null is
				// returned for them.
				if (candidate is IDesignState)
					desired = null;
				else if (candidate is FaceInstance)
				{
					face = ((FaceInstance)candidate).getFace();
					if (((FaceInstance) candidate).getSurface() != null)
						desired = null;
					else if (mediator.bendAlreadySelected(face, true))
						desired = null;
					else
						desired = candidate;
				}
				else
					desired = null;
				return desired;
			}
		}
		
		public override void onActivate()
		{
			base.onActivate();
			// onDeactivate nulls both filters, so each activation builds fresh ones; only the
			// fixed-face filter is initialized from the context.
			if (bendRebroadcaster == null)
			{
				bendRebroadcaster = new UnbendMediator.BendFilter(this, this);
			}
			if (fixedTopologyRebroadcaster == null)
			{
				fixedTopologyRebroadcaster = new UnbendMediator.FixedFaceFilter(this, this);
				fixedTopologyRebroadcaster.initialize(getContext());
			}
			// Starts at the bend step when a fixed face is already selected, otherwise at the
			// fixed-face step; the filters must exist before this call because
			// setCurrentInterestArea dereferences them.
			setCurrentInterestArea((fixedTopologyRebroadcaster.getRebroadcastSelection().countSelectedElements() != 0) ? SELECT_BENDS : SELECT_FIXED_TOPOLOGY);
		}
		
		public override void onDeactivate()
		{
			// Each filter is deactivated before its selection is cleared and its reference
			// dropped, and base.onDeactivate runs last.
			bendRebroadcaster.deactivate();
			bendRebroadcaster.getRebroadcastSelection().clear();
			bendRebroadcaster = null;
			fixedTopologyRebroadcaster.deactivate();
			fixedTopologyRebroadcaster.getRebroadcastSelection().clear();
			fixedTopologyRebroadcaster = null;
			base.onDeactivate();
		}
		
		public override ITopologyOperation newOperation()
		{
			com.renvonix.topology.IFace fixedFace = null;
			// The fixed face is optional: it stays null unless the first pick is a face instance
			// whose face has a normal plane.
			object selection = fixedTopologyRebroadcaster.getRebroadcastSelection().getFirstSelectedElement();
            if (selection is FaceInstance)
			{
				com.renvonix.topology.IFace face = ((FaceInstance)selection).getFace();
				if (face != null)
				{
					if (face.hasNormalPlane())
						fixedFace = face;
				}
			}
		
			com.fenvovio.jgl.Sequence bendFaces = new com.fenvovio.jgl.Array();
			java.util.Enumeration selectedFaces = bendRebroadcaster.getRebroadcastSelection().getSelectedElements().elements();
			while (selectedFaces.hasMoreElements())
			{
				// Every bend pick is cast to FaceInstance, and picks with no face are skipped.
				com.renvonix.topology.IFace face = (((FaceInstance)(selectedFaces.nextElement()))).getFace();
				if (face != null)
					bendFaces.add(face);
			}
			ITopologyOperation op;
			// There is no operation without at least one bend face; two bend picks and no fixed
			// face still give an operation, with a null fixed face.
			if (bendFaces.size() >= 1)
				op = getContext().getSheetMetalOperationFactory().newUnbendOperation(fixedFace, bendFaces);
			else
				op = null;
			return op;
		}
		
		public override void updateCurrentOperation()
		{
			PartInstance part = (PartInstance)getContext().getCurrentDesign();
			com.renvonix.design.SM.IUnbendOperation op = (com.renvonix.design.SM.IUnbendOperation)getCurrentOperation();
			// Switching to the bend step first activates the bend filter when the mediator is
			// active.
			setCurrentInterestArea(SELECT_BENDS);
			com.fenvovio.jgl.Sequence bendFaceTopologies = op.getBendFaces();
			if (bendRebroadcaster != null)
			{
				com.renvonix.utils.Selection bends = bendRebroadcaster.getRebroadcastSelection();
				// The old bends are cleared, then each bend face of the operation is mapped to its
				// instance on the part and selected through the context inside one selection pass.
				bends.clear();
				com.fenvovio.jgl.ForwardIterator @do = bendFaceTopologies.start();
				getContext().startSelectingCurrent();
				while (@do.hasMoreElements())
				{
					com.renvonix.topology.ITopologyObject curveTopology = (com.renvonix.topology.ITopologyObject)@do.nextElement();
					getContext().select(part.findTopologyInstance(curveTopology), false);
				}
				getContext().stopSelectingCurrent();
			}
			com.renvonix.topology.IFace fixedFace = op.getFixedFace();
			// The fixed face is added straight to the fixed filter's selection, not through the
			// context.
			if ((fixedTopologyRebroadcaster != null) && (fixedFace != null))
				fixedTopologyRebroadcaster.getRebroadcastSelection().add(part.findTopologyInstance(fixedFace), true);
		}
		
		/// <summary>
		/// Tells whether a bend face congruent to face is in the context's current selection,
		/// removing the first one found when asked to.
		/// </summary>
		private bool bendAlreadySelected(com.renvonix.topology.IFace face, bool removeIfFound)
		{
			com.fenvovio.jgl.Sequence congruentFaces = face.getSMCongruentBendFaces();
			// Removing face itself keeps it from matching its own entry in the selection.
			congruentFaces.remove(face);
			com.renvonix.utils.Selection selection = getContext().getCurrentSelection();
			com.fenvovio.jgl.ForwardIterator iter = selection.getSelectedElements().start();
			bool found = false;
			// The scan stops at the first match, so at most one element is removed; every selected
			// element is cast to FaceInstance.
			while (!found && iter.hasMoreElements())
			{
				object selected = iter.nextElement();
				if (congruentFaces.contains(((FaceInstance)selected).getFace()))
				{
					if (removeIfFound)
						selection.remove(selected);
					found = true;
				}
			}
			return found;
		}
		
		/// <summary>
		/// Accepts design-state objects and, on the current part, only layer faces that have a
		/// normal plane and no surface; it does not override rebroadcastObject.
		/// </summary>
		public class FixedFaceFilter : com.renvonix.engineering.client.FilteredRebroadcaster {
			public FixedFaceFilter(UnbendMediator enclosing_this, com.renvonix.utils.Notable dummy0) : base(dummy0)
			{
				this.mediator = enclosing_this;
				if (enclosing_this == null)
					enclosing_this.GetType();
			}
			
			[EditorBrowsable(EditorBrowsableState.Never)]
			private UnbendMediator mediator;
			
			public override bool canRebroadcast(object candidate)
			{
				PartInstance part;
				bool ok;
				if (candidate is IDesignState)
				{
					ok = true;
				}
				else if (!(candidate is FaceInstance))
				{
					ok = false;
				}
				else
				{
					part = ((FaceInstance)candidate).getPart();
					if ((part == null) || !part.isCurrent())
						ok = false;
					else if (((FaceInstance) candidate).getSurface() != null)
						ok = false;
					else
						ok = ((FaceInstance)candidate).getFace().isLayerFace() && ((FaceInstance)candidate).getFace().hasNormalPlane();
				}
				return ok;
			}
		}
	}
}
