using System;
using com.renvonix.geometry;
using com.ms.vjsharp;
using com.fenvovio.jgl.adapters;

namespace com.renvonix.dwg
{

	/// <summary> Converts to and from Renvonix Design and DWG viewports
	/// 
	/// </summary>
	public sealed class ViewPortConverter:EntityConverter
	{
		public ViewPortConverter():base(DWGUTILSLib.DWGEntityType.kDWGViewPort)
		{
		}
		
		/// <summary> The object model knows about EngineeringDrawings and EngineeringSpaces.
		/// This interface's purpose is to give EntityConverters a method to
		/// import objects from their appropriate parent objects.
		/// 
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public sealed override System.Object importEntity (DwgEntity entity)
		{
			int[] id = new int[1];
			bool[] isOn = new bool[1];

			double[] height = new double[1];
			double[] viewHeight = new double[1];
			double[] xCenter = new double[1];
			double[] yCenter = new double[1];
			double[] viewCenterX = new double[1];
			double[] viewCenterY = new double[1];

			double[] viewTwist = new double[1];
			double[] vDirX = new double[1];
			double[] vDirY = new double[1];
			double[] vDirZ = new double[1];
			double[] viewPosX = new double[1];
			double[] viewPosY = new double[1];
			double[] viewPosZ = new double[1];
			System.Array frozenLayerList = new double[0];
			DwgAdapter.getDatabase().getViewPortData((DWGUTILSLib.DWGPlaceHolder) entity.entityID, ref id[0], ref height[0], ref viewHeight[0], ref xCenter[0], ref yCenter[0], ref viewCenterX[0], ref viewCenterY[0], ref viewTwist[0], ref vDirX[0], ref vDirY[0], ref vDirZ[0], ref viewPosX[0], ref viewPosY[0], ref viewPosZ[0], ref isOn[0], ref frozenLayerList);

			// Viewports that are off are not imported.
			if (!isOn[0])
				return null;

			// Viewports with id below 2 are skipped.
			if (id[0] < 2)
			{
				return null;
			}

			// Paper height per model height; e.g. 100 / 400 gives 0.25.
			double viewScale = height[0] / viewHeight[0];
			// Places the model view center onto the viewport's paper center.
			double viewportCenterU = xCenter[0] - viewScale * viewCenterX[0];
			double viewportCenterV = yCenter[0] - viewScale * viewCenterY[0];
			
			PlaneXYZ viewDirectionPlane = DwgDrawing.getAcadArbitraryAxisedPlane(new VectorXYZ(vDirX[0], vDirY[0], vDirZ[0]));
            
			// now build the viewport transform
			TransformUV toWorldScale = TransformUV.newScale(viewScale);
			TransformUV toWorldTwist = TransformUV.newRotation(com.renvonix.geometry.AngleUV.fromRadians(viewTwist[0]));
			TransformUV viewToWorld = TransformUV.newTranslation(viewportCenterU, viewportCenterV);
			// Built from the scale, twist and translation parts, in the order the multiply calls
			// give.
			TransformUV viewPortTransform = toWorldTwist.multiply(toWorldScale).multiply(viewToWorld);
            
			PointXYZ viewPoint = new PointXYZ(viewPosX[0], viewPosY[0], viewPosZ[0]);
            
			// now set up the model space attributes
			DwgSpace modelSpace = DwgSpaceFactory.createModelSpace(entity.getParentSpace().getDwgDrawing(), entity.getParentSpace().getDraftingSession(), viewPortTransform, viewDirectionPlane, viewScale);
        
			// freeze the proper layers
			modelSpace.setFrozenLayerHandles(new DoubleArray((double[]) frozenLayerList));
        
			// set the conversionFactor
			modelSpace.setConversionFactor(entity.getParentSpace().getUnitConversionFactor());


			// The model space is imported and displayed here, so the viewport itself returns no
			// object.
			modelSpace.displayEntities();
			return null;
		}
	}
}
