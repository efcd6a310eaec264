/*
 * Holds an ordered list of measurement segment formats plus a prefix, suffix, parenthesis flag,
 * national standard code and cached unit index, and derives or rewrites unit conversion settings
 * from them. The first segment supplies the conversion factor, display factor, leading precision
 * and primary unit string, while the last supplies trailing precision and trailing-zero status.
 * Whole-format setters either apply to every segment or target just the first or last. The unit
 * index is computed from the segment unit strings by calculateUnits, cached, and recomputed lazily
 * by getUnits while it is -1. Factory methods such as makeNewFormat, makeNewDistanceFormat and the
 * unitless and tolerance variants build fresh formats, whereas reset, modify, repairFormat and the
 * setters change the receiver in place.
 */
using System;
using com.fenvovio.jgl;
using com.renvonix.engineering;
using com.ms.vjsharp.cor;
using System.Security.Permissions;

namespace com.renvonix.engineering
{
	//   Stores and contains all of the information necessary to make unit conversions for
	//   measurement objects, etc.
	[Serializable]
	public class MeasurementFormat
	{
		/// <summary>
		/// Constant serial identifier for this serializable class; nothing in the class reads it.
		/// </summary>
		[JavaFlags(24)]
		public const long serialVersionUID = 2079011663637192388L;

		/// <summary>Trailing zero statuses: always pad, or pad none (the UnitOptions codes).</summary>
		public const int TRAILING_ZEROS = UnitOptions.SHOW;
		public const int BLANKED_TRAILING_ZEROS = UnitOptions.SUPPRESS;

		private static DelimiterSet converter = null;

		/// <summary>
		/// Ordered segment formats, each a MeasurementSegmentFormat; index 0 is the primary
		/// segment, and most getters fall back to fixed defaults when the list is empty.
		/// </summary>
		private com.fenvovio.jgl.Sequence segmentFormats = null;
		private string prefixString = "";
		private string suffixString = "";
		private int nationalStandard = 0;
		private bool showParenthesis = false;
		/// <summary>
		/// Cached unit index; -1 means not yet known, which makes getUnits call calculateUnits.
		/// Constructors with segments and setSegmentFormats refresh it, but addSegmentFormat and
		/// removeAllSegments leave it as is.
		/// </summary>
		private int internalUnitIndex = -1;

		/// <summary>
		/// Delegates with national standard 0 and empty prefix and suffix, leaving the segment list
		/// empty and the unit index at -1.
		/// </summary>
		public MeasurementFormat() : this(0, "", "")
		{
		}

		/// <summary>
		/// Creates a format with no segments and does not compute the unit index, so getUnits keeps
		/// returning -1 until segments exist.
		/// </summary>
		public MeasurementFormat(int nationalStandard, string prefixString, string suffixString)
		{
			segmentFormats = new com.fenvovio.jgl.Array();
			this.prefixString = "";
			this.suffixString = "";
			this.nationalStandard = 0;
			this.internalUnitIndex = -1;
			this.nationalStandard = nationalStandard;
			this.prefixString = prefixString;
			this.suffixString = suffixString;
		}

		public MeasurementFormat(MeasurementSegmentFormat segmentFormat) : this(segmentFormat, "", "")
		{
		}

		/// <summary>
		/// Builds the single segment from the arguments and wraps it; the prefix and suffix
		/// arguments go to the segment, while the format's own prefix and suffix stay empty.
		/// </summary>
		public MeasurementFormat(bool parenthesis, bool rounding, bool showLeadingZero, double conversionFactor, double displayUnitConversionFactor, int intSegmentType, int leadingPrecision, int nationalStandard, int trailingPrecision, int trailingZerosStatus, string prefixString, string suffixString, string unitString) : this(new MeasurementSegmentFormat(parenthesis, rounding, showLeadingZero, conversionFactor, displayUnitConversionFactor, intSegmentType, leadingPrecision, nationalStandard, trailingPrecision, trailingZerosStatus, prefixString, suffixString, unitString))
		{
		}

		/// <summary>
		/// Adopts the given segment object itself as the only segment and forces its rounding flag
		/// on, which also changes the caller's instance. The unit index is computed only after the
		/// segment is added, because calculateUnits reads the primary unit string.
		/// </summary>
		public MeasurementFormat(MeasurementSegmentFormat segmentFormat, string prefixString, string suffixString)
		{
			segmentFormats = new com.fenvovio.jgl.Array();
			this.prefixString = "";
			this.suffixString = "";
			nationalStandard = 0;
			internalUnitIndex = -1;
			segmentFormat.setRounding(true);
			addSegmentFormat(segmentFormat);
			this.prefixString = prefixString;
			this.suffixString = suffixString;
			internalUnitIndex = calculateUnits();
		}

