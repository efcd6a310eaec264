using System;

using com.fenvovio.jgl;

using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.utils;

namespace com.renvonix.drawing.server
{
public partial class DrawingSession : EngineeringSession, IDrawingSession, IDrawingSessionReplicatedInternal, IEngineeringSessionServerOnly, IModifyDimensionSession, IModifyDimensionSessionInternal {
///////////////////////////// BEGIN INNER CLASSES ///////////////////////////////////////
//<summary>
//Inner class for DrawingSession.
//This is the undo-redo mechanism for the SetDecoratorVisibility operation.
//</summary>

public partial class ShowCenterForEntityChange : ChangeItem {
  /// <param name="session"></param>
  /// <param name="projectedTopology"></param>
  /// <param name="drawingView"></param>
  /// <param name="visible"></param>
  public ShowCenterForEntityChange(DrawingSession session, IProjectedTopology projectedTopology, IDrawingView drawingView, bool visible) 
  : base(){
    this.drawingSession = session;
    this.projectedTopology = projectedTopology;
    this.drawingView = drawingView;
    this.isVisible = visible;
  }

  //<summary>
  //Resets the decorator visibility to the opposite of what it is now.
  //</summary>
  /// <returns></returns>
  public override Object implementUnapply() {
    // Undo does nothing while decoratorPrimitive is null.
    if(this.decoratorPrimitive != null) {
      this.drawingSession.implementSetDecoratorVisibility(this.decoratorPrimitive, (DrawingView)this.drawingView, !this.isVisible, true);
    }
    return null;
  }

}

//<summary>
//Inner class for DrawingSession.
//This is the undo-redo mechanism for the batchSetDecoratorVisibility operation.
//</summary>

public class ShowCosmeticThreadForEntityChange : ChangeItem {
  /// <param name="session"></param>
  /// <param name="projectedTopology"></param>
  /// <param name="drawingView"></param>
  /// <param name="visible"></param>
  public ShowCosmeticThreadForEntityChange(DrawingSession session, IProjectedTopology projectedTopology, IDrawingView drawingView, bool visible) 
  : base(){
    this.session = session;
    this.projectedTopology = projectedTopology;
    this.drawingView = drawingView;
    this.visible = visible;
    // The sequence starts empty so that an undo before any apply iterates nothing instead of
    // failing on null.
    this.decoratorPrimitives = new com.fenvovio.jgl.Array();
  }

  /// <returns></returns>
  public override Object implementApply() {
    //YOU NEED TO DO A DIFFERENT ALGORITHM
    //FOR FHL VIEWS THAN THE ISECTION (NON-FHL) VIEWCASES.
    IFace face = null;
    IEdge edge = null;
    // The edge and face come from the topology kind. A segment gives both, an FHL silhouette edge
    // gives only a face, and anything else must be a ProjectedFHLEdge, which gives only an edge.
    // Any other type makes the cast throw. The unset one stays null when it is passed to the
    // lookups.
    if(this.projectedTopology is IProjectedSegment) {
      IProjectedSegment segment = (IProjectedSegment)this.projectedTopology;
      IProjectedEdge projectedEdge = segment.getProjectedEdge();
      edge = projectedEdge.getEdge();
      face = projectedEdge.getFace();
    } else if(this.projectedTopology is IProjectedFHLSilhouetteEdge) {
      IProjectedFHLSilhouetteEdge silhouetteEdge = (IProjectedFHLSilhouetteEdge)this.projectedTopology;
      face = silhouetteEdge.getSilhouetteFace();
    } else {
      ProjectedFHLEdge fhlEdge = (ProjectedFHLEdge)this.projectedTopology;
      edge = fhlEdge.getEdge();
    }
    // The lookup order is: find an internal thread, then create one, and only if both come back
    // empty, find and then create an external thread. An edge that gets an internal thread never
    // reaches the external search.
    this.decoratorPrimitives = this.drawingView.findInternalThreadForEdge(edge, face, ((IProjectedObject)this.projectedTopology).getMemberGuid());
    if(this.decoratorPrimitives.isEmpty()) {
      this.decoratorPrimitives = ((DrawingView)this.drawingView).createInternalThreadForEdge(edge, face, ((IProjectedObject)this.projectedTopology).getMemberGuid());
    }
    if(this.decoratorPrimitives.isEmpty()) {
      this.decoratorPrimitives = ((DrawingView)this.drawingView).findExternalThreadForEdge(edge, face, ((IProjectedObject)this.projectedTopology).getMemberGuid());
      if(this.decoratorPrimitives.isEmpty()) {
        this.decoratorPrimitives = ((DrawingView)this.drawingView).createExternalThreadForEdge(edge, face, ((IProjectedObject)this.projectedTopology).getMemberGuid());
      }
    }
    // Every decorator that was found or created takes the requested visibility. The sequence is
    // kept so that undo touches the same primitives without searching again.
    for(ForwardIterator iterator = this.decoratorPrimitives.start();!iterator.atEnd();) {
      this.session.implementSetDecoratorVisibility((IDecoratorPrimitive)iterator.nextElement(), (DrawingView)this.drawingView, this.visible, true);
    }
    return null;
  }

