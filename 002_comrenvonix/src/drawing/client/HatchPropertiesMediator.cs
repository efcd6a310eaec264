namespace com.renvonix.drawing.client
{
	using com.renvonix.client;
	using com.renvonix.engineering;
	using com.renvonix.engineering.client;
	using com.renvonix.geometry;
	
	
	/// <summary>
	/// Edits a copy of a hatch. The original is kept in oldHatch so each property can tell whether
	/// it was really changed.
	/// </summary>
	public class HatchPropertiesMediator : EngineeringMediator, IHatchProperties
	{
		public HatchPropertiesMediator(DrawingContext context) : base(context)
		{
			autoOffsetHatchAngles = true;
			// New mediators start with auto offset on and an offset of 30 degrees.
			hatchingAngleOffset = AngleUV.fromDegrees(30);
		}
		
		/// <summary> 
		/// Gets the Hatch value.
		/// </summary>
		/// <returns> a <code>Hatch</code> value </returns>
		public virtual Hatch getHatch()
		{
			return hatch;
		}
		
		/// <summary>
		/// Sets the Hatch value.
		/// </summary>
		/// <param name="hatch"> a <code>Hatch</code> value </param>
		public virtual void  setHatch(Hatch hatch)
		{
			// The caller's hatch is kept untouched for comparison, and all edits go to the copy.
			this.oldHatch = hatch;
			this.hatch = new Hatch(hatch);
			noteChanges();
		}
		
		/// <summary> 
		/// Gets the HatchingAngle value.
		/// </summary>
		/// <returns> a <code>double</code> HatchingAngle value </returns>
		public virtual double getHatchingAngle()
		{
			return hatch.getHatchingAngle();
		}
		
		/// <summary>
		/// Sets the HatchingAngle value.
		/// </summary>
		/// <param name="hatchingAngle"> the <code>double</code> HatchingAngle value </param>
		public virtual void  setHatchingAngle(double hatchingAngle)
		{
			// The value is applied with the original inherited flag. Inheritance is dropped only
			// when the value differs from the original, so re-entering the same value keeps it
			// inherited. The other property setters follow this pattern.
			hatch.setHatchingAngle(hatchingAngle, oldHatch.isAngleInherited());
			if (hatchingAngle != oldHatch.getHatchingAngle())
			{
				hatch.setAngleInherited(false);
			}
			noteChanges();
		}
		
		/// <summary> 
		/// Gets the HatchingScale value.
		/// </summary>
		/// <returns> a <code>double</code> HatchingScale value </returns>
		public virtual double getHatchingScale()
		{
			return hatch.getHatchingScale();
		}
		
		/// <summary>
		/// Sets the HatchingScale value.
		/// </summary>
		/// <param name="hatchingScale"> the <code>double</code> HatchingScale value </param>
		public virtual void  setHatchingScale(double hatchingScale)
		{
			hatch.setHatchingScale(hatchingScale, oldHatch.isScaleInherited());
			if (hatchingScale != oldHatch.getHatchingScale())
			{
				hatch.setScaleInherited(false);
			}
			noteChanges();
		}
		
		/// <summary> 
		/// Gets the HatchPattern value.
		/// </summary>
		/// <returns> a <code>HatchPattern</code> HatchPattern value </returns>
		public virtual HatchPattern getHatchPattern()
		{
			return hatch.getHatchPattern();
		}
		
		/// <summary>
		/// Sets the HatchPattern value.
		/// </summary>
		/// <param name="hatchPattern"> the <code>HatchPattern</code> HatchPattern value </param>
		public virtual void  setHatchPattern(HatchPattern hatchPattern)
		{
			hatch.setHatchPattern(hatchPattern, oldHatch.isPatternInherited());
			// Patterns are compared by reference, so an equal but separate pattern object still
			// counts as a change.
			if (hatchPattern != oldHatch.getHatchPattern())
			{
				hatch.setPatternInherited(false);
			}
			noteChanges();
		}
		
		/// <summary> 
		/// Gets the HatchingColor value.
		/// </summary>
		/// <returns> a <code>int</code> HatchingColor value </returns>
		public virtual int getHatchingColor()
		{
			return hatch.getHatchingColor();
		}
		
		/// <summary>
		/// Sets the HatchingColor value.
		/// </summary>
		/// <param name="hatchingColor"> the <code>int</code> HatchingColor value </param>
		public virtual void  setHatchingColor(int hatchingColor)
		{
			hatch.setHatchingColor(hatchingColor, oldHatch.isColorInherited());
			if (hatchingColor != oldHatch.getHatchingColor())
			{
				hatch.setColorInherited(false);
			}
			noteChanges();
		}
		
		/// <summary> 
		/// Gets the HatchingWeight value.
		/// </summary>
		/// <returns> a <code>int</code> HatchingWeight value </returns>
		public virtual int getHatchingWeight()
		{
			return hatch.getHatchingWeight();
		}
		
		/// <summary>
		/// Sets the HatchingWeight value.
		/// </summary>
		/// <param name="hatchingWeight"> the <code>int</code> HatchingWeight value </param>
		public virtual void  setHatchingWeight(int hatchingWeight)
		{
			hatch.setHatchingWeight(hatchingWeight, oldHatch.isWeightInherited());
			if (hatchingWeight != oldHatch.getHatchingWeight())
			{
				hatch.setWeightInherited(false);
			}
			noteChanges();
		}
		
		/// <summary> 
		/// Gets the HatchingStartOffset value.
		/// </summary>
		/// <returns> a <code>double</code> HatchingStartOffset value </returns>
		public virtual double getHatchingStartOffset()
		{
			return hatch.getTweakDistance();
		}
		
		/// <summary>
		/// Sets the HatchingStartOffset value.
		/// </summary>
		/// <param name="hatchingStartOffset"> the <code>double</code> HatchingStartOffset value </param>
		public virtual void  setHatchingStartOffset(double hatchingStartOffset)
		{
			hatch.setTweakDistance(hatchingStartOffset, oldHatch.isTweakInherited());
			if (hatchingStartOffset != oldHatch.getTweakDistance())
			{
				hatch.setTweakInherited(false);
			}
			noteChanges();
		}
		
		/// <summary>
		/// Sets the AutoOffsetHatchAngles value.
		/// </summary>
		/// <param name="autoOffsetHatchAngles"> the <code>boolean</code> AutoOffsetHatchAngles value </param>
		public virtual void  setAutoOffsetHatchAngles(bool autoOffsetHatchAngles)
		{
			if (this.autoOffsetHatchAngles != autoOffsetHatchAngles)
			{
				this.autoOffsetHatchAngles = autoOffsetHatchAngles;
				noteChanges();
			}
		}
		
		/// <summary> 
		/// Gets the AutoOffsetHatchAngles value.
		/// </summary>
		/// <returns> a <code>boolean</code> AutoOffsetHatchAngles value </returns>
		public virtual bool getAutoOffsetHatchAngles()
		{
			return autoOffsetHatchAngles;
		}
		
		/// <summary>
		/// Sets the HatchingAngleOffset value.
		/// </summary>
		/// <param name="hatchingAngleOffset"> the <code>AngleUV</code> HatchingAngleOffset value </param>
		public virtual void  setHatchingAngleOffset(AngleUV hatchingAngleOffset)
		{
			if (this.hatchingAngleOffset != hatchingAngleOffset)
			{
				this.hatchingAngleOffset = hatchingAngleOffset;
				noteChanges();
			}
		}
		
		/// <summary> 
		/// Gets the HatchingAngleOffset value.
		/// </summary>
		/// <returns> a <code>AngleUV</code> HatchingAngleOffset value </returns>
		public virtual AngleUV getHatchingAngleOffset()
		{
			return hatchingAngleOffset;
		}
		
		private bool autoOffsetHatchAngles;
		
		private AngleUV hatchingAngleOffset;
		
		private Hatch hatch;
		
		private Hatch oldHatch;
	}
}
