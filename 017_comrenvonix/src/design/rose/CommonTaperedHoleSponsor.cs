
/*
 * Adds a major diameter to the base hole export: exportObject stores it under "majorDiameter", and
 * getMajorDiameter reads that attribute back.
 */
namespace com.renvonix.design.rose
{
	using com.renvonix.rose;
	
	public abstract class CommonTaperedHoleSponsor:HoleSponsor 
	{
		
		public CommonTaperedHoleSponsor(STEPConverter converter, java.lang.Class sponsorClass, string entityName):base(converter, sponsorClass, entityName) {
		}
		
		
		/*
		 * Here you have the 'taper' code.  
		 */
		
		
		
		public override void exportObject(RoseObject entity, object source) {
			base.exportObject(entity, source);
			// The base export runs first, so a source that isn't a CommonTaperedHole fails this
			// cast only after the base attributes are written.
			CommonTaperedHole commonTaperedHole = (CommonTaperedHole) source;
			entity.putDouble(commonTaperedHole.getMajorDiameter(), "majorDiameter");
		}
		
		public virtual double getMajorDiameter(RoseObject entity) {
			return entity.getDouble("majorDiameter");
		}
	}
}
