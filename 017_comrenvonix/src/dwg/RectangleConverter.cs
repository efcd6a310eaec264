/*
 * Exports RectangleUV figures as closed DWG polylines by listing the corners and repeating the
 * first one; import always returns null.
 */
using com.renvonix.geometry;

namespace com.renvonix.dwg
{
	public sealed class RectangleConverter : EntityConverter
	{
		public RectangleConverter() : base(-1, java.lang.Class.FromType(typeof(RectangleUV)))
		{
		}
		public sealed override object importEntity(DwgEntity entity)
		{
			return null;
		}

		public sealed override void exportEntity(DWGUTILSLib.IDWGPlaceHolder blockHandle, DWGUTILSLib.IDWGPlaceHolder layerHandle,
			DWGUTILSLib.IDWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex,
			double lineTypeScale, object exportObject)
		{
			// closed polyline
			// get all four points, first and last are identical;
			RectangleUV rect = (RectangleUV) exportObject;
			PointUV[] p = rect.asPoints();
			// Two extra slots hold the repeated first corner, so four corners give ten values.
			int pointCount= 2*p.Length + 2;
			double[] pointCoordinates = new double[pointCount];
			int i;
			for (i = 0; i < p.Length; i++)
			{
				pointCoordinates[2*i] = p[i].u;
				pointCoordinates[2*i+1] = p[i].v;
			}
			// After the loop i equals p.Length, so this pair lands in the last two slots.
			pointCoordinates[2*i] = p[0].u;
			pointCoordinates[2*i+1] = p[0].v;

			getDatabase().addPolyLineEntityToBlock((DWGUTILSLib.DWGPlaceHolder) blockHandle, (DWGUTILSLib.DWGPlaceHolder) layerHandle, (DWGUTILSLib.DWGPlaceHolder) overrideLineTypeHandle, overrideColorIndex, 
				lineTypeScale, pointCoordinates);
		}
	}
}
