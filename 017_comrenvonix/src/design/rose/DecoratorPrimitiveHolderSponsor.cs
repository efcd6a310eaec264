/*
 * Converts decorator primitive holders, which carry no stored fields: export writes nothing to the
 * entity and import always returns a new empty holder.
 */
using STEPConverter = com.renvonix.rose.STEPConverter;
using ConversionSponsor = com.renvonix.rose.ConversionSponsor;
using RoseObject = com.renvonix.rose.RoseObject;

using DecoratorPrimitiveHolder = com.renvonix.engineering.server.DecoratorPrimitiveHolder;

namespace com.renvonix.design.rose
{
public class DecoratorPrimitiveHolderSponsor : ConversionSponsor
{
	public DecoratorPrimitiveHolderSponsor( STEPConverter converter )
		: base( converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.server.DecoratorPrimitiveHolder)), "DecoratorPrimitiveHolder" )
	{
	}

	public override void exportObject( RoseObject entity, object source )
	{
	}
	
	public override object importObject( RoseObject entity )
	{
		// Each call builds a fresh holder, so nothing from the entity is restored.
		return new DecoratorPrimitiveHolder();
	}
}
}
