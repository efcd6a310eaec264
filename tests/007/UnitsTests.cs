using com.renvonix.engineering;
using Xunit;

namespace tests.p007
{
	/// <summary>
	/// Units: unit names map to internal unit codes and to factors to the base units
	/// (millimetres, radians, kilograms) that every dimension and measurement converts through,
	/// and the dimension text of a measurement in the chosen units.
	/// </summary>
	public class UnitsTests : IClassFixture<LocalizerStart>
	{
		[Fact]
		public void UnitNamesMapToCodesAndBack()
		{
			Assert.Equal(DelimiterSet.INCHES, DelimiterSet.getInternalUnitIndex(DelimiterSet.STANDARD_INCHES_STRING));
			Assert.Equal(DelimiterSet.INCHES, DelimiterSet.getInternalUnitIndex("\""));
			Assert.Equal(DelimiterSet.MILLIMETERS, DelimiterSet.getInternalUnitIndex(DelimiterSet.getUnitString(DelimiterSet.MILLIMETERS)));
			Assert.Equal(DelimiterSet.INVALID_UNITS, DelimiterSet.getInternalUnitIndex(""));
			Assert.Equal(DelimiterSet.STANDARD_FEET_STRING, DelimiterSet.getUnitString(DelimiterSet.FEET_AND_INCHES));
		}

		[Fact]
		public void ConversionGoesThroughTheBaseUnit()
		{
			Assert.Equal(25.4, DelimiterSet.getConversionFactor(DelimiterSet.INCHES, DelimiterSet.MILLIMETERS), 9);
			Assert.Equal(12.0, DelimiterSet.getConversionFactor(DelimiterSet.FEET, DelimiterSet.INCHES), 9);
			Assert.Equal(System.Math.PI / 180, DelimiterSet.getUnitConversionFactor(DelimiterSet.STANDARD_DEGREES_STRING), 12);
			Assert.Equal(-1.0, DelimiterSet.getConversionFactor(DelimiterSet.INCHES, 999));
		}

		[Fact]
		public void DimensionTextShowsTheValueInTheChosenUnits()
		{
			MeasurementFactory factory = new MeasurementFactory(new DistanceDelimiterSet(DelimiterSet.MILLIMETERS_STRING));
			Assert.Equal("25.400 MM", factory.newMeasurement(25.4).getDisplayString(true));

			factory.setCurrentFormat(DelimiterSet.INCHES, SegmentType.DECIMAL_SEGMENT, 3);
			Assert.Equal("1.000 " + DelimiterSet.STANDARD_INCHES_STRING, factory.newMeasurement(25.4).getDisplayString(true));

			factory.setCurrentFormat(DelimiterSet.FEET_AND_INCHES, SegmentType.DECIMAL_SEGMENT, 2);
			Assert.Equal("1 " + DelimiterSet.getUnitString(DelimiterSet.FEET_AND_INCHES) + " 6.00 \"", factory.newMeasurement(457.2).getDisplayString(true));
		}

		[Fact]
		public void NegativeWholeValuesKeepTheirMagnitude()
		{
			MeasurementFactory factory = new MeasurementFactory(new DistanceDelimiterSet(DelimiterSet.MILLIMETERS_STRING));
			factory.setCurrentFormat(DelimiterSet.MILLIMETERS, SegmentType.DECIMAL_SEGMENT, 0);
			Assert.Equal("-3 MM", factory.newMeasurement(-3.0).getDisplayString(true));

			factory.setCurrentFormat(DelimiterSet.FEET_AND_INCHES, SegmentType.DECIMAL_SEGMENT, 2);
			Assert.Equal("-3 " + DelimiterSet.getUnitString(DelimiterSet.FEET_AND_INCHES) + " 0.00 \"", factory.newMeasurement(-914.4).getDisplayString(true));
		}
	}
}