  //<summary>
  //Resets the decorator visibility to the opposite of what it is now.
  //</summary>
  /// <returns></returns>
  public override Object implementUnapply() {
    // Undo uses the sequence from the last apply. If apply never ran, the sequence is the empty
    // one from the constructor and nothing changes.
    for(ForwardIterator iterator = this.decoratorPrimitives.start();!iterator.atEnd();) {
      this.session.implementSetDecoratorVisibility((IDecoratorPrimitive)iterator.nextElement(), (DrawingView)this.drawingView, !this.visible, true);
    }
    return null;
  }

  private DrawingSession session;
  public Sequence decoratorPrimitives;
  public readonly IProjectedTopology projectedTopology;
  public readonly IDrawingView drawingView;
  public readonly bool visible;

}

//<summary>
//Inner class for DrawingSession.
//This is the undo-redo mechanism for the SetHoleAnnotationVisibility operation.
//</summary>

public class ShowHoleAnnotationForEntityChange : ChangeItem {
  /// <param name="session"></param>
  /// <param name="drawingView"></param>
  /// <param name="projectedTopology"></param>
  /// <param name="visible"></param>
  public ShowHoleAnnotationForEntityChange(DrawingSession session, IDrawingView drawingView, IProjectedTopology projectedTopology, bool visible) 
  : base(){
    this.session = session;
    this.drawingView = drawingView;
    this.projectedTopology = projectedTopology;
    this.visible = visible;
  }

  /// <returns></returns>
  public override Object implementApply() {
    // The annotation owner is set before any annotation is found, created or removed, so that
    // those calls act on this view.
    this.session.setAnnotationOwner(this.drawingView);
    //YOU NEED TO DO A DIFFERENT ALGORITHM
    //FOR FHL VIEWS THAN THE ISECTION (NON-FHL) VIEWCASES.
    IFace face = null;
    IEdge edge = null;
    if(this.projectedTopology is IProjectedSegment) {
      IProjectedSegment segment = (IProjectedSegment)this.projectedTopology;
      IProjectedEdge projectedEdge = segment.getProjectedEdge();
      edge = projectedEdge.getEdge();
      face = projectedEdge.getFace();
    } else if(this.projectedTopology is IProjectedFHLSilhouetteEdge) {
      IProjectedFHLSilhouetteEdge silhouetteEdge = (IProjectedFHLSilhouetteEdge)this.projectedTopology;
      face = silhouetteEdge.getSilhouetteFace();
    } else {
      ProjectedFHLEdge fhlEdge = (ProjectedFHLEdge)this.projectedTopology;
      edge = fhlEdge.getEdge();
    }
    IAnnotationHolder holder = this.drawingView.findHoleAnnotationForEdge(edge, face, ((IProjectedObject)this.projectedTopology).getMemberGuid());
    // A holder is created only when showing. Hiding with no existing annotation leaves nothing to
    // remove.
    if(holder == null && this.visible) {
      holder = ((DrawingView)this.drawingView).createHoleAnnotationForEdge(edge, face, ((IProjectedObject)this.projectedTopology).getMemberGuid(), this.session.getHeaderProperties());
    }
    if(holder != null) {
      // Hiding removes the annotation holder outright rather than marking it invisible. Undo then
      // has to create it again.
      if(!this.visible) {
        this.session.removeAnnotation(holder);
      } else {
        this.session.implementSetHoleAnnotationVisibility(holder, (DrawingView)this.drawingView, this.visible);
      }
    }
    // The view is reported modified with DONOTREBUILDTHISVIEW, so observers update the view
    // without a rebuild. The note is raised even when no holder was found.
    this.session.getObservationContext().newModifyNote((Object)this.drawingView, (Object)((DrawingView)this.drawingView).getSheetLocal(), IDrawingSession.DONOTREBUILDTHISVIEW);
    return null;
  }

