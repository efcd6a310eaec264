/*
 * Holds one set of dimension drawing settings: two arrowheads, four flags that suppress each
 * side's dimension and extension line, five spacing lengths and two placement codes. Values come
 * from the full constructor or from the DimensionConstants defaults. Plain virtual get/set pairs
 * read and change them with no checks. MemberwiseClone, which ICloneable.Clone also reaches, gives
 * the copy its own ArrowHead objects; all other fields are value types and are copied directly.
 */
using System;

namespace com.renvonix.engineering
{
[Serializable]
public class DimensionBundle:ICloneable
{

 /// <summary>
 /// ArrowHead is mutable (DimensionOptions.initialize calls its setters), so cloning copies these
 /// instead of letting a copy share them with its source.
 /// </summary>
 private ArrowHead firstArrowHead;
 private ArrowHead secondArrowHead;
 private bool      suppressFirstDimensionLine;
 private bool      suppressFirstExtensionLine;
 private bool      suppressSecondDimensionLine;
 private bool      suppressSecondExtensionLine;

 /// <summary>
 /// Placement codes default to ANNOTATION_PLACEMENT_HORIZONTAL and DIMENSION_LINE_PLACEMENT_SMART;
 /// neither the constructor nor the setters check the range.
 /// </summary>
 private int       annotationPlacement;
 private int       dimLinePlacement;
 /// <summary>
 /// Their defaults change when Localizer.useMetric() is true; for example, the text gap goes from
 /// 0.03 to 2.0.
 /// </summary>
 private double       dimLineOvershoot;
 private double       extensionGap;
 private double       extensionOvershoot;
 private double       shoulderLength;
 private double       textGap;

 /// <summary>
 /// The parameter order differs from the field order: the five doubles come before the two ints.
 /// Swapping two doubles compiles without warning. Arrowheads are stored as given, not copied, and
 /// a null one is accepted here.
 /// </summary>
 public DimensionBundle(ArrowHead         firstArrowHead,
                        ArrowHead         secondArrowHead,
                        bool        suppressFirstDimensionLine,
                        bool        suppressFirstExtensionLine,
                        bool        suppressSecondDimensionLine,
                        bool        suppressSecondExtensionLine,
                        double         dimLineOvershoot,
                        double         extensionGap,
                        double         extensionOvershoot,
                        double         shoulderLength,
                        double        textGap,
                        int         annotationPlacement,
                        int         dimLinePlacement)
 {
  this.firstArrowHead               = firstArrowHead;
  this.secondArrowHead              = secondArrowHead;
  this.suppressFirstDimensionLine   = suppressFirstDimensionLine;
  this.suppressFirstExtensionLine   = suppressFirstExtensionLine;
  this.suppressSecondDimensionLine  = suppressSecondDimensionLine;
  this.suppressSecondExtensionLine  = suppressSecondExtensionLine;

  this.dimLineOvershoot         = dimLineOvershoot;
  this.extensionGap             = extensionGap;
  this.extensionOvershoot       = extensionOvershoot;
  this.shoulderLength           = shoulderLength;
  this.textGap                  = textGap;
  this.annotationPlacement      = annotationPlacement;
  this.dimLinePlacement         = dimLinePlacement;
 }

 /// <summary>
 /// Builds two separate ArrowHead objects so the ends can be edited independently. The defaults are
 /// read when this constructor runs, after the DimensionConstants static constructor has applied
 /// its overrides. In a metric locale the arrows are 3.0 by 1.0; otherwise they are 0.08 by 0.03.
 /// </summary>
 public DimensionBundle()
  :this(new ArrowHead(DimensionConstants.DEFAULT_ARROW_LENGTH,
                     DimensionConstants.DEFAULT_ARROW_WIDTH,
                     DimensionConstants.DEFAULT_ARROW_STYLE),
       new ArrowHead(DimensionConstants.DEFAULT_ARROW_LENGTH,
                     DimensionConstants.DEFAULT_ARROW_WIDTH,
                     DimensionConstants.DEFAULT_ARROW_STYLE),
       false,
       false,
       false,
       false,
       DimensionConstants.DEFAULT_DIMENSION_LINE_OVERSHOOT,
       DimensionConstants.DEFAULT_EXTENSION_GAP,
       DimensionConstants.DEFAULT_EXTENSION_OVERSHOOT,
       DimensionConstants.DEFAULT_SHOULDER_LENGTH,
       DimensionConstants.DEFAULT_TEXT_GAP,
       DimensionConstants.DEFAULT_DIMENSION_ANNOTATION_PLACEMENT,
       DimensionConstants.DEFAULT_DIMENSION_LINE_PLACEMENT)
 {
 }

