/*
 * Converts EntityHeaderOverridable line settings to and from a STEP entity. Export writes the
 * pattern scale, weight, one color and the line pattern under fixed keys, and import reads the
 * same keys into a new instance.
 */
using EntityHeaderOverridable = com.renvonix.engineering.EntityHeaderOverridable;
using ConversionSponsor = com.renvonix.rose.ConversionSponsor;
using RoseObject = com.renvonix.rose.RoseObject;
using STEPConverter = com.renvonix.rose.STEPConverter;

namespace com.renvonix.design.rose
{
public class EntityHeaderOverridableSponsor : ConversionSponsor
{
	//**************************
	// CREATORS
	//**************************

	//Constructor
	public EntityHeaderOverridableSponsor( STEPConverter converter ) : base( converter, java.lang.Class.FromType(typeof(EntityHeaderOverridable)), "EntityHeaderOverridable" )
	{
	} // EntityHeaderOverridableSponsor( STEPConverter converter )
	
	//**************************
	// ACCESSORS
	//**************************


	//***************************
	// METHODS
	//***************************
	public override void exportObject(RoseObject entity, object source)
	{
		EntityHeaderOverridable overridable = (EntityHeaderOverridable) source;
		
		
		entity.putDouble(overridable.getlinePatternScale(), "lineScale");
		entity.putDouble(overridable.getLinePatternWeight(), "weight");
		// Only one color is stored: the original color when the override flag is set, otherwise
		// the current color, so an overriding color itself is not written.
		entity.putInteger(overridable.isOriginalColorOverriden()?overridable.getOriginalColor():overridable.getColor(), "color");
		entity.putObject(getExportObject(overridable.getLinePattern()), "linePattern");
	}

	public override object importObject(RoseObject entity)
	{	
		double lineScale = entity.getDouble("lineScale");		
		double weight = entity.getDouble("weight");		
		// Named for what it is: the single stored value, not a record of which color was
		// originally in use.
		int fakeColor = entity.getInteger("color");
		com.renvonix.geometry.LinePattern linePattern = (com.renvonix.geometry.LinePattern) getImportObject(entity.getObject("linePattern"));
		
		EntityHeaderOverridable overridable = new EntityHeaderOverridable();
		// The stored color is applied as both current and original color, so after import the two
		// match and any difference from before export is gone.
		overridable.setColor(fakeColor);
		overridable.setOriginalColor(fakeColor);
		overridable.setLinePattern(linePattern);
		overridable.setlinePatternScale(lineScale);
		overridable.setLinePatternWeight(weight);

		return overridable;
	}
}
}