  //<summary>
  //Resets the hole annotation visibility to the opposite of what it is now.
  //</summary>
  /// <returns></returns>
  public override Object implementUnapply() {
    this.session.setAnnotationOwner(this.drawingView);
    //YOU NEED TO DO A DIFFERENT ALGORITHM
    //FOR FHL VIEWS THAN THE ISECTION (NON-FHL) VIEWCASES.
    IFace face = null;
    IEdge edge = null;
    if(this.projectedTopology is IProjectedSegment) {
      IProjectedSegment segment = (IProjectedSegment)this.projectedTopology;
      IProjectedEdge projectedEdge = segment.getProjectedEdge();
      edge = projectedEdge.getEdge();
      face = projectedEdge.getFace();
    } else if(this.projectedTopology is IProjectedFHLSilhouetteEdge) {
      IProjectedFHLSilhouetteEdge silhouetteEdge = (IProjectedFHLSilhouetteEdge)this.projectedTopology;
      face = silhouetteEdge.getSilhouetteFace();
    } else {
      ProjectedFHLEdge fhlEdge = (ProjectedFHLEdge)this.projectedTopology;
      edge = fhlEdge.getEdge();
    }
    IAnnotationHolder holder = this.drawingView.findHoleAnnotationForEdge(edge, face, ((IProjectedObject)this.projectedTopology).getMemberGuid());
    // This mirrors apply with the flag inverted. If apply removed the annotation, undo creates it
    // again; if apply showed it, undo removes it.
    if(holder == null && !this.visible) {
      holder = ((DrawingView)this.drawingView).createHoleAnnotationForEdge(edge, face, ((IProjectedObject)this.projectedTopology).getMemberGuid(), this.session.getHeaderProperties());
    }
    if(holder != null) {
      if(this.visible) {
        this.session.removeAnnotation(holder);
      } else {
        this.session.implementSetHoleAnnotationVisibility(holder, (DrawingView)this.drawingView, !this.visible);
      }
    }
    this.session.getObservationContext().newModifyNote((Object)this.drawingView, (Object)((DrawingView)this.drawingView).getSheetLocal(), IDrawingSession.DONOTREBUILDTHISVIEW);
    return null;
  }

  private IAnnotationHolder holeAnnotationHolder;
  private DrawingSession session;
  public readonly IProjectedTopology projectedTopology;
  public readonly IDrawingView drawingView;
  public readonly bool visible;

}

//<summary>
//Inner class for DrawingSession.
//This is the undo-redo mechanism for the SetExternalThreadCalloutVisibility operation.
//</summary>

public class ShowExternalThreadCalloutForBossChange : ChangeItem {
  /// <param name="session"></param>
  /// <param name="drawingView"></param>
  /// <param name="projectedTopology"></param>
  /// <param name="visible"></param>
  public ShowExternalThreadCalloutForBossChange(DrawingSession session, IDrawingView drawingView, IProjectedTopology projectedTopology, bool visible) 
  : base(){
    this.session = session;
    this.drawingView = drawingView;
    this.projectedTopology = projectedTopology;
    this.visible = visible;
  }