		/// <summary>
		/// Fills a fresh list owned by this format from the given sequence instead of keeping the
		/// caller's sequence object, then computes the unit index from it; an empty sequence leaves
		/// the index at -1.
		/// </summary>
		public MeasurementFormat(com.fenvovio.jgl.Sequence segmentFormats, string prefixString, string suffixString, bool showParenthesis)
		{
			this.segmentFormats = new com.fenvovio.jgl.Array();
			this.prefixString = "";
			this.suffixString = "";
			nationalStandard = 0;
			internalUnitIndex = -1;
			com.fenvovio.jgl.algorithms.Copying.copy(segmentFormats, this.segmentFormats);
			this.prefixString = prefixString;
			this.suffixString = suffixString;
			this.showParenthesis = showParenthesis;
			internalUnitIndex = calculateUnits();
		}

		/// <summary>
		/// A null original is replaced by an empty default format, so the private overload compares
		/// the requested settings against the getter fallbacks of an empty list.
		/// </summary>
		public static MeasurementFormat makeNewFormat(int internalUnitIndex, double conversionFactor, int newSegmentType, int newPrecision, int newTrailingZerosStatus, bool newShowLeadingZero, DelimiterSet delimiters, MeasurementFormat originalFormat)
		{
			if (originalFormat == null)
			{
				originalFormat = new com.renvonix.engineering.MeasurementFormat();
			}
			return originalFormat.makeNewFormat(internalUnitIndex, conversionFactor, newSegmentType, newPrecision, newTrailingZerosStatus, newShowLeadingZero, delimiters);
		}

		/// <summary>
		/// Appends without touching the cached unit index, so a later getUnits returns the old
		/// value unless it was -1.
		/// </summary>
		public virtual void addSegmentFormat(MeasurementSegmentFormat segmentFormat)
		{
			segmentFormats.add(segmentFormat);
		}

		/// <summary>
		/// Copies each segment through its own copy method, then applies setUnits(getUnits()),
		/// which rewrites the copy's first-segment display factor and primary unit string from the
		/// DelimiterSet tables and may cache this format's unit index as a side effect.
		/// nationalStandard is not carried over and stays 0; exactCopy keeps every field instead.
		/// </summary>
		public virtual MeasurementFormat copy()
		{
			MeasurementFormat newFormat = new MeasurementFormat();
			com.fenvovio.jgl.ForwardIterator it = segmentFormats.start();
			while (!it.atEnd())
			{
				newFormat.segmentFormats.add(((MeasurementSegmentFormat) it.nextElement()).copy());
			}
			newFormat.showParenthesis = showParenthesis;
			newFormat.setPrefixString(prefixString);
			newFormat.setSuffixString(suffixString);
			newFormat.setUnits(getUnits());
			return newFormat;
		}

		/// <summary>
		/// Field-for-field copy: segments through their copy method, and prefix, suffix, national
		/// standard, parenthesis flag and cached unit index assigned directly, with no DelimiterSet
		/// lookups.
		/// </summary>
		public virtual MeasurementFormat exactCopy()
		{
			MeasurementFormat newFormat = new MeasurementFormat();
			com.fenvovio.jgl.ForwardIterator it = segmentFormats.start();
			while (!it.atEnd())
			{
				newFormat.segmentFormats.add(((MeasurementSegmentFormat) it.nextElement()).copy());
			}
			newFormat.prefixString = prefixString;
			newFormat.suffixString = suffixString;
			newFormat.nationalStandard = nationalStandard;
			newFormat.showParenthesis = showParenthesis;
			newFormat.internalUnitIndex = internalUnitIndex;
			return newFormat;
		}

		/// <summary>
		/// Equality looks only at the segment lists: the same count and pairwise Equals in order.
		/// Prefix, suffix, parenthesis flag, national standard and unit index are ignored, so two
		/// formats differing only in suffix compare equal.
		/// </summary>
		public override bool Equals(object other)
		{
			MeasurementFormat o;
			int i;
			if (!(other is MeasurementFormat))
			{
				return false;
			}
			else
			{
				o = (MeasurementFormat) other;
				if (segmentFormats.size() != o.segmentFormats.size())
				{
					return false;
				}
				else
				{
					i = 0;
					while (i < segmentFormats.size())
					{
						// The left operand reads index i before i++ advances it, so both sides
						// compare the same position.
						if (!segmentFormats.at(i).Equals(o.segmentFormats.at(i++)))
						{
							return false;
						}
					}
					return true;
				}
			}
		}

