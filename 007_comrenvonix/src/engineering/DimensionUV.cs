/*
 * Base class for dimension entities. It keeps a dimension style, an optional measurement
 * annotation with an optional dual annotation, a driver object, and a transient paper-space scale
 * and clipper set, while subclasses supply the geometry: text point, orientation, extents, figures
 * and the raw measurement. resetCachedData is the refresh path. It asks the calculator for a
 * value, writes it into the primary measurement, copies it to the dual, and then rebuilds cached
 * text and extents. getFigure and getFilledArrowHeadFigures store the scale before generating, and
 * the scaled helpers read it afterwards. The long bit constants name properties that
 * setDifferentDimPropBits marks when two dimensions differ.
 */
using System;
using System.ComponentModel;
using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.parametrics;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp;
using Array = com.fenvovio.jgl.Array;
namespace com.renvonix.engineering
{
	/// <summary>
	/// Implements ICachedData. Most mutators end by calling resetCachedData so that the annotation
	/// text and extents match the current geometry and style.
	/// </summary>
	[Serializable]
	[JavaInterfaces("1;com/renvonix/geometry/ICachedData;")]
	public abstract class DimensionUV : ICachedData
	{
		/// <summary>
		/// Strategy that produces the number resetCachedData stores as the primary measurement. A
		/// different one can be installed with setCalculator.
		/// </summary>
		[Serializable]
		[JavaFlags(1064)]
		public abstract class MeasurementCalculator
		{
			[JavaFlags(1024)]
			public abstract double calculate();

			[JavaFlags(0)]
			public MeasurementCalculator()
			{
			}

			/// <summary>
			/// ObjectImpl.clone runs first and its result is discarded. The returned object is the
			/// shallow copy from base.MemberwiseClone, so reference fields are shared with the
			/// original.
			/// </summary>
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Default strategy bound to one owning dimension. It forwards to that dimension's abstract
		/// calculateMeasurement, so the value comes from subclass geometry.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute]
		public class DefaultMeasurementCalculator : MeasurementCalculator
		{
			[JavaFlags(0)]
			public override double calculate()
			{
				return owner.calculateMeasurement();
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private DimensionUV owner;

			public DefaultMeasurementCalculator(DimensionUV outerThis)
			{
				owner = outerThis;
				if (outerThis == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(outerThis);
				}
			}
		}

		[JavaFlags(4)]
		public double expandScale = 1.2;

		public const int OVERRIDE_ANNOTATION_PLACEMENT = 1;

		public const int OVERRIDE_TEXT_GAP = 2;

		public const int OVERRIDE_FIRST_ARROWHEAD = 4;

		public const int OVERRIDE_SECOND_ARROWHEAD = 8;

		public const int OVERRIDE_LINE_OVERSHOOT = 16;

		public const int OVERRIDE_LINE_PLACEMENT = 32;

		public const int OVERRIDE_EXTENSION_GAP = 64;

		public const int OVERRIDE_EXTENSION_OVERSHOOT = 128;

		public const int OVERRIDE_SUPPRESS_FIRST_EXTENSION_LINE = 256;

		public const int OVERRIDE_SUPPRESS_FIRST_DIMENSION_LINE = 512;

		public const int OVERRIDE_SUPPRESS_SECOND_EXTENSION_LINE = 1024;

		public const int OVERRIDE_SUPPRESS_SECOND_DIMENSION_LINE = 2048;

		public const int OVERRIDE_SHOULDER_LENGTH = 4096;

		public const int OVERRIDE_SHOW_UNITS = 65536;

		public const int OVERRIDE_SHOW_DUAL_DIMENSION = 131072;

		/// <summary>
		/// Style in effect. When dimStyleId is null it is a local style that the setters below edit
		/// in place; otherwise those setters leave it untouched.
		/// </summary>
		private DimensionStyle dimStyle;

		/// <summary>
		/// Cached from dimStyle.getId() in the constructor and in setDimensionStyle. The setters
		/// test this cached value, not the style's current id.
		/// </summary>
		private java.lang.Integer dimStyleId = null;

		/// <summary>
		/// May be null when the two-argument constructor is used. Methods such as
		/// getMeasurementAnnotation, getDualMeasurementAnnotation, setFormat, rebuildTextObjects
		/// and setDifferentDimPropBits dereference it without a check, so they need it set.
		/// </summary>
		private DimensionAnnotation measurementAnnotation;

		private EntityHeaderProperties headerProperties;

		/// <summary>
		/// isDriving reports whether this is non-null. mapMembersForClone remaps it when it is an
		/// IParameter or IConstraintUV.
		/// </summary>
		private object driver;

		private MeasurementCalculator calculator;

		/// <summary>
		/// Overwritten by getFigure, getFilledArrowHeadFigures and setPaperSpaceScale. It
		/// multiplies annotation extents, witness gaps and text-gap break offsets.
		/// </summary>
		[NonSerialized]
		[JavaFlags(130)]
		private double scaleFactor = 1.0;

		/// <summary>
		/// Starts empty and is consulted by getClippedPoint. The clipper set passed to getFigure
		/// goes straight to generateFigure and is not stored here.
		/// </summary>
		[NonSerialized]
		[JavaFlags(130)]
		private Sequence clipperSet = new Array();

		/// <summary>
		/// The four suppression flags live on the dimension, not on the style. getSuppressLineBits
		/// packs them and setSuppressLineBooleans unpacks them.
		/// </summary>
		public bool suppressFirstDimensionLine;

		public bool suppressFirstExtensionLine;

		public bool suppressSecondDimensionLine;

		public bool suppressSecondExtensionLine;

		public const int LINEAR_TYPE = 0;

		public const int CIRCULAR_TYPE = 1;

		public const int ANGULAR_TYPE = 2;

		/// <summary>
		/// How a circular figure is dimensioned, as in DimensionStyle.diametricDimensionOption.
		/// </summary>
		public const int DIAMETER = DimensionConstants.DIAMETRIC_DIMENSION_CIRCULAR;

		public const int RADIAL = DimensionConstants.DIAMETRIC_DIMENSION_RADIAL;

		public const int SUPPRESS_FIRST_DIMENSION_LINE = 1;

		public const int SUPPRESS_SECOND_DIMENSION_LINE = 2;

		public const int SUPPRESS_FIRST_EXTENSION_LINE = 4;

		public const int SUPPRESS_SECOND_EXTENSION_LINE = 8;

