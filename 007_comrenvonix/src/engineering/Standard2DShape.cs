/*
 * Defines the shared state of a parametric 2D shape: an origin point, a rotation angle and an
 * offset type that names which point of the shape's bounding box the origin refers to. Subclasses
 * supply the figure, length, width and validity. This base class turns them into a list of figure
 * pieces, a rotated corner offset, or a moved and rotated copy. Parameters can be pushed in from a
 * HashMap keyed by the string constants, and transform relies on MemberwiseClone to make the copy
 * it moves.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.engineering
{
	[Serializable()]
	[JavaInterfaces("1;System/ICloneable;")]
	public abstract class Standard2DShape : ICloneable
	{

		/// <summary>
		/// Offset codes matched by computeShapeOriginMoveVector; only UPPERLEFT, UPPERRIGHT,
		/// LOWERLEFT and LOWERRIGHT give a nonzero vector.
		/// </summary>
		public const int OFFSET_UPPERLEFT = 0;

		public const int OFFSET_UPPERRIGHT = 1;

		public const int OFFSET_CENTER = 2;

		public const int OFFSET_LOWERLEFT = 3;

		public const int OFFSET_LOWERRIGHT = 4;

		/// <summary>
		/// Keys looked up in the map given to setIndexedParameters; this class itself reads only
		/// the offset type key and the angle key.
		/// </summary>
		public const string STANDARD_SHAPE_OFFSET_TYPE_KEY = "STANDARD_SHAPE_OFFSET_TYPE";

		public const string STANDARD_SHAPE_ANGLE_KEY = "STANDARD_SHAPE_ANGLE";

		public const string ROUND_SHAPE_DIAMETER_KEY = "ROUND_SHAPE_DIAMETER";

		public const string SQUARE_SHAPE_SIDE_KEY = "SQUARE_SHAPE_SIDE";

		public const string SINGLED_SHAPE_LENGTH_KEY = "SINGLED_SHAPE_LENGTH";

		public const string SINGLED_SHAPE_WIDTH_KEY = "SINGLED_SHAPE_WIDTH";

		public const string OBROUND_SHAPE_LENGTH_KEY = "OBROUND_SHAPE_LENGTH";

		public const string OBROUND_SHAPE_WIDTH_KEY = "OBROUND_SHAPE_WIDTH";

		public const string RECTANGLE_SHAPE_LENGTH_KEY = "RECTANGLE_SHAPE_LENGTH";

		public const string RECTANGLE_SHAPE_WIDTH_KEY = "RECTANGLE_SHAPE_WIDTH";

		public const string DOUBLED_SHAPE_LENGTH_KEY = "DOUBLED_SHAPE_LENGTH";

		public const string DOUBLED_SHAPE_WIDTH_KEY = "DOUBLED_SHAPE_WIDTH";

		public const string RECTANGLE_RCORNER_SHAPE_LENGTH_KEY = "RECTANGLE_RCORNER_SHAPE_LENGTH";

		public const string RECTANGLE_RCORNER_SHAPE_WIDTH_KEY = "RECTANGLE_RCORNER_SHAPE_WIDTH";

		public const string RECTANGLE_RCORNER_SHAPE_RADIUS_KEY = "RECTANGLE_RCORNER_SHAPE_RADIUS";

		public const string TEXT_SHAPE_SIZE_KEY = "TEXT_SHAPE_SIZE";

		public const string TEXT_SHAPE_LINE_SPACING_KEY = "TEXT_SHAPE_LINE_SPACING";

		private int offsetType = 2;

		private AngleUV angle;

		private PointUV shapeOrigin;

		[JavaFlags(4)]
		public Standard2DShape(PointUV shapeOrigin, AngleUV shapeAngle, int offsetType)
		{
			// The arguments overwrite these defaults at once, so a null origin or angle is stored
			// as null.
			angle = AngleUV.ZERO;
			this.shapeOrigin = PointUV.ORIGIN_UV;
			this.offsetType = offsetType;
			this.shapeOrigin = shapeOrigin;
			angle = shapeAngle;
		}

		public abstract FigureUV getFigure();

		public abstract double getShapeLength();

		public abstract double getShapeWidth();

		public abstract bool isValid();

		public virtual void setIndexedParameters(HashMap indexedParameters)
		{
			// Each key is optional: a missing entry keeps the current value, and an entry of
			// another parameter type makes the cast throw.
			IAngleParameter ap = (IAngleParameter) indexedParameters.get("STANDARD_SHAPE_ANGLE");
			if (ap != null)
			{
				angle = ap.getAngle();
			}
			IIntegerParameter ip = (IIntegerParameter) indexedParameters.get("STANDARD_SHAPE_OFFSET_TYPE");
			if (ip != null)
			{
				offsetType = ip.getInteger().intValue();
			}
		}
		/// <summary>
		/// Returns a shallow copy, or null when ObjectImpl.clone reports
		/// CloneNotSupportedException.
		/// </summary>
		public virtual Object MemberwiseClone()
		{
			try
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			catch (java.lang.CloneNotSupportedException)
			{
				return null;
			}
		}
		/// <summary>
		/// Works on a copy: the origin is moved by offset and the angle grows by rotationAngle, and
		/// the results are assigned only to the copy's fields.
		/// </summary>
		public virtual Standard2DShape transform(VectorUV offset, AngleUV rotationAngle)
		{
			Standard2DShape result = (Standard2DShape) MemberwiseClone();
			result.shapeOrigin = result.shapeOrigin.offset(offset);
			result.angle = result.angle.add(rotationAngle);
			return result;
		}

		public virtual AngleUV getAngle()
		{
			return angle;
		}

		public virtual int getOffsetType()
		{
			return offsetType;
		}

		public virtual PointUV getShapeOrigin()
		{
			return shapeOrigin;
		}

		public virtual Sequence getShapeAuxilaryPoints()
		{
			return new Array();
		}

		/// <summary>
		/// Returns the figure's parts: a composite figure is unpacked into its own sequence of
		/// figures, and any other figure is wrapped in a one-element Array.
		/// </summary>
		public virtual Sequence getShape(PointUV shapeOrigin, double patternAngle, bool applyAngleVector)
		{
			FigureUV figure = getFigure();
			Sequence result;
			if (figure is CompositeFigureUV)
			{
				result = ((CompositeFigureUV) figure).getFigures();
			}
			else
			{
				result = new Array(1, figure);
			}
			return result;
		}

		public virtual void setAngle(AngleUV angle)
		{
			this.angle = angle;
		}

		public virtual void setOffsetType(int offsetType)
		{
			this.offsetType = offsetType;
		}

		/// <summary>
		/// Returns the vector from the shape's centre to the corner named by offsetType, that is
		/// the corner offset (±half length, ±half width) rotated by the shape angle. Example:
		/// length 10, width 4 and OFFSET_UPPERRIGHT give (5, 2) at 0° and (−2, 5) at 90°.
		/// </summary>
		public virtual VectorUV computeShapeOriginMoveVector()
		{
			double width = getShapeLength() * 0.5;
			double height = getShapeWidth() * 0.5;
			AngleUV angle = getAngle();
			VectorUV vectorUV;
			switch (offsetType)
			{
			case 0:
					vectorUV = new VectorUV(-(width * angle.getCosine() + height * angle.getSine()), -(width * angle.getSine() - height * angle.getCosine()));
					break;
			case 1:
					vectorUV = new VectorUV(width * angle.getCosine() - height * angle.getSine(), width * angle.getSine() + height * angle.getCosine());
					break;
			case 3:
					vectorUV = new VectorUV(-(width * angle.getCosine() - height * angle.getSine()), -(width * angle.getSine() + height * angle.getCosine()));
					break;
			case 4:
					vectorUV = new VectorUV(width * angle.getCosine() + height * angle.getSine(), width * angle.getSine() - height * angle.getCosine());
					break;
			case 2:
			// OFFSET_CENTER and any unknown code give a zero vector.
			default:
					vectorUV = new VectorUV(0.0, 0.0);
					break;
			}
			return vectorUV;
		}
		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		object System.ICloneable.Clone()
		{
			return MemberwiseClone();
		}
	}
}
