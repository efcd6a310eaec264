/*
 * An interactive sketch listener for placing a hole. It draws a wire preview of each hole step and
 * its tapered far end, tracks clicks to position the hole or to pick the face for the end
 * condition, and follows a hole mediator through an observer. onActivate fetches the mediator,
 * asks it for the center point and attaches the observer. Each later mediator change either
 * rebases the sketch plane, redraws the preview and updates the hint, or, once the mediator is
 * inactive, erases the preview and calls activateDefault. onDeactivate erases the preview,
 * detaches the observer, cancels the mediator, removes leftover primitives unless an existing hole
 * is being edited, and cancels the sketch session.
 */
namespace com.renvonix.design.app
{
	using FrameAdapter = com.renvonix.ui.directX.FrameAdapter;
	using DesignMediator = com.renvonix.design.client.DesignMediator;
	using DesignInstance = com.renvonix.design.client.DesignInstance;
	using FaceInstance = com.renvonix.design.client.FaceInstance;
	using HoleMediator = com.renvonix.design.client.HoleMediator;
	using MatingInstance = com.renvonix.design.client.MatingInstance;
	using PartInstance = com.renvonix.design.client.PartInstance;
	using TopologyInstance = com.renvonix.design.client.TopologyInstance;
	using BlockDefinitionContext = com.renvonix.engineering.client.BlockDefinitionContext;
	using EngineeringContext = com.renvonix.engineering.client.EngineeringContext;
	using IBlockComponent = com.renvonix.engineering.IBlockComponent;
	using IBlockDefinition = com.renvonix.engineering.IBlockDefinition;
	using IBlockDefinitionSessionReplicated = com.renvonix.engineering.IBlockDefinitionSessionReplicated;
	using IBlockPrimitive = com.renvonix.engineering.IBlockPrimitive;
	using BlockDefinitionPlugin = com.renvonix.engineering.app.BlockDefinitionPlugin;
	using Constraints2DPlugin = com.renvonix.engineering.app.Constraints2DPlugin;
	using DefaultPlugin = com.renvonix.engineering.app.DefaultPlugin;
	using NodePlugin = com.renvonix.engineering.app.NodePlugin;
	using OrdinateDimensionPlugin = com.renvonix.engineering.app.OrdinateDimensionPlugin;
	using QuickDimensionPlugin = com.renvonix.engineering.app.QuickDimensionPlugin;
	using RolloverHelper = com.renvonix.engineering.ui.RolloverHelper;
	using CircleUV = com.renvonix.geometry.CircleUV;
	using FigureUV = com.renvonix.geometry.FigureUV;
	using IPointProducerXYZ = com.renvonix.geometry.IPointProducerXYZ;
	using IRemotePlaneProducerXYZ = com.renvonix.geometry.IRemotePlaneProducerXYZ;
	using NodeUV = com.renvonix.geometry.NodeUV;
	using PlaneXYZ = com.renvonix.geometry.PlaneXYZ;
	using PointHolderXYZ = com.renvonix.geometry.PointHolderXYZ;
	using PointXYZ = com.renvonix.geometry.PointXYZ;
	using TransformXYZ = com.renvonix.geometry.TransformXYZ;
	using VectorXYZ = com.renvonix.geometry.VectorXYZ;
	using IFace = com.renvonix.topology.IFace;
	using ITopologyObject = com.renvonix.topology.ITopologyObject;
	using IMeshProducer = com.renvonix.utils.IMeshProducer;
	using InterestArea = com.renvonix.utils.InterestArea;
	using Mediator = com.renvonix.utils.Mediator;
	using MediatorObserver = com.renvonix.utils.MediatorObserver;
	using DesignSceneViewer = com.renvonix.design.ui.DesignSceneViewer;
	using Container = com.fenvovio.jgl.Container;
	using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
	using Sequence = com.fenvovio.jgl.Sequence;
	using java.util;
	using Control = com.ms.wfc.ui.Control;
	using Point = com.ms.wfc.ui.Point;
	
	public sealed class HoleListener : SketchListener
	{
		
