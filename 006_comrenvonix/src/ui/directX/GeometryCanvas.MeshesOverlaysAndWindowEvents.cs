namespace com.renvonix.ui.directX
{
	using System.Runtime.CompilerServices;
	using java.lang;
	using java.util;
	using com.ms.win32;
	using com.ms.wfc.app;
	using com.ms.wfc.core;
	using com.ms.wfc.ui;
	using com.ms.wfc.win32;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.util;
	using com.fenvovio.jgl;
	using com.renvonix.geometry;
	using com.renvonix.topology;
	using com.renvonix.utils;
	using com.renvonix.engineering;

	/// <summary>
	/// A control that renders geometry through DirectX and manages its meshes, overlays and lights.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/ui/directX/IDirectXConstants;com/renvonix/ui/ILocalizableControl;")]
	public sealed partial class GeometryCanvas: com.renvonix.ui.TraceableUserControl, com.renvonix.ui.directX.IDirectXConstants, com.renvonix.ui.ILocalizableControl
	{
		/// <summary> Returns the screen point (in Logical Coords) whose transform is given point3d.</summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public com.ms.wfc.ui.Point worldToScreen(com.renvonix.geometry.PointXYZ point3d)
		{
			double[] screenX = new double[1];
			double[] screenY = new double[1];
			double[] screenDepth = new double[1];
			double[] screenW = new double[1];
			com.renvonix.geometry.PointUV output;
			short x, y;

			// A non-null printExtents selects a flat 2D print mapping that does not use the
			// DirectX viewport at all.
			if ((this.printExtents) == null)
			{
				try
				{
					// Without a viewport there is nothing to transform against, so the origin
					// point is returned.
					if (this.viewport == 0)
					{
						return new com.ms.wfc.ui.Point();
					}
					this.dxContext.viewportTransform(this.viewport, point3d.x, point3d.y, point3d.z, ref screenX[0], ref screenY[0], ref screenDepth[0], ref screenW[0]);
				}
				catch (global::System.Exception e)
				{
					// After a failure the outputs stay at zero, so the caller gets the point (0,
					// 0).
					GeometryCanvas.handleException(e);
				}
			}
			else
			{
				output = this.printExtents.lower;
				// The model is offset from the lower corner of the print extents and scaled. Y is
				// flipped against the extent height so that model up becomes screen down. For
				// example, with a height of 10, v = 0, y = 2 and a scale of 5, screen y is (10 -
				// 2) * 5 = 40.
				screenX[0] = (float)((point3d.x - output.u) * this.printScale);
				screenY[0] = (float)((this.printExtents.getHeight() - point3d.y + output.v) * this.printScale);
				// A print point has no depth, and w is 1 because no perspective divide applies.
				screenDepth[0] = 0;
				screenW[0] = 1;
			}
			// Coordinates are cut to 16 bits, so screen values outside -32768..32767 wrap around
			// instead of clamping.
			x = (short)com.ms.vjsharp.util.Utilities.doubleToInt(screenX[0]);
			y = (short)com.ms.vjsharp.util.Utilities.doubleToInt(screenY[0]);
			return new com.ms.wfc.ui.Point(x, y);
		}


		[MethodImpl(MethodImplOptions.Synchronized)]
		public com.renvonix.geometry.ExtentUV worldToScreen(com.renvonix.geometry.ExtentUV extentUV)
		{
			// Extents are treated as lying in the z = 0 plane.
			com.renvonix.geometry.PointXYZ upperWorld = new com.renvonix.geometry.PointXYZ(extentUV.upper.u, extentUV.upper.v, 0.0);
			com.renvonix.geometry.PointXYZ lowerWorld = new com.renvonix.geometry.PointXYZ(extentUV.lower.u, extentUV.lower.v, 0.0);
			com.ms.wfc.ui.Point upperScreen = this.worldToScreen(upperWorld);
			com.ms.wfc.ui.Point lowerScreen = this.worldToScreen(lowerWorld);
			// The result keeps the input order, upper corner first and lower corner second, so
			// after the Y flip "upper" may no longer be the larger screen value.
			return new com.renvonix.geometry.ExtentUV(new com.renvonix.geometry.PointUV(upperScreen.x, upperScreen.y), new com.renvonix.geometry.PointUV(lowerScreen.x, lowerScreen.y));
		}

		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public com.renvonix.geometry.LineUV worldToScreen(com.renvonix.geometry.LineUV lineUV)
		{
			com.renvonix.geometry.PointXYZ startWorld = new com.renvonix.geometry.PointXYZ(lineUV.getStart().u, lineUV.getStart().v, 0.0);
			com.renvonix.geometry.PointXYZ endWorld = new com.renvonix.geometry.PointXYZ(lineUV.getEnd().u, lineUV.getEnd().v, 0.0);
			com.ms.wfc.ui.Point startScreen = this.worldToScreen(startWorld);
			com.ms.wfc.ui.Point endScreen = this.worldToScreen(endWorld);
			return new com.renvonix.geometry.LineUV(new com.renvonix.geometry.PointUV(startScreen.x, startScreen.y), new com.renvonix.geometry.PointUV(endScreen.x, endScreen.y));
		}


		[MethodImpl(MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public void addFigureOverlayAdapter(FigureOverlayAdapter overlay)
		{
			this.figureOverlays.add(overlay);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public void addImageOverlayAdapter(ImageOverlayAdapter overlay)
		{
			this.imageOverlays.add(overlay);
		}
		/// <summary>
		/// Adds the TextOverlayAdapter.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public void addTextOverlayAdapter(TextOverlayAdapter overlay)
		{
			this.textOverlays.add(overlay);
		}
		
		/// <summary> Returns a coordinate point representing the X and Y components of a point in model space coordinates.</summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public com.renvonix.geometry.PointUV getBackPoint(int x, int y)
		{
			GeometryCanvas thiz = this;
			double[] modelX = new double[1];
			double[] modelY = new double[1];
			double[] modelDepth = new double[1];

			if (this.viewport == 0)
			{
				return com.renvonix.geometry.PointUV.ORIGIN_UV;
			}
			// A depth fraction of 1 unprojects onto the back of the view volume.
			thiz.screenToWorld(x, y, 1, 1, modelX, modelY, modelDepth);
			return new com.renvonix.geometry.PointUV(modelX[0], modelY[0]);
		}

		/// <summary> Returns a coordinate point representing the X, Y and Z components of a point in model space coordinates.</summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public com.renvonix.geometry.PointXYZ getBackPointXYZ(int x, int y)
		{
			GeometryCanvas thiz = this;
			double[] modelX = new double[1];
			double[] modelY = new double[1];
			double[] modelDepth = new double[1];

			if (this.viewport == 0)
			{
				return com.renvonix.geometry.PointXYZ.ORIGIN_XYZ;
			}
			thiz.screenToWorld(x, y, 1, 1, modelX, modelY, modelDepth);
			return new com.renvonix.geometry.PointXYZ(modelX[0], modelY[0], modelDepth[0]);
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public Sequence getInitializedControllers()
		{
			return this.initializedControllers;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public int getViewportHandle()
		{
			return this.viewport;
		}
		/// <summary>
		/// Returns the mid-point (in model space) that intersects with the spile whose center is on the given Logical location (x, y).
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public com.renvonix.geometry.PointXYZ getMidPoint(int x, int y)
		{
			GeometryCanvas thiz = this;
			double[] modelX = new double[1];
			double[] modelY = new double[1];
			double[] modelDepth = new double[1];

			if (this.viewport == 0)
			{
				return com.renvonix.geometry.PointXYZ.ORIGIN_XYZ;
			}
			// A depth fraction of 0.5 unprojects halfway through the view volume, which differs
			// from getBackPoint.
			thiz.screenToWorld(x, y, 0.5, 1, modelX, modelY, modelDepth);
			return new com.renvonix.geometry.PointXYZ(modelX[0], modelY[0], modelDepth[0]);
		}

		/// <summary>
		/// Returns a preloaded billboard mesh adapter, or <code>null</code> if the context returns no data.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public MeshAdapter newPreloadedBillboardMeshAdapter(object source, int imageID, int anchorX, int anchorY)
		{
			object[] data = this.context.newPreloadedBillboardData(imageID, anchorX, anchorY);

			// No data gives null instead of an empty adapter.
			return data == null ? null : new MeshAdapter(this, source, data);
		}

		/// <summary>
		/// Wraps the context's <code>newDecalData</code> method to return a pickable wrapper around the required data.
		/// </summary>
		/// <returns> <code>null</code> if the context returns no data.
		/// </returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public MeshAdapter newDecalMeshAdapter(object source, com.ms.wfc.ui.Bitmap bitmap, int anchorX, int anchorY)
		{
			object[] data = this.context.newDecalData(bitmap, anchorX, anchorY);

			return data == null ? null : new MeshAdapter(this, source, data);
		}

		/// <summary>
		/// Returns a Decal Mesh Adapter
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public MeshAdapter newDecalMeshAdapter(object source, com.ms.wfc.ui.Bitmap bitmap, com.renvonix.geometry.ExtentUV extents)
		{
			object[] data = this.context.newDecalData(bitmap, extents);

			return data == null ? null : new MeshAdapter(this, source, data);
		}

		/// <summary>
		/// Returns a dot vertex mesh adapter, or <code>null</code> if the context returns no data.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public MeshAdapter newDotMeshAdapter(object source, com.renvonix.utils.IMeshProducer producer)
		{
			object[] data = this.context.newDotMeshData(producer);

			return data == null ? null : new MeshAdapter(this, source, data);
		}

		/// <summary>
		/// Returns a grill mesh adapter describing the given grid, or <code>null</code> if the context returns no data.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public MeshAdapter newGrillMeshAdapter(object source, GridUV grid)
		{
			object[] data = this.context.newGrillMeshData(grid);
			// The same null rule applies here.
			return data == null ? null : new MeshAdapter(this, source, data);
		}

		/// <summary>
		/// Wraps the context's <code>newSolidMeshData</code> method to return a pickable wrapper around the required data. Returns
		/// <code>null</code> if the context returns no data.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public MeshAdapter newSolidMeshAdapter(object source, IMeshProducer producer)
		{
			object[] data = this.context.newSolidMeshData(producer);

			return data == null ? null : new MeshAdapter(this, source, data);
		}

		/// <summary>
		/// Wraps the context's <code>newWireMeshData</code> method to return a pickable wrapper around the required data. Returns
		/// <code>null</code> if the context returns no data.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public MeshAdapter newWireMeshAdapter(object source, IMeshProducer producer)
		{
			object[] data = this.context.newWireMeshData(producer);

			return data == null ? null : new MeshAdapter(this, source, data);
		}

		/// <summary> Creates silhouette edge meshes for the faces, given the viewVector.</summary>
		public Sequence newSilhouetteMeshesForFaces(Sequence candidateFaces, com.renvonix.geometry.VectorXYZ viewVector)
		{
			// The mesh factory handle of the first face is passed for the whole batch, and front()
			// needs a non-empty sequence.
			IFace firstFace = (IFace)candidateFaces.front();
			int shortFaceHandle = firstFace.getMeshFactoryHandle();
			int[] faceHandles = new int[candidateFaces.size()];
			com.fenvovio.jgl.HashMap faceMap = new com.fenvovio.jgl.HashMap();
			int i = 0;

			for (ForwardIterator each = candidateFaces.start(); each.hasMoreElements(); each.advance())
			{
				IFace face = (IFace)each.get();
				faceHandles[i] = face.getHandle();
				// The map lets the face handles returned by the interface be resolved back to face
				// objects.
				faceMap.add(new Integer(face.getHandle()), face);
				i++;
			}

			global::System.Array tempFaceHandles = faceHandles;
			global::System.Array ownerFeatureHandles = new int[0];
			global::System.Array edgeIndexes = new int[0];
			global::System.Array surfaceIndexes = new int[0];
			global::System.Array meshData = new double[0];
			// The interface refills the arrays passed by reference. The empty arrays only give it
			// the element types it must return.
			this.context.getInterface().newSilhouetteWireMeshesFromHandles(viewVector.x, viewVector.y, viewVector.z, shortFaceHandle, ref tempFaceHandles, ref ownerFeatureHandles, ref edgeIndexes, ref surfaceIndexes, ref meshData);

			int[] silhouetteEdgeIndexes = (int[])ownerFeatureHandles;
			int[] silhouetteFaceHandles = (int[])edgeIndexes;
			int[] silhouetteIsBack = (int[])surfaceIndexes;
			double[] silhouetteRawData = (double[])meshData;
			Sequence silhouetteEdges = new com.fenvovio.jgl.Array();
			for (i = 0; i < silhouetteEdgeIndexes.Length; i++)
			{
				int faceHandle = silhouetteFaceHandles[i];
				IFace face = (IFace)faceMap.get(new Integer(faceHandle));
				int MESH_FACTORY_STRIDE = 6;
				// Each edge uses six consecutive doubles, its two end points. For example, edge 2
				// reads indexes 12 to 17.
				int j = i * MESH_FACTORY_STRIDE; // 6 doubles(or a point pair) per edge
				// A nonzero flag marks a back-facing silhouette edge.
				com.renvonix.engineering.FacetedSilhouetteEdgeMeshDataWrapper wrapper = new com.renvonix.engineering.FacetedSilhouetteEdgeMeshDataWrapper(face, silhouetteEdgeIndexes[i], (silhouetteIsBack[i] != 0), silhouetteRawData[j], silhouetteRawData[j + 1], silhouetteRawData[j + 2], silhouetteRawData[j + 3], silhouetteRawData[j + 4], silhouetteRawData[j + 5]);
				silhouetteEdges.add(wrapper);
			}

			return silhouetteEdges;
		}
		/// <summary> Returns the solid, wire or dot mesh data of the producer for the given vertex mesh type.
		/// 
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public object[] newVertexMeshData(IMeshProducer producer, int vertexMeshType)
		{
			switch (vertexMeshType)
			{
				case 0:
				{
					return this.context.newSolidMeshData(producer);
				}

				case 1:
				{
					return this.context.newWireMeshData(producer);
				}

				case 2:
				{
					return this.context.newDotMeshData(producer);
				}

				default:
				{
					// An unknown mesh type gives a three-element array of nulls instead of null.
					return new object[3];
				}
			}
		}

		/// <summary> Wraps the context's <code>newDecalData</code> method.
		/// 
		/// </summary>
		/// <seealso cref="GeometryContext.newDecalData">
		/// </seealso>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public object[] newDecalMeshData(com.ms.wfc.ui.Bitmap decalBitmap, int anchorX, int anchorY)
		{
			return this.context.newDecalData(decalBitmap, anchorX, anchorY);
		}

		/// <summary> Wraps the context's <code>newDecalData</code> method.
		/// 
		/// </summary>
		/// <seealso cref="GeometryContext.newDecalData">
		/// </seealso>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public object[] newDecalMeshData(com.ms.wfc.ui.Bitmap decalBitmap, com.renvonix.geometry.ExtentUV extents)
		{
			return this.context.newDecalData(decalBitmap, extents);
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void releaseDirectXHandle(int handle)
		{
			// Handles are only queued here and are not freed at the time of the call.
			this.discardedDirectXHandles.add(new Integer(handle));
		}

		/// <summary>
		/// Unmaps the visual.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public void removeVisualMapping(MeshAdapter mesh)
		{
			// Only the primary wrapper is registered with the selector, so secondary wrappers are
			// never removed from it.
			if (mesh.isPrimaryWrapper())
			{
				this.visualSelector.removeAdapter(mesh);
			}
		}


		/// <summary>
		/// Unmaps the visual.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public void removeVisualMapping(FrameAdapter frame)
		{
			object source = frame.getSource();

			if (source != null)
			{
				this.visualSelector.removeAdapter(frame);
			}
		}


		[MethodImpl(MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public void removeFigureOverlayAdapter(FigureOverlayAdapter overlay)
		{
			this.figureOverlays.remove(overlay);
			// An overlay may also sit in the volatile list, so it is removed from both lists.
			this.volatileOverlays.remove(overlay);

			object source = overlay.getSource();
			// Only overlays with a source are registered with a selector.
			if (source != null)
			{
				this.figureOverlaySelector.removeAdapter(overlay);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public void removeImageOverlayAdapter(ImageOverlayAdapter overlay)
		{
			this.imageOverlays.remove(overlay);
			this.volatileOverlays.remove(overlay);

			object source = overlay.getSource();
			if (source != null)
			{
				this.imageOverlaySelector.removeAdapter(overlay);
			}
		}


		/// <summary>
		/// Removes the TextOverlayAdapter.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public void removeTextOverlayAdapter(TextOverlayAdapter overlay)
		{
			this.textOverlays.remove(overlay);
			object source = overlay.getSource();
			if (source != null)
			{
				this.textOverlaySelector.removeAdapter(overlay);
			}
		}


		/// <summary>
		/// Adds the lights of the active light group to the viewport.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void setLights()
		{
			// activeLightGroup has to be a valid index into lightGroups.
			com.fenvovio.jgl.Array lightGroup = (com.fenvovio.jgl.Array)this.lightGroups.at(this.activeLightGroup);

			Enumeration each = lightGroup.elements();

			while (each.hasMoreElements())
			{
				GeometryCanvas.LightDescription light = (GeometryCanvas.LightDescription) each.nextElement();
				switch (light.getLightType())
				{
					case 0: // ambient
					{
						this.dxContext.viewportAddAmbientLight(this.viewport, light.getDiffuseColor());
						break;
					}

					case 3: // directional
					{
						this.context.createDirectionalLight(this.viewport, light.getDiffuseColor(), light.getSpecularColor(), light.getDirection(), light.getLocateRelativeToCamera());
						break;
					}

					case 1: // point
					{
						PointXYZ point = light.getPosition();
						com.fenvovio.jgl.Array attenuations = light.getAttenuations();
						float att0, att1, att2;
						// Point and spot lights need at least three Float attenuation entries, the
						// constant, linear and quadratic terms in that order.
						att0 = ((Float)attenuations.at(0)).floatValue();
						att1 = ((Float)attenuations.at(1)).floatValue();
						att2 = ((Float)attenuations.at(2)).floatValue();
						this.dxContext.viewportAddPointLight(this.viewport, light.getDiffuseColor(), light.getSpecularColor(), (float) point.x, (float) point.y, (float) point.z, light.getRange(), att0, att1, att2, light.getLocateRelativeToCamera());
						break;
					}
					case 2: // spot
					{
						VectorXYZ vector = light.getDirection();
						PointXYZ point = light.getPosition();
						com.fenvovio.jgl.Array attenuations = light.getAttenuations();
						float att0, att1, att2;
						att0 = ((Float)attenuations.at(0)).floatValue();
						att1 = ((Float)attenuations.at(1)).floatValue();
						att2 = ((Float)attenuations.at(2)).floatValue();
						Pair thetaPhi = light.getThetaPhi();
						// The spot cone angles are passed in radians.
						float theta = (float)((AngleUV)thetaPhi.first).getRadians();
						float phi = (float)((AngleUV)thetaPhi.second).getRadians();
						this.dxContext.viewportAddSpotLight(this.viewport, light.getDiffuseColor(), light.getSpecularColor(), (float)point.x, (float)point.y, (float)point.z, (float)vector.x, (float)vector.y, (float)vector.z, light.getRange(), light.getFallOff(), att0, att1, att2, theta, phi, light.getLocateRelativeToCamera());
						break;
					}
				}
			}
		}


		/// <summary> Changes the GeometryListener to the given listener (null for none).</summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public void setListener(GeometryListener listener)
		{
			this.listener = listener;
		}
		/// <summary> Adds the own device context class style to the parameters used to create this control's handle.
		/// 
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override CreateParams getCreateParams()
		{
			CreateParams ctp = base.getCreateParams();
			// The private device context keeps the same DC for the window's whole lifetime, which
			// the DirectX rendering on this control relies on.
			ctp.classStyle = ctp.classStyle | 32; // CS_OWNDC
			return ctp;
		}
		/// <summary> Treats every key as an input key.</summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaFlags(36)]
		public override bool isInputKey(int keyData)
		{
			return true;
		}

		/// <summary> Obtains the rendering context and creates the frames of the canvas.</summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaFlags(36)]
		public override void onCreateHandle(com.ms.wfc.core.Event @event)
		{
			GeometryCanvas thiz = this;
			this.context = GeometryContext.getSingleton();
			thiz.recalculateResolution();
			com.ms.wfc.app.Application.addOnSettingChange(new com.ms.wfc.core.EventHandler(this, "onSystemSettingChanged"));
			com.ms.wfc.ui.Graphics g = this.createGraphics();

			g.getLogicalSizeY(1.0F);
			g.dispose();
			try
			{
				// The overlay root has its own tree apart from the scene. Background, cached and
				// volatile sets are children of the scene in this order.
				this.dxContext = this.context.getInterface();
				this.root = FrameAdapter.createRootFrame(this);
				this.rootFrame = this.root.getFrame();
				this.overlaySet = FrameAdapter.createRootFrame(this);
				this.overlaySet.setContentType(5);
				this.scene = this.root.newChild();
				this.backgroundSet = this.scene.newChild();
				this.backgroundSet.setContentType(5);
				this.cachedSet = this.scene.newChild();
				this.volatileSet = this.scene.newChild();
				// Volatile meshes are drawn without their own colours.
				this.volatileSet.setIgnoreMeshColors(true);
			}
			catch (global::System.Exception e)
			{
				global::System.Exception comException = e;
				GeometryCanvas.handleException(comException);
			}
			com.ms.wfc.ui.Control top = this.getTopLevelControl();
			if (top is com.renvonix.ui.StandardBrowser)
			{
				((StandardBrowser)top).addOnActivate(new com.ms.wfc.core.EventHandler(this, "onActivate"));
			}

			// Activation runs before the base handle creation, and the controllers are initialized
			// only after it.
			thiz.onActivate(this, com.ms.wfc.core.Event.EMPTY);
			base.onCreateHandle(@event);
			thiz.initializeControllers();
		}

		/// <summary> Closes the controllers before the handle is destroyed.
		/// 
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onDestroyHandle(com.ms.wfc.core.Event @event)
		{
			GeometryCanvas thiz = this;
			// Controllers are closed while the handle still exists.
			thiz.closeControllers();
			base.onDestroyHandle(@event);
		}
		/// <summary> Calculates the extents when canvas resized.</summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onResize(com.ms.wfc.core.Event @event)
		{
			base.onResize(@event);
			com.ms.wfc.ui.Point loc = this.getLocation();
			com.ms.wfc.ui.Point size = this.getSize();

			// Extents are in the parent's coordinates, from the location to the location plus the
			// size.
			this.screenExtents = new com.renvonix.geometry.ExtentUV(loc.x, loc.y, loc.x + size.x, loc.y + size.y);
		}
		/// <summary> Handle viewChanged events from Canvas</summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public void onViewChanged(com.ms.wfc.core.Event @event)
		{
			if ((this.viewChangedHandler) != null)
			{
				this.viewChangedHandler.invoke(this, @event);
			}
		}

		/// <summary> Rebuilds the cursor text when the cursor property changes.
		/// 
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void propertyChanged(int i)
		{
			base.propertyChanged(i);

			switch (i)
			{
				case 13:
				{
					// The flag keeps setCursorText, which changes the cursor property again, from
					// re-entering this case.
					if (!isCreatingCursor)
					{
						isCreatingCursor = true;
						this.noTextCursor = null;
						this.setCursorText(this.cursorHintText);
						isCreatingCursor = false;
					}
					break;
				}
			}
		}


		/// <summary> Lets the controllers handle user messages and invalidates the canvas on non-client paint.</summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void wndProc(com.ms.wfc.app.Message message)
		{
			GeometryCanvas thiz = this;

			// Messages at or above WM_USER go to the controllers first. They reach the base window
			// procedure only when the message is below WM_USER or no controller handles it.
			if (message.msg < 1024 || !thiz.handleControllerMessages(message)) // WM_USER
			{
				// A wParam of 1 means the whole frame is repainted. Any other value carries an
				// update region, and then the client area is invalidated so the DirectX image is
				// redrawn.
				if (message.msg == 133 && message.wParam != 1) // WM_NCPAINT
				{
					this.invalidate();
				}

				base.wndProc(message);
			}
		}



		/// <summary>
		/// Returns an array of com.ms.wfc.ui.Point.
		/// </summary>
		private static com.ms.wfc.ui.Point[] vertexDataAsPoints(float[] data, int count)
		{
			com.ms.wfc.ui.Point[] points = new com.ms.wfc.ui.Point[count];
			int i = 0;
			int j = 0;

			for (; (i < count); i++)
			{
				// Each vertex uses three floats. The third is skipped, so data must hold at least
				// 3 * count values.
				short x = (short)com.ms.vjsharp.util.Utilities.floatToInt(data[j++]);
				short y = (short)com.ms.vjsharp.util.Utilities.floatToInt(data[j++]);
				points[i] = new com.ms.wfc.ui.Point(x, y);
				j++;
			}

			return (points);
		}


		/// <summary>
		/// Calculates the scale factor.
		/// </summary>
		private void calculateScaleFactor()
		{
			GeometryCanvas thiz = this;

			if (this.isPrinting())
			{
				thiz.startForegroundRendering();
				com.ms.wfc.ui.Graphics graphics = this.foregroundGraphics;
				double height = graphics.getLogicalSizeY(1.0F);

				// There's probably a cleaner way to get this combination of values, but it doesn't
				// show up often. I measure a 100-point span in Logical pixels and the same
				// span in model space, then compute the proper setback based upon their ratio.
				double deltaLogical = graphics.getLogicalPoint(new com.ms.wfc.ui.Point(0, 100)).y - graphics.getLogicalPoint(new com.ms.wfc.ui.Point(0, 0)).y;
				double deltaModel = this.getFrontPoint(100, 0).u - this.getFrontPoint(0, 0).u;

				// The scale factor is the camera setback times the ratio of a 100-unit span in
				// logical pixels to the same span in model space, divided by the logical size of
				// one unit. The absolute value is taken because the model span can come out
				// negative.
				this.scaleFactor = java.lang.Math.abs(DEFAULT_CAMERA_SETBACK * deltaLogical / (deltaModel * height));
				thiz.stopForegroundRendering();
			}
			else
			{
				// In the normal case the factor is pixels per model unit across the larger of
				// width and height.
				this.scaleFactor = (java.lang.Math.max(this.getWidth(), this.getHeight()) / this.getVisibleSpan());
			}
		}

		/// <summary>
		/// Updates whatever is needed by this class to account for display
		/// resolution change.
		/// </summary>
		private void onSystemSettingChanged(object sender, com.ms.wfc.core.Event @event)
		{
			GeometryCanvas thiz = this;

			// Offscreen resources are released before the resolution is recalculated, and the
			// cached set is invalidated after it, so nothing is drawn at the old resolution.
			this.releaseOffscreenResources();

			bool changed = thiz.recalculateResolution();

			if (this.cachedSet != null)
			{
				this.cachedSet.invalidate();
			}

			this.invalidate();
			this.update();

			if (changed && (this.resolutionChangedHandler != null))
			{
				this.resolutionChangedHandler.invoke(this, @event);
			}
		}

		/// <summary>
		/// Returns true if the resolution changes.
		/// </summary>
		private bool recalculateResolution()
		{
			GeometryCanvas thiz = this;

			com.ms.wfc.ui.Graphics screen = com.ms.wfc.ui.Graphics.createScreenGraphics();

			try
			{
				com.renvonix.geometry.PointUV previous = this.logicalToPhysicalDisplayScaleFactor;
				double previousMMPerPixel = this.mmPerPixel;

				thiz.calculateLogicalSizeScale(screen);
				thiz.calculateMMPerPixel(screen);

				// The resolution counts as changed when either the logical-to-physical factor or
				// the millimetres per pixel differ from the values before recalculation. Only a
				// real change raises the resolution-changed event in onSystemSettingChanged.
				return (!previous.Equals(this.logicalToPhysicalDisplayScaleFactor) || (previousMMPerPixel != this.mmPerPixel));
			}
			finally
			{
				// The screen graphics are disposed even if the calculation throws.
				screen.dispose();
			}
		}

		private void calculateLogicalSizeScale(com.ms.wfc.ui.Graphics graphics)
		{
			this.pixelsPerInch = new com.ms.wfc.ui.Point(graphics.getLogicalSizeX(1.0F), graphics.getLogicalSizeY(1.0F));

			// figure out the number of Logical pixels per distance unit (logical to real size)
			double logicalXPixelsPerRealMM = com.ms.wfc.win32.Windows.GetDeviceCaps(graphics.getHandle(), 8) / ((double)com.ms.wfc.win32.Windows.GetDeviceCaps(graphics.getHandle(), 4)); // HORZRES / HORZSIZE
			double logicalYPixelsPerRealMM = com.ms.wfc.win32.Windows.GetDeviceCaps(graphics.getHandle(), 10) / ((double)com.ms.wfc.win32.Windows.GetDeviceCaps(graphics.getHandle(), 6)); // VERTRES / VERTSIZE

			// Each axis gets logical pixels per inch divided by device pixels per real millimetre,
			// then divided by MODEL_UNITS_PER_INCH. For example, 96 pixels per inch on a
			// 1920-pixel, 508 mm wide screen gives 96 / (1920 / 508) = 25.4 before that last
			// division.
			this.logicalToPhysicalDisplayScaleFactor = new com.renvonix.geometry.PointUV((this.pixelsPerInch.x / logicalXPixelsPerRealMM) / MODEL_UNITS_PER_INCH, (this.pixelsPerInch.y / logicalYPixelsPerRealMM) / MODEL_UNITS_PER_INCH);
		}


		private void calculateMMPerPixel(com.ms.wfc.ui.Graphics graphics)
		{
			double pixelsPerMeter = com.ms.wfc.win32.Windows.GetDeviceCaps(graphics.getHandle(), 8); // HORZRES
			double mmPerMeter = com.ms.wfc.win32.Windows.GetDeviceCaps(graphics.getHandle(), 4); // HORZSIZE

			// This is the device size divided by the device resolution. For example, 508 / 1920
			// gives about 0.265 per pixel.
			this.mmPerPixel = mmPerMeter / pixelsPerMeter;
		}

	}
}
