/*
 * Holds the state for saving selected geometry as a named block: a name, an anchor point, a
 * centroid flag and the owning browser. It caches the selected primitives and tagged field
 * definitions, refreshing them from the base mediator only while SELECT_PRIMITIVE is the interest
 * area. BlockSelectionObserver refreshes those caches and signals a change whenever a watched
 * selection changes. commitPendingChanges serializes the cached selections with the anchor and
 * runs SaveBlockAsCommand. onActivate and onDeactivate attach and detach the observer on the
 * primitive selection.
 */
using com.renvonix.geometry;
using com.renvonix.engineering.client;
using com.renvonix.utils;
using com.renvonix.ui;
using com.renvonix.executive.locale;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.app
{
	public class NamedBlockMediator : BlockDefinitionMediator
	{
		public const int SET_NAME = 2;
		public static readonly InterestArea SET_ANCHOR_POINT = new InterestArea();
		private string name;
		private PointUV anchor;
		private bool centroid;
		private bool anchorPointSet;
		private StandardBrowser owner;
		private Sequence selectedPrimitives;
		private Sequence selectedTaggedFieldDefinitions;
		private SelectionObserver selectionObserver;

		public NamedBlockMediator(BlockDefinitionContext context) : base(context)
		{
			// Starting values are a localized default name, the anchor at the UV origin, centroid
			// on and no explicit anchor. The caches start from the base mediator's current lists.
			this.name = LString.getLocalizedString("DLG_NamedBlockMediator_1090");
			this.anchor = PointUV.ORIGIN_UV;
			this.centroid = true;

			this.anchorPointSet = false;
			this.selectedPrimitives = base.getSelectedPrimitives();
			this.selectedTaggedFieldDefinitions = base.getTaggedFieldDefinitions();
			this.selectionObserver = new BlockSelectionObserver(this);
			// The same observer watches both the primitive selection and the tagged field
			// selection.
			context.getPrimitiveSelection().addObserver(this.selectionObserver);
			context.getTaggedFieldSelection().addObserver(this.selectionObserver);
		}

		public override bool canCommit()
		{
			bool result = true;
			bool isEmpty = isSelectionEmpty();
			// true XOR isEmpty equals !isEmpty, so a commit is allowed exactly when the cached
			// lists hold at least one object.
			return (result) ^ (isEmpty);
		}

		public virtual void clearHasAnchorPointBeenSet()
		{
			this.anchorPointSet = false;
			this.anchor = PointUV.ORIGIN_UV;
		}

		public virtual PointUV getAnchor()
		{
			return this.anchor;
		}

		public override Sequence getSelectedPrimitives()
		{
			// The cache is refreshed only while SELECT_PRIMITIVE is the interest area. Selection
			// changes during any other step leave the committed contents unchanged.
			if (this.getCurrentInterestArea() == BlockDefinitionMediator.SELECT_PRIMITIVE)
				this.selectedPrimitives = base.getSelectedPrimitives();
			return this.selectedPrimitives;
		}

		public virtual Sequence getSelectedTaggedFieldDefinitions()
		{
			if (this.getCurrentInterestArea() == BlockDefinitionMediator.SELECT_PRIMITIVE)
				this.selectedTaggedFieldDefinitions = base.getTaggedFieldDefinitions();
			return this.selectedTaggedFieldDefinitions;
		}

		public virtual bool isSelectionEmpty()
		{
			// Reads the cached fields without refreshing them. For example, 0 primitives plus 0
			// tagged fields gives true.
			int numObjects = this.selectedPrimitives.size() + this.selectedTaggedFieldDefinitions.size();
			return numObjects <= 0;
		}

		public virtual bool isCentroid()
		{
			return this.centroid;
		}

		public virtual bool hasAnchorPointBeenSet()
		{
			return this.anchorPointSet;
		}

		/// <summary>
		/// Marks the anchor as explicitly set, unlike the origin default. setCentroid, by contrast,
		/// raises no change notification.
		/// </summary>
		public virtual void setAnchor(PointUV anchor)
		{
			this.anchor = anchor;
			this.anchorPointSet = true;
			this.noteChanges();
		}

		public virtual void setCentroid(bool centroid)
		{
			this.centroid = centroid;
		}

		public virtual void setOwner(StandardBrowser owner)
		{
			this.owner = owner;
			this.noteChanges();
		}

		public override void commitPendingChanges()
		{
			BlockDefinitionContext bdc = this.getContext();
			// The serialized workspace is built from the selected primitives and tagged field
			// definitions together with the anchor. It is then saved through SaveBlockAsCommand,
			// which receives owner.
			ISerializedWorkspace swc = bdc.getSession().newSerializedWorkspaceForPrimitives(this.getSelectedPrimitives(), this.getSelectedTaggedFieldDefinitions(), this.anchor);

			new SaveBlockAsCommand(this.owner, bdc, swc).execute();
		}

		public override void onActivate()
		{
			base.onActivate();
			Selection selection = this.getContext().getPrimitiveSelection();
			selection.addObserver(this.selectionObserver);
			// Re-registers on the primitive selection only. It then resets the observer and runs
			// one update, so the caches and any listeners reflect the current selection right
			// away.
			this.selectionObserver.reset(selection);
			this.selectionObserver.updateSelectionObserver(selection, null);
		}

		public override void onDeactivate()
		{
			base.onDeactivate();
			this.getContext().getPrimitiveSelection().deleteObserver(this.selectionObserver);
		}

		public class BlockSelectionObserver : SelectionObserver
		{
			private NamedBlockMediator mediator;

			public BlockSelectionObserver(NamedBlockMediator mediator)
			{
				this.mediator = mediator;
			}

			public override void updateSelectionObserver(Selection selection, object argument)
			{
				// Both getters are called for their refresh side effect, and their return values
				// are discarded.
				mediator.getSelectedPrimitives();
				mediator.getSelectedTaggedFieldDefinitions();
				mediator.noteChanges(selection);
			}
		}
	}
}
