/*
 * Lets the user build a sheet-metal flange on a layer edge by drawing a wireframe preview of the
 * bend and leg and by letting the user drag a hot spot to set the leg length. Activation installs
 * a selection filter that admits only design states, the drag point and layer edges, and
 * deactivation puts the previous filter back. updatePreview reads the edge, bend radius, angle,
 * leg length and alignment from the shared FlangeMediator, draws a 2D bend profile at both ends of
 * the edge and places the hot spot at the leg tip. A drag that starts on the hot spot switches the
 * mediator to the SET_LEG_LENGTH interest area. updateDragLocation then turns the mouse ray into a
 * leg length and writes it back to the mediator.
 */
using System.ComponentModel;

using com.renvonix.design.client;

using com.renvonix.design.client.SM;

using com.renvonix.design.ui;

using com.renvonix.engineering.client;

using com.renvonix.engineering.ui;

using com.renvonix.geometry;

using com.renvonix.parametrics;

using com.renvonix.topology;

using com.renvonix.ui;

using com.renvonix.ui.directX;

using com.renvonix.utils;

using com.fenvovio.jgl;

using com.ms.vjsharp.cor;

using com.ms.vjsharp.lang;

using java.lang;
using Container = com.fenvovio.jgl.Container;

namespace com.renvonix.design.app.SM
{

	public class FlangeListener : PreviewTopologyListener
	{

		/// <summary>
		/// The same value is passed to setDefaultMeshID for the hot-spot frame in initPreview.
		/// </summary>
		private const int LEG_LENGTH_HOT_SPOT_PRIORITY = 16777216;

		/// <summary>
		/// This is the same object handed to the base constructor, kept with its concrete type and
		/// cast to Mediator, TopologyMediator, DesignMediator or OperationMediator where those
		/// calls are needed.
		/// </summary>
		private FlangeMediator mediator;

		/// <summary>
		/// Holds the selection filter in force before onActivate, so onDeactivate can restore it.
		/// </summary>
		private int lastSelectionFilter;

		/// <summary>
		/// Root of the preview tree; it is non-null exactly while the four child frame fields below
		/// are set, because initPreview and erasePreview create and clear them together.
		/// </summary>
		private FrameAdapter previewFrame;

		private FrameAdapter baseFlangeFrameAdapter;

		private FrameAdapter frontFlangeEdgeFrameAdapter;

		private FrameAdapter rearFlangeEdgeFrameAdapter;

		private FrameAdapter legLengthHotSpotFrame;

		/// <summary>
		/// Interest area that was current when a drag began; stopDragging puts it back.
		/// </summary>
		private InterestArea oldInterestArea;

		private const double DRAG_THRESHHOLD = 0.9962;

		private const double ALTERNATE_INTERSECT_PLANE = 0.9063;

		/// <summary>
		/// Marker interest area: the drag code compares the mediator's current area against it with
		/// == to tell a hot-spot drag from any other drag.
		/// </summary>
		private InterestArea SET_LEG_LENGTH;

		/// <summary>
		/// Supplies the move cursor when the pointer rolls over a LegLengthDragPoint; it is
		/// registered in onActivate and removed in onDeactivate.
		/// </summary>
		private static readonly CursorSponsor legLengthPointSponsor = new CursorSponsor(java.lang.Class.FromType(typeof(LegLengthDragPoint)), "MOVE_CURSOR");

		/// <summary>
		/// Identity-only object for the leg-length hot spot; the hot-spot frame is created for it,
		/// so a rollover there reports this instance, which startDragging and the selection filter
		/// recognise by type.
		/// </summary>
		[InnerAttribute]
		[JavaFlags(34)]

		private class LegLengthDragPoint
		{
			[EditorBrowsable(EditorBrowsableState.Never)]

			[JavaFlags(32770)]
			private FlangeListener outer_FlangeListener_this;

			[JavaFlags(2)]