		/// <summary>
		/// Observer created in onActivate and removed from holeMediator in onDeactivate.
		/// </summary>
		private MediatorObserver helper;
		/// <summary>
		/// Root frame of the current preview; null when nothing is drawn, and rebuilt from scratch
		/// by each updatePreview.
		/// </summary>
		private FrameAdapter circleBaseFrame;
		private HoleMediator holeMediator;
		/// <summary>
		/// Canvas that is repainted after the preview changes; it is replaced whenever the active
		/// canvas changes.
		/// </summary>
		private com.renvonix.ui.directX.GeometryCanvas previewCanvas;
		/// <summary>
		/// Screen coordinates of the last click made with DefaultPlugin, read by updateBasePlane
		/// only while isPickedPoint is set.
		/// </summary>
		private int lastX, lastY;
		/// <summary>
		/// isPickedPoint marks a click point that has not been used yet and is cleared at the end
		/// of every updateBasePlane; isActivating is true only inside onActivate, so
		/// updateBasePlane does not switch to NodePlugin while the tool is starting.
		/// </summary>
		private bool isPickedPoint, isActivating;
		
		public HoleListener(com.renvonix.design.app.DesignEditor editor, HoleContext context):base(editor, context, "ACTION_HoleListener")
		{
			
			isActivating = false;
			RolloverHelper helper = getRolloverHelper();
			// Adds the scene viewer's plane cursor sponsor to this listener's rollover helper.
			helper.registerCursorSponsor(com.renvonix.design.ui.DesignSceneViewer.planeCursorSponsor);
		}
		
		//-------IPlugin-----------------------------------------------
		
		public override bool isPluginAvailable(java.lang.Class pluginClass)
		{
			//Tell disable button bar if incompatible Plugin
			return pluginClass == java.lang.Class.FromType(typeof(DefaultPlugin)) || pluginClass == java.lang.Class.FromType(typeof(NodePlugin)) || pluginClass.getSuperclass() == java.lang.Class.FromType(typeof(Constraints2DPlugin)) || pluginClass == java.lang.Class.FromType(typeof(QuickDimensionPlugin)) || pluginClass == java.lang.Class.FromType(typeof(OrdinateDimensionPlugin));
		}
		
		public override void  updateConstraintHotSpots()
		{
			base.updateConstraintHotSpots();
			// Any change to the constraint hot spots also redraws the hole preview.
			updatePreview();
		}
		
		//--------IPickListener------------------------------------------
		
		override public void  onActivate()
		{
			HoleListener l = this;
			isActivating = true;
			holeMediator = l.getViewer().getContext().getHoleMediator();
			// The mediator starts by asking for the hole's center point.
			holeMediator.setCurrentInterestArea(HoleMediator.SET_CENTER_POINT);
			base.onActivate();
			previewCanvas = l.getViewer().getActiveCanvas();
			isPickedPoint = false;
			// The observer exists before activate is called, and isActivating is cleared only
			// afterwards, so a change reported during activation is handled without switching to
			// NodePlugin.
			helper = new HoleMediatorObserver(this, holeMediator);
			holeMediator.activate();
			isActivating = false;
		}
		
		override protected void  onActiveCanvasChanged()
		{
			HoleListener l = this;
			// There are cases when this method is called before onActivate.
			if (holeMediator != null)
			{
				// The preview is erased and rebuilt, and the new canvas is repainted.
				erasePreview();
				previewCanvas = l.getViewer().getActiveCanvas();
				updatePreview();
				previewCanvas.invalidate();
			}
		}
		
		
		override public void  onDeactivate()
		{
			// The preview is removed and the canvas repainted first, so no circles remain once the
			// tool ends.
			erasePreview();
			previewCanvas.invalidate();
			holeMediator.deleteObserver(helper);
			holeMediator.cancel();
			// When a new hole is being created rather than an existing one edited, any display or
			// guide primitives left in the sketch are removed, after the plugin is reset to the
			// default.
			if (!holeMediator.isEditing())
			{
				IBlockDefinition def = getSession().getDefinition();
				Sequence prims = def.getDisplayPrimitives();
				Sequence primsGuides = def.getGuidePrimitives();
				if ((prims != null && prims.size() > 0) || (primsGuides != null && primsGuides.size() > 0))
				{
					setDefaultPlugin();
					if (prims != null && prims.size() > 0)
						getSession().removePrimitives(prims, true, false);
					if (primsGuides != null && primsGuides.size() > 0)
						getSession().removePrimitives(primsGuides, true, false);
				}
			}
			// Can't call commit here; it would create undo item before end canvas change.
			getSketchContext().getSession().cancel();
			base.onDeactivate();
		}
		
