/*
 * Converts ExplodedStepInfoHolder to and from a STEP entity. The step name and description become
 * strings, and the design members go out as an aggregate of DesignMember entities under
 * explodedMemberList. Import creates an empty holder, sets the two strings, imports each member in
 * aggregate order into a new sequence and hands that whole sequence to the holder.
 */
using DesignMember = com.renvonix.design.server.DesignMember;
using ExplodedStepInfoHolder = com.renvonix.design.server.ExplodedStepInfoHolder;
using ConversionSponsor = com.renvonix.rose.ConversionSponsor;
using RoseAggregate = com.renvonix.rose.RoseAggregate;
using RoseObject = com.renvonix.rose.RoseObject;
using STEPConverter = com.renvonix.rose.STEPConverter;
using com.fenvovio.jgl;

namespace com.renvonix.design.rose
{
public class ExplodedStepInfoHolderSponsor : ConversionSponsor
{
	//**************************
	// CREATORS
	//**************************

	//Constructor
	public ExplodedStepInfoHolderSponsor( STEPConverter converter ) : base( converter, java.lang.Class.FromType(typeof(ExplodedStepInfoHolder)), "ExplodedStepInfoHolder" )
	{
	} // ExplodedStepInfoHolderSponsor( STEPConverter converter )
	

	//**************************
	// ACCESSORS
	//**************************


	//***************************
	// METHODS
	//***************************
	public override void exportObject(RoseObject entity, object source)
	{
		ExplodedStepInfoHolder exploded = (ExplodedStepInfoHolder) source;

		entity.putString(exploded.getStepName(), "stepName");
		entity.putString(exploded.getStepDescription(), "stepDescription");
		
		Sequence explodedMemberList = exploded.getDesignMembers();
		// Members are written in the sequence's own order, which import keeps, so member positions
		// survive a round trip.
		RoseAggregate explodedMemberAggregate = newExportAggregate("DesignMember", explodedMemberList );
		entity.putAggregate(explodedMemberAggregate, "explodedMemberList");
	}
	
	public override object importObject(RoseObject entity)
	{
		string stepName = entity.getString("stepName");
		string stepDescription = entity.getString("stepDescription");
		RoseAggregate explodedMemberAggregate = entity.getAggregate("explodedMemberList");

		ExplodedStepInfoHolder esih = new ExplodedStepInfoHolder();
		esih.setStepName(stepName);
		esih.setStepDescription(stepDescription);
		
		int count = explodedMemberAggregate.getCount();
		
		// A fresh jgl Array is built here; with a count of 0 the holder receives an empty sequence
		// rather than none.
		Sequence explodedMemberList = new Array();
		for(int i = 0; i < count; i++ )
		{
			// Each element is imported through its own sponsor and cast to DesignMember; pushBack
			// appends, preserving the aggregate order.
			DesignMember memberMap = (DesignMember) getImportObject(explodedMemberAggregate.getObject(i));
			explodedMemberList.pushBack(memberMap);
		}
		
		esih.setDesignMembers(explodedMemberList);

		return esih;
	}
}
}