			public LegLengthDragPoint(FlangeListener paramFlangeListener1)
			{
				outer_FlangeListener_this = paramFlangeListener1;
				if (paramFlangeListener1 == null)
				{
					ObjectImpl.getClass(paramFlangeListener1);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]

			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]

			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		private LegLengthDragPoint legLengthDragPoint;

		private FactorySponsor legLengthPointFrameSponsor;

		private UnaryPredicate layerEdgeSelectionFilter;

		/// <summary>
		/// Takes the flange mediator from the viewer's context and passes it to the private
		/// constructor.
		/// </summary>
		public FlangeListener(DesignSceneViewer viewer) : this(viewer, viewer.getContext().getFlangeMediator())
		{
		}

		private FlangeListener(DesignSceneViewer viewer, FlangeMediator mediator) : base(viewer, mediator, "ACTION_Flange")
		{
			this.SET_LEG_LENGTH = new InterestArea();
			this.legLengthDragPoint = new LegLengthDragPoint(this);
			this.layerEdgeSelectionFilter = new LayerEdgeSelectionFilter(this);
			this.mediator = mediator;
			// Runs last, because onActivate registers layerEdgeSelectionFilter, which must already
			// exist.
			activate();
		}

		[JavaFlags(4)]

		public override void onActivate()
		{
			getViewer().getRolloverHelper().registerCursorSponsor(legLengthPointSponsor);
			// The returned sponsor is kept so that onDeactivate removes this same one.
			this.legLengthPointFrameSponsor = getActiveCanvas().addFrameSponsorForClass(Class.FromType(typeof (FlangeListener.LegLengthDragPoint)));
			base.onActivate();
			getActiveCanvas().enableRemedialRendering(true);
			// Saved before being overwritten so that deactivation can restore it.
			this.lastSelectionFilter = getViewer().getSelectionFilter();
			getViewer().setSelectionFilter(16809984);
            // Narrows selection further through LayerEdgeSelectionFilter.
            getContext().addSelectionFilterCallback(this.layerEdgeSelectionFilter);
		}

		[JavaFlags(4)]

		public override void onDeactivate()
		{
			// Undoes each step of onActivate: the filter is restored, remedial rendering is turned
			// off, and the callback and both sponsors are removed.
			base.onDeactivate();
			getViewer().setSelectionFilter(this.lastSelectionFilter);
			getActiveCanvas().enableRemedialRendering(false);
            getContext().removeSelectionFilterCallback(this.layerEdgeSelectionFilter);
			getViewer().getRolloverHelper().removeCursorSponsor(legLengthPointSponsor);
			getActiveCanvas().removeFrameSponsor(this.legLengthPointFrameSponsor);
		}

		[JavaFlags(4)]

		public override void erasePreview(FrameAdapter previewBaseFrame)
		{
			// Clears and removes the root, then nulls every cached child reference so that the
			// next initPreview rebuilds the whole tree.
			if (this.previewFrame != null)
			{
				this.previewFrame.clearRecursive();
				this.previewFrame.@remove();
				this.previewFrame = null;
				this.baseFlangeFrameAdapter = null;
				this.frontFlangeEdgeFrameAdapter = null;
				this.rearFlangeEdgeFrameAdapter = null;
				this.legLengthHotSpotFrame = null;
			}
		}

		[JavaFlags(4)]

