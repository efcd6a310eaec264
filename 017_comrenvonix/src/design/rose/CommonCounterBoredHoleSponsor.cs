/*
 * Abstract hole sponsor that adds counterbore depth and diameter to the base HoleSponsor export.
 * It exposes getters that read those values back from an entity.
 */
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.renvonix.parametrics.server;
namespace com.renvonix.design.rose
{
	public abstract class CommonCounterBoredHoleSponsor:HoleSponsor
	{
		[JavaFlags(0)]
		public CommonCounterBoredHoleSponsor(STEPConverter converter, java.lang.Class sponsorClass, System.String entityName):base(converter, sponsorClass, entityName)
		{
		}
		
		[JavaFlags(0x4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			base.exportObject(entity, source);
			CommonCounterBoredHole hole = (CommonCounterBoredHole) source;
			entity.putDouble(hole.getCBoreDepth(), "cBoreDepth");
			entity.putDouble(hole.getCBoreDiameter(), "cBoreDiameter");
		}
		
		/// <summary>
		/// The getters read the attribute names that exportObject writes. The values are plain
		/// doubles, not parameter objects.
		/// </summary>
		[JavaFlags(0x4)]
		public virtual double getBoreDepth(RoseObject entity)
		{
			return entity.getDouble("cBoreDepth");
		}
		
		[JavaFlags(0x4)]
		public virtual double getBoreDiameter(RoseObject entity)
		{
			return entity.getDouble("cBoreDiameter");
		}
	}
}
