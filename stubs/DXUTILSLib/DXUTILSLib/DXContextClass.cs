// Stand-in for the DirectX renderer's COM interop library (DXUTILSLib), written for this project: the renderer context; frames, viewports, meshes, lights and the mesh provider get new handles, what is set on them (app data, colour, camera, front, perspective, clipping planes) is kept and handed back, points go between world and viewport pixels through the kept camera and plane, and nothing is drawn.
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
		private readonly Dictionary<int, int[]> viewportSizes = new Dictionary<int, int[]>();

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
			double[] plane = viewportPlaneOf(viewport);
			leftClippingValue = plane[0];
			rightClippingValue = plane[1];
			bottomClippingValue = plane[2];
			topClippingValue = plane[3];
		}

		/// <summary>
		/// The world point at a pixel (x/w, y/w) and depth z/w: the pixel's point of the viewport plane (which lies at view z 0,
		/// the camera at view z = front looking down -z), moved back by the depth (1 = front units behind the plane; in
		/// perspective along the line from the camera), then taken from view to world by the inverse of the camera transform.
		/// </summary>
		public virtual void inverseViewportTransform(int viewport, double fourDVectorX, double fourDVectorY, double fourDVectorZ, double fourDVectorW, ref double threeDOutX, ref double threeDOutY, ref double threeDOutZ)
		{
			double[] plane = viewportPlaneOf(viewport);
			int[] size = valueOf(viewportSizes, viewport);
			if (size == null || size[0] == 0 || size[1] == 0)
				return;
			double depth = fourDVectorZ / fourDVectorW, front = valueOf(fronts, viewport);
			double u = plane[0] + fourDVectorX / fourDVectorW / size[0] * (plane[1] - plane[0]);
			double v = plane[3] - fourDVectorY / fourDVectorW / size[1] * (plane[3] - plane[2]);
			double[] q = valueOf(perspectives, viewport) ? new double[] { u * (1 + depth), v * (1 + depth), -front * depth } : new double[] { u, v, -front * depth };
			double[] m = (double[])getCameraTransform(viewport);
			for (int i = 0; i < 3; i++)
				q[i] -= m[9 + i];
			// q = p * M + t with M's rows m[0..2], m[3..5], m[6..8]: p = q * inverse(M), the inverse by cofactors.
			double det = m[0] * (m[4] * m[8] - m[5] * m[7]) - m[1] * (m[3] * m[8] - m[5] * m[6]) + m[2] * (m[3] * m[7] - m[4] * m[6]);
			if (det == 0)
				return;
			threeDOutX = (q[0] * (m[4] * m[8] - m[5] * m[7]) - q[1] * (m[3] * m[8] - m[5] * m[6]) + q[2] * (m[3] * m[7] - m[4] * m[6])) / det;
			threeDOutY = (-q[0] * (m[1] * m[8] - m[2] * m[7]) + q[1] * (m[0] * m[8] - m[2] * m[6]) - q[2] * (m[0] * m[7] - m[1] * m[6])) / det;
			threeDOutZ = (q[0] * (m[1] * m[5] - m[2] * m[4]) - q[1] * (m[0] * m[5] - m[2] * m[3]) + q[2] * (m[0] * m[4] - m[1] * m[3])) / det;
		}

		/// <summary>The viewport's plane (left, right, bottom, top); a new viewport's is the canvas's default 25 by 25 square about the origin, widened to the viewport's shape.</summary>
		private double[] viewportPlaneOf(int viewport)
		{
			double[] plane;
			if (viewportPlanes.TryGetValue(viewport, out plane))
				return plane;
			int[] size = valueOf(viewportSizes, viewport);
			double aspect = size == null || size[0] == 0 || size[1] == 0 ? 1 : (double)size[0] / size[1];
			double halfU = 12.5 * System.Math.Max(1, aspect), halfV = 12.5 * System.Math.Max(1, 1 / aspect);
			return viewportPlanes[viewport] = new double[] { -halfU, halfU, -halfV, halfV };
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
			int viewport = newHandle();
			viewportSizes[viewport] = new int[] { width, height };
			return viewport;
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

		/// <summary>The pixel, depth and perspective divisor of a world point: the inverse of inverseViewportTransform.</summary>
		public virtual void viewportTransform(int viewport, double p1, double p2, double p3, ref double screenX, ref double screenY, ref double screenZ, ref double differential)
		{
			double[] plane = viewportPlaneOf(viewport), m = (double[])getCameraTransform(viewport);
			int[] size = valueOf(viewportSizes, viewport);
			double front = valueOf(fronts, viewport);
			if (size == null || front == 0)
				return;
			double x = p1 * m[0] + p2 * m[3] + p3 * m[6] + m[9], y = p1 * m[1] + p2 * m[4] + p3 * m[7] + m[10], z = p1 * m[2] + p2 * m[5] + p3 * m[8] + m[11];
			screenZ = -z / front;
			differential = valueOf(perspectives, viewport) ? 1 + screenZ : 1;
			screenX = (x / differential - plane[0]) / (plane[1] - plane[0]) * size[0];
			screenY = (plane[3] - y / differential) / (plane[3] - plane[2]) * size[1];
		}
	}
}