		override public BlockDefinitionPlugin getInitialPlugin()
		{
			// With nothing selected the tool starts with DefaultPlugin, so the first click is
			// recorded as a point; otherwise it starts with NodePlugin.
			if (holeMediator.getContext().getCurrentSelectedElements().isEmpty())
				return new DefaultPlugin();
			return new NodePlugin();
		}
		
		//-----------Other---------------------------------------
		
		internal void  erasePreview()
		{
			if (circleBaseFrame != null)
			{
				circleBaseFrame.clearRecursive();
				circleBaseFrame.remove();
				// Setting the field to null lets updatePreview and repeated erasePreview calls see
				// that no preview exists.
				circleBaseFrame = null;
			}
		}
		
		override public void  executeClickCommand(int currentX, int currentY)
		{
			HoleListener l = this;
			// With DefaultPlugin, a click either picks the end-condition face, when the mediator
			// is in SET_TOPOLOGY, or is stored as the hole's position.
			if (getActivePlugin() is DefaultPlugin && holeMediator.getCurrentInterestArea() == HoleMediator.SET_TOPOLOGY)
			{
				l.setEndConditionTopology(currentX, currentY);
			}
			else if (getActivePlugin() is DefaultPlugin)
			{
				// Save the point so we can set the hole position later in the updateBasePlane method.
				isPickedPoint = true;
				lastX = currentX;
				lastY = currentY;
			}
			base.executeClickCommand(currentX, currentY);
			holeMediator.noteChanges(null); // Do this for cases when the hole plane is deleted.
		}
		
		internal void  updatePreview()
		{
			HoleListener l = this;
			// Nothing is drawn until the boundary-condition mediator has a boundary condition; in
			// that case any existing preview stays as it is.
			if (holeMediator.getBoundaryConditionMediator().getBoundaryCondition() != null)
			{
				if (circleBaseFrame != null)
				{
					erasePreview();
				}
				// Each call rebuilds the whole preview under a fresh child of the sub-scene
				// preview frame, drawn in a scheme color with pen width 2, overriding per-object
				// color and the Z buffer.
				circleBaseFrame = getSubScenePreviewFrame().newChild();
				circleBaseFrame.setColor(l.getViewer().getSceneBuilder().getColorScheme().getColor(22));
				circleBaseFrame.setColorOverride(true);
				circleBaseFrame.setPenWidth(2);
				circleBaseFrame.setZBufferOverride(true);
				PlaneXYZ plane = ((IDesignSketchSession) getSketchContext().getSession()).getActualPlane();
				IBoundaryCondition bc = holeMediator.getCurrentHole().getBoundaryCondition();
				// The hole is flagged empty until a node primitive is found, so a sketch with no
				// node leaves the mediator marked empty.
				holeMediator.setIsEmpty(true);
				ForwardIterator prims = getSession().getDefinition().getDisplayPrimitives().start();
				while (prims.hasMoreElements())
				{
					IBlockPrimitive prim = (IBlockPrimitive) prims.nextElement();
					if (prim.getFigure() is NodeUV)
					{
						NodeUV primNode = (NodeUV) prim.getFigure();
						holeMediator.setIsEmpty(false);
						// The boundary condition's root point becomes the node's centroid, mapped
						// from sketch UV to world XYZ on the actual plane; with several nodes, the
						// last one processed wins.
						bc.setRootPointProducer(new PointHolderXYZ(plane.mapUVtoXYZ(prim.getFigure().getCentroid())));
						ForwardIterator steps = holeMediator.getCurrentHole().getHoleSteps().start();
						while (steps.hasMoreElements())
						{
							HoleStep step = (HoleStep) steps.nextElement();
							PointXYZ rootPt = step.getRootPoint();
							//-----------Draw step---------------------
							CircleUV circle = new CircleUV(primNode.getStart(), step.getDiameter() / 2.0);
							l.addPreviewCircle(PointXYZ.ORIGIN_XYZ, circle);
							//-----------Draw cone---------------------
							double stepDepth = step.getDepth();
							// The far circle is offset by the depth times the taper's tangent: a
							// depth of 8 with a tangent of 0.25 offsets it by 2.
							double stepTaper = step.getTaper().getTangent() * stepDepth;
							// The far circle is moved by the step depth along plus or minus Z,
							// depending on whether the boundary condition's depth is negative.
							VectorXYZ unitZ = !bc.getIsDepthNegative() ? VectorXYZ.UNIT_NORMAL_Z : VectorXYZ.UNIT_NORMAL_Z.negate();
							l.addPreviewCircle(unitZ.scale(stepDepth).asPoint(), (CircleUV) circle.getOffsetFigure(stepTaper, true));
						}
					}
				}
			}
		}
		