 /// <summary>
 /// Hides object.MemberwiseClone with a public virtual copy. base.MemberwiseClone copies every
 /// field, then both arrowheads are replaced by their own clones through the virtual getters and
 /// setters.
 /// </summary>
 public virtual object MemberwiseClone()
 {
  try
  {
   com.ms.vjsharp.lang.ObjectImpl.clone(this);

   DimensionBundle that = (DimensionBundle)base.MemberwiseClone();

   // Both arrowheads must be non-null; a null one throws NullReferenceException here, and the
   // catch below does not handle it.
   that.setFirstArrowHead((ArrowHead)getFirstArrowHead().MemberwiseClone());
   that.setSecondArrowHead((ArrowHead)getSecondArrowHead().MemberwiseClone());

   return that;
  }

  catch(java.lang.CloneNotSupportedException e)
  {
   // On CloneNotSupportedException the message goes to standard error and the method returns null,
   // so callers, ICloneable.Clone included, can receive null.
   System.Console.Error.WriteLine("CloneNotSupportedException!");
  }

  return null;
 }

 public virtual int getAnnotationPlacement()
 {
  return annotationPlacement;
 }

 public virtual int getDimLinePlacement()
 {
  return dimLinePlacement;
 }

 public virtual double getDimLineOvershoot()
 {
  return dimLineOvershoot;
 }

 public virtual double getExtensionGap()
 {
  return extensionGap;
 }

 public virtual double getExtensionOvershoot()
 {
  return extensionOvershoot;
 }

 public virtual double getShoulderLength()
 {
  return shoulderLength;
 }

 public virtual ArrowHead getFirstArrowHead()
 {
  return firstArrowHead;
 }

 public virtual ArrowHead getSecondArrowHead()
 {
  return secondArrowHead;
 }

 public virtual bool getSuppressFirstDimensionLine()
 {
  return suppressFirstDimensionLine;
 }

 public virtual bool getSuppressFirstExtensionLine()
 {
  return suppressFirstExtensionLine;
 }

 public virtual bool getSuppressSecondDimensionLine()
 {
  return suppressSecondDimensionLine;
 }

 public virtual bool getSuppressSecondExtensionLine()
 {
  return suppressSecondExtensionLine;
 }

 public virtual double getTextGap()
 {
  return textGap;
 }

 public virtual void setAnnotationPlacement(int annotationPlacement)
 {
  this.annotationPlacement = annotationPlacement;
 }

 public virtual void setDimLinePlacement(int dimLinePlacement)
 {
  this.dimLinePlacement = dimLinePlacement;
 }

 public virtual void setDimLineOvershoot(double dimLineOvershoot)
 {
  this.dimLineOvershoot = dimLineOvershoot;
 }

 public virtual void setExtensionGap(double extensionGap)
 {
  this.extensionGap = extensionGap;
 }

 public virtual void setExtensionOvershoot(double extensionOvershoot)
 {
  this.extensionOvershoot = extensionOvershoot;
 }

 public virtual void setFirstArrowHead(ArrowHead firstArrowHead)
 {
  this.firstArrowHead = firstArrowHead;
 }

 public virtual void setSecondArrowHead(ArrowHead secondArrowHead)
 {
  this.secondArrowHead = secondArrowHead;
 }

 public virtual void setShoulderLength(double shoulderLength)
 {
  this.shoulderLength = shoulderLength;
 }

 public virtual void setSuppressFirstDimensionLine(bool suppressFirstDimensionLine)
 {
  this.suppressFirstDimensionLine = suppressFirstDimensionLine;
 }

 public virtual void setSuppressFirstExtensionLine(bool suppressFirstExtensionLine)
 {
  this.suppressFirstExtensionLine = suppressFirstExtensionLine;
 }

 public virtual void setSuppressSecondDimensionLine(bool suppressSecondDimensionLine)
 {
  this.suppressSecondDimensionLine = suppressSecondDimensionLine;
 }

 public virtual void setSuppressSecondExtensionLine(bool suppressSecondExtensionLine)
 {
  this.suppressSecondExtensionLine = suppressSecondExtensionLine;
 }

 public virtual void setTextGap(double textGap)
 {
  this.textGap = textGap;
 }

 public override String ToString()
 {
  return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
 }

	/// <summary>
	/// Routes to this class's own virtual MemberwiseClone, not object's, so code holding an
	/// ICloneable gets the copy with separate arrowheads.
	/// </summary>
	object System.ICloneable.Clone()
	{
		return MemberwiseClone();
	}
} //EOC
} //EON
