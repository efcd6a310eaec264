/*
 * Drives the interactive preview and depth dragging for a sketch extrude operation on a design
 * scene canvas. A mediator holds the extrude state (sketch, boundary condition, depth,
 * dimensions); the listener reads it to build a frame tree of profile and sketch wire meshes,
 * direction arrows, a draggable depth hot spot and dimension decals. Activation registers a cursor
 * sponsor and a frame sponsor for the hot-spot marker type and widens the selection filter;
 * deactivation undoes both. A drag that starts on the hot spot switches the mediator's interest
 * area to the depth setting, and each mouse move projects the pick ray onto a plane to compute a
 * new depth. When the drag stops, the mediator's pending operations are submitted and the saved
 * interest area and filter are restored.
 */
using System;
using com.renvonix.engineering;
using com.renvonix.utils;
using com.ms.vjsharp.util;
using com.renvonix.design.ui;
using com.renvonix.engineering.ui;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.design.client;
using com.renvonix.client;
using com.renvonix.executive.locale;
namespace com.renvonix.design.app{
public sealed partial class ExtrudeSketchListener : PreviewTopologyListener
{
  /// <summary>
  /// Marker object bound to the depth hot-spot frame, so that rolling over that frame reports an
  /// instance of this type; rollover and drag code identify the handle with `is DepthDragPoint`.
  /// </summary>
  public class DepthDragPoint
  {
    public DepthDragPoint(ExtrudeSketchListener owner) { this.owner = owner; }
    private ExtrudeSketchListener owner;
  }