		/// <summary>
		/// Each constant is one bit of a long mask. setDifferentDimPropBits ORs these into its
		/// result to record which properties differ between dimensions.
		/// </summary>
		public const long USE_WORKSPACE_STYLE_BIT = 1L;

		public const long ARROWHEAD_LENGTH_BIT = 2L;

		public const long ARROWHEAD_WIDTH_BIT = 4L;

		public const long FIRST_ARROWHEAD_STYLE_BIT = 8L;

		public const long SECOND_ARROWHEAD_STYLE_BIT = 16L;

		public const long DIMENSION_LINE_PLACEMENT_BIT = 32L;

		public const long DIAMETRIC_OPTION_BIT = 64L;

		public const long DIMENSION_LINE_OVERSHOOT_BIT = 128L;

		public const long EXTENSION_GAP_BIT = 256L;

		public const long EXTENSION_OVERSHOOT_BIT = 512L;

		public const long SHOULDER_LENGTH_BIT = 1024L;

		public const long TEXT_GAP_BIT = 2048L;

		public const long ANNOTATION_PLACEMENT_BIT = 4096L;

		public const long DIMENSION_TEXT_FONT_BIT = 8192L;

		public const long DIAMETER_SYMBOL_BIT = 16384L;

		public const long RADIUS_SYMBOL_BIT = 32768L;

		public const long THRU_SYMBOL_BIT = 65536L;

		public const long MIN_SYMBOL_BIT = 131072L;

		public const long MAX_SYMBOL_BIT = 262144L;

		public const long LENGTH_PRECISION_BIT = 524288L;

		public const long LENGTH_UNIT_BIT = 1048576L;

		public const long LENGTH_FORMAT_BIT = 2097152L;

		public const long ANGLE_PRECISION_BIT = 4194304L;

		public const long ANGLE_UNIT_BIT = 16777216L;

		public const long SHOW_PRIMARY_LEADING_ZERO_BIT = 33554432L;

		public const long SHOW_PRIMARY_TRAILING_ZERO_BIT = 67108864L;

		public const long SHOW_PARENTHESIS_BIT = 134217728L;

		public const long SHOW_UNITS_BIT = 268435456L;

		public const long TOLERANCE_TYPE_BIT = 536870912L;

		public const long TOLERANCE_LOWER_LENGTH_VALUE_BIT = 1073741824L;

		public const long TOLERANCE_UPPER_LENGTH_VALUE_BIT = 2147483648L;

		public const long TOLERANCE_LOWER_ANGLE_VALUE_BIT = 4294967296L;

		public const long TOLERANCE_UPPER_ANGLE_VALUE_BIT = 8589934592L;

		public const long TOLERANCE_FONT_BIT = 17179869184L;

		public const long SHOW_DUAL_DIMENSIONS_BIT = 34359738368L;

		public const long DUAL_DIM_POSITION_BIT = 68719476736L;

		public const long DUAL_LENGTH_UNIT_BIT = 137438953472L;

		public const long DUAL_LENGTH_PRECISION_BIT = 274877906944L;

		public const long DUAL_LENGTH_FORMAT_BIT = 549755813888L;

		public const long DUAL_ANGLE_UNIT_BIT = 1099511627776L;

		public const long DUAL_ANGLE_PRECISION_BIT = 2199023255552L;

		public const long DUAL_SHOW_LEADING_ZERO_BIT = 4398046511104L;

		public const long DUAL_SHOW_TRAILING_ZERO_BIT = 8796093022208L;

		/// <summary>
		/// setDifferentDimPropBits ORs in the literal values of these four bits when the matching
		/// suppression flags differ.
		/// </summary>
		public const long SUPPRESS_FIRST_DIMENSION_LINE_BIT = 17592186044416L;

		public const long SUPPRESS_FIRST_EXTENSION_LINE_BIT = 35184372088832L;

		public const long SUPPRESS_SECOND_DIMENSION_LINE_BIT = 70368744177664L;

		public const long SUPPRESS_SECOND_EXTENSION_LINE_BIT = 140737488355328L;

		public const long PRIMARY_UPPER_TEXT_BIT = 281474976710656L;

		public const long PRIMARY_PREFIX_TEXT_BIT = 562949953421312L;

		public const long PRIMARY_SUFFIX_TEXT_BIT = 1125899906842624L;

		public const long PRIMARY_LOWER_TEXT_BIT = 2251799813685248L;

		public const long PRIMARY_OVERIDE_VALUE_TEXT_BIT = 4503599627370496L;

		public const long PRIMARY_VALUE_TEXT_BIT = 9007199254740992L;

		public const long DUAL_UPPER_TEXT_BIT = 18014398509481984L;

		public const long DUAL_PREFIX_TEXT_BIT = 36028797018963968L;

		public const long DUAL_SUFFIX_TEXT_BIT = 72057594037927936L;

		public const long DUAL_LOWER_TEXT_BIT = 144115188075855872L;

		public const long DUAL_OVERIDE_VALUE_TEXT_BIT = 288230376151711744L;

		public const long DUAL_VALUE_TEXT_BIT = 576460752303423488L;

		public const long WORKSPACE_STYLE_BIT = 1152921504606846976L;

		/// <summary>
		/// Group masks are sums of single bits. For example, ALL_ARROWS_BITS 126 = 2+4+8+16+32+64,
		/// which covers ARROWHEAD_LENGTH_BIT through DIAMETRIC_OPTION_BIT.
		/// </summary>
		public const long ALL_PRIMARY_UNITS_BITS = 527958016L;

		public const long ALL_TOLERANCE_FORMAT_BITS = 33822867456L;

		public const long ALL_DUAL_UNITS_BITS = 17557826306048L;

		public const long ALL_ARROWS_BITS = 126L;

		/// <summary>
		/// 3968 = 128+256+512+1024+2048: line overshoot, extension gap, extension overshoot,
		/// shoulder length and text gap.
		/// </summary>
		public const long ALL_SPACING_CONTROL_BITS = 3968L;

		/// <summary>
		/// Sum of the four SUPPRESS_*_BIT values, from 17592186044416 through 140737488355328.
		/// </summary>
		public const long ALL_DIMENSION_LINE_SUPPRESSION_BITS = 263882790666240L;

		public const long ALL_SYMBOL_BITS = 507904L;

		public const long ALL_TEXT_AND_SYMBOLS_BITS = 520192L;

		public const long ALL_PRIMARY_ANNOTATION_TEXT_BITS = 17732923532771328L;

		public const long ALL_DUAL_ANNOTATION_TEXT_BITS = 1134907106097364992L;

