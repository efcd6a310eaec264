// Stand-in for the DirectX renderer's COM interop library (DXUTILSLib), written for this project: the renderer context; frames, viewports, meshes, lights and the mesh provider get new handles, what is set on them (app data, colour, camera, front, perspective, clipping planes) is kept and handed back, and nothing is drawn.
using System.Collections.Generic;

namespace DXUTILSLib
{
	public class DXContextClass : IDXContext
	{
		private static int lastHandle;
		private int meshProvider;
		private readonly Dictionary<int, int> appData = new Dictionary<int, int>();
		private readonly Dictionary<int, int> frameColors = new Dictionary<int, int>();
		private readonly Dictionary<int, System.Array> cameraTransforms = new Dictionary<int, System.Array>();
		private readonly Dictionary<int, double> fronts = new Dictionary<int, double>();
		private readonly Dictionary<int, bool> perspectives = new Dictionary<int, bool>();
		private readonly Dictionary<int, double[]> viewportPlanes = new Dictionary<int, double[]>();

		/// <summary>A new handle for a frame, viewport, mesh or light; never 0.</summary>
		private static int newHandle()
		{
			return System.Threading.Interlocked.Increment(ref lastHandle);
		}

		private static T valueOf<T>(Dictionary<int, T> values, int handle)
		{
			T value;
			values.TryGetValue(handle, out value);
			return value;
		}

		public virtual void addFrameRotation(int handle, int rotationAxisDX, double refAxisX, double refAxisY, double refAxisZ, double theta)
		{
		}

		public virtual void clearViewport(int viewport)
		{
		}

		public virtual void consolidateFrameMeshes(int handle, int handle_1, int viewportHandle, int p3, ref System.Array meshIDs)
		{
		}

		public virtual object enumerateDeviceNames()
		{
			return new string[0];
		}

		public virtual void frameSetLineWidth(int handle, int p1)
		{
		}

		public virtual void frameSetOverrideRender(int handle, bool p1)
		{
		}

		public virtual void frameSetReflectivity(int handle, float reflectivity)
		{
		}

		public virtual int getAppData(int handle)
		{
			return valueOf(appData, handle);
		}

		public virtual void getCameraPosition(int viewport, ref double x, ref double y, ref double z)
		{
		}

		public virtual object getCameraTransform(int viewport)
		{
			System.Array transform;
			if (cameraTransforms.TryGetValue(viewport, out transform))
				return transform.Clone();
			// Identity until a transform is set: the three rotation rows, then the translation row.
			return new double[] { 1, 0, 0, 0, 1, 0, 0, 0, 1, 0, 0, 0 };
		}

		public virtual int getFrameColor(int handle)
		{
			return valueOf(frameColors, handle);
		}

		public virtual void getMeshData(int handle, ref System.Array array1, ref System.Array array2)
		{
		}

		/// <summary>The handle of this context's mesh provider (made on the first request), which a save hands to the mesh pool with the faces and edges whose meshes it writes.</summary>
		public virtual int getRenvonixMeshProvider()
		{
			if (meshProvider == 0)
				meshProvider = newHandle();
			return meshProvider;
		}

		public virtual int getSurfaceDC(int viewport)
		{
			return 0;
		}

		public virtual double getViewportField(int viewport)
		{
			return 0;
		}

		public virtual double getViewportFront(int viewport)
		{
			return valueOf(fronts, viewport);
		}

		public virtual bool getViewportPerspective(int viewport)
		{
			return valueOf(perspectives, viewport);
		}

		public virtual void getViewportPlane(int viewport, ref double leftClippingValue, ref double rightClippingValue, ref double bottomClippingValue, ref double topClippingValue)
		{
			double[] plane;
			if (!viewportPlanes.TryGetValue(viewport, out plane))
				return;
			leftClippingValue = plane[0];
			rightClippingValue = plane[1];
			bottomClippingValue = plane[2];
			topClippingValue = plane[3];
		}

		public virtual void inverseViewportTransform(int viewport, double fourDVectorX, double fourDVectorY, double fourDVectorZ, double fourDVectorW, ref double threeDOutX, ref double threeDOutY, ref double threeDOutZ)
		{
		}

