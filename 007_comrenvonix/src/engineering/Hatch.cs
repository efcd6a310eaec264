/*
 * Describes how a composite figure is hatched: a hatch pattern with scale, angle, color, line
 * weight, offset and tweak distance, plus an int of inheritance flags telling which of these come
 * from a parent hatch. The one-argument setters store a value and mark it inherited, while the
 * two-argument setters take the flag explicitly. mergeHatches starts from a copy of the parent,
 * takes each property the child does not inherit, and then sets the result's flags either from the
 * child alone or as the AND of both. isEquivalentTo compares the values but not the figure or the
 * flags.
 */
namespace com.renvonix.engineering
{
	using System;
	using com.renvonix.executive.locale;
	using com.renvonix.geometry;
	using com.renvonix.utils;
	using com.ms.vjsharp.lang;
	[Serializable,com.ms.vjsharp.cor.JavaInterfaces("1;System/ICloneable;")]
	public class Hatch:System.ICloneable
	{
		public const int OFFSET_BIT_MASK = 0;
		public const int PATTERN_BIT_MASK = 1;
		public const int SCALE_BIT_MASK = 2;
		public const int ANGLE_BIT_MASK = 4;
		public const int COLOR_BIT_MASK = 8;
		public const int WEIGHT_BIT_MASK = 16;
		public const int TWEAK_BIT_MASK = 32;
		public const int ALL_INHERITANCE_BITS_MASK = 63;
		/// <summary>
		/// A set bit means the property is inherited; ALL_INHERITANCE_BITS_MASK (63) sets the bits
		/// 1 through 32.
		/// </summary>
		int inheritanceBits = ALL_INHERITANCE_BITS_MASK;
		private CompositeFigureUV figure;
		private PointUV figureOffset;
		private HatchPattern hatchPattern;
		private double hatchingScale;
		private double hatchingAngle;
		private int hatchingColor;
		private int hatchingWeight;
		private double tweakDistance;
		/// <summary>
		/// Uses PointUV.ORIGIN_UV as the offset and ALL_INHERITANCE_BITS_MASK, so every property
		/// starts out inherited.
		/// </summary>
		public Hatch(CompositeFigureUV figure, HatchPattern hatchPattern, double hatchingScale, double hatchingAngle, int hatchingColor, int hatchingWeight, double tweakDistance):this(figure, PointUV.ORIGIN_UV, hatchPattern, hatchingScale, hatchingAngle, hatchingColor, hatchingWeight, tweakDistance)
		{
		}
		
		public Hatch(CompositeFigureUV figure, HatchPattern hatchPattern, double hatchingScale, double hatchingAngle, int hatchingColor, int hatchingWeight, double tweakDistance, int inheritanceBits):this(figure, PointUV.ORIGIN_UV, hatchPattern, hatchingScale, hatchingAngle, hatchingColor, hatchingWeight, tweakDistance, inheritanceBits)
		{
		}
		
		public Hatch(CompositeFigureUV figure, PointUV figureOffset, HatchPattern hatchPattern, double hatchingScale, double hatchingAngle, int hatchingColor, int hatchingWeight, double tweakDistance):this(figure, figureOffset, hatchPattern, hatchingScale, hatchingAngle, hatchingColor, hatchingWeight, tweakDistance, ALL_INHERITANCE_BITS_MASK)
		{
		}
		
		/// <summary>
		/// Stores each argument unchanged; unlike setHatchingWeight, it keeps a weight below 1 as
		/// given.
		/// </summary>
		public Hatch(CompositeFigureUV figure, PointUV figureOffset, HatchPattern hatchPattern, double hatchingScale, double hatchingAngle, int hatchingColor, int hatchingWeight, double tweakDistance, int inheritanceBits)
		{
			this.figure = figure;
			this.figureOffset = figureOffset;
			this.hatchPattern = hatchPattern;
			this.hatchingScale = hatchingScale;
			this.hatchingAngle = hatchingAngle;
			this.hatchingColor = hatchingColor;
			this.hatchingWeight = hatchingWeight;
			this.tweakDistance = tweakDistance;
			this.inheritanceBits = inheritanceBits;
		}
		
		/// <summary>
		/// When a figure is present it goes through copy(), so editing the new hatch's figure
		/// leaves the source's figure alone. figureOffset and hatchPattern are assigned as they
		/// stand, and a null source throws on the first field read.
		/// </summary>
		public Hatch(Hatch source)
		{
			if (source.figure != null)
			{
				this.figure = (CompositeFigureUV) source.figure.copy();
			}
			
			this.figureOffset = source.figureOffset;
			this.hatchPattern = source.hatchPattern;
			
			this.hatchingScale = source.hatchingScale;
			this.hatchingAngle = source.hatchingAngle;
			this.hatchingColor = source.hatchingColor;
			this.hatchingWeight = source.hatchingWeight;
			this.tweakDistance = source.tweakDistance;
			
			this.inheritanceBits = source.inheritanceBits;
		}
		
