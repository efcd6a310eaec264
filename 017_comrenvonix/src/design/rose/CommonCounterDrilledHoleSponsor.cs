/*
 * Abstract hole sponsor that adds counter-drill depth, diameter and angle to the base HoleSponsor
 * export. Its getters read these values back from an entity.
 */
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.renvonix.parametrics.server;
namespace com.renvonix.design.rose
{
	public abstract class CommonCounterDrilledHoleSponsor:HoleSponsor
	{
		[JavaFlags(0)]
		public CommonCounterDrilledHoleSponsor(STEPConverter converter, java.lang.Class sponsorClass, System.String entityName):base(converter, sponsorClass, entityName)
		{
		}
		
		[JavaFlags(0x4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			base.exportObject(entity, source);
			CommonCounterDrilledHole hole = (CommonCounterDrilledHole) source;
			entity.putDouble(hole.getCounterDrillDepth(), "counterDrillDepth");
			entity.putDouble(hole.getCounterDrillDiameter(), "counterDrillDiameter");
			// The depth and diameter are written as plain doubles. The angle, however, is written
			// as an exported object reference.
			entity.putObject(getExportObject(hole.getCounterDrillAngle()), "counterDrillAngle");
		}
		
		[JavaFlags(0x4)]
		public virtual double getCounterDrillDepth(RoseObject entity)
		{
			return entity.getDouble("counterDrillDepth");
		}
		
		[JavaFlags(0x4)]
		public virtual double getCounterDrillDiameter(RoseObject entity)
		{
			return entity.getDouble("counterDrillDiameter");
		}
		
		/// <summary>
		/// Because the angle was stored as a reference, it is resolved through getImportObject. It
		/// is returned untyped as System.Object.
		/// </summary>
		[JavaFlags(0x4)]
		public virtual System.Object getCounterDrillAngle(RoseObject entity)
		{
			return getImportObject(entity.getObject("counterDrillAngle"));
		}
	}
}