		/// <summary>
		/// Resets the display conversion factors of up to the first three segments to fixed values
		/// chosen by position; segments past the third are not touched, and an empty list is left
		/// unchanged.
		/// </summary>
		public virtual void fixV6AngleMeasurementSegments()
		{
			object o;
			MeasurementSegmentFormat f;
			string unitString;
			if (segmentFormats.size() > 0)
			{
				o = segmentFormats.at(0);
				f = (MeasurementSegmentFormat) o;
				unitString = f.getUnitString();
				// The first segment gets the fixed factor only when its unit string matches one of
				// the DelimiterSet degree-string constants or a localized string looked up through
				// LString; any other unit string gets 1.
				if (unitString.Equals(com.renvonix.engineering.DelimiterSet.STANDARD_DEGREES_STRING) || unitString.Equals(com.renvonix.executive.locale.LString.getLocalizedString("DOM_DEGREES")) || unitString.Equals(com.renvonix.executive.locale.LString.getLocalizedString("DOM_DEGREE")) || unitString.Equals(com.renvonix.executive.locale.LString.getLocalizedString("DOM_DEGREES_1")) || unitString.Equals(com.renvonix.executive.locale.LString.getLocalizedString("DOM_DEGREE_1")) || unitString.Equals(com.renvonix.executive.locale.LString.getLocalizedString("DOM_DEG_1")) || unitString.Equals(com.renvonix.engineering.DelimiterSet.SPECIAL_DEGREES_STRING) || unitString.Equals(com.renvonix.engineering.DelimiterSet.SPECIAL_ENGLISH_DEGREES_STRING))
				{
					f.setDisplayUnitConversionFactor(0.017453292519943295);
				}
				else
				{
					f.setDisplayUnitConversionFactor(1);
				}
			}
			if (segmentFormats.size() > 1)
			{
				// The second and third segments receive their fixed factors whatever their unit
				// strings are.
				o = segmentFormats.at(1);
				f = (MeasurementSegmentFormat) o;
				f.setDisplayUnitConversionFactor(0.0002908882086657216);
			}
			if (segmentFormats.size() > 2)
			{
				o = segmentFormats.at(2);
				f = (MeasurementSegmentFormat) o;
				f.setDisplayUnitConversionFactor(0.000004848136811095360d);
			}
		}

		/// <summary>
		/// Starts from copy(), so the result keeps this format's unit index and parenthesis flag,
		/// then replaces all segments with one copy of the last segment whose unit string is empty
		/// and both conversion factors are 1. Precision, trailing-zero status and rounding still
		/// come from that last segment.
		/// </summary>
		public virtual MeasurementFormat getUnitlessFormat(string prefixString, string suffixString)
		{
			MeasurementFormat unitlessFormat = copy();
			unitlessFormat.setSuffixString(suffixString);
			unitlessFormat.setPrefixString(prefixString);
			MeasurementSegmentFormat formSeg = ((MeasurementSegmentFormat) segmentFormats.back()).copy();
			formSeg.setUnitString("");
			formSeg.setConversionFactor(1);
			formSeg.setDisplayUnitConversionFactor(1);
			unitlessFormat.removeAllSegments();
			unitlessFormat.addSegmentFormat(formSeg);
			return unitlessFormat;
		}

		/// <summary>
		/// Same replacement as getUnitlessFormat, but keeps the last segment's unit string and
		/// display factor and sets only its conversion factor to 1.
		/// </summary>
		public virtual MeasurementFormat getToleranceMeasurementFormat(string prefixString, string suffixString)
		{
			MeasurementFormat unitlessFormat = copy();
			unitlessFormat.setSuffixString(suffixString);
			unitlessFormat.setPrefixString(prefixString);
			MeasurementSegmentFormat formSeg = ((MeasurementSegmentFormat) segmentFormats.back()).copy();
			formSeg.setConversionFactor(1);
			unitlessFormat.removeAllSegments();
			unitlessFormat.addSegmentFormat(formSeg);
			return unitlessFormat;
		}

		/// <summary>
		/// Primary getters like this one read index 0 and fall back on an empty list: 1 for the
		/// factors, false for leading zero, 0 for leading precision and segment type, null for unit
		/// strings.
		/// </summary>
		public virtual double getConversionFactor()
		{
			return !segmentFormats.isEmpty() ? ((MeasurementSegmentFormat) segmentFormats.at(0)).getConversionFactor() : 1;
		}

		public virtual double getDisplayUnitConversionFactor()
		{
			return !segmentFormats.isEmpty() ? ((MeasurementSegmentFormat) segmentFormats.at(0)).getDisplayUnitConversionFactor() : 1;
		}

		public virtual bool getShowLeadingZero()
		{
			return !segmentFormats.isEmpty() ? ((MeasurementSegmentFormat) segmentFormats.at(0)).getShowLeadingZero() : false;
		}

		public virtual int getLeadingPrecision()
		{
			return !segmentFormats.isEmpty() ? ((MeasurementSegmentFormat) segmentFormats.at(0)).getLeadingPrecision() : 0;
		}

		/// <summary>
		/// Ratio of the first segment's conversion factor to its display factor; for example 2 and
		/// 0.5 give 4, and an empty list gives 1 / 1 = 1.
		/// </summary>
		public virtual double getPhysicalToDisplayUnitConversionFactor()
		{
			return getConversionFactor() / getDisplayUnitConversionFactor();
		}

		/// <summary>
		/// Trailing values come from the last segment rather than the first; with a single segment
		/// both are the same. An empty list yields 1 here.
		/// </summary>
		public virtual int getTrailingPrecision()
		{
			return !segmentFormats.isEmpty() ? ((MeasurementSegmentFormat) segmentFormats.back()).getTrailingPrecision() : 1;
		}