		public const long ALL_DIMENSION_STYLE_BITS = 17592177655806L;

		public const long ALL_DIMENSION_PROPERTIES_BITS = 2305843009205305343L;

		public const long ALL_DIMENSION_OPTIONS_MEDIATOR_BITS = 16350L;

		public const long ALL_UNIT_OPTIONS_MEDIATOR_BITS = 14259685670912L;

		public abstract DimensionUV copy();

		public abstract DimensionUV copyTransform(TransformUV transform, DimensionStyle defaultDimensionStyle, UnitOptions unitOptions);

		public abstract ExtentUV getExtents(bool includeReferencePoints);

		public abstract PointUV getTextPoint();

		public abstract AngleUV getTextOrientationAngle();

		public abstract void setTextPoint(PointUV textPoint);

		public abstract void alignTextPointThroughPoint(PointUV alignmentPoint);

		public abstract bool isRemovedByClipping(Sequence clipperSet, double paperSpaceScale);

		public abstract Sequence getPointHolders();

		public abstract Sequence getDoubleValueHolders();

		public abstract Sequence getAxisHolders();

		/// <summary>
		/// Reached through DefaultMeasurementCalculator whenever resetCachedData runs, for example
		/// from setDimensionStyle, setDriver or setMeasurementAnnotation.
		/// </summary>
		[JavaFlags(1028)]
		public abstract double calculateMeasurement();

		/// <summary>
		/// Called from getFigure after scaleFactor has been set, so implementations can rely on the
		/// scaled helpers using that value.
		/// </summary>
		[JavaFlags(1028)]
		public abstract FigureUV generateFigure(Sequence clipperSet, bool checkForValidFigure);

		[JavaFlags(1028)]
		public abstract FigureUV[] generateArrowHeadFigures(Sequence clipperSet);

		/// <summary>
		/// Without an annotation the constructor skips syncAnnotationDimStyles.
		/// Annotation-dependent methods then need setMeasurementAnnotation first.
		/// </summary>
		public DimensionUV(DimensionStyle dimensionStyle, EntityHeaderProperties headerProperties)
			: this(dimensionStyle, null, null, headerProperties)
		{
		}

		public DimensionUV(DimensionStyle dimensionStyle, DimensionAnnotation measurementAnnotation, EntityHeaderProperties headerProperties)
			: this(dimensionStyle, measurementAnnotation, null, headerProperties)
		{
		}

		/// <summary>
		/// dimensionStyle must be non-null because getId is called on it. The calculator is created
		/// first so it exists before any later reset. The constructor never calls resetCachedData,
		/// so the primary value is not computed until a later reset.
		/// </summary>
		public DimensionUV(DimensionStyle dimensionStyle, DimensionAnnotation measurementAnnotation, DimensionAnnotation dualAnnotation, EntityHeaderProperties headerProperties)
		{
			calculator = new DefaultMeasurementCalculator(this);
			dimStyle = dimensionStyle;
			dimStyleId = dimensionStyle.getId();
			this.measurementAnnotation = measurementAnnotation;
			// The dual is attached to the primary annotation, so passing a dual requires a
			// non-null measurementAnnotation.
			if (dualAnnotation != null)
			{
				measurementAnnotation.setDualAnnotation(dualAnnotation);
			}
			this.headerProperties = headerProperties;
			if (measurementAnnotation != null)
			{
				syncAnnotationDimStyles();
			}
		}

		/// <summary>
		/// A style with an id is shared by reference. A style with a null id is copied into a new,
		/// unnamed-id DimensionStyle called "localDimStyle", so the target gets its own style
		/// object and the setters on the target edit that object rather than the source's.
		/// </summary>
		public static void setDimensionStyle(DimensionUV targetDimension, DimensionUV sourceDimension)
		{
			DimensionStyle dimensionStyle = sourceDimension.getDimensionStyle();
			if (dimensionStyle.getId() != null)
			{
				targetDimension.setDimensionStyle(dimensionStyle);
			}
			else
			{
				DimensionStyle dimensionStyle2 = new DimensionStyle(null, "localDimStyle");
				dimensionStyle2.setEqualTo(dimensionStyle);
				targetDimension.setDimensionStyle(dimensionStyle2);
			}
			targetDimension.resetCachedData();
		}

		/// <summary>
		/// Prints a fixed header and the runtime class name only; no field values are printed.
		/// </summary>
		public virtual void dump()
		{
			global::System.Console.WriteLine("DimensionUV.dump()");
			global::System.Console.WriteLine("==================");
			global::System.Console.WriteLine(com.ms.vjsharp.lang.ObjectImpl.getClass(this) + ".dump() NOT IMPLEMENTED");
		}

		public virtual IPointHolderUV getEndHolder()
		{
			return null;
		}

		public virtual EntityHeaderProperties getHeaderProperties()
		{
			return headerProperties;
		}

		/// <summary>
		/// Does nothing without an annotation. The order is: compute the value, store it, drop the
		/// primary text cache, give the dual the same raw value and drop its cache, and finally
		/// recompute annotation extents so they reflect the new text. For example, a calculator
		/// result of 25.4 is stored as 25.4 in both the primary and the dual.
		/// </summary>
		public virtual void resetCachedData()
		{
			if (measurementAnnotation != null)
			{
				measurementAnnotation.getPrimaryMeasurement().setValue(calculator.calculate());
				measurementAnnotation.resetCachedTextObjects();
				DimensionAnnotation dualAnnotation = measurementAnnotation.getDualAnnotation();
				if (dualAnnotation != null)
				{
					dualAnnotation.getPrimaryMeasurement().setValue(measurementAnnotation.getPrimaryMeasurement().getValue());
					dualAnnotation.resetCachedTextObjects();
				}
				measurementAnnotation.resetAnnotationExtents();
			}
		}

		/// <summary>
		/// Shares the source's driver reference. Passing false leaves the annotation's
		/// show-as-reference flag unchanged; resetCachedData still runs inside setDriver.
		/// </summary>
		public virtual void copyDriver(DimensionUV source)
		{
			setDriver(source.getDriver(), false);
		}

		public virtual void fixQuadrantDirection()
		{
		}

		/// <summary>
		/// Style getters read dimStyle live, so a change to a shared style shows up here at once.
		/// </summary>
		public virtual int getAnnotationPlacement()
		{
			return dimStyle.annotationPlacement;
		}

