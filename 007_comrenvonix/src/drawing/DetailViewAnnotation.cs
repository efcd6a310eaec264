/*
 * Represents a detail-view marker, which is a bounding outline with a radial leader whose end
 * carries the view name. The anchor point is kept at the centroid of the outline, including after
 * a transform. The leader starts where a ray from the centroid at `leaderAngle` meets the outline
 * and runs `leaderLength` further out. `getChildAnnotations` produces one `ChildAnnotation`,
 * placed just past the leader end, that draws only the name. The figure and text methods rebuild
 * the outline centred at the origin, either in model units or in units divided by
 * MILLIMETER_PER_POINTS.
 */
using System;
using com.renvonix.design;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.drawing {
  public class DetailViewAnnotation : ViewDefinitionProducer {
    /// <summary>
    /// Also sets the default leader length: five times this value, which is 0.5.
    /// </summary>
    public static double TEXT_OFFSET_PADDING = 0.1; // in millimeters
    
    private AngleUV leaderAngle;
    private double leaderLength;
    private DetailingOptions detailingOptions;
    
    public DetailViewAnnotation(AnnotationOptions options,
                                DetailingOptions detailingOptions,
                                EntityHeaderProperties headerProperties,
                                FigureUV boundingFigure,
                                AngleUV leaderAngle,
                                String name)
      : this(options, detailingOptions, headerProperties, boundingFigure, leaderAngle, TEXT_OFFSET_PADDING * 5, name)
    {
    }

    /// <summary>
    /// Sets the angle and length first, then stores the outline as either a composite or a single
    /// figure, and finally anchors the annotation at the outline's centroid.
    /// </summary>
    public DetailViewAnnotation(AnnotationOptions options,
                                DetailingOptions detailingOptions,
                                EntityHeaderProperties headerProperties,
                                FigureUV boundingFigure,
                                AngleUV leaderAngle,
                                double leaderLength,
                                String name)
        : this(options, detailingOptions, headerProperties, name)
    {
      setLeaderAngle(leaderAngle);
      setLeaderLength(leaderLength);

      if (boundingFigure is CompositeFigureUV)
        setViewDefinitionFigure((CompositeFigureUV) boundingFigure);
      else
        setViewDefinitionSingleFigure(boundingFigure);

      setAnchorPoint(boundingFigure.getCentroid().asXYZ());
    }

    /// <summary>
    /// Gives default values, a 45-degree leader of length 0.5, which the longer constructors then
    /// replace.
    /// </summary>
    public DetailViewAnnotation(AnnotationOptions options,
                                DetailingOptions detailingOptions,
                                EntityHeaderProperties headerProperties,
                                String name)
     : base(options, headerProperties, name)
    {
      //this is all default data, the person can change these as they see fit
      leaderAngle = AngleUV.fromDegrees(45);
      leaderLength = TEXT_OFFSET_PADDING * 5;
      this.detailingOptions = detailingOptions;
    }

    /// <summary>
    /// The anchor is re-derived from the transformed outline, so it stays at the centroid.
    /// </summary>
    public override void applyTransform(TransformUV transform) {
      base.applyTransform(transform);

      setAnchorPoint(getViewDefinitionFigure().getCentroid().asXYZ());
    }

    /// <summary>
    /// The copy gets a new header, outline and angle object, carrying over the leader length and
    /// name, and takes its anchor from the copied outline's centroid.
    /// </summary>
    public override Annotation copyTransform(Sequence roots, PointXYZ shoulder) {
      Annotation annotation = new DetailViewAnnotation(
                                           getAnnotationOptions(),
                                           detailingOptions,
                                           getHeaderProperties().copy(),
                                           getViewDefinitionFigure().copy(),
                                           AngleUV.fromRadians(leaderAngle.getRadians()),
                                           leaderLength,
                                           getName());
      return annotation;
    }

    public override ArrowHead getArrowHead() {
      ArrowHead rval;
      rval = detailingOptions.detailViewArrow;
      return rval;
    }

    /// <summary>
    /// Creates the single name label. Its offset from the anchor lies along the leader angle at
    /// start radius + leader length + TEXT_OFFSET_PADDING. Example: a start radius of 5 and length
    /// 0.5 at 45° give an offset of 5.6 units at 45°.
    /// </summary>
    public override Sequence getChildAnnotations() {
      DetailViewAnnotation child = this;
      double leaderStart = child.getLeaderStartRadius();
      PointUV point = PointUV.ORIGIN_UV.getRadialPoint(leaderAngle,  child.getLeaderStartRadius() + getLeaderLength() + child.getTextOffset());

      Array annotations = new Array();
      annotations.add(child.createChildAnnotation(point.asXYZ(), leaderAngle));
      return annotations;
    }

    public override FontDescription getFont() {
      FontDescription rval;
      rval = detailingOptions.detailViewFont;
      return rval;
    }

    /// <summary>
    /// Returns the outline and the leader segment in model coordinates. It builds both around the
    /// origin first and then translates them to the anchor point.
    /// </summary>
    public override CompositeFigureUV getOverriddenLeaderFigure() {
      DetailViewAnnotation child = this;
      CompositeFigureUV rval = child.getCenteredViewDefinitionFigure(PointUV.ORIGIN_UV);
      
      double leaderStart = child.getLeaderStartRadius();
      rval.addFigure(new LineUV(PointUV.ORIGIN_UV.getRadialPoint(leaderAngle, leaderStart),
                                    PointUV.ORIGIN_UV.getRadialPoint(leaderAngle, leaderStart + getLeaderLength())
                                   )
                        );
      PointXYZ point = getAnchorPoint().getPoint();
      rval.applyTransform(TransformUV.newTranslation(point.x, point.y));
      return rval;
    }

    public virtual AngleUV getLeaderAngle() {
      return leaderAngle;
    }
    
    public virtual void setDefaultDetailingOptions(DetailingOptions defaultDetailingOptions) {
      this.detailingOptions = defaultDetailingOptions;
    }

    public virtual void setLeaderAngle(AngleUV leaderAngle) {
      this.leaderAngle = leaderAngle;
      resetCachedData();
    }

    /// <summary>
    /// Places the name at the leader's outer end, in units divided by MILLIMETER_PER_POINTS. The
    /// text anchor code is 32 for quadrants 1 and 4 and 33 for the others.
    /// </summary>
    public override Sequence createTextObjects() {
      DetailViewAnnotation child = this;
      Sequence rval = new Array();
      int annotationAnchor = 33;
      int quadrant = child.getLeaderAngle().getQuadrant();
      if (quadrant == 1 || quadrant == 4) {
        annotationAnchor = 32;
      }
      TextBundle bundle = new TextBundle(
                                    child.getFont(),
                                    annotationAnchor);
      double startRadius = child.getLeaderStartRadius() / Annotation.MILLIMETER_PER_POINTS;
      double leaderLength = getLeaderLength() / Annotation.MILLIMETER_PER_POINTS;
      PointUV point = PointUV.ORIGIN_UV.getRadialPoint(leaderAngle, startRadius + leaderLength);
      Text text = new Text(point, bundle, getName());
      rval.add(text);
      return rval;
    }
    
    /// <summary>
    /// Matches `createTextObjects`. The outline is centred at the origin and scaled by
    /// 1/MILLIMETER_PER_POINTS, and the leader radii are divided by the same factor, so the figure
    /// and the text line up.
    /// </summary>
    public override FigureUV getAnnotationFigure() {
      DetailViewAnnotation child = this;
      CompositeFigureUV boundingFigure = child.getCenteredViewDefinitionFigure(PointUV.ORIGIN_UV);
      TransformUV transform = TransformUV.newScale(1.0 / Annotation.MILLIMETER_PER_POINTS);
      boundingFigure.applyTransform(transform);
      double leaderStart = child.getLeaderStartRadius() / Annotation.MILLIMETER_PER_POINTS;
      double leaderLength = getLeaderLength() / Annotation.MILLIMETER_PER_POINTS;
      boundingFigure.addFigure(new LineUV(PointUV.ORIGIN_UV.getRadialPoint(leaderAngle, leaderStart), 
                                          PointUV.ORIGIN_UV.getRadialPoint(leaderAngle, leaderStart + leaderLength)
                                         )
                              );
      return boundingFigure;
    }

    public override CompositeFigureUV getNewViewDefinitionFigure() {
      DetailViewAnnotation child = this;
      PointXYZ point = getAnchorPoint().getPoint();
      PointUV newCenter = new PointUV(point.x, point.y);
      return child.getCenteredViewDefinitionFigure(newCenter);
    }

    /// <summary>
    /// Works on a copy, so the stored outline never moves, and shifts it by (newCenter − centroid).
    /// The cast requires the stored figure's copy to be a CompositeFigureUV.
    /// </summary>
    private CompositeFigureUV getCenteredViewDefinitionFigure(PointUV newCenter) {
      CompositeFigureUV temp = (CompositeFigureUV) getViewDefinitionFigure().copy();
      PointUV tempCenter = temp.getCentroid();
      TransformUV translation = TransformUV.newTranslation(newCenter.subtract(tempCenter));
      
      temp.applyTransform(translation);

      CompositeFigureUV rval = temp;
      
      return rval;
    }

    public virtual double getLeaderLength() {
      return leaderLength;
    }
    
    /// <summary>
    /// Unlike `setLeaderAngle`, this does not reset the cached data.
    /// </summary>
    public virtual void setLeaderLength(double target) {
      leaderLength = target;
    }

    /// <summary>
    /// Finds the distance from the centroid to the last intersection of a line cast along
    /// `leaderAngle` with the outline. It assumes at least one intersection, since `back()` is
    /// called on the result.
    /// </summary>
    private double getLeaderStartRadius() {
      FigureUV boundingFigure = getViewDefinitionFigure();
      PointUV center = boundingFigure.getCentroid();
      LineUV midLine = new LineUV(center, leaderAngle.asVector().normalize().scale(1000 * 32));
      PointUV endPoint = (PointUV) boundingFigure.getIntersectionsWithLine(midLine, true).back();
      return center.distance(endPoint);
    }

    /// <summary>
    /// Does the same calculation as the private overload, but for any given angle instead of the
    /// stored leader angle.
    /// </summary>
    public virtual double getLeaderStartRadius(AngleUV targetAngle) {
      FigureUV boundingFigure = getViewDefinitionFigure();
      PointUV center = boundingFigure.getCentroid();
      LineUV midLine = new LineUV(center, targetAngle.asVector().normalize().scale(1000 * 32));
      PointUV endPoint = (PointUV) boundingFigure.getIntersectionsWithLine(midLine, true).back();
      return center.distance(endPoint);
    }

    private double getTextOffset() {
      return TEXT_OFFSET_PADDING;
    }

    /// <summary>
    /// `anchor` is an offset that is added to this annotation's anchor. The child is built from a
    /// copy of the outline and a fresh angle, and it shares the same header properties object.
    /// </summary>
    private DetailViewAnnotation createChildAnnotation(PointXYZ anchor, AngleUV leaderAngle) {
      PointXYZ point = getAnchorPoint().getPoint();
      DetailViewAnnotation rval = new ChildAnnotation(
                                  getAnnotationOptions(),
                                  detailingOptions,
                                  getHeaderProperties(),
                                  getViewDefinitionFigure().copy(),
                                  AngleUV.fromRadians(leaderAngle.getRadians()),
                                  leaderLength,
                                  getName());
      
      rval.setAnchorPoint(point.add(anchor));
      
      return rval;
    }

    /// <summary>
    /// A label-only child. It draws no figure, places its name at its own origin, and reports that
    /// it has no children of its own.
    /// </summary>
    public class ChildAnnotation : DetailViewAnnotation {
      public ChildAnnotation(AnnotationOptions options,
                             DetailingOptions detailingOptions,
                             EntityHeaderProperties headerProperties,
                             FigureUV boundingFigure,
                             AngleUV leaderAngle,
                             double leaderLength,
                             String name)
        : base(options, detailingOptions, headerProperties, boundingFigure, leaderAngle, leaderLength, name)
      {
      }

      public override Sequence createTextObjects() {
        int annotationAnchor = 33;
        // Uses the same quadrant-based choice of text anchor as the parent's `createTextObjects`.
        int quadrant = leaderAngle.getQuadrant();
        if (quadrant == 1 || quadrant == 4) {
          annotationAnchor = 32;
        }
        TextBundle bundle = new TextBundle(getFont(), annotationAnchor);
        return new Array(1, new Text(PointUV.ORIGIN_UV, bundle, getName()));
      }

      public override FigureUV getAnnotationFigure() {
        return null;
      }

      public override bool hasChildAnnotations() {
        return false;
      }
    }
  }
}
