/*
 * Holds a line-level measurement format: an ordered list of segment formats plus a prefix, a
 * suffix, a national-standard number and a parenthesis flag. The precision, segment-type and unit
 * getters read the first or second segment and return fixed fallbacks when that segment is
 * missing. newFormat turns the current state into a MeasurementFormat. copy produces a new
 * instance carrying the segment list and the parenthesis flag.
 */
using System;

using com.ms.vjsharp.cor;

using com.fenvovio.jgl;
using java.lang;
using java.util;
using com.ms.vjsharp.lang;

#pragma warning disable 1591

namespace com.renvonix.engineering
{
	[System.SerializableAttribute()]
    public class MeasurementLineFormat
	{
	    [JavaFlags(0x18)]
	    public const long serialVersionUID = 2079011663637192388;
		
		private Sequence segmentFormats;

		private string prefixString;

		private string suffixString;

		private int nationalStandard;

		private bool parenthesis;
		
		[Obsolete]
		public MeasurementLineFormat() : this(0, "", "")
		{

		}

		
		[Obsolete]
		public MeasurementLineFormat(int nationalStandard, string prefixString, string suffixString)
		{

			// The list starts empty, which is why each getter that reads the first or second
			// segment checks the list size before casting.
			segmentFormats = new com.fenvovio.jgl.Array();
			this.prefixString = "";
			this.suffixString = "";
			this.nationalStandard = 0;
			this.nationalStandard = nationalStandard;
			this.prefixString = prefixString;
			this.suffixString = suffixString;
		}

		
		[Obsolete]
		public MeasurementLineFormat(MeasurementSegmentFormat segmentFormat) : this(segmentFormat, "", "")
		{

		}

		
		[Obsolete]
		public MeasurementLineFormat(MeasurementSegmentFormat segmentFormat, string prefixString, string suffixString)
		{

			segmentFormats = new com.fenvovio.jgl.Array();
			this.prefixString = "";
			this.suffixString = "";
			nationalStandard = 0;
			// Rounding is switched on in the caller's own segment object before it is stored, so
			// any other reference to that object sees the change too.
			segmentFormat.setRounding(true);
			addSegmentFormat(segmentFormat);
			this.prefixString = prefixString;
			this.suffixString = suffixString;
		}

		
		[Obsolete]
		public virtual void addSegmentFormat(MeasurementSegmentFormat segmentFormat)
		{

			segmentFormats.add(segmentFormat);
		}

		
		[Obsolete]
		public virtual MeasurementLineFormat copy()
		{

			MeasurementLineFormat val = new MeasurementLineFormat();
			// The copy gets the cloned list from getSegmentFormats instead of this field. Its
			// prefix, suffix and national standard keep the defaults set by the no-argument
			// constructor.
			val.segmentFormats = getSegmentFormats();
			val.parenthesis = parenthesis;
			return val;
		}

		
		[Obsolete]
		public virtual int getNationalStandard()
		{

			return nationalStandard;
		}

		
		[Obsolete]
		public virtual string getPrefixString()
		{

			return prefixString;
		}

		
		[Obsolete]
		public virtual int getPrimaryPrecision()
		{

			// With no segments, the primary precision falls back to 3.
			int result = 3;
			if (!segmentFormats.isEmpty())
			{
				result = ((MeasurementSegmentFormat)segmentFormats.at(0)).getTrailingPrecision();
			}
			return result;
		}

		
		[Obsolete]
		public virtual int getSecondaryPrecision()
		{

			// 3 is returned when there is no second segment, and also when the second segment
			// reports a precision of 0.
			int result = 3;
			if (segmentFormats.size() >= 2)
			{
				result = ((MeasurementSegmentFormat)segmentFormats.at(1)).getTrailingPrecision();
				if (result == 0)
				{
					result = 3;
				}
			}
			return result;
		}

		
		[Obsolete]
		public virtual int getPrimarySegmentType()
		{

			// With no segments, 0 is returned as the segment type.
			int result = 0;
			if (!segmentFormats.isEmpty())
			{
				result = ((MeasurementSegmentFormat)segmentFormats.at(0)).getIntSegmentType();
			}
			return result;
		}

		
		[Obsolete]
		public virtual string getPrimaryUnitString()
		{

			// Null, not an empty string, is returned when there are no segments.
			string result = null;
			if (!segmentFormats.isEmpty())
			{
				result = ((MeasurementSegmentFormat)segmentFormats.at(0)).getUnitString();
			}
			return result;
		}

		
		[Obsolete]
		public virtual Sequence getSegmentFormats()
		{

			return (Sequence)segmentFormats.MemberwiseClone();
		}

		
		[Obsolete]
		public virtual string getSuffixString()
		{

			return suffixString;
		}

		
		[Obsolete]
		public virtual bool hasParenthesis()
		{

			return parenthesis;
		}

		
		public virtual MeasurementFormat newFormat()
		{

			// The field's list itself is passed, not a clone, and nationalStandard is not among
			// the arguments.
			return new MeasurementFormat(segmentFormats, prefixString, suffixString, parenthesis);
		}

		
		[Obsolete]
		public virtual void removeAllSegments()
		{
			// Removal walks a cloned list, so the field can shrink while the enumeration is still
			// running.
			Enumeration enumeration = getSegmentFormats().elements();
			while (enumeration.hasMoreElements())
			{
				MeasurementSegmentFormat measurementSegmentFormat = (MeasurementSegmentFormat)enumeration.nextElement();
				segmentFormats.remove(measurementSegmentFormat);
			}
		}

		
		[Obsolete]
		public virtual void setParenthesis(bool parenthesis)
		{

			this.parenthesis = parenthesis;
		}

		
		[Obsolete]
		public virtual void setNationalStandard(int nationalStandard)
		{

			this.nationalStandard = nationalStandard;
		}

		
		[Obsolete]
		public virtual void setPrefixString(string prefixString)
		{

			this.prefixString = prefixString;
		}

		
		[Obsolete]
		public virtual void setSuffixString(string suffixString)
		{

			this.suffixString = suffixString;
		}

		
		[JavaFlags(0x408005)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{

			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		
		[JavaFlags(0x408001)]
		public override string ToString()
		{

			return ObjectImpl.jloToString(this);
		}
	}
}