  /// <summary>
  /// Takes the mediator from the viewer's context and activates at once.
  /// </summary>
  public ExtrudeSketchListener(DesignSceneViewer viewer) :
  this(viewer, viewer.getContext().getExtrudeSketchMediator(), true)
  {
  }
  /// <summary>
  /// Same as the one-argument form, but `flag` decides whether to activate immediately.
  /// </summary>
  public ExtrudeSketchListener(DesignSceneViewer viewer, bool flag) : 
    this(viewer, viewer.getContext().getExtrudeSketchMediator(), flag)
  {
  }
  /// <summary>
  /// Fields are set before the optional `activate()` call, so the drag-point marker and mediator
  /// already exist when activation runs.
  /// </summary>
  private ExtrudeSketchListener(DesignSceneViewer viewer, ExtrudeSketchMediator mediator, bool flag) : base(viewer, mediator, "ACTION_ExtrudeSketchListener")
  {
    this.depthDimensionFrame = null;
    this.draftDimensionFrame = null;
    this.thinDimensionFrame = null;
    this.depthHotSpotFrame = null;
    this.depthHotSpotMesh = null;
    this.isDraggingDepthPoint = false;
    this.depthDragPoint = new DepthDragPoint(this);
    this.mediator = mediator;
    if ( flag )
    {
      this.activate();
    }
  }
  /// <summary>
  /// Registers the hot-spot cursor sponsor, adds a frame sponsor for `DepthDragPoint` on
  /// `activeCanvas` and stores that canvas for later frame creation. Pair each call with
  /// `removeParameters`, which undoes both registrations against the same stored canvas.
  /// </summary>
  public void setParameters(DesignSceneViewer viewer, Mediator mediator, FactorySponsor depthPointFrameSponsor, 
    GeometryCanvas activeCanvas, GeometryCanvas previewCanvas)
  {
            this.getViewer().getRolloverHelper().registerCursorSponsor(depthPointSponsor);
    this.depthPointFrameSponsor = activeCanvas.addFrameSponsorForClass(java.lang.Class.FromType(typeof(DepthDragPoint)));
    this.activeCanvas = activeCanvas;
  }
  public void removeParameters()
  {
            this.getViewer().getRolloverHelper().removeCursorSponsor(depthPointSponsor);
    activeCanvas.removeFrameSponsor(this.depthPointFrameSponsor);
  }
  /// <summary>
  /// The preview canvas is whichever canvas `onActivate` or `setParameters` last stored; dimension
  /// frames are looked up and created on it.
  /// </summary>
  public override GeometryCanvas getPreviewCanvas()
  {
    return this.activeCanvas;
  }
  /// <summary>
  /// The canvas and its frame sponsor for `DepthDragPoint` are set up before `base.onActivate()`
  /// runs; `initPreview` later creates the hot-spot frame on this canvas.
  /// </summary>
  public override void onActivate()
  {
            this.getViewer().getRolloverHelper().registerCursorSponsor(depthPointSponsor);
            this.getViewer().getRolloverHelper().setCompareRollover(true);
    this.activeCanvas = this.getActiveCanvas();
    this.depthPointFrameSponsor = this.activeCanvas.addFrameSponsorForClass(java.lang.Class.FromType(typeof(DepthDragPoint)));

    base.onActivate();
    
    // The filter in force before activation is kept so `onDeactivate` can restore it exactly;
    // `DEPTH_HOT_SPOT_PRIORITY` is OR-ed in so the hot-spot frame can be picked in addition to
    // what was already selectable.
    this.lastSelectionFilter = this.getViewer().getSelectionFilter();
            this.getViewer().setSelectionFilter(this.lastSelectionFilter 
      | ExtrudeSketchListener.DEPTH_HOT_SPOT_PRIORITY);
  }
  public override void onDeactivate()
  {
    // reset the filter before calling the super, because the super will reset commitOnDeactivate.
    ((SceneViewer) this.getViewer()).setSelectionFilter(this.lastSelectionFilter);
    
    base.onDeactivate();

            // Undoes the registrations made in `onActivate`, against the same canvas stored there.
            this.getViewer().getRolloverHelper().removeCursorSponsor(depthPointSponsor);
            this.getViewer().getRolloverHelper().setCompareRollover(false);

    activeCanvas.removeFrameSponsor(this.depthPointFrameSponsor);
  }
  /// <summary>
  /// While a depth drag is in progress, the cursor text is forced and the default status is
  /// returned, whatever is under the cursor. Otherwise the arrow is highlighted only while the hot
  /// spot is rolled over, and the status reports either the hot-spot text or empty strings.
  /// </summary>
  public override RolloverStatus findRolloverStatus(Object rolledOverObject)
  {
    RolloverStatus status;
    if (isDraggingDepthPoint)
    {
      getViewer().getActiveCanvas().setCursorText(LString.getLocalizedString("PUSH_PULL_SELECTION_HOTSPOT_S"));
      status = SceneListener.ROLLOVER_DEFAULT;
    }
    else
    {
      highlightArrow(rolledOverObject is DepthDragPoint);
      if (rolledOverObject is DepthDragPoint)
      {
        status = this.STATUS_HOTSPOT;
      }
      else
      {
        status = this.STATUS_NULL;
      }
    }
    return status;
  }
  /// <summary>
  /// Refreshes the rollover at the click point, selects whatever is rolled over, then records the
  /// click position in the mediator. `updatePreview` later replays that stored position to refresh
  /// the rollover while the mediator is updating an auto-commit rollover.
  /// </summary>
  public override void executeClickCommand(int currentX, int currentY)
  {
    this.updateRollover(currentX, currentY);
    com.renvonix.engineering.client.EngineeringContext engContext = getContext();
    engContext.select(engContext.getRollover());
    this.mediator.updateClickPosition(currentX, currentY);
  }
  /// <summary>
  /// Returns null while the mediator has no sketch plane. Otherwise it unions two sketch-space
  /// extents, each pairing a sketch extent corner at z = 0 with the point (d, d, d) for the
  /// adjusted depth d, and maps the result through the sketch plane transform.
  /// </summary>
  public override ExtentXYZ getPreviewExtents()
  {
    ExtentXYZ previewExtents;
    if (this.mediator.getSketchPlane() == null)
    {
      previewExtents = null;
    }
    else
    {
      ExtentUV sketchExtents = this.mediator.getSketchExtents();
      double adjustedDepth = this.mediator.getAdjustedDepth();
      com.renvonix.geometry.TransformXYZ sketchPlaneTransform = this.mediator.getSketchPlane().asTransform();
      com.renvonix.geometry.ExtentXYZ upperExtent = new ExtentXYZ(new PointXYZ(sketchExtents.upper.u,
                  sketchExtents.upper.v, 0), new PointXYZ(adjustedDepth, adjustedDepth, adjustedDepth));
      com.renvonix.geometry.ExtentXYZ lowerExtent = new ExtentXYZ(new PointXYZ(adjustedDepth, adjustedDepth, adjustedDepth),
                  new PointXYZ(sketchExtents.lower.u, sketchExtents.lower.v, 0));

      ExtentXYZ sketchSpaceExtents = upperExtent.add(lowerExtent);
      previewExtents = sketchPlaneTransform.transform(sketchSpaceExtents);
    }
    return previewExtents;
  }
  /// <summary>
  /// Maps each mediator interest area to a localized hint string shown while that area is current.
  /// </summary>
  public override void initHints()
  {
    base.initHints();

    addHintString(SketchOperationMediator.SELECT_SKETCH, LString
      .getLocalizedString("DLG_ExtrudeSketchListener_492"));
    addHintString(ExtrudeSketchMediator.SET_DRAFT_ANGLE, LString
      .getLocalizedString("DLG_ExtrudeSketchListener_493"));
    addHintString(ExtrudeSketchMediator.SET_DRAFT_DIRECTION, LString
      .getLocalizedString("DLG_ExtrudeSketchListener_494"));
    addHintString(ExtrudeSketchMediator.SET_EXTRUDE_DIRECTION, LString
      .getLocalizedString("DLG_ExtrudeSketchListener_495"));
    addHintString(ExtrudeSketchMediator.SET_EXTRUDE_TYPE, LString
      .getLocalizedString("DLG_ExtrudeSketchListener_496"));
    addHintString(ExtrudeSketchMediator.SET_EXTRUDE_DEPTH, LString
      .getLocalizedString("DLG_ExtrudeSketchListener_497"));
    addHintString(ExtrudeSketchMediator.SELECT_TARGET, LString
      .getLocalizedString("DLG_ExtrudeSketchListener_499"));
    addHintString(ExtrudeSketchMediator.TARGET_OFFSET, LString
      .getLocalizedString("DLG_ExtrudeSketchListener_500"));
    addHintString(PICK_OBJECTS, LString.getLocalizedString("DLG_ExtrudeSketchListener_501"));
  }
  /// <summary>
  /// Builds the preview frame tree lazily: the base frame under the supplied frame, then the
  /// profile, dimension-set and arrow children. The hot-spot frame is created on `activeCanvas` for
  /// `depthDragPoint`, so `activeCanvas` must already be set. Calling this again only recreates
  /// pieces that `erasePreview` or `updateProfile` cleared.
  /// </summary>
  public override void initPreview(FrameAdapter previewBaseFrame)
  {
    if (this.previewBase == null)
    {
      this.previewBase = previewBaseFrame.newChild();
      this.previewBase.setTransform(TransformXYZ.IDENTITY_TRANSFORM);
    }
    if (this.profileFrame == null)
    {
      this.profileFrame = this.previewBase.newChild();
    }
    if (dimensionSetFrame == null)
    {
      dimensionSetFrame = this.previewBase.newChild();
    }
    if (this.arrowFrame == null)
    {
      this.arrowFrame = this.previewBase.newChild();
    }
    if (this.depthHotSpotFrame == null)
    {
      this.depthHotSpotFrame = this.activeCanvas.newFrameForObject(this.depthDragPoint);
      this.previewBase.addChild(this.depthHotSpotFrame);
    }

    // The hot-spot mesh is built only when missing, replacing any handle cleared by updateProfile.
    this.depthHotSpotFrame.setDefaultMeshID(DEPTH_HOT_SPOT_PRIORITY);
    if (this.depthHotSpotMesh == null)
    {
      this.depthHotSpotMesh = this.depthHotSpotFrame.newPreloadedBillboardMesh(
          18,
          0x4, 
          0x4);
    }

    // Marks the preview as shown; `erasePreview` clears this again.
    this.isPreviewing = true; 
  }
  /// <summary>
  /// Does nothing when no preview base exists. Otherwise it removes the dimension frames and tears
  /// down each child frame, clearing its contents first. It nulls the base, dimension-set, arrow,
  /// hot-spot and profile fields, so the next `initPreview` rebuilds them from scratch.
  /// </summary>
  public override void erasePreview(FrameAdapter previewBaseFrame)
  {
    if (this.previewBase != null )
    {
      this.isPreviewing = false;
      if ( this.depthDimensionFrame != null )
      {
        this.depthDimensionFrame.remove();
      }
      if ( this.draftDimensionFrame != null )
      {
        this.draftDimensionFrame.remove();
      }
      if ( this.thinDimensionFrame != null )
      { 
        this.thinDimensionFrame.remove();
      }
      if ( this.dimensionSetFrame != null )
      {
        this.dimensionSetFrame.clearRecursive(); 
        this.dimensionSetFrame.remove();
        this.dimensionSetFrame = null;
      }
      if ( arrowFrame != null )
      {
        this.arrowFrame.clearRecursive(); 
        this.arrowFrame.remove();
        this.arrowFrame = null;
      }
      if ( this.depthHotSpotFrame != null )
      {
        this.depthHotSpotFrame.clearRecursive(); 
        this.depthHotSpotFrame.remove();
        this.depthHotSpotFrame = null;
        // The mesh belonged to the removed frame, so the handle is dropped so that a new mesh gets
        // built.
        this.depthHotSpotMesh = null;
      }
      if ( this.profileFrame != null )
      {
        this.profileFrame.clearRecursive(); 
        this.profileFrame.remove();
        this.profileFrame = null;
      }
      this.previewBase.remove();
      this.previewBase = null;
    }
  }

