/*
 * Reads a DWG shape's position, scale, angles and shape number from the database and returns null,
 * so a shape yields no imported object.
 */
namespace com.renvonix.dwg
{
	public sealed class ShapeConverter : EntityConverter
	{
		private DwgShapeFileLibrary dwgShapeLibrary; // shape file library

		public ShapeConverter() : base(DwgConstants.SHAPE)
		{
			dwgShapeLibrary = null;
		}

		public sealed override object importEntity(DwgEntity entity)
		{
			// One-element arrays act as holders for the ref arguments of getShapeData.
			double[] longitude = new double[1];
			double[] latitude = new double[1];
			double[] elevation = new double[1];
			double[] scale = new double[1];
			double[] angle = new double[1];
			double[] obliqueAngle = new double[1];
			int[] shapeNumber = new int[1];
			DWGUTILSLib.IDWGPlaceHolder placeHolder;
			placeHolder = getDatabase().getShapeData((DWGUTILSLib.DWGPlaceHolder) entity.entityID, ref longitude[0], ref latitude[0],
				ref elevation[0], ref scale[0], ref angle[0], ref obliqueAngle[0], ref shapeNumber[0]);

			return null;
		}
	}
}