		/// <summary>
		/// A null point passes through as null. getClipperAdjustedTextPoint falls back to the
		/// unclipped text point when the clipped result is null.
		/// </summary>
		public virtual PointUV getClippedPoint(PointUV originalPoint)
		{
			PointUV result;
			if (originalPoint != null)
			{
				result = originalPoint.getClippedPoint(clipperSet);
			}
			else
			{
				result = originalPoint;
			}
			return result;
		}

		public virtual Sequence getClipperSet()
		{
			return clipperSet;
		}

		public virtual PointUV getClipperAdjustedTextPoint()
		{
			PointUV textPoint = getTextPoint();
			PointUV clippedPoint = getClippedPoint(textPoint);
			PointUV result;
			if (clippedPoint != null)
			{
				result = clippedPoint;
			}
			else
			{
				result = textPoint;
			}
			return result;
		}

		public virtual int getDimLinePlacement()
		{
			return dimStyle.dimLinePlacement;
		}

		public virtual DimensionStyle getDimensionStyle()
		{
			return dimStyle;
		}

		public virtual java.lang.Integer getDimensionStyleId()
		{
			return dimStyleId;
		}

		public virtual double getDimLineOvershoot()
		{
			return dimStyle.dimLineOvershoot;
		}

		/// <summary>
		/// Returns 0.0 without an annotation, which makes isDegenerate return true.
		/// </summary>
		public virtual double getDoubleValue()
		{
			return ((measurementAnnotation != null) ? measurementAnnotation.getPrimaryMeasurement().getValue() : 0.0);
		}

		public virtual object getDriver()
		{
			return driver;
		}

		/// <summary>
		/// Takes the scaled annotation extents, moves them to the text point, and rotates them
		/// about the text point only when the orientation is not AngleUV.ZERO. A null offset result
		/// yields null.
		/// </summary>
		public virtual ExtentUV getAlignedExtents()
		{
			ExtentUV offsetExtents = getAnnotationExtents().offset(getTextPoint());
			ExtentUV result;
			if (offsetExtents == null)
			{
				result = null;
			}
			else
			{
				AngleUV textOrientationAngle = getTextOrientationAngle();
				if (!textOrientationAngle.Equals(AngleUV.ZERO))
				{
					offsetExtents = TransformUV.newRotationAboutPoint(textOrientationAngle, getTextPoint()).transform(offsetExtents);
				}
				result = offsetExtents;
			}
			return result;
		}

		/// <summary>
		/// Returns EMPTY_UV without an annotation. Otherwise it goes through
		/// getMeasurementAnnotation, which also updates the annotation's rotation, and scales by
		/// scaleFactor; extents 10 wide at scale 2 become 20 wide.
		/// </summary>
		public virtual ExtentUV getAnnotationExtents()
		{
			return ((measurementAnnotation == null) ? ExtentUV.EMPTY_UV : getMeasurementAnnotation().getAnnotationExtents().scale(scaleFactor));
		}

		public virtual double getExtensionGap()
		{
			return dimStyle.extensionGap;
		}

		public virtual double getExtensionOvershoot()
		{
			return dimStyle.extensionOvershoot;
		}

		public virtual ExtentUV getExtents()
		{
			return getExtents(true);
		}

		public virtual ArrowHead getFirstArrowHead()
		{
			return dimStyle.firstArrowHead;
		}

		public virtual FigureUV getFigure(double arrowheadScale, Sequence clipperSet)
		{
			return getFigure(arrowheadScale, clipperSet, false);
		}

		/// <summary>
		/// arrowheadScale stays in scaleFactor after the call and affects later
		/// getAnnotationExtents, getWitness, getLineBreaks and getPaperSpaceScale results.
		/// </summary>
		public virtual FigureUV getFigure(double arrowheadScale, Sequence clipperSet, bool checkForValidFigure)
		{
			scaleFactor = arrowheadScale;
			return generateFigure(clipperSet, checkForValidFigure);
		}

		public virtual FigureUV[] getFilledArrowHeadFigures(double arrowheadScale, Sequence clipperSet)
		{
			scaleFactor = arrowheadScale;
			return generateArrowHeadFigures(clipperSet);
		}

		public virtual double getShoulderLength()
		{
			return dimStyle.shoulderLength;
		}

		public virtual bool getSuppressFirstExtensionLine()
		{
			return suppressFirstExtensionLine;
		}

		public virtual bool getSuppressFirstDimensionLine()
		{
			return suppressFirstDimensionLine;
		}

		public virtual bool getSuppressSecondExtensionLine()
		{
			return suppressSecondExtensionLine;
		}

		public virtual bool getSuppressSecondDimensionLine()
		{
			return suppressSecondDimensionLine;
		}

		/// <summary>
		/// Example: with the first dimension line and the second extension line suppressed, the
		/// result is 1|8 = 9.
		/// </summary>
		public virtual int getSuppressLineBits()
		{
			int bits = 0;
			bits = (suppressFirstDimensionLine ? (bits | 1) : bits);
			bits = (suppressSecondDimensionLine ? (bits | 2) : bits);
			bits = (suppressFirstExtensionLine ? (bits | 4) : bits);
			bits = (suppressSecondExtensionLine ? (bits | 8) : bits);
			return bits;
		}

		/// <summary>
		/// Every flag is overwritten and only the low four bits are read. For example, 9 sets the
		/// first dimension line and second extension line flags and clears the other two.
		/// </summary>
		public virtual void setSuppressLineBooleans(int suppressLineBits)
		{
			suppressFirstDimensionLine = ((suppressLineBits & 1) > 0) ? true : false;
			suppressSecondDimensionLine = ((suppressLineBits & 2) > 0) ? true : false;
			suppressFirstExtensionLine = ((suppressLineBits & 4) > 0) ? true : false;
			suppressSecondExtensionLine = ((suppressLineBits & 8) > 0) ? true : false;
		}

		public virtual MeasurementFormat getFormat()
		{
			return ((measurementAnnotation == null) ? null : measurementAnnotation.getPrimaryMeasurement().getFormat());
		}

		/// <summary>
		/// Returns 0 without an annotation. When one exists, its primary measurement's format must
		/// be non-null.
		/// </summary>
		public virtual int getIntSegmentType()
		{
			return ((measurementAnnotation != null) ? measurementAnnotation.getPrimaryMeasurement().getFormat().getPrimarySegmentType() : 0);
		}

		/// <summary>
		/// Side effect: every call sets the annotation's rotation to the subclass's current text
		/// orientation before returning it. The annotation must be non-null.
		/// </summary>
		public virtual DimensionAnnotation getMeasurementAnnotation()
		{
			measurementAnnotation.setRotationAngle(getTextOrientationAngle());
			return measurementAnnotation;
		}

