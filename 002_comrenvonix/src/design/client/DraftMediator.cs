/*
 * Client-side mediators and an edge wrapper for draft and mating edits in a design context.
 * DraftMediator turns the context's selection into a list of faces to draft and a neutral plane,
 * keeps a draft angle parameter, and builds a face draft operation from them. DraftSketchMediator
 * keeps an optional draft angle for sketch-based operations and drops it at commit if it stayed
 * zero. EditMatingMediator edits one MatingInference through an InferMatingsMediator, which
 * previews each change of type, offset, angle or flip until the edit is committed or cancelled.
 * EdgeInstance ties an IEdge to a part instance.
 */
using static com.renvonix.design.IRenvonixMatingsConstants;
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.topology;
using com.renvonix.utils;
using com.renvonix.design;
using Enumeration = java.util.Enumeration;
namespace com.renvonix.design.client
{	public class DraftMediator : TopologyMediator
	{	public static readonly InterestArea FACE_BASED_ENTITIES = new InterestArea();
		/// <summary>
		/// Interest area in which the single selected element becomes the neutral plane.
		/// </summary>
		public static readonly InterestArea FACE_BASED_NEUTRAL_PLANE = new InterestArea();
		public static readonly InterestArea SET_ANGLE = new InterestArea();
		public static readonly AngleUV defaultAngle = AngleUV.ZERO;
		public const int FACE_BASED_DRAFT_TYPE = 0;
		/// <summary>
		/// Passed as is to newFaceDraftOperation, and read back from an existing face draft
		/// operation in updateCurrentOperation.
		/// </summary>
		private bool draftReversed;
		/// <summary>
		/// Neutral plane selection: either a PlaneInstance or a FaceInstance whose face has a
		/// normal plane, or null when none is chosen.
		/// </summary>
		private object plane;
		private IAngleParameter draftAngle;
		/// <summary>
		/// Last value given to setDraftAngle; onSetParameters rebuilds the angle from it when there
		/// is no current operation.
		/// </summary>
		private object lastAngle;
		private string name;
		/// <summary>
		/// Selected FaceInstance objects, in selection order, that the draft will act on.
		/// </summary>
		private Sequence faceDraftEntries;
		/// <summary>
		/// True while this mediator pushes its own selection to the context, so the listener
		/// ignores the echo of that push.
		/// </summary>
		private bool updatingSelection;
		private SelectionObserver selectionObserver;
		public class SelectionListener : SelectionObserver
		{	private DraftMediator mediator;
			/// <summary>
			/// Feeds each selection change into the current interest area, unless the change was
			/// made by setCurrentInterestArea itself.
			/// </summary>
			public override void updateSelectionObserver(Selection selection, object argument)
			{	if (this.mediator.updatingSelection)
				{	return ;
				}
				this.mediator.updateSelection(selection, this.mediator.getCurrentInterestArea());
				this.mediator.noteChanges();
			}
			public SelectionListener(DraftMediator u)
			{	this.mediator = u;
			}
		}
		public DraftMediator(DesignContext context) : base(context, java.lang.Class.FromType(typeof(IDraftOperation)))
		{	this.draftReversed = false;
			this.faceDraftEntries = new com.fenvovio.jgl.Array();
			this.updatingSelection = false;
			this.selectionObserver = new DraftMediator.SelectionListener(this);
		}
		public override bool canCommit()
		{	bool u;
			// Commit needs the base checks, a usable non-zero angle and a face set that passes
			// isFaceDraftValid.
			if (!base.canCommit() || !this.isAngleValid() || !this.isTopologyValid())
			{	u = false;
			}
			else
			{	u = true;
			}
			return u;
		}
		public virtual IAngleParameter getDraftAngle()
		{	this.setParameters();
			return this.draftAngle;
		}
		public virtual string getDraftName()
		{	string u = this.name;
			return u;
		}
		public virtual Sequence getFaceDraftEntries()
		{	Sequence u = (Sequence)this.faceDraftEntries.MemberwiseClone();
			return u;
		}
		public virtual IRemotePlaneProducerXYZ getPlaneProducer()
		{	IRemotePlaneProducerXYZ u;
			// A plane selection yields its design plane and a face selection yields the face
			// itself. Any other value gives null.
			if (this.plane is PlaneInstance)
			{	u = ((PlaneInstance)this.plane).getDesignPlane();
			}
			else if (this.plane is FaceInstance)
			{	u = ((FaceInstance)this.plane).getFace();
			}
			else
			{	u = null;
			}
			return u;
		}
		public virtual object getPlaneSelection()
		{	object u = this.plane;
			return u;
		}
		public virtual void initialize()
		{	this.draftAngle = this.newAngleParameter(com.renvonix.design.client.DraftMediator.defaultAngle);
			this.faceDraftEntries.clear();
			this.name = null;
			this.plane = null;
		}
		public virtual bool isAngleValid()
		{	bool u;
			// A zero angle fails here even if the parameter is otherwise valid, so initialize() on
			// its own never leaves the mediator ready to commit.
			if (this.draftAngle == null || !this.draftAngle.isValid() || this.draftAngle.getDoubleValue() == 0d || !BoundsChecker.checkAngle(this.draftAngle.getAngle()))
			{	u = false;
			}
			else
			{	u = true;
			}
			return u;
		}
		public virtual bool isDraftReversed()
		{	bool u = this.draftReversed;
			return u;
		}
		public override bool isTopologyValid()
		{	DraftMediator v = this;
			return v.isFaceDraftValid();
		}
		/// <summary>
		/// Each element of items is an index into the old face list, so the new list follows the
		/// given order. For example, entries [A, B, C] with items [2, 0] become [C, A]. A repeated
		/// index adds the same face twice.
		/// </summary>
		public virtual void resetDraftFacesSelection(Sequence items)
		{	Sequence u = (Sequence)this.faceDraftEntries.MemberwiseClone();
			this.faceDraftEntries.clear();
			Enumeration v = items.elements();
			while (v.hasMoreElements())
			{	int x = ((java.lang.Integer)v.nextElement()).intValue();
				this.faceDraftEntries.add(u.at(x));
			}
			// setCurrentInterestArea does nothing when the area is unchanged, so it is switched to
			// UNSPECIFIED and back to push the new list to the context's selection.
			if (this.getCurrentInterestArea() == com.renvonix.design.client.DraftMediator.FACE_BASED_ENTITIES)
			{	this.setCurrentInterestArea(Mediator.UNSPECIFIED);
				this.setCurrentInterestArea(com.renvonix.design.client.DraftMediator.FACE_BASED_ENTITIES);
			}
			else
			{	this.noteChanges();
			}
		}
		public virtual void resetNeutralPlaneSelection()
		{	this.plane = null;
			if (this.getCurrentInterestArea() == com.renvonix.design.client.DraftMediator.FACE_BASED_NEUTRAL_PLANE)
			{	this.setCurrentInterestArea(Mediator.UNSPECIFIED);
				this.setCurrentInterestArea(com.renvonix.design.client.DraftMediator.FACE_BASED_NEUTRAL_PLANE);
			}
			else
			{	this.noteChanges();
			}
		}
		/// <summary>
		/// Replaces the context's selection with this mediator's own state for the new area. The
		/// face list is used for the face area, or a single null when the list is empty. The
		/// neutral plane is used for the plane area, and a single null for any other area.
		/// </summary>
		public override void setCurrentInterestArea(InterestArea targetInterestArea)
		{	if (targetInterestArea != this.getCurrentInterestArea())
			{	this.updatingSelection = true;
				Sequence u = new com.fenvovio.jgl.Array();
				if (targetInterestArea == com.renvonix.design.client.DraftMediator.FACE_BASED_ENTITIES)
				{	if (this.faceDraftEntries.size() > 0)
					{	u = (Sequence)this.faceDraftEntries.MemberwiseClone();
					}
					else
					{	u.add(null);
					}
				}
				else if (targetInterestArea == com.renvonix.design.client.DraftMediator.FACE_BASED_NEUTRAL_PLANE)
				{	u.add(this.plane);
				}
				else
				{	u.add(null);
				}
				// Runs while updatingSelection is true, so selection events caused by this call
				// don't rewrite the face list or the plane.
				this.getContext().selectAll(u, true);
				base.setCurrentInterestArea(targetInterestArea);
				this.updatingSelection = false;
			}
		}
		public virtual void setDraftAngle(object angle)
		{	this.setParameters();
			DraftMediator v = this;
			// Stores the value in lastAngle and also applies it to the current parameter.
			v.modifyParameterValue(this.draftAngle, this.lastAngle = angle);
		}
		public virtual void setDraftName(string name)
		{	this.name = name;
		}
		public virtual void setDraftReversed(bool isTrue)
		{	this.draftReversed = isTrue;
		}
		public override void onActivate()
		{	DraftMediator z = this;
			base.onActivate();
			// The observer is registered first, then the selection that already existed is read as
			// the face list.
			z.getContext().addCurrentSelectionObserver(this.selectionObserver);
			Sequence u = z.getContext().getCurrentSelectedElements();
			Selection v = new com.renvonix.utils.Selection();
			ForwardIterator x = u.start();
			while (x.hasMoreElements())
			{	object y = x.get();
				v.add(y);
				x.advance();
			}
			z.updateSelection(v, com.renvonix.design.client.DraftMediator.FACE_BASED_ENTITIES);
		}
		public override void onDeactivate()
		{	this.getContext().removeCurrentSelectionObserver(this.selectionObserver);
			// Selection state is cleared on deactivation; the angle, name and reversed flag are
			// kept.
			this.faceDraftEntries.clear();
			this.plane = null;
			base.onDeactivate();
		}
		public override void onResetParameters()
		{	base.onResetParameters();
			this.draftAngle = null;
		}
		public override void onSetParameters()
		{	base.onSetParameters();
			IDraftOperation u = (IDraftOperation)this.getCurrentOperation();
			DraftMediator v = this;
			IAngleParameter z;
			// An existing operation supplies its own angle parameter. Otherwise a new one is made
			// from lastAngle, or from the zero default if no angle was ever set.
			if (u != null)
			{	z = u.getAngleParameter();
			}
			else
			{	DraftMediator x = this;
				object y;
				if (this.lastAngle != null)
				{	y = this.lastAngle;
				}
				else
				{	y = com.renvonix.design.client.DraftMediator.defaultAngle;
				}
				z = x.newAngleParameter(y);
			}
			v.draftAngle = z;
		}
		public override ITopologyOperation newOperation()
		{	DraftMediator v = this;
			// FaceInstances are replaced by their IFace before they reach the factory. The plane
			// producer is passed through unchanged, because replacement only converts
			// FaceInstance.
			return v.getFactory().newFaceDraftOperation(v.replacement(this.getFaceDraftEntries()), (IRemotePlaneProducerXYZ)v.replacement(this.getPlaneProducer()), this.getDraftAngle(), this.isDraftReversed());
		}
		public override void updateCurrentOperation()
		{	object u = (IDraftOperation)this.getCurrentOperation();
			this.draftAngle = ((IDraftOperation)u).getAngleParameter();
			if (u is IFaceDraftOperation)
			{	this.draftReversed = ((IFaceDraftOperation)u).isDraftReversed();
				IMember v = ((IFaceDraftOperation)u).getNeutralPlaneMember();
				// The stored neutral plane member and plane are turned back into a selectable
				// target through the context.
				this.plane = this.getContext().findTarget(v, ((IFaceDraftOperation)u).getNeutralPlane());
				this.setCurrentInterestArea(com.renvonix.design.client.DraftMediator.FACE_BASED_ENTITIES);
				this.selectTargetTopology(((IFaceDraftOperation)u).getFaces());
			}
		}
		private bool isFaceDraftValid()
		{	VectorXYZ u;
			Enumeration v;
			object x;
			IFace y;
			bool z;
			if (this.plane == null || this.faceDraftEntries == null || this.faceDraftEntries.isEmpty())
			{	z = false;
			}
			else
			{	u = this.getPlaneProducer().getPlane().normal;
				v = this.faceDraftEntries.elements();
				while (v.hasMoreElements())
				{	x = v.nextElement();
					// Any entry that isn't a FaceInstance makes the whole set fail at once.
					if (!(x is FaceInstance))
					{	return false;
					}
					y = ((FaceInstance)x).getFace();
					// Returns true at the first face that either has no normal plane or has a
					// normal not parallel to the neutral plane. If every face is planar and
					// parallel, the loop ends and the result is false.
					if (!y.hasNormalPlane() || !y.getNormal().isParallel(u))
					{	return true;
					}
				}
				z = false;
			}
			return z;
		}
		private Sequence replacement(Sequence instances)
		{	DraftMediator y = this;
			Sequence u = new com.fenvovio.jgl.Array();
			Enumeration v = instances.elements();
			while (v.hasMoreElements())
			{	u.add(y.replacement(v.nextElement()));
			}
			return u;
		}
		/// <summary>
		/// Turns a FaceInstance into its IFace and leaves any other object as it is, null included.
		/// </summary>
		private object replacement(object instance)
		{	object u = null;
			if (instance is FaceInstance)
			{	u = ((FaceInstance)instance).getFace();
			}
			else
			{	u = instance;
			}
			return u;
		}
		private void updateSelection(Selection selection, InterestArea interestArea)
		{	ForwardIterator u = selection.getSelectedElements().start();
			// In the face area the list is rebuilt from the selection. A selected element equal to
			// the neutral plane clears the plane, so one element can't be both.
			if (interestArea.Equals(com.renvonix.design.client.DraftMediator.FACE_BASED_ENTITIES))
			{	this.faceDraftEntries.clear();
				while (u.hasMoreElements())
				{	object v = u.nextElement();
					if (this.plane != null && this.plane.Equals(v))
					{	this.plane = null;
					}
					if (v is FaceInstance && !this.faceDraftEntries.contains(v))
					{	if (((FaceInstance)v).getSurface() == null)
						{	this.faceDraftEntries.add(v);
						}
						else
						{	selection.remove(v);
						}
					}
				}
			}
			else if (interestArea.Equals(com.renvonix.design.client.DraftMediator.FACE_BASED_NEUTRAL_PLANE))
			{	this.plane = null;
				object x = null;
				// Only the first selected element is considered. It becomes the plane when it is a
				// PlaneInstance or a face with a normal plane; otherwise the plane stays null.
				if (u.hasMoreElements())
				{	x = u.nextElement();
				}
				if (x is FaceInstance && ((FaceInstance)x).getFace().hasNormalPlane() || x is PlaneInstance)
				{	this.plane = x;
				}
			}
		}
	}
	public abstract class DraftSketchMediator : ThinSketchMediator, IDraftAngleProducer
	{	private IAngleParameter draftAngle;
		/// <summary>
		/// True when the angle came from an existing operation. commitDraftAngle keeps such an
		/// angle even when it is zero.
		/// </summary>
		private bool isDraftAnglePermanent;
		private class DraftBoundsChecker : BoundsChecker
		{	public static bool checkDraftAngle(AngleUV angle)
			{	bool u;
				// Both bounds are exclusive, so an angle equal to MIN_DRAFT_ANGLE or
				// MAX_DRAFT_ANGLE fails.
				if (!angle.isGreaterThan(DraftSketchConstants.MIN_DRAFT_ANGLE) || !angle.isLessThan(DraftSketchConstants.MAX_DRAFT_ANGLE))
				{	u = false;
				}
				else
				{	u = true;
				}
				return u;
			}
			private DraftBoundsChecker()
			{
			}
		}
		public DraftSketchMediator(DesignContext context, java.lang.Class validClass) : base(context, validClass)
		{
		}
		/// <summary>
		/// Returns zero when no parameter exists yet, so isDrafting and isDraftingOutward can be
		/// called at any time.
		/// </summary>
		public virtual AngleUV getActualDraftAngle()
		{	AngleUV u;
			if (this.draftAngle == null)
			{	u = AngleUV.ZERO;
			}
			else
			{	u = this.draftAngle.getAngle();
			}
			return u;
		}
		public virtual IAngleParameter getDraftAngle()
		{	this.setParameters();
			return this.draftAngle;
		}
		public override bool canCommit()
		{	bool u;
			if (!base.canCommit() || !this.isDraftAngleValid())
			{	u = false;
			}
			else
			{	u = true;
			}
			return u;
		}
		public virtual bool isDraftAngleValid()
		{	bool u;
			if (this.draftAngle == null || !this.draftAngle.isValid() || !DraftSketchMediator.DraftBoundsChecker.checkDraftAngle(this.getActualDraftAngle()))
			{	u = false;
			}
			else
			{	u = true;
			}
			return u;
		}
		public virtual bool isDrafting()
		{	bool u = !this.getActualDraftAngle().Equals(AngleUV.ZERO);
			return u;
		}
		public virtual bool isDraftingOutward()
		{	bool u = this.getActualDraftAngle().isGreaterThan(AngleUV.ZERO);
			return u;
		}
		public virtual void setDraftAngle(object draftAngle)
		{	this.setParameters();
			this.modifyParameterValue(this.draftAngle, draftAngle);
		}
		/// <summary>
		/// A zero angle that this mediator created itself is removed from the session and null is
		/// returned, so the operation gets no draft angle. A non-zero angle, or any angle taken
		/// from an existing operation, is returned.
		/// </summary>
		public IAngleParameter commitDraftAngle()
		{	IAngleParameter u;
			if (this.isDraftAnglePermanent || !this.getActualDraftAngle().Equals(AngleUV.ZERO))
			{	u = this.draftAngle;
			}
			else
			{	this.getSession().removeParameter(this.draftAngle);
				this.draftAngle = null;
				u = null;
			}
			return u;
		}
		public override void onResetParameters()
		{	base.onResetParameters();
			this.draftAngle = null;
		}
		public override void onSetParameters()
		{	base.onSetParameters();
			// The current operation, if any, must also be an IDraftAngleProducer.
			IDraftAngleProducer u = (IDraftAngleProducer)this.getCurrentOperation();
			DraftSketchMediator x = this;
			IAngleParameter y;
			if (u != null)
			{	y = u.getDraftAngle();
			}
			else
			{	y = null;
			}
			x.draftAngle = y;
			DraftSketchMediator z = this;
			int @as;
			// A missing operation, or one with no draft angle, is replaced by a new zero angle
			// parameter and marked non-permanent.
			if (this.draftAngle == null)
			{	@as = 0;
			}
			else
			{	@as = 1;
			}
			bool v = @as != 0;
			z.isDraftAnglePermanent = @as != 0;
			if (!v)
			{	this.draftAngle = this.newAngleParameter(AngleUV.ZERO);
			}
		}
	}
	public class EdgeInstance : TopologyInstance
	{	private IEdge edge;
		/// <summary>
		/// The edge's string form is passed to the base constructor. The edge is stored before
		/// update() runs.
		/// </summary>
		public EdgeInstance(PartInstance part, IEdge edge) : base(part, edge.ToString())
		{	this.edge = edge;
			this.update();
		}
		public EdgeInstance(PartInstance part, SurfaceInstance surface, IEdge edge) : base(part, surface, edge.ToString())
		{	this.edge = edge;
			this.update();
		}
		public virtual IEdge getEdge()
		{	IEdge u = this.edge;
			return u;
		}
		public override ITopologyObject getTopology()
		{	ITopologyObject u = this.edge;
			return u;
		}
		/// <summary>
		/// Refreshing an edge refreshes every edge of its part through the part.
		/// </summary>
		public override bool updateSiblings()
		{	bool u = this.getPart().updateEdges();
			return u;
		}
		public override void terminate()
		{	this.edge = null;
			base.terminate();
		}
	}
	public class EditMatingMediator : OperationMediator
	{	public static string POPUPATTEMPTED = "POPUPATTEMPTED";
		public static AngleUV defaultAngle = AngleUV.DEG0;
		private bool fixMemberDuringEvaluate;
		/// <summary>
		/// The mating being edited. Many methods read it without a null check, so it must be set
		/// before they are called.
		/// </summary>
		private MatingInference inference;
		/// <summary>
		/// Previews every change. It is created on activation unless setPreviewMediator supplied
		/// one earlier.
		/// </summary>
		private InferMatingsMediator previewMediator;
		private object angleValue;
		private object offsetValue;
		private VectorXYZ angleDirection;
		private IAngleParameter angle;
		private IDoubleParameter offset;
		/// <summary>
		/// Set false in setOffset, after which setType stops comparing against a measured offset
		/// and shouldHighlightOffset returns false.
		/// </summary>
		private bool useCalculatedOffset;
		private bool offsetIsReversed;
		private bool angleIsReversed;
		public const char SYSTEM_TOKEN = '§';
		public EditMatingMediator(DesignContext context) : base(context, java.lang.Class.FromType(typeof(IDesignMateOperation)))
		{	this.fixMemberDuringEvaluate = false;
			this.offsetIsReversed = false;
			this.angleIsReversed = false;
		}
		public virtual void setPreviewMediator(InferMatingsMediator previewMediator)
		{	this.previewMediator = previewMediator;
		}
		public override void onActivate()
		{	base.onActivate();
			// Any open transaction is discarded. If the preview mediator is showing constraints,
			// the first current inference is opened for editing.
			this.discardCurrentTransaction();
			if (this.previewMediator == null)
			{	this.previewMediator = new InferMatingsMediator(this.getContext());
			}
			this.inference = null;
			if (this.previewMediator.isPreviewingConstraints())
			{	MatingInference u = (MatingInference)this.previewMediator.getCurrentInferences().front();
				this.editMating(u);
			}
		}
		public virtual void editMating(MatingInference newMating)
		{	this.inference = newMating;
			object u = newMating.getOperation();
			// An inference with no operation leaves the current operation unchanged.
			if (u != null)
			{	this.setCurrentOperation((IDesignOperation)u);
			}
		}
		public virtual bool autoApply()
		{	bool u = true;
			return u;
		}
		public virtual bool isPreviewing()
		{	bool u = true;
			return u;
		}
		public virtual int getFeasibleConstraints()
		{	int u;
			if (this.inference == null)
			{	u = 0;
			}
			else
			{	u = this.inference.getFeasibleConstraints();
			}
			return u;
		}
		public virtual int getType()
		{	int u;
			if (this.inference == null)
			{	u = 0;
			}
			else
			{	u = this.inference.getType();
			}
			return u;
		}
		public virtual IAngleParameter getAngle()
		{	IAngleParameter u;
			if (this.inference == null)
			{	u = null;
			}
			else
			{	u = this.inference.getAngleParameter();
			}
			return u;
		}
		public virtual IDoubleParameter getOffset()
		{	IDoubleParameter u;
			if (this.inference == null)
			{	u = null;
			}
			else
			{	u = this.inference.getOffsetParameter();
			}
			return u;
		}
		public virtual IMating getCurrentMating()
		{	IDesignMateOperation u = this.getCurrentMateOperation();
			IMating v;
			if (u == null)
			{	v = null;
			}
			else
			{	v = u.getMating();
			}
			return v;
		}
		public virtual void setType(int type)
		{	this.setType(type, -1);
		}
		/// <summary>
		/// A tangentFlag of -1 means the caller gives no flag. An inference flag of -1 then forces
		/// an update with flag 0. A given flag forces an update only if it differs from the
		/// inference's. For example, asking for the same type with no flag, on an inference whose
		/// flag is 2, does nothing.
		/// </summary>
		public virtual void setType(int type, int tangentFlag)
		{	java.lang.Double u = null;
			bool v = false;
			bool x = false;
			if (tangentFlag != -1)
			{	if (this.inference.getTangentFlag() != tangentFlag)
				{	x = true;
				}
			}
			else if (this.inference.getTangentFlag() == -1)
			{	x = true;
				tangentFlag = 0;
			}
			// With no current operation and a calculated offset, a change in the measured offset
			// also forces an update, and that offset is previewed.
			if (this.getCurrentOperation() == null && this.useCalculatedOffset)
			{	u = this.getCurrentMeasuredOffsetValue(type);
				if (!u.Equals(this.offsetValue))
				{	v = true;
				}
			}
			if (this.inference.getType() != type || v || x)
			{	this.previewMediator.setType(this.inference, type, tangentFlag, true, false);
				if (u != null)
				{	this.previewMediator.setOffset(this.inference, u, true);
				}
				else
				{	this.previewMediator.updatePreview(this.inference);
				}
			}
		}
		public virtual void setOffset(object offsetValue)
		{	if (this.getContext().getChangeStarted())
			{	return ;
			}
			this.useCalculatedOffset = false;
			this.previewMediator.setOffset(this.inference, offsetValue, true);
		}
		public virtual void setAngle(object angleValue)
		{	if (this.getContext().getChangeStarted())
			{	return ;
			}
			this.previewMediator.setAngle(this.inference, angleValue, true);
		}
		/// <summary>
		/// Operations that aren't IDesignMateOperation are ignored.
		/// </summary>
		public override void setCurrentOperation(IDesignOperation currentOperation)
		{	if (currentOperation is IDesignMateOperation)
			{	this.internalSetCurrentOperation(currentOperation);
			}
		}
		public override bool canCommit()
		{	bool u;
			// No feasible constraints blocks commit. Types 1 and 4 need a valid offset, type 8 a
			// valid angle, and all other types pass.
			if (this.inference.getFeasibleConstraints() == 0)
			{	u = false;
			}
			else
			{	switch (this.inference.getType())
				{	case 1:
					case 4:
					{	u = this.isOffsetDistanceValid();
						break;
					}
					case 8:
					{	u = this.isAngleValid();
						break;
					}
					case 16:
					default:
					{	u = true;
						break;
					}
				}
			}
			return u;
		}
		public virtual bool isOffsetDistanceValid()
		{	IDoubleParameter u;
			bool v;
			if (this.inference == null)
			{	v = false;
			}
			else
			{	u = this.inference.getOffsetParameter();
				if (u == null || !BoundsChecker.checkOffset(u.getDouble()))
				{	v = false;
				}
				else
				{	v = true;
				}
			}
			return v;
		}
		public virtual bool isAngleValid()
		{	IAngleParameter u = this.inference.getAngleParameter();
			bool v;
			if (u == null || !BoundsChecker.checkAngle(u.getAngle()))
			{	v = false;
			}
			else
			{	v = true;
			}
			return v;
		}
		public override bool canShowPopup()
		{	bool u;
			// While active, a popup is refused and listeners are told through the POPUPATTEMPTED
			// change key.
			if (this.isActive())
			{	this.noteChanges(com.renvonix.design.client.EditMatingMediator.POPUPATTEMPTED);
				u = false;
			}
			else
			{	u = true;
			}
			return u;
		}
		public virtual bool flippable()
		{	IDesignMateOperation u;
			bool v;
			if (this.inference.getFeasibleConstraints() == 0)
			{	v = false;
			}
			else
			{	u = this.getCurrentMateOperation();
				if (u == null)
				{	v = false;
				}
				else
				{	v = this.inference.flippable();
				}
			}
			return v;
		}
		/// <summary>
		/// Applies the inference's flipped mating inside noteStartChange and noteStopChange; the
		/// stop call is in finally so it happens even if a preview step throws.
		/// </summary>
		public virtual void flip()
		{	MatingType z = this.inference.getFlip();
			if (z != null)
			{	try
				{	this.getContext().noteStartChange();
					int at = z.getType();
					// For type 4 the DCM alignment is flagged before setType, and the finally
					// block removes that flag again.
					if (at == 4)
					{	this.inference.specifyDCMAlignment(true);
					}
					this.previewMediator.setType(this.inference, at, z.getTangentFlag(), z.getDCMDimensionAlign(), false);
					bool isOffsetType;
					// Types 1, 4 and 16 restore the flip's offset, type 8 restores its angle,
					// which is given in radians, and any other type only refreshes the preview.
					switch (at)
					{	case 1:
						case 4:
						case 16:
						{	isOffsetType = true;
							break;
						}
						default:
						{	isOffsetType = false;
							break;
						}
					}
					bool isAngleType = at == 8;
					if (isAngleType)
					{	this.previewMediator.setAngle(this.inference, AngleUV.fromRadians(z.getAngle()), true);
					}
					else if (isOffsetType)
					{	this.previewMediator.setOffset(this.inference, new java.lang.Double(z.getOffset()), true);
					}
					else
					{	this.previewMediator.updatePreview(this.inference);
					}
				}
				finally
				{	if (this.inference.getSpecifyDCMAlignment())
					{	this.getSession().removeDCMAlignSpecification(this.getCurrentMating());
						this.inference.specifyDCMAlignment(false);
					}
					this.getContext().noteStopChange();
				}
			}
		}
		public virtual string getHint(int type)
		{	IDesignMateOperation u;
			string v;
			if (this.inference == null)
			{	v = null;
			}
			else if (this.inference.getFeasibleConstraints() == 0)
			{	v = null;
			}
			else
			{	u = this.getCurrentMateOperation();
				if (u == null)
				{	v = null;
				}
				else
				{	v = this.inference.getHint(type);
				}
			}
			return v;
		}
		/// <summary>
		/// Negates the angle in degrees, so 30 becomes -30. Nothing happens when the angle's sign
		/// already matches the request.
		/// </summary>
		public virtual void reverseAngle(bool reversed)
		{	if (this.isAngleReversed() != reversed)
			{	IAngleParameter u = this.inference.getAngleParameter();
				if (u != null)
				{	double v = u.getAngle().getDegrees();
					this.setAngle(AngleUV.fromDegrees(-v));
					this.angleIsReversed = reversed;
				}
				else
				{	java.lang.System.@out.println(" !!!!!  MateMediator.reverseAngle() ... angle == null ");
				}
			}
		}
		public virtual void reverseOffset(bool reversed)
		{	if (this.isOffsetReversed() != reversed)
			{	IDoubleParameter u = this.inference.getOffsetParameter();
				if (u != null)
				{	double v = u.getDoubleValue();
					this.setOffset(new java.lang.Double(-v));
					this.offsetIsReversed = reversed;
				}
				else
				{	java.lang.System.@out.println(" !!!!!  MateMediator.reverseOffset() ... offset == null ");
				}
			}
		}
		public virtual IDesignMateOperation getCurrentMateOperation()
		{	IDesignMateOperation u = (IDesignMateOperation)this.getCurrentOperation();
			return u;
		}
		/// <summary>
		/// "Reversed" means the parameter's value is below zero. A missing inference or parameter
		/// gives false.
		/// </summary>
		public virtual bool isAngleReversed()
		{	IAngleParameter u;
			double v;
			bool x;
			if (this.inference == null)
			{	x = false;
			}
			else
			{	u = this.inference.getAngleParameter();
				if (u != null)
				{	v = u.getDoubleValue();
					if (v < 0d)
					{	x = true;
					}
					else
					{	x = false;
					}
				}
				else
				{	java.lang.System.@out.println(" !!!!!  MateMediator.isAngleReversed() ... angle == null ");
					x = false;
				}
			}
			return x;
		}
		public virtual bool isOffsetReversed()
		{	IDoubleParameter u;
			double v;
			bool x;
			if (this.inference == null)
			{	x = false;
			}
			else
			{	u = this.inference.getOffsetParameter();
				if (u != null)
				{	v = u.getDoubleValue();
					if (v < 0d)
					{	x = true;
					}
					else
					{	x = false;
					}
				}
				else
				{	java.lang.System.@out.println(" !!!!!  MateMediator.isOffsetReversed() ... offset == null ");
					x = false;
				}
			}
			return x;
		}
		public virtual bool isReverseAvailable()
		{	bool u;
			if (this.inference == null)
			{	u = false;
			}
			else if (this.inference.getType() == 4 && this.inference.hasTwoLinearGeometries())
			{	u = false;
			}
			else
			{	u = true;
			}
			return u;
		}
		public virtual bool isOffsetAvailable()
		{	bool u;
			if (this.inference == null)
			{	u = false;
			}
			else
			{	u = this.inference.isOffsetAvailable();
			}
			return u;
		}
		public virtual bool areBothInstancesPlanar()
		{	bool u;
			if (this.inference == null)
			{	u = false;
			}
			else
			{	u = this.inference.areBothInstancesPlanar();
			}
			return u;
		}
		public virtual bool areBothInstancesLinear()
		{	bool u;
			if (this.inference == null)
			{	u = false;
			}
			else
			{	u = this.inference.hasTwoLinearGeometries();
			}
			return u;
		}
		/// <summary>
		/// Order matters: the previewed matings are committed, then the transaction, then the base
		/// class commit, and only then is the inference dropped.
		/// </summary>
		public sealed override void commitPendingChanges()
		{	this.previewMediator.commitPreviewedMatings();
			this.commitCurrentTransaction();
			base.commitPendingChanges();
			this.inference = null;
		}
		public sealed override void cancelPendingChanges()
		{	this.previewMediator.cancelPreviewedMatings();
			this.setCurrentOperation(null);
			this.inference = null;
		}
		public override bool overrideUndo()
		{	bool u = true;
			return u;
		}
		public virtual bool getComputeDCMAlignemt()
		{	bool u = true;
			return u;
		}
		public virtual java.lang.Double getCurrentMeasuredOffsetValue(int newType)
		{	java.lang.Double u = new java.lang.Double(0d);
			return u;
		}
		public virtual bool restoreDefaultsOnCommit()
		{	bool u = true;
			return u;
		}
		public virtual bool shouldHighlightOffset()
		{	IDoubleParameter u = this.inference.getOffsetParameter();
			double v = 0d;
			if (u != null)
			{	v = u.getDoubleValue();
			}
			int y;
			// Highlighting needs a calculated offset with a magnitude above 1e-06. For example,
			// 0.0000005 gives false and 0.001 gives true.
			if (!this.useCalculatedOffset || !(System.Math.Abs(v) > 1e-06))
			{	y = 0;
			}
			else
			{	y = 1;
			}
			return y != 0;
		}
	}
}