  /// <summary>
  /// Ends a depth drag only if one was started on the hot spot. It submits the mediator's pending
  /// operations, restores the interest area and filter saved by `startDragging`, clears the cursor
  /// text and re-highlights the arrow if the pointer still rests on the handle.
  /// </summary>
  public override void stopDragging(int currentX, int currentY)
  {
    if ( this.isDraggingDepthPoint == true )
    {
      this.isDraggingDepthPoint = false;
      ((DesignStateMediator)this.mediator).submitOps();
      this.mediator.setCurrentInterestArea(this.oldInterestArea);
      this.getViewer().setSelectionFilter(this.currentSelectionFilter);
      this.getViewer().getActiveCanvas().setCursorText("");
      this.highlightArrow(this.getContext().getRollover() is DepthDragPoint); 
    }
  }

  /// <summary>
  /// The rollover is refreshed at the press point first, so the check below sees what is actually
  /// under the cursor. A drag counts as a depth drag only when it starts on the `DepthDragPoint`
  /// hot spot.
  /// </summary>
  public override void startDragging(int currentX, int currentY)
  {
    this.getViewer().getRolloverHelper().rolloverLocation(currentX, currentY);

    Object rolloverObject = this.getContext().getRollover();
    if (rolloverObject is DepthDragPoint)
    {
      this.isDraggingDepthPoint = true;
      // Saves the filter separately from `lastSelectionFilter`, then narrows picking to the hot
      // spot alone for the duration of the drag.
      this.currentSelectionFilter = this.getViewer().getSelectionFilter();
      this.getViewer().setSelectionFilter(DEPTH_HOT_SPOT_PRIORITY);
      // Switching the interest area to `SET_EXTRUDE_DEPTH` is what enables the depth computation
      // in `updateDragLocation`; the previous area is restored in `stopDragging`.
      this.oldInterestArea = ((Mediator)this.mediator).getCurrentInterestArea();
      this.mediator.setCurrentInterestArea(ExtrudeSketchMediator.SET_EXTRUDE_DEPTH);
    }
  }