		/// <summary>
		/// These dual accessors dereference measurementAnnotation directly, so they require it to
		/// be set.
		/// </summary>
		public virtual int getDualDimToPrimaryDimPosition()
		{
			return measurementAnnotation.getDualDimToPrimaryDimPosition();
		}

		public virtual MeasurementFormat getDualFormat()
		{
			return ((getDualMeasurementAnnotation() == null) ? null : getDualMeasurementAnnotation().getPrimaryMeasurement().getFormat());
		}

		public virtual int getDualIntSegmentType()
		{
			return ((getDualMeasurementAnnotation() != null) ? getDualMeasurementAnnotation().getPrimaryMeasurement().getFormat().getPrimarySegmentType() : 0);
		}

		public virtual DimensionAnnotation getDualMeasurementAnnotation()
		{
			return measurementAnnotation.getDualAnnotation();
		}

		public virtual Sequence getDualSegmentFormats()
		{
			return ((getDualMeasurementAnnotation() != null) ? getDualMeasurementAnnotation().getPrimaryMeasurement().getFormat().getSegmentFormats() : null);
		}

		public virtual PointUV getDualTextOffset()
		{
			return measurementAnnotation.getDualTextOffset();
		}

		/// <summary>
		/// Dual text position is the text point plus the stored offset. For example, (10,5) plus
		/// (0,-3) gives (10,2).
		/// </summary>
		public virtual PointUV getDualTextPoint()
		{
			return getTextPoint().add(getDualTextOffset());
		}

		public virtual ArrowHead getSecondArrowHead()
		{
			return dimStyle.secondArrowHead;
		}

		/// <summary>
		/// Goes through getMeasurementAnnotation, so it also refreshes the annotation's rotation
		/// angle.
		/// </summary>
		public virtual Sequence getSegmentFormats()
		{
			Sequence segmentFormats = getMeasurementAnnotation().getPrimaryMeasurement().getFormat()
				.getSegmentFormats();
			return segmentFormats;
		}

		public virtual IPointHolderUV getStartHolder()
		{
			return null;
		}

		public virtual object getValue()
		{
			return new java.lang.Double(getDoubleValue());
		}

		/// <summary>
		/// Unrotated box of the scaled annotation extents at the text point; compare
		/// getAlignedExtents, which applies the text orientation.
		/// </summary>
		public virtual RectangleUV getTextBox()
		{
			return new RectangleUV(getAnnotationExtents().offset(getTextPoint()));
		}

		public virtual double getTextGap()
		{
			return dimStyle.textGap;
		}

		/// <summary>
		/// Both ends are pushed along angle θ from dimensionPoint.findAngle(leaderPoint). The start
		/// moves by extensionGap and the end past the leader point by extensionOvershoot, both
		/// scaled. With θ=90°, gap 1, overshoot 2, scale 1, (0,0) and (0,10), the line runs from
		/// (0,1) to (0,12).
		/// </summary>
		public virtual LineUV getWitness(PointUV dimensionPoint, PointUV leaderPoint)
		{
			AngleUV angleUV = dimensionPoint.findAngle(leaderPoint);
			double value = getExtensionGap() * angleUV.getCosine() * scaleFactor;
			double value2 = getExtensionGap() * angleUV.getSine() * scaleFactor;
			double value3 = getExtensionOvershoot() * angleUV.getCosine() * scaleFactor;
			double value4 = getExtensionOvershoot() * angleUV.getSine() * scaleFactor;
			return new LineUV(new PointUV(dimensionPoint.u + value, dimensionPoint.v + value2), new PointUV(leaderPoint.u + value3, leaderPoint.v + value4));
		}

		/// <summary>
		/// Uses an absolute threshold of 1e-6 on the primary value, so a value of 0.0000005 counts
		/// as degenerate.
		/// </summary>
		public virtual bool isDegenerate()
		{
			return System.Math.Abs(getDoubleValue()) < 1E-06;
		}

		/// <summary>
		/// True exactly when a driver object is set.
		/// </summary>
		public virtual bool isDriving()
		{
			int noDriver = ((driver == null) ? 1 : 0);
			return (byte)((noDriver == 0) ? 1u : 0u) != 0;
		}

		/// <summary>
		/// Depends only on whether the two plane normals are parallel.
		/// </summary>
		public virtual bool isEligibleToMove(PlaneXYZ sourceViewPlane, PlaneXYZ activeViewPlane)
		{
			return activeViewPlane.normal.isParallel(sourceViewPlane.normal);
		}

		/// <summary>
		/// Looks up the source's driver in the map matching its type. It returns false, leaving
		/// this driver unchanged, when no mapping is found or the driver is neither an IParameter
		/// nor an IConstraintUV. Without a source driver it returns true and leaves this driver as
		/// it is.
		/// </summary>
		public virtual bool mapMembersForClone(DimensionUV sourceDimensionUV, HashMap parameterMap, HashMap primitiveMap, HashMap constraintMap)
		{
			object sourceDriver = sourceDimensionUV.driver;
			if (sourceDriver != null)
			{
				object mappedDriver = null;
				if (sourceDriver is IParameter)
				{
					mappedDriver = (IParameter)parameterMap.@get(sourceDriver);
				}
				else if (sourceDriver is IConstraintUV)
				{
					mappedDriver = (IConstraintUV)constraintMap.@get(sourceDriver);
				}
				if (mappedDriver == null)
				{
					return false;
				}
				setDriver(mappedDriver, false);
			}
			return true;
		}

		/// <summary>
		/// Requires an annotation. The explicit cache resets are followed by resetCachedData, which
		/// recomputes the value and resets the caches again.
		/// </summary>
		public virtual void rebuildTextObjects()
		{
			measurementAnnotation.resetCachedTextObjects();
			if (getDualMeasurementAnnotation() != null)
			{
				getDualMeasurementAnnotation().resetCachedTextObjects();
			}
			resetCachedData();
		}

		/// <summary>
		/// textSize is not read. Extents are recomputed only when both a primary and a dual
		/// annotation exist.
		/// </summary>
		public virtual void resetTextBundles(double textSize)
		{
			if (measurementAnnotation != null && getDualMeasurementAnnotation() != null)
			{
				measurementAnnotation.calculateCachedAnnotationExtents();
			}
		}

		public virtual void setDualAnnotation(DimensionAnnotation dualAnnotation)
		{
			setDualAnnotation(dualAnnotation, false);
		}

