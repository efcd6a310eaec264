/*
 * Links one design dimension, identified by a guid, to the drawing view that displays it, and
 * tracks whether it is still unplaced. Each projection method transforms the dimension into a
 * view's plane. getAvailableProjectedDimension and getNewlyAvailableProjectedDimension claim the
 * adapter for a view only when it is eligible and survives clipping, while
 * getCurrentlyProjectedDimension serves only the view already holding it. reconcile copies the
 * view and flag from a previous adapter, and terminate drops the object references.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.cor;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.design;
using com.renvonix.engineering;
using com.fenvovio.jgl;

using com.renvonix.drawing;
using com.renvonix.net.collaboration;

using Guid = com.renvonix.utils.Guid;

namespace com.renvonix.drawing.server {

 public class DrawingDimensionAdapter {

  private Guid guid;
  private DrawingView displayingView = null;
  /// <summary>
  /// Starts true unless given otherwise; successful projections and every matchTextPoint call clear
  /// it.
  /// </summary>
  private bool newOrUnreconciled = true;

  [NonSerialized()]
  [JavaFlags(0x82)]
  private IDesignDimension designDimension = null;

  public DrawingDimensionAdapter(IDesignDimension designDimension) {
   this.designDimension = designDimension;
   this.guid = designDimension.getGuid();
  }

  /// <summary>
  /// Leaves designDimension null, so methods that read it need an adapter built by the other
  /// constructor.
  /// </summary>
  public DrawingDimensionAdapter(Guid guid, bool isNew) {
   this.guid = guid;
   newOrUnreconciled = isNew;
  }

  /// <summary>
  /// A null old adapter changes nothing; otherwise its flag and displaying view replace this one's,
  /// while guid and designDimension stay.
  /// </summary>
  public virtual void reconcile(DrawingDimensionAdapter oldAdapter) {
   if (oldAdapter == null) {
    return;
   }
   newOrUnreconciled = oldAdapter.newOrUnreconciled;
   displayingView = oldAdapter.displayingView;
  }

  public virtual void setDisplayingView(DrawingView displayingView) {
   this.displayingView = displayingView;
  }

  public virtual IDesignDimension getDesignDimension() {
   return designDimension;
  }

  public virtual DrawingView getDisplayingView() {
   return displayingView;
  }

  public virtual Guid getGuid() {
   return guid;
  }

  public virtual bool isNew() {
   return newOrUnreconciled;
  }

  /// <summary>
  /// The parameter-name hash is used only when guid is null, and it then needs designDimension to
  /// be set.
  /// </summary>
  public override int GetHashCode() {
   return (null != guid) ?
    guid.GetHashCode() :
    StringImpl.hashCode(this.designDimension.getParameter().getName());
  }

  /// <summary>
  /// Guid and flag survive, so hashing still works whenever a guid was set.
  /// </summary>
  public virtual void terminate() {
   displayingView = null;
   designDimension = null;
  }

  [JavaFlags(0)]
  public virtual bool isEligibleToAdd(PlaneXYZ viewPlane) {
   // True only if no view holds the dimension and either the plane normals are parallel or the
   // dimension reports it can move onto the view plane.
   return displayingView == null && (viewPlane.normal.isParallel(designDimension.getPlane().normal) || designDimension.getDimension().isEligibleToMove(designDimension.getPlane(), viewPlane));
  }

  [JavaFlags(0)]
  public virtual DimensionUV getCurrentlyProjectedDimension(DrawingView view) {
   if (displayingView == view) {
    newOrUnreconciled = false;
    return view.transformProjectedDimension(view.getPlane(), designDimension.getPlane(), designDimension.getParameter(), designDimension.getDimension());
   }
   return null;
  }

  [JavaFlags(0)]
  public virtual DimensionUV getAvailableProjectedDimension(DrawingView view) {
   if (isEligibleToAdd(view.getPlane())) {
    DimensionUV result = view.transformProjectedDimension(view.getPlane(), designDimension.getPlane(), designDimension.getParameter(), designDimension.getDimension());
    // The tolerance is the reciprocal of the view's adjusted scale, so a scale of 4 gives 0.25; a
    // clipped result leaves the adapter unclaimed.
    if (!result.isRemovedByClipping(view.getBoundaryClipperSet(), 1.0 / view.getDesignUnitAdjustedScale())) {
     displayingView = view;
     newOrUnreconciled = false;
     return result;
    }
   }
   return null;
  }

  [JavaFlags(0)]
  public virtual DimensionUV getNewlyAvailableProjectedDimension(DrawingView view) {
   // Skipped once the flag is cleared, so only adapters not yet placed or matched are offered.
   if (newOrUnreconciled && isEligibleToAdd(view.getPlane())) {
    DimensionUV result = view.transformProjectedDimension(view.getPlane(), designDimension.getPlane(), designDimension.getParameter(), designDimension.getDimension());
    if (!result.isRemovedByClipping(view.getBoundaryClipperSet(), 1.0 / view.getDesignUnitAdjustedScale())) {
     displayingView = view;
     newOrUnreconciled = false;
     return result;
    }
   }
   return null;
  }

  [JavaFlags(0)]
  public virtual PointUV matchTextPoint(DrawingView view, Sequence originalTextPoints) {
   // Cleared before searching, so the adapter counts as reconciled even when nothing matches.
   newOrUnreconciled = false;
   DimensionUV item = view.transformProjectedDimension(view.getPlane(), designDimension.getPlane(), designDimension.getParameter(), designDimension.getDimension());
   PointUV textPoint = item.getTextPoint();
   ForwardIterator forwardIterator = originalTextPoints.start();
   // The first stored point equal to the projected text point claims the view, and that stored
   // instance is returned.
   while (!forwardIterator.atEnd()) {
    PointUV pointUV = (PointUV)forwardIterator.nextElement();
    if (textPoint.Equals(pointUV)) {
     displayingView = view;
     return pointUV;
    }
   }
   return null;
  }

  public virtual void debugDump(String prefix) {
   if (null == prefix)
    prefix = "";
   Console.WriteLine(prefix + ApplicationContext.getShortClassNameAndHash(this));
   prefix = prefix + "   ";
   Console.WriteLine(prefix + "guid            = " + (null != this.guid ? this.guid.ToString() : "null"));
   Console.WriteLine(prefix + "displayingView  = " + ApplicationContext.getShortClassNameAndHash(displayingView));
   Console.WriteLine(prefix + "isNew           = " + (newOrUnreconciled ? "true" : "false"));
   Console.WriteLine(prefix + "designDimension = " + ApplicationContext.getShortClassNameAndHash(designDimension));
  }

  [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
  [JavaFlags(0x408005)]
  public virtual Object MemberwiseClone() {
   ObjectImpl.clone(this);
   return base.MemberwiseClone();
  }

  [JavaFlags(0x408001)]
  override public String ToString() {
   return ObjectImpl.jloToString(this);
  }

 }

}
