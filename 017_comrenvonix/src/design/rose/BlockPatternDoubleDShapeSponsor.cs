namespace com.renvonix.design.rose
{
	
	/// <summary> <p>Title: Block Pattern Conversion
	/// </p>
	/// <p>Description: Converting Block Pattern Objects to STEP AIM Objects
	/// </p>
	/// </summary>
	public class BlockPatternDoubleDShapeSponsor:com.renvonix.rose.ConversionSponsor
	{
		
		/// <summary>
		/// Binds DoubleDShape to the STEP entity type "DoubleDShape".
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public BlockPatternDoubleDShapeSponsor(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.DoubleDShape)), "DoubleDShape")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			// The field names match those of the other rectangular shape sponsors, and
			// importObject reads the same names.
			com.renvonix.engineering.DoubleDShape dshape = (com.renvonix.engineering.DoubleDShape) source;
			entity.putDouble(dshape.getLength(), "shapelength");
			entity.putDouble(dshape.getWidth(), "shapewidth");
			// The offset type is stored as a raw integer and passed back to the constructor
			// unchanged.
			entity.putInteger(dshape.getOffsetType(), "offsetType");
			entity.putObject(getExportObject(dshape.getAngle()), "shapeAngle");
			entity.putObject(getExportObject(dshape.getShapeOrigin()), "shapeOrigin");
		}
		
		/// <summary> 
		/// <p> import the object from the underlying database and convert
		/// it into the equivalent internal object
		/// </p>
		/// </summary>
		/// <param name="entity">object stored in the underlying database
		/// </param>
		/// <returns> object instantated in internal data structures
		/// </returns>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			double length = entity.getDouble("shapelength");
			double width = entity.getDouble("shapewidth");
			int offsetType = entity.getInteger("offsetType");
			com.renvonix.geometry.AngleUV angle = (com.renvonix.geometry.AngleUV) getImportObject(entity.getObject("shapeAngle"));
			com.renvonix.geometry.PointUV origin = (com.renvonix.geometry.PointUV) getImportObject(entity.getObject("shapeOrigin"));
			// The constructor takes origin and angle first, unlike the export order.
			return new com.renvonix.engineering.DoubleDShape(origin, angle, offsetType, length, width);
		}
	}
}
