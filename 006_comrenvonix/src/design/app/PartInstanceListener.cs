/*
 * Handles mouse and SpaceBall input in a design viewer so the user can move, rotate or Ctrl-copy
 * part instances of an assembly, and can also drag annotations and the collaboration participant
 * arrow. startDragging calls setupDragging, which decides what is being dragged and fills the drag
 * members, and it also takes a session snapshot. Each updateDragLocation call is then sent to the
 * annotation preview, rotateAssemblyMember, moveAssemblyMember or rotateArrow. stopDragging
 * commits the result: it regenerates or restores the suspended constraints, commits Ctrl-copies,
 * records the snapshot pair and drops the annotation or arrow. Fields such as lastPartLocation,
 * rotationAxis, rotationAngle, hasStartedDragging, moved, needsRegeneration and
 * restoreInternalConstraints carry state between these calls. setDragMembers, setDragInstance,
 * startDragging and stopDragging reset them. When the DirectionChooser triad is visible, it limits
 * moves to its axis or turns rotations about it.
 */
using com.ms.wfc.ui;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.collaboration.ui;
using com.renvonix.design.client;
using com.renvonix.design.ui;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.ms.wfc.core;
using com.ms.wfc.app;
using com.renvonix.design.server;
using com.renvonix.constraint;
using com.renvonix.collaboration;
using com.fenvovio.jgl;

namespace com.renvonix.design.app
{
 /// <summary>
 /// Several virtual members (doNotChangeSelectionWhileDragging, ctrlDragEnabled, isPartDragging,
 /// showRotationArrowsInTriad, transformMemberUsingSpaceBall) return fixed defaults, and subclasses
 /// can override them to change how dragging behaves.
 /// </summary>
 public  abstract class PartInstanceListener : DesignListener
 {
  /// <summary>
  /// The three drag cursors are loaded once, when the class is initialised, from localized images;
  /// getDragCursor chooses among them.
  /// </summary>
  public static readonly Cursor MOVE_DESIGN_CURSOR = (Cursor) com.renvonix.executive.locale.LImage.getLocalizedImage("MOVE_CURSOR");
  public static readonly Cursor ROTATE_DESIGN_CURSOR = (Cursor) com.renvonix.executive.locale.LImage.getLocalizedImage("ROTATE_CURSOR");
  public static readonly Cursor DUPLICATE_DESIGN_CURSOR = (Cursor) com.renvonix.executive.locale.LImage.getLocalizedImage("INSERTDESIGN_CURSOR");
  /// <summary>
  /// Passed to the session transform calls to mark the kind of transform: rotateAssemblyMember uses
  /// TRANSFORM_ROTATION, while moves and SpaceBall input use TRANSFORM_GENERAL.
  /// </summary>
  private const int TRANSFORM_ROTATION=0;

  private const int TRANSFORM_GENERAL=1;
  private const int NO_LEADER=-1;
  private const int DRAG_DELAY_TIME=1;
  /// <summary>
  /// Public so the nested selection observer can forward selections to the triad; the constructor
  /// builds it last.
  /// </summary>
  public  DirectionChooser directionChooser;

  /// <summary>
  /// Set only by a click the triad did not consume; the selection observer compares it with the
  /// cursor so that only a selection made by a click at the current spot reaches the triad.
  /// </summary>
  public  Point lastClickPoint;

  private  ParticipantArrow dragArrow;
  private DecalAnnotationFrameAdapter annotationFrame;

  /// <summary>
  /// Design members moved by the current drag; the front member is the reference for the drag
  /// point. It is created in the constructor and swapped by replaceDragMembers.
  /// </summary>
  private Sequence dragMembersList;
  /// <summary>
  /// First instance accepted by setDragMembers or setDragInstance; updateDragLocation sends a move
  /// to the part paths only while this is non-null.
  /// </summary>
  private PartInstance dragInstance;
  private ExtentXYZ membersListExtent;
  /// <summary>
  /// dragHolder marks an annotation drag in progress; dragAnnotation is a copy edited for the
  /// preview, and the real annotation is moved only when stopDragging calls moveAnnotation.
  /// </summary>
  private IAnnotationHolder dragHolder;
  private Annotation dragAnnotation;
  private Point startDragPoint;
  /// <summary>
  /// Index of the leader whose end point was grabbed, or -1 when the whole annotation is dragged;
  /// startDragPoint is read only in the -1 case.
  /// </summary>
  private int dragPointIndex;
  /// <summary>
  /// Taken in onActivate; cancelDragging and stopDragging remove annotationFrame from it, so it
  /// must be set before either runs.
  /// </summary>
  private FrameAdapter scenePreviewFrame;

  /// <summary>
  /// Radians of rotation per unit of drag length in centroid rotation; a drag 2.5 units long gives
  /// 0.5 rad.
  /// </summary>
  public const double ROTATION_MULTIPLE=0.2;
  private TransformXYZ originalTransform;
  /// <summary>
  /// Screen point of the last applied move. A null value means the next move is the first of the
  /// drag, which sets origin and suspends internal constraints.
  /// </summary>
  private Point lastPartLocation;
  private PointXYZ lastRayDragLocation;
  private bool moveStarted;
  /// <summary>
  /// onTimer compares lastTimerX/Y with oldX/oldY and moves only when they differ; both pairs are
  /// cleared when Ctrl is released or a drag stops.
  /// </summary>
  private int lastTimerX;

  private int lastTimerY;
  private int oldX;
  private int oldY;
  /// <summary>
  /// The handler is bound to onTimer by name. startControlling registers it; stopControlling,
  /// stopDragging and terminate remove it.
  /// </summary>
  private Timer moveTimer;
  private EventHandler timerHandler;
  /// <summary>
  /// Viewer selection filter saved when Ctrl is pressed so it can be restored later; 0 means
  /// nothing is waiting to be restored.
  /// </summary>
  private int currentSelectionFilter;
  /// <summary>
  /// rotationAxis is in the current design's scene frame, and transformedRotationAxis is the same
  /// axis mapped through getModifiedTransform for inter-design transforms. rotationAngle builds up
  /// across steps when transforms are relative to the original.
  /// </summary>
  private AxisXYZ transformedRotationAxis;
  private AxisXYZ rotationAxis;
  private AngleUV rotationAngle;
  /// <summary>
  /// Computed by updateTransformRelativeToOriginal and read only through
  /// getIfTransformRelativeToOriginal, which can still turn it off.
  /// </summary>
  private bool transformRelativeToOriginal;
  /// <summary>
  /// Reference figure collinear with the triad rotation axis; it is passed to the session with
  /// rotation transforms.
  /// </summary>
  private IReferenceFigureXYZ selectedFigure;
  private SelectionObserver localSelectionObserver;
  private InsertDesignHelper insertHelper;
  /// <summary>
  /// Half-width in pixels of the dead zone around the drag start; setNoDragRadius changes it and
  /// the constructor sets it to 5.
  /// </summary>
  private int NO_DRAG_RADIUS;
  /// <summary>
  /// Becomes true once the cursor leaves the dead zone and stays true until the next startDragging,
  /// so later moves skip the dead-zone test.
  /// </summary>
  private bool hasStartedDragging;
  private PointXYZ dragPoint;
  private bool isRotatingView;
  /// <summary>
  /// Set when a drop may have regenerated bodies; it makes the next updateMoveLocation skip its
  /// work once.
  /// </summary>
  private bool bodiesRegenerated;
  /// <summary>
  /// True once any transform has been applied during the drag; recordChangeItemForDrag records undo
  /// only when this is set.
  /// </summary>
  private bool moved;
  private Sequence snapshotBeforeDrag;
  /// <summary>
  /// needsRegeneration comes from the session's regenerate flag, and restoreInternalConstraints
  /// from suspendInternalConstraints. stopDragging acts on both and then clears them.
  /// </summary>
  private bool needsRegeneration;
  private bool restoreInternalConstraints;

