/*
 * Keeps a DirectX viewport matched to the control's client size, renders the canvas's layered sets
 * into it, and handles zooming, panning limits, text measurement and GDI drawing on top of it.
 * releaseOffscreenResources saves the current viewport plane and scene transform into
 * frontClippingPlane and lastSceneTransform before freeing the handle, and checkViewport reapplies
 * them when it builds the next viewport, so a resize or device loss keeps the view.
 * renderOffscreenSurface and offscreenToForeground call checkViewport first, so a viewport is
 * recreated lazily on the next draw. The render and viewport methods marked Synchronized lock on
 * the instance, and the foreground GDI context is reference counted through paired start/stop
 * calls.
 */
using System;
using com.ms.directX;
using com.ms.com;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using com.fenvovio.jgl;
using com.ms.wfc.core;
using com.ms.wfc.app;
using com.ms.wfc.ui;
using java.util;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.fenvovio.jgl.algorithms;
using com.renvonix.ui;
using com.renvonix.executive.locale;
using com.renvonix.engineering.app;

using Array = com.fenvovio.jgl.Array;
using Container = com.fenvovio.jgl.Container;

namespace com.renvonix.ui.directX {
	public sealed partial class GeometryCanvas : TraceableUserControl, IDirectXConstants, ILocalizableControl {
		
		/// <summary>
		/// Ensures a viewport exists at the control's current size and carries the saved view
		/// settings. It does nothing while an error dialog is open. If the size has changed it
		/// releases the old viewport first, which saves its plane and transform, then creates a new
		/// one and reapplies every view setting.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private void checkViewport() {
			// flag is always true, so the third createViewport argument is the negation of
			// hasShownDisplayError, and chooseDevice below always receives true.
			bool flag = true;
			if (this.isShowingErrorDialog) {
			} else {
				com.ms.wfc.ui.Point point;
				bool needsNewViewport;
				try {
					point = this.getSize();
					// A zero or negative size cannot hold a viewport, so any existing viewport is
					// left as it is.
					if (point.x <= 0 || point.y <= 0) {
						return;
					}
					bool hasNoViewport;
					if (this.viewport == 0) {
						hasNoViewport = true;
					} else {
						hasNoViewport = false;
					}
					needsNewViewport = hasNoViewport;
					this.createViewport = needsNewViewport;
					if (!needsNewViewport) {
						// Example: a viewport built at 800x600 after the control is resized to
						// 640x480 is released here and rebuilt at 640x480.
						if (this.viewportSize.x != point.x || this.viewportSize.y != point.y) {
							this.releaseOffscreenResources();
							this.createViewport = true;
						}
					}
					if (this.createViewport) {
						this.viewportSize = point;
						this.viewport = this.context.createViewport(this, false, hasShownDisplayError ^ flag, this.viewportSize.x, this.viewportSize.y);
						// After a display error has already been reported, a failed creation
						// returns quietly instead of configuring a zero handle.
						if (hasShownDisplayError && this.viewport == 0) {
							return;
						}
						if (this.viewport != 0) {
							this.dxContext.setFront(this.viewport, (double)(float)java.lang.Math.abs(this.cameraSetback));
							this.dxContext.setViewportPerspective(this.viewport, this.usePerspective);
							this.dxContext.setViewportMode(this.viewport, this.shadeMode);
							this.dxContext.setViewportBackground(this.viewport, this.topBackgroundColor, this.bottomBackgroundColor);
							this.setLights();
							this.setSceneTransform(this.lastSceneTransform);
							this.setManualRefinementSetting(this.segmentsPerCircle);
							this.setMinimumRefinementLevel();
							this.setFlatShading(this.useFlatShading);
							this.dxContext.showViewTriad(this.viewport, this.showTriad);
							// frontClippingPlane holds the plane saved by
							// releaseOffscreenResources. It is cleared once applied, so it
							// restores only the next viewport; otherwise a pending zoomExtents is
							// applied instead.
							if (this.frontClippingPlane != null) {
								this.dxContext.setViewportPlane(this.viewport, (double)(float)this.frontClippingPlane.lower.u, (double)(float)this.frontClippingPlane.upper.u, (double)(float)this.frontClippingPlane.lower.v, (double)(float)this.frontClippingPlane.upper.v);
								this.frontClippingPlane = null;
							} else if (this.zoomExtents != null) {
								this.zoom(this.zoomExtents);
							}
							// The new viewport has drawn nothing yet, so forceUpdate and the
							// invalidated cachedSet make the next render redraw every set.
							this.calculateScaleFactor();
							this.forceUpdate = true;
							this.cachedSet.invalidate();
							this.onViewChanged(Event.EMPTY);
							// A successful configuration clears both error flags, so a later
							// failure is reported again.
							this.hasShownLowColorError = false;
							hasShownDisplayError = false;
						}
					}
				}
				catch (DirectXException __exception) {
					DirectXException exception2 = __exception;
					DirectXException exception;
					exception = __exception;
					this.releaseOffscreenResources();
					// Only the low 16 bits of the HRESULT are compared. These two mode errors show
					// the display-settings message once; while hasShownLowColorError stays set,
					// offscreenToForeground and renderOffscreenSurface skip their work.
					if ((exception.getHResult() & 65535) == (DirectXConstants.DDERR_INVALIDMODE & 65535) || (exception.getHResult() & 65535) == (DirectXConstants.DDERR_INCOMPATIBLEPRIMARY & 65535)) {
						if (!this.hasShownLowColorError) {
							this.isShowingErrorDialog = true;
							this.hasShownLowColorError = true;
							hasShownDisplayError = true;
							FlatMessageBox.show(this.getForm(), LString.getLocalizedString("MSG_CHANGE_DISPLAY_SETTINGS"), LString.getLocalizedString("MSG_UNSUPPORTED_DISPLAY"), Y_UNIT);
							this.isShowingErrorDialog = false;
						}
					} else if (!this.usingSoftware && !hasShownDisplayError) {
						this.isShowingErrorDialog = true;
						hasShownDisplayError = true;
						this.usingSoftware = true;
						FlatMessageBox.show(this.getForm(), LString.getLocalizedString("MSG_SOFTWARE_EMULATION"), LString.getLocalizedString("MSG_UNSUPPORTED_DISPLAY"), 48);
						this.isShowingErrorDialog = false;
						this.context.chooseDevice(flag, null);
						this.checkViewport();
					} else {
						// Both locals hold the caught exception, so the original is rethrown with
						// its stack trace.
						DirectXException temp = exception;
						if (exception == exception2) {
							throw;
						}
						throw temp;
					}
				}
				catch (System.Exception __exception) {
					System.Exception exception4 = __exception;
					System.Exception exception3;
					exception3 = __exception;
					// Non-DirectX failures drop the viewport and are passed to handleException
					// rather than rethrown.
					this.releaseOffscreenResources();
					GeometryCanvas.handleException(exception3);
				}
			}
		}

