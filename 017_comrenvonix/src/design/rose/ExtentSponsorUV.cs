/*
 * Converts a 2D ExtentUV to and from a STEP entity by exporting its lower and upper corner points
 * as nested entities and, on import, rebuilding the extent from those two imported PointUV values.
 */
using ExtentUV = com.renvonix.geometry.ExtentUV;
using ConversionSponsor = com.renvonix.rose.ConversionSponsor;
using RoseObject = com.renvonix.rose.RoseObject;
using STEPConverter = com.renvonix.rose.STEPConverter;

namespace com.renvonix.design.rose
{
public sealed class ExtentSponsorUV : ConversionSponsor
{
	//**************************
	// CREATORS
	//**************************

	//Constructor
	public ExtentSponsorUV( STEPConverter converter ) : base( converter, java.lang.Class.FromType(typeof(ExtentUV)), "ExtentUV" )
	{
	} // ExtentSponsorUV( STEPConverter converter )
	

	//**************************
	// ACCESSORS
	//**************************


	//***************************
	// METHODS
	//***************************
	public override void exportObject(RoseObject entity, object source)
	{
		ExtentUV extentUV = (ExtentUV) source;
		
		entity.putObject(getExportObject(extentUV.lower), "lower");
		entity.putObject(getExportObject(extentUV.upper), "upper");
	}

	public override object importObject(RoseObject entity)
	{
		// The lower point is passed first and the upper second, reading the same keys exportObject
		// wrote.
		object result = new ExtentUV(
			(com.renvonix.geometry.PointUV) getImportObject(entity.getObject("lower")),
			(com.renvonix.geometry.PointUV) getImportObject(entity.getObject("upper")) );

		return result;
	}
}
}
