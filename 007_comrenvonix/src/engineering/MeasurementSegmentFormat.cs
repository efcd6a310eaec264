/*
 * Holds the display settings for one segment of a formatted measurement: the precisions, the
 * prefix, suffix and unit text, the flags for leading and trailing zeros, parentheses and
 * rounding, and two conversion factors. Their ratio scales physical values to display units. copy
 * and Clone both return shallow memberwise copies. Equals compares every field except the
 * following-segments flag, which is also left out of serialization. copySegmentStyle transfers
 * only a subset of style fields between two existing instances.
 */
using System;
using com.renvonix.utils;
namespace com.renvonix.engineering
{
	[Serializable]
	public class MeasurementSegmentFormat : ICloneable
	{
		public const long serialVersionUID = 5790213964113953172L;
		private bool parenthesis = false;
		private bool rounding = true;
		private bool showLeadingZero;
		private double conversionFactor = 1.0;
		private double displayUnitConversionFactor = 1.0;
		private int intSegmentType = 0;
		private int leadingPrecision = 1;
		private int nationalStandard = 0;
		private int trailingPrecision = 3;
		private int trailingZerosStatus;
		private string prefixString = "";
		private string suffixString = "";
		private string unitString = "";
		/// <summary>
		/// Not serialized and not part of Equals; after deserialization it holds its default of
		/// false.
		/// </summary>
		[NonSerialized]
		private bool bp = false;
		public MeasurementSegmentFormat(bool parenthesis, bool rounding, bool showLeadingZero, double conversionFactor, double displayUnitConversionFactor, int intSegmentType, int leadingPrecision, int nationalStandard, int trailingPrecision, int trailingZerosStatus, System.String prefixString, System.String suffixString, System.String unitString)
		{
			this.parenthesis = parenthesis;
			this.rounding = rounding;
			this.showLeadingZero = showLeadingZero;
			this.conversionFactor = conversionFactor;
			this.displayUnitConversionFactor = displayUnitConversionFactor;
			this.leadingPrecision = leadingPrecision;
			this.nationalStandard = nationalStandard;
			this.trailingPrecision = trailingPrecision;
			this.trailingZerosStatus = trailingZerosStatus;
			this.prefixString = prefixString;
			this.suffixString = suffixString;
			this.unitString = unitString;
			// The segment type is stored through its virtual setter rather than by a direct field
			// write.
			this.setSegmentType(intSegmentType);
		}
		/// <summary>
		/// Only five fields are copied: segment type, trailing-zeros status, the leading-zero flag,
		/// trailing precision and unit string. The conversion factors, prefix, suffix, parentheses,
		/// rounding, leading precision and national standard of the destination stay as they were.
		/// </summary>
		public static void  copySegmentStyle(MeasurementSegmentFormat sourceSegment, MeasurementSegmentFormat destinationSegment)
		{
			destinationSegment.setSegmentType(sourceSegment.getIntSegmentType());
			destinationSegment.setTrailingZerosStatus(sourceSegment.getTrailingZerosStatus());
			destinationSegment.setShowLeadingZero(sourceSegment.getShowLeadingZero());
			destinationSegment.setTrailingPrecision(sourceSegment.getTrailingPrecision());
			destinationSegment.setUnitString(sourceSegment.getUnitString());
		}
		public virtual MeasurementSegmentFormat copy()
		{
			java.lang.CloneNotSupportedException s;
			try
			{
				MeasurementSegmentFormat
					retval = this;
				// The shallow copy shares string references, but C# strings are immutable, so
				// changing one copy's text fields does not affect the other.
				return (MeasurementSegmentFormat)(retval.MemberwiseClone());
			}
			catch (java.lang.CloneNotSupportedException e)
			{
				s = e;
                throw new com.renvonix.executive.locale.LRuntimeException(s.ToString(), false);
			}
		}
		object ICloneable.Clone()
		{
			return MemberwiseClone();
		}
		public override bool Equals(Object other)
		{
			MeasurementSegmentFormat MeasurementSegmentFormat;
			bool retval;
			if (!(other is MeasurementSegmentFormat))
			{
				retval = false;
			}
			else
			{
				MeasurementSegmentFormat = (MeasurementSegmentFormat) other;
				// unitString is equal when both are null or when they match by value. prefixString
				// and suffixString are dereferenced directly, so this instance's values must not
				// be null. The doubles are compared exactly, with no tolerance.
				bool equal = this.parenthesis == MeasurementSegmentFormat.parenthesis && this.rounding == MeasurementSegmentFormat.rounding && this.showLeadingZero == MeasurementSegmentFormat.showLeadingZero && this.conversionFactor == MeasurementSegmentFormat.conversionFactor && this.displayUnitConversionFactor == MeasurementSegmentFormat.displayUnitConversionFactor && this.leadingPrecision == MeasurementSegmentFormat.leadingPrecision && this.nationalStandard == MeasurementSegmentFormat.nationalStandard && this.trailingPrecision == MeasurementSegmentFormat.trailingPrecision && this.trailingZerosStatus == MeasurementSegmentFormat.trailingZerosStatus && this.prefixString.Equals((Object) MeasurementSegmentFormat.prefixString) && this.suffixString.Equals((Object) MeasurementSegmentFormat.suffixString) && ((Object) this.unitString == (Object) MeasurementSegmentFormat.unitString || (this.unitString != null && this.unitString.Equals((Object) MeasurementSegmentFormat.unitString))) && this.intSegmentType == MeasurementSegmentFormat.intSegmentType;
				retval = equal;
			}
			return retval;
		}
		public virtual double getConversionFactor()
		{
			return this.conversionFactor;
		}
		public virtual double getDisplayUnitConversionFactor()
		{
			return this.displayUnitConversionFactor;
		}
		/// <summary> 
		/// System base physical to display units.
		/// </summary>
		public virtual double getPhysicalToDisplayUnitConversionFactor()
		{
			// For example, conversionFactor 25.4 and displayUnitConversionFactor 1.0 give 25.4.
			// The setter and readObject turn a zero divisor into 1, but the constructor stores the
			// value as given.
			return this.getConversionFactor() / (this.getDisplayUnitConversionFactor());
		}
		public virtual bool getShowLeadingZero()
		{
			return this.showLeadingZero;
		}
		public virtual int getIntSegmentType()
		{
			return this.intSegmentType;
		}
		public virtual int getLeadingPrecision()
		{
			return this.leadingPrecision;
		}
		public virtual int getNationalStandard()
		{
			return this.nationalStandard;
		}
		public virtual System.String getPrefixString()
		{
			return this.prefixString;
		}
		public virtual System.String getSuffixString()
		{
			return this.suffixString;
		}
		public virtual int getTrailingPrecision()
		{
			return this.trailingPrecision;
		}
		public virtual int getTrailingZerosStatus()
		{
			return this.trailingZerosStatus;
		}
		public virtual System.String getUnitString()
		{
			return this.unitString;
		}
		public virtual bool isRounding()
		{
			return this.rounding;
		}
		public virtual void  setConversionFactor(double conversionFactor)
		{
			this.conversionFactor = conversionFactor;
		}
		public virtual void  setDisplayUnitConversionFactor(double displayUnitConversionFactor)
		{
			// A zero factor is stored as 1.0, so the ratio in
			// getPhysicalToDisplayUnitConversionFactor stays finite for values set here.
			this.displayUnitConversionFactor = displayUnitConversionFactor != 0.0?displayUnitConversionFactor:1.0;
		}
		public virtual void  setLeadingPrecision(int leadingPrecision)
		{
			this.leadingPrecision = leadingPrecision;
		}
		public virtual void  setNationalStandard(int nationalStandard)
		{
			this.nationalStandard = nationalStandard;
		}
		public virtual void  setPrefixString(System.String prefixString)
		{
			this.prefixString = prefixString;
		}
		public virtual void  setSegmentType(int intSegmentType)
		{
			this.intSegmentType = intSegmentType;
		}
		public virtual void  setShowLeadingZero(bool showLeadingZero)
		{
			this.showLeadingZero = showLeadingZero;
		}
		public virtual void  setSuffixString(System.String suffixString)
		{
			this.suffixString = suffixString;
		}
		public virtual void  setTrailingPrecision(int trailingPrecision)
		{
			this.trailingPrecision = trailingPrecision;
		}
		public virtual void  setTrailingZerosStatus(int trailingZerosStatus)
		{
			this.trailingZerosStatus = trailingZerosStatus;
		}
		public virtual void  setUnitString(System.String unitString)
		{
			this.unitString = unitString;
		}
		public virtual bool hasParenthesis()
		{
			return parenthesis;
		}
		/// <summary>
		/// Reads the non-serialized field bp, which setHasFollowingSegments sets.
		/// </summary>
		public virtual bool hasFollowingSegments()
		{
			return bp;
		}
		public virtual void  setHasFollowingSegments(bool hasFollowingSegments)
		{
			bp = hasFollowingSegments;
		}
		public virtual void  setParenthesis(bool value)
		{
			parenthesis = value;
		}
		public virtual void  setRounding(bool value)
		{
			rounding = value;
		}
		/// <summary>
		/// First reads the default fields, then applies the same zero-to-one rule for the display
		/// factor as the setter, so older or incomplete streams still give a usable ratio.
		/// </summary>
		private void  readObject(java.io.ObjectInputStream stream)
		{
			stream.defaultReadObject();
			if (this.displayUnitConversionFactor == 0.0)
			{
				this.displayUnitConversionFactor = 1.0;
			}
		}
		/// <summary>
		/// Writes every field to the console, one per line. A null prefix is treated as empty, and
		/// field lines are indented three spaces more than the header. The text fields are shown
		/// between arrow markers so that leading and trailing spaces can be seen.
		/// </summary>
		public virtual void  debugDump(System.String prefix)
		{
			if (prefix == null)
			{
				prefix = "";
			}
			System.Console.Out.WriteLine(prefix + ApplicationContext.getShortClassNameAndHash(this));
			prefix = prefix + "   ";
			System.Console.Out.WriteLine(prefix + "parenthesis                 = " + (this.parenthesis ? "true" : "false"));
			System.Console.Out.WriteLine(prefix + "rounding                    = " + (this.rounding ? "true" : "false"));
			System.Console.Out.WriteLine(prefix + "showLeadingZero             = " + (this.showLeadingZero ? "true" : "false"));
			System.Console.Out.WriteLine(prefix + "conversionFactor            = " + ApplicationContext.formatNumber(this.conversionFactor, 6, 12));
			System.Console.Out.WriteLine(prefix + "displayUnitConversionFactor = " + ApplicationContext.formatNumber(this.displayUnitConversionFactor, 6, 12));
			System.Console.Out.WriteLine(prefix + "intSegmentType              = " + this.intSegmentType);
			System.Console.Out.WriteLine(prefix + "leadingPrecision            = " + this.leadingPrecision);
			System.Console.Out.WriteLine(prefix + "trailingPrecision           = " + this.trailingPrecision);
			System.Console.Out.WriteLine(prefix + "trailingZerosStatus         = " + this.trailingZerosStatus);
			System.Console.Out.WriteLine(prefix + "hasFollowingSegments        = " + (bp ? "true" : "false"));
			System.Console.Out.WriteLine(prefix + "prefixString                --->" + this.prefixString + "<---");
			System.Console.Out.WriteLine(prefix + "suffixString                --->" + this.suffixString + "<---");
			System.Console.Out.WriteLine(prefix + "unitString                  --->" + this.unitString + "<---");
		}
	}
}
