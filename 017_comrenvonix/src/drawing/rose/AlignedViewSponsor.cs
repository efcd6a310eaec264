/*
 * Base sponsor for views that carry a transform and an alignment flag. exportObject writes these
 * under the keys "transform" and "alignment" after the dependent view fields. The two getImported
 * helpers read them back, and subclasses call those helpers while building the view on import.
 */
using System;
using com.renvonix.drawing.server;
using com.renvonix.geometry;
using com.renvonix.rose;
namespace com.renvonix.drawing.rose
{
	
	/// <summary></summary>
	public abstract class AlignedViewSponsor:DependentViewSponsor
	{
		public AlignedViewSponsor(STEPConverter converter, java.lang.Class sponsorClass, System.String entityName):base(converter, sponsorClass, entityName)
		{
		}
		
		/// <summary> 
		/// </summary>
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			base.exportObject(entity, source);
			AlignedView v = (AlignedView)source;
			
			// These key names must match the ones read in getImportedTransformXYZ and
			// getImportedViewAlignment, or import returns the wrong data.
			entity.putObject(getExportObject(v.getTransform()), "transform");
			entity.putBoolean(v.isAligned(), "alignment");
		}
		
		/// <summary> 
		/// </summary>
		public virtual TransformXYZ getImportedTransformXYZ(RoseObject entity)
		{
			return (TransformXYZ)getImportObject(entity.getObject("transform"));
		}
		
		/// <summary></summary>
		public bool getImportedViewAlignment(RoseObject entity)
		{
			return entity.getBoolean("alignment");
		}
	}
}