		override public bool orientViewOnActivate()
		{
			// Activation does not reorient the view; updateBasePlane orients it once a base plane
			// has been mated.
			return false;
		}
		
		private void  addPreviewCircle(PointXYZ center, FigureUV circle)
		{
			// Each circle gets its own child frame under the current preview root, translated to
			// center; circleBaseFrame must be non-null when this is called.
			FrameAdapter child = circleBaseFrame.newChild();
			child.setTransform(TransformXYZ.newTranslation(center));
			child.newWireMesh(circle);
		}
		//--------------------------------------------------------------
		//------Set Base Plane---------
		//--------------------------------------------------------------
		
		private DesignSceneViewer getViewer()
		{
			return getDesignEditor().getActiveSceneViewer();
		}
		
		private void  updateBasePlane()
		{
			HoleListener l = this;
			if (holeMediator.getCurrentInterestArea() == HoleMediator.SET_TOPOLOGY)
			{
				setPlugin(new DefaultPlugin());
				// This is needed when the Set Topology interest area is
				// specified right before committing the plane. It will not
				// catch the NodePoint because it is DefaultPlugin and not
				// NodePlugin.
			}
			// The work runs once per base-plane change: the flag is cleared first, then the sketch
			// plane is mated to the new base plane.
			if (holeMediator.getBasePlaneChanged())
			{
				holeMediator.setBasePlaneChanged(false);
				IRemotePlaneProducerXYZ plane = holeMediator.getBasePlane();
				MatingInstance mating = l.getBasePlaneInstance();
				if (mating != null)
				{
					getSketchContext().updateSketchPlane(mating, plane, holeMediator.getLocatingSketch());
					updateAllWithGridChange();
					if (!isActivating)
					{
						setPlugin(new NodePlugin());
						// Set the plugin to NodePlugin so that the Set Base Plane
						// tool will have the Settle To End option working.
					}
					PointXYZ pt = holeMediator.getContext().getLastPickedPoint();
					// A stored click or a last picked world point means the hole is being
					// repositioned, so all display primitives are removed before a new node is
					// placed.
					if (pt != null || isPickedPoint)
					{
						getSession().removePrimitives(getSession().getDefinition().getDisplayPrimitives(), true, false);
					}
					// The stored click takes priority over the last picked world point, which is
					// first converted to screen coordinates; neither is used when the base plane
					// is a design plane.
					if (isPickedPoint && !(plane is IDesignPlane))
					{
						getSession().newNodePrimitive(l.getReferencePoint(lastX, lastY, true, false), true, false);
					}
					else if (pt != null && !(plane is IDesignPlane))
					{
						Point screenPt = l.getSceneBuilder().getCanvas().worldToScreen(pt);
						getSession().newNodePrimitive(l.getReferencePoint(screenPt.x, screenPt.y, true, false), true, false);
					}
					// it is essential that locked plane is set before we call orientViewToDisplayPlane
					orientViewToDisplayPlane();
				}
			}
			// The click point is used up whether or not the plane changed, so a later change never
			// reuses it.
			isPickedPoint = false;
		}
		
