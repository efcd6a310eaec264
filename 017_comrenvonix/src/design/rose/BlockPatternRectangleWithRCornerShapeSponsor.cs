namespace com.renvonix.design.rose
{
	
	/// <summary> <p>Title: Block Pattern Conversion
	/// </p>
	/// <p>Description: Converting Block Pattern Objects to STEP AIM Objects
	/// </p>
	/// </summary>
	public class BlockPatternRectangleWithRCornerShapeSponsor:com.renvonix.rose.ConversionSponsor
	{
		
		/// <summary>
		/// Binds RectangleWithRCornerShape to the STEP entity type "RectangleWithRCornerShape".
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public BlockPatternRectangleWithRCornerShapeSponsor(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.RectangleWithRCornerShape)), "RectangleWithRCornerShape")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			// Writes the same fields as RectangleShape, plus a corner "radius". importObject reads
			// the same names.
			com.renvonix.engineering.RectangleWithRCornerShape rect_shape = (com.renvonix.engineering.RectangleWithRCornerShape) source;
			entity.putDouble(rect_shape.getLength(), "shapelength");
			entity.putDouble(rect_shape.getWidth(), "shapewidth");
			entity.putDouble(rect_shape.getRadius(), "radius");
			// The offset type is stored as a raw integer and passed back to the constructor
			// unchanged.
			entity.putInteger(rect_shape.getOffsetType(), "offsetType");
			entity.putObject(getExportObject(rect_shape.getAngle()), "shapeAngle");
			entity.putObject(getExportObject(rect_shape.getShapeOrigin()), "shapeOrigin");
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
			double radius = entity.getDouble("radius");
			int offsetType = entity.getInteger("offsetType");
			com.renvonix.geometry.AngleUV angle = (com.renvonix.geometry.AngleUV) getImportObject(entity.getObject("shapeAngle"));
			com.renvonix.geometry.PointUV origin = (com.renvonix.geometry.PointUV) getImportObject(entity.getObject("shapeOrigin"));
			// Radius is the last constructor argument, although it was written third.
			return new com.renvonix.engineering.RectangleWithRCornerShape(origin, angle, offsetType, length, width, radius);
		}
	}
}
