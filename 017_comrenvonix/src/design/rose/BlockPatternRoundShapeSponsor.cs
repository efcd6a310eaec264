namespace com.renvonix.design.rose
{
	
	/// <summary> <p>Title: Block Pattern Conversion
	/// </p>
	/// <p>Description: Converting Block Pattern Objects to STEP AIM Objects
	/// </p>
	/// </summary>
	public class BlockPatternRoundShapeSponsor:com.renvonix.rose.ConversionSponsor
	{
		/// <summary>
		/// Binds RoundShape to the STEP entity type "RoundShape".
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public BlockPatternRoundShapeSponsor(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.RoundShape)), "RoundShape")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			// A round shape stores a diameter instead of a length and width. Offset type, angle
			// and origin are stored as for the other shapes.
			com.renvonix.engineering.RoundShape roundShape = (com.renvonix.engineering.RoundShape) source;
			entity.putDouble(roundShape.getDiameter(), "diameter");
			entity.putInteger(roundShape.getOffsetType(), "offsetType");
			entity.putObject(getExportObject(roundShape.getAngle()), "shapeAngle");
			entity.putObject(getExportObject(roundShape.getShapeOrigin()), "shapeOrigin");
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
			double diameter = entity.getDouble("diameter");
			int offsetType = entity.getInteger("offsetType");
			com.renvonix.geometry.AngleUV angle = (com.renvonix.geometry.AngleUV) getImportObject(entity.getObject("shapeAngle"));
			com.renvonix.geometry.PointUV origin = (com.renvonix.geometry.PointUV) getImportObject(entity.getObject("shapeOrigin"));
			// Only origin, diameter and offset type are passed to the constructor.
			return new com.renvonix.engineering.RoundShape(origin, diameter, offsetType);
		}
	}
}
