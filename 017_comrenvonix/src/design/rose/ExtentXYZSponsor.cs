/*
 * Converts a 3D ExtentXYZ to and from a STEP entity, writing its lower and upper PointXYZ corners
 * as nested entities and rebuilding the extent from the two imported points in the same lower,
 * upper order.
 */
using ExtentXYZ = com.renvonix.geometry.ExtentXYZ;
using ConversionSponsor = com.renvonix.rose.ConversionSponsor;
using RoseObject = com.renvonix.rose.RoseObject;
using STEPConverter = com.renvonix.rose.STEPConverter;
using PointXYZ = com.renvonix.geometry.PointXYZ;

namespace com.renvonix.design.rose
{
public sealed class ExtentXYZSponsor : ConversionSponsor
{
	//**************************
	// DATA
	//**************************

	private STEPConverter converter = null;

	//**************************
	// CREATORS
	//**************************

	//Constructor
	public ExtentXYZSponsor( STEPConverter converter ) : base( converter, java.lang.Class.FromType(typeof(ExtentXYZ)), "ExtentXYZ" )
	{
		this.converter = converter;
	} // ExtentXYZSponsor( STEPConverter converter )
	

	//**************************
	// ACCESSORS
	//**************************


	//***************************
	// METHODS
	//***************************
	public override void exportObject(RoseObject entity, object source)
	{
		ExtentXYZ extentXYZ = (ExtentXYZ) source;
		
		entity.putObject(getExportObject(extentXYZ.lower), "lower");
		entity.putObject(getExportObject(extentXYZ.upper), "upper");
	}

	public override object importObject(RoseObject entity)
	{
		// Both corners are read by the keys exportObject writes, so renaming a key on one side
		// breaks the other.
		PointXYZ lower = (PointXYZ) getImportObject(entity.getObject("lower"));
		PointXYZ upper = (PointXYZ) getImportObject(entity.getObject("upper"));
		ExtentXYZ result = new ExtentXYZ( lower, upper );

		return result;
	}
}
}
