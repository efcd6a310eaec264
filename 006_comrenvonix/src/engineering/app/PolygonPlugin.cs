/*
 * Interactive tool for drawing a regular polygon in two clicks: the first click picks the center
 * and the second picks a point on the scribe circle. The shared PolygonMediator holds the center,
 * radius point, side count and circumscribe flag, and pointer moves keep its radius point current.
 * inferRelations snaps the picked point to constraints or alignment hints. PolygonObserver reacts
 * to every mediator change by clearing the preview and redrawing the polygon with a dashed radius
 * line and circle, or by switching to the default plugin once the mediator goes inactive.
 * initialize connects the plugin to the mediator through initMediator, and terminate undoes those
 * links.
 */
namespace com.renvonix.engineering.app
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/engineering/client/PolygonMediator+IPolygonInferences;")]
	public sealed class PolygonPlugin : com.renvonix.engineering.app.BlockPrimitivePlugin, com.renvonix.engineering.client.PolygonMediator.IPolygonInferences
	{
		/// <summary>
		/// Marker for the picked center; createCrossHair replaces it on every center pick.
		/// </summary>
		private com.renvonix.ui.directX.HotSpotUV crossHair;

		/// <summary>
		/// Both shapes are created at the center pick with the center as both points, and
		/// updatePreview reshapes them.
		/// </summary>
		private com.renvonix.geometry.EqualPolygonUV polygon;
		private com.renvonix.geometry.CircleUV scribeCircle;
		private com.renvonix.engineering.client.PolygonMediator mediator;
		private com.renvonix.utils.MediatorObserver helper;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public override com.renvonix.geometry.PointUV inferRelations(com.renvonix.geometry.PointUV pickPoint, double worldThreshold, com.renvonix.engineering.IBlockPrimitive coincidencePrimitive, com.fenvovio.jgl.Sequence alignmentHints)
		{
			com.renvonix.engineering.app.BlockInferenceConsort consort = this.getListener().getInferenceConsort();
			// Radius phase: the point is snapped against circle constraints through the current
			// center.
			if (this.getCurrentInterestArea() == PICK_RADIUS_POINT)
			{
				com.renvonix.geometry.PointUV newPoint = pickPoint;
				consort.resetInferences();
				consort.inferConstraintsOnCircle(this.mediator.getCenter().getPoint(), pickPoint, worldThreshold, coincidencePrimitive);
				java.util.Enumeration enu = consort.getInferences().elements();
				bool foundSnap = false;
				while (enu.hasMoreElements())
				{
					com.renvonix.engineering.client.BlockInference inference = (com.renvonix.engineering.client.BlockInference) enu.nextElement();
					int constraintType = inference.getConstraintType();
					// The first inference of one of these three constraint types wins, and its
					// snap point replaces the picked point; the rest are ignored.
					if (constraintType == 512 || constraintType == 256 || constraintType == 8)
					{
						foundSnap = true;
						newPoint = inference.getSnapPoint();
						break;
					}
				}
				if (!foundSnap)
				{
					// If there isn't already a snap to grid or snap to angle and there is no
					// associativity between the circle that is being picked and this one, then
					// consider the alignment hints.
					if (coincidencePrimitive == null && alignmentHints != null)
					{
						com.renvonix.geometry.PointUV hintedPoint = consort.calculateHintLines(newPoint, null, worldThreshold, alignmentHints);
						if (hintedPoint != null)
							newPoint = hintedPoint;
					}
				}
				return newPoint;
			}
			else
			{
				// Center phase: hint lines are computed with the coincident primitive's figure
				// when there is one.
				if (alignmentHints != null)
				{
					com.renvonix.geometry.FigureUV coincidentFigure = coincidencePrimitive != null?coincidencePrimitive.getFigure():null;
					com.renvonix.geometry.PointUV hintedPoint = consort.calculateHintLines(pickPoint, coincidentFigure, worldThreshold, alignmentHints);
					if (hintedPoint != null)
						pickPoint = hintedPoint;
				}
				return pickPoint;
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public override string getDefaultCursorID()
		{
			return this.isDisplay() ? "CIRCLE_CURSOR" : "CONSTRUCTION_CIRCLE_CURSOR";
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public override void  previewSelectedPoint(com.renvonix.geometry.PointUV selectedPoint)
		{
			// Preview runs only the move logic on a reference point, while setSelectedPoint goes
			// through processPoint like a click.
			com.renvonix.constraint.IReferencePointUV cursorRefPoint = this.getSession().newReferencePoint(selectedPoint);
			this.processMoveLocation(cursorRefPoint);
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public override void  setSelectedPoint(com.renvonix.geometry.PointUV selectedPoint)
		{
			this.processPoint(this.getSession().newReferencePoint(selectedPoint), false);
		}
		public override bool reInitialize()
		{
			// Returns the tool to center picking and removes any center marker.
			base.reInitialize();
			this.removeCrossHairs();
			this.setCurrentInterestArea(PICK_CENTER_POINT);
			return true;
		}
		public void  processInferences(com.renvonix.engineering.IBlockPrimitive circlePrimitive)
		{
			// A null primitive is ignored; otherwise it is wrapped in a one-element Array for
			// constraint handling and pushed onto the inference consort.
			if (circlePrimitive != null)
			{
				this.constrainToInference(new com.fenvovio.jgl.Array(1, circlePrimitive));
				this.getListener().getInferenceConsort().pushInferencePrimitive(circlePrimitive);
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public  override bool canApplyHorzVertConstraints()
		{
			// Horizontal and vertical constraints apply while picking the center, or at any time
			// in circumscribed mode.
			return this.mediator.getCircumscribe() || this.getCurrentInterestArea() == PICK_CENTER_POINT;
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public  override void  click(int currentX, int currentY)
		{
			com.renvonix.constraint.IReferencePointUV refPoint = this.getReferencePoint(currentX, currentY);
			// The click point is constrained before processPoint records it.
			this.applyHorzVertContraints(refPoint);
			this.processPoint(refPoint, false);
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public  override void  constrainToInference(com.fenvovio.jgl.Sequence primitives)
		{
			  // Calls the base class's sequence overload, not this class's processInferences that
			  // takes a single primitive.
			  base.processInferences(primitives);
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public  override void  initialize(com.renvonix.engineering.app.BlockListener listener)
		{
			base.initialize(listener, "ACTION_PolygonPlugin");
			this.initMediator();
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public  override void  initHints()
		{
			base.initHints();
			com.renvonix.engineering.app.BlockListener listener = this.getListener();
			listener.addHintString(PICK_CENTER_POINT, com.renvonix.executive.locale.LString.getLocalizedString("MSG_PolygonPlugin_Center"));
			listener.addHintString(PICK_RADIUS_POINT, com.renvonix.executive.locale.LString.getLocalizedString("MSG_PolygonPlugin_Start"));
			// Hints are registered for both phases, and the tool starts in the center phase.
			this.setCurrentInterestArea(PICK_CENTER_POINT);
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public  void  processMoveLocation(com.renvonix.constraint.IReferencePointUV refPoint)
		{
			// A move updates the radius only in the radius phase, while the hint is refreshed in
			// either phase.
			if (this.getCurrentInterestArea() != PICK_CENTER_POINT)
			{
				// We update the radius only if we are picking the radius.
				this.mediator.setRadius(refPoint);
			}
			this.getListener().updateHint(this.getCurrentInterestArea());
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public  override void  setCurrentInterestArea(com.renvonix.utils.InterestArea currentInterestArea)
		{
			base.setCurrentInterestArea(currentInterestArea);
			// Pick-start mode is on only in the center phase.
			this.setPickStartMode((this.getCurrentInterestArea() == PICK_CENTER_POINT)?true:false);
			this.getListener().updateHint(currentInterestArea);
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public  override void  processPoint(com.renvonix.constraint.IReferencePointUV refPoint, bool isFigureAtPoint)
		{
			if (this.getCurrentInterestArea() == PICK_CENTER_POINT)
			{
				// Center pick: the radius is cleared before the new center is set, then the radius
				// phase starts. A radius pick stores the radius and returns to the center phase,
				// so the next click begins a new polygon.
				this.polygon = new com.renvonix.geometry.EqualPolygonUV(refPoint.getPoint(), refPoint.getPoint(), this.mediator.getSides());
				this.scribeCircle = new com.renvonix.geometry.CircleUV(refPoint.getPoint(), refPoint.getPoint());
				this.crossHair = this.createCrossHair(refPoint);
				this.mediator.setRadius(null);
				this.mediator.setCenter(refPoint);
				this.setCurrentInterestArea(PICK_RADIUS_POINT);
			}
			else
			{
				this.mediator.setRadius(refPoint);
				this.setCurrentInterestArea(PICK_CENTER_POINT);
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public  override void  terminate()
		{
			this.removeCrossHairs();
			// Reverses initMediator: the inference link and observer are detached and the mediator
			// is cancelled.
			this.mediator.setPolygonInferences(null);
			this.mediator.deleteObserver(this.helper);
			this.mediator.cancel();
			this.setPickStartMode(true);
			base.terminate();
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public  override string updateCursorHint(com.renvonix.geometry.PointUV location)
		{
			// Once a center exists, the hint shows the diameter. For example, center (0,0) and
			// cursor (3,4) give a distance of 5 and show 10.
			if (this.mediator.getCenter() == null || this.getCurrentInterestArea() == PICK_CENTER_POINT)
				return base.updateCursorHint(location);
			else
				return com.renvonix.executive.locale.LString.getLocalizedString("DLG_CirclePlugin", this.getFormattedMeasurement(this.mediator.getCenter().getPoint().distance(location) * 2.0));
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public  override void  updateMoveLocation(int currentX, int currentY)
		{
			base.updateMoveLocation(currentX, currentY);
			com.renvonix.constraint.IReferencePointUV refPoint = this.getListener().getReferencePoint(currentX, currentY);
			this.processMoveLocation(refPoint);
		}
		private com.renvonix.ui.directX.HotSpotUV createCrossHair(com.renvonix.constraint.IReferencePointUV refPoint)
		{
			// The old marker is removed first so at most one exists.
			if (this.crossHair != null)
			{
				this.crossHair.remove();
			}
			this.crossHair = this.getListener().newHotSpotUV(null, refPoint.getPoint());
			this.crossHair.setHotSpotType(1);
			return this.crossHair;
		}
		private void  initMediator()
		{
			this.mediator = this.getContext().getPolygonMediator();
			this.mediator.activate();
			this.mediator.setIsDisplay(this.isDisplay());
			this.mediator.setPolygonInferences(this);
			// The observer is kept in a field so terminate can remove it with deleteObserver.
			this.helper = new com.renvonix.engineering.app.PolygonPlugin.PolygonObserver(this, this.mediator);
		}
		private void  removeCrossHairs()
		{
			if (this.crossHair != null)
			{
				this.crossHair.remove();
				this.crossHair = null;
			}
		}
		private void  updatePreview()
		{
			// isInside is always true, so the XOR passes the negation of circumscribe to
			// modifyPolygon.
			bool isInside = true;
			// Draws only after a center pick has created the shapes and while the mediator reports
			// it can commit.
			if (this.polygon != null && this.mediator.canCommit())
			{
				com.renvonix.geometry.PointUV radiusPoint = this.mediator.getRadius().getPoint();
				com.renvonix.geometry.PointUV centerPoint = this.mediator.getCenter().getPoint();
				this.scribeCircle.modifyCircle(centerPoint, radiusPoint);
				this.polygon.modifyPolygon(centerPoint, radiusPoint, this.mediator.getSides(), this.mediator.getCircumscribe() ^ isInside);
				com.renvonix.geometry.LineUV line = new com.renvonix.geometry.LineUV(radiusPoint, centerPoint);
				// The preview consists of the polygon's symbols plus a dashed center-to-radius
				// line and the dashed scribe circle.
				com.fenvovio.jgl.Sequence temp = this.getPreviewDisplaySymbols(this.polygon);
				temp.add(this.getPreviewDashedSymbol(line));
				temp.add(this.getPreviewDashedSymbol(this.scribeCircle));
				this.getListener().updatePreview(temp);
			}
		}
		public PolygonPlugin()
		{
		}
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class PolygonObserver:com.renvonix.utils.MediatorObserver
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private com.renvonix.engineering.app.PolygonPlugin plugin;
			public override void  updateMediatorObserver(com.renvonix.utils.Mediator target, object argument)
			{
				// Each notification first clears the preview and the center marker, then either
				// hands control to the default plugin or redraws and updates the hint.
				this.plugin.getListener().clearPreview();
				this.plugin.removeCrossHairs();
				if (!this.plugin.mediator.isActive())
				{
					this.plugin.getListener().setDefaultPlugin();
				}
				else
				{
					this.plugin.updatePreview();
					this.plugin.getListener().updateHint(this.plugin.mediator.getCurrentInterestArea());
				}
			}
			public PolygonObserver(com.renvonix.engineering.app.PolygonPlugin plugin, com.renvonix.utils.Mediator observed):base(observed)
			{
				this.plugin = plugin;
			}
		}
	}
}