		/// <summary>
		/// Leaves delta unchanged while constraint is off, the scene is empty, or the visible front
		/// plane still overlaps the projected scene. Otherwise it adds, on each axis, the gap to
		/// the nearest scene corner when every corner lies beyond the same edge. Example: view u
		/// 10..20, scene corners u 2..6 give deltaU = max(2-10, 6-10) = -4. A scene corner at or
		/// past the edge makes that axis's delta 0.
		/// </summary>
		private PointUV constrainViewportToSceneExtents(PointUV delta) {
			if (!this.constrainToScene || this.sceneExtents == null || this.sceneExtents.isEmpty()) {
				return delta;
			}
			// With perspective the scene extents are projected through the identity transform;
			// otherwise the current scene transform is used.
			ExtentUV frontPlaneExtents = this.getFrontPlaneExtents(this.sceneExtents, !this.isUsingPerspective() ? this.getSceneTransform() : TransformXYZ.IDENTITY_TRANSFORM);
			ExtentUV extentUV = this.getFrontPlaneExtents();
			if (extentUV.intersects(frontPlaneExtents)) {
				return delta;
			}
			PointUV[] corners = frontPlaneExtents.getCorners();
			double u = extentUV.lower.u;
			double deltaU = Double.NegativeInfinity;
			bool allOutside = true;
			for (int i = 0; i < corners.Length && allOutside; i++) {
				if (corners[i].u < u) {
					deltaU = java.lang.Math.max(deltaU, corners[i].u - u);
				} else {
					allOutside = false;
					deltaU = 0.0;
				}
			}
			if (!allOutside) {
				double u2 = extentUV.upper.u;
				allOutside = true;
				deltaU = Double.PositiveInfinity;
				for (int j = 0; j < corners.Length && allOutside; j++) {
					if (corners[j].u > u2) {
						deltaU = java.lang.Math.min(deltaU, corners[j].u - u2);
					} else {
						allOutside = false;
						deltaU = 0.0;
					}
				}
			}
			double v = extentUV.lower.v;
			double deltaV = Double.NegativeInfinity;
			bool allOutsideV = true;
			for (int k = 0; k < corners.Length && allOutsideV; k++) {
				if (corners[k].v < v) {
					deltaV = java.lang.Math.max(deltaV, corners[k].v - v);
				} else {
					allOutsideV = false;
					deltaV = 0.0;
				}
			}
			if (!allOutsideV) {
				double v2 = extentUV.upper.v;
				allOutsideV = true;
				deltaV = Double.PositiveInfinity;
				for (int l = 0; l < corners.Length && allOutsideV; l++) {
					if (corners[l].v > v2) {
						deltaV = java.lang.Math.min(deltaV, corners[l].v - v2);
					} else {
						allOutsideV = false;
						deltaV = 0.0;
					}
				}
			}
			if (deltaU != 0.0 || deltaV != 0.0) {
				delta = delta.add(new PointUV(deltaU, deltaV));
			}
			return delta;
		}
		