		public static Hatch mergeHatches(Hatch parentHatch, Hatch childHatch)
		{
			return mergeHatches(parentHatch, childHatch, false);
		}
		
		/// <summary>
		/// parentHatch must not be null, because the copy constructor reads its fields; childHatch
		/// may be null. For example, a child that does not inherit scale (bit 2 clear) hands its
		/// scale to the result, while a child that inherits color keeps the parent's color. When
		/// parent flags are merged, a flag stays set only if both hatches have it set.
		/// </summary>
		public static Hatch mergeHatches(Hatch parentHatch, Hatch childHatch, bool mergeParentInheritanceFlags)
		{
			Hatch mergedHatch = new Hatch(parentHatch);
			if (childHatch != null)
			{
				if (!childHatch.isAngleInherited())
				{
					// The one-argument setters used here mark each touched property inherited, and
					// the flag block below then overwrites those flags.
					mergedHatch.setHatchingAngle(childHatch.getHatchingAngle());
				}
				if (!childHatch.isOffsetInherited())
				{
					mergedHatch.setFigureOffset(childHatch.getFigureOffset());
				}
				if (!childHatch.isPatternInherited())
				{
					mergedHatch.setHatchPattern(childHatch.getHatchPattern());
				}
				if (!childHatch.isScaleInherited())
				{
					mergedHatch.setHatchingScale(childHatch.getHatchingScale());
				}
				if (!childHatch.isColorInherited())
				{
					mergedHatch.setHatchingColor(childHatch.getHatchingColor());
				}
				if (!childHatch.isWeightInherited())
				{
					mergedHatch.setHatchingWeight(childHatch.getHatchingWeight());
				}
				if (!childHatch.isTweakInherited())
				{
					mergedHatch.setTweakDistance(childHatch.getTweakDistance());
				}
				
				// save hatch inheritance flags if child
				if (!mergeParentInheritanceFlags)
				{
					mergedHatch.setAngleInherited(childHatch.isAngleInherited());
					mergedHatch.setOffsetInherited(childHatch.isAngleInherited());
					mergedHatch.setPatternInherited(childHatch.isPatternInherited());
					mergedHatch.setScaleInherited(childHatch.isScaleInherited());
					mergedHatch.setColorInherited(childHatch.isColorInherited());
					mergedHatch.setWeightInherited(childHatch.isWeightInherited());
					mergedHatch.setTweakInherited(childHatch.isTweakInherited());
				}
				else
				{
					// merge all flags
					mergedHatch.setAngleInherited(childHatch.isAngleInherited() && parentHatch.isAngleInherited());
					mergedHatch.setOffsetInherited(childHatch.isOffsetInherited() && parentHatch.isOffsetInherited());
					mergedHatch.setPatternInherited(childHatch.isPatternInherited() && parentHatch.isPatternInherited());
					mergedHatch.setScaleInherited(childHatch.isScaleInherited() && parentHatch.isScaleInherited());
					mergedHatch.setColorInherited(childHatch.isColorInherited() && parentHatch.isColorInherited());
					mergedHatch.setWeightInherited(childHatch.isWeightInherited() && parentHatch.isWeightInherited());
					mergedHatch.setTweakInherited(childHatch.isTweakInherited() && parentHatch.isTweakInherited());
				}
			}
			else if (!mergeParentInheritanceFlags)
			{
				// With no child and mergeParentInheritanceFlags false, every property of the
				// result is marked inherited; with it true, the parent's flags stay as copied.
				mergedHatch.setAllInheritanceFlags(true);
			}
			return mergedHatch;
		}
		
		/// <summary>
		/// Makes a field-by-field copy, so the figure is shared with the original, unlike in the
		/// copy constructor. If CloneNotSupportedException is thrown, it is reported and null is
		/// returned.
		/// </summary>
		public virtual System.Object MemberwiseClone()
		{
			try
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return (Hatch) base.MemberwiseClone();
			}
			catch (java.lang.CloneNotSupportedException e)
			{
				ApplicationContext.report(e);
			}
			
			return null;
		}
		public virtual CompositeFigureUV getFigure()
		{
			return this.figure;
		}
		public virtual void  setFigure(CompositeFigureUV target)
		{
			this.figure = target;
		}
		public virtual void  clearFigure()
		{
			this.figure = null;
		}
		public virtual PointUV getFigureOffset()
		{
			return this.figureOffset;
		}
		