  /// <returns></returns>
  public override Object implementApply() {
    this.session.setAnnotationOwner(this.drawingView);
    //YOU NEED TO DO A DIFFERENT ALGORITHM
    //FOR FHL VIEWS THAN THE ISECTION (NON-FHL) VIEWCASES.
    IFace face = null;
    IEdge edge = null;
    if(this.projectedTopology is IProjectedSegment) {
      IProjectedSegment segment = (IProjectedSegment)this.projectedTopology;
      IProjectedEdge projectedEdge = segment.getProjectedEdge();
      edge = projectedEdge.getEdge();
      face = projectedEdge.getFace();
    } else if(this.projectedTopology is IProjectedFHLSilhouetteEdge) {
      IProjectedFHLSilhouetteEdge silhouetteEdge = (IProjectedFHLSilhouetteEdge)this.projectedTopology;
      face = silhouetteEdge.getSilhouetteFace();
    } else {
      ProjectedFHLEdge fhlEdge = (ProjectedFHLEdge)this.projectedTopology;
      edge = fhlEdge.getEdge();
    }
    Sequence callouts = this.drawingView.findExternalThreadCalloutsForEdge(edge, face, ((IProjectedObject)this.projectedTopology).getMemberGuid());
    // Callouts are created only when showing and none exist yet. When hiding, an empty result
    // leaves the loop with nothing to do.
    if(this.visible && callouts.isEmpty()) {
      callouts = ((DrawingView)this.drawingView).createExternalThreadCalloutsForEdge(edge, face, ((IProjectedObject)this.projectedTopology).getMemberGuid(), this.session.getHeaderProperties());
    }
    for(ForwardIterator iterator = callouts.start();!iterator.atEnd();) {
      IAnnotationHolder holder = (IAnnotationHolder)iterator.nextElement();
      // Hiding removes each callout holder, so a later show creates new ones through the create
      // call.
      if(!this.visible) {
        this.session.removeAnnotation(holder);
      } else {
        this.session.implementSetExternalThreadCalloutVisibility(holder, (DrawingView)this.drawingView, this.visible);
      }
    }
    this.session.getObservationContext().newModifyNote((Object)this.drawingView, (Object)((DrawingView)this.drawingView).getSheetLocal(), IDrawingSession.DONOTREBUILDTHISVIEW);
    return null;
  }

  //<summary>
  //Resets the thread callout visibility to the opposite of what it is now.
  //</summary>
  /// <returns></returns>
  public override Object implementUnapply() {
    this.session.setAnnotationOwner(this.drawingView);
    //YOU NEED TO DO A DIFFERENT ALGORITHM
    //FOR FHL VIEWS THAN THE ISECTION (NON-FHL) VIEWCASES.
    IFace face = null;
    IEdge edge = null;
    if(this.projectedTopology is IProjectedSegment) {
      IProjectedSegment segment = (IProjectedSegment)this.projectedTopology;
      IProjectedEdge projectedEdge = segment.getProjectedEdge();
      edge = projectedEdge.getEdge();
      face = projectedEdge.getFace();
    } else if(this.projectedTopology is IProjectedFHLSilhouetteEdge) {
      IProjectedFHLSilhouetteEdge silhouetteEdge = (IProjectedFHLSilhouetteEdge)this.projectedTopology;
      face = silhouetteEdge.getSilhouetteFace();
    } else {
      ProjectedFHLEdge fhlEdge = (ProjectedFHLEdge)this.projectedTopology;
      edge = fhlEdge.getEdge();
    }
    Sequence callouts = this.drawingView.findExternalThreadCalloutsForEdge(edge, face, ((IProjectedObject)this.projectedTopology).getMemberGuid());
    // Undo inverts apply. It creates callouts when apply hid them and removes them when apply
    // showed them.
    if(!this.visible && callouts.isEmpty()) {
      callouts = ((DrawingView)this.drawingView).createExternalThreadCalloutsForEdge(edge, face, ((IProjectedObject)this.projectedTopology).getMemberGuid(), this.session.getHeaderProperties());
    }
    for(ForwardIterator iterator = callouts.start();!iterator.atEnd();) {
      IAnnotationHolder holder = (IAnnotationHolder)iterator.nextElement();
      if(this.visible) {
        this.session.removeAnnotation(holder);
      } else {
        this.session.implementSetExternalThreadCalloutVisibility(holder, (DrawingView)this.drawingView, !this.visible);
      }
    }
    this.session.getObservationContext().newModifyNote((Object)this.drawingView, (Object)((DrawingView)this.drawingView).getSheetLocal(), IDrawingSession.DONOTREBUILDTHISVIEW);
    return null;
  }