		/// <summary>
		/// Without a primary annotation the dual is not attached, but resetCachedData still runs.
		/// </summary>
		public virtual void setDualAnnotation(DimensionAnnotation dualAnnotation, bool setOverride)
		{
			if (measurementAnnotation != null)
			{
				measurementAnnotation.setDualAnnotation(dualAnnotation);
			}
			resetCachedData();
		}

		public virtual void setDualAnnotation(DimensionAnnotation dualAnnotation, PointUV dualTextOffset)
		{
			if (measurementAnnotation != null)
			{
				measurementAnnotation.setDualAnnotation(dualAnnotation);
				measurementAnnotation.setDualTextOffset(dualTextOffset);
			}
			resetCachedData();
		}

		public virtual void setDualDimToPrimaryDimPosition(int dualDimToPrimaryDimPosition)
		{
			measurementAnnotation.setDualDimToPrimaryDimPosition(dualDimToPrimaryDimPosition);
			resetCachedData();
		}

		/// <summary>
		/// Like the other style setters, this edits dimStyle only when it is a local style
		/// (dimStyleId null) and does not call resetCachedData, so cached annotation data is not
		/// refreshed here.
		/// </summary>
		public virtual void setAnnotationPlacement(int annotationPlacement)
		{
			if (dimStyleId == null && dimStyle.annotationPlacement != annotationPlacement)
			{
				dimStyle.annotationPlacement = annotationPlacement;
			}
		}

		public virtual void setClipperSet(Sequence clipperSet)
		{
			this.clipperSet = clipperSet;
		}

		/// <summary>
		/// ORs bits into the incoming mask and returns it. A local style on the other dimension is
		/// compared every time. A shared style is compared only the first time it appears in
		/// processedDimStyles, then recorded. Both annotations must be non-null. Example: incoming
		/// 0 and only the second extension flag differing returns 140737488355328.
		/// </summary>
		public virtual long setDifferentDimPropBits(long differentDimPropBits, DimensionUV thatDimension, HashSet processedDimStyles)
		{
			DimensionStyle dimensionStyle = thatDimension.getDimensionStyle();
			if (dimensionStyle.getId() == null)
			{
				differentDimPropBits = dimStyle.setDifferentDimPropBits(differentDimPropBits, dimensionStyle);
			}
			else if (processedDimStyles.@get(dimensionStyle) == null)
			{
				differentDimPropBits = dimStyle.setDifferentDimPropBits(differentDimPropBits, dimensionStyle);
				processedDimStyles.@add(dimensionStyle);
			}
			differentDimPropBits = measurementAnnotation.setDifferentDimPropBits(differentDimPropBits, thatDimension.measurementAnnotation);
			DimensionAnnotation dualAnnotation = measurementAnnotation.getDualAnnotation();
			DimensionAnnotation dualAnnotation2 = thatDimension.measurementAnnotation.getDualAnnotation();
			// Duals are compared only when both dimensions have one.
			if (dualAnnotation != null && dualAnnotation2 != null)
			{
				differentDimPropBits = dualAnnotation.setDifferentDimPropBits(differentDimPropBits, dualAnnotation2);
			}
			if (suppressFirstDimensionLine != thatDimension.suppressFirstDimensionLine)
			{
				differentDimPropBits |= 17592186044416L;
			}
			if (suppressSecondDimensionLine != thatDimension.suppressSecondDimensionLine)
			{
				differentDimPropBits |= 70368744177664L;
			}
			if (suppressFirstExtensionLine != thatDimension.suppressFirstExtensionLine)
			{
				differentDimPropBits |= 35184372088832L;
			}
			if (suppressSecondExtensionLine != thatDimension.suppressSecondExtensionLine)
			{
				differentDimPropBits |= 140737488355328L;
			}
			return differentDimPropBits;
		}

		/// <summary>
		/// Stores the style by reference, so a shared style is not copied. It then recaches the id
		/// that gates the style setters.
		/// </summary>
		public virtual void setDimensionStyle(DimensionStyle targetDimStyle)
		{
			dimStyle = targetDimStyle;
			dimStyleId = targetDimStyle.getId();
			resetCachedData();
		}

		/// <summary>
		/// With updateMeasurementFormat true and an annotation present, the annotation is shown as
		/// a reference exactly when driver is null. resetCachedData runs in every case.
		/// </summary>
		public virtual void setDriver(object driver, bool updateMeasurementFormat)
		{
			this.driver = driver;
			if (updateMeasurementFormat && measurementAnnotation != null)
			{
				DimensionAnnotation dimensionAnnotation = measurementAnnotation;
				int noDriver = ((driver == null) ? 1 : 0);
				dimensionAnnotation.setShowAsReference(noDriver != 0);
			}
			resetCachedData();
		}

		public virtual void setExtensionGap(double extensionGap)
		{
			if (dimStyleId == null && extensionGap != dimStyle.extensionGap)
			{
				dimStyle.extensionGap = extensionGap;
			}
		}

		public virtual void setExtensionOvershoot(double extensionOvershoot)
		{
			if (dimStyleId == null && dimStyle.extensionOvershoot != extensionOvershoot)
			{
				dimStyle.extensionOvershoot = extensionOvershoot;
			}
		}

		public virtual void setFirstArrowHead(ArrowHead firstArrowHead)
		{
			// The current firstArrowHead must be non-null for isEqualTo. A clone is stored, so the
			// caller's ArrowHead object is not kept by the style.
			if (dimStyleId == null && !dimStyle.firstArrowHead.isEqualTo(firstArrowHead))
			{
				dimStyle.firstArrowHead = (ArrowHead)firstArrowHead.MemberwiseClone();
			}
		}

		public virtual void setFormat(MeasurementFormat format)
		{
			// Keeps the current value but replaces the whole measurement, including its tolerance,
			// with a new Tolerance built from dimStyle. The flag passed to it is true only for
			// AngularDimensionUV instances.
			measurementAnnotation.setPrimaryMeasurement(new Measurement(measurementAnnotation.getPrimaryMeasurement().getValue(), format, new Tolerance(dimStyle, (this is AngularDimensionUV) ? true : false)));
			resetCachedData();
		}

		public virtual void setHeaderProperties(EntityHeaderProperties headerProperties)
		{
			this.headerProperties = headerProperties;
		}

		public virtual void setLineOvershoot(double dimLineOvershoot)
		{
			if (dimStyleId == null && dimStyle.dimLineOvershoot != dimLineOvershoot)
			{
				dimStyle.dimLineOvershoot = dimLineOvershoot;
			}
		}