		public virtual int getTrailingZerosStatus()
		{
			return !segmentFormats.isEmpty() ? ((MeasurementSegmentFormat) segmentFormats.back()).getTrailingZerosStatus() : 1;
		}

		public virtual int getNationalStandard()
		{
			return nationalStandard;
		}

		public virtual string getPrefixString()
		{
			return prefixString;
		}

		/// <summary>
		/// Trailing precision of the first segment rather than the last, with 3 when there are no
		/// segments.
		/// </summary>
		public virtual int getPrimaryPrecision()
		{
			return !segmentFormats.isEmpty() ? ((MeasurementSegmentFormat) segmentFormats.at(0)).getTrailingPrecision() : 3;
		}

		/// <summary>
		/// Returns the second segment's trailing precision, but 3 when there are fewer than two
		/// segments or that precision is 0; for example a second segment with precision 2 gives 2,
		/// one with 0 gives 3.
		/// </summary>
		public virtual int getSecondaryPrecision()
		{
			return segmentFormats.size() >= 2 ? ((MeasurementSegmentFormat) segmentFormats.at(1)).getTrailingPrecision() != 0 ? ((MeasurementSegmentFormat) segmentFormats.at(1)).getTrailingPrecision() : 3 : 3;
		}

		public virtual bool getShowParenthesis()
		{
			return showParenthesis;
		}

		public virtual int getPrimarySegmentType()
		{
			return !segmentFormats.isEmpty() ? ((MeasurementSegmentFormat) segmentFormats.at(0)).getIntSegmentType() : 0;
		}

		public virtual string getPrimaryUnitString()
		{
			return !segmentFormats.isEmpty() ? ((MeasurementSegmentFormat) segmentFormats.at(0)).getUnitString() : null;
		}

		public virtual string getSecondaryUnitString()
		{
			return segmentFormats.size() >= 2 ? ((MeasurementSegmentFormat) segmentFormats.at(1)).getUnitString() : null;
		}

		/// <summary>
		/// Reads the last segment once there are at least three, so with four segments it returns
		/// the fourth one's unit string.
		/// </summary>
		public virtual string getTertiaryUnitString()
		{
			return segmentFormats.size() >= 3 ? ((MeasurementSegmentFormat) segmentFormats.back()).getUnitString() : null;
		}

		/// <summary>
		/// Returns the result of MemberwiseClone on the list object rather than the field itself;
		/// reconcileDistanceMeasurementFormat edits that result and hands it back through
		/// setSegmentFormats.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getSegmentFormats()
		{
			return (com.fenvovio.jgl.Sequence) segmentFormats.MemberwiseClone();
		}

		public virtual string getSuffixString()
		{
			return suffixString;
		}

		/// <summary>
		/// When calculateUnits also returns -1, as for an empty list, nothing useful is cached and
		/// each call computes again.
		/// </summary>
		public virtual int getUnits()
		{
			if (internalUnitIndex == -1)
			{
				internalUnitIndex = calculateUnits();
			}
			return internalUnitIndex;
		}

		public virtual bool isAngularUnits()
		{
			return com.renvonix.engineering.DelimiterSet.isValidAngleUnits(getUnits());
		}

		public virtual bool hasParenthesis()
		{
			return showParenthesis;
		}

		/// <summary>
		/// True only with at least two segments where the first unit string is
		/// SPECIAL_DEGREES_STRING or SPECIAL_ENGLISH_DEGREES_STRING and the second is a single
		/// quote; the int and comparison around the condition only turn it back into that bool.
		/// </summary>
		public virtual bool isDegreesMinutes()
		{
			if (segmentFormats.size() < 2)
			{
				return false;
			}
			MeasurementSegmentFormat primaryFormat = (MeasurementSegmentFormat) segmentFormats.at(0);
			MeasurementSegmentFormat secondaryFormat = (MeasurementSegmentFormat) segmentFormats.at(1);
			return ((primaryFormat.getUnitString().Equals(com.renvonix.engineering.DelimiterSet.SPECIAL_DEGREES_STRING) || primaryFormat.getUnitString().Equals(com.renvonix.engineering.DelimiterSet.SPECIAL_ENGLISH_DEGREES_STRING)) && secondaryFormat.getUnitString().Equals("'") ? 1 : 0) != 0;
		}

