/*
 * Draws filled or outlined figures and text into the canvas's offscreen image, answers hit-test
 * and adapter lookups over the figure, image and text overlays, and reports view state such as
 * camera position, scene transform, front-plane points and selection rays. Each offscreen draw
 * runs between startOffscreenRendering and stopOffscreenRendering and returns at once while
 * allowOffScreenRender is false. Methods marked Synchronized and the lock(this) blocks both take
 * the monitor of this canvas instance, so they exclude each other. Most view queries return a
 * fixed fallback such as zero, the origin or lastSceneTransform while viewport is 0, and route
 * DirectX errors through handleException.
 */
using System;
using System.Runtime.CompilerServices;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using com.ms.wfc.ui;
using com.renvonix.executive;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.renvonix.client;
using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.ui.directX
{
	public sealed partial class GeometryCanvas : TraceableUserControl, IDirectXConstants, ILocalizableControl
	{
		/// <summary>
		/// Fills each face of the figure with one solid brush. Vertex data is a flat x,y,z float
		/// array, and face data is a run of records, each a vertex count followed by that many
		/// vertex indices, ended by a non-positive count. Failures are printed and logged, not
		/// thrown, and the finally block always ends offscreen rendering.
		/// </summary>
		public void drawOffscreenFilledFigure(Figure figure, int color, bool transformToScreen,
			bool alreadyClippedToClient)
		{
			lock(this)
			{
				if (!allowOffScreenRender)
					return;
				try
				{
					startOffscreenRendering();
					Point[] pts = null;
					float[] vertexData = figure.getVertexData().get();
					if (transformToScreen)
					{
						int vi = 0;
						pts = new Point[vertexData.Length / 3];
						while (vi < vertexData.Length)
						{
							// C# evaluates arguments left to right, so the three vi++ read x, y
							// and z in order. For example, with vi at 3 this sets pts[1] from
							// elements 3, 4 and 5 and leaves vi at 6.
							pts[vi / 3] = worldToScreen(new PointXYZ(vertexData[vi++], vertexData[vi++], vertexData[vi++]));
						}
					}
					else
					{
						// Without transformation the vertex data is converted straight to points,
						// so its coordinates must already be in screen pixels.
						pts = vertexDataAsPoints(vertexData, figure.getVertexCount());
					}
					int[] faceData = figure.getFaceData().get();
					Brush brush = new Brush(getColor(color));
					// The counter moves past each face's count and then past its indices, so every
					// pass starts on the next record's count. For example, face data 3,0,1,2,0
					// draws one triangle over points 0, 1 and 2 and stops at the final 0.
					for (int faceIndex = 0; faceData[faceIndex] > 0; )
					{
						int faceSize = faceData[faceIndex++];
						if (faceSize > 0)
						{
							Point[] polygon = new Point[faceSize];
							for (int facePt = 0; facePt < faceSize; facePt++)
							{
								polygon[facePt] = pts[faceData[faceIndex++]];
							}
							Region region = Region.createPolygonal(polygon);
							offscreenGraphics.fill(region, brush);
							// Each face gets its own polygonal region, and the region is disposed
							// as soon as it has been filled.
							region.dispose();
						}
					}
					brush.dispose();
				}
				catch (Exception ex)
				{
					java.lang.System.@out.println("Exception in GeometryCanvas.drawOffscreenFilledFigure () - " + ex.Message);
					ApplicationContext.logException(ex);
				}
				finally
				{
					stopOffscreenRendering();
				}
			}
		}
		
		
		/// <summary>
		/// Outlines each face of the figure into the offscreen image with a cached pen of the
		/// given colour, style and width; faces follow the same count-then-indices records as
		/// drawOffscreenFilledFigure. Failures are logged rather than thrown.
		/// </summary>
		public void drawOffscreenFigure(Figure figure, int color, int penStyle, int penWidth,
			bool transformToScreen)
		{
			lock(this)
			{
				if (!allowOffScreenRender)
					return;
				try
				{
					startOffscreenRendering();
					float[] vertexData = figure.getVertexData().get();
					// With transformToScreen the array is left empty here and filled by the
					// following loop. Otherwise the loop's guard is false from the start and the
					// converted points are used as they are.
					Point[] pts = transformToScreen ? new Point[vertexData.Length / 3] : vertexDataAsPoints(vertexData, figure.getVertexCount());
					for (int vi = 0; transformToScreen && vi < vertexData.Length; vi += 3)
					{
						pts[vi / 3] = worldToScreen(new PointXYZ(vertexData[vi], vertexData[vi + 1], vertexData[vi + 2]));
					}
					int[] faceData = figure.getFaceData().get();
					offscreenGraphics.setPen(getPen(getColor(color), penStyle, penWidth));
					// The scan ends at the end of the face array or at the first non-positive
					// count, whichever comes first.
					for (int faceIndex = 0; faceIndex < faceData.Length && faceData[faceIndex] > 0; )
					{
						int faceSize = faceData[faceIndex++];
						Point[] polyline = new Point[faceSize];
						for (int facePt = 0; facePt < faceSize; facePt++)
						{
							polyline[facePt] = pts[faceData[faceIndex++]];
						}
						// Each face is drawn as a polyline through its indexed points with the pen
						// set above.
						offscreenGraphics.drawLines(polyline);
					}
				}
				catch (Exception ex)
				{
					ApplicationContext.logException(ex);
				}
				finally
				{
					stopOffscreenRendering();
				}
			}
		}
		
		/// <summary>
		/// Draws text into the offscreen image at (x,y), placed by the alignment bits in format,
		/// with a transparent background, then puts back the previous font.
		/// </summary>
		public void drawOffscreenText(String text, int x, int y, int format, Font font, int color)
		{
			lock(this)
			{
				if (!allowOffScreenRender)
					return;
				startOffscreenRendering();
				Font prevFont = offscreenGraphics.getFont();
				offscreenGraphics.setOpaque(false);
				// The back colour is the text colour XORed with RGB_MASK. It is set even though
				// opaque drawing is off.
				offscreenGraphics.setBackColor(getColor(RGB_MASK ^ color));
				offscreenGraphics.setTextColor(getColor(color));
				offscreenGraphics.setFont(font);
				Point size = getMultilineTextSize(text);
				Point p = new Point(x, y);
				// The low nibble of format sets horizontal placement: 2 centres the text on x, 1
				// makes x the right edge, and any other value keeps x as the left edge. For
				// example, text 80 pixels wide with x 100 and format 2 starts at 60.
				switch (format & 0x0F)
				{
					case 2 :
						p.x = x - size.x / 2;
						break;
					case 1 :
						p.x = x - size.x;
						break;
				}
				// The high nibble sets vertical placement: 0x20 centres the text on y, Y_UNIT
				// makes y the bottom edge, and otherwise y is the top edge.
				int yAlignment = format & 0xF0;
				if (yAlignment == 0x20)
					p.y = y - size.y / 2;
				else if (yAlignment == Y_UNIT)
					p.y = y - size.y;
				offscreenGraphics.drawString(text, p.x, p.y, 2048);
				offscreenGraphics.setFont(prevFont);
				stopOffscreenRendering();
			}
		}
		
		
		/// <summary>
		/// Does nothing when the flag is unchanged. Otherwise it stores the flag and, if a viewport
		/// exists, tells the DirectX context to disregard the render override whenever remedial
		/// rendering is off.
		/// </summary>
		public void enableRemedialRendering(bool remedialEnabled)
		{
			lock(this)
			{
				if (this.remedialEnabled == remedialEnabled)
					return ;
				this.remedialEnabled = remedialEnabled;
				if (viewport != 0)
					dxContext.setDisregardRenderOverride(viewport, !remedialEnabled);
				if (remedialEnabled)
				{
					// Turning remedial rendering on forces a full update and invalidates the
					// control so the next paint redraws the view.
					forceUpdate = true;
					this.invalidate();
				}
			}
		}
		
		/// <summary>
		/// Collects hits at (x,y) into the sequence from findFigureAdapters. Image hits are copied
		/// through an iterator taken at that sequence's end, and the iterator returned by that copy
		/// receives the text hits.
		/// </summary>
		public Sequence findAllAdapters(int x, int y)
		{
			lock(this)
			{
				Sequence adapters = findFigureAdapters(x, y);
				OutputIterator iter = Copying.copy(findImageAdapters(x, y), adapters.finish());
				iter = Copying.copy(findTextAdapters(x, y), iter);
				return adapters;
			}
		}
		
		public Sequence findFigureAdapters(int x, int y)
		{
			lock(this)
			{
				return findOverlayAdapters(figureOverlays, x, y);
			}
		}
		
		public Sequence findImageAdapters(int x, int y)
		{
			lock(this)
			{
				return findOverlayAdapters(imageOverlays, x, y);
			}
		}
		
		/// <summary>
		/// Returns the first figure overlay whose source equals the object according to the
		/// object's Equals, or null for a null object or no match. The scan is linear over
		/// figureOverlays.
		/// </summary>
		public FigureOverlayAdapter findFigureOverlayForObject(Object @object)
		{
			lock(this)
			{
				if (@object == null)
				{
					return null;
				}
				ForwardIterator iter = figureOverlays.start();
				while (!iter.atEnd())
				{
					FigureOverlayAdapter h = (FigureOverlayAdapter) iter.nextElement();
					if (@object.Equals(h.getSource()))
						return h;
				}
				return null;
			}
		}
		
		public ImageOverlayAdapter findImageOverlayForObject(Object @object)
		{
			lock(this)
			{
				if (@object == null)
				{
					return null;
				}
				ForwardIterator iter = imageOverlays.start();
				while (!iter.atEnd())
				{
					ImageOverlayAdapter h = (ImageOverlayAdapter) iter.nextElement();
					if (@object.Equals(h.getSource()))
						return h;
				}
				return null;
			}
		}
		
		/// <summary>
		/// Returns null when the selector's adapter for the object is missing or is not a
		/// FrameAdapter.
		/// </summary>
		public FrameAdapter findFrameForObject(Object @object)
		{
			lock(this)
			{
				Object adapter = visualSelector.findAdapter(@object);
				return adapter is FrameAdapter ? (FrameAdapter) adapter : null;
			}
		}
		
		public IVisualAdapter findVisualForObject(Object @object)
		{
			lock(this)
			{
				return (IVisualAdapter) visualSelector.findAdapter(@object);
			}
		}
		
		/// <summary>
		/// Returns a new array of the figure overlays that are HotSpots hit at (x,y). The array is
		/// always empty while there is no viewport.
		/// </summary>
		public Sequence findHotSpots(int x, int y)
		{
			lock(this)
			{
				Sequence s = new com.fenvovio.jgl.Array();
				if (viewport != 0)
				{
					ForwardIterator iter = figureOverlays.start();
					while (!iter.atEnd())
					{
						Object figureOverlay = iter.nextElement();
						if (figureOverlay is HotSpot)
						{
							HotSpot hotSpot = (HotSpot) figureOverlay;
							if (hotSpot.isHit(x, y))
								s.add(figureOverlay);
						}
					}
				}
				return s;
			}
		}
		
		public Sequence findTextAdapters(int x, int y)
		{
			lock(this)
			{
				return findOverlayAdapters(textOverlays, x, y);
			}
		}
		
		
		/// <summary>
		/// Unlike the figure and image lookups, this one takes no lock and calls Equals on the
		/// adapter's source rather than on the argument.
		/// </summary>
		public TextOverlayAdapter findTextOverlayForObject(Object source)
		{
			ForwardIterator iter = textOverlays.start();
			while (!iter.atEnd())
			{
				TextOverlayAdapter h = (TextOverlayAdapter) iter.nextElement();
				if (h.getSource().Equals(source))
					return h;
			}
			return null;
		}
		
		public IVisualAdapter forceVisualForObject(Object @object)
		{
			lock(this)
			{
				return (IVisualAdapter) visualSelector.forceAdapter(@object);
			}
		}
		
		/// <summary>
		/// Keeps one cached GDI font per canvas. The same description returns the cached font, and
		/// any other description deletes the previous handle before creating a new one, so a Font
		/// returned earlier becomes invalid after a later call with a different description.
		/// </summary>
		public Font getFont(FontDescription fontDescription)
		{
			if (fontDescription.Equals(lastFontDescription))
				return currentFont;
			if (currentFont != null)
				com.ms.wfc.win32.Windows.DeleteObject(currentFont.getHandle(null));
			lastFontDescription = fontDescription;

			double logicalFontSize = fontDescription.getSize();
			double size = logicalFontSize * getPrintFontSize();
			
			// The height is the logical size scaled by getPrintFontSize and kept at least 1. For
			// example, size 12 on screen gives 12 × 96/72 = 16.
			int height = com.ms.vjsharp.util.Utilities.doubleToInt(Math.Max(size, 1));
			int width = 0;
			int escapement = 0;
			int orientation = 0;

			int weight = fontDescription.getWeight();
			// Only the standard weights 100 to 900 in steps of 100 pass through. Any other value
			// becomes 0, which CreateFont treats as the default weight.
			switch (weight)
			{
				case 100 :
				case 200 :
				case 300 :
				case 400 :
				case 500 :
				case 600 :
				case 700 :
				case 800 :
				case 900 :
					break;
				default :
					weight = 0;
					break;
			}
			bool italic = fontDescription.getItalic();
			bool underline = fontDescription.getUnderline();
			bool strikeOut = fontDescription.getStrikeOut();
			// antialiased or non-antialiased quality
			int quality = antiAliasFonts ? 4 : 3;

			int charSet = fontDescription.getCharacterSet();

			int fontHandle = com.ms.wfc.win32.Windows.CreateFont(height, width, escapement, orientation, weight,
				italic ? 1 : 0, underline ? 1 : 0, strikeOut ? 1 : 0,
				charSet, 0, 0, quality,
				0, fontDescription.getFontName());
			currentFont = new Font(fontHandle);
			return currentFont;
		}
		
		/// <summary>
		/// Transforms all eight corners of the box and returns the UV bounding rectangle of their
		/// front-plane positions. Without perspective the transformed x and y are used directly.
		/// With perspective each corner is projected to the screen and mapped back onto the front
		/// plane.
		/// </summary>
		public ExtentUV getFrontPlaneExtents(ExtentXYZ box, TransformXYZ transform)
		{
			lock(this)
			{
				PointXYZ[] points = new PointXYZ[] {
				transform.transform(new PointXYZ(box.lower.x, box.lower.y, box.upper.z)),
				transform.transform(new PointXYZ(box.upper.x, box.lower.y, box.upper.z)),
				transform.transform(new PointXYZ(box.lower.x, box.upper.y, box.upper.z)),
				transform.transform(new PointXYZ(box.upper.x, box.lower.y, box.lower.z)),
				transform.transform(new PointXYZ(box.upper.x, box.upper.y, box.lower.z)),
				transform.transform(new PointXYZ(box.lower.x, box.upper.y, box.lower.z)),
				transform.transform(new PointXYZ(box.lower.x, box.lower.y, box.lower.z)),
				transform.transform(new PointXYZ(box.upper.x, box.upper.y, box.upper.z)),
				};
				PointUV[] frontPoints = new PointUV[points.Length];
				for (int point = 0; point < points.Length; point++)
				{
					if (!usePerspective)
					{
						frontPoints[point] = new PointUV(points[point].x, points[point].y);
					}
					else
					{
						Point scrPt = worldToScreen(points[point]);
						frontPoints[point] = getFrontPoint(scrPt.x, scrPt.y);
					}
				}
				// The first corner seeds both minimum and maximum, so the loop compares only the
				// other seven.
				double minU = frontPoints[0].u;
				double minV = frontPoints[0].v;
				double maxU = frontPoints[0].u;
				double maxV = frontPoints[0].v;
				for (int i = 1; i < frontPoints.Length; i++)
				{
					minU = Math.Min(minU, frontPoints[i].u);
					maxU = Math.Max(maxU, frontPoints[i].u);
					minV = Math.Min(minV, frontPoints[i].v);
					maxV = Math.Max(maxV, frontPoints[i].v);
				}
				return new ExtentUV(minU, minV, maxU, maxV);
			}
		}

		public FrameAdapter getCachedSet()
		{
			lock(this)
			{
				return cachedSet;
			}
		}
		
		public FrameAdapter getBackgroundSet()
		{
			lock(this)
			{
				return backgroundSet;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public PointXYZ getCameraPosition()
		{
			// One-element arrays hold the values written through ref. If the call throws, the
			// exception is handled and the zeros they start with come back as the position.
			double[] x = new double[1];
			double[] y = new double[1];
			double[] z = new double[1];
			try
			{
				// With no viewport the default camera sits on the z axis at
				// DEFAULT_CAMERA_SETBACK.
				if (viewport != 0)
					dxContext.getCameraPosition(viewport, ref x[0], ref y[0], ref z[0]);
				else
					return new PointXYZ(0, 0, DEFAULT_CAMERA_SETBACK);
			}
			catch (Exception ex)
			{
				handleException(ex);
			}
			return new PointXYZ(x[0], y[0], z[0]);
		}
		
		public GeometryContext getContext()
		{
			lock(this)
			{
				return context;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public int getMeshProviderHandle()
		{
			return dxContext.getRenvonixMeshProvider();
		}
		
		public double getMMPerOnePixel()
		{
			return mmPerPixel;
		}
		
		public FrameAdapter getOverlaySet()
		{
			lock(this)
			{
				return overlaySet;
			}
		}
		
		public PopupMenu getPopupMenu()
		{
			return popupMenu;
		}
		
		/// <summary>
		/// No print extents gives a height of 0 and an offset at the UV origin.
		/// </summary>
		public double getPrintHeight()
		{
			return printExtents == null ? 0 : printExtents.getHeight();
		}
		
		public PointUV getPrintOffset()
		{
			return printExtents == null ? PointUV.ORIGIN_UV : printExtents.lower;
		}
		
		public double getPrintScale()
		{
			return printScale;
		}
		
		//used for scaling fonts when printing
		public double getPrintFontSize()
		{
			if (!isPrinting())
			{
				return 96.0 / 72;
			}
			
			int logicalSizeX = this.offscreenGraphics == null ? 1 : this.offscreenGraphics.getLogicalSizeX(1);
			double printMagnification = printScale / logicalSizeX;
			return printMagnification * MODEL_UNITS_PER_INCH * SCALE_UNIT_DISTANCE / 72;

		}
		
		public IVisualAdapter getVisualForObject(Object @object)
		{
			lock(this)
			{
				return (IVisualAdapter) visualSelector.getAdapter(@object);
			}
		}
		
		public GeometryListener getListener()
		{
			lock(this)
			{
				return listener;
			}
		}
		
		public FrameAdapter getRoot()
		{
			lock(this)
			{
				return root;
			}
		}

		public int getRootFrameHandle()
		{
			lock(this)
			{
				return rootFrame;
			}
		}
		
		/// <summary>
		/// Without a viewport the last stored transform is returned. Otherwise the first twelve
		/// values of the camera matrix build the transform, and on failure the identity is returned
		/// after the exception is handled.
		/// </summary>
		public TransformXYZ getSceneTransform()
		{
			lock(this)
			{
				if (viewport == 0)
					return lastSceneTransform;
				try
				{
					double[] m = (double[]) dxContext.getCameraTransform(viewport);
					return new TransformXYZ(m[0], m[1], m[2], m[3], m[4], m[5], m[6], m[7], m[8], m[9], m[10], m[11]);
				}
				catch (Exception ex)
				{
					handleException(ex);
				}
				return TransformXYZ.IDENTITY_TRANSFORM;
			}
		}
		
		public double getScaleFactor()
		{
			return scaleFactor;
		}
		
		public bool isFlatShading()
		{
			lock(this)
			{
				return useFlatShading;
			}
		}
		
		public ExtentUV getScreenExtents()
		{
			return screenExtents;
		}
		
		public ExtentUV getFrontPlaneExtents()
		{
			// Maps the client's top-left and bottom-right pixels onto the front plane.
			return new ExtentUV(getFrontPoint(0, 0), getFrontPoint(getWidth(), getHeight()));
		}
		
		public GeometryCanvas getSibling()
		{
			return sibling;
		}

		/// <summary>
		/// Callers synchronise on the listener's object when a listener is set, or on this canvas
		/// otherwise.
		/// </summary>
		public Object getSynchronizer()
		{
			lock(this)
			{
				return listener == null ? this : listener.getSynchronizer();
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public PointUV getFrontPoint(int x, int y)
		{
			if (viewport == 0)
				return PointUV.ORIGIN_UV;
			double[] px = new double[1];
			double[] py = new double[1];
			double[] pz = new double[1];
			// The screen point is unprojected at depth 0, then passed through the scene transform,
			// and its x and y become u and v.
			screenToWorld(x, y, 0, 1, px, py, pz);
			PointXYZ pt = new PointXYZ(px[0], py[0], pz[0]);
			pt = getSceneTransform().transform(pt);
			return new PointUV(pt.x, pt.y);
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public PointXYZ getFrontPointXYZ(int x, int y)
		{
			if (viewport == 0)
				return PointXYZ.ORIGIN_XYZ;
			double[] px = new double[1];
			double[] py = new double[1];
			double[] pz = new double[1];
			screenToWorld(x, y, 0, 1, px, py, pz);
			PointXYZ pt = new PointXYZ(px[0], py[0], pz[0]);
			pt = getSceneTransform().transform(pt);
			return pt;
		}
		
		/// <summary>
		/// Returns 0 when there is no viewport or the COM call fails.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public double getFieldOfView()
		{
			if (viewport == 0)
				return 0;
			double fov;
			try
			{
				fov = dxContext.getViewportField(viewport);
			}
			catch (com.ms.com.ComFailException comex)
			{
				handleException(comex);
				return 0;
			}
			return fov;
		}
		
		/**
		* Get the distance along the camera axis where the front clipping plane is
		* located.  This distance is always positive, because the camera looks back
		* toward the z axis and up the y axis.
		*/
		[MethodImpl(MethodImplOptions.Synchronized)]
		public double getFrontClippingPlaneDistanceFromCamera()
		{
			if (viewport == 0)
				return 0;
			double front;
			
			try
			{
				front = dxContext.getViewportFront(viewport);
			}
			catch (com.ms.com.ComFailException comex)
			{
				handleException(comex);
				return 0;
			}
			return front;
		}

		/**
		* Return a ray emanating from the camera and going out through the 3D view
		* in the direction of the given screen coordinates.  The ray is returned
		* using world coordinates.
		*/
		[MethodImpl(MethodImplOptions.Synchronized)]
		public RayXYZ getSelectionRay(int x, int y)
		{
			// While an error dialog is shown, a fixed ray from the origin along +z is returned
			// without touching the viewport.
			if (isShowingErrorDialog)
			{
				return new RayXYZ(new PointXYZ(0, 0, 0), new VectorXYZ(0, 0, 1));
			}
			checkViewport();

			// Compute the directional vector.
			double[] px = new double[1];
			double[] py = new double[1];
			double[] pz = new double[1];
			double[] qx = new double[1];
			double[] qy = new double[1];
			double[] qz = new double[1];
			// Unprojecting the same pixel at depths 0 and 1 gives two points on the line of sight.
			// The ray starts at the first point and its direction is normalised toward the second.
			screenToWorld(x, y, 0, 1, px, py, pz);
			screenToWorld(x, y, 1, 1, qx, qy, qz);
			RayXYZ r = new RayXYZ(new PointXYZ(px[0], py[0], pz[0]), new PointXYZ(qx[0], qy[0], qz[0]));
			r = new RayXYZ(r.start, r.getVector().normalize());
			return r;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Bitmap getSnapshot()
		{
			// The snapshot prototype bitmap comes from the localised image resources.
			return getSnapshot((Bitmap) com.renvonix.executive.locale.LImage.getLocalizedImage("SNAPSHOT_PROTOTYPE"));
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Bitmap getSnapshot(Bitmap bitmap)
		{
			return getSnapshot(bitmap, true);
		}

		/**
		 * Remove an event listener
		*/
		public void removeOnOverrideRender(PaintEventHandler value)
		{
			// Delegate.remove takes the given handler out of the combined delegate and the result
			// replaces the stored field. The other remove methods below follow the same pattern.
			onOverrideRenderHandler = (PaintEventHandler) com.ms.lang.Delegate.remove(onOverrideRenderHandler, value);
		}

		// remove
		public void removeOnPostRender(PaintEventHandler value)
		{
			onPostRenderHandler = (PaintEventHandler) com.ms.lang.Delegate.remove(onPostRenderHandler, value);
		}

		/**
		 * Remove the 3DOverride event on render (override) custom invoker
		*/
		public void removeOnOverride3DRender(PaintEventHandler value)
		{
			onOverride3DRenderHandler = (PaintEventHandler) com.ms.lang.Delegate.remove(onOverride3DRenderHandler, value);
		}
		
		// remove
		public void removeOnPost3DRender(PaintEventHandler value)
		{
			onPost3DRenderHandler = (PaintEventHandler) com.ms.lang.Delegate.remove(onPost3DRenderHandler, value);
		}

		// remove
		public void removeExtentsProvider(EventHandler value)
		{
			extentsProviderHandler = (EventHandler) com.ms.lang.Delegate.remove(extentsProviderHandler, value);
		}

		// remove
		public void removeOnViewChanged(EventHandler value)
		{
			viewChangedHandler = (EventHandler) com.ms.lang.Delegate.remove(viewChangedHandler, value);
		}
				
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void saveJPGSnapshot(String filename, int width, int height)
		{
			// With no viewport nothing is saved, and failures go to handleException instead of the
			// caller.
			try
			{
				if (viewport != 0)
					dxContext.saveSnapshotJPG(viewport, filename, width, height);
			}
			catch (Exception ex)
			{
				handleException(ex);
			}
		}
				
		/// <summary>
		/// Looks up the figure overlay adapter through its selector under the canvas lock and casts
		/// the result.
		/// </summary>
		public FigureOverlayAdapter getFigureOverlayAdapter(Object @object)
		{
			lock(this)
			{
				return (FigureOverlayAdapter) figureOverlaySelector.getAdapter(@object);
			}
		}
		
		public ImageOverlayAdapter getImageOverlayAdapter(Object @object)
		{
			lock(this)
			{
				return (ImageOverlayAdapter) imageOverlaySelector.getAdapter(@object);
			}
		}
	}
}