		public virtual void setLinePlacement(int dimLinePlacement)
		{
			if (dimStyleId == null && dimStyle.dimLinePlacement != dimLinePlacement)
			{
				dimStyle.dimLinePlacement = dimLinePlacement;
			}
		}

		public virtual void setMeasurementAnnotation(DimensionAnnotation measurementAnnotation)
		{
			this.measurementAnnotation = measurementAnnotation;
			resetCachedData();
		}

		/// <summary>
		/// Sets the same scale that getFigure sets, without generating a figure.
		/// </summary>
		public virtual void setPaperSpaceScale(double scaleFactor)
		{
			this.scaleFactor = scaleFactor;
		}

		public virtual void setParameterString(string parameterString)
		{
			bool hadNoParameterString = measurementAnnotation.getParameterString() == null;
			measurementAnnotation.setParameterString(parameterString);
			// Resets only when the string changes between null and non-null. For example, null to
			// "d1" resets, but "d1" to "d2" does not.
			if (hadNoParameterString != (parameterString == null))
			{
				resetCachedData();
			}
		}

		public virtual void setSecondArrowHead(ArrowHead secondArrowHead)
		{
			if (dimStyleId == null && !dimStyle.secondArrowHead.isEqualTo(secondArrowHead))
			{
				dimStyle.secondArrowHead = (ArrowHead)secondArrowHead.MemberwiseClone();
			}
		}

		public virtual void setShoulderLength(double shoulderLength)
		{
			if (dimStyleId == null && dimStyle.shoulderLength != shoulderLength)
			{
				dimStyle.shoulderLength = shoulderLength;
			}
		}

		/// <summary>
		/// The suppression setters change only the flag; they do not reset cached data.
		/// </summary>
		public virtual void setSuppressFirstExtensionLine(bool suppressFirstExtensionLine)
		{
			if (suppressFirstExtensionLine != this.suppressFirstExtensionLine)
			{
				this.suppressFirstExtensionLine = suppressFirstExtensionLine;
			}
		}

		public virtual void setSuppressFirstDimensionLine(bool suppressFirstDimensionLine)
		{
			if (suppressFirstDimensionLine != this.suppressFirstDimensionLine)
			{
				this.suppressFirstDimensionLine = suppressFirstDimensionLine;
			}
		}

		public virtual void setSuppressSecondExtensionLine(bool suppressSecondExtensionLine)
		{
			if (suppressSecondExtensionLine != this.suppressSecondExtensionLine)
			{
				this.suppressSecondExtensionLine = suppressSecondExtensionLine;
			}
		}

		public virtual void setSuppressSecondDimensionLine(bool suppressSecondDimensionLine)
		{
			if (suppressSecondDimensionLine != this.suppressSecondDimensionLine)
			{
				this.suppressSecondDimensionLine = suppressSecondDimensionLine;
			}
		}

		public virtual void setTextGap(double textGap)
		{
			if (dimStyleId == null && textGap != dimStyle.textGap)
			{
				dimStyle.textGap = textGap;
			}
		}

		public virtual void setShowUnits(bool showUnits, bool setOverride)
		{
			if (dimStyleId == null && dimStyle.showDimensionUnits != showUnits)
			{
				dimStyle.showDimensionUnits = showUnits;
			}
		}

		public virtual bool showDualDimension()
		{
			return measurementAnnotation.showDualDimension();
		}

		public virtual void syncAnnotationDimStyles()
		{
			measurementAnnotation.syncDimStyles(dimStyle);
		}

		[JavaFlags(0)]
		public virtual MeasurementCalculator getCalculator()
		{
			return calculator;
		}

		[JavaFlags(0)]
		public virtual void setCalculator(MeasurementCalculator calculator)
		{
			this.calculator = calculator;
		}

		[JavaFlags(4)]
		public virtual double calculateTextOffset()
		{
			// Applies only for placement value 2. It returns how far the annotation's lower v lies
			// below zero, clamped at 0, so lower.v = -1.5 gives 1.5 and lower.v = 0.5 gives 0.
			return ((getAnnotationPlacement() == 2) ? System.Math.Max(0.0, 0.0 - getAnnotationExtents().lower.v) : 0.0);
		}

		[JavaFlags(4)]
		public virtual RectangleUV getBasicToleranceGuideBox()
		{
			// Scaling happens before the offset, so the text point is not scaled. The result is
			// then grown by expandAsPercentage(0.15, 0.1).
			ExtentUV extentUV = measurementAnnotation.getTextSpecificExtents(true, false).scale(scaleFactor).offset(getTextPoint());
			extentUV = extentUV.expandAsPercentage(0.15000000000000002, 0.1);
			RectangleUV rectangleUV = new RectangleUV(extentUV);
			return rectangleUV;
		}

		[JavaFlags(4)]
		public virtual RectangleUV getGappedTextBox()
		{
			RectangleUV result;
			// For a basic-tolerance annotation without a dual, the box is the union of one
			// text-extent set grown by 10% and another grown by the text gap, then scaled and
			// moved. Otherwise the text gap is multiplied by the paper-space scale explicitly.
			if (isBasicToleranceAnnotation() && !showDualDimension())
			{
				ExtentUV extentUV = measurementAnnotation.getTextSpecificExtents(true, false).expandAsPercentage(0.1);
				extentUV = extentUV.union(measurementAnnotation.getTextSpecificExtents(false, true).expand(getTextGap()));
				result = new RectangleUV(extentUV.scale(scaleFactor).offset(getTextPoint()));
			}
			else
			{
				result = new RectangleUV(getTextBox().getExtents().expand(getTextGap() * getPaperSpaceScale()));
			}
			return result;
		}

		[JavaFlags(4)]
		public virtual CompositeFigureUV generateTextBox(PointUV topLeft, PointUV bottomRight)
		{
			CompositeFigureUV compositeFigureUV = new CompositeFigureUV();
			CompositeFigureUV result;
			// Corners closer than 1e-6 give null. Otherwise four lines form a closed loop; for
			// example, topLeft (0,2) and bottomRight (4,0) give edges through (4,2) and (0,0).
			if (topLeft.distance(bottomRight) < 1E-06)
			{
				result = null;
			}
			else
			{
				PointUV p = new PointUV(bottomRight.u, topLeft.v);
				PointUV p2 = new PointUV(topLeft.u, bottomRight.v);
				LineUV f = new LineUV(topLeft, p);
				LineUV f2 = new LineUV(p, bottomRight);
				LineUV f3 = new LineUV(bottomRight, p2);
				LineUV f4 = new LineUV(p2, topLeft);
				compositeFigureUV.addFigure(f);
				compositeFigureUV.addFigure(f2);
				compositeFigureUV.addFigure(f3);
				compositeFigureUV.addFigure(f4);
				result = compositeFigureUV;
			}
			return result;
		}