		/// <summary>
		/// Used to make conversions from distances to feet and inches or in multiple segment formats. </summary>
		public virtual MeasurementFormat makeNewDistanceFormat(int newDisplayUnitIndex, bool showLeadingZero, int type, int precision, bool showDimTrailingZeros)
		{
			// The existing first segment supplies only the conversion factor carried into the new
			// segments; everything else comes from the arguments and
			// DistanceDelimiterSet.DEFAULT_SET. front() is read, so the list needs at least one
			// segment.
			MeasurementSegmentFormat targetFormat = (MeasurementSegmentFormat) segmentFormats.front();
			string primaryUnitString;
			string secondaryUnitString = null;
			// Index 205 is split into a single-quote primary and a double-quote secondary segment;
			// every other index gets one segment named by DelimiterSet.getUnitString.
			if (newDisplayUnitIndex == 205)
			{
				primaryUnitString = "'";
				secondaryUnitString = "\"";
			}
			else
			{
				primaryUnitString = com.renvonix.engineering.DelimiterSet.getUnitString(newDisplayUnitIndex);
			}
			double primaryConversionFactor = com.renvonix.engineering.DistanceDelimiterSet.DEFAULT_SET.getConversionFactor(primaryUnitString);
			// Trailing-zero status is 2 when showDimTrailingZeros is false and 1 otherwise;
			// leading precision and national standard are fixed at 1, and the segment prefix and
			// suffix are empty.
			MeasurementSegmentFormat primarySegFormat = new MeasurementSegmentFormat(false, true, showLeadingZero, targetFormat.getConversionFactor(), primaryConversionFactor, type, 1, 1, precision, !showDimTrailingZeros ? 2 : 1, "", "", primaryUnitString);
			com.fenvovio.jgl.Array newSegmentFormats = new com.fenvovio.jgl.Array();
			newSegmentFormats.add(primarySegFormat);
			if (secondaryUnitString != null)
			{
				// With a second segment, the primary drops to precision 0 and stops rounding,
				// leaving precision and rounding to the last segment, which is where
				// getTrailingPrecision reads.
				primarySegFormat.setTrailingPrecision(0);
				primarySegFormat.setRounding(false);
				double secondaryConversionFactor = 0;
				secondaryConversionFactor = com.renvonix.engineering.DistanceDelimiterSet.DEFAULT_SET.getConversionFactor(secondaryUnitString);
				MeasurementSegmentFormat secondarySegFormat = new MeasurementSegmentFormat(false, true, showLeadingZero, targetFormat.getConversionFactor(), secondaryConversionFactor, type, 1, 1, precision, !showDimTrailingZeros ? 2 : 1, "", "", secondaryUnitString);
				newSegmentFormats.add(secondarySegFormat);
			}
			// The result is a new format carrying this format's prefix, suffix and parenthesis
			// flag; its constructor computes the unit index from the new unit strings.
			return new com.renvonix.engineering.MeasurementFormat(newSegmentFormats, prefixString, suffixString, showParenthesis);
		}

		/// <summary>
		/// Changes this format in place, not a copy: the first segment's display factor and the
		/// suffix; returns this for chaining.
		/// </summary>
		public virtual MeasurementFormat modify(string newSuffix, double newDisplayConversionFactor)
		{
			setDisplayUnitConversionFactor(newDisplayConversionFactor);
			setSuffixString(newSuffix);
			return this;
		}

		/// <summary>
		/// Makes destinationFormat's segment list match this one in length and style, then applies
		/// the given conversion factor and unit index to it; this format is not changed. Example:
		/// three destination segments against two here are trimmed to two, while one destination
		/// segment against two gains a copy of this format's second segment before styles are
		/// copied.
		/// </summary>
		public virtual void reconcileDistanceMeasurementFormat(MeasurementFormat destinationFormat, double newConversionFactor, int newDisplayUnits)
		{
			Sequence destinationSegmentFormats = destinationFormat.getSegmentFormats();
			while (destinationSegmentFormats.size() > segmentFormats.size())
			{
				destinationSegmentFormats.popBack();
			}
			// Each destination segment keeps its own values except what copySegmentStyle takes
			// from the matching source segment.
			for (int i = 0;i < segmentFormats.size();++i)
			{
				MeasurementSegmentFormat sourceFormat = (MeasurementSegmentFormat) segmentFormats.at(i);
				if (destinationSegmentFormats.size() < i + 1)
				{
					destinationSegmentFormats.pushBack(sourceFormat.copy());
				}
				MeasurementSegmentFormat destinationSegmentFormat = (MeasurementSegmentFormat) destinationSegmentFormats.at(i);
				com.renvonix.engineering.MeasurementSegmentFormat.copySegmentStyle(sourceFormat, destinationSegmentFormat);
			}
			// Stored back through setSegmentFormats, which recomputes the unit index; the
			// conversion factor is then set on every segment, and setUnits finally overrides the
			// index and resets the first segment's display factor and unit string from the
			// DelimiterSet tables.
			destinationFormat.setSegmentFormats(destinationSegmentFormats);
			destinationFormat.setConversionFactor(newConversionFactor);
			destinationFormat.setUnits(newDisplayUnits);
		}

		/// <summary>
		/// Leaves internalUnitIndex untouched, so a later getUnits can still return the index from
		/// before the clear.
		/// </summary>
		public virtual void removeAllSegments()
		{
			segmentFormats.clear();
		}

