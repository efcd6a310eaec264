/*
 * Lets the user preview and edit two kinds of sheet-metal operations. CircleCirclePreviewConsort
 * builds the dimension set for a circle-to-circle lofted transition. Each nested DimensionData
 * subclass reads its value from one getter on the shared CircleCircleTransitionMediator and writes
 * it back through the matching setter. ClosedCornerListener draws a live wireframe for a closed
 * corner: it finds the two layer-face edges that meet the ends of the selected seam edge, orders
 * them by distance from the seam's start point, and projects eight corner lines into a child frame
 * of the preview. That frame is created in initPreview, rebuilt in updatePreview and removed in
 * erasePreview.
 */
using System;
using System.ComponentModel;
namespace com.renvonix.design.app.SM {
	/// <summary>
	/// Supplies the images, link-button layout and eight editable dimensions for the
	/// circle-to-circle case; every dimension shares the single mediator fetched in
	/// initializeDimensions.
	/// </summary>
	public class CircleCirclePreviewConsort : LoftedTransitionPreviewConsort {
		/// <summary>
		/// Binds the second profile's major diameter to the mediator, so reading and editing the
		/// dimension go straight to that mediator value.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class Profile2MajorDiameterData : com.renvonix.design.app.SM.LoftedTransitionPreviewConsort.DimensionData {
			/// <summary>
			/// Back-reference to the consort that created this dimension, set once in the
			/// constructor.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private com.renvonix.design.app.SM.CircleCirclePreviewConsort outer;
			/// <summary>
			/// Shared by every dimension of one consort, so a value set here is the one every other
			/// reader of the mediator sees.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.client.SM.CircleCircleTransitionMediator mediator;
			/// <summary>
			/// Returns the live parameter object rather than a copy of its value, so callers see
			/// later mediator changes.
			/// </summary>
			public override com.renvonix.parametrics.IParameter getParameter() {
				com.renvonix.parametrics.IParameter parameter = this.mediator.getProfile2MajorDiameter();
				return parameter;
			}
			/// <summary>
			/// The value is passed on unconverted; parsing and checking it are left to the
			/// mediator.
			/// </summary>
			public override void setParameterValue(object value) {
				this.mediator.setProfile2MajorDiameter(value);
			}
			/// <summary>
			/// The owner is handed to the base DimensionData with the name, type and location, and
			/// is kept as the outer reference before the mediator is stored.
			/// </summary>
			public Profile2MajorDiameterData(CircleCirclePreviewConsort owner, string dimensionName, int dimensionType, com.ms.wfc.ui.Point location, com.renvonix.design.client.SM.CircleCircleTransitionMediator mediator) : base(owner, dimensionName, dimensionType, location)
			 {
 this.outer = owner;
				if (owner == null) {
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				this.mediator = mediator;
			}
		}
		/// <summary>
		/// Same binding as the major-diameter dimension, but for the second profile's minor
		/// diameter; updateLinkStatus can disable its edit box.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class Profile2MinorDiameterData : com.renvonix.design.app.SM.LoftedTransitionPreviewConsort.DimensionData {
			[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private com.renvonix.design.app.SM.CircleCirclePreviewConsort outer;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.client.SM.CircleCircleTransitionMediator mediator;
			/// <summary>
			/// Reads the minor diameter through the circle-specific getter on the mediator.
			/// </summary>
			public override com.renvonix.parametrics.IParameter getParameter() {
				com.renvonix.parametrics.IParameter parameter = this.mediator.getProfile2MinorDiameter();
				return parameter;
			}
			public override void setParameterValue(object value) {
				this.mediator.setProfile2MinorDiameter(value);
			}
			/// <summary>
			/// Built with the same argument order as the other dimensions: owner, display name,
			/// dimension type, location, mediator.
			/// </summary>
			public Profile2MinorDiameterData(CircleCirclePreviewConsort owner, string dimensionName, int dimensionType, com.ms.wfc.ui.Point location, com.renvonix.design.client.SM.CircleCircleTransitionMediator mediator) : base(owner, dimensionName, dimensionType, location)
			 {
 this.outer = owner;
				if (owner == null) {
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				this.mediator = mediator;
			}
		}
		/// <summary>
		/// Binds the first profile's major diameter; it stays editable whether or not profile 1 is
		/// linked.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class Profile1MajorDiameterData : com.renvonix.design.app.SM.LoftedTransitionPreviewConsort.DimensionData {
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
			private com.renvonix.design.app.SM.CircleCirclePreviewConsort outer;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.client.SM.CircleCircleTransitionMediator mediator;
			/// <summary>
			/// Uses the circle-specific getter, unlike the offset and angle dimensions, which go
			/// through the TransitionMediator base type.
			/// </summary>
			public override com.renvonix.parametrics.IParameter getParameter() {
				com.renvonix.parametrics.IParameter parameter = this.mediator.getProfile1MajorDiameter();
				return parameter;
			}
			public override void setParameterValue(object value) {
				this.mediator.setProfile1MajorDiameter(value);
			}
			public Profile1MajorDiameterData(CircleCirclePreviewConsort owner, string dimensionName, int dimensionType, com.ms.wfc.ui.Point location, com.renvonix.design.client.SM.CircleCircleTransitionMediator mediator) : base(owner, dimensionName, dimensionType, location)
			 {
 this.outer = owner;
				if (owner == null) {
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				this.mediator = mediator;
			}
		}
		/// <summary>
		/// Binds the first profile's minor diameter, whose edit box follows the profile-1 link
		/// state.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class Profile1MinorDiameterData : com.renvonix.design.app.SM.LoftedTransitionPreviewConsort.DimensionData {
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
			private com.renvonix.design.app.SM.CircleCirclePreviewConsort outer;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.client.SM.CircleCircleTransitionMediator mediator;
			public override com.renvonix.parametrics.IParameter getParameter() {
				com.renvonix.parametrics.IParameter parameter = this.mediator.getProfile1MinorDiameter();
				return parameter;
			}
			/// <summary>
			/// Writes straight to the mediator; the edit panel is not touched here.
			/// </summary>
			public override void setParameterValue(object value) {
				this.mediator.setProfile1MinorDiameter(value);
			}
			public Profile1MinorDiameterData(CircleCirclePreviewConsort owner, string dimensionName, int dimensionType, com.ms.wfc.ui.Point location, com.renvonix.design.client.SM.CircleCircleTransitionMediator mediator) : base(owner, dimensionName, dimensionType, location)
			 {
 this.outer = owner;
				if (owner == null) {
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				this.mediator = mediator;
			}
		}
		/// <summary>
		/// Binds the U centre offset, shown as "Offset X", to the general TransitionMediator
		/// property rather than to a circle-specific one.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class CenterOffsetUData : com.renvonix.design.app.SM.LoftedTransitionPreviewConsort.DimensionData {
			[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private com.renvonix.design.app.SM.CircleCirclePreviewConsort outer;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.client.SM.CircleCircleTransitionMediator mediator;
			/// <summary>
			/// Casting to TransitionMediator selects the base-type getter, which other transition
			/// kinds share.
			/// </summary>
			public override com.renvonix.parametrics.IParameter getParameter() {
				com.renvonix.parametrics.IParameter parameter = ((com.renvonix.design.client.SM.TransitionMediator)this.mediator).getCenterOffsetU();
				return (com.renvonix.parametrics.IParameter)parameter;
			}
			public override void setParameterValue(object value) {
				((com.renvonix.design.client.SM.TransitionMediator)this.mediator).setCenterOffsetU(value);
			}
			public CenterOffsetUData(CircleCirclePreviewConsort owner, string dimensionName, int dimensionType, com.ms.wfc.ui.Point location, com.renvonix.design.client.SM.CircleCircleTransitionMediator mediator) : base(owner, dimensionName, dimensionType, location)
			 {
 this.outer = owner;
				if (owner == null) {
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				this.mediator = mediator;
			}
		}
		/// <summary>
		/// Binds the V centre offset, shown as "Offset Y", through the base TransitionMediator.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class CenterOffsetVData : com.renvonix.design.app.SM.LoftedTransitionPreviewConsort.DimensionData {
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
			private com.renvonix.design.app.SM.CircleCirclePreviewConsort outer;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.client.SM.CircleCircleTransitionMediator mediator;
			/// <summary>
			/// Reads through the base-type getter, like the U offset.
			/// </summary>
			public override com.renvonix.parametrics.IParameter getParameter() {
				com.renvonix.parametrics.IParameter parameter = ((com.renvonix.design.client.SM.TransitionMediator)this.mediator).getCenterOffsetV();
				return (com.renvonix.parametrics.IParameter)parameter;
			}
			public override void setParameterValue(object value) {
				((com.renvonix.design.client.SM.TransitionMediator)this.mediator).setCenterOffsetV(value);
			}
			public CenterOffsetVData(CircleCirclePreviewConsort owner, string dimensionName, int dimensionType, com.ms.wfc.ui.Point location, com.renvonix.design.client.SM.CircleCircleTransitionMediator mediator) : base(owner, dimensionName, dimensionType, location)
			 {
 this.outer = owner;
				if (owner == null) {
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				this.mediator = mediator;
			}
		}
		/// <summary>
		/// Binds the angle between profiles; initializeDimensions registers it with dimension type
		/// 2, while every other dimension uses 1.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class AngleData : com.renvonix.design.app.SM.LoftedTransitionPreviewConsort.DimensionData {
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
			private com.renvonix.design.app.SM.CircleCirclePreviewConsort outer;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.client.SM.CircleCircleTransitionMediator mediator;
			/// <summary>
			/// Returns the mediator's angle parameter, accessed through the TransitionMediator
			/// cast.
			/// </summary>
			public override com.renvonix.parametrics.IParameter getParameter() {
				com.renvonix.parametrics.IParameter parameter = ((com.renvonix.design.client.SM.TransitionMediator)this.mediator).getAngle();
				return (com.renvonix.parametrics.IParameter)parameter;
			}
			public override void setParameterValue(object value) {
				((com.renvonix.design.client.SM.TransitionMediator)this.mediator).setAngle(value);
			}
			public AngleData(CircleCirclePreviewConsort owner, string dimensionName, int dimensionType, com.ms.wfc.ui.Point location, com.renvonix.design.client.SM.CircleCircleTransitionMediator mediator) : base(owner, dimensionName, dimensionType, location)
			 {
 this.outer = owner;
				if (owner == null) {
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				this.mediator = mediator;
			}
		}
		/// <summary>
		/// Binds the normal offset between profiles, shown as "Height" in the panel.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class NormalOffsetData : com.renvonix.design.app.SM.LoftedTransitionPreviewConsort.DimensionData {
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
			private com.renvonix.design.app.SM.CircleCirclePreviewConsort outer;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.client.SM.CircleCircleTransitionMediator mediator;
			/// <summary>
			/// Reads the normal offset through the base-type getter.
			/// </summary>
			public override com.renvonix.parametrics.IParameter getParameter() {
				com.renvonix.parametrics.IParameter parameter = ((com.renvonix.design.client.SM.TransitionMediator)this.mediator).getNormalOffset();
				return (com.renvonix.parametrics.IParameter)parameter;
			}
			public override void setParameterValue(object value) {
				((com.renvonix.design.client.SM.TransitionMediator)this.mediator).setNormalOffset(value);
			}
			public NormalOffsetData(CircleCirclePreviewConsort owner, string dimensionName, int dimensionType, com.ms.wfc.ui.Point location, com.renvonix.design.client.SM.CircleCircleTransitionMediator mediator) : base(owner, dimensionName, dimensionType, location)
			 {
 this.outer = owner;
				if (owner == null) {
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				this.mediator = mediator;
			}
		}
		/// <summary>
		/// Fixed image names for the circle-to-circle background; the four icon getters below
		/// return the matching active, inactive, hover and disabled variants.
		/// </summary>
		public override string getBackGroundImage() {
			return "LOFTED_FLANGE_CIRCLE_TO_CIRCLE_BACKGROUND";
		}
		public override string getActiveIconImage() {
			return "LOFTED_FLANGE_CIRCLE_TO_CIRCLE_ICON_ACTIVE";
		}
		public override string getInactiveIconImage() {
			return "LOFTED_FLANGE_CIRCLE_TO_CIRCLE_ICON";
		}
		public override string getHoverIconImage() {
			return "LOFTED_FLANGE_CIRCLE_TO_CIRCLE_ICON_HOVER";
		}
		public override string getDisabledIconImage() {
			return "LOFTED_FLANGE_CIRCLE_TO_CIRCLE_ICON_DISABLED";
		}
		/// <summary>
		/// Both profiles report true, so a link button is offered for each; updateLinkStatus reads
		/// the mediator's current link state separately.
		/// </summary>
		public override bool linkDimensionsInProfile1() {
			bool link = true;
			return link;
		}
		public override bool linkDimensionsInProfile2() {
			bool link = true;
			return link;
		}
		/// <summary>
		/// Fixed position of the profile-1 link button, near the profile-1 diameter dimensions
		/// placed at about x 398–506.
		/// </summary>
		public override com.ms.wfc.ui.Point getLinkButton1Position() {
			com.ms.wfc.ui.Point position = new com.ms.wfc.ui.Point(504, 4);
			return position;
		}
		/// <summary>
		/// Fixed position of the profile-2 link button, near the profile-2 diameter dimensions at
		/// about x 78–165.
		/// </summary>
		public override com.ms.wfc.ui.Point getLinkButton2Position() {
			com.ms.wfc.ui.Point position = new com.ms.wfc.ui.Point(167, 10);
			return position;
		}
		/// <summary>
		/// Only the minor-diameter boxes are switched. A linked profile has its minor box disabled
		/// and its major box left editable, so, for example, profile 1 linked and profile 2
		/// unlinked gives Profile1MinorDiameter disabled and Profile2MinorDiameter enabled.
		/// </summary>
		public override void updateLinkStatus(com.renvonix.engineering.ui.DimensionEditPanel panel, com.renvonix.design.client.SM.TransitionMediator mediator) {
			if (mediator.getLinkDimensionsInProfile1()) {
				// The box name must match the name registered in initializeDimensions, or the
				// panel switches nothing here.
				panel.enableEditBox("Profile1MinorDiameter", false);
			}
			 else {
				panel.enableEditBox("Profile1MinorDiameter", true);
			}
			 if (mediator.getLinkDimensionsInProfile2()) {
				panel.enableEditBox("Profile2MinorDiameter", false);
			}
			 else {
				panel.enableEditBox("Profile2MinorDiameter", true);
			}
		}
		/// <summary>
		/// Identifies this consort as the circle-to-circle case among the lofted-flange transition
		/// types.
		/// </summary>
		public override java.lang.Integer getTransitionType() {
			return com.renvonix.design.SM.ILoftedFlangeOperation.TRANSITION_CIRCLE_CIRCLE;
		}
		/// <summary>
		/// The cast below requires getMediator() to return a CircleCircleTransitionMediator; any
		/// other mediator type throws InvalidCastException before any dimension is added.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void initializeDimensions() {
			com.renvonix.design.client.SM.CircleCircleTransitionMediator circleMediator = (com.renvonix.design.client.SM.CircleCircleTransitionMediator)this.getMediator();
			 // Dimensions are added in a fixed order, each with its own panel location; the names
			 // given here are the keys updateLinkStatus uses for the edit boxes.
			 this.addDimension(new com.renvonix.design.app.SM.CircleCirclePreviewConsort.Profile2MajorDiameterData(this, "Profile2MajorDiameter", 1, new com.ms.wfc.ui.Point(78, 4), circleMediator));
			 this.addDimension(new com.renvonix.design.app.SM.CircleCirclePreviewConsort.Profile2MinorDiameterData(this, "Profile2MinorDiameter", 1, new com.ms.wfc.ui.Point(165, 72), circleMediator));
			 this.addDimension(new com.renvonix.design.app.SM.CircleCirclePreviewConsort.Profile1MajorDiameterData(this, "Profile1MajorDiameter", 1, new com.ms.wfc.ui.Point(398, 8), circleMediator));
			 this.addDimension(new com.renvonix.design.app.SM.CircleCirclePreviewConsort.Profile1MinorDiameterData(this, "Profile1MinorDiameter", 1, new com.ms.wfc.ui.Point(506, 84), circleMediator));
			 // The U and V offsets are shown to the user as "Offset X" and "Offset Y".
			 this.addDimension(new com.renvonix.design.app.SM.CircleCirclePreviewConsort.CenterOffsetUData(this, "Offset X", 1, new com.ms.wfc.ui.Point(142, 175), circleMediator));
			 this.addDimension(new com.renvonix.design.app.SM.CircleCirclePreviewConsort.CenterOffsetVData(this, "Offset Y", 1, new com.ms.wfc.ui.Point(198, 262), circleMediator));
			 // Angle is the only dimension registered with type 2.
			 this.addDimension(new com.renvonix.design.app.SM.CircleCirclePreviewConsort.AngleData(this, "Angle", 2, new com.ms.wfc.ui.Point(273, 233), circleMediator));
			 this.addDimension(new com.renvonix.design.app.SM.CircleCirclePreviewConsort.NormalOffsetData(this, "Height", 1, new com.ms.wfc.ui.Point(500, 246), circleMediator));
		}
		public CircleCirclePreviewConsort() {
		}
	}
	/// <summary>
	/// Tracks a closed-corner selection and redraws a wireframe of the resulting corner while the
	/// operation is active, changing the viewer's selection filter for as long as it is active.
	/// </summary>
	public class ClosedCornerListener : PreviewTopologyListener {
		/// <summary>
		/// Kept separately from the base class so updatePreview can ask for the commit state and
		/// the selected edges.
		/// </summary>
		private com.renvonix.design.client.SM.ClosedCornerMediator mediator;
		/// <summary>
		/// Child of the preview base frame; null until initPreview runs and again after
		/// erasePreview.
		/// </summary>
		private com.renvonix.ui.directX.FrameAdapter previewFrame;
		/// <summary>
		/// Holds the viewer's filter from before activation, so onDeactivate can restore it.
		/// </summary>
		private int lastSelectionFilter;
		/// <summary>
		/// Fetches the closed-corner mediator from the viewer context and passes it to the private
		/// constructor.
		/// </summary>
		public ClosedCornerListener(com.renvonix.design.ui.DesignSceneViewer viewer) : this(viewer, viewer.getContext().getClosedCornerMediator())
		 {
		}
		/// <summary>
		/// Stores the mediator before activate() is called, so the listener becomes active as soon
		/// as it is constructed.
		/// </summary>
		private ClosedCornerListener(com.renvonix.design.ui.DesignSceneViewer viewer, com.renvonix.design.client.SM.ClosedCornerMediator mediator) : base(viewer, mediator, "ACTION_ClosedCorner")
		 {
			this.mediator = mediator;
			this.activate();
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onActivate() {
			base.onActivate();
			this.getActiveCanvas().enableRemedialRendering(true);
			this.lastSelectionFilter = this.getViewer().getSelectionFilter();
			this.getViewer().setSelectionFilter(32768);
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onDeactivate() {
			base.onDeactivate();
			this.getViewer().setSelectionFilter(this.lastSelectionFilter);
			this.getActiveCanvas().enableRemedialRendering(false);
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void erasePreview(com.renvonix.ui.directX.FrameAdapter previewBaseFrame) {
			if ((object)this.previewFrame != null) {
				this.previewFrame.clearRecursive();
				this.previewFrame.remove();
				this.previewFrame = null;
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void initPreview(com.renvonix.ui.directX.FrameAdapter previewBaseFrame) {
			if ((object)this.previewFrame == null) {
				this.previewFrame = previewBaseFrame.newChild();
			}
		}
		/// <summary>
		/// Redraws the corner lines for the selected seam edge once the mediator would commit: the
		/// layer edges touching its ends are sorted about its start point and projected along it.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void updatePreview(com.renvonix.ui.directX.FrameAdapter previewBaseFrame) {
			// Does nothing before initPreview or after erasePreview.
			if ((object)this.previewFrame == null) {
				return;
			}
			// Old meshes are released before the commit check, so an invalid selection leaves the
			// preview empty rather than stale.
			this.previewFrame.releaseAllMeshes();
			if (!this.mediator.canCommit()) {
				return;
			}
			// Only the first selected topology object is used, as the seam; it must be an
			// EdgeInstance.
			com.renvonix.topology.IEdge seam = ((com.renvonix.design.client.EdgeInstance)this.mediator.getTopologyObjects().front()).getEdge();
			com.renvonix.design.app.SM.ClosedCornerListener.AdjacentEdges adjacent = this.getAdjacentLayerEdges(seam);
			// Without a neighbouring layer edge at both ends of the seam there is no corner to
			// draw.
			if (adjacent.startEdge == null || adjacent.endEdge == null) {
				return;
			}
			fenvovio.jgl.Array edges = new fenvovio.jgl.Array();
			edges.add(adjacent.startEdge);
			edges.add(adjacent.endEdge);
			// Sorting about the seam's start point makes the edge whose layer plane is nearer that
			// point the front edge.
			com.renvonix.design.app.SM.ClosedCornerListener.EdgeHolder holder = this.sortEdges(edges, seam.getStartPoint());
			// The seam's start-to-end line is the length axis that the projection rays are
			// intersected with.
			fenvovio.jgl.ForwardIterator lines = this.getCornerProjection(holder, new com.renvonix.geometry.AxisXYZ(seam.getStartPoint(), seam.getEndPoint())).start();
			while (!lines.atEnd()) {
				this.previewFrame.newWireMesh((com.renvonix.geometry.LineXYZ)lines.nextElement(), true);
			}
		}
		/// <summary>
		/// True when this edge's end point equals either end of the other edge, so the other edge's
		/// direction does not matter.
		/// </summary>
		private bool doShareEndPoint(com.renvonix.topology.IEdge edgeWithEndPoint, com.renvonix.topology.IEdge otherEdge) {
			com.renvonix.geometry.PointXYZ endPoint = edgeWithEndPoint.getEndPoint();
			 bool shared;
			if (endPoint.Equals(otherEdge.getStartPoint())) {
				shared = true;
			}
			 else {
				shared = endPoint.Equals(otherEdge.getEndPoint());
			}
			return shared;
		}
		/// <summary>
		/// Same test as doShareEndPoint, but for this edge's start point.
		/// </summary>
		private bool doShareStartPoint(com.renvonix.topology.IEdge edgeWithStartPoint, com.renvonix.topology.IEdge otherEdge) {
			com.renvonix.geometry.PointXYZ startPoint = edgeWithStartPoint.getStartPoint();
			 bool shared;
			if (startPoint.Equals(otherEdge.getStartPoint())) {
				shared = true;
			}
			 else {
				shared = startPoint.Equals(otherEdge.getEndPoint());
			}
			return shared;
		}
		/// <summary>
		/// Scans the edges of this edge's layer face, skipping the edge itself, which is recognised
		/// by comparing TimeStampedTopology wrappers. The start-point test runs first, so a
		/// neighbour touching both ends is recorded only as startEdge. If several edges match, the
		/// last one found wins; a missing match leaves that field null.
		/// </summary>
		private com.renvonix.design.app.SM.ClosedCornerListener.AdjacentEdges getAdjacentLayerEdges(com.renvonix.topology.IEdge edge) {
			com.renvonix.design.app.SM.ClosedCornerListener.AdjacentEdges adjacent = new com.renvonix.design.app.SM.ClosedCornerListener.AdjacentEdges(this);
			// The edge is compared through a time-stamped wrapper instead of the IEdge reference.
			com.renvonix.design.ui.TimeStampedTopology edgeStamp = com.renvonix.design.ui.TimeStampedTopology.newInstance(edge);
			fenvovio.jgl.Sequence layerEdges = this.getLayerFace(edge).getEdges();
			fenvovio.jgl.ForwardIterator iterator = layerEdges.start();
			while (!iterator.atEnd()) {
				com.renvonix.topology.IEdge other = (com.renvonix.topology.IEdge)iterator.nextElement();
				com.renvonix.design.ui.TimeStampedTopology otherStamp = com.renvonix.design.ui.TimeStampedTopology.newInstance(other);
				if (!otherStamp.Equals(edgeStamp)) {
					if (this.doShareStartPoint(edge, other)) {
						adjacent.startEdge = other;
					}
					 else {
						if (this.doShareEndPoint(edge, other)) {
							adjacent.endEdge = other;
						}
					}
				}
			}
			return adjacent;
		}
		/// <summary>
		/// Casts rays along the normal of the front edge's non-layer face from both ends of the
		/// front edge and intersects them with the seam axis. Those two intersections are projected
		/// onto the back edge's layer plane. The four points and the back and front edge ends form
		/// eight lines: two along the seam, four joining points to edge ends, and two joining each
		/// intersection to a projected point. If either intersection is null the returned list is
		/// empty.
		/// </summary>
		private fenvovio.jgl.Sequence getCornerProjection(com.renvonix.design.app.SM.ClosedCornerListener.EdgeHolder edgesToProject, com.renvonix.geometry.AxisXYZ lengthAxis) {
			com.renvonix.design.app.SM.ClosedCornerListener.AdjacentEdges adjacentEdges = this.getAdjacentLayerEdges(edgesToProject.frontEdge);
			com.renvonix.topology.IFace nonLayerFace = this.getNonLayerFace(edgesToProject.frontEdge);
			com.renvonix.geometry.VectorXYZ normal = nonLayerFace.getNormal();
			com.renvonix.geometry.AxisXYZ startAxis = new com.renvonix.geometry.AxisXYZ(edgesToProject.frontEdge.getStartPoint(), normal);
			com.renvonix.geometry.PointXYZ startIntersection = lengthAxis.getIntersection(startAxis);
			com.renvonix.geometry.AxisXYZ endAxis = new com.renvonix.geometry.AxisXYZ(edgesToProject.frontEdge.getEndPoint(), normal);
			com.renvonix.geometry.PointXYZ endIntersection = lengthAxis.getIntersection(endAxis);
			// Projection onto the back edge's layer plane places the second set of corner points
			// on the opposite layer.
			com.renvonix.geometry.PlaneXYZ backPlane = this.getLayerFace(edgesToProject.backEdge).getPlane();
			com.renvonix.geometry.PointXYZ projectedEnd = null;
			 com.renvonix.geometry.PointXYZ projectedStart = null;
			if (endIntersection != null) {
				projectedEnd = backPlane.project(endIntersection);
			}
			 if (startIntersection != null) {
				projectedStart = backPlane.project(startIntersection);
			}
			 fenvovio.jgl.SList lines = new fenvovio.jgl.SList();
			// Lines are produced only when both rays hit the seam axis; a single hit yields no
			// partial outline.
			if (startIntersection != null && endIntersection != null) {
				lines.add(new com.renvonix.geometry.LineXYZ(startIntersection, endIntersection));
				lines.add(new com.renvonix.geometry.LineXYZ(projectedEnd, projectedStart));
				lines.add(new com.renvonix.geometry.LineXYZ(startIntersection, edgesToProject.frontEdge.getStartPoint()));
				lines.add(new com.renvonix.geometry.LineXYZ(projectedEnd, edgesToProject.backEdge.getStartPoint()));
				lines.add(new com.renvonix.geometry.LineXYZ(endIntersection, edgesToProject.frontEdge.getEndPoint()));
				lines.add(new com.renvonix.geometry.LineXYZ(projectedStart, edgesToProject.backEdge.getEndPoint()));
				lines.add(new com.renvonix.geometry.LineXYZ(endIntersection, projectedEnd));
				lines.add(new com.renvonix.geometry.LineXYZ(startIntersection, projectedStart));
			}
			return lines;
		}
		/// <summary>
		/// Returns the first face of the edge that is a layer face, or null if none is.
		/// </summary>
		private com.renvonix.topology.IFace getLayerFace(com.renvonix.topology.IEdge edge) {
			fenvovio.jgl.ForwardIterator iterator = edge.getFaces().start();
			while (!iterator.atEnd()) {
				com.renvonix.topology.IFace face = (com.renvonix.topology.IFace)iterator.nextElement();
				if (face.isLayerFace()) {
					return face;
				}
			}
			return null;
		}
		/// <summary>
		/// Counterpart of getLayerFace: the first face that is not a layer face, or null.
		/// </summary>
		private com.renvonix.topology.IFace getNonLayerFace(com.renvonix.topology.IEdge edge) {
			fenvovio.jgl.ForwardIterator iterator = edge.getFaces().start();
			while (!iterator.atEnd()) {
				com.renvonix.topology.IFace face = (com.renvonix.topology.IFace)iterator.nextElement();
				if (!face.isLayerFace()) {
					return face;
				}
			}
			return null;
		}
		/// <summary>
		/// Measures, for each edge, the distance from the opposing point to that edge's layer-face
		/// plane; the nearest becomes frontEdge and the farthest backEdge. For distances 2 and 5
		/// the first edge becomes front and the second back.
		/// </summary>
		private com.renvonix.design.app.SM.ClosedCornerListener.EdgeHolder sortEdges(fenvovio.jgl.Sequence edges, com.renvonix.geometry.PointXYZ opposingPoint) {
			com.renvonix.topology.IEdge nearestEdge = null;
			double nearestDistance = java.lang.Double.MAX_VALUE;
			com.renvonix.topology.IEdge farthestEdge = null;
			double farthestDistance = 0;
			fenvovio.jgl.ForwardIterator iterator = edges.start();
			while (!iterator.atEnd()) {
				com.renvonix.topology.IEdge edge = (com.renvonix.topology.IEdge)iterator.nextElement();
				com.renvonix.topology.IFace layerFace = this.getLayerFace(edge);
				com.renvonix.geometry.PlaneXYZ plane = layerFace.getPlane();
				double distance = plane.distance(opposingPoint);
				if (distance < nearestDistance) {
					nearestEdge = edge;
					nearestDistance = distance;
				}
				 if (distance > farthestDistance) {
					farthestEdge = edge;
					farthestDistance = distance;
				}
			}
			com.renvonix.design.app.SM.ClosedCornerListener.EdgeHolder holder = new com.renvonix.design.app.SM.ClosedCornerListener.EdgeHolder(this, nearestEdge, farthestEdge);
			return holder;
		}
		/// <summary>
		/// Result of getAdjacentLayerEdges: the neighbours found at the seam's start and end;
		/// either may stay null.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(34)]
		private class AdjacentEdges {
			public com.renvonix.topology.IEdge startEdge;
			public com.renvonix.topology.IEdge endEdge;
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
			private com.renvonix.design.app.SM.ClosedCornerListener outer;
			[com.ms.vjsharp.cor.JavaFlags(2)]
			public AdjacentEdges(ClosedCornerListener owner) {
				this.outer = owner;
				if (owner == null) {
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
			}
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual new object MemberwiseClone() {
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				object copy = base.MemberwiseClone();
				return copy;
			}
			/// <summary>
			/// Uses the Java-style object string instead of listing the edges.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString() {
				string text = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				return text;
			}
		}
		/// <summary>
		/// Result of sortEdges, pairing the edge nearer the reference point (front) with the one
		/// farther from it (back).
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(34)]
		private class EdgeHolder {
			public com.renvonix.topology.IEdge frontEdge;
			public com.renvonix.topology.IEdge backEdge;
			[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private com.renvonix.design.app.SM.ClosedCornerListener outer;
			/// <summary>
			/// Stores the owner and both edges unchanged; either edge may be null.
			/// </summary>
			public EdgeHolder(ClosedCornerListener owner, com.renvonix.topology.IEdge frontEdge, com.renvonix.topology.IEdge backEdge) {
				this.outer = owner;
				if (owner == null) {
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				this.frontEdge = frontEdge;
				this.backEdge = backEdge;
			}
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual new object MemberwiseClone() {
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				object copy = base.MemberwiseClone();
				return copy;
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString() {
				string text = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				return text;
			}
		}
	}
}
