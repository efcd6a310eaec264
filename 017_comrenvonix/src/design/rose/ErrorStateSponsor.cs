/*
 * Converts ErrorState to and from a STEP entity: export writes its source, id, message and help
 * URL under four keys, and import reads those four keys back in constructor order to build a new
 * ErrorState.
 */
using ConversionSponsor = com.renvonix.rose.ConversionSponsor;
using RoseObject = com.renvonix.rose.RoseObject;
using STEPConverter = com.renvonix.rose.STEPConverter;
using com.renvonix.utils;

namespace com.renvonix.design.rose
{
public sealed class ErrorStateSponsor : ConversionSponsor
{
	//**************************
	// CREATORS
	//**************************

	//Constructor
	public ErrorStateSponsor( STEPConverter converter ) : base( converter, java.lang.Class.FromType(typeof(ErrorState)), "ErrorState" )
	{
	} // ErrorStateSponsor( STEPConverter converter )
	

	//**************************
	// ACCESSORS
	//**************************


	//***************************
	// METHODS
	//***************************
	public override void exportObject(RoseObject entity, object source)
	{
		ErrorState errorState = (ErrorState) source;
		entity.putInteger(errorState.getSource(), "source");
		entity.putInteger(errorState.getId(), "id");
		entity.putString(errorState.getMessage(), "message");
		entity.putString(errorState.getHelpUrl(), "helpUrl");
	}
	
	public override object importObject(RoseObject entity)
	{
		// Unlike the layer sponsor, both strings here are read without a codepage argument.
		ErrorState result = new ErrorState( entity.getInteger("source"), entity.getInteger("id"), 
											entity.getString("message"), entity.getString("helpUrl") );
		
		return result;
	}
}
}
