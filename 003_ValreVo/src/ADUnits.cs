using System.ComponentModel;

namespace ValreVo
{
	[Description("Units, numbered as the engine numbers them")]
	public enum ADUnits
	{
		ADUnitsModel = 0,
		ADUnitsUnitless = 1,
		AD_UNITLESS = ADUnitsUnitless,
		adNoUnits = ADUnitsUnitless,
		ADUnitsDegrees = 100,
		ADUnits_degrees = ADUnitsDegrees,
		ADUnitsDegreesMinutes = 101,
		ADUnitsDegreesMinutesSeconds = 102,
		ADUnitsRadians = 103,
		ADUnits_radian = ADUnitsRadians,
		ADUnitsMMs = 200,
		ADUnits_millimeters = ADUnitsMMs,
		adMillimeters = ADUnitsMMs,
		ADUnitsCMs = 201,
		ADUnits_centimeters = ADUnitsCMs,
		adCentimeters = ADUnitsCMs,
		ADUnitsMs = 202,
		ADUnits_meters = ADUnitsMs,
		adMeters = ADUnitsMs,
		ADUnitsInches = 203,
		ADUnits_inches = ADUnitsInches,
		adInches = ADUnitsInches,
		ADUnitsFeet = 204,
		adFeet = ADUnitsFeet,
		ADUnitsFeetInches = 205,
		adKilometers = 213
	}
}