		public override void initPreview(FrameAdapter previewBaseFrame)
		{
			// Does nothing while previewFrame exists, so updatePreview can call it after each
			// erasePreview without building duplicate frames.
			if (this.previewFrame == null)
			{
				this.previewFrame = previewBaseFrame.newChild();
				this.baseFlangeFrameAdapter = this.previewFrame.newChild();
				this.baseFlangeFrameAdapter.setZBufferOverride(true);
				this.baseFlangeFrameAdapter.setPenWidth(2);
				this.frontFlangeEdgeFrameAdapter = this.previewFrame.newChild();
				this.frontFlangeEdgeFrameAdapter.setZBufferOverride(true);
				this.frontFlangeEdgeFrameAdapter.setPenWidth(2);
				this.rearFlangeEdgeFrameAdapter = this.previewFrame.newChild();
				this.rearFlangeEdgeFrameAdapter.setZBufferOverride(true);
				this.rearFlangeEdgeFrameAdapter.setPenWidth(2);
				// The hot-spot frame is made for legLengthDragPoint, which is how a rollover over
				// it resolves to that object.
				this.legLengthHotSpotFrame = getActiveCanvas().newFrameForObject(this.legLengthDragPoint);
				this.previewFrame.addChild(this.legLengthHotSpotFrame);
				this.legLengthHotSpotFrame.setDefaultMeshID(16777216);
				this.legLengthHotSpotFrame.setZBufferOverride(true);
			}
		}

		[JavaFlags(4)]

		public override void stopDragging(int currentX, int currentY)
		{
			((Mediator) this.mediator).setCurrentInterestArea(this.oldInterestArea);
		}

		[JavaFlags(4)]

		public override void startDragging(int currentX, int currentY)
		{
			// Refreshes the rollover at the press point first so that getRollover reflects what is
			// under the cursor now.
			getViewer().getRolloverHelper().rolloverLocation(currentX, currentY);
			object rollover = getContext().getRollover();
			// Saved for every drag, so stopDragging restores it even when the hot spot was not
			// hit.
			this.oldInterestArea = ((Mediator) this.mediator).getCurrentInterestArea();
			if (rollover is FlangeListener.LegLengthDragPoint)
			{
				((Mediator) this.mediator).setCurrentInterestArea(this.SET_LEG_LENGTH);
			}
		}

		[JavaFlags(4)]

