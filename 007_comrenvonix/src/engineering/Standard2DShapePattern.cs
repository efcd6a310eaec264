/*
 * Describes a pattern that repeats one principal shape with a pattern angle and a shape count,
 * placed at a pattern point kept in a point holder owned by the pattern. Subclasses return the
 * placed shapes from getPatternShapes, and getFigure gathers them into one composite figure
 * shifted by the pattern point. Cache resets travel upward: resetCachedData does nothing locally
 * and forwards to the owner set through setOwner. MemberwiseClone makes a copy with its own
 * principal shape and its own point holder, detached from any owner.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.fenvovio.jgl;

namespace com.renvonix.engineering
{
	[Serializable()]
	[JavaInterfaces("2;com/renvonix/geometry/ICachedData;System/ICloneable;")]
	public abstract class Standard2DShapePattern : ICachedData, ICloneable
	{

		public const string STANDARD_PATTERN_ANGLE_KEY = "STANDARD_PATTERN_ANGLE";

		public const string STANDARD_PATTERN_NUMSHAPES_KEY = "STANDARD_PATTERN_NUMSHAPES";

		public const string LINE_PATTERN_PITCH_KEY = "LINE_PATTERN_PITCH";

		public const string GRID_PATTERN_PITCH_X_KEY = "GRID_PATTERN_PITCH_X";

		public const string GRID_PATTERN_PITCH_Y_KEY = "GRID_PATTERN_PITCH_Y";

		public const string GRID_PATTERN_NUMSHAPES_X_KEY = "GRID_PATTERN_NUMSHAPES_X";

		public const string GRID_PATTERN_NUMSHAPES_Y_KEY = "GRID_PATTERN_NUMSHAPES_Y";

		public const string CIRCLE_PATTERN_RADIUS_KEY = "CIRCLE_PATTERN_RADIUS";

		public const string ARC_PATTERN_RADIUS_KEY = "ARC_PATTERN_RADIUS";

		public const string ARC_PATTERN_PITCH_ANGLE_KEY = "ARC_PATTERN_PITCH_ANGLE";

		private Standard2DShape principalShape;

		private AngleUV patternAngle;

		private int shapeCount;

		/// <summary>
		/// Created with this pattern as its owner; a copy gets a new holder instead of sharing this
		/// one.
		/// </summary>
		private OwnedPointHolderUV patternPoint;

		private ICachedData owner;

		[JavaFlags(4)]
		public Standard2DShapePattern(Standard2DShape principalShape, AngleUV patternAngle, int shapeCount)
		{
			this.patternAngle = AngleUV.ZERO;
			this.principalShape = principalShape;
			this.patternAngle = patternAngle;
			this.shapeCount = shapeCount;
			patternPoint = new OwnedPointHolderUV(this);
		}

		public abstract HashMap getPatternShapes();
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual Object MemberwiseClone()
		{
			// The principal shape is copied first so the pattern copy does not share it with the
			// original.
			Standard2DShape newPrincipalShape = (Standard2DShape) principalShape.MemberwiseClone();
			ObjectImpl.clone(this);
			Standard2DShapePattern result = (Standard2DShapePattern) base.MemberwiseClone();
			// The shallow copy still refers to the original's owner and point holder. The owner is
			// therefore cleared, and a new holder owned by the copy is made and then given the
			// original's current point.
			result.owner = null;
			result.setShape(newPrincipalShape);
			result.patternPoint = new OwnedPointHolderUV(result);
			result.setPatternPoint(getPatternPointHolder().getPoint());
			return result;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual Object clone()
		{
			return MemberwiseClone();
		}

		public virtual FigureUV getFigure()
		{
			CompositeFigureUV result = new CompositeFigureUV();
			// Walks the map's values, so an empty map gives an empty composite figure; each
			// shape's figure is translated by the pattern point before it is added.
			java.util.Enumeration e = getPatternShapes().elements();
			while (e.hasMoreElements())
			{
				Standard2DShape shape = (Standard2DShape) e.nextElement();
				FigureUV currentFigure = shape.getFigure();
				currentFigure.applyTransform(TransformUV.newTranslation(patternPoint.getPoint()));
				result.addFigure(currentFigure);
			}
			return result;
		}

		public virtual PointUV getFirstShapeOrigin()
		{
			// Without a principal shape the UV origin is returned.
			Standard2DShape sh = getShape();
			PointUV origin;
			if (sh == null)
			{
				origin = PointUV.ORIGIN_UV;
			}
			else
			{
				origin = sh.getShapeOrigin();
			}
			return origin;
		}

		public virtual int getNumShapes()
		{
			return shapeCount;
		}

		public virtual IPointHolderUV getPatternPointHolder()
		{
			return patternPoint;
		}

		public virtual Standard2DShape getShape()
		{
			return principalShape;
		}

		public virtual AngleUV getAngle()
		{
			return patternAngle;
		}

		public virtual ICachedData getOwner()
		{
			return owner;
		}

		public virtual void setShape(Standard2DShape shape)
		{
			principalShape = shape;
		}

		public virtual void setAngle(AngleUV angle)
		{
			patternAngle = angle;
		}

		public virtual void setIndexedParameters(HashMap indexedParameters)
		{
			IAngleParameter ap = (IAngleParameter) indexedParameters.get("STANDARD_PATTERN_ANGLE");
			if (ap != null)
			{
				patternAngle = ap.getAngle();
			}
			IIntegerParameter ip = (IIntegerParameter) indexedParameters.get("STANDARD_PATTERN_NUMSHAPES");
			if (ip != null)
			{
				shapeCount = ip.getInteger().intValue();
			}
		}

		public virtual void setNumShapes(int shapeCount)
		{
			this.shapeCount = shapeCount;
		}

		public virtual void setPatternPoint(PointUV point)
		{
			patternPoint.setPoint(point);
		}

		/// <summary>
		/// Setting the owner at once forwards a reset to the new owner, if that owner is not null.
		/// </summary>
		public virtual void setOwner(ICachedData owner)
		{
			this.owner = owner;
			resetCachedData();
		}

		public virtual void resetCachedData()
		{
			if (owner != null)
			{
				owner.resetCachedData();
			}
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