  private DrawingSession session;
  public readonly IProjectedTopology projectedTopology;
  public readonly IDrawingView drawingView;
  public readonly bool visible;

}

//<summary>
//Inner class for DrawingSession.
//This is the undo-redo mechanism for the setDimensionsVisibility method.
//</summary>

public class ReProjectDesignDimensionsChange : ChangeItem {
  /// <param name="session"></param>
  /// <param name="drawingView"></param>
  /// <param name="visible"></param>
  /// <param name="oldDimensions"></param>
  /// <param name="drawing"></param>
  /// <param name="viewAssignments"></param>
  public ReProjectDesignDimensionsChange(DrawingSession session, DrawingView drawingView, bool visible, Sequence oldDimensions, Drawing drawing, Sequence viewAssignments) 
  : base(){
    this.session = session;
    this.drawingView = drawingView;
    this.visible = visible;
    this.oldDimensions = oldDimensions;
    this.drawing = drawing;
    this.viewAssignments = viewAssignments;
  }

  /// <returns></returns>
  public override Object implementApply() {
    // Redo projects the dimensions again instead of restoring a saved set, so the result follows
    // the current model.
    this.drawingView.reProjectDesignDimensions(this.visible);
    this.session.getObservationContext().newModifyNote((Object)this.drawingView, (Object)((SheetInhabitant)this.drawingView).getSheet(), IDrawingSession.DONOTREBUILDTHISVIEW);
    return null;
  }

  /// <returns></returns>
  public override Object implementUnapply() {
    // Undo puts back the dimension sequence captured before the change and clears the view
    // assignments recorded for it. Both sequences must come from before apply.
    this.drawingView.getBlockDefinitionLocal().setDimensions(this.oldDimensions);
    this.drawing.clearViewAssignments(this.viewAssignments);
    this.session.getObservationContext().newModifyNote((Object)this.drawingView, (Object)((SheetInhabitant)this.drawingView).getSheet(), IDrawingSession.DONOTREBUILDTHISVIEW);
    return null;
  }

  private DrawingSession session;
  public readonly bool visible;
  public readonly Sequence oldDimensions;
  public readonly Sequence viewAssignments;
  public readonly Drawing drawing;
  public readonly DrawingView drawingView;

}

//<summary>
//Inner class for DrawingSession.
//This is the undo-redo mechanism for aligning a view to its reference view.
//</summary>

public class RestoreAlignmentChange : ChangeItem {
  /// <param name="session"></param>
  /// <param name="alignedView"></param>
  public RestoreAlignmentChange(DrawingSession session, AlignedView alignedView) 
  : base(){
    this.session = session;
    this.alignedView = alignedView;
    this.offsetChanged = false;
    this.scaleChanged = false;
  }