		/// <summary>
		/// Releases every queued DirectX handle and empties the queue. The queue object itself is
		/// the lock, so other code that queues handles under the same lock cannot interleave.
		/// onIdle calls this.
		/// </summary>
		private void discardDirectXHandles() {
			object obj = this.discardedDirectXHandles;
			System.Threading.Monitor.Enter(obj);
			try {
				ForwardIterator forwardIterator = this.discardedDirectXHandles.start();
				while (forwardIterator.hasMoreElements()) {
					this.dxContext.releaseHandle(((java.lang.Integer)forwardIterator.nextElement()).intValue());
				}
				this.discardedDirectXHandles.clear();
			}
			finally {
				System.Threading.Monitor.Exit(obj);
			}
		}
		
		private void drawCursorText() {
		}
		
		/// <summary>
		/// Draws the indicator image in the top-right corner, at x = control width minus image
		/// width and y = 0. It does nothing when offscreen rendering is off or there is no image.
		/// </summary>
		private void drawIndicatorImage() {
			if (!this.allowOffScreenRender) {
			} else if (this.indicatorImage != null) {
				com.ms.wfc.ui.Point size = this.indicatorImage.getSize();
				this.startOffscreenRendering();
				this.offscreenGraphics.drawImage(this.indicatorImage, this.getWidth() - size.x, 0);
				this.stopOffscreenRendering();
			}
		}
		
		/// <summary>
		/// Draws each overlay image at its own location inside one foreground bracket, so all of
		/// them share one graphics object.
		/// </summary>
		private void drawOverlayImages() {
			this.startForegroundRendering();
			Enumeration enumeration = this.overlayImageMap.elements();
			while (enumeration.hasMoreElements()) {
				OverlayImage overlayImage = (OverlayImage)enumeration.nextElement();
				this.foregroundGraphics.drawImage(overlayImage.image, overlayImage.location);
			}
			this.stopForegroundRendering();
		}
		
		private void drawStatusText() {
			bool hasVisibleStatusText = false;
			Enumeration enumeration = this.statusTextMap.elements();
			while (!hasVisibleStatusText && enumeration.hasMoreElements()) {
				StatusText statusText = (StatusText)enumeration.nextElement();
				if (statusText.getVisible() && !statusText.isNull()) {
					hasVisibleStatusText = true;
				}
			}
		}
		
		/// <summary>
		/// Returns a new sequence of the adapters hit at (x, y) with zero tolerance, in container
		/// order. The sequence is empty when none are hit.
		/// </summary>
		private Sequence findOverlayAdapters(Container overlays, int x, int y) {
			Sequence sequence = new Array();
			ForwardIterator forwardIterator = overlays.start();
			while (!forwardIterator.atEnd()) {
				OverlayAdapter overlayAdapter = (OverlayAdapter)forwardIterator.nextElement();
				if (overlayAdapter.isHit(x, y, 0)) {
					sequence.add(overlayAdapter);
				}
			}
			return sequence;
		}
		
