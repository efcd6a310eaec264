/*
 * Abstract common base for sweep end condition sponsors; it only forwards the converter, class and
 * entity name to ConversionSponsor.
 */
namespace com.renvonix.design.rose
{

	public abstract class SweepTerminationConditionSponsor : com.renvonix.rose.ConversionSponsor
	{
		public SweepTerminationConditionSponsor(com.renvonix.rose.STEPConverter converter, java.lang.Class sponsorClass, System.String entityName):base(converter, sponsorClass, entityName)
		{
		}
	}
}