		public override void updateDragLocation(int currentX, int currentY)
		{
			// Only drags that began on the hot spot change anything here.
			if (((Mediator) this.mediator).getCurrentInterestArea() == this.SET_LEG_LENGTH)
			{
				// Guards: the first topology object must be an EdgeInstance on a layer edge,
				// otherwise the drag step is ignored.
				Sequence sequence = ((TopologyMediator) this.mediator).getTopologyObjects();
				if (((Container) sequence).size() == 0)
				{
					return;
				}
				if (!(sequence.front() is EdgeInstance))
				{
					return;
				}
				EdgeInstance edgeInstance = (EdgeInstance) sequence.front();
				if (!edgeInstance.getEdge().isLayerEdge())
				{
					return;
				}
				bool reverseBend = this.mediator.getReverseBend();
				// With reverseBend set, the opposing layer edge becomes the bend edge and the
				// picked edge becomes edge2.
				IEdge edge = (!reverseBend)?edgeInstance.getEdge():this.mediator.getOpposingLayerEdge(edgeInstance.getEdge());
				IEdge edge2 = (!reverseBend)?this.mediator.getOpposingLayerEdge(edgeInstance.getEdge()):edgeInstance.getEdge();
				IFace layerFace = this.mediator.getLayerFace(edge);
				IFace nonLayerFace = this.mediator.getNonLayerFace(edge);
				if (layerFace == null || nonLayerFace == null)
				{
					return;
				}
				AngleUV angle = this.mediator.getBendAngle().getAngle();
				// A zero or full-turn angle makes sinAngle zero, which the leg-length formulas
				// below divide by.
				if (angle.Equals(AngleUV.ZERO) || angle.Equals(AngleUV.TWO_PI))
				{
					return;
				}
				double radians = angle.getRadians();
				double thickness = ((IParameter) ((DesignMediator) this.mediator).getSession().getSheetMetalAnchor().getThickness()).getDoubleValue();
				double bendRadius = ((IParameter) this.mediator.getBendRadius()).getDoubleValue();
				double outerRadius = bendRadius + thickness;
				// A unit length used only to get a direction point on the leg; the real value is
				// overwritten from the ray hit.
				double legLength = 1.0;
				PointXYZ endPoint = edge.getEndPoint();
				double sinAngle = Math.sin(radians);
				double cosAngle = Math.cos(radians);
				// Profile points in UV: the inner arc has radius bendRadius and centre (0,
				// bendRadius), and the outer arc shares that centre with radius bendRadius +
				// thickness. Example: at 90 degrees, bendRadius 1 and thickness 0.5, point is (1,
				// 1), point2 is (1.5, 1) and point3 is (1, 2).
				PointUV point = new PointUV(sinAngle * bendRadius, bendRadius - cosAngle * bendRadius);
				PointUV point2 = new PointUV(sinAngle * outerRadius, bendRadius - cosAngle * outerRadius);
				PointUV point3 = new PointUV(point.u + cosAngle * legLength, point.v + sinAngle * legLength);
				VectorXYZ normal = nonLayerFace.getNormal();
				VectorXYZ edgeDirection = edge.getDirection();
				VectorXYZ normal2 = nonLayerFace.getNormal();
				VectorXYZ acrossEdge = edgeDirection.crossProduct(normal2).normalize();
				// Decides the sign of edgeDirection: if the vector from edge2's end to this edge's
				// start is not acrossEdge and has a component along the edge, the end-to-end
				// vector is tried; the direction is reversed if that also differs, or directly
				// when the first vector was perpendicular to the edge.
				VectorXYZ towardOpposingEdge = new VectorXYZ(edge2.getEndPoint(), edge.getStartPoint()).normalize();
				if (!acrossEdge.Equals(towardOpposingEdge))
				{
					double alongEdge = towardOpposingEdge.dotProduct(edgeDirection);
					if (Math.abs(alongEdge) > 1E-06)
					{
						towardOpposingEdge = new VectorXYZ(edge2.getEndPoint(), edge.getEndPoint()).normalize();
						if (!acrossEdge.Equals(towardOpposingEdge))
						{
							edgeDirection = edgeDirection.reverse();
						}
					}
					else
					{
						edgeDirection = edgeDirection.reverse();
					}
				}
				// Built the same way as frontPlane in updatePreview, so the UV points land where
				// the preview draws them.
				PlaneXYZ bendPlane = new PlaneXYZ(endPoint, edgeDirection, normal);
				PointXYZ innerArcEnd = bendPlane.mapUVtoXYZ(point);
				PointXYZ outerArcEnd = bendPlane.mapUVtoXYZ(point2);
				PointXYZ legPoint = bendPlane.mapUVtoXYZ(point3);
				VectorXYZ legDirection = new VectorXYZ(innerArcEnd, legPoint);
				VectorXYZ thicknessDirection = new VectorXYZ(innerArcEnd, outerArcEnd);
				// Normal of the plane that holds the leg and thickness directions.
				VectorXYZ legPlaneNormal = thicknessDirection.crossProduct(legDirection);
				RayXYZ selectionRay = getActiveCanvas().getSelectionRay(currentX, currentY);
				AxisXYZ rayAxis = new AxisXYZ(selectionRay.start, selectionRay.end);
				// The ray is moved into design-local coordinates for the angle tests below, while
				// the hit uses the original ray against the design-transformed plane.
				TransformXYZ inverseDesignTransform = getDesign().getTransform().invert();
				rayAxis = inverseDesignTransform.transform(rayAxis);
				// A ray almost parallel to the leg (|cos| above 0.9962) is ignored, and the leg
				// length stays unchanged.
				if (Math.abs(rayAxis.direction.normalize().dotProduct(legDirection.normalize())) > 0.9962)
				{
					return;
				}
				// When the ray is close to the leg-plane normal (|cos| above 0.9063), the plane is
				// built with the other axis order, and the sign of v is flipped to match.
				bool swapAxes = Math.abs(rayAxis.direction.normalize().dotProduct(legPlaneNormal.normalize())) > 0.9063;
				PlaneXYZ intersectPlane = (!swapAxes)?new PlaneXYZ(innerArcEnd, thicknessDirection, legPlaneNormal):new PlaneXYZ(innerArcEnd, legPlaneNormal, thicknessDirection);
				PointUV rayIntersectUV = getDesign().getTransform().transform(intersectPlane).getRayIntersectUV(selectionRay);
				legLength = ((!swapAxes)?(- rayIntersectUV.v):rayIntersectUV.v);
				// Converts the raw distance along the leg into the measured leg length by type. At
				// 90 degrees, bendRadius 1 and thickness 0.5, type 0 adds 1 and type 1 adds (1 +
				// 0.5) / 1 = 1.5. Other types add nothing.
				int legLengthType = this.mediator.getLegLengthType();
				if (legLengthType == 0)
				{
					legLength += point.v / sinAngle;
				}
				else if (legLengthType == 1)
				{
					if (radians < 1.5707963267948966)
					{
						legLength += point.v / sinAngle + thickness * sinAngle;
					}
					else
					{
						legLength += (point.v + thickness) / sinAngle;
					}
				}
				// The mediator is the only place the result goes; this method draws nothing.
				this.mediator.setLegLength(new Double(legLength));
			}
		}