		public virtual void  setFigureOffset(PointUV figureOffset)
		{
			setFigureOffset(figureOffset, true);
		}
		public virtual void  setFigureOffset(PointUV figureOffset, bool isInherited)
		{
			this.figureOffset = figureOffset;
			setInheritanceBit(OFFSET_BIT_MASK, isInherited);
		}
		public virtual bool isOffsetInherited()
		{
			return getInheritanceValue(OFFSET_BIT_MASK);
		}
		public virtual void  setOffsetInherited(bool value)
		{
			setInheritanceBit(OFFSET_BIT_MASK, value);
		}
		public virtual HatchPattern getHatchPattern()
		{
			return this.hatchPattern;
		}
		public virtual void  setHatchPattern(HatchPattern hatchPattern)
		{
			setHatchPattern(hatchPattern, true);
		}
		public virtual void  setHatchPattern(HatchPattern hatchPattern, bool isInherited)
		{
			this.hatchPattern = hatchPattern;
			setInheritanceBit(PATTERN_BIT_MASK, isInherited);
		}
		public virtual bool isPatternInherited()
		{
			return getInheritanceValue(PATTERN_BIT_MASK);
		}
		public virtual void  setPatternInherited(bool value)
		{
			setInheritanceBit(PATTERN_BIT_MASK, value);
		}
		public virtual double getHatchingAngle()
		{
			return this.hatchingAngle;
		}
		public virtual void  setHatchingAngle(double hatchingAngle)
		{
			setHatchingAngle(hatchingAngle, true);
		}
		public virtual void  setHatchingAngle(double hatchingAngle, bool isInherited)
		{
			this.hatchingAngle = hatchingAngle;
			setInheritanceBit(ANGLE_BIT_MASK, isInherited);
		}
		public virtual bool isAngleInherited()
		{
			return getInheritanceValue(ANGLE_BIT_MASK);
		}
		public virtual void  setAngleInherited(bool value)
		{
			setInheritanceBit(ANGLE_BIT_MASK, value);
		}
		public virtual double getHatchingScale()
		{
			return this.hatchingScale;
		}
		public virtual void  setHatchingScale(double hatchingScale)
		{
			setHatchingScale(hatchingScale, true);
		}
		public virtual void  setHatchingScale(double hatchingScale, bool isInherited)
		{
			this.hatchingScale = hatchingScale;
			setInheritanceBit(SCALE_BIT_MASK, isInherited);
		}
		public virtual bool isScaleInherited()
		{
			return getInheritanceValue(SCALE_BIT_MASK);
		}
		public virtual void  setScaleInherited(bool value)
		{
			setInheritanceBit(SCALE_BIT_MASK, value);
		}
		public virtual int getHatchingColor()
		{
			return this.hatchingColor;
		}
		public virtual void  setHatchingColor(int color)
		{
			setHatchingColor(color, true);
		}
		public virtual void  setHatchingColor(int color, bool isInherited)
		{
			this.hatchingColor = color;
			setInheritanceBit(COLOR_BIT_MASK, isInherited);
		}
		public virtual bool isColorInherited()
		{
			return getInheritanceValue(COLOR_BIT_MASK);
		}
		public virtual void  setColorInherited(bool value)
		{
			setInheritanceBit(COLOR_BIT_MASK, value);
		}
		public virtual int getHatchingWeight()
		{
			return this.hatchingWeight;
		}
		public virtual void  setHatchingWeight(int hatchingWeight)
		{
			setHatchingWeight(hatchingWeight, true);
		}
		public virtual void  setHatchingWeight(int hatchingWeight, bool isInherited)
		{
			// Weights below 1 become 1, e.g. 0 or -3 store 1.
			this.hatchingWeight = hatchingWeight >= 1?hatchingWeight:1;
			setInheritanceBit(WEIGHT_BIT_MASK, isInherited);
		}
		public virtual bool isWeightInherited()
		{
			return getInheritanceValue(WEIGHT_BIT_MASK);
		}
		public virtual void  setWeightInherited(bool value)
		{
			setInheritanceBit(WEIGHT_BIT_MASK, value);
		}
		public virtual double getTweakDistance()
		{
			return this.tweakDistance;
		}
		public virtual void  setTweakDistance(double tweakDistance)
		{
			setTweakDistance(tweakDistance, true);
		}
		public virtual void  setTweakDistance(double tweakDistance, bool isInherited)
		{
			this.tweakDistance = tweakDistance;
			setInheritanceBit(TWEAK_BIT_MASK, isInherited);
		}
		public virtual bool isTweakInherited()
		{
			return getInheritanceValue(TWEAK_BIT_MASK);
		}
		public virtual void  setTweakInherited(bool value)
		{
			setInheritanceBit(TWEAK_BIT_MASK, value);
		}
		/// <summary>
		/// Setting ORs the mask in, while clearing XORs it out only when all its bits are set. For
		/// example, clearing mask 2 from 63 gives 61, and clearing it again leaves 61 instead of
		/// toggling the bit back on.
		/// </summary>
		private void  setInheritanceBit(int inheritanceBitMask, bool value)
		{
			if (value)
			{
				inheritanceBits |= inheritanceBitMask;
			}
			else if ((inheritanceBits & inheritanceBitMask) == inheritanceBitMask)
			{
				inheritanceBits ^= inheritanceBitMask;
			}
		}
		
