/*
 * Holds a workspace's dimension settings as public fields. Each instance starts from the
 * DimensionConstants defaults. The style constructor copies a DimensionStyle's values, and
 * initialize overwrites them from a Profile. MemberwiseClone and Equals list every field by hand,
 * and three equal*Control methods compare subsets, so a new field must be added to each list where
 * it belongs. Double fields are compared through the inherited equalsDoubleValues.
 */
using System;
using com.renvonix.utils;

namespace com.renvonix.engineering
{
public sealed class DimensionOptions:OptionsStructure
{
 /// <summary>
 /// Dimension options have no prototype profile: a key that an old profile lacks is read as its
 /// DimensionConstants default by initialize.
 /// </summary>
 public static void migrateToV7(com.renvonix.utils.Profile profile)
 {
  OptionsStructure.migrateToV7(profile, new com.renvonix.utils.Profile());
 }

 /// <summary>
 /// Field initializers run before every constructor body, so even the style constructor first
 /// builds default values and two ArrowHead objects and then overwrites them.
 /// </summary>
 public int                 annotationPlacement = DimensionConstants.DEFAULT_DIMENSION_ANNOTATION_PLACEMENT;
 public int                 diametricDimensionOption = DimensionConstants.DEFAULT_DIAMETRIC_DIMENSION;
 public int                 dimLinePlacement = DimensionConstants.DEFAULT_DIMENSION_LINE_PLACEMENT;
 public double              dimLineOvershoot = DimensionConstants.DEFAULT_DIMENSION_LINE_OVERSHOOT;
 public double              extensionGap = DimensionConstants.DEFAULT_EXTENSION_GAP;
 public double              extensionOvershoot = DimensionConstants.DEFAULT_EXTENSION_OVERSHOOT;
 public double              shoulderLength = DimensionConstants.DEFAULT_SHOULDER_LENGTH;
 /// <summary>
 /// showEquations and the four suppression flags have no initializer and start as false.
 /// </summary>
 public bool                showEquations;
 public double              textGap = DimensionConstants.DEFAULT_TEXT_GAP;
 /// <summary>
 /// The two ends are distinct objects because initialize changes each one in place through its
 /// setters.
 /// </summary>
 public ArrowHead           firstArrowHead = new ArrowHead(DimensionConstants.DEFAULT_ARROW_LENGTH,
                                                           DimensionConstants.DEFAULT_ARROW_WIDTH,
                                                           DimensionConstants.DEFAULT_ARROW_STYLE);
 public double              toleranceLowerValue = DimensionConstants.DEFAULT_TOLERANCE_LOWER_VALUE;
 public int                 toleranceType = DimensionConstants.DEFAULT_TOLERANCE_TYPE;
 public double              toleranceUpperValue = DimensionConstants.DEFAULT_TOLERANCE_UPPER_VALUE;
 /// <summary>
 /// The initial font is the shared DEFAULT_DIMENSION_TEXT_FONT object itself, not a copy.
 /// </summary>
 public FontDescription     dimTextFont = DimensionConstants.DEFAULT_DIMENSION_TEXT_FONT;
 public ArrowHead           secondArrowHead = new ArrowHead(DimensionConstants.DEFAULT_ARROW_LENGTH,
                                                            DimensionConstants.DEFAULT_ARROW_WIDTH,
                                                            DimensionConstants.DEFAULT_ARROW_STYLE);

 public bool                suppressFirstDimensionLine;
 public bool                suppressFirstExtensionLine;
 public bool                suppressSecondDimensionLine;
 public bool                suppressSecondExtensionLine;

 /// <summary>
 /// dimStyle must not be null. Arrowheads are cloned rather than shared. The suppression flags are
 /// not taken from the style and stay false.
 /// </summary>
 public DimensionOptions(DimensionStyle dimStyle,bool showEquations)
 {
  this.firstArrowHead=(ArrowHead)dimStyle.firstArrowHead.MemberwiseClone();
  this.secondArrowHead=(ArrowHead)dimStyle.secondArrowHead.MemberwiseClone();

  this.annotationPlacement=dimStyle.annotationPlacement;
  this.diametricDimensionOption=dimStyle.diametricDimensionOption;
  this.dimLinePlacement=dimStyle.dimLinePlacement;
  this.dimLineOvershoot=dimStyle.dimLineOvershoot;
  this.extensionGap=dimStyle.extensionGap;
  this.extensionOvershoot=dimStyle.extensionOvershoot;
  this.shoulderLength=dimStyle.shoulderLength;
  this.showEquations=showEquations;
  this.textGap=dimStyle.textGap;
  this.dimTextFont=dimStyle.dimTextFont.copy();
  // Tolerances come through the style's getters with false as the argument, while toleranceType is
  // read straight from its field.
  this.toleranceLowerValue=dimStyle.getToleranceLowerValue(false);
  this.toleranceUpperValue=dimStyle.getToleranceUpperValue(false);
  this.toleranceType=dimStyle.toleranceType;
 }