  /// <summary>
  /// The DirectionChooser is built last, with a reference to this listener and the value of the
  /// virtual showRotationArrowsInTriad.
  /// </summary>
  public PartInstanceListener(DesignSceneViewer viewer, string actionTextResourceID) : base(viewer, actionTextResourceID)
  {
   this.membersListExtent=ExtentXYZ.EMPTY_XYZ;
   this.dragPointIndex=(-1);
   this.lastRayDragLocation=(null);
   this.moveTimer=new Timer();
   this.timerHandler=new EventHandler(this,"onTimer");
   this.NO_DRAG_RADIUS=5;
   this.hasStartedDragging=(false);
   this.dragPoint=(null);
   this.isRotatingView=(false);
   this.bodiesRegenerated=(false);
   this.moved=(false);
   this.snapshotBeforeDrag=(null);
   this.needsRegeneration=(false);
   this.restoreInternalConstraints=(false);
   this.directionChooser=(null);
   this.lastClickPoint=(null);
   this.localSelectionObserver=new SelectionObserver_ANONYMOUS(this);
   this.dragMembersList=new Array();
   this.insertHelper=new InsertDesignHelper(this);
   this.directionChooser=new DirectionChooser(this,this.showRotationArrowsInTriad());
  }
  /// <summary>
  /// Null until a drag is set up; recordChangeItemForDrag compares it with the state at the drop.
  /// </summary>
  virtual public Sequence getSnapshotBeforeDrag()
  {
   Sequence r_Sequence;
   r_Sequence=this.snapshotBeforeDrag;
   return r_Sequence;
  }

  virtual public void  hideTriad()
  {
   this.directionChooser.clearTriad();
  }

  /// <summary>
  /// Unhooks the timer handler and disposes the timer; it is meant for when the listener is
  /// discarded.
  /// </summary>
  virtual public void  terminate()
  {
   (/*static_cast*/this.moveTimer).removeOnTimer(this.timerHandler);
   (/*static_cast*/this.moveTimer).dispose();
  }

  /// <summary>
  /// Hook for setupDragging. With the default false, dragging an unselected rollover object clears
  /// the current selection first.
  /// </summary>
  virtual public bool  doNotChangeSelectionWhileDragging()
  {
   bool r_boolean;
   r_boolean=false;
   return r_boolean;
  }

  virtual public void  setNoDragRadius(int newRadius)
  {
   this.NO_DRAG_RADIUS=newRadius;
  }

  /*final*/public virtual bool  canStartDragging(int currentX, int currentY)
  {
   Point start;
   bool r_boolean;
   start=this.getDragStartLocation();
   if (System.Math.Abs(currentX-start.x)>this.NO_DRAG_RADIUS||System.Math.Abs(currentY-start.y)>this.NO_DRAG_RADIUS) {
    r_boolean=true;
   } else {
    r_boolean=false;
   }
   return r_boolean;
  }

  /*final*/public override void  cancelDragging()
  {
   if (!this.dragMembersList.isEmpty()) {
    this.setDragMembers(null);
   }
   if (this.dragHolder!=null) {
    this.dragHolder=null;
   }
   if (this.dragArrow!=null) {
    this.dragArrow=null;
   }
   this.scenePreviewFrame.removeChild(this.annotationFrame);
  }

  /*final*/public override void  executeClickCommand(int currentX, int currentY)
  {
   if (this.mayDisplayTriad()&&this.directionChooser.processClick(currentX, currentY)) {
   } else {
    this.lastClickPoint=new Point(currentX, currentY);
    base.executeClickCommand(currentX, currentY);
   }
  }

  /*final*/public override void  executeDoubleClickCommand(int currentX, int currentY)
  {
   DesignContext context;
   context=this.getContext();
   // Editing needs a browser that allows it, and when collaborating the baton as well.
   if (/*javacast*/this.getViewer().getBrowser().canEdit()&&(!(/*javacast*/(EngineeringContext)context).isCollaborating()||(/*javacast*/(EngineeringContext)context).isBatonHolder())) {
    (/*javacast*/(EngineeringContext)context).editObject((/*javacast*/(EngineeringContext)context).getRollover(),true);
   }
  }

  /*protected,final*/public virtual PartInstance getDragInstance()
  {
   PartInstance r_PartInstance;
   r_PartInstance=this.dragInstance;
   return r_PartInstance;
  }

  /*protected,final*/public virtual AxisXYZ getSelectedTriadAxis()
  {
   AxisXYZ r_AxisXYZ;
   if (this.directionChooser.isMoveActivated()||this.directionChooser.isRotateActivated()) {
    r_AxisXYZ=new AxisXYZ(this.directionChooser.getOrigin(),this.directionChooser.getDirectionVector());
   } else {
    r_AxisXYZ=null;
   }
   return r_AxisXYZ;
  }

  /*protected,final*/public virtual PointXYZ getDragPoint()
  {
   PointXYZ r_PointXYZ;
   r_PointXYZ=this.dragPoint;
   return r_PointXYZ;
  }

  /*protected,final*/public virtual PointXYZ findDragPoint(IDesignMember targetMember)
  {
   ISolidBody designBody;
   PointXYZ pickedPoint;
   PointXYZ r_PointXYZ;
   pickedPoint=/*javacast*//*javacast*/this.getViewer().getDesignSceneBuilder().getLastPickedPoint();
   if (pickedPoint==null) {
    designBody=targetMember.getSolidBody();
    if (designBody!=null) {
     pickedPoint=designBody.getExtents().getCentroid();
    } else {
     pickedPoint=new PointXYZ(0,0,0);
    }
   } else {
    pickedPoint=targetMember.getTransform().invert().transform(pickedPoint);
   }
   r_PointXYZ=pickedPoint;
   return r_PointXYZ;
  }