  public override void updateDragLocation(int currentX, int currentY)
  {
    this.updateRollover(currentX, currentY);
   
    PointUV pos = getPoint(currentX, currentY);

    // during motion from throughall to to-next, some rolls cause uv = nan
    if (java.lang.Double.isNaN(pos.u) || java.lang.Double.isNaN(pos.v) || 
        java.lang.Double.isInfinite(pos.u) || java.lang.Double.isInfinite(pos.v))
      return;

    // Depth is only recomputed while the depth setting is the current interest area, which
    // `startDragging` arranges for hot-spot drags.
    if (((Mediator)this.mediator).getCurrentInterestArea() == ExtrudeSketchMediator.SET_EXTRUDE_DEPTH)
    {
      IDesignSketch designSketch = ((SketchOperationMediator)this.mediator).getSketch();
      if (null != designSketch)
      {
        com.renvonix.geometry.PlaneXYZ plane = designSketch.getPlane();
        if (null != plane)
        {
          com.renvonix.geometry.TransformXYZ invertedDesignTransform = 
            getDesign().getTransform().invert();
          // `direction` is the unit extrude direction; it is flipped when the boundary condition
          // reports a negative depth, so that positive offsets along it grow the depth.
          com.renvonix.geometry.VectorXYZ direction = mediator.getBoundaryCondition().getDirection();
          direction = direction.normalize();
          bool isMidPlane = 
            mediator.getBoundaryCondition() is IMidPlaneCondition ? true : false;

          // dragging into body controlling into the body
          if (mediator.getBoundaryCondition().getIsDepthNegative())
            direction = direction.reverse();

          // The pick ray is moved into design space by the inverse design transform, to match the
          // sketch plane and dimension plane it is intersected with.
          RayXYZ ray = activeCanvas.getSelectionRay(currentX, currentY);
          AxisXYZ axis = new AxisXYZ(ray.start, ray.end);
          axis = invertedDesignTransform.transform(axis);

          // we need to stay in the load plane, so we make a plane
          // aligned with the sketch normal that passes through 
          // the sketch center (the intersection of begin and end) 
          PointXYZ origin = plane.mapUVtoXYZ(mediator.getSketchExtents().getCenter());

          // Try Dimension plane first.
          PlaneXYZ mouseMovePlane = mediator.getDimensionPlane();
          // Both vectors are unit length, so the dot product is the cosine of the angle between
          // the plane normal and the ray; a value under `DRAG_THRESHHOLD` means the ray runs
          // almost parallel to the plane and the intersection would be unstable.
          VectorXYZ mouseMovePlaneNormal = mouseMovePlane.normal.normalize();

          bool didOperation = true;
          if (java.lang.Math.abs(mouseMovePlaneNormal.dotProduct(axis.direction.normalize()))
            < ExtrudeSketchListener.DRAG_THRESHHOLD)
          {
            // Try a plane that contains the Dimension plane normal and goes through the origin.
            mouseMovePlaneNormal = direction.crossProduct(mouseMovePlaneNormal);
            // The fallback plane passes through the sketch centre with normal = direction ×
            // dimension-plane normal, so it contains the extrude direction. If the ray is also
            // nearly parallel to it, this mouse move is ignored.
            if (java.lang.Math.abs(mouseMovePlaneNormal.dotProduct(axis.direction.normalize()))
              > ExtrudeSketchListener.DRAG_THRESHHOLD)
            {
              // Yes this is ok, use this other plane as the mouse move plane.
              mouseMovePlane = new PlaneXYZ(origin, mouseMovePlaneNormal);
            }
            else
            {
              didOperation = false;
            }
          }

          if (didOperation == true)
          {
            PointXYZ position = mouseMovePlane.intersect(axis);
            VectorXYZ offset = new VectorXYZ(origin, position);
            // Projecting the origin-to-hit offset onto the unit direction gives a signed depth.
            // For example, a hit 3 units past the sketch centre along the direction gives depth 3.
            double depth = direction.dotProduct(offset);
            // A mid-plane extrude spans both sides of the sketch, so a drag offset of 3 gives a
            // total depth of 6.
            if (isMidPlane == true)
            {
              depth = depth * 2;
            }

            // When `isControlling()` is false, the depth snaps to multiples of the mediator's
            // increment relative to the current adjusted depth. When it is true, the raw depth is
            // set.
            if (this.isControlling() == false)
            {
              double depthIncrement = mediator.getDepthIncrement();
              // With a zero or negative increment, no depth is set at all when not controlling.
              if (depthIncrement > 0) 
              {
                double adjustedDepth = mediator.getAdjustedDepth();
                if ( isMidPlane )
                { 
                  adjustedDepth = adjustedDepth * 2;
                }
                // The comparison is made in the same doubled units used for a mid-plane depth.
                double portion = depth - adjustedDepth;
                // Moves smaller than one increment leave the depth unchanged. C# `%` keeps the
                // sign of the dividend, so the snap truncates toward the current depth. For
                // example, with adjusted 10 and increment 1, a depth of 13.7 gives portion 3.7,
                // which snaps to 3 and a depth of 13; a depth of 7.4 gives portion -2.6, which
                // snaps to -2 and a depth of 8.
                if (java.lang.Math.abs(portion) >= depthIncrement)
                { 
                  portion = portion - (portion % depthIncrement);
                  depth = adjustedDepth + portion;
                  ((ExtrudeSketchMediator)this.mediator).getBoundaryConditionMediator().setDepth(new java.lang.Double(depth));
                }
              }
            }
            else
            {
              ((ExtrudeSketchMediator)this.mediator).getBoundaryConditionMediator().setDepth(new java.lang.Double(depth));
            }
          }
        }
      }
    }
  }