 public DimensionOptions()
 {
 }

 /// <summary>
 /// Builds the copy through the no-argument constructor and assigns the fields one by one.
 /// Arrowheads are cloned, but dimTextFont is assigned by reference, so clone and original share
 /// one FontDescription. The style constructor, by contrast, calls copy() for the font.
 /// </summary>
 public override object MemberwiseClone()
 {
  DimensionOptions that=new DimensionOptions();

  that.annotationPlacement=this.annotationPlacement;
  that.diametricDimensionOption=this.diametricDimensionOption;
  that.dimLinePlacement=this.dimLinePlacement;
  that.dimLineOvershoot=this.dimLineOvershoot;
  that.extensionGap=this.extensionGap;
  that.extensionOvershoot=this.extensionOvershoot;
  that.shoulderLength=this.shoulderLength;
  that.showEquations=this.showEquations;
  that.textGap=this.textGap;
  that.dimTextFont=this.dimTextFont;
  that.toleranceLowerValue=this.toleranceLowerValue;
  that.toleranceUpperValue=this.toleranceUpperValue;
  that.toleranceType=this.toleranceType;

  that.firstArrowHead=(ArrowHead)this.firstArrowHead.MemberwiseClone();
  that.secondArrowHead=(ArrowHead)this.secondArrowHead.MemberwiseClone();

  that.suppressFirstDimensionLine=this.suppressFirstDimensionLine;
  that.suppressFirstExtensionLine=this.suppressFirstExtensionLine;
  that.suppressSecondDimensionLine=this.suppressSecondDimensionLine;
  that.suppressSecondExtensionLine=this.suppressSecondExtensionLine;

  return that;
 }

 /// <summary>
 /// Null or any other type gives false. A null font or arrowhead in the other object throws
 /// NullReferenceException, since Equals is called on that object's members.
 /// </summary>
 public override bool Equals(object that)
 {
  if(!(that is DimensionOptions))
   return false;

  DimensionOptions thatDimOptions=(DimensionOptions)that;

  // All 19 fields are compared, doubles through equalsDoubleValues and objects through their own
  // Equals.
  if((thatDimOptions.annotationPlacement!=annotationPlacement) ||
     (thatDimOptions.diametricDimensionOption!=diametricDimensionOption) ||
     (thatDimOptions.dimLinePlacement!=dimLinePlacement) ||
     (!equalsDoubleValues(thatDimOptions.dimLineOvershoot,dimLineOvershoot)) ||
     (!equalsDoubleValues(thatDimOptions.extensionGap,extensionGap)) ||
     (!equalsDoubleValues(thatDimOptions.extensionOvershoot,extensionOvershoot)) ||
     (!equalsDoubleValues(thatDimOptions.shoulderLength,shoulderLength)) ||
     (thatDimOptions.showEquations!=showEquations) ||
     (!equalsDoubleValues(thatDimOptions.textGap,textGap)) ||
     (!thatDimOptions.dimTextFont.Equals(dimTextFont)) ||
     (!equalsDoubleValues(thatDimOptions.toleranceLowerValue,toleranceLowerValue)) ||
     (!equalsDoubleValues(thatDimOptions.toleranceUpperValue,toleranceUpperValue)) ||
     (thatDimOptions.toleranceType!=toleranceType) ||
     (!thatDimOptions.firstArrowHead.Equals(firstArrowHead)) ||
     (!thatDimOptions.secondArrowHead.Equals(secondArrowHead)) ||
     (thatDimOptions.suppressFirstDimensionLine!=suppressFirstDimensionLine) ||
     (thatDimOptions.suppressFirstExtensionLine!=suppressFirstExtensionLine) ||
     (thatDimOptions.suppressSecondDimensionLine!=suppressSecondDimensionLine) ||
     (thatDimOptions.suppressSecondExtensionLine!=suppressSecondExtensionLine)
    )
   return false;

  return true;
 }

 /// <summary>
 /// Compares only the two arrowheads; that must not be null.
 /// </summary>
 public bool equalArrowSizeControl(DimensionOptions that)
 {
  if(!this.firstArrowHead.Equals(that.firstArrowHead) ||
     !this.secondArrowHead.Equals(that.secondArrowHead)
    )
   return false;

  return true;
 }

 /// <summary>
 /// Compares only the five spacing doubles, each through equalsDoubleValues.
 /// </summary>
 public bool equalSpacingControl(DimensionOptions that)
 {
  if(!equalsDoubleValues(this.dimLineOvershoot,that.dimLineOvershoot) ||
     !equalsDoubleValues(this.extensionGap,that.extensionGap) ||
     !equalsDoubleValues(this.extensionOvershoot,that.extensionOvershoot) ||
     !equalsDoubleValues(this.shoulderLength,that.shoulderLength) ||
     !equalsDoubleValues(this.textGap,that.textGap)
    )
   return false;

  return true;
 }

