/*
 * Converts owned UV axis holders to and from STEP entities, storing the axis as an exported object
 * under "axis" and the perpendicular flag as a boolean.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.rose;
using com.renvonix.geometry;

namespace com.renvonix.design.rose
{
	[JavaFlags(32)]
	public sealed class OwnedAxisHolderSponsorUV:ConversionSponsor
	{
		[JavaFlags(0)]
		public OwnedAxisHolderSponsorUV(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.geometry.OwnedAxisHolderUV)), "OwnedAxisUV")
		{
		}
		
		[JavaFlags(4)]
		public override void  exportObject(com.renvonix.rose.RoseObject entity, object source)
		{
			OwnedAxisHolderUV axis = (OwnedAxisHolderUV) source;
			entity.putObject(this.getExportObject(axis.getAxis()), "axis");
			entity.putBoolean(axis.isPerpendicular(), "isPerpendicular");
		}
		
		[JavaFlags(4)]
		public override System.Object importObject(RoseObject entity)
		{
			// Import creates an empty holder and fills it through setters from the same attributes
			// that export wrote.
			OwnedAxisHolderUV axis = new OwnedAxisHolderUV();
			axis.setAxis((AxisUV) this.getImportObject(entity.getObject("axis")));
			axis.setPerpendicular(entity.getBoolean("isPerpendicular"));
		
			return axis;
		}
	}
}
