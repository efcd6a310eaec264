/*
 * Converts a single EntityLayer to and from a STEP entity field by field under fixed keys, with
 * the line pattern written as a nested entity. On import the name and comment are decoded with the
 * codepage of the workspace being converted, which getWorkspaceCodepage finds through the sponsor
 * of the converter's root object.
 */
using EntityLayer = com.renvonix.engineering.EntityLayer;
using ConversionSponsor = com.renvonix.rose.ConversionSponsor;
using RoseObject = com.renvonix.rose.RoseObject;
using STEPConverter = com.renvonix.rose.STEPConverter;
using com.renvonix.geometry;

namespace com.renvonix.design.rose
{
public sealed class EntityLayerSponsor : ConversionSponsor
{
	//**************************
	// CREATORS
	//**************************

	//Constructor
	public EntityLayerSponsor( STEPConverter converter ) : base( converter, java.lang.Class.FromType(typeof(EntityLayer)), "EntityLayer" )
	{
	} // EntityLayerSponsor( STEPConverter converter )
	

	//**************************
	// ACCESSORS
	//**************************


	//***************************
	// METHODS
	//***************************
	public override void exportObject(RoseObject entity, object source)
	{
		EntityLayer layer = (EntityLayer) source;
	
		entity.putInteger(layer.getId(), "id");
		entity.putInteger(layer.getColor(), "color");
		entity.putString(layer.getName(), "name");
		entity.putDouble(layer.getLineScale(), "lineScale");
		entity.putString(layer.getComment(), "comment");
		entity.putBoolean(layer.getIsVisible(), "isVisible");
		entity.putBoolean(layer.getIsDeletable(), "isDeletable");
		entity.putBoolean(layer.getIsLocked(), "isLocked");
		entity.putDouble(layer.getWeight(), "weight");
		entity.putObject(getExportObject(layer.getLinePattern()), "linePattern");
	}
	
	public override object importObject(RoseObject entity)
	{
		EntityLayer importedLayer = new EntityLayer();
		// Read once and used for both string fields; numeric and boolean fields need no codepage.
		int codepage = getWorkspaceCodepage();
		importedLayer.setId(entity.getInteger("id"));
		importedLayer.setColor(entity.getInteger("color"));
		importedLayer.setName(entity.getString("name", codepage));
		importedLayer.setLineScale(entity.getDouble("lineScale"));
 		importedLayer.setComment(entity.getString("comment", codepage));
		importedLayer.setIsVisible(entity.getBoolean("isVisible"));
		importedLayer.setIsDeletable(entity.getBoolean("isDeletable"));
		importedLayer.setIsLocked(entity.getBoolean("isLocked"));
		importedLayer.setWeight(entity.getDouble("weight"));
		
		// The pattern is imported as its own entity after all plain fields are set, then attached.
		LinePattern linePattern = (LinePattern) getImportObject(entity.getObject("linePattern"));
		
		importedLayer.setLinePattern(linePattern);
		
		return importedLayer;
	}
	
	public int getWorkspaceCodepage () 
	{
		// The root object name doubles as the key for looking up its conversion sponsor.
		string rootSponsorName = getConverter().getRootObject();
		ConversionSponsor sponsor = getConversionSponsor(rootSponsorName);
		// Only an EngineeringWorkspaceSponsor supplies a codepage; any other root sponsor, or
		// none, yields 0, which is then passed to getString as is.
		if (sponsor is EngineeringWorkspaceSponsor)
			return ((EngineeringWorkspaceSponsor)sponsor).getWorkspaceCodepage();
		return 0;
	}

}
}
