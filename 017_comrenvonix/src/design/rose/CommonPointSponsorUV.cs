using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.renvonix.rose;
using com.renvonix.geometry;
using com.renvonix.constraint;
namespace com.renvonix.design.rose
{
	/// <summary> This is a basics sponser for the 2D Points used by the FackedPointFeature
	/// Object.  For FacedPointFeature there are two representations, a concreete point
	/// and the referenced point.  The Convention here was to use the Common behavior for
	/// both, and inherit by the derived class.
	/// </summary>
	public abstract class CommonPointSponsorUV:ConversionSponsor
	{
		/// <summary>
		/// Subclasses pick the point to write, which lets the concrete and referenced forms share
		/// exportObject.
		/// </summary>
		[JavaFlags(0x404)]
		public abstract PointUV getExportPoint(System.Object source);
		[JavaFlags(0)]
		public CommonPointSponsorUV(STEPConverter converter, java.lang.Class sponsorClass, System.String entityName):base(converter, sponsorClass, entityName)
		{
		}
		
		[JavaFlags(0x4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			// Only u and v are written; nothing else of the source survives the round trip.
			PointUV point = getExportPoint(source);
            entity.putDouble(point.u, "u");
            entity.putDouble(point.v, "v");
		}
		
		[JavaFlags(0x4)]
		public virtual PointUV getImportPoint(RoseObject entity)
		{
			return new PointUV(entity.getDouble("u"), entity.getDouble("v"));
		}

        /// <summary>
        /// Subclasses build their own object, usually from getImportPoint.
        /// </summary>
        [JavaFlags(0x404)]
        public abstract override System.Object importObject(RoseObject entity);
	}
}