  /*protected,final*/public virtual bool moveAssemblyMember(int currentX, int currentY)
  {
   bool origin;
   bool constraintsOn;
   DesignContext context;
   bool isCollaborating;
   bool relativeToOriginal;
   bool interDesignTransform;
   GeometryCanvas canvas;
   Rectangle clientRect;
   IDesignMember referenceMember;
   PointXYZ adjustedDragPoint;
   RayXYZ draggingTracker;
   PlaneXYZ vectorPerppendicularToViewandThroughDragPoint;
   PointXYZ currentRayVector;
   PointXYZ originalRayVector;
   VectorXYZ deltaVector;
   VectorXYZ directionOfTravel;
   RayXYZ rayFromEye;
   VectorXYZ directionOfTravelForTransformation;
   TransformXYZ m;
   TransformXYZ totalRelativeToInvertedTransform;
   bool[] regenerate;
   origin=true;
   constraintsOn=false;
   if (this.dragMembersList.isEmpty()) {
    return moved;
   } else {
    origin=false;
    constraintsOn = false;

    context=this.getContext();
    isCollaborating=(/*javacast*/(EngineeringContext)context).isCollaborating();
    relativeToOriginal=this.getIfTransformRelativeToOriginal();
    // Negating isRoot: the delta must be mapped into the edited design's frame when that design is
    // not the root, and also when it is a dedicated assembly.
    interDesignTransform=context.getCurrentDesign().isRoot()^true;
    if (context.getCurrentDesign().isDedicatedAssembly()==true) {
     interDesignTransform = true;
    }
    if (!isCollaborating||(/*javacast*/(EngineeringContext)context).isBatonHolder()) {
     canvas=this.getActiveCanvas();
     clientRect=(/*javacast*/(Control)canvas).getClientRect();
     // Drags outside the canvas client area are ignored.
     if (!clientRect.contains(currentX,currentY)) {
      return moved;
     }
     if (!this.hasStartedDragging && !this.canStartDragging(currentX, currentY)) {
      return false;
     }
     this.hasStartedDragging =  true;
     // The first move after a reset starts from the base class's last location and sets origin,
     // which makes the session call suspend internal constraints.
     if (this.lastPartLocation==null) {
      this.lastPartLocation=this.getLastLocation();
      origin = true;
     }
     if (currentX!=this.lastPartLocation.x||currentY!=this.lastPartLocation.y) {

      referenceMember=(IDesignMember)this.dragMembersList.front();
      adjustedDragPoint=referenceMember.getTransform().transform(this.dragPoint);
      draggingTracker=canvas.getSelectionRay(lastPartLocation.x,lastPartLocation.y);
      // Both the previous and the current cursor rays are cut by the plane through the drag point
      // that faces the eye. If the hits are (0,0,0) and (2,1,0), the delta is (2,1,0).
      vectorPerppendicularToViewandThroughDragPoint=new PlaneXYZ(adjustedDragPoint,draggingTracker.getVector().reverse());
      currentRayVector=vectorPerppendicularToViewandThroughDragPoint.getRayIntersectXYZ(canvas.getSelectionRay(currentX,currentY));
      originalRayVector=vectorPerppendicularToViewandThroughDragPoint.getRayIntersectXYZ(draggingTracker);
      deltaVector=new VectorXYZ(originalRayVector,currentRayVector);
      // In triad move mode the delta is projected onto the axis, so (2,1,0) on axis (1,0,0)
      // becomes (2,0,0), and constraints stay off. A free drag runs with constraints on.
      if (this.directionChooser.isMoveActivated()) {
       directionOfTravel=this.directionChooser.getDirectionVector().normalize();
       deltaVector=directionOfTravel.scale(deltaVector.dotProduct(directionOfTravel));
      } else {
       constraintsOn = true;
      }
      rayFromEye=canvas.getSelectionRay(currentX,currentY);
      directionOfTravelForTransformation=rayFromEye.getVector();
      if (interDesignTransform) {
       totalRelativeToInvertedTransform = getModifiedTransform(context.getCurrentDesign());
       deltaVector=totalRelativeToInvertedTransform.transform(deltaVector);
       currentRayVector=totalRelativeToInvertedTransform.transform(currentRayVector);
       directionOfTravelForTransformation=totalRelativeToInvertedTransform.transform(directionOfTravelForTransformation);
      }

      m=TransformXYZ.newTranslation(deltaVector);
      // With Ctrl held, the copies being inserted are previewed at the offset and the members
      // themselves are not moved.
      if (this.isControlling()) {
       this.insertHelper.updatePreview(m, true, false);
      } else {
       if (origin) {
        restoreInternalConstraints= getSession().suspendInternalConstraints();
       }

       // One-element array used as an out parameter, so the session can report whether
       // regeneration is needed at the drop.
       regenerate = new bool[1];
       // The flag is combined with OR, so once any step moves something it stays true for the rest
       // of the drag.
       this.moved|= getSession().transformMembersWithoutRecording(this.dragMembersList,constraintsOn,m,currentRayVector,directionOfTravelForTransformation.asPoint() ,TRANSFORM_GENERAL,null,null,false,relativeToOriginal,useMinimumMove(),origin,true,regenerate);
       needsRegeneration = regenerate[0];
      }
      // In relative-to-original mode the reference point stays at the drag start, so each delta is
      // measured from there and the session applies it to the original transform. Otherwise the
      // moves are incremental.
      if (!relativeToOriginal) {
       this.lastPartLocation=new Point(currentX,currentY);
      }
     }
    }
   }
   return moved;
  }

  /*protected,final*/public override void  onActivate()
  {
   DesignContext context;
   base.onActivate();
   this.scenePreviewFrame=((/*javacast*/(DesignSceneBuilder)(/*javacast*/this.getSceneBuilder()))).getPreviewFrame();
   ((/*javacast*/(DesignSceneBuilder)(/*javacast*/this.getSceneBuilder()))).getSceneFrame().updateVisualPlacement(this.scenePreviewFrame);
   this.directionChooser.activate();
   context=this.getContext();
   (/*javacast*/(EngineeringContext)context).addCurrentSelectionObserver(this.localSelectionObserver);
  }

  /*protected,final*/public override void  onDeactivate()
  {
   DesignContext context;
   // If Ctrl is still held, the filter that startControlling changed is restored before the
   // selection observer is removed.
   if (this.isControlling()&&this.currentSelectionFilter!=0) {
    this.getViewer().setSelectionFilter(this.currentSelectionFilter);
   }
   context = getContext();
   (/*javacast*/(EngineeringContext)context).removeCurrentSelectionObserver(this.localSelectionObserver);
   this.directionChooser.deactivate();
   base.onDeactivate();
  }

  public override void  onUpdateZoom()
  {
   this.directionChooser.processZoom();
  }

  /*protected,final*/public virtual bool ctrlDragEnabled()
  {
   bool r_boolean;
   r_boolean=true;
   return r_boolean;
  }

  /*protected,final*/public virtual bool isPartDragging()
  {
   bool r_boolean;
   r_boolean=true;
   return r_boolean;
  }

  /*protected,final*/public virtual bool isPartRotating()
  {
   bool r_boolean;
   // The part rotates either in triad rotate mode or while Shift is held, which matches the choice
   // made in updateDragLocation.
   if (this.directionChooser.isRotateActivated()||this.isShifting()) {
    r_boolean=true;
   } else {
    r_boolean=false;
   }
   return r_boolean;
  }

  /*protected,final*/public virtual bool mayDisplayTriad()
  {
   bool r_boolean;
   r_boolean=this.getContext().getTriadVisibility();
   return r_boolean;
  }

  /*protected,final*/public virtual bool  showRotationArrowsInTriad()
  {
   bool r_boolean;
   r_boolean=true;
   return r_boolean;
  }

  /*protected,final*/public virtual bool transformMemberUsingSpaceBall()
  {
   bool r_boolean;
   r_boolean=false;
   return r_boolean;
  }