  public override void updatePreview(FrameAdapter previewBaseFrame)
  {
    ExtrudeSketchListener owner = this;

    // While the mediator is updating an auto-commit rollover, the rollover object is cleared and
    // recomputed at the last click position stored by `executeClickCommand`.
    if (((DesignStateMediator)this.mediator).isUpdatingAutoCommitRollover())
    {
      this.getRolloverHelper().cleartRolloverObject();
      this.updateRollover(Utilities.doubleToInt(this.mediator.getClickPosition().x),
            Utilities.doubleToInt(this.mediator.getClickPosition().y));
    }

    // With neither commit nor push-pull possible, the full preview is removed. Only for
    // boundary-condition type 4 with a sketch and a direction producer is a bare preview rebuilt,
    // showing just a direction arrow at the sketch centre.
    if (!this.mediator.canCommit() && !this.mediator.canPushPull())
    {
      this.erasePreview(previewBaseFrame);

      if (this.mediator.getBoundaryConditionMediator().getConditionType() == 4)
      {
        IDesignSketch designSketch = this.mediator.getSketch();
        if (null != designSketch)
        {
          IVectorProducerXYZ dirProd = mediator.getBoundaryConditionMediator().getDirection();
          if (null != dirProd)
          {
            com.renvonix.geometry.VectorXYZ depthDirection = dirProd.getVector();
            // A reversed operation points the arrow the opposite way from the producer's vector.
            if (mediator.isReversed())
            {
              depthDirection = depthDirection.negate();
            }

            this.initPreview(previewBaseFrame);
            // No hot spot is shown in this state, so its visuals and mesh handle are dropped right
            // after `initPreview` may have built them.
            this.depthHotSpotFrame.removeAllVisuals();
            this.depthHotSpotMesh = null;

            com.renvonix.geometry.PlaneXYZ plane = designSketch.getPlane();
            com.renvonix.geometry.ExtentUV extentUV = this.mediator.getSketchExtents();
            com.renvonix.geometry.PointUV center = extentUV.getCenter();
            com.renvonix.geometry.TransformXYZ sketchPlaneTransform = this.mediator.getSketchPlane().asTransform();
            this.addArrowFrame(this.profileFrame, sketchPlaneTransform, center, depthDirection);

          }
        }
      }
    }
    else
    {
      // The "Reorient on Extrude" option counts as set only when its stored value equals
      // `Boolean.TRUE`; any other value, including a missing one, leaves it off.
      Profile userProfile = ClientContext.getSingleton().getUserProfile();
      Profile designProfile = (Profile) (userProfile.getValue(IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY));
      bool reorient = java.lang.Boolean.TRUE.Equals(designProfile.getValue("Reorient on Extrude"));

      // `getSketch()` must be non-null here, since `Equals` is called on it. A different sketch
      // from the last previewed one erases the old preview and requests a one-time view
      // reorientation.
      IDesignSketch profile = this.mediator.getSketch();
      if (!profile.Equals(this.previewSketch))
      {
        this.erasePreview(previewBaseFrame);
        this.previewSketch = profile;
        this.orientSketch = true;
      }

      com.renvonix.geometry.PlaneXYZ plane = this.previewSketch.getPlane();
      // `orientSketch` stays true until a reorientation actually happens, so a reorientation
      // skipped because an operation was pending is retried on a later update.
      if (this.orientSketch == true)
      {
        if (reorient == true)
        {
          // Only do this if nothing else is pending.
          if (((OperationMediator)this.mediator).getCurrentOperation() == null || this.mediator.isUpdatedWithCurrentOperation())
          {
            com.renvonix.geometry.ExtentXYZ designExtentXYZ = this.getViewer().getDesignSceneBuilder().getDesignExtents();
            com.renvonix.geometry.ExtentXYZ previewExtentXYZ = this.getPreviewExtents();
            // Zooms to the union of the design and preview extents, or to the preview extents
            // alone when the design has none.
            com.renvonix.geometry.ExtentXYZ focusExtentXYZ = designExtentXYZ != null ? designExtentXYZ.add(previewExtentXYZ) : previewExtentXYZ;

            // The view rotation is the inverse of the sketch plane transform combined with the
            // isometric transform.
            this.getViewer().setViewRotationAndZoomToExtent(plane.asTransform().invert().multiply(
                TransformXYZ.ISOMETRIC_TRANSFORM), focusExtentXYZ);
            this.orientSketch = false;
          }
        }
      }
      // `initPreview` must run before `updateProfile`, which uses the profile, arrow, hot-spot and
      // dimension-set frames it creates.
      this.initPreview(previewBaseFrame);
      com.renvonix.geometry.PlaneXYZ dimensionPlane = mediator.getDimensionPlane();
      com.renvonix.geometry.TransformXYZ dimensionToUserTransform = TransformXYZ.newConcatenation(
                                                      new com.renvonix.geometry.TransformXYZ[] {
                                                        dimensionPlane.asTransform(),
                                                        getDesign().getTransform()
                                                      });
      ((DesignSceneBuilder)this.getSceneBuilderForCanvas(this.getPreviewCanvas())).updateZoom();
      this.updateProfile();

      this.getViewer().update();
    }
  }

