/*
 * Imports a DWG tolerance entity as an annotation. The location, normal, tolerance text and height
 * are read from the database, the text is parsed through DwgMText into a GDT annotation using the
 * session's annotation options, and the annotation is anchored at the location. Any exception
 * during these steps makes the import return null.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.engineering;
using com.ms.vjsharp;

namespace com.renvonix.dwg
{

	/// <summary> Converts to and from Renvonix Design and DWG tolerances
	/// 
	/// </summary>
	public sealed class ToleranceConverter:EntityConverter
	{
		public ToleranceConverter():base(DWGUTILSLib.DWGEntityType.kDWGTolerance)
		{
		}
		
		/// <summary> The object model knows about EngineeringDrawings and EngineeringSpaces.
		/// This interface's purpose is to give EntityConverters a method to
		/// import objects from their appropriate parent objects.
		/// 
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public sealed override System.Object importEntity(DwgEntity entity)
		{
			// The try block covers the whole import, so a failure anywhere yields null instead of
			// an exception.
			try
			{
				double[] height = new double[1];
				double[] locX = new double[1];
				double[] locY = new double[1];
				double[] locZ = new double[1];
				double[] normX = new double[1];
				double[] normY = new double[1];
				double[] normZ = new double[1];
				System.String[] tolString = new System.String[1];
                
				DwgAdapter.getDatabase().getToleranceData((DWGUTILSLib.DWGPlaceHolder) entity.entityID, ref locX[0], ref locY[0], ref locZ[0], ref normX[0], ref normY[0], ref normZ[0], ref tolString[0], ref height[0]);
 
				DwgDrawing drawing = entity.getParentSpace().getDwgDrawing();

				// no text height, determine it!
				if (height[0] == 0)
				{
					// A zero height falls back to the drawing's dimension text size; the height is
					// used only for the downward offset below.
					height[0] = drawing.getDimensionTextSize();
				}     
				
				PointXYZ ptLoc = new PointXYZ(locX[0], locY[0], locZ[0]);
				VectorXYZ vecNormal = new VectorXYZ(normX[0], normY[0], normZ[0]);
				int alignment = 32;

				// The text size is 12 times the parent space's unit conversion factor, not the
				// entity height.
				DwgMText text = new DwgMText(tolString[0], 12 * entity.getParentSpace().getUnitConversionFactor(), alignment);

				AnnotationOptions aOptions = drawing.getDwgSession().getAnnotationOptions();
				Annotation ann = text.createGDTAnnotation(aOptions, new EntityHeaderProperties(0, null));

				if (ann is DatumAnnotation)
				{
					((DatumAnnotation) ann).setName(text.getPlainTextLines()[0]);
					((DatumAnnotation)ann).setHasLeader(false);
				}
				else if ((ann is GDTAnnotation) && (((GDTAnnotation) ann).getTolerance1Relative() != null && com.ms.vjsharp.lang.StringImpl.length(((GDTAnnotation) ann).getTolerance1Relative()) > 0))
				{
					// When the first tolerance has a non-empty relative part, the anchor moves
					// down by two heights; a height of 2.5 lowers y by 5.
					ptLoc = ptLoc.subtract(new PointXYZ(0.0, height[0] * 2.0, 0.0));
				}
                // The anchor is the unprojected 3D DWG location; no viewport transform is applied
                // to it.
                ann.setAnchorPoint(ptLoc);
				return ann;
			}
			catch (System.Exception)
			{
				return null;
			}
		}
	}
}