  /*final*/public virtual void  rotateAssemblyMember(int currentX, int currentY)
  {
   bool origin;
   bool interDesignTransform;
   DesignContext context;
   bool isCollaborating;
   bool relativeToOriginal;
   Point lastLocation;
   TransformXYZ deltaTransform;
   PointXYZ origin2;
   VectorXYZ direction;
   Sequence rotationAxes;
   Sequence rotationFigures;
   ForwardIterator e;
   IReferenceFigureXYZ current;
   PlaneXYZ translationPlane;
   RayXYZ ray1;
   RayXYZ ray2;
   PointXYZ InitialP;
   PointXYZ finalP;
   VectorXYZ perpendicularVectorToInit;
   VectorXYZ perpendicularVectorToFinal;
   AngleUV angle;
   VectorXYZ perpendicularDirectionVector;
   ExtentXYZ designExtents;
   PointXYZ centroidPosition;
   RayXYZ initialRayDragLocation;
   RayXYZ finalRayDragLocation;
   VectorXYZ rayPlaneNormal;
   TransformXYZ m;
   VectorXYZ deltaVector;
   bool[] regenerate;
   origin=true;
   if (!hasStartedDragging && !canStartDragging(currentX, currentY)) {
    return;
   }
   this.hasStartedDragging = true;

   if (this.dragInstance!=null) {
    origin=false;

    context=this.getContext();
    isCollaborating=(/*javacast*/(EngineeringContext)context).isCollaborating();
    relativeToOriginal=this.getIfTransformRelativeToOriginal();
    interDesignTransform=context.getCurrentDesign().isRoot()^true;
    if (context.getCurrentDesign().isDedicatedAssembly()==true) {
     interDesignTransform = true;
    }
    if (!isCollaborating||(/*javacast*/(EngineeringContext)context).isBatonHolder()) {
     lastLocation=this.getLastLocation();
     deltaTransform=null;
     if (currentX!=lastLocation.x||currentY!=lastLocation.y) {
      // Triad mode: the angle is the one between the vectors from the triad origin to the previous
      // and the current cursor hits on the plane normal to the axis. If the cross product points
      // against the axis, 2π minus that angle is used. For (1,0,0) to (0,1,0) about (0,0,1) this
      // gives π/2; about (0,0,-1) it gives 3π/2, which is the same turn.
      if (directionChooser.isRotateActivated()) {

       // DIRECTIONAL CHOOSER FANCY TRANSFORM
       origin2=directionChooser.getOrigin();
       direction=directionChooser.getDirectionVector();
       // The axis is built once per drag. Only the member's reference axes, cylinders and circles
       // are candidates for the collinear figure passed to the session.
       if (lastPartLocation==null||rotationAxis==null) {
        origin=true;

        rotationAxis=new AxisXYZ(origin2,direction);
        rotationAxes=dragInstance.getMember().getReferenceSet().getIncludedFigures();
        rotationFigures=new Array();
        e=rotationAxes.start();
        for (; !e.atEnd(); ) {
         current=(IReferenceFigureXYZ)e.nextElement();
         if (current is IReferenceAxisXYZ|| current is  IReferenceCylinderXYZ || current is IReferenceCircleXYZ) {
          rotationFigures.add(current);
         }
        }
        this.selectedFigure=this.findMatchingReferenceFigure(rotationFigures,rotationAxis);
        if (rotationAxis!=null && interDesignTransform) {
         this.transformedRotationAxis=getModifiedTransform(context.getCurrentDesign()).transform(rotationAxis);
        } else {
         this.transformedRotationAxis=rotationAxis;
        }

       }
       lastPartLocation=new Point(currentX,currentY);
       translationPlane=new PlaneXYZ(origin2,direction);
       ray1=getActiveCanvas().getSelectionRay(lastLocation.x,lastLocation.y);
       ray2=getActiveCanvas().getSelectionRay(currentX,currentY);
       InitialP=translationPlane.getRayIntersectXYZ(ray2);
       finalP=translationPlane.getRayIntersectXYZ(ray1);
       perpendicularVectorToInit=new VectorXYZ(origin2,finalP).normalize();
       perpendicularVectorToFinal=new VectorXYZ(origin2,InitialP).normalize();
       angle = perpendicularVectorToInit.findAngle(perpendicularVectorToFinal);
       perpendicularDirectionVector=perpendicularVectorToInit.crossProduct(perpendicularVectorToFinal);
       if (perpendicularDirectionVector.dotProduct(direction )<0) {
        angle=AngleUV.TWO_PI.subtract(angle);
       }

       // Relative to original: angles add up and each transform rotates from the original
       // placement. Otherwise each step applies only its own angle.
       if (!relativeToOriginal) {
        rotationAngle=angle;
       } else {
        rotationAngle=rotationAngle.add(angle);
       }
       deltaTransform=TransformXYZ.newRotationAboutAxis(rotationAngle,transformedRotationAxis);
      } else {

       // CENTROID ROTATION OF PART
       if (lastPartLocation==null||rotationAxis==null) {
        origin=true;
       }
       designExtents=this.dragInstance.getDesign().getExtents();

       centroidPosition=designExtents.getCentroid();
       centroidPosition=this.dragInstance.getTransform().transform(centroidPosition);

       initialRayDragLocation = getActiveCanvas().getSelectionRay(lastLocation.x, lastLocation.y );
       finalRayDragLocation = getActiveCanvas().getSelectionRay( currentX, currentY );
       rayPlaneNormal = initialRayDragLocation.getVector().reverse();
       translationPlane = new PlaneXYZ(centroidPosition, rayPlaneNormal);
       InitialP=translationPlane.getRayIntersectXYZ(finalRayDragLocation);
       finalP=translationPlane.getRayIntersectXYZ(initialRayDragLocation);

       if (!this.dragInstance.getMember().getReferenceSet().isConstrained() || origin) {
        m=TransformXYZ.newTranslation(finalP.subtract(InitialP));
        deltaVector=m.translationComponent();
        perpendicularDirectionVector = deltaVector.crossProduct(translationPlane.normal);
        rotationAxis=new AxisXYZ(centroidPosition,perpendicularDirectionVector);
        if (rotationAxis!=null && interDesignTransform) {
         transformedRotationAxis=getModifiedTransform(context.getCurrentDesign()).transform(rotationAxis);
        } else {
         transformedRotationAxis=rotationAxis;
        }

       }

       lastPartLocation=new Point(currentX,currentY);

       //only do stuff if the figure has been defined
       if (!(rotationAxis==null)){
        // The rotation is used only while the axis is at right angles to the previous view ray
        // (|dot| < 1e-6). Its size is drag length × ROTATION_MULTIPLE, and the sign of the cross
        // product decides the direction.
        if (java.lang.Math.abs(rotationAxis.direction.normalize().dotProduct(initialRayDragLocation.getVector()))<.000001 ) {

         deltaVector=new VectorXYZ(finalP,InitialP);
         perpendicularDirectionVector=rotationAxis.direction.crossProduct(finalRayDragLocation.getVector());
         angle=null;
         if (perpendicularDirectionVector.dotProduct(deltaVector)<0) {
          angle=AngleUV.fromRadians(deltaVector.getLength()*ROTATION_MULTIPLE);
         } else {
          angle=AngleUV.fromRadians(-deltaVector.getLength()*ROTATION_MULTIPLE);
         }

         if (!relativeToOriginal) {
          rotationAngle=angle;
         } else {
          rotationAngle=rotationAngle.add(angle);
         }
         deltaTransform=TransformXYZ.newRotationAboutAxis(rotationAngle,transformedRotationAxis);
        }
       }
      }

      if (deltaTransform!=null) {

       // Internal constraints are suspended only on the first step; the returned flag tells
       // stopDragging whether it must restore them.
       if (origin) {
        restoreInternalConstraints= getSession().suspendInternalConstraints();
       }

       regenerate = new bool[1];
                            // Rotations run with constraints off and pass selectedFigure, which is
                            // set only in triad mode.
                            getSession().transformMembersWithoutRecording(dragMembersList,false,deltaTransform,null,null,TRANSFORM_ROTATION,selectedFigure,null,false,relativeToOriginal,useMinimumMove(),origin,true,regenerate);
       needsRegeneration = regenerate[0];

       moved=true;
      }

     }
    }
   }
  }

  /*protected,final*/public virtual void  setDragInstance(object candidate)
  {
   this.lastPartLocation=null;
   this.rotationAxis=null;
   this.transformedRotationAxis=null;
   this.rotationAngle=AngleUV.fromRadians(0);
   this.selectedFigure=null;
   if (candidate is TopologyInstance) {
    this.dragInstance=(PartInstance)((TopologyInstance)candidate).getOwner();
   } else if (candidate is PartInstance) {
    this.dragInstance=(PartInstance)candidate;
   } else {
    this.dragInstance=null;
   }
   if (this.dragInstance!=null && !this.dragInstance.isPartofCurrentEdit()) {
    this.dragInstance=null;
   }
  }

