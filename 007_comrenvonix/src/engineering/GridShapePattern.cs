/*
 * Holds the spacing (pitch) and the per-axis shape counts of a rectangular grid of one 2D shape,
 * on top of the shape, angle and total count kept by the base pattern. Values come from the
 * constructor, the setters, or a parameter map in which a missing key leaves the current value.
 * Subclasses turn these values into placed shapes.
 */
namespace com.renvonix.engineering
{
	using System;
	using com.renvonix.geometry;
	using com.renvonix.parametrics;
	using com.ms.vjsharp.lang;
	using com.fenvovio.jgl;
	public abstract class GridShapePattern:Standard2DShapePattern
	{
		private double pitchX;
		private double pitchY;
		private int shapeCountX;
		private int shapeCountY;
		/// <summary>
		/// The base gets the product of the two counts as its total, e.g. 3 columns by 4 rows pass
		/// 12.
		/// </summary>
		public GridShapePattern(Standard2DShape shape, double pitchX, double pitchY, AngleUV patternAngle, int shapeCountX, int shapeCountY):base(shape, patternAngle, shapeCountX * shapeCountY)
		{
			this.shapeCountX = shapeCountX;
			this.shapeCountY = shapeCountY;
			
			this.pitchX = pitchX;
			this.pitchY = pitchY;
		}
		public virtual double getPitchX()
		{
			return pitchX;
		}
		public virtual double getPitchY()
		{
			return pitchY;
		}
		public virtual int getNumShapesX()
		{
			return shapeCountX;
		}
		public virtual int getNumShapesY()
		{
			return shapeCountY;
		}
		public virtual void  setPitchX(double pitchX)
		{
			this.pitchX = pitchX;
		}
		public virtual void  setPitchY(double pitchY)
		{
			this.pitchY = pitchY;
		}
		public virtual void  setNumShapesX(int shapeCountX)
		{
			this.shapeCountX = shapeCountX;
		}
		public virtual void  setNumShapesY(int shapeCountY)
		{
			this.shapeCountY = shapeCountY;
		}
		/// <summary>
		/// The base update runs first, then each grid key that is found replaces its field; a
		/// stored value that is not of the cast parameter type throws an InvalidCastException.
		/// </summary>
		public override void  setIndexedParameters(HashMap indexedParameters)
		{
			base.setIndexedParameters(indexedParameters);
			IDoubleParameter pitchX = (IDoubleParameter)indexedParameters.get(GRID_PATTERN_PITCH_X_KEY);
			
			if (pitchX != null)
			{
				this.pitchX = pitchX.getDoubleValue();
			}
			IDoubleParameter pitchY = (IDoubleParameter)indexedParameters.get(GRID_PATTERN_PITCH_Y_KEY);
			if (pitchY != null)
			{
				this.pitchY = pitchY.getDoubleValue();
			}
			IIntegerParameter numberX = (IIntegerParameter)indexedParameters.get(GRID_PATTERN_NUMSHAPES_X_KEY);
			if (numberX != null)
			{
				this.shapeCountX = numberX.getInteger().intValue();
			}
			IIntegerParameter numberY = (IIntegerParameter)indexedParameters.get(GRID_PATTERN_NUMSHAPES_Y_KEY);
			if (numberY != null)
			{
				this.shapeCountY = numberY.getInteger().intValue();
			}
		}
	}
}