		[JavaFlags(4)]
		public virtual double getBrokenSpace(AngleUV angle)
		{
			// Distance between the first two break points, or 0 when getLineBreaks returns fewer
			// than two.
			Sequence lineBreaks = getLineBreaks(angle);
			double result;
			if (lineBreaks != null && lineBreaks.size() > 1)
			{
				PointUV pointUV = (PointUV)lineBreaks.at(0);
				PointUV pointUV2 = (PointUV)lineBreaks.at(1);
				result = pointUV.distance(pointUV2);
			}
			else
			{
				result = 0.0;
			}
			return result;
		}

		[JavaFlags(4)]
		public virtual Sequence getLineBreaks(AngleUV angle)
		{
			Sequence result;
			// Placement value 2 yields no breaks. Otherwise a line spanning twice the box width on
			// each side of the text point is rotated by the requested angle minus the text
			// orientation and intersected with the unrotated box. The first two hits are then
			// rotated back by the orientation about the text point.
			if (getAnnotationPlacement() == 2)
			{
				result = new Array();
			}
			else
			{
				RectangleUV rectangleUV = (isBasicToleranceAnnotation() ? getGappedTextBox() : getTextBox());
				PointUV textPoint = getTextPoint();
				AngleUV angleUV = angle.subtract(getTextOrientationAngle());
				bool inQuadrantIOrIII = angleUV.Equals(AngleUV.QUADRANT_I) || angleUV.Equals(AngleUV.QUADRANT_III);
				bool inQuadrantIIOrIV = angleUV.Equals(AngleUV.QUADRANT_II) || angleUV.Equals(AngleUV.QUADRANT_IV);
				bool hasPrefixOrSuffix = measurementAnnotation.hasPrefixString() || measurementAnnotation.hasSuffixString();
				bool hasUpperOrLowerText = measurementAnnotation.hasUpperText() || measurementAnnotation.hasLowerText();
				if (isBasicToleranceAnnotation() && ((inQuadrantIOrIII && !hasPrefixOrSuffix) || (inQuadrantIIOrIV && !hasUpperOrLowerText) || (!hasPrefixOrSuffix && !hasUpperOrLowerText)))
				{
					rectangleUV = getBasicToleranceGuideBox();
				}
				LineUV lineUV = new LineUV(textPoint.offset(-rectangleUV.getWidth() * 2.0, 0.0), textPoint.offset(rectangleUV.getWidth() * 2.0, 0.0));
				lineUV.applyTransform(TransformUV.newRotationAboutPoint(angleUV, textPoint));
				Sequence intersectionsWithLine = rectangleUV.getIntersectionsWithLine(lineUV, false);
				if (intersectionsWithLine.size() > 1)
				{
					TransformUV transformUV = TransformUV.newRotationAboutPoint(getTextOrientationAngle(), textPoint);
					PointUV pointUV = transformUV.transform((PointUV)intersectionsWithLine.at(0));
					PointUV pointUV2 = transformUV.transform((PointUV)intersectionsWithLine.at(1));
					PointUV pointUV3 = pointUV;
					PointUV pointUV4 = pointUV2;
					// Outside basic tolerance, each break is moved by textGap*scale away from the
					// other along the line. Hits 10 apart with gap 0.5 and scale 2 become 12
					// apart.
					if (!isBasicToleranceAnnotation())
					{
						AngleUV angle2 = pointUV.findAngle(pointUV2);
						pointUV3 = pointUV.getRadialPoint(angle2, -getTextGap() * scaleFactor);
						pointUV4 = pointUV2.getRadialPoint(angle2, getTextGap() * scaleFactor);
					}
					Array breakPoints = new Array();
					breakPoints.add(pointUV3);
					breakPoints.add(pointUV4);
					result = breakPoints;
				}
				else
				{
					result = new Array();
				}
			}
			return result;
		}

		[JavaFlags(4)]
		public virtual double getPaperSpaceScale()
		{
			return scaleFactor;
		}

		[JavaFlags(4)]
		public virtual AngleUV getViewableAngle(AngleUV rawAngle)
		{
			double radians = rawAngle.radians;
			// Angles above π/2 and up to 3π/2 get π added; for example, 120° becomes 300°, while
			// 90° is returned unchanged.
			return ((radians > AngleUV.HALF_PI.radians && radians <= 3.0 * AngleUV.HALF_PI.radians) ? rawAngle.add(AngleUV.PI) : rawAngle);
		}

		[JavaFlags(4)]
		public virtual bool isBasicToleranceAnnotation()
		{
			bool result;
			if (measurementAnnotation == null)
			{
				result = false;
			}
			else
			{
				// True only when an annotation exists and the style's toleranceType equals 3.
				int notBasic = ((dimStyle.toleranceType != 3) ? 1 : 0);
				result = (byte)((notBasic == 0) ? 1u : 0u) != 0;
			}
			return result;
		}

		/// <summary>
		/// Requires an annotation. If the style turns dual display off, the dual is dropped. If it
		/// turns it on, a missing dual is created from the primary's unit options before it is
		/// updated. Text caches and the value are rebuilt last.
		/// </summary>
		public virtual void updateForModifiedDimensionStyle()
		{
			measurementAnnotation.updateForModifiedDimensionStyle(this);
			if (!dimStyle.showDualDimensions)
			{
				measurementAnnotation.setDualAnnotation(null);
			}
			else
			{
				DimensionAnnotation dimensionAnnotation = getDualMeasurementAnnotation();
				if (dimensionAnnotation == null)
				{
					dimensionAnnotation = measurementAnnotation.createDualDimensionAnnotation(measurementAnnotation.getUnitOptions(), this);
					measurementAnnotation.setDualAnnotation(dimensionAnnotation);
				}
				dimensionAnnotation.updateForModifiedDimensionStyle(this);
			}
			rebuildTextObjects();
		}

		/// <summary>
		/// As in MeasurementCalculator, ObjectImpl.clone runs first. The shallow copy shares the
		/// style, annotation, driver, calculator and clipper set with the original, and the shared
		/// calculator still points to the original owner.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