		[JavaFlags(4)]

		public override void updatePreview(FrameAdapter previewBaseFrame)
		{
			// Always starts from an empty preview; no geometry is added when the mediator cannot
			// commit or a check below fails.
			erasePreview(previewBaseFrame);
			if (this.mediator.canCommit())
			{
				Sequence sequence = ((TopologyMediator) this.mediator).getTopologyObjects();
				if (((Container) sequence).size() == 0)
				{
					return;
				}
				if (!(sequence.front() is EdgeInstance))
				{
					return;
				}
				EdgeInstance edgeInstance = (EdgeInstance) sequence.front();
				if (!edgeInstance.getEdge().isLayerEdge())
				{
					return;
				}
				bool reverseBend = this.mediator.getReverseBend();
				IEdge edge = (!reverseBend)?edgeInstance.getEdge():this.mediator.getOpposingLayerEdge(edgeInstance.getEdge());
				IEdge edge2 = (!reverseBend)?this.mediator.getOpposingLayerEdge(edgeInstance.getEdge()):edgeInstance.getEdge();
				if (edge2 == null || edge == null)
				{
					return;
				}
				// Curved edges get no preview.
				if (!edge.isStraight() || !edge2.isStraight())
				{
					return;
				}
				initPreview(previewBaseFrame);
				IFace layerFace = this.mediator.getLayerFace(edge);
				IFace nonLayerFace = this.mediator.getNonLayerFace(edge);
				if (layerFace == null || nonLayerFace == null)
				{
					return;
				}
				double thickness = ((IParameter) ((DesignMediator) this.mediator).getSession().getSheetMetalAnchor().getThickness()).getDoubleValue();
				VectorXYZ edgeDirection = edge.getDirection();
				VectorXYZ normal = nonLayerFace.getNormal();
				VectorXYZ acrossEdge = edgeDirection.crossProduct(normal).normalize();
				VectorXYZ towardOpposingEdge = new VectorXYZ(edge2.getEndPoint(), edge.getStartPoint()).normalize();
				if (!acrossEdge.Equals(towardOpposingEdge))
				{
					double alongEdge = towardOpposingEdge.dotProduct(edgeDirection);
					if (Math.abs(alongEdge) > 1E-06)
					{
						towardOpposingEdge = new VectorXYZ(edge2.getEndPoint(), edge.getEndPoint()).normalize();
						if (!acrossEdge.Equals(towardOpposingEdge))
						{
							edgeDirection = edgeDirection.reverse();
						}
					}
					else
					{
						edgeDirection = edgeDirection.reverse();
					}
				}
				PointXYZ endPoint = edge.getEndPoint();
				PointXYZ startPoint = edge.getStartPoint();
				PointXYZ endPoint2 = edge2.getEndPoint();
				PointXYZ startPoint2 = edge2.getStartPoint();
				// The base lines retrace both layer edges.
				LineXYZ wireMeshProducer = new LineXYZ(endPoint, startPoint);
				LineXYZ wireMeshProducer2 = new LineXYZ(endPoint2, startPoint2);
				this.baseFlangeFrameAdapter.newWireMesh(wireMeshProducer);
				this.baseFlangeFrameAdapter.newWireMesh(wireMeshProducer2);
				double bendRadius = this.mediator.getBendRadius().getDoubleValue();
				double radians = this.mediator.getBendAngle().getAngle().getRadians();
				double supplement = Math.PI - radians;
				double legLength = this.mediator.getLegLength().getDoubleValue();
				double sinAngle = Math.sin(radians);
				double cosAngle = Math.cos(radians);
				PointUV point = new PointUV(0.0, bendRadius);
				PointUV point2 = new PointUV(sinAngle * bendRadius, bendRadius - cosAngle * bendRadius);
				int legLengthType = this.mediator.getLegLengthType();
				// Flanges flagged isPreV91Flange use per-alignment formulas. Other flanges
				// subtract tan(angle/2) times the inner radius (type 0) or the outer radius (type
				// 1). At 90 degrees, bendRadius 1 and thickness 0.5, this subtracts 1 or 1.5.
				if (this.mediator.isPreV91Flange())
				{
					int alignmentType = this.mediator.getAlignmentType();
					if (legLengthType == 0)
					{
						if (alignmentType == 3)
						{
							legLength -= (bendRadius + thickness) * Math.tan(radians / 2.0) - thickness / Math.sin(supplement);
						}
						else if (alignmentType == 1)
						{
							legLength -= point2.v / sinAngle;
						}
						else
						{
							legLength -= bendRadius * sinAngle;
						}
					}
					else if (legLengthType == 1)
					{
						if (alignmentType == 3)
						{
							legLength -= (bendRadius + thickness) * Math.tan(radians / 2.0) - thickness * Math.cos(supplement) / Math.tan(supplement);
						}
						else if (alignmentType == 1)
						{
							if (radians < 1.5707963267948966)
							{
								legLength -= point2.v / sinAngle + thickness * sinAngle;
							}
							else
							{
								legLength -= (point2.v - thickness * cosAngle) / sinAngle;
							}
						}
						else
						{
							legLength -= (bendRadius + thickness) * sinAngle;
						}
					}
				}
				else if (legLengthType == 0)
				{
					legLength -= bendRadius * Math.tan(radians / 2.0);
				}
				else if (legLengthType == 1)
				{
					legLength -= (bendRadius + thickness) * Math.tan(radians / 2.0);
				}
				// Clamped so that the leg is at worst zero-length and never points backward.
				if (legLength <= 0.0)
				{
					legLength = 0.0;
				}
				// The inner leg runs from point2 to point3 and the outer leg from point4 to
				// point5, both along (cos, sin) of the bend angle.
				PointUV point3 = new PointUV(point2.u + cosAngle * legLength, point2.v + sinAngle * legLength);
				double outerRadius = bendRadius + thickness;
				PointUV point4 = new PointUV(sinAngle * outerRadius, bendRadius - cosAngle * outerRadius);
				PointUV point5 = new PointUV(point4.u + cosAngle * legLength, point4.v + sinAngle * legLength);
				CircularArcUV innerArc = null;
				LineUV innerLeg = null;
				CircularArcUV outerArc = null;
				LineUV outerLeg = null;
				// Arc argument order and the flag differ for cylindrical layer faces; both
				// branches build the same four figures.
				if (layerFace.isCylindrical())
				{
					innerArc = new CircularArcUV(point, new PointUV(0.0, 0.0), point2, true);
					innerLeg = new LineUV(point2, point3);
					outerArc = new CircularArcUV(point, new PointUV(0.0, - thickness), point4, true);
					outerLeg = new LineUV(point4, point5);
				}
				else
				{
					innerArc = new CircularArcUV(point, point2, new PointUV(0.0, 0.0), false);
					innerLeg = new LineUV(point2, point3);
					outerArc = new CircularArcUV(point, point4, new PointUV(0.0, - thickness), false);
					outerLeg = new LineUV(point4, point5);
				}
				// Closing lines: across the thickness at the bend start, across the leg tip, and
				// the seam where the arcs meet the legs.
				LineUV bendStartLine = new LineUV(new PointUV(0.0, 0.0), new PointUV(0.0, - thickness));
				LineUV legTipLine = new LineUV(point3, point5);
				LineUV seamLine = new LineUV(point2, point4);
				CompositeFigureUV flangeProfile = new CompositeFigureUV();
				flangeProfile.addFigure(innerArc);
				flangeProfile.addFigure(innerLeg);
				flangeProfile.addFigure(outerArc);
				flangeProfile.addFigure(outerLeg);
				flangeProfile.addFigure(bendStartLine);
				flangeProfile.addFigure(legTipLine);
				flangeProfile.addFigure(seamLine);
				// One profile is meshed into both the front and rear frames; only their transforms
				// differ.
				this.frontFlangeEdgeFrameAdapter.newWireMesh(flangeProfile);
				PlaneXYZ frontPlane = new PlaneXYZ(endPoint, edgeDirection, nonLayerFace.getNormal());
				TransformXYZ frontTransform = frontPlane.asTransform();
				this.frontFlangeEdgeFrameAdapter.setTransform(frontTransform);
				this.rearFlangeEdgeFrameAdapter.newWireMesh(flangeProfile);
				// The rear copy is the front transform followed by a translation by the reversed
				// edge direction vector.
				TransformXYZ backShift = TransformXYZ.newTranslation(edge.getDirection().reverse());
				TransformXYZ[] rearTransforms = new TransformXYZ[]{frontTransform, backShift};
				TransformXYZ rearTransform = TransformXYZ.newConcatenation(rearTransforms);
				this.rearFlangeEdgeFrameAdapter.setTransform(rearTransform);
				PlaneXYZ rearPlane = backShift.transform(frontPlane);
				PointXYZ point6 = rearPlane.mapUVtoXYZ(point3);
				PointXYZ point7 = rearPlane.mapUVtoXYZ(point5);
				PointXYZ point8 = rearPlane.mapUVtoXYZ(point2);
				PointXYZ point9 = rearPlane.mapUVtoXYZ(point4);
				// Four lines join matching corners of the front and rear profiles: the inner and
				// outer leg tips and the inner and outer arc ends.
				LineXYZ meshedProducer = new LineXYZ(frontPlane.mapUVtoXYZ(point3), point6);
				LineXYZ meshedProducer2 = new LineXYZ(frontPlane.mapUVtoXYZ(point5), point7);
				LineXYZ meshedProducer3 = new LineXYZ(frontPlane.mapUVtoXYZ(point2), point8);
				LineXYZ meshedProducer4 = new LineXYZ(frontPlane.mapUVtoXYZ(point4), point9);
				this.baseFlangeFrameAdapter.newWireMesh(meshedProducer);
				this.baseFlangeFrameAdapter.newWireMesh(meshedProducer2);
				this.baseFlangeFrameAdapter.newWireMesh(meshedProducer3);
				this.baseFlangeFrameAdapter.newWireMesh(meshedProducer4);
				// The hot spot is shown only for flanges that are not bend-only and while no
				// operation is current.
				if (!this.mediator.getBendOnly() && ((OperationMediator) this.mediator).getCurrentOperation() == null)
				{
					this.legLengthHotSpotFrame.newPreloadedBillboardMesh(18, 4, 4);
					PointXYZ legTip = frontPlane.mapUVtoXYZ(point3);
					PlaneXYZ legTipPlane = new PlaneXYZ(legTip, edgeDirection, nonLayerFace.getNormal());
					TransformXYZ legTipTransform = legTipPlane.asTransform();
					// Places the hot spot halfway along the reversed edge vector, between the
					// front and rear profiles.
					TransformXYZ halfEdgeShift = TransformXYZ.newTranslation(edge.getDirection().reverse().divide(2.0));
					TransformXYZ[] hotSpotTransforms = new TransformXYZ[]{legTipTransform, halfEdgeShift};
					TransformXYZ hotSpotTransform = TransformXYZ.newConcatenation(hotSpotTransforms);
					this.legLengthHotSpotFrame.setTransform(hotSpotTransform);
				}
				// The whole preview is shifted against the non-layer face normal by an amount
				// chosen by alignment type, and other types keep 0. At 90 degrees, bendRadius 1
				// and thickness 0.5, type 0 gives 1.5 / tan(45°) = 1.5 and type 1 gives 1.
				double previewOffset = 0.0;
				int alignmentType2 = this.mediator.getAlignmentType();
				if (alignmentType2 == 0)
				{
					double tanHalfSupplement = Math.tan((Math.PI - radians) / 2.0);
					previewOffset = (bendRadius + thickness) / tanHalfSupplement;
				}
				else if (alignmentType2 == 3)
				{
					// At exactly 90 degrees, tan(PI - radians) is very large in magnitude, so the
					// thickness term nearly vanishes and the offset is about 1.5 in the example
					// above.
					double tanSupplement = Math.tan(Math.PI - radians);
					double tanHalfAngle = Math.tan(radians / 2.0);
					previewOffset = (bendRadius + thickness) * tanHalfAngle - thickness / tanSupplement;
				}
				else if (alignmentType2 == 1)
				{
					double tanHalfSupplement = Math.tan((Math.PI - radians) / 2.0);
					previewOffset = bendRadius / tanHalfSupplement;
				}
				TransformXYZ offsetTransform = TransformXYZ.newTranslation(nonLayerFace.getNormal().reverse().scale(previewOffset));
				// The offset is applied before the design transform.
				TransformXYZ[] previewTransforms = new TransformXYZ[]{offsetTransform, getDesign().getTransform()};
				TransformXYZ previewTransform = TransformXYZ.newConcatenation(previewTransforms);
				this.previewFrame.setTransform(previewTransform);
			}
		}

		/// <summary>
		/// Predicate added as a selection-filter callback while the listener is active. It accepts
		/// design states, the hot-spot object and edges whose isLayerEdge is true, and rejects
		/// everything else.
		/// </summary>
		[JavaFlags(32)]

		[JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;")]
		[InnerAttribute]

		public class LayerEdgeSelectionFilter : UnaryPredicate
		{
			[EditorBrowsable(EditorBrowsableState.Never)]

			[JavaFlags(32770)]
			private FlangeListener outer_FlangeListener_this;

			public virtual bool execute(object item)
			{
				bool result;
				if (item is IDesignState)
				{
					result = true;
				}
				else if (item is FlangeListener.LegLengthDragPoint)
				{
					result = true;
				}
				else if (item is EdgeInstance)
				{
					EdgeInstance edgeInstance = (EdgeInstance) item;
					result = edgeInstance.getEdge().isLayerEdge();
				}
				else
				{
					result = false;
				}
				return result;
			}

			public LayerEdgeSelectionFilter(FlangeListener paramFlangeListener1)
			{
				outer_FlangeListener_this = paramFlangeListener1;
				if (paramFlangeListener1 == null)
				{
					ObjectImpl.getClass(paramFlangeListener1);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]

			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]

			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
	}
}
