/*
 * Models a numbered balloon callout with one leader, built from a circle, hexagon, line or no
 * outline, plus an optional split line. Size, shape and font come from the annotation options
 * unless an override flag and override options are both present. Setters for these write to the
 * override options and raise the flag, and the getters then read from there. Layout works in a
 * local frame divided by the text scale and then multiplied back, so `getAttachmentPoint`,
 * `createTextObjects` and `getAnnotationFigure` must share the same formulas to stay aligned. Each
 * data setter calls `resetCachedData` so derived geometry is rebuilt.
 */
using System;

using com.renvonix.BOM;
using com.renvonix.design;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.drawing {
  /// <summary>
  /// The balloon's local frame has its left edge at the origin and its centre at (diameter/2, 0),
  /// so attachment points and text positions are measured from the left end.
  /// </summary>
  public class CalloutAnnotation : Annotation {
    public const int REGULAR_STYLE = 0;
    public const int SPLIT_STYLE = 1;
    public const String DISSOCIATED_TEXT = "?";
    /// <summary>
    /// Shown alongside `DISSOCIATED_TEXT` when a callout has lost its BOM link.
    /// </summary>
    public const int DISSOCIATED_COLOR = unchecked((int) 0xFFFF0000);
    public const int SHAPE_CIRCLE = 0;
    public const int SHAPE_HEXAGON = 1;
    public const int SHAPE_LINE = 2;
    public const int SHAPE_NONE = 3;
    /// <summary>
    /// The three override masks are distinct single bits, so they can be combined and tested on
    /// their own with a bitwise AND.
    /// </summary>
    public const int OVERRIDE_BOM_CALLOUT_SIZE = 0x0010000;
    public const int OVERRIDE_BOM_CALLOUT_SHAPE = 0x0020000;
    public const int OVERRIDE_BOM_CALLOUT_FONT = 0x0040000;

    private int style;
    private BOMRecordID bomRecordID;
    /// <summary>
    /// Each of the two record IDs and item numbers has its own override variant, and `isOverride`
    /// selects which item number is displayed and tested for dissociation.
    /// </summary>
    private BOMRecordID bomRecordIDOverride;
    private String itemNumber, itemNumberOverride;
    private String customText;
    private bool isOverride;

    /// <summary>
    /// Starts with one leader using the inherited arrow head, attachment index 0, the leader shown,
    /// and smart anchoring off.
    /// </summary>
    public CalloutAnnotation(AnnotationOptions annotationOptions,
                             EntityHeaderProperties headerProperties)
        : base(annotationOptions, headerProperties)
    {
      style = REGULAR_STYLE;
      isOverride = false;
      getLeaders().add(new Leader(getArrowHead()));
      setHasLeader(true);
      setAttachmentPointIndex(0);
      setSmartAnchor(false);
    }

    /// <summary>
    /// Builds the outline spanning u from 0 to diameter, centred at (radius, 0). Example: diameter
    /// 10 gives a circle of radius 5 at (5,0). A shape value with no matching case adds nothing, as
    /// does SHAPE_NONE.
    /// </summary>
    public static FigureUV getBalloonFigure(int shape, int style, double diameter) {
      CompositeFigureUV balloonFigure = new CompositeFigureUV();

      double radius = diameter / 2;

      switch (shape) {
      case SHAPE_CIRCLE:
        balloonFigure.addFigure(new CircleUV(new PointUV(radius, 0), radius));
        break;
      case SHAPE_HEXAGON:
        // 60 degree intervals
        double hexRadianIncrement = Math.PI / 3;
        PointUV centerPoint = new PointUV(radius, 0);
        // Vertices go round from angle 0, which is (diameter, 0), in 60-degree steps, and the list
        // repeats that first vertex at the end to close the hexagon.
        balloonFigure.addFigure(new PolyLineUV(new PointUV[] { 
          new PointUV(diameter, 0),
          new PointUV(centerPoint.u + Math.Cos(hexRadianIncrement * 1) * radius, centerPoint.v + Math.Sin(hexRadianIncrement * 1) * radius),
          new PointUV(centerPoint.u + Math.Cos(hexRadianIncrement * 2) * radius, centerPoint.v + Math.Sin(hexRadianIncrement * 2) * radius),
          new PointUV(centerPoint.u + Math.Cos(hexRadianIncrement * 3) * radius, centerPoint.v + Math.Sin(hexRadianIncrement * 3) * radius),
          new PointUV(centerPoint.u + Math.Cos(hexRadianIncrement * 4) * radius, centerPoint.v + Math.Sin(hexRadianIncrement * 4) * radius),
          new PointUV(centerPoint.u + Math.Cos(hexRadianIncrement * 5) * radius, centerPoint.v + Math.Sin(hexRadianIncrement * 5) * radius),
          new PointUV(diameter, 0)
        }));
        break;
      case SHAPE_LINE:
        balloonFigure.addFigure(new LineUV(new PointUV(0, 0), new PointUV(diameter, 0)));
        break;
      case SHAPE_NONE:
        break;
      }

      // Split style adds a horizontal divider through the centre line, whatever the shape is.
      if (style == SPLIT_STYLE)
        balloonFigure.addFigure(new LineUV(new PointUV(0, 0), new PointUV(diameter, 0)));

      return balloonFigure;
    }

    /// <summary>
    /// Copies every callout field onto a new instance, then moves its anchor to `shoulder` and
    /// rebuilds its leaders from `roots`. `superCopy` runs first so the later setters are not
    /// overwritten by base-class state.
    /// </summary>
    public override Annotation copyTransform(Sequence roots, PointXYZ shoulder) {
      Annotation annotation = new CalloutAnnotation(
                                           getAnnotationOptions(),
                                           getHeaderProperties().copy());
      superCopy(annotation);
      
      CalloutAnnotation newAnnotation = (CalloutAnnotation)annotation;
      newAnnotation.style = style;
      newAnnotation.bomRecordID = bomRecordID;
      newAnnotation.bomRecordIDOverride = bomRecordIDOverride;
      newAnnotation.itemNumber = itemNumber;
      newAnnotation.itemNumberOverride = itemNumberOverride;
      newAnnotation.customText = customText;
      newAnnotation.isOverride = isOverride;
      
      newAnnotation.setAttachmentPointIndex(getAttachmentPointIndex());
      newAnnotation.setAnchorPoint(new PointHolderXYZ(shoulder));
      newAnnotation.setLeaders(leadersCopyTransform(roots, shoulder));
      
      return newAnnotation;
    }

    public virtual void dump() {
      Console.Out.WriteLine("\nCallout = " + this);
      Console.Out.WriteLine("style\t" + style);
      Console.Out.WriteLine("bomRecordID\t" + bomRecordID);
      Console.Out.WriteLine("bomRecordIDOverride\t" + bomRecordIDOverride);
      Console.Out.WriteLine("itemNumber\t" + itemNumber);
      Console.Out.WriteLine("itemNumberOverride\t" + itemNumberOverride);
      Console.Out.WriteLine("customText\t" + customText);
      Console.Out.WriteLine("override\t" + isOverride);
      Console.Out.WriteLine("Show leader\t" + hasLeader());
      if (getAnchorPoint() != null)
        Console.Out.WriteLine("AnchorPoint\t" + getAnchorPoint().getPoint());
      else Console.Out.WriteLine("AnchorPoint\tNULL");
      if (getLeaders() != null && getLeaders().size() > 0)
        Console.Out.WriteLine("LeaderToPoint\t" +  ((Leader) getLeaders().front()).getToPoint().getPoint());
      else Console.Out.WriteLine("LeaderToPoint\tNULL");
      Console.Out.WriteLine("TextSize\t"+getTextScale());
      Console.Out.WriteLine("Diameter\t"+getDiameter());
    }

    /// <summary>
    /// Returns where the leader meets the balloon, in the balloon's local frame, or null when there
    /// is no leader or no intersection. `endCenter` is the leader's balloon end relative to the
    /// anchor.
    /// </summary>
    public override PointUV getAttachmentPoint() {
      if (hasLeader()) {
        PointXYZ anchor = getAnchorPoint().getPoint();
        PointXYZ onBalloon = ((Leader) getAllLeaders().front()).getToPoint().getPoint();
        PointUV endCenter = new PointUV(onBalloon.x - anchor.x, onBalloon.y - anchor.y);
        int shapeTest = getShape();
        // Dividing by the text scale here and multiplying by `scale` below cancel out. Example:
        // bomSize 10 and text scale 2 give a local diameter of 10·PPM/2 and a final width of
        // 10·PPM.
        double diameter = getDiameter() * POINTS_PER_MILLIMETER / getTextScale();
        double buffer = diameter / 2;
        double scale = getTextScale();

        // For a line shape or a bent leader, the leader attaches at the right end (diameter·scale,
        // 0) when its end lies beyond the balloon centre in u, and otherwise at the left end, the
        // origin.
        if (shapeTest == SHAPE_LINE || bentLeader()) {
          if ((buffer * scale) < endCenter.u)
            return new PointUV(diameter*scale, 0);
          else return PointUV.ORIGIN_UV;
        }
        else {
          // The segment runs from the balloon centre to the leader end. SHAPE_NONE is treated as a
          // circle so there is still an outline to intersect, and the first intersection found is
          // used.
          LineUV leaderLine = new LineUV(new PointUV(buffer * scale, 0), endCenter);
          FigureUV balloonFigure = getBalloonFigure(
                                      shapeTest == SHAPE_NONE ? SHAPE_CIRCLE : shapeTest,
                                      style,
                                      diameter * scale);
          Sequence intersectPoints = balloonFigure.getIntersectionsWithLine(leaderLine, false);
          if (!intersectPoints.isEmpty())
            return ((PointUV) intersectPoints.front());
        }
      }
      return null;
    }

    public virtual BOMRecordID getBOMRecordID() {
      return bomRecordID;
    }

    public virtual BOMRecordID getBOMRecordIDOverride() {
      return bomRecordIDOverride;
    }

    public virtual String getCustomText() {
      return customText;
    }

    /// <summary>
    /// Uses the override size only when the size flag is set and override options exist, and
    /// otherwise falls back to the base options. `getFont` and `getShape` follow the same rule.
    /// </summary>
    public virtual double getDiameter() {
      double rval;
         if ((getOverrideFlags() & OVERRIDE_BOM_CALLOUT_SIZE) == 
            OVERRIDE_BOM_CALLOUT_SIZE && getOverrideAnnotationOptions() != null) {
        rval = getOverrideAnnotationOptions().bomSize;
      }
      else {
        rval = getAnnotationOptions().bomSize;
      }
      return rval;
    }

    public override FontDescription getFont() {
      FontDescription rval;
      if ((getOverrideFlags() & OVERRIDE_BOM_CALLOUT_FONT) == 
         OVERRIDE_BOM_CALLOUT_FONT && getOverrideAnnotationOptions() != null) {
        rval = getOverrideAnnotationOptions().bomFont;
      }
      else {
        rval = getAnnotationOptions().bomFont;
      }
      return rval;
    }

    public virtual String getItemNumber() {
      return itemNumber;
    }

    public virtual String getItemNumberOverride() {
      return itemNumberOverride;
    }

    public virtual bool getOverride() {
      return isOverride;
    }

    public virtual int getShape() {
      int rval;
         if ((getOverrideFlags() & OVERRIDE_BOM_CALLOUT_SHAPE) == 
            OVERRIDE_BOM_CALLOUT_SHAPE && getOverrideAnnotationOptions() != null) {
        rval = getOverrideAnnotationOptions().bomShape;
      }
      else {
        rval = getAnnotationOptions().bomShape;
      }
      return rval;
    }

    public virtual int getStyle() {
      return style;
    }

    /// <summary>
    /// The font size is converted by MILLIMETER_PER_POINTS, and all layout in this class divides or
    /// multiplies by the result.
    /// </summary>
    public virtual double getTextScale() {
      return getFont().getSize() * MILLIMETER_PER_POINTS;
    }

    /// <summary>
    /// A callout is dissociated when its active item number, chosen by `isOverride`, equals
    /// DISSOCIATED_TEXT. A null item number counts as not dissociated.
    /// </summary>
    public virtual bool isDissociated() {
      bool rval;
      if (isOverride == false) {
        rval = (itemNumber != null && itemNumber.Equals(DISSOCIATED_TEXT));
      }
      else {
        rval = (itemNumberOverride != null && itemNumberOverride.Equals(DISSOCIATED_TEXT));
      }
      return rval;
    }

    /// <summary>
    /// True only when an attachment point exists and is not the left end of the balloon. The check
    /// depends on the left/right choice made in `getAttachmentPoint`.
    /// </summary>
    public override bool isLeaderToTheRight() {
      return getAttachmentPoint() != null && !getAttachmentPoint().Equals(PointUV.ORIGIN_UV);
    }

    public virtual void setBOMRecordID(BOMRecordID bomRecordID) {
      this.bomRecordID = bomRecordID;
      resetCachedData();
    }

    public virtual void setBOMRecordIDOverride(BOMRecordID bomRecordIDOverride) {
      this.bomRecordIDOverride = bomRecordIDOverride;
      resetCachedData();
    }

    public virtual void setCustomText(String customText) {
      this.customText = customText;
      resetCachedData();
    }

    /// <summary>
    /// A new value is written only if it differs from the current one, and it then raises the size
    /// flag and moves the leader end to suit the new size. The cache is reset either way.
    /// </summary>
    public virtual void setDiameter(double diameter) {
      if (getDiameter() != diameter) {
        setOverrideFlags(OVERRIDE_BOM_CALLOUT_SIZE);
        getOverrideAnnotationOptions().bomSize = diameter;
        updateLeaderPoint(getAnchorPoint());
      }
      resetCachedData();
    }

    public virtual void setItemNumber(String itemNumber) {
      this.itemNumber = itemNumber;
      resetCachedData();
    }

    public virtual void setItemNumberOverride(String itemNumberOverride) {
      this.itemNumberOverride = itemNumberOverride;
      resetCachedData();
    }

    public virtual void setOverride(bool isOverride) {
      this.isOverride = isOverride;

      resetCachedData();
    }

    /// <summary>
    /// Like `setShape`, this writes the override and resets the cache only when the value changes,
    /// so setting the same font leaves the override flag alone.
    /// </summary>
    public override void setFont(FontDescription font) {
      if (getFont().Equals(font) == false) {
        setOverrideFlags(OVERRIDE_BOM_CALLOUT_FONT);
        getOverrideAnnotationOptions().bomFont = font;
        resetCachedData();
      }
    }

    public virtual void setShape(int shape) {
      if (getShape() != shape) {
        setOverrideFlags(OVERRIDE_BOM_CALLOUT_SHAPE);
        getOverrideAnnotationOptions().bomShape = shape;
        resetCachedData();
      }
    }

    public virtual void setStyle(int style) {
      this.style = style;
      resetCachedData();
    }

    public override String ToString() {
      return "Callout";
    }


    /// <summary>
    /// Produces the item-number text and, for split style, the custom text below it. Both are
    /// positioned in the local frame and scaled by the text scale, and a null string becomes empty.
    /// </summary>
    public override Sequence createTextObjects() {
      bool useOverride = true;
      
      Sequence rval = new Array();
      double diameter = getDiameter() * POINTS_PER_MILLIMETER / getTextScale();
      TextBundle bundle = new TextBundle(getFont(), 34);
      String tagText = isOverride == useOverride ? itemNumberOverride : itemNumber;
      // Split style or a line shape raises the number a quarter-diameter above the centre line, so
      // it sits above the divider or line. Otherwise the number is centred at (diameter/2, 0).
      PointUV point = style == SPLIT_STYLE || getShape() == SHAPE_LINE ? new PointUV(diameter / 2, diameter / 4) : new PointUV(diameter / 2, 0);
      Text text = new Text(point.scale(getTextScale()), bundle, tagText != null ? tagText : "");
      rval.add(text);
      if (style == SPLIT_STYLE) {
        bundle = new TextBundle(getFont(), 34);
        // The custom text is mirrored a quarter-diameter below the centre line, under the divider.
        point = new PointUV(diameter / 2, -(diameter / 4));
        text = new Text(point.scale(getTextScale()), bundle, customText != null ? customText : "");
        rval.add(text);
      }
      return rval;
    }

    /// <summary>
    /// Builds the outline at the local diameter and then scales it by the text scale, so its final
    /// width is bomSize·POINTS_PER_MILLIMETER.
    /// </summary>
    public override FigureUV getAnnotationFigure() {
      double diameter = getDiameter() * POINTS_PER_MILLIMETER / getTextScale();
      FigureUV rval;
      rval = getBalloonFigure(getShape(), getStyle(), diameter);
      rval.applyTransform(TransformUV.newScale(getTextScale()));
      return rval;
    }
  }
}