  /*protected,final*/public virtual void  setDragMembers(Sequence candidate)
  {
   Sequence shadowList;
   object candidateObject;
   PartInstance candidateInstance;
   bool firstMemberInMembersList;

   shadowList=new Array();
   candidateObject=null;
   candidateInstance=null;
   firstMemberInMembersList=true;
   this.lastPartLocation=null;
   this.rotationAxis=null;
   this.transformedRotationAxis=null;
   this.rotationAngle=AngleUV.fromRadians(0);
   this.selectedFigure=null;
   int listOldSize=0;

   if (this.dragMembersList==null) {
    listOldSize=0;
   } else {
    listOldSize=this.dragMembersList.size();
    this.dragMembersList.clear();
    this.dragInstance=null;
   }
   this.membersListExtent=ExtentXYZ.EMPTY_XYZ;

   if (candidate!=null) {
    ForwardIterator e = candidate.start();
    for (; !e.atEnd(); ) {
     candidateObject = e.nextElement();
     if (candidateObject is TopologyInstance) {
      candidateInstance=(PartInstance)((TopologyInstance)candidateObject).getOwner();
     } else if (candidateObject is PartInstance) {
      candidateInstance=(PartInstance)candidateObject;
     } else {
      candidateInstance=null;
     }
     if (candidateInstance!=null && !candidateInstance.isPartofCurrentEdit()) {
      candidateInstance=null;
     }
     if (candidateInstance!=null) {
      IDesignMember candidateInstanceMember=candidateInstance.getMember();
      IDesignInclusion candidateInstanceInclusion=candidateInstanceMember.getInclusion();
      if (candidateInstanceMember.isUnlocked() || shadowList.indexOf(candidateInstanceInclusion)==(-1)) {
       shadowList.add(candidateInstanceInclusion);
       this.dragMembersList.add(candidateInstanceMember);
       this.membersListExtent=this.membersListExtent.add(candidateInstance.getDesign().getExtents());
       if (firstMemberInMembersList) {
        dragInstance=candidateInstance;
        firstMemberInMembersList=false;
       }
      }
     }
    }
   }
   shadowList.clear();

   if (listOldSize==0 && !dragMembersList.isEmpty()) {
    getActiveCanvas().setWantRemedial(false);
   } else if (listOldSize>0 && dragMembersList.isEmpty()) {
    getActiveCanvas().setWantRemedial(true);
   }
  }

  /*protected,final*/public virtual void  recordChangeItemForDrag()
  {
   // The before and after snapshots are recorded as one change, and only if something actually
   // moved.
   if (snapshotBeforeDrag!=null && moved) {
    getSession().recordSnapshots(this.snapshotBeforeDrag,getSession().getSnapshot());
   }
  }

  /*protected,final*/public virtual void  replaceDragMembers(Sequence newMembers)
  {
   // An empty replacement is ignored. Because the new members may be constrained differently, the
   // relative-to-original flag is computed again.
   if (!newMembers.isEmpty()) {
    this.dragMembersList.clear();
    this.dragMembersList=newMembers;
    this.updateTransformRelativeToOriginal();
   }
  }

  /*final*/public override void  startControlling()
  {
   DesignSceneViewer viewer;
   Point current;
   viewer = getViewer();
   // Saves the viewer's filter before changing it. In an assembly it is masked with a fixed
   // constant, a fixed flag is added, and the rollover is refreshed so the new filter takes effect
   // at once.
   this.currentSelectionFilter=(/*javacast*/(SceneViewer)viewer).getSelectionFilter();
   if (this.getContext().getCurrentDesign().isAssembly()) {
    int dragInstanceValue;
    int filterValue;
    dragInstanceValue=-98337;
    filterValue=this.currentSelectionFilter&dragInstanceValue;
    filterValue|=4;
    viewer.setSelectionFilter(filterValue);
    current=this.getCurrentLocation();
    this.updateRollover(current.x,current.y);
   }
   this.moveTimer.setInterval(DRAG_DELAY_TIME);
   this.moveTimer.addOnTimer(this.timerHandler);
  }

  /*final*/public override void  startDragging(int currentX, int currentY)
  {
   DesignContext context;
   GeometryCanvas activeCanvas;
   bool dragSetupSuccessful;
   context=this.getContext();
   activeCanvas=this.getActiveCanvas();

   dragSetupSuccessful = false;
   // A right-mouse drag never sets up a part, annotation or arrow drag and falls through to the
   // base class.
   if (!isRightMousing()) {
    dragSetupSuccessful = setupDragging((/*javacast*/(EngineeringContext)context).getCurrentSelectedElements(), (/*javacast*/(EngineeringContext)context).getRollover(), currentX, currentY);
   }

   // An annotation drag also falls through to the base startDragging; part and arrow drags take
   // the snapshot used for undo.
   if (dragSetupSuccessful && this.dragHolder==null) {
    snapshotBeforeDrag=null;
    moved = false;

    snapshotBeforeDrag=getSession().getSnapshot();

    // A Ctrl-drag swaps the members for the previewing copies, so the later moves act on the
    // copies.
    if (this.ctrlDragEnabled()&&this.isControlling()) {
     this.insertHelper.startInsertingCopies(this.dragMembersList);
     Sequence previewingMembers=this.insertHelper.getPreviewingMembers();
     this.replaceDragMembers(previewingMembers);
    }
    activeCanvas.setCursor( this.getDragCursor() );
   } else {
    base.startDragging(currentX,currentY);
   }
   // Every drag starts inside the dead zone and without pending regeneration.
   this.hasStartedDragging=false;
   this.needsRegeneration = false;
  }

  /*final*/public override void  startRotatingView(int currentX, int currentY)
  {
   this.isRotatingView=true;
   base.startRotatingView(currentX,currentY);
  }

  /*protected,final*/public virtual Cursor getDragCursor()
  {
   Cursor r_Cursor;
   if (this.isControlling()) {
    r_Cursor=DUPLICATE_DESIGN_CURSOR;
   } else if (this.isShifting()) {
    r_Cursor=ROTATE_DESIGN_CURSOR;
   } else {
    r_Cursor=MOVE_DESIGN_CURSOR;
   }

   return r_Cursor;
  }

  /*final*/public override void  stopControlling()
  {
   Point current;
   DesignContext context;
   DesignSceneViewer viewer;
   // Releasing Ctrl stops the timer. During a Ctrl-drag preview, the inserted copies are dropped
   // and the drag members cleared, so the drag does nothing more.
   moveTimer.removeOnTimer(this.timerHandler);
   moveTimer.stop();
   lastTimerX=0;
   lastTimerY=0;
   current=this.getCurrentLocation();
   if (this.isDragging() && this.insertHelper.isPreviewingInsert()) {
    this.insertHelper.stopInsertingDesigns();
    this.setDragMembers(null);
    this.updateRollover(current.x,current.y);
   }
   context=this.getContext();
   viewer=this.getViewer();
   // Restores the filter saved by startControlling and marks it as restored with 0.
   if (context.getCurrentDesign().isAssembly() || this.currentSelectionFilter!=0) {
    viewer.setSelectionFilter(this.currentSelectionFilter);
    this.updateRollover(current.x,current.y);
    this.currentSelectionFilter=0;
   }
  }