		/// <summary>
		/// Recomputes factors in place for the given delimiter set: each handled segment gets the
		/// default unit's factor as conversion factor and its delimiter's factor times that as
		/// display factor, for example 3 × 2 = 6 when the default unit factor is 2 and the
		/// delimiter factor 3. Returns null with nothing changed when the primary unit string has
		/// no delimiter; otherwise returns this.
		/// </summary>
		public virtual MeasurementFormat reset(DelimiterSet delimiters)
		{
			double newConversionFactor = com.renvonix.engineering.DelimiterSet.getUnitConversionFactor(com.renvonix.engineering.DelimiterSet.getInternalUnitIndex(delimiters.getDefaultUnitString()));
			Delimiter d = delimiters.findDelimiter(getPrimaryUnitString());
			if (d == null)
			{
				return null;
			}
			setConversionFactor(newConversionFactor);
			setDisplayUnitConversionFactor(d.getConversionFactor() * newConversionFactor);
			// The second and third segments are handled only when their unit strings exist;
			// getTertiaryUnitString needs at least three segments.
			if (getSecondaryUnitString() != null)
			{
				d = delimiters.findDelimiter(getSecondaryUnitString());
				((MeasurementSegmentFormat) segmentFormats.at(1)).setDisplayUnitConversionFactor(d.getConversionFactor() * newConversionFactor);
				((MeasurementSegmentFormat) segmentFormats.at(1)).setConversionFactor(newConversionFactor);
			}
			if (getTertiaryUnitString() != null)
			{
				d = delimiters.findDelimiter(getTertiaryUnitString());
				((MeasurementSegmentFormat) segmentFormats.at(2)).setDisplayUnitConversionFactor(d.getConversionFactor() * newConversionFactor);
				((MeasurementSegmentFormat) segmentFormats.at(2)).setConversionFactor(newConversionFactor);
			}
			return this;
		}

		/// <summary>
		/// Applies one conversion factor to every segment; an empty list is a no-op.
		/// </summary>
		public virtual void setConversionFactor(double conversionFactor)
		{
			java.util.Enumeration enumeration = segmentFormats.elements();
			while (enumeration.hasMoreElements())
			{
				((com.renvonix.engineering.MeasurementSegmentFormat) enumeration.nextElement()).setConversionFactor(conversionFactor);
			}
		}

		/// <summary>
		/// Touches only the first segment and needs at least one segment; modify, reset, setUnits
		/// and copy go through here.
		/// </summary>
		public virtual void setDisplayUnitConversionFactor(double displayUnitConversionFactor)
		{
			((MeasurementSegmentFormat) segmentFormats.at(0)).setDisplayUnitConversionFactor(displayUnitConversionFactor);
		}

		public virtual void setNationalStandard(int nationalStandard)
		{
			this.nationalStandard = nationalStandard;
		}

		public virtual void setPrimaryUnitString(string unitString)
		{
			((MeasurementSegmentFormat) segmentFormats.at(0)).setUnitString(unitString);
		}

		/// <summary>
		/// Keeps the given sequence object itself, unlike the sequence constructor, and recomputes
		/// the unit index from it.
		/// </summary>
		public virtual void setSegmentFormats(com.fenvovio.jgl.Sequence segmentFormats)
		{
			this.segmentFormats = segmentFormats;
			this.internalUnitIndex = calculateUnits();
		}

		public virtual void setShowParenthesis(bool showParenthesis)
		{
			this.showParenthesis = showParenthesis;
		}

		public virtual void setSuffixString(string suffixString)
		{
			this.suffixString = suffixString;
		}

		/// <summary>
		/// Last segment, matching where getTrailingPrecision reads; setLeadingPrecision and
		/// setShowLeadingZero target the first.
		/// </summary>
		public virtual void setTrailingPrecision(int trailingPrecision)
		{
			((MeasurementSegmentFormat) segmentFormats.back()).setTrailingPrecision(trailingPrecision);
		}

		public virtual void setLeadingPrecision(int leadingPrecision)
		{
			((MeasurementSegmentFormat) segmentFormats.front()).setLeadingPrecision(leadingPrecision);
		}

		public virtual void setPrefixString(string prefixString)
		{
			this.prefixString = prefixString;
		}

		/// <summary>
		/// Sets the segment type on every segment, while getPrimarySegmentType reads only the
		/// first.
		/// </summary>
		public virtual void setSegmentType(int intSegmentType)
		{
			com.fenvovio.jgl.ForwardIterator it = segmentFormats.start();
			while (!it.atEnd())
			{
				((com.renvonix.engineering.MeasurementSegmentFormat) it.nextElement()).setSegmentType(intSegmentType);
			}
		}

		public virtual void setShowLeadingZero(bool showLeadingZero)
		{
			((MeasurementSegmentFormat) segmentFormats.front()).setShowLeadingZero(showLeadingZero);
		}

		public virtual void setTrailingZerosStatus(int trailingZerosStatus)
		{
			((MeasurementSegmentFormat) segmentFormats.back()).setTrailingZerosStatus(trailingZerosStatus);
		}

		/// <summary>
		/// Besides caching the index, rewrites the first segment's display factor and unit string
		/// from the DelimiterSet tables; the segment count is not changed, so setting 205 on a
		/// one-segment format still leaves a single segment.
		/// </summary>
		public virtual void setUnits(int internalUnitIndex)
		{
			this.internalUnitIndex = internalUnitIndex;
			setDisplayUnitConversionFactor(com.renvonix.engineering.DelimiterSet.getUnitConversionFactor(internalUnitIndex));
			setPrimaryUnitString(com.renvonix.engineering.DelimiterSet.getUnitString(internalUnitIndex));
		}