		/// <summary>
		/// True only when every bit of the mask is set in inheritanceBits, e.g. bits 61 with mask 4
		/// give true for the angle.
		/// </summary>
		private bool getInheritanceValue(int inheritanceBitMask)
		{
			bool v;
			if ((inheritanceBits & inheritanceBitMask) == inheritanceBitMask)
			{
				v = true;
			}
			else
			{
				v = false;
			}
			return v;
		}
		
		/// <summary>
		/// true stores 63 and false stores 0, replacing whatever flags were there.
		/// </summary>
		public virtual void  setAllInheritanceFlags(bool value)
		{
			if (value)
			{
				inheritanceBits = ALL_INHERITANCE_BITS_MASK;
			}
			else
			{
				inheritanceBits = 0;
			}
		}
		/// <summary>
		/// Returns the raw flags, laid out as the *_BIT_MASK constants give them.
		/// </summary>
		public virtual int getInheritanceFlags()
		{
			return inheritanceBits;
		}
		
		/// <summary>
		/// Prints the runtime's default text form, the recursive figure count or "null", and then
		/// angle, scale and pattern name with their flags. The pattern line calls getName(), so a
		/// hatch with no pattern throws here. Color, weight, offset and tweak are not printed.
		/// </summary>
		public override System.String ToString()
		{
			System.String s = new java.lang.StringBuffer().append(com.ms.vjsharp.lang.ObjectImpl.jloToString(this)).append("\n").ToString();
			
			if (this.figure == null)
			{
				s = new java.lang.StringBuffer().append(s).append(" figure = null\n").ToString();
			}
			else
			{
				s = new java.lang.StringBuffer().append(s).append(" figure.countFiguresRecursive()  = ").append(this.figure.countFiguresRecursive()).append("\n").ToString();
			}
			
			s = new java.lang.StringBuffer().append(s).append(" angle   = ").append(this.hatchingAngle).append(" .... inherited = ").append(isAngleInherited()).append("\n").ToString();
			s = new java.lang.StringBuffer().append(s).append(" scale   = ").append(this.hatchingScale).append(" .... inherited = ").append(isScaleInherited()).append("\n").ToString();
			
			s = new java.lang.StringBuffer().append(s).append(" pattern = ").append(this.hatchPattern.getName()).append(" .... inherited = ").append(isPatternInherited()).append("\n").ToString();
			
			return s;
		}
		
		/// <summary>
		/// Compares by value in a fixed order and stops at the first difference, using exact
		/// equality for the numbers. this.figureOffset must not be null because Equals is called on
		/// it, and neither the figure nor the inheritance flags take part.
		/// </summary>
		public virtual bool isEquivalentTo(Hatch that)
		{
			bool v;
			if (this == that)
			{
				v = true;
			}
			else if (that == null)
			{
				v = false;
			}
			else if (this.hatchingScale != that.hatchingScale)
			{
				v = false;
			}
			else if (this.hatchingAngle != that.hatchingAngle)
			{
				v = false;
			}
			else if (this.hatchingColor != that.hatchingColor)
			{
				v = false;
			}
			else if (this.hatchingWeight != that.hatchingWeight)
			{
				v = false;
			}
			else if (this.tweakDistance != that.tweakDistance)
			{
				v = false;
			}
			else if (!this.figureOffset.Equals(that.figureOffset))
			{
				v = false;
			}
			else if (this.hatchPattern != null && !this.hatchPattern.isEquivalentTo(that.hatchPattern))
			{
				v = false;
			}
			else if (this.hatchPattern == null && that.hatchPattern != null)
			{
				v = false;
			}
			else
			{
				// Reached when both patterns are null or when this pattern's isEquivalentTo
				// accepted the other's, which is passed even when it is null.
				v = true;
			}
			return v;
		}

		/// <summary>
		/// Routes ICloneable callers to the field-by-field copy above, so they can receive null.
		/// </summary>
		object System.ICloneable.Clone()
		{
			return MemberwiseClone();
		}
	}
}