  /*final*/public override void  stopDragging(int currentX, int currentY)
  {
   GeometryCanvas activeCanvas;
   try {

    activeCanvas=this.getActiveCanvas();
    activeCanvas.setCursor( this.getCurrentCursor());
    if (restoreInternalConstraints || needsRegeneration) {
     // Only the reference sets of the dragged members are regenerated. In that case
     // restoreInternalConstraints is not called separately.
     if (needsRegeneration) {
      Sequence needToRestore = new Array();
      for (ForwardIterator e = dragMembersList.start(); !e.atEnd();) {
       IDesignMember dragMember = (IDesignMember)e.nextElement();
       IReferenceSetXYZ referenceSet = dragMember.getReferenceSet();
       if (referenceSet != null) {
        needToRestore.add(referenceSet);
       }
      }
                        getSession().regenerateDesign( false, false, needToRestore );
     } else if (restoreInternalConstraints) {
                        getSession().restoreInternalConstraints();
     }
    }
    if (!this.dragMembersList.isEmpty()) {
     // A section view or inter-design relations mean bodies may have been regenerated, so the next
     // hover update is skipped.
     if (this.getDesign() is AssemblyInstance) {
      IDesignAssembly assembly=(IDesignAssembly)(this.getDesign().getDesign());
      if (assembly.getCurrentSectionView()!=null || assembly.hasInterDesignRelations() ) {
       bodiesRegenerated=true;
      }

     }
     // A Ctrl-copy is committed at the drop point before the drag members are cleared.
     if (ctrlDragEnabled() && this.isControlling()) {
      if (this.insertHelper.isPreviewingInsert()) {
       this.insertHelper.commitInsertion(currentX,currentY);
       this.insertHelper.stopInsertingDesigns();
      }
     }
     this.recordChangeItemForDrag();
     this.setDragMembers(null);
    } else if (this.dragHolder!=null) {
     IPointProducerXYZ dropPlace=null;
     IPointProducerXYZ anchorPoint=this.dragAnnotation.getAnchorPoint();
     IPointProducerXYZ orientationPoint=null;
     // The drop position is picked from the face under the cursor when the annotation has no
     // leader or a leader end was grabbed. Without a leader the anchor moves there; with one, the
     // first leader's from point gives the orientation.
     if (!this.dragAnnotation.hasLeader() || this.dragPointIndex>=0) {
      dropPlace=getRayFacePointProducer(currentX,currentY);
     }
     if (!this.dragAnnotation.hasLeader()) {
      anchorPoint=dropPlace;
     } else {
      orientationPoint=((Leader)this.dragAnnotation.getLeaders().front()).getFromPoint();
     }
     scenePreviewFrame.removeChild(annotationFrame);
                    getSession().moveAnnotation(this.dragHolder,anchorPoint,orientationPoint,dropPlace,dragPointIndex);
     this.dragHolder=null;
    } else if (this.dragArrow!=null) {
     CollaborationBrowser browser;
     browser=(CollaborationBrowser)(/*javacast*//*javacast*/this.getViewer().getBrowser());
     browser.moveArrow(dragArrow.getInterestPoint(),dragArrow.getOrientation(),getActiveCanvas().getSceneTransform());
     this.dragArrow=null;
    } else {
     base.stopDragging(currentX,currentY);
    }
    (getViewer().getDesignSceneBuilder()).updateSilhouettes(true);
    (/*javacast*/(Control)activeCanvas).invalidate();
   } catch (System.Exception exception) {
    java.lang.Throwable thrown;
    thrown = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
    ApplicationContext.getSingleton().getProblemReporter().report(thrown);
   }
   if (this.isRotatingView) {
    this.isRotatingView=false;
   }
   moveTimer.removeOnTimer(this.timerHandler);
   moveTimer.stop();
   this.lastTimerX=0;
   this.lastTimerY=0;
   restoreInternalConstraints = false;
   needsRegeneration = false;
  }

  /*final*/public override void  updateDragLocation(int currentX, int currentY)
  {
   GeometryCanvas activeCanvas;
   try {
    if (this.dragHolder != null) {
     updateAnnotationPreview(currentX,currentY);
    } else if (this.dragInstance!=null) {
     if (directionChooser.isRotateActivated() || this.isShifting()) {
      rotateAssemblyMember(currentX,currentY);
     } else {
      this.moved= moveAssemblyMember(currentX,currentY);
     }
    } else if (this.dragArrow!=null) {
     rotateArrow(dragArrow,currentX,currentY);
     activeCanvas=this.getActiveCanvas();
     activeCanvas.getVisualForObject(dragArrow).updateSource();
     activeCanvas.invalidate();
    } else {
     base.updateDragLocation(currentX,currentY);
    }
   } catch (System.Exception exception) {
    java.lang.Throwable thrown;
    thrown = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
    ApplicationContext.getSingleton().getProblemReporter().report(thrown);
   }
  }

  public override void  updateMoveLocation(int currentX, int currentY)
  {
   // Skips exactly one hover update after a drop that flagged regenerated bodies.
   if (bodiesRegenerated) {
    bodiesRegenerated=false;
   } else {
    base.updateMoveLocation(currentX, currentY);
    if (this.mayDisplayTriad()) {
     directionChooser.processMove(currentX, currentY);
    }
   }
  }

  /*final*/protected override void  updateTransform(SpaceBallController.SpaceBallEvent event_Renamed)
  {
   bool relativeToOriginal;
   bool isCollaborating;
   DesignContext context;
   bool origin;
   TransformXYZ locationTransform;
   GeometryCanvas canvas;
   TransformXYZ delta;
   TransformXYZ actualTransform;
   context=this.getContext();
   if (this.getDesign().isAssembly()&&this.isPartDragging()&&this.transformMemberUsingSpaceBall()) {
    if (!(/*javacast*/(EngineeringContext)context).isCollaborating()||(/*javacast*/(EngineeringContext)context).isBatonHolder()) {
     this.setDragInstance((/*javacast*/(EngineeringContext)context).getCurrentFirstSelectedElement());
     if (this.dragInstance!=null) {
      origin=false;
      isCollaborating=(/*javacast*/(EngineeringContext)context).isCollaborating();
      relativeToOriginal=this.getIfTransformRelativeToOriginal();
      if (!isCollaborating||(/*javacast*/(EngineeringContext)context).isBatonHolder()) {
       locationTransform=null;
       locationTransform=TransformXYZ.newTranslation(dragInstance.getTransform().translationComponent());
       canvas=this.getActiveCanvas();
       delta=event_Renamed.getDeltaTransform();
       actualTransform=TransformXYZ.newConcatenation(new TransformXYZ[] {locationTransform.invert(),/*javacast*/canvas.getSceneTransform(),delta,/*javacast*/canvas.getSceneTransform().invert(),locationTransform});
       if (!actualTransform.isIdentity()) {
                                getSession().transformMember(dragInstance.getMember(),actualTransform,TRANSFORM_GENERAL,null,null,true,useMinimumMove(),origin);
       }
      }
     } else {
      base.updateTransform(event_Renamed);
     }
    } else {
     base.updateTransform(event_Renamed);
    }
   } else {
    base.updateTransform(event_Renamed);
   }
  }

  /*final*/public virtual bool useMinimumMove()
  {
   bool r_boolean;
   r_boolean=this.getContext().getMinimumMoveMode();
   return r_boolean;
  }

  /*final*/public virtual void  setLastLocation(Point point)
  {
   this.lastPartLocation=point;
  }

  /// <summary>
  /// Builds the preview annotation from value copies of the anchor and of each leader's end point.
  /// </summary>
  private Annotation copyAnnotation(Annotation notation)
  {
   PointXYZ anchor;
   PointXYZ newAnchor;
   Sequence leaderPoints;
   Sequence leaders;
   ForwardIterator e;
   Leader nextLeader;
   PointXYZ nextPoint;
   Annotation r_Annotation;
   anchor=notation.getAnchorPoint().getPoint();
   newAnchor=new PointXYZ(anchor.x,anchor.y,anchor.z);
   leaderPoints=new Array();
   if (notation.hasLeader()) {
    leaders=notation.getLeaders();
    e=leaders.start();
    for (; !e.atEnd(); ) {
     nextLeader=(Leader)e.nextElement();
     nextPoint=nextLeader.getToPoint().getPoint();
     leaderPoints.add(new PointXYZ(nextPoint.x,nextPoint.y,nextPoint.z));
    }
   }
   r_Annotation=notation.copyTransform(leaderPoints,newAnchor);
   return r_Annotation;
  }