		/// <summary>
		/// Presents the viewport. On a COM error it logs the HRESULT, except for D3DRMERR_BADVALUE.
		/// For the two listed codes it rebuilds the viewport and retries once; an error from that
		/// retry propagates. Other errors are swallowed after logging.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private void flipViewport(bool flipToCache) {
			try {
				this.dxContext.viewportFlip(this.viewport, flipToCache);
			}
			catch (COMException __exception) {
				COMException ex = __exception;
				COMException cex = ex;
				int errorCode = cex.ErrorCode;
				if ((errorCode & 65535) != (DirectXConstants.D3DRMERR_BADVALUE & 65535)) {
					// Logs the full code in hex and its low 16 bits in decimal.
					ApplicationContext.log("Render failed - HRESULT = 0x" + java.lang.Integer.toHexString(errorCode) + "[" + java.lang.Integer.toString(errorCode & 65535) + "]\n");
				}
				if ((errorCode & 65535) == (DirectXConstants.DDERR_WRONGMODE & 65535) || (errorCode & 65535) == 2156) {
					this.releaseOffscreenResources();
					this.checkViewport();
					this.dxContext.viewportFlip(this.viewport, flipToCache);
				}
			}
		}
		/// <summary>
		/// Width comes from the line with the most characters; height is one line's height times
		/// the line count. Example: "ab\ncdef\ng" measures "cdef" and triples its height.
		/// StringTokenizer skips empty tokens, so blank lines are not counted, and text with no
		/// tokens is measured whole. It returns (0,0) when offscreen rendering is off.
		/// </summary>
		private com.ms.wfc.ui.Point getMultilineTextSize(string text) {
			if (!this.allowOffScreenRender) {
				return new com.ms.wfc.ui.Point();
			}
			this.startOffscreenRendering();
			string longestLine = "";
			int lineCount = 0;
			com.ms.wfc.ui.Point size = new com.ms.wfc.ui.Point();
			StringTokenizer stringTokenizer = new StringTokenizer(text, "\n");
			if (!stringTokenizer.hasMoreTokens()) {
				size = this.offscreenGraphics.getTextSize(text);
			} else {
				while (stringTokenizer.hasMoreTokens()) {
					string textLine = stringTokenizer.nextToken();
					if (com.ms.vjsharp.lang.StringImpl.length(textLine) > com.ms.vjsharp.lang.StringImpl.length(longestLine)) {
						longestLine = textLine;
					}
					lineCount++;
				}
				size = this.offscreenGraphics.getTextSize(longestLine);
				size.y *= lineCount;
			}
			this.stopOffscreenRendering();
			return size;
		}

		/// <summary>
		/// Same measurement as getMultilineTextSize, but with a temporary Graphics using the given
		/// font. The height is then scaled by verticalScale with 0.5 added before conversion.
		/// Example: a height of 30 at scale 1.25 gives 37.5 + 0.5 = 38.
		/// </summary>
		private com.ms.wfc.ui.Point getMultilineTextSizeLocal(Font font, string text, double verticalScale) {
			com.ms.wfc.ui.Graphics graphics = this.createGraphics();
			graphics.setFont(font);
			string longestLine = "";
			int lineCount = 0;
			com.ms.wfc.ui.Point result = new com.ms.wfc.ui.Point();
			StringTokenizer stringTokenizer = new StringTokenizer(text, "\n");
			if (!stringTokenizer.hasMoreTokens()) {
				result = graphics.getTextSize(text);
			} else {
				while (stringTokenizer.hasMoreTokens()) {
					string textLine = stringTokenizer.nextToken();
					if (com.ms.vjsharp.lang.StringImpl.length(textLine) > com.ms.vjsharp.lang.StringImpl.length(longestLine)) {
						longestLine = textLine;
					}
					lineCount++;
				}
				result = graphics.getTextSize(longestLine);
				result.y *= lineCount;
			}
			graphics.dispose();
			result.y = com.ms.vjsharp.util.Utilities.doubleToInt(verticalScale * result.y + 0.5);
			return result;
		}
		
		/// <summary>
		/// Caches pens in resourceMap by PenDefinition, so a color, style and width that map to an
		/// equal key reuse one Pen instead of creating another.
		/// </summary>
		private Pen getPen(Color color, int style, int width) {
			PenDefinition definition = new PenDefinition(this, color, style, width);
			Pen pen = (Pen)this.resourceMap.get(definition);
			if (pen == null) {
				pen = new Pen(color, style, width);
				this.resourceMap.add(definition, pen);
			}
			return pen;
		}
		
		/// <summary>
		/// Offers the message to each initialized controller in order and stops at the first one
		/// that returns true. An exception is logged, and the result is then false, since the loop
		/// only continues while nothing has handled the message.
		/// </summary>
		private bool handleControllerMessages(Message message) {
			bool messageHandled = false;
			try {
				ForwardIterator forwardIterator = this.initializedControllers.start();
				while (forwardIterator.hasMoreElements() && !messageHandled) {
					IControllerExtension controllerExtension = (IControllerExtension)forwardIterator.nextElement();
					messageHandled = controllerExtension.handleMessage(this, message);
				}
			}
			catch (System.Exception __exception) {
				java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__exception);
				java.lang.Throwable t = ex;
				ApplicationContext.logException(t);
			}
			return messageHandled;
		}
		
		/// <summary>
		/// Scales the viewport plane about its centre, or about newCenter when given. Example: u
		/// -2..2 and v -1..1 at factor 0.5 become u -1..1 and v -0.5..0.5. The zoom is ignored
		/// unless both spans stay between ZOOM_MIN_LIMIT and ZOOM_MAX_LIMIT. In perspective,
		/// zooming out (factor 1 or more) also needs half the smaller span divided by cameraSetback
		/// to stay below 1.
		/// </summary>
		private void implementZoom(double zoomScaleFactor, PointUV newCenter) {
			try {
				if (this.viewport == 0) {
					return;
				}
				double[] uMin = new double[1];
				double[] uMax = new double[1];
				double[] vMin = new double[1];
				double[] vMax = new double[1];
				this.dxContext.getViewportPlane(this.viewport, ref uMin[0], ref uMax[0], ref vMin[0], ref vMax[0]);
				double centerU = java.lang.Math.abs(uMax[0] - uMin[0]) / 2.0 + uMin[0];
				double centerV = java.lang.Math.abs(vMax[0] - vMin[0]) / 2.0 + vMin[0];
				double left = uMin[0] - centerU;
				double right = uMax[0] - centerU;
				double bottom = vMin[0] - centerV;
				double top = vMax[0] - centerV;
				left *= zoomScaleFactor;
				right *= zoomScaleFactor;
				top *= zoomScaleFactor;
				bottom *= zoomScaleFactor;
				if (newCenter != null) {
					centerU = newCenter.u;
					centerV = newCenter.v;
				}
				left += centerU;
				right += centerU;
				top += centerV;
				bottom += centerV;
				if (right - left > ZOOM_MIN_LIMIT && top - bottom > ZOOM_MIN_LIMIT && right - left < ZOOM_MAX_LIMIT && top - bottom < ZOOM_MAX_LIMIT && (!this.usePerspective || zoomScaleFactor < 1.0 || (this.usePerspective && java.lang.Math.min(right - left, top - bottom) * 0.5 / (double)this.cameraSetback < 1.0))) {
					// Clearing zoomExtents stops checkViewport from reapplying an older zoom over
					// this one.
					this.zoomExtents = null;
					this.dxContext.setViewportPlane(this.viewport, left, right, bottom, top);
					this.calculateScaleFactor();
					this.forceUpdate = true;
					this.cachedSet.invalidate();
					this.invalidate();
					this.onViewChanged(Event.EMPTY);
				}
			}
			catch (System.Exception __exception) {
				System.Exception ex = __exception;
				System.Exception ex2;
				ex2 = __exception;
				GeometryCanvas.handleException(ex2);
			}
		}
		
		/// <summary>
		/// Zooms about the plane point under the cursor, so that point stays under the cursor.
		/// Example: plane u 0..10, screen 0..100 wide, cursor x 25 gives pointU 2.5. At factor 0.5,
		/// newUMin = (0-2.5)*0.5+2.5 = 1.25 and newUMax = 6.25, and 2.5 is still 25% across. The
		/// limits match the other overload.
		/// </summary>
		private void implementZoom(double zoomScaleFactor, int currentX, int currentY) {
			try {
				if (this.viewport == 0) {
					return;
				}
				double[] uMinOut = new double[1];
				double[] uMaxOut = new double[1];
				double[] vMinOut = new double[1];
				double[] vMaxOut = new double[1];
				this.dxContext.getViewportPlane(this.viewport, ref uMinOut[0], ref uMaxOut[0], ref vMinOut[0], ref vMaxOut[0]);
				double uMin = uMinOut[0];
				double uMax = uMaxOut[0];
				double vMin = vMinOut[0];
				double vMax = vMaxOut[0];
				double pointU = (double)(currentX - this.screenExtents.lower.u) / this.screenExtents.getWidth() * (uMax - uMin) + uMin;
				// V is measured from vMax downward, because screen y grows downward while plane v
				// grows upward.
				double pointV = vMax - (double)(currentY - this.screenExtents.lower.v) / this.screenExtents.getHeight() * (vMax - vMin);
				double newUMin = (uMin - pointU) * zoomScaleFactor + pointU;
				double newUMax = zoomScaleFactor * (uMax - uMin) + newUMin;
				double newVMin = (vMin - pointV) * zoomScaleFactor + pointV;
				double newVMax = zoomScaleFactor * (vMax - vMin) + newVMin;
				if (newUMax - newUMin > ZOOM_MIN_LIMIT && newVMax - newVMin > ZOOM_MIN_LIMIT && newUMax - newUMin < ZOOM_MAX_LIMIT && newVMax - newVMin < ZOOM_MAX_LIMIT && (!this.usePerspective || zoomScaleFactor < 1.0 || (this.usePerspective && java.lang.Math.min(newUMax - newUMin, newVMax - newVMin) * 0.5 / (double)this.cameraSetback < 1.0))) {
					this.zoomExtents = null;
					this.dxContext.setViewportPlane(this.viewport, newUMin, newUMax, newVMin, newVMax);
					this.calculateScaleFactor();
					this.forceUpdate = true;
					this.cachedSet.invalidate();
					this.invalidate();
					this.onViewChanged(Event.EMPTY);
				}
			}
			catch (System.Exception __exception) {
				System.Exception ex = __exception;
				System.Exception ex2;
				ex2 = __exception;
				GeometryCanvas.handleException(ex2);
			}
		}
		
		/// <summary>
		/// Builds the light groups only once. Group 1 has an ambient light and one directional
		/// light, group 2 an ambient and two, and group 3 an ambient and three. Each Array entry i
		/// of the custom groups then replaces the group at index i; entries that are not Arrays
		/// leave the defaults in place.
		/// </summary>
		private void initializeLightGroups() {
			if (this.lightGroups != null) {
				return;
			}
			this.lightGroups = new Array();
			Array group1Lights = new Array();
			group1Lights.pushBack(LightDescription.newAmbientLightDescription(GROUP1_AMBIENT_COLOR));
			group1Lights.pushBack(LightDescription.newDirectionalLightDescription(GROUP1_LIGHT1_DIFFUSE_COLOR, GROUP1_LIGHT1_SPECULAR_COLOR, GROUP1_LIGHT1_DIRECTION, true));

			Array group2Lights = new Array();
			group2Lights.pushBack(LightDescription.newAmbientLightDescription(GROUP2_AMBIENT_COLOR));
			group2Lights.pushBack(LightDescription.newDirectionalLightDescription(GROUP2_LIGHT1_DIFFUSE_COLOR, GROUP2_LIGHT1_SPECULAR_COLOR, GROUP2_LIGHT1_DIRECTION, true));
			group2Lights.pushBack(LightDescription.newDirectionalLightDescription(GROUP2_LIGHT2_DIFFUSE_COLOR, GROUP2_LIGHT2_SPECULAR_COLOR, GROUP2_LIGHT2_DIRECTION, true));
			Array group3Lights = new Array();

			group3Lights.pushBack(LightDescription.newAmbientLightDescription(GROUP1_AMBIENT_COLOR));
			group3Lights.pushBack(LightDescription.newDirectionalLightDescription(GROUP3_LIGHT1_DIFFUSE_COLOR, GROUP3_LIGHT1_SPECULAR_COLOR, GROUP3_LIGHT1_DIRECTION, true));
			group3Lights.pushBack(LightDescription.newDirectionalLightDescription(GROUP3_LIGHT2_DIFFUSE_COLOR, GROUP3_LIGHT2_SPECULAR_COLOR, GROUP3_LIGHT2_DIRECTION, true));
			group3Lights.pushBack(LightDescription.newDirectionalLightDescription(GROUP3_LIGHT3_DIFFUSE_COLOR, GROUP3_LIGHT3_SPECULAR_COLOR, GROUP3_LIGHT3_DIRECTION, true));

			this.lightGroups.pushBack(group1Lights);
			this.lightGroups.pushBack(group2Lights);
			this.lightGroups.pushBack(group3Lights);
			Array customLightGroups = this.getCustomLightGroups();
			if (customLightGroups != null) {
				for (int i = 0; i < customLightGroups.size(); i++) {
					object obj = customLightGroups.at(i);
					if (obj is Array) {
						this.lightGroups.put(i, obj);
					}
				}
			}
		}
		
		/// <summary>
		/// Presents the whole client area, converted to screen coordinates.
		/// </summary>
		private void offscreenToForeground() {
			this.offscreenToForeground(this.rectToScreen(this.getClientRect()));
		}
		/// <summary>
		/// Does nothing once the low-color error has been shown. A failed present drops the
		/// viewport and invalidates the control, so the repaint recreates it through checkViewport.
		/// </summary>
		private void offscreenToForeground(com.ms.wfc.ui.Rectangle clipRectangle) {
			if (!this.hasShownLowColorError) {
				this.checkViewport();
				try {
					this.dxContext.viewportPresent(this.viewport, clipRectangle.x, clipRectangle.y, clipRectangle.getRight(), clipRectangle.getBottom());
				}
				catch (System.Exception __exception) {
					System.Exception ex = __exception;
					System.Exception ex2;
					ex2 = __exception;
					this.releaseOffscreenResources();
					this.invalidate();
					return;
				}
			}
		}
		
		/// <summary>
		/// Invalidating cachedSet makes the next render redraw the cached set as the control
		/// becomes active.
		/// </summary>
		private void onActivate(object sender, Event event_) {
			this.active = true;
			this.cachedSet.invalidate();
			this.focus();
		}
		
		private void deactivate() {
			this.active = false;
		}

		private void onIdle(object sender, Event event_) {
			this.discardDirectXHandles();
		}
		
		/// <summary>
		/// Saves the plane and scene transform before releasing the viewport, so checkViewport can
		/// restore the view. A failure while saving is ignored; the finally block still removes the
		/// lights, releases the handle and zeroes viewport. It does nothing when there is no
		/// viewport.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private void releaseOffscreenResources() {
			if (this.viewport != 0) {
				try {
					double[] uMin = new double[1];
					double[] uMax = new double[1];
					double[] vMin = new double[1];
					double[] vMax = new double[1];
					this.dxContext.getViewportPlane(this.viewport, ref uMin[0], ref uMax[0], ref vMin[0], ref vMax[0]);
					this.frontClippingPlane = new ExtentUV(uMin[0], vMin[0], uMax[0], vMax[0]);
					this.lastSceneTransform = this.getSceneTransform();
				}
				catch (System.Exception __exception) {
					java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__exception);
				}
				finally {
					this.dxContext.viewportRemoveAllLights(this.viewport);
					this.dxContext.releaseHandle(this.viewport);
					this.viewport = 0;
				}
			}
		}
		
		/// <summary>
		/// Renders into the viewport. When frameAdapter is given, only that frame is rendered.
		/// Otherwise the background, cached and overlay sets are redrawn when an update is forced
		/// or a set is invalid; else the viewport is just flipped. The volatile set is drawn last
		/// in both cases, and forceUpdate is cleared only if the whole pass completes.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private void renderOffscreenSurface(FrameAdapter frameAdapter, com.renvonix.utils.IBusyBodyContextObject busyBodyContextObj, bool isDisplayViewport, bool clearViewport) {
			try {
				if (this.getHandleCreated() && !this.hasShownLowColorError) {
					this.checkViewport();
					if (this.viewport == 0) {
						return;
					}
					if (frameAdapter != null) {
						this.flipViewport(false);
						frameAdapter.remedialRender(this.forceUpdate, this.remedialEnabled, this.renderOffscreenLines, busyBodyContextObj);
						this.renderSet(frameAdapter, false, false);
						if (!isDisplayViewport) {
							this.flipViewport(true);
							this.cachedSet.validate();
						}
					} else {
						bool redrawSets;
						// redrawSets is false only when no update is forced and both the
						// background and cached sets are valid.
						if (!this.forceUpdate && !this.backgroundSet.isInvalid() && !this.cachedSet.isInvalid()) {
							redrawSets = false;
						} else {
							redrawSets = true;
						}
						if (redrawSets) {
							this.onscreenOverlays.clear();
							if (clearViewport) {
								this.dxContext.clearViewport(this.viewport);
							}
							if (this.wantRemedial) {
								try {
									if (this.allowOffScreenRender) {
										this.startOffscreenRendering();
										this.backgroundSet.remedialRender(this.forceUpdate, this.remedialEnabled, this.renderOffscreenLines);
										this.stopOffscreenRendering();
									}
								}
								catch (com.ms.wfc.core.WFCException __exception) {
									com.ms.wfc.core.WFCException ex = __exception;
									com.ms.wfc.core.WFCException ex2;
									ex2 = __exception;
									ApplicationContext.logException(ex2);
									// A WFCException can leave offscreen brackets open, so
									// stopOffscreenRendering is called while offscreenLevel is
									// above zero to close them.
									while (this.offscreenLevel > 0) {
										this.stopOffscreenRendering();
									}
								}
							}
							this.renderSet(this.backgroundSet, false, true);
							// An EngineeringBrowser at the top level chooses whether the cached
							// set's remedial pass runs before its render or after it. Otherwise
							// the render comes first. This applies only when clearViewport is
							// true.
							bool cacheSetRemediallyFirst = false;
							if (clearViewport) {
								com.ms.wfc.ui.Control topLevelControl = this.getTopLevelControl();
								if (topLevelControl is EngineeringBrowser) {
									cacheSetRemediallyFirst = ((EngineeringBrowser)topLevelControl).renderCacheSetRemediallyFirst();
								}
							}
							if (clearViewport && !cacheSetRemediallyFirst) {
								this.renderSet(this.cachedSet, false, false);
							}
							if (this.wantRemedial) {
								if (clearViewport) {
									try {
										if (this.allowOffScreenRender) {
											this.startOffscreenRendering();
											this.cachedSet.remedialRender(this.forceUpdate, this.remedialEnabled, this.renderOffscreenLines, busyBodyContextObj);
											this.stopOffscreenRendering();
										}
									}
									catch (com.ms.wfc.core.WFCException __exception) {
										com.ms.wfc.core.WFCException ex3 = __exception;
										com.ms.wfc.core.WFCException ex4;
										ex4 = __exception;
										ApplicationContext.logException(ex4);
										while (this.offscreenLevel > 0) {
											this.stopOffscreenRendering();
										}
									}
								}
							}
							if (clearViewport) {
								if (cacheSetRemediallyFirst) {
									this.renderSet(this.cachedSet, false, false);
								}
							}
							this.renderSet(this.overlaySet, false, false);
							// For a non-display viewport the result is flipped with flipToCache
							// true. cachedSet is marked valid only after a cleared, full redraw.
							if (!isDisplayViewport) {
								this.flipViewport(true);
								if (clearViewport) {
									this.cachedSet.validate();
								}
							}
						} else if (!isDisplayViewport) {
							this.flipViewport(false);
						}
					}
					// Volatile content goes in offscreen order: volatile set, then figure, image,
					// volatile and text overlays, then the indicator.
					if (this.wantRemedial && this.wantVolatileSet) {
						try {
							if (this.allowOffScreenRender) {
								this.startOffscreenRendering();
								this.volatileSet.remedialRender(this.forceUpdate, this.remedialEnabled, this.renderOffscreenLines);
								Applying.forEach(this.figureOverlays, OverlayAdapter.RENDER_FUNCTION);
								Applying.forEach(this.imageOverlays, OverlayAdapter.RENDER_FUNCTION);
								Applying.forEach(this.volatileOverlays, OverlayAdapter.RENDER_FUNCTION);
								Applying.forEach(this.textOverlays, OverlayAdapter.RENDER_FUNCTION);
								if (this.showIndicator) {
									this.drawIndicatorImage();
								}
								this.stopOffscreenRendering();
							}
						}
						catch (com.ms.wfc.core.WFCException __exception) {
							com.ms.wfc.core.WFCException ex5 = __exception;
							com.ms.wfc.core.WFCException ex6;
							ex6 = __exception;
							ApplicationContext.logException(ex6);
							while (this.offscreenLevel > 0) {
								this.stopOffscreenRendering();
							}
						}
					}
					if (this.wantVolatileSet) {
						this.renderSet(this.volatileSet, true, true);
					}
					this.forceUpdate = false;
				}
			}
			catch (System.Exception __exception) {
				System.Exception ex7 = __exception;
				System.Exception ex8;
				ex8 = __exception;
				// Failures are reported through handleException only until a display error has
				// been shown; after that they are swallowed.
				if (!hasShownDisplayError) {
					GeometryCanvas.handleException(ex8);
					return;
				}
			}
		}

		/// <summary>
		/// Writes the inverse-transformed point into element 0 of each output array, so each array
		/// needs at least one element, and copies the values as floats into the returned vector.
		/// With no viewport the new vector is returned as created. Failures are wrapped in
		/// DirectXException and passed to handleException.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private D3dVector screenToWorld(double fourDVectorX, double fourDVectorY, double fourDVectorZ, double fourDVectorW, double[] threeDOutX, double[] threeDOutY, double[] threeDOutZ) {
			D3dVector d3dVector = new D3dVector();
			try {
				if (this.viewport != 0) {
					this.dxContext.inverseViewportTransform(this.viewport, fourDVectorX, fourDVectorY, fourDVectorZ, fourDVectorW, ref threeDOutX[0], ref threeDOutY[0], ref threeDOutZ[0]);
					d3dVector.x = (float)threeDOutX[0];
					d3dVector.y = (float)threeDOutY[0];
					d3dVector.z = (float)threeDOutZ[0];
				}
			}
			catch (System.Exception __exception) {
				System.Exception ex = __exception;
				System.Exception ex2;
				ex2 = __exception;
				GeometryCanvas.handleException(new DirectXException(ex2));
			}
			return d3dVector;
		}
		
		/// <summary>
		/// Reference counted: only the outermost call creates the graphics and its DC handle, and
		/// nested calls just raise foregroundLevel.
		/// </summary>
		private void startForegroundRendering() {
			if (this.getHandleCreated()) {
				int previousLevel;
				this.foregroundLevel = (previousLevel = this.foregroundLevel) + 1;
				if (previousLevel == 0) {
					this.foregroundGraphics = this.createGraphics();
					this.foregroundDC = this.foregroundGraphics.getHandle();
				}
			}
		}
		
		/// <summary>
		/// Disposes the graphics and clears the DC only when the count returns to zero, so each
		/// start needs exactly one stop.
		/// </summary>
		private void stopForegroundRendering() {
			if (--this.foregroundLevel == 0) {
				this.foregroundGraphics.dispose();
				this.foregroundGraphics = null;
				this.foregroundDC = 0;
			}
		}
	}
}