		public virtual object lockDisplay()
		{
			return null;
		}

		public virtual int newBillboard(int handle, int anchorX, int anchorY)
		{
			return newHandle();
		}

		public virtual int newDecal(int handle, double lowerU, double upperV, double upperU, double lowerV)
		{
			return newHandle();
		}

		public virtual int newDotMesh(ref System.Array vertexDataCopy)
		{
			return newHandle();
		}

		public virtual int newFrame(int parent)
		{
			return newHandle();
		}

		public virtual int newGrillMesh(float lowerU, float upperV, float upperU, float lowerV, float spacingU, float offsetU, float spacingV, float offsetV)
		{
			return newHandle();
		}

		public virtual int newPreloadedBillboard(PreloadedTextureIDs imageID, int anchorX, int anchorY)
		{
			return newHandle();
		}

		public virtual void newSilhouetteWireMeshesFromHandles(double viewVectorX, double viewVectorY, double viewVectorZ, int shortFaceHandle, ref System.Array tempFaceHandles, ref System.Array ownerFeatureHandles, ref System.Array edgeIndexes, ref System.Array surfaceIndexes, ref System.Array meshData)
		{
		}

		public virtual int newSolidMesh(ref System.Array vertexDataCopy, ref System.Array normalDataCopy, ref System.Array faceDataCopy, bool isDoubleSided)
		{
			return newHandle();
		}

		public virtual int newSolidMeshFromHandle(int handle, int meshFactoryHandle)
		{
			return newHandle();
		}

		public virtual int newViewport(int handle, bool p1, bool displayViewport, int width, int height)
		{
			return newHandle();
		}

		public virtual int newWireMesh(ref System.Array vertexDataCopy, ref System.Array faceDataCopy)
		{
			return newHandle();
		}

		public virtual int newWireMeshFromHandle(int handle, int meshFactoryHandle)
		{
			return newHandle();
		}

		public virtual void preferredDevice(int mK_HardwareAccelerated, string deviceName)
		{
		}

		public virtual void preferredDeviceData(string enumConstString, bool p1)
		{
		}

		public virtual void pruneAndDeleteVisuals(ref System.Array deleteHandles, ref System.Array disconnectAllChildrenHandles, ref System.Array disconnectAllVisualsHandles, ref System.Array disconnectParentHandles, ref System.Array disconnectVisualOwnerHandles, ref System.Array disconnectVisualHandles)
		{
		}

		public virtual void refreshMesh(int handle, int offsetForOcclusion)
		{
		}

		public virtual void releaseHandle(int viewport)
		{
		}

		public virtual void releaseHandles(ref System.Array handlesArray)
		{
		}

		public virtual void releaseSurfaceDC(int viewport, int offscreenDC)
		{
		}

		public virtual void render(int viewport, int frame, bool renderHidden, bool preserveDepthBuffer)
		{
		}

		/// <summary>Turns the kept camera (its rows and its position) about the axis by theta radians.</summary>
		public virtual void rotateCamera(int viewport, double originX, double originY, double originZ, double directionX, double directionY, double directionZ, double theta)
		{
			double length = System.Math.Sqrt(directionX * directionX + directionY * directionY + directionZ * directionZ);
			if (length == 0)
				return;
			double kx = directionX / length, ky = directionY / length, kz = directionZ / length;
			double c = System.Math.Cos(theta), s = System.Math.Sin(theta);
			double[] m = (double[])getCameraTransform(viewport);
			for (int row = 0; row < 4; row++)
			{
				// Rows 0-2 are directions; row 3 is a point, turned about the axis origin.
				double o = row == 3 ? 1 : 0;
				double x = m[row * 3] - o * originX, y = m[row * 3 + 1] - o * originY, z = m[row * 3 + 2] - o * originZ;
				double dot = (kx * x + ky * y + kz * z) * (1 - c);
				m[row * 3] = x * c + (ky * z - kz * y) * s + kx * dot + o * originX;
				m[row * 3 + 1] = y * c + (kz * x - kx * z) * s + ky * dot + o * originY;
				m[row * 3 + 2] = z * c + (kx * y - ky * x) * s + kz * dot + o * originZ;
			}
			cameraTransforms[viewport] = m;
		}