  /// <summary>
  /// Applies the highlight to both the arrow frame and the hot-spot frame.
  /// </summary>
  public void highlightArrow(bool highlight)
  {
    this.highlightArrow(this.arrowFrame, this.depthHotSpotFrame, highlight);
  }

  /// <summary>
  /// Rebuilds the profile and arrow contents from current mediator state each time and updates the
  /// three dimension frames. It assumes `initPreview` has already created the frames it writes
  /// into.
  /// </summary>
  private void updateProfile()
  {
    ExtrudeSketchListener owner = this;
    this.profileFrame.clearRecursive();
    this.arrowFrame.clearRecursive();

    FrameAdapter profileChildFrame = this.profileFrame.newChild();

    // add profile wire mesh
    bool isProfilePresent = true;
    // A null figure, or an empty composite figure, counts as no profile: the hot spot is cleared,
    // no wire meshes are drawn, and the depth dimension is removed below.
    FigureUV profileFigure = this.mediator.getProfileFigure();
    if (profileFigure is CompositeFigureUV)
    { 
      if (((CompositeFigureUV)profileFigure).isFigureEmpty() == true)
      {
        isProfilePresent = false;
      }
    }
    else if (profileFigure == null)
    {
      isProfilePresent = false;
    }

    if ((isProfilePresent == false) ) 
    {
      this.depthHotSpotFrame.removeAllVisuals();
      this.depthHotSpotMesh = null;
    }
    else
    {
      // The profile wire mesh sits in the profile plane, then is carried by the design transform;
      // the sketch mesh below does the same with the sketch plane.
      profileChildFrame.newWireMesh(mediator.getProfileFigure());

      // transform the profile
      com.renvonix.geometry.TransformXYZ profileTransform = 
        TransformXYZ.newConcatenation(new com.renvonix.geometry.TransformXYZ[] {
                                        mediator.getProfilePlane().asTransform(),
                                        getDesign().getTransform()
                                      });
      profileChildFrame.setTransform(profileTransform);

      // add sketch wire mesh
      FrameAdapter sketchChildFrame = this.profileFrame.newChild();

      // The sketch mesh gets colour-scheme entry 8 only while the sketch is being selected and the
      // condition is neither mid-plane nor through-all; otherwise it keeps the frame's default
      // colour.
      if (this.mediator.getCurrentInterestArea() == SketchOperationMediator.SELECT_SKETCH)
      {      
        if ( 
              ( !(this.mediator.getBoundaryCondition() is IMidPlaneCondition) ) && 
              ( !(this.mediator.getBoundaryCondition() is IThroughAllEndCondition) ) 
           )
        {
          sketchChildFrame.setColor(this.getViewer().getSceneBuilder().getColorScheme().getColor(8));
        }
      }
      sketchChildFrame.newWireMesh(this.mediator.getSketchFigure());

      // transform the sketch
      com.renvonix.geometry.TransformXYZ sketchTransform = 
        TransformXYZ.newConcatenation(new com.renvonix.geometry.TransformXYZ[] {
                                        mediator.getSketchPlane().asTransform(),
                                        getDesign().getTransform()
                                      });
      sketchChildFrame.setTransform(sketchTransform);

      // get sketch extents and sketch plane transform
      ExtentUV extentUV = this.mediator.getSketchExtents();
      PointUV center = extentUV.getCenter();
      TransformXYZ sketchPlaneTransform = this.mediator.getSketchPlane().asTransform();

      // draw arrow for next if necessary
      if (this.mediator.getBoundaryCondition() is IToNextEndCondition)
      {
        // A to-next condition gets a direction arrow at the sketch centre in place of a depth
        // handle.
        this.addArrowFrame(this.profileFrame, sketchPlaneTransform, center, this.mediator.getBoundaryCondition().getDirection());
      }

      TransformXYZ arrowInSketchPlaneTransform = TransformXYZ.newTranslation(center.u, center.v, 0);

      // add drag point, if necessary
      double depth = this.mediator.getAdjustedDepth();
      // Only condition types 1 and 0 get a draggable depth hot spot; every other type has its
      // handle visuals removed.
      int bounderyConditionType = this.mediator.getBoundaryConditionMediator().getConditionType();
      if (  ( bounderyConditionType == 1 )
         || ( bounderyConditionType == 0 ) )
      {
        // The mesh is rebuilt only if an earlier step cleared it, so repeated updates reuse one
        // billboard mesh.
        if (this.depthHotSpotMesh== null)
        {
          this.depthHotSpotMesh = this.depthHotSpotFrame.newPreloadedBillboardMesh(
              18,
                  0x4, 
                  0x4);
        }
        VectorXYZ arrowShift = this.mediator.getBoundaryCondition().getDirection();
        arrowShift = arrowShift.normalize();
        // The shift uses the absolute depth along the unit direction, so the handle always lies on
        // the direction side. For example, a depth of -5 with direction (0, 0, 2) gives a shift of
        // (0, 0, 5).
        arrowShift = arrowShift.scale(java.lang.Math.abs(depth));
        TransformXYZ arrowShiftTransform = TransformXYZ.newTranslation(arrowShift.x, arrowShift.y, arrowShift.z);
        TransformXYZ userTransform =getDesign().getTransform();
        TransformXYZ depthTransform = 
        TransformXYZ.newConcatenation(new com.renvonix.geometry.TransformXYZ[] {
                                        arrowInSketchPlaneTransform, 
                                        sketchPlaneTransform,
                                        arrowShiftTransform, 
                                        userTransform
                                      });
        // The handle sits at the sketch centre in sketch coordinates, is mapped by the sketch
        // plane, pushed by the depth shift and finally carried by the design transform.
        this.depthHotSpotFrame.setTransform(depthTransform);
        // The arrow points are computed below in sketch-plane-mapped coordinates, so this frame
        // only needs the design transform.
        this.arrowFrame.setTransform(getDesign().getTransform());

        // add the arrow point and arrow
        PointXYZ arrowPoint = new PointXYZ(center.u, center.v, 0);
        arrowPoint = sketchPlaneTransform.transform(arrowPoint);
        // The arrow runs between the shifted tip and the sketch centre, so its length tracks the
        // current depth.
        PointXYZ arrowVert = arrowPoint.add(arrowShift.asPoint());
        this.addArrow(this.arrowFrame, arrowVert, arrowPoint, this.mediator.getBoundaryCondition().getDirection());

        // Keeps the highlight on while a drag is under way, since the contents were just rebuilt.
        highlightArrow(this.isDraggingDepthPoint);
      }
      else
      {
        // remove the depth handle and any visuals
        this.depthHotSpotFrame.removeAllVisuals();
        this.depthHotSpotMesh = null;
      }
    }

    // add the new dimension
    this.depthDimensionFrame = owner.updateDimensionFrame(this.depthDimensionFrame, 
            ((isProfilePresent == false) ? null : this.mediator.getDepthDimension()));
    // Each dimension frame is replaced by the result, because `updateDimensionFrame` may remove,
    // swap or create the frame it was given.
    this.draftDimensionFrame = owner.updateDimensionFrame(this.draftDimensionFrame, this.mediator.getDraftDimension());
    this.thinDimensionFrame = owner.updateDimensionFrame(this.thinDimensionFrame, this.mediator.getThinDimension());
  }

