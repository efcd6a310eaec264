namespace com.renvonix.engineering
{
	using System;
	using Vector = java.util.Vector;
	using NumberFormat = java.text.NumberFormat;
	using StringBuffer = java.lang.StringBuffer;

	/// <summary>
	/// A factory class which yields MeasurementFormat objects.  These format objects are
	/// used by the Measurement class as a guide to how the numbers are displayed onscreen
	/// and otherwise and how they relate to the core internal unit system (which is mm).
	/// In addition the factory offers methods to change formats at design level, threading
	/// the changes down throughout the app.  In addition, the factory gets it capability
	/// from the DelimiterSet class which contains all the definitions of strings and unit
	/// conversions which will be used by the Format and Factory.
	/// <P>
	/// Still, sometimes one needs to create a Measurement object without recourse to a
	/// factory.  In that case one need simply create a new Format object and use it
	/// when creating the Measurement.  Except that the units will be fixed according to the
	/// integer code passed in upon creating the format.
	/// </summary> 
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/engineering/IRenvonixUnitsConstants;")]
	public sealed class MeasurementFactory : IRenvonixUnitsConstants
	{
		/// <summary>Segment types of a format, as setCurrentFormat and setSegmentType take them.</summary>
		public const int DECIMAL_FORMAT = SegmentType.DECIMAL_SEGMENT;
		public const int FRACTION_FORMAT = SegmentType.FRACTIONAL_SEGMENT;

		private string unitString;

		private DelimiterSet delimiters;

		private com.renvonix.engineering.MeasurementFormat currentFormat;

		private readonly double conversionFactor = 1.0;

		/// <summary>
		/// Sets up the Factory to produce Formats in the default unit system of the
		/// given delimiters.
		/// </summary>
		public MeasurementFactory(DelimiterSet delimiters) : this(null, null, delimiters)
		{
		}

		/// <summary>
		/// Creates a new measurement factory using the given format and delimiters, as well as the desired
		/// units. Primarily, simply save the assigned units string.
		/// </summary>
		public MeasurementFactory(string targetUnitString, MeasurementFormat targetFormat, DelimiterSet targetDelimiters)
		{
			// A null unit string falls back to the delimiters' default, so delimiters must not be
			// null here.
			unitString = targetUnitString;
			currentFormat = targetFormat;
			delimiters = targetDelimiters;
			if (unitString == null)
			{
				unitString = delimiters.getDefaultUnitString();
			}
			// currentFormat is passed as the template, so a given format keeps its other settings
			// and only the unit is reapplied.
			setCurrentFormat(DelimiterSet.getInternalUnitIndex(unitString));
		}

		/// <summary>
		/// Copy constructor, riding on the resources of the original and any delimiters
		/// </summary>
		public MeasurementFactory(MeasurementFactory source)
		{
			// The delimiters are copied so later resets on either factory do not touch the other.
			delimiters = source.delimiters.copy();
			unitString = source.unitString;
			// If the source had no format yet, newFormat builds one in the source's default units
			// before copying.
			currentFormat = source.newFormat();
		}

		public static com.renvonix.engineering.MeasurementFormat getAreaFormat(com.renvonix.engineering.MeasurementFormat distanceFormat, bool suppressUnits)
		{
			com.renvonix.engineering.MeasurementFormat areaFormat = distanceFormat.copy();
			// Area scales with the square of the length factor; for example a factor of 10 becomes
			// 100.
			areaFormat.setConversionFactor(java.lang.Math.pow(areaFormat.getConversionFactor(), 2.0));
			areaFormat.setDisplayUnitConversionFactor(java.lang.Math.pow(areaFormat.getDisplayUnitConversionFactor(), 2.0));
			// Segment type 2 and nine trailing digits are fixed here whatever the distance format
			// used.
			areaFormat.setSegmentType(2);
			areaFormat.setTrailingPrecision(9);
			if (!suppressUnits)
			{
				areaFormat.setSuffixString("²");
			}
			return areaFormat;
		}

		public static com.renvonix.engineering.MeasurementFormat getVolumeFormat(com.renvonix.engineering.MeasurementFormat distanceFormat, bool suppressUnits)
		{
			com.renvonix.engineering.MeasurementFormat volumeFormat = distanceFormat.copy();
			// Volume scales with the cube of the length factor; for example a factor of 10 becomes
			// 1000.
			volumeFormat.setConversionFactor(java.lang.Math.pow(volumeFormat.getConversionFactor(), 3.0));
			volumeFormat.setDisplayUnitConversionFactor(java.lang.Math.pow(volumeFormat.getDisplayUnitConversionFactor(), 3.0));
			volumeFormat.setSegmentType(2);
			volumeFormat.setTrailingPrecision(9);
			if (!suppressUnits)
			{
				volumeFormat.setSuffixString("³");
			}
			return volumeFormat;
		}

		/// <summary>
		/// Returns the unit scaling factor (how many of these units equal one of the fundamental
		/// units established at the lowest level of the app, such as DialogModel.RenvoNixDouble)
		/// </summary>
		/// <returns>the scaling factor for the current units</returns>
		public double getCurrentDisplayUnitConversionFactor()
		{
			return delimiters.getConversionFactor(getCurrentUnitString());
		}

		/// <summary>
		/// Returns the model conversion factor (1 means model units are mm, 10 means they're cm,
		/// etc)
		/// </summary>
		/// <returns>the current model conversion factor</returns>
		public double getCurrentModelUnitConversionFactor()
		{
			return delimiters.getConversionFactor(DelimiterSet.MILLIMETERS_STRING);
		}

		/// <summary>
		/// Returns the primary precision (number of trailing digits) which are being used by formats
		/// created by an application. Default value is '3'.
		/// </summary>
		/// <returns></returns>
		public int getCurrentPrecision()
		{
			// These getters read the format as it stands and fall back to fixed defaults while it
			// is null, so they never create one.
			return currentFormat != null ? currentFormat.getTrailingPrecision() : 3;
		}

		/// <summary>
		/// Returns the secondary precision (number of trailing digits) which is being used by formats
		/// created by an application. Default value is '3'.
		/// </summary>
		public int getCurrentPrecisionSecondary()
		{
			return currentFormat != null ? currentFormat.getSecondaryPrecision() : 3;
		}

		/// <summary>
		/// Returns the primary segment type (decimal or fractional) which is being used by formats
		/// created by an application. Default value is 'DECIMAL_ONLY' (0)
		/// </summary>
		/// <returns></returns>
		public int getCurrentSegmentType()
		{
			return currentFormat != null ? currentFormat.getPrimarySegmentType() : 0;
		}

		/// <summary>
		/// Returns the current secondary text unit string (from among MM_STRING, IN_STRING, and FT_STRING)
		/// </summary>
		/// <returns>the secondary units string</returns>
		public string getCurrentSecondUnitString()
		{
			return currentFormat != null ? currentFormat.getSecondaryUnitString() : null;
		}

		/// <summary>
		/// Retrieves the preference setting for whether zeroes should appear in front of decimals
		/// between values less than one and negative one (exclusive)
		/// </summary>
		/// <returns></returns>
		public bool getCurrentShowLeadingZero()
		{
			return currentFormat != null ? currentFormat.getShowLeadingZero() : com.renvonix.engineering.UnitOptions.DEFAULT_SHOW_LEADING_ZERO;
		}

		/// <summary>
		/// Returns the trailing zeroes status being used by formats created by an
		/// application.
		/// </summary>
		/// <returns></returns>
		public int getCurrentTrailingZerosStatus()
		{
			return currentFormat != null ? currentFormat.getTrailingZerosStatus() : 1;
		}

		/// <summary>
		/// Returns the current unit index
		/// </summary>
		/// <returns></returns>
		public int getCurrentUnits()
		{
			// Minus one signals that no format has been set yet.
			return currentFormat == null ? -1 : currentFormat.getUnits();
		}

		/// <summary>
		/// Returns the current primary text unit string (from among MM_STRING, IN_STRING, and FT_STRING)
		/// </summary>
		/// <returns>the units string</returns>
		public string getCurrentUnitString()
		{
			return currentFormat != null ? currentFormat.getPrimaryUnitString() : getDefaultUnitString();
		}

		/// <summary>
		/// Returns the default unit string of the delimiters
		/// </summary>
		/// <returns>the factory's default units</returns>
		public string getDefaultUnitString()
		{
			return delimiters.getDefaultUnitString();
		}

		/// <summary>
		/// Get my delimiters
		/// </summary>
		public DelimiterSet getDelimiters()
		{
			return delimiters;
		}

		/// <summary>
		/// Returns the currently set denominator, like 16 for 16ths. Doesn't work well with decimals
		/// because decimals have an infinite denominator.
		/// </summary>
		/// <returns></returns>
		public int getDenominator()
		{
			MeasurementFactory me = this;
			// The precision is read as a power of two: precision 4 gives 16, meaning sixteenths.
			return com.ms.vjsharp.util.Utilities.doubleToInt(java.lang.Math.pow(2.0, me.getCurrentFormat().getTrailingPrecision()));
		}

		/// <summary>
		/// Allows the creation of a new Format deriving it from the current Format, i.e. retaining
		/// all the same properties, but capable of being independently set if desired
		/// </summary>
		/// <returns>a new format with the current format's properties</returns>
		public com.renvonix.engineering.MeasurementFormat newFormat()
		{
			MeasurementFactory me = this;
			return me.getCurrentFormat().copy();
		}

		/// <summary>
		/// Returns a new Measurement object, with the value given, and the current format
		/// properties being used by the Factory. If the factory has not been fully defined, a
		/// format in the default units is generated. The value is in internal units
		/// (typically assumed to be mm).
		/// </summary>
		/// <returns>the newly created measurement object</returns>
		public Measurement newMeasurement(double value)
		{
			return new Measurement(value, newFormat());
		}

		/// <summary>
		/// Sets the current format based on the desired primary unit string
		/// </summary>
		/// <param name="displayUnitIndex">previously, 'String aString'</param>
		public void setCurrentFormat(int displayUnitIndex)
		{
			setCurrentFormat(displayUnitIndex, getCurrentSegmentType(), getCurrentPrecision());
		}

		/// <summary>
		/// Sets the current format for all segment types and precision settings
		/// </summary>
		public void setCurrentFormat(int internalUnitIndex, int segmentType, int precision)
		{
			setCurrentFormat(internalUnitIndex, segmentType, precision, getCurrentTrailingZerosStatus(), getCurrentShowLeadingZero());
		}

		/// <summary>
		/// Used to set current format when the format type (string) is explicitly known.
		/// (I.e. this is the more "explicit" version of the other setCurrentFormat() method
		/// </summary>
		public void setCurrentFormat(int internalUnitIndex, int segmentType, int precision, int trailingZerosStatus, bool showLeadingZero)
		{
			// An index that the delimiters cannot resolve leaves the current format untouched with
			// no error.
			Delimiter delimiter = delimiters.findDelimiter(DelimiterSet.getUnitString(internalUnitIndex));
			if (delimiter == null)
			{
				return;
			}
			// Each call replaces the format object, so formats handed out earlier keep their old
			// settings.
			currentFormat = MeasurementFormat.makeNewFormat(internalUnitIndex, 1.0, segmentType, precision, trailingZerosStatus, showLeadingZero, delimiters, currentFormat);
		}

		/// <summary>
		/// Sets the factory's current format to the format given
		/// </summary>
		public void setCurrentFormat(com.renvonix.engineering.MeasurementFormat measurementFormat)
		{
			// The given format is kept by reference, so later setters on this factory change the
			// caller's object too.
			currentFormat = measurementFormat;
		}

		/// <summary>
		/// Sets the primary trailing fractional precision (i.e. to what denominator will fractions be rounded)
		/// </summary>
		public void setCurrentPrecision(int precision)
		{
			MeasurementFactory me = this;
			me.getCurrentFormat().setTrailingPrecision(precision);
		}

		/// <summary>
		/// Sets the primary segment type (decimal or fractional)
		/// </summary>
		public void setCurrentSegmentType(int segmentType)
		{
			MeasurementFactory me = this;
			me.getCurrentFormat().setSegmentType(segmentType);
		}

		/// <summary>
		/// Set whether to display number between 0 to 1 and -1 to 0 with a leading zero
		/// before the decimal (i.e. 0.3516 vs .3516)
		/// </summary>
		/// <param name="showLeadingZero"></param>
		public void setCurrentShowLeadingZero(bool showLeadingZero)
		{
			MeasurementFactory me = this;
			me.getCurrentFormat().setShowLeadingZero(showLeadingZero);
		}

		/// <summary>
		/// Sets the option for trailing zeroes, using the trailing zeros status values of MeasurementFormat.
		/// </summary>
		public void setCurrentTrailingZerosStatus(int trailingZerosStatus)
		{
			MeasurementFactory me = this;
			me.getCurrentFormat().setTrailingZerosStatus(trailingZerosStatus);
		}

		/// <summary>
		/// Sets the denominator, like 16 for 16ths. Doesn't work well with decimals because decimals
		/// have an infinite denominator.
		/// </summary>
		/// <param name="denominator"></param>
		public void setDenominator(int denominator)
		{
			MeasurementFactory me = this;
			int power = 0;
			// Counts halvings, so the stored precision is the floor of log base two: 16 gives 4,
			// and 12 gives 3 which reads back as 8. Zero or one gives 0.
			for (; denominator > 1; denominator /= 2)
			{
				power++;
			}
			me.getCurrentFormat().setTrailingPrecision(power);
		}

		/// <summary>
		/// Sets the display mode.  If true, sets the current format to decimal.  If false to
		/// fractional.   Currently only static segment types (mixed-fraction type, for instance
		/// is not accommodated).  
		/// </summary>
		/// <param name="useDecimals"></param>
		public void setUseDecimals(bool useDecimals)
		{
			MeasurementFactory me = this;
			// Segment type 0 is decimal and 1 fractional; other types are reported as non-decimal
			// by useDecimals.
			me.getCurrentFormat().setSegmentType(useDecimals ? 0 : 1);
		}

		/// <summary>
		/// Returns whether decimals are being used or not
		/// </summary>
		/// <returns>true if format is decimal, false if not</returns>
		public bool useDecimals()
		{
			MeasurementFactory me = this;
			return me.getCurrentFormat().getPrimarySegmentType() == 0;
		}

		/// <summary>
		/// Retrieves or creates the temporary format defined by this Factory instance. Since
		/// some applications may leave the factory in a not-fully-defined state, this method
		/// make certain core parameters are assigned, and if necessary, constructs a new format
		/// to assign.
		/// </summary>
		private com.renvonix.engineering.MeasurementFormat getCurrentFormat()
		{
			if (currentFormat == null)
			{
				// The getters passed here return their defaults while the format is null, so a
				// fresh format uses the default units with defaults throughout.
				setCurrentFormat(DelimiterSet.getInternalUnitIndex(getDefaultUnitString()), getCurrentSegmentType(), getCurrentPrecision(), getCurrentTrailingZerosStatus(), getCurrentShowLeadingZero());
			}
			return currentFormat;
		}

		/// <summary>
		/// Re-adjust the delimiters to contain the given unit definition if it doesn't
		/// already exist. All format objects must be remade to accomodate the new
		/// delimiters object (mostly just so the unit string object is updated)
		/// </summary>
		public void resetDelimiters(int internalUnitIndex)
		{
			string unitString = DelimiterSet.getUnitString(internalUnitIndex);
			resetDelimiters(unitString);
		}

		/// <summary>
		/// Re-adjust the delimiters to contain the given unit definition if it doesn't
		/// already exist. All format objects must be remade to accomodate the new
		/// delimiters object (mostly just so the unit string object is updated)
		/// </summary>
		public void resetDelimiters(string unitString)
		{
			MeasurementFactory me = this;
			delimiters.resetDelimiters(unitString);
			// The format is rebuilt against the reset delimiters so its unit string points into
			// the updated set.
			currentFormat = me.getCurrentFormat().reset(delimiters);
		}


		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