		/// <summary>
		/// Debug text of the header fields; when the index is -1 it also shows calculateUnits()
		/// without caching the result. Segments are not listed.
		/// </summary>
		public override string ToString()
		{
			string s = com.renvonix.utils.ApplicationContext.getShortClassNameAndHash(this);
			s += "\n prefixString = " + prefixString;
			s += "\n suffixString = " + suffixString;
			s += "\n showParenthesis = " + (showParenthesis ? "true" : "false");
			s += "\n internalUnitIndex = " + internalUnitIndex;
			if (internalUnitIndex == -1)
			{
				s += "\n calculateUnits() = " + calculateUnits();
			}
			s += "\n";
			return s;
		}

		/// <summary>
		/// Prints to standard output, indenting by three more spaces per level and passing the
		/// deeper prefix to each segment's own debugDump; a null prefix counts as empty.
		/// </summary>
		public virtual void debugDump(string prefix)
		{
			if (prefix == null)
			{
				prefix = "";
			}
			java.lang.System.@out.println(prefix + com.renvonix.utils.ApplicationContext.getShortClassNameAndHash(this));
			prefix += "   ";
			java.lang.System.@out.println(prefix + "suffixString      --->" + suffixString + "<---");
			java.lang.System.@out.println(prefix + "showParenthesis   = " + (showParenthesis ? "true" : "false"));
			java.lang.System.@out.println(prefix + "internalUnitIndex = " + internalUnitIndex);
			java.lang.System.@out.println(prefix + "showParenthesis   = " + (showParenthesis ? "true" : "false"));
			java.lang.System.@out.println(prefix + "segmentFormats.size() = " + segmentFormats.size());
			int i = 0;
			com.fenvovio.jgl.ForwardIterator it = segmentFormats.start();
			while (it.hasMoreElements() == true)
			{
				java.lang.System.@out.println(prefix + "segmentFormats[" + com.renvonix.utils.ApplicationContext.padString(i, 3) + "]:");
				java.lang.System.@out.println(prefix + "--------------------");
				MeasurementSegmentFormat th = (MeasurementSegmentFormat) it.get();
				th.debugDump(prefix + "   ");
				i++;
				it.advance();
			}
		}

		/// <summary>
		/// Moves any mismatch between the first segment's display factor and the table factor for
		/// the unit index into the conversion factor. Example: display 6 and table 2 give scaling
		/// 3, so a conversion factor of 12 becomes 4 on every segment, keeping the
		/// physical-to-display ratio 12/6 = 4/2 = 2.
		/// </summary>
		public virtual void repairFormat()
		{
			double unitScaling = 1;
			// An unset index is filled from the primary unit string alone, without the
			// multi-segment adjustments calculateUnits makes.
			if (internalUnitIndex == -1)
			{
				internalUnitIndex = com.renvonix.engineering.DelimiterSet.getInternalUnitIndex(getPrimaryUnitString());
			}
			unitScaling = getDisplayUnitConversionFactor() / com.renvonix.engineering.DelimiterSet.getUnitConversionFactor(internalUnitIndex);
			((MeasurementSegmentFormat) segmentFormats.at(0)).setDisplayUnitConversionFactor(com.renvonix.engineering.DelimiterSet.getUnitConversionFactor(internalUnitIndex));
			// Conversion factors are rewritten only when the scaling differs from 1; the first
			// segment's display factor is reset either way.
			if (unitScaling != 1)
			{
				setConversionFactor(getConversionFactor() / unitScaling);
			}
		}

		/// <summary>
		/// Same display reset, but every segment's conversion factor is always replaced by
		/// workspaceConversionFactor divided by the scaling, discarding the earlier factor; for
		/// example workspace 12 with scaling 3 gives 4.
		/// </summary>
		public virtual void repairFormat(double workspaceConversionFactor)
		{
			double unitScaling = 1;
			if (internalUnitIndex == -1)
			{
				internalUnitIndex = com.renvonix.engineering.DelimiterSet.getInternalUnitIndex(getPrimaryUnitString());
			}
			unitScaling = getDisplayUnitConversionFactor() / com.renvonix.engineering.DelimiterSet.getUnitConversionFactor(internalUnitIndex);
			((MeasurementSegmentFormat) segmentFormats.at(0)).setDisplayUnitConversionFactor(com.renvonix.engineering.DelimiterSet.getUnitConversionFactor(internalUnitIndex));
			setConversionFactor(workspaceConversionFactor / unitScaling);
		}