  /// <summary>
  /// Adds a child frame holding a solid arrow mesh whose size follows the canvas's visible span.
  /// For example, a span of 120 gives an arrow length of 2, a scale of (1, 2, 1) and an offset of
  /// 14 along the direction from the sketch centre.
  /// </summary>
  private FrameAdapter addArrowFrame(FrameAdapter parentFrame, TransformXYZ sketchPlaneTransform,
    PointUV sketchCenterPointUV, VectorXYZ direction)
  {
    double visibleSpan = this.activeCanvas.getVisibleSpan(); 
    double arrowLength = visibleSpan / 60.0d;
    TransformXYZ arrowScaleTransform = TransformXYZ.newScale(
                      arrowLength * 0.5, 
                      arrowLength, 
                      arrowLength * 0.5);

    // arrow is 'standard' orientaion without rotation. The arrow is drawn along the implied axis.
    VectorXYZ localDirection = direction.normalize();
    VectorXYZ standardDirection = new VectorXYZ(0d, -1.0d, 0d);

    TransformXYZ orientTransform;
    // Parallel directions need special handling because the cross product below would be zero. An
    // equal direction needs no rotation; the opposite one is rotated 180 degrees about Z, which
    // maps (0, -1, 0) to (0, 1, 0).
    if (localDirection.isParallel(standardDirection))
    { 
      if (localDirection.Equals(standardDirection))
      {
        // identity, no rotation
        orientTransform = TransformXYZ.IDENTITY_TRANSFORM;
      }
      else
      {
        // 180 rotation
        AngleUV angle = AngleUV.fromDegrees(180.0d);
        orientTransform = TransformXYZ.newRotationAboutAxis(angle, AxisXYZ.AXIS_Z);
      }
    }
    else
    {
      // For any other direction, the arrow is rotated about the axis perpendicular to both
      // vectors, by the angle between them.
      VectorXYZ rotationAxisDirection = standardDirection.crossProduct(localDirection);
      AxisXYZ rotationAxis = new AxisXYZ(new PointXYZ(0d, 0d, 0d), rotationAxisDirection.asPoint());
      AngleUV angle = standardDirection.findAngle(localDirection);
  
      orientTransform = TransformXYZ.newRotationAboutAxis(angle, rotationAxis);
    }

    // Offsets the arrow 7 arrow lengths along the direction, so it stands clear of the sketch
    // centre.
    VectorXYZ translationVector = localDirection.scale(7d * arrowLength);
    TransformXYZ localTranslationTransform = TransformXYZ.newTranslation(translationVector);

    // do sketch transform
    PointXYZ sketchCenter = new PointXYZ(sketchCenterPointUV.u, sketchCenterPointUV.v, 0d);
    sketchCenter = sketchPlaneTransform.transform(sketchCenter);
    TransformXYZ sketchToUserSpaceTransform = TransformXYZ.newTranslation(sketchCenter);

    FrameAdapter arrowShaftFrame = parentFrame.newChild();
    OwnedPointHolderXYZ arrowLocation = new OwnedPointHolderXYZ();
    arrowLocation.setPoint(new PointXYZ(0d, 0d, 0d));
    // The arrow geometry is defined at the origin with unit size; all placement comes from the
    // frame transform.
    ArrowXYZ arrow = new ArrowXYZ(arrowLocation, new VectorXYZ(0d, 0d, 1d), 1d, 0d, 0d, 0d, 0d);
    arrowShaftFrame.newSolidMesh(arrow);

    TransformXYZ scaleToOrientToLocalToSketchToUserTransform = TransformXYZ.newConcatenation(
                                    new com.renvonix.geometry.TransformXYZ[] {
                                      arrowScaleTransform,
                                      orientTransform,
                                      localTranslationTransform,
                                      sketchToUserSpaceTransform,    
                                      getDesign().getTransform()
                                    });

    arrowShaftFrame.setTransform(scaleToOrientToLocalToSketchToUserTransform);

    return arrowShaftFrame;
  }
  /// <summary>
  /// A null dimension removes any existing frame and returns null. Otherwise the canvas frame
  /// already bound to the dimension object is reused. A different frame held by the caller is
  /// discarded, and a new frame is created under `dimensionSetFrame` only when the canvas has none,
  /// which requires `initPreview` to have run.
  /// </summary>
  private FrameAdapter updateDimensionFrame(FrameAdapter dimensionFrame, DimensionXYZ dimension)
  {
    if( dimension == null)
    {
      if ( dimensionFrame != null )
      {
        dimensionFrame.clearRecursive();
        dimensionFrame.remove();
        dimensionFrame = null ;
      }
    }
    else
    {
      FrameAdapter localFrame = dimensionFrame;
      dimensionFrame = this.getPreviewCanvas().findFrameForObject(dimension.getDimension());
      if ( dimensionFrame != localFrame )
      {
        if ( localFrame != null )
        {
          localFrame.clearRecursive(); 
          localFrame.remove();
          localFrame = null;
        }
      }
      if (dimensionFrame == null)
      {
        dimensionFrame = this.getPreviewCanvas().newFrameForObject(dimension.getDimension());
        this.dimensionSetFrame.addChild(dimensionFrame);
      }

      FrameAdapter dimFrame = dimensionFrame;
      com.renvonix.geometry.TransformXYZ transformXYZ 
        = TransformXYZ.newConcatenation(new com.renvonix.geometry.TransformXYZ[] {
                 dimension.getPlane().asTransform(),
                                        getDesign().getTransform()
                                      });
      // Every call re-places the frame, refreshes its arrow scale from the scene builder and
      // updates it from its source, so an existing frame follows dimension changes.
      dimFrame.setTransform(transformXYZ);

      ((DecalDimensionFrameAdapter)dimensionFrame).setArrowScaleFactor(
          this.getSceneBuilderForCanvas(this.getPreviewCanvas()).getDimensionArrowScale());
      dimensionFrame.updateSource();
    }
    // Callers must store the returned frame, which may differ from the one passed in.
    return dimensionFrame;
  } 

