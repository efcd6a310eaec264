/*
 * Abstract hole sponsor that adds the countersink diameter and angle to the base HoleSponsor
 * export. Its getters read them back from an entity.
 */
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.renvonix.parametrics.server;
namespace com.renvonix.design.rose
{
	public abstract class CommonCounterSunkHoleSponsor:HoleSponsor
	{
		[JavaFlags(0)]
		public CommonCounterSunkHoleSponsor(STEPConverter converter, java.lang.Class sponsorClass, System.String entityName):base(converter, sponsorClass, entityName)
		{
		}
		
		[JavaFlags(0x4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			base.exportObject(entity, source);
			CommonCounterSunkHole hole = (CommonCounterSunkHole) source;
			entity.putDouble(hole.getCounterSinkDiameter(), "counterSinkDiameter");
			// The angle is exported as an object reference, while the diameter is a plain double.
			entity.putObject(getExportObject(hole.getCounterSinkAngle()), "counterSinkAngle");
		}
		
		/// <summary>
		/// The getters are named "CounterSunk" but read the "counterSinkDiameter" and
		/// "counterSinkAngle" attributes that exportObject writes.
		/// </summary>
		[JavaFlags(0x4)]
		public virtual double getCounterSunkDiameter(RoseObject entity)
		{
			return entity.getDouble("counterSinkDiameter");
		}
		
		[JavaFlags(0x4)]
		public virtual System.Object getCounterSunkAngle(RoseObject entity)
		{
			return getImportObject(entity.getObject("counterSinkAngle"));
		}
	}
}