		/// <summary>
		/// Derives the unit index from the segment unit strings: -1 for no list or an empty one,
		/// otherwise the primary unit's index, with compound indexes chosen from the second unit or
		/// the segment count.
		/// </summary>
		private int calculateUnits()
		{
			int i;
			if (segmentFormats == null || segmentFormats.isEmpty())
			{
				return -1;
			}
			i = com.renvonix.engineering.DelimiterSet.getInternalUnitIndex(getPrimaryUnitString());
			// Index 204 followed by a double-quote second segment becomes 205; index 100 becomes
			// 101 with exactly two segments and 102 with exactly three, and keeps 100 for any
			// other count.
			if (i == 204 && "\"".Equals(getSecondaryUnitString()))
			{
				return 205;
			}
			if (i == 100)
			{
				if (segmentFormats.size() == 2)
				{
					return 101;
				}
				else if (segmentFormats.size() == 3)
				{
					return 102;
				}
			}
			return i;
		}

		/// <summary>
		/// Returns this unchanged when every compared setting already matches, otherwise builds a
		/// new format of one to three segments from the unit tables; returns null when the
		/// delimiter set has no delimiter for the primary unit string.
		/// </summary>
		private MeasurementFormat makeNewFormat(int internalUnitIndex, double conversionFactor, int newSegmentType, int newPrecision, int newTrailingZerosStatus, bool newShowLeadingZero, DelimiterSet delimiters)
		{
			MeasurementSegmentFormat newSecondaryFormat = null;
			string unitString = com.renvonix.engineering.DelimiterSet.getUnitString(internalUnitIndex);
			Delimiter delimiter = delimiters.findDelimiter(unitString);
			if (delimiter == null)
			{
				return null;
			}
			string secondaryUnitString = com.renvonix.engineering.DelimiterSet.getSecondaryUnitString(internalUnitIndex);
			string tertiaryUnitString = com.renvonix.engineering.DelimiterSet.getTertiaryUnitString(internalUnitIndex);
			// Primary unit strings are compared ignoring case, secondary and tertiary ones
			// exactly; precision and trailing-zero status are checked against the last segment,
			// segment type and leading zero against the first.
			if ((getConversionFactor() == conversionFactor) && (getDisplayUnitConversionFactor() == delimiter.getConversionFactor()) && (unitString == null ? getPrimaryUnitString() == null : unitString.Equals(getPrimaryUnitString(), StringComparison.OrdinalIgnoreCase)) && (secondaryUnitString == null ? getSecondaryUnitString() == null : secondaryUnitString.Equals(getSecondaryUnitString())) && (tertiaryUnitString == null ? getTertiaryUnitString() == null : tertiaryUnitString.Equals(getTertiaryUnitString())) && (newSegmentType == getPrimarySegmentType()) && (newPrecision == getTrailingPrecision()) && (newTrailingZerosStatus == getTrailingZerosStatus()) && (newShowLeadingZero == getShowLeadingZero()))
			{
				return this;
			}
			// All new segments share this conversion factor, taken from the delimiter set's
			// default unit; each display factor is its own delimiter's factor times it.
			double internalConversionFactor = com.renvonix.engineering.DelimiterSet.getUnitConversionFactor(com.renvonix.engineering.DelimiterSet.getInternalUnitIndex(delimiters.getDefaultUnitString()));
			MeasurementSegmentFormat primarySegmentFormat = new MeasurementSegmentFormat(false, true, newShowLeadingZero, internalConversionFactor, delimiter.getConversionFactor() * internalConversionFactor, newSegmentType, 1, 1, newPrecision, newTrailingZerosStatus, "", "", unitString);
			MeasurementFormat newFormat = new MeasurementFormat(primarySegmentFormat);
			// setUnits overwrites the primary display factor just computed with the table factor
			// for internalUnitIndex and sets its unit string.
			newFormat.setUnits(internalUnitIndex);
			// Each added segment gets a one-space prefix, and the segment before it drops to
			// precision 0 with rounding off, so precision and rounding come from the final
			// segment.
			if (secondaryUnitString != null)
			{
				primarySegmentFormat.setTrailingPrecision(0);
				primarySegmentFormat.setRounding(false);
				delimiter = delimiters.findDelimiter(secondaryUnitString);
				newSecondaryFormat = new MeasurementSegmentFormat(false, true, newShowLeadingZero, internalConversionFactor, delimiter.getConversionFactor() * internalConversionFactor, newSegmentType, 1, 1, newPrecision, newTrailingZerosStatus, " ", "", secondaryUnitString);
				newFormat.addSegmentFormat(newSecondaryFormat);
			}
			if (tertiaryUnitString != null)
			{
				newSecondaryFormat.setTrailingPrecision(0);
				newSecondaryFormat.setRounding(false);
				delimiter = delimiters.findDelimiter(tertiaryUnitString);
				newFormat.addSegmentFormat(new MeasurementSegmentFormat(false, true, newShowLeadingZero, internalConversionFactor, delimiter.getConversionFactor() * internalConversionFactor, newSegmentType, 1, 1, newPrecision, newTrailingZerosStatus, " ", "", tertiaryUnitString));
			}
			return newFormat;
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			// The ObjectImpl.clone result is not used; the returned object is the one from
			// base.MemberwiseClone().
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