		public virtual void saveFHLImage(int viewport, int frame, string fileName, ref double l, ref double r, ref double b, ref double t, ref int width, ref int height)
		{
		}

		public virtual void saveSnapshotJPG(int viewport, string filename, int width, int height)
		{
		}

		public virtual void setAppData(int handle, int value)
		{
			appData[handle] = value;
		}

		public virtual void setCameraTransform(int viewport, ref System.Array camData)
		{
			cameraTransforms[viewport] = (System.Array)camData.Clone();
		}

		public virtual void setDebugLevel(int p0)
		{
		}

		public virtual void setDisregardRenderOverride(int viewport, bool remedialEnabled)
		{
		}

		public virtual void setFrameBoundingBox(int handle, float upperX, float upperY, float upperZ, float lowerX, float lowerY, float lowerZ)
		{
		}

		public virtual void setFrameColor(int handle, int color)
		{
			frameColors[handle] = color;
		}

		public virtual void setFrameContentType(int handle, int contentType)
		{
		}

		public virtual void setFrameZBufferMode(int handle, ZBufferDXTypeConstants alwaysZBufferDX)
		{
		}

		public virtual void setFront(int viewport, double cameraSetback)
		{
			fronts[viewport] = cameraSetback;
		}

		public virtual void setManualRefinementLevel(int viewport, int segmentsPerCircle, bool inheritContextSegmentsPerCircle)
		{
		}

		public virtual bool setMinimumRefinementLevel(int viewport)
		{
			return false;
		}

		public virtual void setTexture(int handle, int handle_1)
		{
		}

		public virtual void setViewportBackground(int viewport, int topColor, int bottomColor)
		{
		}

		public virtual void setViewportMode(int viewport, int shadeMode)
		{
		}

		public virtual void setViewportPerspective(int viewport, bool usePerspective)
		{
			perspectives[viewport] = usePerspective;
		}

		public virtual void setViewportPlane(int viewport, double left, double right, double bottom, double top)
		{
			viewportPlanes[viewport] = new double[] { left, right, bottom, top };
		}

		public virtual void setViewportQuality(int viewport, int useFlat)
		{
		}

		public virtual void setVisible(int handle, bool visible)
		{
		}

		public virtual void setWorldTransform(int viewport, ref System.Array transformData)
		{
		}

		public virtual void showViewTriad(int viewport, bool showTriad)
		{
		}

		public virtual void suspendMeshRefinements(bool p0)
		{
		}

		public virtual void unlockDisplay()
		{
		}

		public virtual void validateCurrentDisplay(string deviceName)
		{
		}

		public virtual void viewportAddAmbientLight(int viewport, int diffuseColor)
		{
		}

		public virtual int viewportAddDirectionalLight(int hViewport, int diffuseColor, int specularColor, float directionX, float directionY, float directionZ, bool isPositionRelativeToCamera)
		{
			return newHandle();
		}

		public virtual void viewportAddPointLight(int viewport, int diffuseColor, int specularColor, float pointX, float pointY, float pointZ, float range, float att0, float att1, float att2, bool locateRelativeToCamera)
		{
		}

		public virtual void viewportAddSpotLight(int viewport, int diffuseColor, int specularColor, float pointX, float pointY, float pointZ, float vectorX, float vectorY, float vectorZ, float range, float fallOff, float att0, float att1, float att2, float theta, float phi, bool locateRelativeToCamera)
		{
		}

		public virtual void viewportFlip(int viewport, bool flipToCache)
		{
		}

		public virtual void viewportPresent(int viewport, int clipRectangleX, int clipRectangleY, int right, int bottom)
		{
		}

		public virtual void viewportRemoveAllLights(int viewport)
		{
		}

		public virtual void viewportSetHideTopologyEdges(int viewport, bool hideEdges)
		{
		}

		public virtual void viewportSetNoReflectivity(int viewport, bool noReflectivity)
		{
		}

		public virtual void viewportSetReduceDetails(int viewport, bool reduceDetails)
		{
		}

		public virtual void viewportTransform(int viewport, double p1, double p2, double p3, ref double screenX, ref double screenY, ref double screenZ, ref double differential)
		{
		}
	}
}