  public static readonly InterestArea PICK_OBJECTS;
  /// <summary>
  /// Rollover status returned while the hot spot is under the cursor; `STATUS_NULL` is used
  /// otherwise.
  /// </summary>
  private readonly RolloverStatus STATUS_HOTSPOT = new RolloverStatus(LString.getLocalizedString("PUSH_PULL_SELECTION_HOTSPOT"), LString.getLocalizedString("PUSH_PULL_SELECTION_HOTSPOT_S"));
  private readonly RolloverStatus STATUS_NULL = new RolloverStatus("", "");
  /// <summary>
  /// Interest area saved at drag start and restored at drag end.
  /// </summary>
  private InterestArea oldInterestArea = Mediator.UNSPECIFIED;
  private IDesignSketch previewSketch;
  private ExtrudeSketchMediator mediator;
  private GeometryCanvas activeCanvas;
  /// <summary>
  /// Filter saved at activation and restored at deactivation; `currentSelectionFilter` is the
  /// separate copy saved for the length of one depth drag.
  /// </summary>
  private int lastSelectionFilter;
  private int currentSelectionFilter;
  private FrameAdapter previewBase;
  private FrameAdapter profileFrame;
  private FrameAdapter dimensionSetFrame;
  private FrameAdapter depthDimensionFrame = null;
  private FrameAdapter draftDimensionFrame = null;
  private FrameAdapter thinDimensionFrame = null;
  private FrameAdapter arrowFrame;
  private FrameAdapter depthHotSpotFrame = null;
  private MeshAdapter depthHotSpotMesh = null;
  private bool isDraggingDepthPoint = false;
  private bool orientSketch;
  private bool isPreviewing;
  private FactorySponsor depthPointFrameSponsor;
  public DepthDragPoint depthDragPoint;
  /// <summary>
  /// Shared by all instances; ties the `DepthDragPoint` type to the move cursor for rollover.
  /// </summary>
  private static readonly CursorSponsor depthPointSponsor = new CursorSponsor(java.lang.Class.FromType(typeof(DepthDragPoint)), "MOVE_CURSOR");
  /// <summary>
  /// Used both as the selection-filter value OR-ed in during activation and set alone during drags,
  /// and as the hot-spot frame's default mesh ID.
  /// </summary>
  private const int DEPTH_HOT_SPOT_PRIORITY = 16777216;
  /// <summary>
  /// Compared with the absolute cosine between the pick ray and a candidate drag plane's normal.
  /// </summary>
  private const double DRAG_THRESHHOLD = 0.0872D; // ~ 5 degrees
}
}