  /// <returns></returns>
  public override Object implementApply() {
    ((EngineeringSession)this.session).startRecordingAndObserving();
    // The old scale is captured before any change so that undo can apply it again. It is taken on
    // every apply, so a redo captures the scale the view has at that moment.
    this.scaleNumerator = ((SheetInhabitant)this.alignedView).getScaleNumerator();
    this.scaleDenominator = ((SheetInhabitant)this.alignedView).getScaleDenominator();
    //ALIGN THE VIEW
    this.alignedView.setAlignment(true);
    //ALIGN THE SCALE
    IDrawingView referenceView = ((DependentView)this.alignedView).getReferenceViewLocal();
    PointUV origin = ((SheetInhabitant)this.alignedView).getProjectedWorldOrigin();
    PointUV referenceOrigin = ((ISheetInhabitant)referenceView).getProjectedWorldOrigin();
    // Projects the view's origin onto the line through the reference origin along the alignment
    // direction. For example, with origin (10,4), reference origin (0,0) and alignment vector
    // (1,0), the delta is (10,4), the distance is 10, the aligned origin is (10,0) and the offset
    // is (0,-4).
    VectorUV originDelta = origin.subtract(referenceOrigin).asVector();
    // The vector is normalized so that the dot product below is a true distance along the
    // alignment line and scale() moves by exactly that distance.
    VectorUV alignmentVector = this.alignedView.getAlignmentVector().normalize();
    double distance = alignmentVector.dotProduct(originDelta);
    PointUV alignedOrigin = referenceOrigin.offset(alignmentVector.scale(distance));
    this.offsetVector = new VectorUV(origin, alignedOrigin);
    // The reference view's scale is applied only when the two scales differ, and scaleChanged
    // records this so that undo knows a scale was applied.
    if(((SheetInhabitant)this.alignedView).getScale() != ((IDraftingComponent)referenceView).getScale()) {
      ((DrawingView)this.alignedView).applyScale(((IDraftingComponent)referenceView).getScaleDenominator(), ((IDraftingComponent)referenceView).getScaleNumerator());
      this.scaleChanged = true;
    }
    // Offsets of 1E-06 or less count as already aligned, so a view that is already in place is not
    // moved and gets no note.
    if(this.offsetVector.getLength() > 1E-06) {
      ((DrawingView)this.alignedView).applyOffset(this.offsetVector.asPoint());
      this.offsetChanged = true;
    }
    // A single RESTOREALIGNMENT note covers both the scale change and the offset change. No note
    // is raised when neither one happened.
    if(this.scaleChanged || this.offsetChanged) {
      this.session.getObservationContext().newModifyNote((Object)this.alignedView, (Object)((SheetInhabitant)this.alignedView).getSheet(), IDrawingSession.RESTOREALIGNMENT);
    }
    ((EngineeringSession)this.session).stopRecordingAndObserving();
    return null;
  }

  /// <returns></returns>
  public override Object implementUnapply() {
    ((EngineeringSession)this.session).startRecordingAndObserving();
    //UNALIGN THE VIEW
    this.alignedView.setAlignment(false);
    // Undo applies the stored scale whenever a scale was applied, whether or not an offset was
    // also applied.
    if(this.scaleChanged) {
      ((DrawingView)this.alignedView).applyScale(this.scaleDenominator, this.scaleNumerator);
    }
    //restore OFFSET
    if(this.offsetChanged) {
      ((DrawingView)this.alignedView).applyOffset(this.offsetVector.reverse().asPoint());
    }
    if(this.scaleChanged || this.offsetChanged) {
      this.session.getObservationContext().newModifyNote((Object)this.alignedView, (Object)((SheetInhabitant)this.alignedView).getSheet(), IDrawingSession.RESTOREALIGNMENT);
    }
    ((EngineeringSession)this.session).stopRecordingAndObserving();
    return null;
  }

  /// <summary>
  /// These hold the scale read on the last apply and are used only when undoing with scaleChanged
  /// true.
  /// </summary>
  private double scaleNumerator;
  private double scaleDenominator;
  private VectorUV offsetVector;
  private bool offsetChanged;
  private bool scaleChanged;
  private DrawingSession session;
  public readonly AlignedView alignedView;

}

//<summary>
//Inner class for DrawingSession.
//This is the undo-redo mechanism for the SetDrgTableBorderType operation.
//</summary>

public class SetDrawingTableBorderTypeChange : ChangeItem {
  /// <param name="session"></param>
  /// <param name="table"></param>
  /// <param name="newBorderType"></param>
  /// <param name="oldBorderType"></param>
  public SetDrawingTableBorderTypeChange(DrawingSession session, IDrawingTable table, int newBorderType, int oldBorderType) 
  : base(){
    this.session = session;
    this.table = table;
    this.newBorderType = newBorderType;
    this.oldBorderType = oldBorderType;
  }

  /// <returns></returns>
  public override Object implementApply() {
    // The border type is stored as plain integers. Apply and undo simply set one value or the
    // other, with no check of the current border.
    this.session.implementSetDrgTableBorderType((DrawingTable)this.table, this.newBorderType);
    return null;
  }

  /// <returns></returns>
  public override Object implementUnapply() {
    this.session.implementSetDrgTableBorderType((DrawingTable)this.table, this.oldBorderType);
    return null;
  }

