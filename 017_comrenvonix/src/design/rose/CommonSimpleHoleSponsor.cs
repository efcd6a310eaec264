/*
 * Declares an abstract HoleSponsor subtype whose constructor only passes its three arguments to
 * the base.
 */
namespace com.renvonix.design.rose
{
	using com.renvonix.rose;
	
	public abstract class CommonSimpleHoleSponsor:HoleSponsor {
		
		public CommonSimpleHoleSponsor(STEPConverter converter, java.lang.Class sponsorClass, string entityName):base(converter, sponsorClass, entityName) {
		}
	}
}