  /// <summary>
  /// Returns the first non-fixed axis, circle or cylinder whose axis is collinear with inputAxis;
  /// fixed figures never match, and the result is null when none does.
  /// </summary>
  private IReferenceFigureXYZ findMatchingReferenceFigure(Sequence axisList, AxisXYZ inputAxis)
  {
   ForwardIterator e;
   IReferenceFigureXYZ ax;
   AxisXYZ currentAxis;
   IReferenceFigureXYZ r_IReferenceFigureXYZ;
   e=axisList.start();
   for (; !e.atEnd(); ) {
    ax=(IReferenceFigureXYZ)e.nextElement();
    currentAxis=null;
    if(!ax.isFixed()){
     if (ax is IReferenceAxisXYZ) {
      currentAxis=((IReferenceAxisXYZ)ax).getAxis();
     } else if (ax is IReferenceCircleXYZ) {
      currentAxis=new AxisXYZ(((IReferenceCircleXYZ)ax).getCircleCenter(),((IReferenceCircleXYZ)ax).getCircleAxis());
     } else if (ax is IReferenceCylinderXYZ) {
      currentAxis=((IReferenceCylinderXYZ)ax).getCylinder().axis;
     }
    }
    if (currentAxis!=null&&inputAxis.isCollinear(currentAxis)) {
     r_IReferenceFigureXYZ=ax;
     return r_IReferenceFigureXYZ;
    }
   }
   r_IReferenceFigureXYZ=null;
   return r_IReferenceFigureXYZ;
  }

  /// <summary>
  /// Picks the first leader whose end point lies within 4 pixels of the cursor; for an end at
  /// (100,100) and a click at (102,103) the distance is about 3.6, so it is picked. When no leader
  /// is picked the index stays -1 and the result is (0,0); when one is picked the result is null.
  /// </summary>
  private Point getDragPointIndex(int x, int y)
  {
   Point r_Point;
   r_Point=null;
   this.dragPointIndex=(-1);
   if (this.dragHolder!=null && this.dragAnnotation.hasLeader()) {
    Sequence leaders= this.dragAnnotation.getLeaders();
    int index=0;
    ForwardIterator e = leaders.start();
    for (; !e.atEnd(); ) {
     Leader nextLeader = (Leader)e.nextElement();
     PointXYZ toPoint = nextLeader.getToPoint().getPoint();
     Point screenPoint = this.getScreenPoint(toPoint);
     double distance = System.Math.Sqrt((screenPoint.x - x) * (screenPoint.x - x) + (screenPoint.y - y) * (screenPoint.y - y));
     if (distance<4) {
      this.dragPointIndex = index;
      break;
     }
     index++;
    }
   }
   if (dragPointIndex==(-1)) {
    r_Point=new Point(0,0);
   }
   return r_Point;
  }

  private bool getIfTransformRelativeToOriginal()
  {
   bool r_boolean;
   int transformVal;
   // Relative transforms are also turned off when the assembly reports itself obsolete.
   if (!this.transformRelativeToOriginal || (/*javacast*/(AssemblyInstance)(/*javacast*/(this.getDesign()))).getAssembly().getObselete()) {
    transformVal=0;
   } else {
    transformVal=1;
   }
   r_boolean=(transformVal!=0);
   return r_boolean;
  }

  /// <summary>
  /// Gives the transform that maps scene coordinates into the design's own frame: the inverse of
  /// its owning inclusion's transform, identity for an instance without an owner, and for a
  /// dedicated assembly the result for the last edited design.
  /// </summary>
  private TransformXYZ getModifiedTransform(DesignInstance inputInstance)
  {
   InclusionInstance ownerTransform;
   TransformXYZ location;
   TransformXYZ r_TransformXYZ;
   if (inputInstance.isDedicatedAssembly()==true) {
    r_TransformXYZ=getModifiedTransform(getContext().getLastEditedDesign());
    return r_TransformXYZ;
   } else if (/*javacast*/inputInstance.getOwner()==null) {
    r_TransformXYZ=TransformXYZ.IDENTITY_TRANSFORM;
    return r_TransformXYZ;
   } else {
    ownerTransform=/*javacast*/inputInstance.getOwner();
    location=ownerTransform.getTransform();
    location=location.invert();
    r_TransformXYZ=location;
    return r_TransformXYZ;
   }
  }

  /// <summary>
  /// Builds a point producer on the face under the (possibly shifted) cursor, using a pick
  /// tolerance of 32. The ray is taken into the face member's local frame. Returns null when the
  /// best object is not a face.
  /// </summary>
  private IPointProducerXYZ getRayFacePointProducer(int x, int y)
  {
   IPointProducerXYZ r_IPointProducerXYZ;
   r_IPointProducerXYZ=null;
   Point shiftedPoint = dragPointIndex!=-1?new Point(x,y):new Point(x-startDragPoint.x, y-startDragPoint.y);
   object candidate=getSceneBuilder().findBestObject(shiftedPoint.x, shiftedPoint.y, 32);
   if (candidate is FaceInstance) {
    FaceInstance faceInstance=(FaceInstance)candidate;
    IDesignMember faceParent= faceInstance.getMember();
    RayXYZ ray=getRay(shiftedPoint.x, shiftedPoint.y);
    if (faceParent!=null) {
     ray=ray.transform(faceParent.getTransform().invert() );
    }
    r_IPointProducerXYZ = getSession().newRayFacePointProducer(ray,faceInstance.getFace(),faceParent);
   }
   return r_IPointProducerXYZ;
  }

  /// <summary>
  /// Intersects the local ray with the face. When the face belongs to a member, the hit is mapped
  /// back through transform into the scene frame.
  /// </summary>
  private PointHolderXYZ getRoot(FaceInstance face, RayXYZ ray, TransformXYZ transform) {
   PointHolderXYZ point=new PointHolderXYZ( PointXYZ.ORIGIN_XYZ );
   face.getFace().getIntersectionPoint(ray.start, ray.getVector(), true, point);
   return face.getMember()!=null ? new PointHolderXYZ(transform.transform(point.getPoint())) : point;
  }

  private TransformXYZ getTransform(IDesignMember member)
  {
   TransformXYZ r_TransformXYZ;
   r_TransformXYZ = member!=null ? member.getTransform() : TransformXYZ.IDENTITY_TRANSFORM;
   return r_TransformXYZ;
  }

  private void  onTimer(object sender, Event event_Renamed)
  {
   if (lastTimerX==oldX&&lastTimerY==oldY) {
    return;
   } else {
    moveAssemblyMember(oldX,oldY);
    lastTimerX=oldX;
    lastTimerY=oldY;
   }
  }