  private DrawingSession session;
  public readonly int newBorderType;
  public readonly IDrawingTable table;
  public readonly int oldBorderType;

}

//<summary>
//Inner class for DrawingSession.
//This is the undo-redo mechanism for the method setEdgeSegmentVisibilityProperties.
//</summary>

public class SetEdgeSegmentHeaderPropertiesChange : ChangeItem {
  /// <param name="session"></param>
  /// <param name="drawingView"></param>
  /// <param name="target"></param>
  /// <param name="newProperties"></param>
  /// <param name="oldProperties"></param>
  public SetEdgeSegmentHeaderPropertiesChange(DrawingSession session, DrawingView drawingView, com.renvonix.design.ops.OperationTargetProxy target, EntityHeaderProperties newProperties, EntityHeaderProperties oldProperties) 
  : base(){
    this.session = session;
    this.drawingView = drawingView;
    this.target = target;
    this.newProperties = newProperties;
    this.oldProperties = oldProperties;
  }

  /// <returns></returns>
  public override Object implementApply() {
    // The header properties are replaced as whole objects. Undo needs the old properties captured
    // before the change.
    this.drawingView.setEdgeSegmentHeaderProperties(this.target, this.newProperties);
    // A VISIBILITY note tells observers that edge display changed on this view's sheet.
    this.session.getObservationContext().newModifyNote((Object)this.drawingView, (Object)this.drawingView.getSheetLocal(), IDrawingSession.VISIBILITY);
    return null;
  }

  /// <returns></returns>
  public override Object implementUnapply() {
    this.drawingView.setEdgeSegmentHeaderProperties(this.target, this.oldProperties);
    this.session.getObservationContext().newModifyNote((Object)this.drawingView, (Object)this.drawingView.getSheetLocal(), IDrawingSession.VISIBILITY);
    return null;
  }

  private DrawingSession session;
  public readonly EntityHeaderProperties newProperties;
  public readonly EntityHeaderProperties oldProperties;
  public readonly com.renvonix.design.ops.OperationTargetProxy target;
  public readonly DrawingView drawingView;

}

//<summary>
//Inner class for DrawingSession.
//This is the undo-redo mechanism for the add image view operation.
//</summary>

public class AddImageViewItem : StandardNewItem {
  /// <param name="session"></param>
  /// <param name="sheet"></param>
  /// <param name="imageView"></param>
  public AddImageViewItem(DrawingSession session, DrawingSheet sheet, ImageView imageView) 
  : base(){
    this.session = session;
    this.sheet = sheet;
    this.imageView = imageView;
  }

  /// <summary>
  /// The image view already exists when this item is made, so creating it needs no work here.
  /// </summary>
  public override void implementNew() {
  }

  /// <returns></returns>
  public override Restorer implementRemove() {
    // The restorer returned by the removal is what implementRestore later uses to put the view
    // back. This method must return it.
    return this.session.implementRemoveImageView(this.sheet, this.imageView);
  }

  /// <param name="restorer"></param>
  public override void implementRestore(Restorer restorer) {
    restorer.restore();
    // The add note names the session's active sheet, not the stored sheet. It is raised after the
    // restorer runs, so observers see the view once it is back in place.
    this.session.getObservationContext().newAddNote((Object)this.imageView, (Object)this.session.activeSheet);
  }

  private DrawingSession session;
  public readonly ImageView imageView;
  public readonly DrawingSheet sheet;

}

//<summary>
//Inner class for DrawingSession.
//This is the undo-redo mechanism for the keepView operation, when false is passed in.
//If true is passed in the normal viewWorld history stuff takes care of the undo-redo stuff.
//</summary>

public partial class BreakAlignmentChange : ChangeItem {
  /// <param name="session"></param>
  /// <param name="alignedView"></param>
  public BreakAlignmentChange(DrawingSession session, AlignedView alignedView) 
  : base(){
    this.session = session;
    this.alignedView = alignedView;
  }

  /// <returns></returns>
  public override Object implementApply() {
    // This covers only keepView with false. Applying clears the alignment flag and undo sets it
    // again, without moving or scaling the view.
    this.alignedView.setAlignment(false);
    return null;
  }

  /// <returns></returns>
  public override Object implementUnapply() {
    this.alignedView.setAlignment(true);
    return null;
  }

  private DrawingSession session;
  public readonly AlignedView alignedView;

}
///////////////////////////// END INNER CLASSES ///////////////////////////////////////
}
}