 /// <summary>
 /// Compares only the two placement codes. diametricDimensionOption belongs to none of the three
 /// groups and is checked only by Equals.
 /// </summary>
 public bool equalPlacementControl(DimensionOptions that)
 {
  if(this.dimLinePlacement!=that.dimLinePlacement ||
     this.annotationPlacement!=that.annotationPlacement
    )
   return false;

  return true;
 }

 /// <summary>
 /// Loads every value from the profile with its default passed alongside. The four suppression
 /// flags are not read and keep their current values.
 /// </summary>
 public override void initialize(Profile properties)
 {
  // One length, one style and one width are read and applied to both arrowheads, so after this
  // call the two ends match even if they differed before.
  double dimensionArrowLength		=getWorkspacePropertyDoubleValue(properties,DimensionConstants.ARROW_LENGTH_KEY,DimensionConstants.DEFAULT_ARROW_LENGTH);
  int dimensionArrowStyle			=getWorkspacePropertyIntValue(properties,DimensionConstants.ARROW_STYLE_KEY,DimensionConstants.DEFAULT_ARROW_STYLE);
  double dimensionArrowWidth		=getWorkspacePropertyDoubleValue(properties,DimensionConstants.ARROW_WIDTH_KEY,DimensionConstants.DEFAULT_ARROW_WIDTH);

  // The arrowheads are changed in place, so anything else holding these same ArrowHead objects
  // sees the new values.
  firstArrowHead.setArrowStyle(dimensionArrowStyle);
  firstArrowHead.setLength(dimensionArrowLength);
  firstArrowHead.setWidth(dimensionArrowWidth);
  secondArrowHead.setArrowStyle(dimensionArrowStyle);
  secondArrowHead.setLength(dimensionArrowLength);
  secondArrowHead.setWidth(dimensionArrowWidth);

  annotationPlacement=getWorkspacePropertyIntValue(properties,DimensionConstants.DIMENSION_ANNOTATION_PLACEMENT_KEY,DimensionConstants.DEFAULT_DIMENSION_ANNOTATION_PLACEMENT);
  diametricDimensionOption=getWorkspacePropertyIntValue(properties,DimensionConstants.DIAMETRIC_DIMENSION_OPTION_KEY,DimensionConstants.DEFAULT_DIAMETRIC_DIMENSION);
  dimLinePlacement=getWorkspacePropertyIntValue(properties,DimensionConstants.DIMENSION_LINE_PLACEMENT_KEY,DimensionConstants.DEFAULT_DIMENSION_LINE_PLACEMENT);
  dimLineOvershoot=getWorkspacePropertyDoubleValue(properties,DimensionConstants.DIMENSION_LINE_OVERSHOOT_KEY,DimensionConstants.DEFAULT_DIMENSION_LINE_OVERSHOOT);
  extensionGap=getWorkspacePropertyDoubleValue(properties,DimensionConstants.EXTENSION_GAP_KEY,DimensionConstants.DEFAULT_EXTENSION_GAP);
  extensionOvershoot=getWorkspacePropertyDoubleValue(properties,DimensionConstants.EXTENSION_OVERSHOOT_KEY,DimensionConstants.DEFAULT_EXTENSION_OVERSHOOT);
  shoulderLength=getWorkspacePropertyDoubleValue(properties,DimensionConstants.SHOULDER_LENGTH_KEY,DimensionConstants.DEFAULT_SHOULDER_LENGTH);
  // showEquations falls back to false, which has no constant in DimensionConstants.
  showEquations = getWorkspacePropertyBooleanValue(properties,DimensionConstants.SHOW_EQUATIONS_KEY,false);
  textGap = getWorkspacePropertyDoubleValue(properties,DimensionConstants.TEXT_GAP_KEY,DimensionConstants.DEFAULT_TEXT_GAP);

  //New Dimension spec variables:
  dimTextFont=getWorkspacePropertyFontDescriptionValue(properties,DimensionConstants.DIMENSION_TEXT_FONT_KEY,DimensionConstants.DEFAULT_DIMENSION_TEXT_FONT);
  // For example, a profile without "Tolerance Upper Value" leaves toleranceUpperValue at 0.005 in
  // any locale, since tolerance defaults have no metric override.
  toleranceLowerValue=getWorkspacePropertyDoubleValue(properties, DimensionConstants.TOLERANCE_LOWER_VALUE_KEY, DimensionConstants.DEFAULT_TOLERANCE_LOWER_VALUE);
  toleranceUpperValue=getWorkspacePropertyDoubleValue(properties, DimensionConstants.TOLERANCE_UPPER_VALUE_KEY, DimensionConstants.DEFAULT_TOLERANCE_UPPER_VALUE);
  toleranceType=getWorkspacePropertyIntValue(properties,DimensionConstants.TOLERANCE_TYPE_KEY, DimensionConstants.DEFAULT_TOLERANCE_TYPE);
 }
} //EOC
} //EON