  /// <summary>
  /// Decides what is being dragged from the front of the selection, in this order: the editor's own
  /// participant arrow, then an annotation holder, then part instances. Part dragging needs an
  /// assembly, the isPartDragging hook and editing rights. A rollover object that is not in the
  /// selection is dragged on its own. The method returns true only for an arrow, an annotation or
  /// at least one accepted member.
  /// </summary>
  private bool setupDragging(Sequence selection, object rolloverObject, int currentX, int currentY)
  {
   object candidate;
   Sequence dragList;
   bool anchor;
   DesignContext context;
   bool r_boolean;
   candidate=null;
   dragList=new Array();
   anchor=false;
   if (!selection.isEmpty()) {
    candidate=selection.front();
   }
   context=this.getContext();
   if (candidate is ParticipantArrow && candidate.Equals(((DesignEditor)(/*javacast*/this.getViewer().getBrowser())).getParticipantArrow())) {
    this.dragArrow=(ParticipantArrow)candidate;
    r_boolean=true;
    return r_boolean;
   } else if (candidate is IAnnotationHolder) {
    this.dragHolder=(IAnnotationHolder)candidate;
    Annotation notation=this.dragHolder.getAnnotation();
    this.dragAnnotation=copyAnnotation(notation);
    startDragPoint=getDragPointIndex(currentX, currentY);
    r_boolean=true;
    return r_boolean;
   } else {
    if (this.getDesign().isAssembly() && this.isPartDragging()) {
     if (!(/*javacast*/(EngineeringContext)context).isCollaborating()||(/*javacast*/(EngineeringContext)context).isBatonHolder()) {

      if (rolloverObject != null && selection.indexOf(rolloverObject) == -1) {
       if (!doNotChangeSelectionWhileDragging()) {
        (/*javacast*/(EngineeringContext)context).clearSelection();
        dragList.add(rolloverObject);
       } else {
        dragList.add(rolloverObject);
       }

      } else {
       dragList=selection;
      }
      setDragMembers(dragList);
      this.dragPoint=null;
      if (!dragMembersList.isEmpty()) {
       this.dragPoint=this.findDragPoint((IDesignMember)dragMembersList.front());
      }
      lastRayDragLocation=null;
      this.updateTransformRelativeToOriginal();
      anchor=dragMembersList.isEmpty()?false:true;
     }
    }
    r_boolean=anchor;
    return r_boolean;
   }
  }

  /*final*/public virtual void  updateTransformRelativeToOriginal()
  {
   DesignMember existingMember;
   IReferenceSetXYZ references;
   this.transformRelativeToOriginal=true;
   ForwardIterator e = dragMembersList.start();
   for (; !e.atEnd(); ) {
    existingMember=(DesignMember)e.nextElement();
    if (existingMember != null) {
     references=existingMember.getReferenceSet();
     if (!references.isConstrained() || ((IDesignAssembly)(this.getDesign().getDesign())).hasInterDesignRelations()) {
      this.transformRelativeToOriginal=false;
      break;
     }
    }
   }
  }

  /*final*/private void  updateAnnotation(FaceInstance face, Point pickPoint)
  {
   IDesignMember member= face.getMember();
   TransformXYZ location=getTransform(member);
   RayXYZ ray=getRay(pickPoint.x, pickPoint.y);
   ray=ray.transform(location.invert());
   PointHolderXYZ pointOnRoot = getRoot(face,ray,location);

   if (dragPointIndex==(-1)) {
    dragAnnotation.setAnchorPoint(pointOnRoot);
   } else {
    Leader leader=(Leader)(dragAnnotation.getLeaders().at(dragPointIndex));
    double distance = leader.getToPoint().getPoint().distance(leader.getFromPoint().getPoint());
    leader.setToPoint(pointOnRoot);
    VectorXYZ normalVector=face.getFace().findPointNormal(pointOnRoot.getPoint());
    normalVector = member != null ? location.transform(normalVector) : normalVector;
    dragAnnotation.setAnchorPoint(new PointHolderXYZ(pointOnRoot.getPoint().add(normalVector.scale(distance).asPoint())));
   }
  }

  /// <summary>
  /// The preview frame is thrown away and rebuilt on every call. If no face is under the cursor,
  /// the preview stays removed and only the viewer is repainted.
  /// </summary>
  private void  updateAnnotationPreview(int x, int y)
  {
   Point location;
   Leader leader;
   IPointProducerXYZ toPoint;
   if (annotationFrame!=null) {
    annotationFrame.remove();
    annotationFrame.release();
    annotationFrame=null;
   }
   if (dragHolder!=null) {
    location = dragPointIndex != -1 ? new Point(x, y) : new Point(x - startDragPoint.x, y - startDragPoint.y);
    if (!dragAnnotation.hasLeader() || dragPointIndex >= 0) {
     object bestObject = getSceneBuilder().findBestObject(location.x, location.y, 32);
     if (bestObject is FaceInstance) {
      updateAnnotation((FaceInstance)bestObject, location);
     } else {
      this.getViewer().invalidate();
      return;
     }
    } else {
     // Moving the whole annotation with a leader works only when the first leader ends on a
     // ray-face point. The anchor then follows the cursor and is mapped into the current design's
     // frame.
     leader=(Leader)dragHolder.getAnnotation().getLeaders().front();
     toPoint = leader.getToPoint();
     if (toPoint is IRayFacePointProducerXYZ) {
      PointXYZ anchor=getAnnotationAnchorPoint(dragHolder.getAnnotation(), location.x, location.y);
      anchor = getContext().getCurrentDesign().getTransform().invert().transform(anchor);
      dragAnnotation.setAnchorPoint(anchor);
      dragAnnotation.updateLeaderPoint(getParallelPlane(anchor, x, y), new PointHolderXYZ(anchor), getSceneBuilderForCanvas(getActiveCanvas()).getDimensionArrowScale());
     }
    }
    // Drawn in the preview frame, placed by the current design's transform.
    annotationFrame = new DecalAnnotationFrameAdapter_ANONYMOUS(this,getActiveCanvas(),dragAnnotation,scenePreviewFrame);
    annotationFrame.addTransformBefore(getContext().getCurrentDesign().getTransform());
    annotationFrame.updateSource();
    getViewer().invalidate();
   }
  }

  /*inner*/
  public class SelectionObserver_ANONYMOUS : SelectionObserver
  {
   private PartInstanceListener owner;

   /// <summary>
   /// Passes the selection to the triad only when the triad may be shown and the cursor is still
   /// where the last unconsumed click happened.
   /// </summary>
   public override void  updateSelectionObserver(com.renvonix.utils.Selection selection, object argument)
   {
    Point current;
    current=this.owner.getCurrentLocation();
    if (this.owner.lastClickPoint!=null && this.owner.mayDisplayTriad() && this.owner.lastClickPoint.x==current.x&&this.owner.lastClickPoint.y==current.y) {
     this.owner.directionChooser.processSelection(selection);
    }
   }

   public SelectionObserver_ANONYMOUS(PartInstanceListener b)
   {
    this.owner=b;
    if (b==null) {
     com.ms.vjsharp.lang.ObjectImpl.getClass(b);
    }
   }

  }

  /*inner*/
  public class DecalAnnotationFrameAdapter_ANONYMOUS : DecalAnnotationFrameAdapter
  {
   private PartInstanceListener owner;

   public override Annotation getAnnotation()
   {
    Annotation r_Annotation;
    r_Annotation=(Annotation)getSource();
    return r_Annotation;
   }
   public override int getAnnotationColor()
   {
    int r_int;
    r_int=-1;
    return r_int;
   }
   /// <summary>
   /// The leader scale follows the active canvas's dimension arrow scale, so the preview matches
   /// the dimension arrows drawn in the scene.
   /// </summary>
   public override double getLeaderScaleFactor()
   {
    double r_double;
    r_double=this.owner.getSceneBuilderForCanvas(this.owner.getActiveCanvas()).getDimensionArrowScale();
    return r_double;
   }

   public DecalAnnotationFrameAdapter_ANONYMOUS(PartInstanceListener b, GeometryCanvas dummy0, object dummy1, FrameAdapter dummy2) : base(dummy0,dummy1,dummy2)
   {
    this.owner=b;
    if (b==null) {
     com.ms.vjsharp.lang.ObjectImpl.getClass(b);
    }
   }

  }
 }
}