		/// <summary> Retrieves the base plane instance from the base plane producer. </summary>
		/// <returns> The instance with which to mate the sketch plane. </returns>
		private MatingInstance getBasePlaneInstance()
		{
			// A catalog feature producer is unwrapped to its source plane and looked up in the
			// current design; otherwise the mediator's stored instance is returned for faces and
			// design planes, and null is returned for anything else.
			MatingInstance instance = null;
			IRemotePlaneProducerXYZ plane = holeMediator.getBasePlane();
			if (plane is ICatalogFeaturePlaneProducer)
			{
				ICatalogFeaturePlaneProducer cat = (ICatalogFeaturePlaneProducer) plane;
				plane = cat.getSourcePlane();
				DesignInstance design = getDesignEditor().getCurrentDesign();
				PartInstance part = design.isPart()?(PartInstance) design:null;
				if (plane is IFace)
					instance = part.findTopologyInstance((IFace)plane);
				if (plane is IDesignPlane)
					instance = design.findPlaneInstance((IDesignPlane) plane);
				return instance;
			}
			if (plane is IFace)
				instance = holeMediator.getBasePlaneInstance();
			if (plane is IDesignPlane)
				instance = holeMediator.getBasePlaneInstance();
			return instance;
		}
		
		private void  setEndConditionTopology(int currentX, int currentY)
		{
			HoleListener l = this;
			MatingInstance planeInstance = l.getBasePlaneInstance();
			System.Object rollover = l.getContext().getRollover();
			// Don't use the Selection because click-on-curve will override currently set specified surface.
			if (rollover is FaceInstance && !((FaceInstance) rollover).Equals(planeInstance))
			{
				IBoundaryCondition di = holeMediator.getCurrentHole().getBoundaryCondition();
				// point only holds the output of the intersection test below.
				PointHolderXYZ point = new PointHolderXYZ(PointXYZ.ORIGIN_XYZ);
				// Compute intersection between current sketch point and roll over face.
				VectorXYZ dir = di.getDirection();
				PointXYZ pt = di.getRootPoint();
				// Pre-multiply dir and pt by the transform from
				// planeInstance to the world part.
				IDesignMember member = planeInstance.getMember();
				if (member != null)
				{
					TransformXYZ transform = member.getTransform();
					dir = transform.transform(dir);
					pt = transform.transform(pt);
				}
				// Pre-multiply dir and pt by the transform from
				// this world part to the rollover instance.
				member = ((FaceInstance)rollover).getMember();
				if (member != null)
				{
					// The inverse of the rollover member's transform takes the ray from world-part
					// coordinates into that face's own coordinates.
					TransformXYZ transform = (member.getTransform()).invert();
					dir = transform.transform(dir);
					pt = transform.transform(pt);
				}
				// The face becomes the end-condition topology only when the ray from the root
				// point along the hole direction meets its surface.
				if (((FaceInstance) rollover).getFace().getSurfaceIntersectionPoint(pt, dir, true, point))
				{
					holeMediator.getBoundaryConditionMediator().setTopology((TopologyInstance)rollover);
				}
			}
		}
		
		public class HoleMediatorObserver:MediatorObserver
		{
			private HoleListener listener;
			override public void  updateMediatorObserver(Mediator source, System.Object argument)
			{
				// Once the mediator is no longer active, the preview is erased and activateDefault
				// is called.
				if (!listener.holeMediator.isActive())
				{
					listener.erasePreview();
					listener.activateDefault();
				}
				else
				{
					// The base plane is updated before the preview, so the preview uses the plane
					// that was just mated.
					listener.updateBasePlane();
					listener.updatePreview();
					listener.invalidateAllCanvases(); // The sketch could have changed.
				}
				// The hint follows the mediator's interest area in both branches.
				listener.updateHint(listener.holeMediator.getCurrentInterestArea());
			}
			public HoleMediatorObserver(HoleListener listener, Mediator mediator) : base(mediator)
			{
				this.listener = listener;
			}
		}
	}
}
