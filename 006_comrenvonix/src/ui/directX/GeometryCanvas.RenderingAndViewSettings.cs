/*
 * Drives rendering and view settings for the canvas. render and its resumeRender wrappers fill an
 * offscreen surface through dxContext and copy it to the screen. The camera, zoom, perspective,
 * lighting and shading setters push values to the DirectX viewport, and several of them then
 * invalidate cachedSet, set forceUpdate and raise onViewChanged so the next paint redraws. A
 * viewport handle of zero means no viewport exists, and several setters then only record the
 * value. Many members are Synchronized and lock on the canvas instance. Paired calls must balance:
 * mesh refinement suspend and resume, suspendRender and resumeRender, and the add-in device lock
 * and release.
 */
namespace com.renvonix.ui.directX
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using com.renvonix.executive.locale;
    using com.renvonix.geometry;
    using com.renvonix.utils;
    using com.ms.wfc.core;
    using com.ms.wfc.ui;
    using IUnknown = com.ms.com.IUnknown;

    /// <summary>
    /// Represents a 3D window that displays a visual element.
    /// </summary>
    public sealed partial class GeometryCanvas : TraceableUserControl, IDirectXConstants, ILocalizableControl
    {
        /// <summary>
        /// Displays a Print Preview dialog of the component, not including printing overlays.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void printPreview3D(bool useWhiteBackground)
        {
            // Builds a raster print panel that fills a modal dialog, and disposes the form as soon
            // as showDialog returns. Because the method is synchronized, other threads calling
            // synchronized canvas members wait until the dialog is closed.
            Panel panel = new RasterPrintPanel(this, useWhiteBackground);
            panel.setBackColor(Color.WHITE);
            panel.setDock(ControlDock.FILL);
            Form form = new PlacedDialog();
            form.setText(LString.getLocalizedString("Print_Preview"));
            form.setShowInTaskbar(false);
            form.setNewControls(new Control[] { panel });
            form.showDialog();
            form.dispose();
        }

        /// <summary>
        /// The sponsor methods that follow only forward to one of four selectors (visual, figure
        /// overlay, image overlay, text overlay). removeFrameSponsor acts on the visual selector.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void registerVisualSponsor(FactorySponsor sponsor)
        {
            visualSelector.registerSponsor(sponsor);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void registerFigureOverlaySponsor(FactorySponsor sponsor)
        {
            figureOverlaySelector.registerSponsor(sponsor);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void registerImageOverlaySponsor(FactorySponsor sponsor)
        {
            imageOverlaySelector.registerSponsor(sponsor);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void registerTextOverlaySponsor(FactorySponsor sponsor)
        {
            textOverlaySelector.registerSponsor(sponsor);
        }

        /// <summary>
        /// Remove the named sponsor.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void removeFigureOverlaySponsor(FactorySponsor sponsor)
        {
            figureOverlaySelector.removeSponsor(sponsor);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void removeFrameSponsor(FactorySponsor sponsor)
        {
            visualSelector.removeSponsor(sponsor);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void removeOverlayImage(string identifier)
        {
            GeometryCanvas outer = this;

            // An unknown identifier removes nothing and causes no repaint. When an image was
            // present, the area under its rectangle goes through offscreenToForeground to wipe it
            // from the screen, and the remaining overlay images are then drawn again on top.
            OverlayImage overlayImage = (OverlayImage)overlayImageMap.remove(identifier);
            if (overlayImage != null)
            {
                outer.offscreenToForeground(rectToScreen(overlayImage.getRectangle()));
                outer.drawOverlayImages();
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void removeTextOverlaySponsor(FactorySponsor sponsor)
        {
            textOverlaySelector.removeSponsor(sponsor);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void removeVolatileOverlayAdapter(OverlayAdapter adapter)
        {
            volatileOverlays.remove(adapter);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void render()
        {
            // Renders with no frame adapter, no busy-body context and a cleared viewport.
            render(null, null, true);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void render(FrameAdapter frameAdapter, IBusyBodyContextObject busyBodyContextObj, bool clearViewport)
        {
            GeometryCanvas outer = this;

            // While an error dialog is up, rendering is skipped entirely and nothing is copied to
            // the screen.
            if (isShowingErrorDialog) { /*Halt rendering.*/ }
            else if (onOverrideRenderHandler != null || onOverride3DRenderHandler != null)
            {
                if (onOverride3DRenderHandler != null)
                    onOverride3DRenderHandler.invoke(this, null);
                if (onOverrideRenderHandler != null && allowOffScreenRender)
                {
                    outer.startOffscreenRendering();
                    onOverrideRenderHandler.invoke(this, new PaintEvent(offscreenGraphics, getClientRect()));
                    outer.stopOffscreenRendering();
                }
                outer.offscreenToForeground();
            }
            else
            {
                long startMeterTime = meter ? java.lang.System.currentTimeMillis() : 0;
                // The surface is rendered first. The post handlers and the copy to the screen run
                // only if a viewport exists afterwards, so they draw on top of the finished 3D
                // image, and with a zero viewport the screen is left untouched.
                outer.renderOffscreenSurface(frameAdapter, busyBodyContextObj, false, clearViewport);
                if (viewport != 0)
                {
                    if (onPost3DRenderHandler != null)
                        onPost3DRenderHandler.invoke(this, null);
                    if (onPostRenderHandler != null && allowOffScreenRender)
                    {
                        outer.startOffscreenRendering();
                        onPostRenderHandler.invoke(this, new PaintEvent(offscreenGraphics, getClientRect()));
                        outer.stopOffscreenRendering();
                    }
                    outer.offscreenToForeground();
                }
            }
        }

        public void renderSet(FrameAdapter frameSet, bool renderHidden, bool preserveDepthBuffer)
        {
            GeometryCanvas outer = this;
            // Renders one adapter's frame into the viewport and marks the adapter valid only after
            // a render call returns without throwing.
            try
            {
                dxContext.render(viewport, frameSet.getFrame(), renderHidden, preserveDepthBuffer);
                frameSet.validate();
            }
            catch (COMException ex)
            {
                // HRESULTs are compared on their low 16 bits only. A bad-value error is not
                // logged. Every other failure is logged with the full code in hex and the low word
                // in decimal.
                if ((ex.ErrorCode & 0xFFFF) != (com.ms.directX.DirectXConstants.D3DRMERR_BADVALUE & 0xFFFF))
                    ApplicationContext.log("Render failed - HRESULT = 0x" + java.lang.Integer.toHexString(ex.ErrorCode) + "[" + java.lang.Integer.toString(ex.ErrorCode & 0xFFFF) + "]\n");

                // On a wrong-mode error, the offscreen resources are released and checkViewport is
                // called before one more render attempt. That retry sits outside the try, so a
                // second failure propagates to the caller. All other errors end here after
                // logging, leaving the adapter unvalidated.
                if ((ex.ErrorCode & 0xFFFF) == (com.ms.directX.DirectXConstants.DDERR_WRONGMODE & 0xFFFF))
                {
                    outer.releaseOffscreenResources();
                    outer.checkViewport();

                    dxContext.render(viewport, frameSet.getFrame(), renderHidden, preserveDepthBuffer);
                    frameSet.validate();
                }
            }
        }

        /// <summary>
        /// Resume mesh refinements.
        /// </summary>
        /// <seealso cref="suspendMeshRefinements()">
        /// </seealso>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void resumeMeshRefinements()
        {
            // suspendMeshRefining counts nested suspends, and refining is turned back on only when
            // the count falls to zero or below. The clamp keeps an extra resume from driving the
            // count negative, so the next suspend still starts from zero and calls dxContext.
            // Example: two suspends give 2; the first resume gives 1 and does nothing; the second
            // gives 0 and resumes.
            suspendMeshRefining--;
            if (suspendMeshRefining <= 0)
            {
                suspendMeshRefining = 0;

                // The default status entry is saved before a progress message replaces it. Its
                // text, or an empty string when there was none, is written back after the repaint,
                // and the earlier cursor is restored the same way.
                StatusText statusText = (StatusText)statusTextMap.get(DEFAULT_STATUS_TEXT_ID);
                setStatusText(LString.getLocalizedString("DLG_TopologyFrameBuilder_758"));

                Cursor oldCursor = getCursor();
                setCursor(Cursor.WAIT);

                // A failure goes to handleException and the method carries on, so the repaint and
                // the restoring of status text and cursor still happen.
                try
                {
                    dxContext.suspendMeshRefinements(false);
                }
                catch (Exception exception)
                {
                    handleException(exception);
                }

                // invalidate followed by update makes the repaint happen now, while the wait
                // cursor is showing.
                invalidate();
                update();

                setStatusText(statusText == null ? "" : statusText.text);
                setCursor(oldCursor);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void resumeRender()
        {
            // The resumeRender overloads fill in defaults (clear viewport true, no busy-body
            // context, no frame adapter) and all end in the four-argument form.
            resumeRender(true);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void resumeRender(bool clearViewport)
        {
            resumeRender(clearViewport, null);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void resumeRender(bool clearViewport, IBusyBodyContextObject busyBodyContextObj)
        {
            resumeRender(null, clearViewport, busyBodyContextObj);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void resumeRender(FrameAdapter frameAdapter, bool clearViewport, IBusyBodyContextObject busyBodyContextObj)
        {
            // The render runs whatever ownerDraw currently is. ownerDraw is switched back on only
            // afterwards, undoing suspendRender.
            render(frameAdapter, busyBodyContextObj, clearViewport);
            ownerDraw = true;
        }

        public void rotateScene(AxisXYZ axis, double theta)
        {
            try
            {
                // Rotates the camera by theta about the line through axis.origin along
                // axis.direction. The cached set is invalidated, forceUpdate set and onViewChanged
                // raised even with no viewport, and exceptions go to handleException.
                if (viewport != 0)
                    dxContext.rotateCamera(viewport, axis.origin.x, axis.origin.y, axis.origin.z, axis.direction.x, axis.direction.y, axis.direction.z, theta);

                cachedSet.invalidate();
                forceUpdate = true;
                onViewChanged(Event.EMPTY);
            }
            catch (Exception throwable)
            {
                handleException(throwable);
            }
        }

        public PointXYZ pointToWorld(int currentX, int currentY)
        {
            GeometryCanvas outer = this;

            PointXYZ pointXYZ;
            // With no viewport the pixel cannot be mapped, so the origin is returned.
            if (viewport == 0)
                pointXYZ = PointXYZ.ORIGIN_XYZ;

            else
            {
                // Single-element arrays hold the values written back by viewportTransform and
                // screenToWorld.
                double[] screenX = new double[1];
                double[] screenY = new double[1];
                double[] screenZ = new double[1];
                double[] differential = new double[1];

                double[] worldX = new double[1];
                double[] worldY = new double[1];
                double[] worldZ = new double[1];

                // The world origin is transformed only to read the fourth output, differential.
                // The pixel coordinates are multiplied by it and passed on with depth 0 and a
                // fourth component of 1. Example: with differential 2, pixel (100, 50) reaches
                // screenToWorld as (200, 100, 0, 1).
                dxContext.viewportTransform(viewport, 0, 0, 0, ref screenX[0], ref screenY[0], ref screenZ[0], ref differential[0]);

                screenX[0] = currentX * differential[0];
                screenY[0] = currentY * differential[0];
                screenZ[0] = 0;
                differential[0] = 1;

                outer.screenToWorld(screenX[0], screenY[0], screenZ[0], differential[0], worldX, worldY, worldZ);

                // The inverse of the scene transform maps the world point back into the scene's
                // own space before it is returned.
                TransformXYZ sceneInverse = getSceneTransform().invert();
                pointXYZ = sceneInverse.transform(new PointXYZ(worldX[0], worldY[0], worldZ[0]));
            }
            return pointXYZ;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setActiveCanvas(bool active)
        {
            GeometryCanvas outer = this;

            // The flag is stored even before the window handle exists. The invalidation or release
            // runs only once the handle has been created.
            this.active = active;
            if (this.getHandleCreated())
            {
                // Activating invalidates the cached set and the control and raises onViewChanged
                // so a fresh render occurs. Deactivating frees the offscreen resources instead.
                if (active)
                {
                    //force a render event to take place
                    cachedSet.invalidate();
                    this.invalidate();
                    onViewChanged(Event.EMPTY);
                }
                else
                    outer.releaseOffscreenResources();
            }
        }

        public void setActiveLightGroup(int targetGroup, bool triggerUpdateOnChange)
        {
            // An index at or beyond lightGroups.size() is ignored. The viewport lights are cleared
            // and rebuilt with setLights only when triggerUpdateOnChange is set and the group
            // actually changed.
            int oldGroup = activeLightGroup;
            if (targetGroup < lightGroups.size())
            {
                activeLightGroup = targetGroup;
                if (triggerUpdateOnChange && activeLightGroup != oldGroup)
                {
                    dxContext.viewportRemoveAllLights(viewport);
                    setLights();
                }
            }
        }

        /// <summary>
        /// Sets the display mesh resolution to its global minimum.
        /// This will not cause the canvas to re-render itself.
        /// </summary>
        public bool setMinimumRefinementLevel()
        {
            // Returns false without calling dxContext when there is no viewport; otherwise it
            // returns dxContext's result.
            bool result = false;
            if (viewport != 0)
                result = dxContext.setMinimumRefinementLevel(viewport);

            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setCameraSetback(double cameraSetback)
        {
            GeometryCanvas outer = this;

            // As in render, nothing changes while an error dialog is showing.
            if (isShowingErrorDialog) { /*Halt rendering.*/ }
            else if (this.cameraSetback != -cameraSetback)
            {
                try
                {
                    outer.checkViewport(); // make certain it is in a valid state
                    // The setback is made positive. For orthographic views it is raised to at
                    // least the visible span and then to at least 1; in perspective the floor is
                    // 0. Example: orthographic with span 0.4 and a request of -0.2 gives 0.4, then
                    // 1.
                    cameraSetback = java.lang.Math.max(java.lang.Math.abs(cameraSetback), !usePerspective ? getVisibleSpan() : 0);

                    // A camera setback below one makes the scene zoom to an enormous size.
                    if (!usePerspective && cameraSetback < 1)
                        cameraSetback = 1;

                    this.cameraSetback = cameraSetback;
                    if (viewport != 0)
                    {
                        // The span is read before setFront changes it. In perspective, the ratio
                        // of new span to old is applied as a zoom; for example, a span going from
                        // 10 to 20 gives implementZoom(2).
                        double existingSpan = getVisibleSpan();

                        dxContext.setFront(viewport, cameraSetback);

                        if (usePerspective)
                            outer.implementZoom(getVisibleSpan() / existingSpan, null);
                    }
                    // The scale factor is recalculated and onViewChanged raised even without a
                    // viewport, and any exception goes to handleException.
                    outer.calculateScaleFactor();
                    onViewChanged(Event.EMPTY);
                }
                catch (Exception throwable)
                {
                    handleException(throwable);
                }
            }
        }

        public void setConstrainSceneToView(bool constrainSceneToView)
        {
            constrainToScene = constrainSceneToView;
        }

        /// <summary>
        /// Sets a fixed number of mesh segments per circle.
        /// </summary>
        public void setManualRefinementSetting(int segmentsPerCircle)
        {
            // The count is always kept in the field. dxContext receives it, with
            // inheritContextSegmentsPerCircle, only when a viewport exists.
            this.segmentsPerCircle = segmentsPerCircle;
            if (viewport != 0)
                dxContext.setManualRefinementLevel(viewport, segmentsPerCircle, inheritContextSegmentsPerCircle);
        }

        public void setPopupMenu(PopupMenu popupMenu)
        {
            this.popupMenu = popupMenu;
        }

        /// <summary>
        /// Sets the current cursor as a standard cursor and renders descriptive text in a window on the cursor.
        /// </summary>
        /// <param name="cursorHintText">
        /// The text to display.
        /// </param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setCursorText(string cursorHintText)
        {
            setCursorText(null, cursorHintText);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setFullScreen(bool fullScreen)
        {
            this.fullScreen = fullScreen;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setIndicatorImage(Image indicatorImage)
        {
            this.indicatorImage = indicatorImage;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setPerspective(bool usePerspective)
        {
            GeometryCanvas outer = this;

            // The field is always updated, but the viewport changes only when its current
            // perspective differs, so a repeated call does no rescaling.
            this.usePerspective = usePerspective;
            if (viewport != 0)
            {
                try
                {
                    if (usePerspective != dxContext.getViewportPerspective(viewport))
                    {
                        dxContext.setViewportPerspective(viewport, usePerspective);

                        // Switching to orthographic multiplies all four plane bounds by 3, and
                        // switching to perspective divides them by 3, so toggling there and back
                        // restores the bounds. Example: u from -1 to 1 becomes -3 to 3 when
                        // perspective is turned off.
                        double scalar = !usePerspective ? 3 : 1 / 3.0d;

                        double[] u1 = new double[1];
                        double[] u2 = new double[1];
                        double[] v1 = new double[1];
                        double[] v2 = new double[1];

                        dxContext.getViewportPlane(viewport, ref u1[0], ref u2[0], ref v1[0], ref v2[0]);

                        dxContext.setViewportPlane(viewport, u1[0] * scalar, u2[0] * scalar, v1[0] * scalar, v2[0] * scalar);

                        outer.calculateScaleFactor();
                        forceUpdate = true;
                        cachedSet.invalidate();
                        this.invalidate();

                        onViewChanged(Event.EMPTY);
                    }
                }
                catch (Exception throwable)
                {
                    handleException(throwable);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setReduceDetails(bool reduceDetails)
        {
            // This setter and the next two only forward to the viewport and keep no copy, so a
            // call made with no viewport has no effect.
            if (viewport != 0)
                dxContext.viewportSetReduceDetails(viewport, reduceDetails);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setHideTopologyEdges(bool hideEdges)
        {
            if (viewport != 0)
                dxContext.viewportSetHideTopologyEdges(viewport, hideEdges);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setNoReflectivity(bool noReflectivity)
        {
            if (viewport != 0)
                dxContext.viewportSetNoReflectivity(viewport, noReflectivity);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setSceneBackground(int topColor, int bottomColor)
        {
            // The colours are kept in fields even without a viewport, unlike the three setters
            // above.
            topBackgroundColor = topColor;
            bottomBackgroundColor = bottomColor;
            if (viewport != 0)
                dxContext.setViewportBackground(viewport, topBackgroundColor, bottomBackgroundColor);
        }

        /// <summary>
        /// Sets a new set of extents to the root model space using this component.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setSceneExtents(ExtentXYZ sceneExtents)
        {
            this.sceneExtents = sceneExtents;

            // A zero pan runs panViewport again with the new extents in place.
            panViewport(0, 0);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TransformXYZ getCameraTransform()
        {
            // The camera transform arrives as twelve doubles in the order m00, m01, m02, m10
            // through m32: the three rows of the 3x3 part followed by the translation row.
            // setSceneTransform sends the same layout.
            double[] transformData = (double[])dxContext.getCameraTransform(viewport);
            return new TransformXYZ(transformData[0], transformData[1], transformData[2], transformData[3], transformData[4], transformData[5], transformData[6], transformData[7], transformData[8], transformData[9], transformData[10], transformData[11]);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setSceneTransform(TransformXYZ transform)
        {
            try
            {
                // if viewport is void, we can't set camera transform, so we record it
                if (viewport == 0)
                {
                    // With no viewport the transform is kept in lastSceneTransform instead. In
                    // both cases the cached set is invalidated and onViewChanged raised, and
                    // exceptions here are only logged, not passed to handleException.
                    lastSceneTransform = transform;
                }
                else
                {
                    Array camData = new double[] { transform.m00, transform.m01, transform.m02, transform.m10, transform.m11, transform.m12, transform.m20, transform.m21, transform.m22, transform.m30, transform.m31, transform.m32 };
                    dxContext.setCameraTransform(viewport, ref camData);
                    Array.Clear(camData, 0, camData.Length);
                }
                cachedSet.invalidate();
                forceUpdate = true;
                onViewChanged(Event.EMPTY);
            }
            catch (Exception throwable)
            {
                com.renvonix.utils.ApplicationContext.logException(throwable);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setSchemeColors(ColorScheme colorScheme)
        {
            // Only the hint colour is taken from the scheme; the one-argument setStatusText uses
            // it as the foreground.
            hintColor = colorScheme.getColor(ColorScheme.HINT_COLOR_INDEX);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setShowCursorText(bool showCursorText)
        {
            this.showCursorText = showCursorText;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setShowIndicator(bool showIndicator)
        {
            this.showIndicator = showIndicator;
        }

        public void setShowStatusText(bool showStatusText)
        {
            // Targets the default status entry id.
            setShowStatusText(DEFAULT_STATUS_TEXT_ID, showStatusText);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setShowStatusText(string identifier, bool showStatusText)
        {
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setFlatShading(bool useFlat)
        {
            useFlatShading = useFlat;

            // The flag is always stored. The viewport gets quality 1 for flat shading and 2
            // otherwise.
            if (viewport != 0) dxContext.setViewportQuality(viewport, useFlat ? 1 : 2);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setViewportMode(int shadeMode)
        {
            this.shadeMode = shadeMode;
            if (viewport != 0)
                dxContext.setViewportMode(viewport, shadeMode);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setOverlayImage(string identifier, Image image, Point location)
        {
            // The replacement takes over the visibility of the image it replaces, so a new
            // identifier starts hidden. The whole control is invalidated rather than one
            // rectangle.
            OverlayImage overlayImage = new OverlayImage(image, location);
            OverlayImage existingOverlayImage = (OverlayImage)overlayImageMap.remove(identifier);
            overlayImage.setVisible(existingOverlayImage != null && existingOverlayImage.getVisible());
            overlayImageMap.put(identifier, overlayImage);
            invalidate();
        }

        public void setStatusText(string statusText)
        {
            // Uses the default entry with fixed layout values and hintColor, so the colour follows
            // the most recent setSchemeColors call.
            setStatusText(DEFAULT_STATUS_TEXT_ID, 0, -15, -1, hintColor, -1, statusText);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setStatusText(string identifier, int xOffset, int width, int yOffset, int foregroundColor, int backgroundColor, string text)
        {
            GeometryCanvas outer = this;

            // A new entry inherits the old entry's visibility, so the first entry for an
            // identifier starts hidden. The screen is touched only when the entry is visible and
            // not Equal to the old one. In that case its rectangle, computed from the control
            // size, goes through offscreenToForeground, and the status text is drawn again.
            StatusText newStatus = new StatusText(xOffset, width, yOffset, foregroundColor, backgroundColor, text);
            StatusText oldStatus = (StatusText)statusTextMap.get(identifier);
            newStatus.setVisible(oldStatus != null && oldStatus.getVisible());
            statusTextMap.put(identifier, newStatus);
            if (newStatus.getVisible() && !newStatus.Equals(oldStatus))
            {
                Rectangle rect = newStatus.getRectangle(getWidth(), getHeight());
                outer.offscreenToForeground(rectToScreen(rect));
                outer.drawStatusText();
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setWantRemedial(bool flag)
        {
            wantRemedial = flag;
        }

        public void setWantVolatileSet(bool wantVolatileSet)
        {
            this.wantVolatileSet = wantVolatileSet;
        }

        public void setRenderOffscreenLines(bool renderOffscreenLines)
        {
            this.renderOffscreenLines = renderOffscreenLines;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setViewportExtents(ExtentUV extents)
        {
            GeometryCanvas outer = this;

            // Without a viewport the extents are only remembered. With one, extents equal to the
            // current ones are ignored. Otherwise the plane is set with values narrowed to float,
            // the scale is recalculated, the caches are invalidated and onViewChanged is raised.
            if (viewport == 0)
                zoomExtents = extents;

            else
            {
                if (!extents.Equals(zoomExtents))
                {
                    zoomExtents = extents;
                    dxContext.setViewportPlane(viewport, (float)extents.lower.u, (float)extents.upper.u, (float)extents.lower.v, (float)extents.upper.v);
                    outer.calculateScaleFactor();
                    forceUpdate = true;
                    cachedSet.invalidate();
                    this.invalidate();

                    onViewChanged(Event.EMPTY);
                }
            }
        }

        /// <summary>
        /// This method toggles the visibility of the view triad.
        /// </summary>
        /// <param name="bNewShow"></param>
        /// <returns>true if the show/hide changed</returns>
        public bool showViewTriad(bool bNewShow)
        {
            // Returns true only when the requested state differs from the current one. The field
            // is updated either way, and dxContext is called only on a change and when it is not
            // null, even if viewport is zero.
            bool bResult = false;
            bResult = (bNewShow != showTriad);
            showTriad = bNewShow;
            if (bResult && null != dxContext)
                dxContext.showViewTriad(viewport, showTriad);
            return bResult;
        }

        /// <summary>
        /// Suspends mesh refinements.
        /// </summary>
        /// <seealso cref="resumeMeshRefinements()">
        /// </seealso>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void suspendMeshRefinements()
        {
            // Only the outermost suspend reaches dxContext; later ones just raise the count, and
            // each needs a matching resumeMeshRefinements. If the dxContext call fails, the
            // exception goes to handleException and the count is still raised.
            if (suspendMeshRefining == 0)
            {
                try
                {
                    dxContext.suspendMeshRefinements(true);
                }
                catch (Exception exception)
                {
                    handleException(exception);
                }
            }

            suspendMeshRefining++;
        }

        public void suspendRender()
        {
            // Only clears ownerDraw; resumeRender sets it again after rendering.
            ownerDraw = false;
        }

        /// <summary>
        /// Ensures that the transform between world and camera space is the identity matrix. That is to say, M' = [ [I] | [0] ].
        /// </summary>
        public void SetWorldTransformToIdentity()
        {
            try
            {
                if (viewport != 0)
                {
                    // Twelve values in the layout used by setSceneTransform: an identity 3x3 part
                    // and a zero translation. Without a viewport nothing happens, and any
                    // exception is swallowed.
                    Array transformData = new double[] { 1, 0, 0, 0, 1, 0, 0, 0, 1, 0, 0, 0 };
                    dxContext.setWorldTransform(viewport, ref transformData);
                    Array.Clear(transformData, 0, transformData.Length);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Locks the DirectX device for use by add-ins. When bClearViewPort is set, the
        /// world transform is first reset to identity and the viewport is cleared.
        /// </summary>
        /// <param name="bClearViewPort"></param>
        /// <returns>the locked device, or null if it could not be obtained</returns>
        public IUnknown GetDXDeviceForAddOns(bool bClearViewPort)
        {
            GeometryCanvas outer = this;
            try
            {
                // When clearing is requested and a viewport exists, the world transform is reset
                // and the viewport cleared before the device is locked. Any failure yields null,
                // so callers must check the result. A non-null device is handed back through
                // ReleaseDXDeviceForAddOns.
                if (bClearViewPort && viewport != 0)
                {
                    SetWorldTransformToIdentity();
                    dxContext.clearViewport(viewport);
                }
                return outer.lockDXDevice();
            }
            catch (Exception stdEx)
            {
            }
            return null;
        }

        /// <summary>
        /// Resets the world transform to identity and unlocks the DirectX device taken by an add-in.
        ///</summary>
        public void ReleaseDXDeviceForAddOns()
        {
            GeometryCanvas outer = this;
            try
            {
                // Errors from either step are swallowed here, and unlockDXDevice also swallows its
                // own.
                SetWorldTransformToIdentity();
                outer.unlockDXDevice();
            }
            catch (Exception)
            {
            }
        }

        private IUnknown lockDXDevice()
        {
            try
            {
                // Returns the display lock from dxContext cast to IUnknown, or null if the call or
                // the cast throws.
                return (IUnknown)dxContext.lockDisplay();
            }
            catch (Exception stdEx)
            {
            }
            return null;
        }

        private void unlockDXDevice()
        {
            try
            {
                dxContext.unlockDisplay();
            }
            catch (Exception)
            {
            }
        }

        /// <remarks>
        /// Resets the visual's transform to identity; the owner's transform is not tracked.
        /// </remarks>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void updateVisualPlacement(FrameAdapter visual, FrameAdapter owner)
        {
            try
            {
                // A failure to reset the transform is passed to handleException.
                visual.setTransform(TransformXYZ.IDENTITY_TRANSFORM);
            }
            catch (Exception throwable)
            {
                handleException(throwable);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void zoom(ExtentUV extents)
        {
            GeometryCanvas outer = this;

            if (viewport == 0)
            {
                // With no viewport the extents are only stored in zoomExtents, as in
                // setViewportExtents.
                zoomExtents = extents;
            }
            else
            {
                double requestedWidth = extents.getWidth();
                double requestedHeight = extents.getHeight();

                // fit the extents into the canvas
                ExtentUV planeExtents = getFrontPlaneExtents();
                double viewportWidth = planeExtents.getWidth();
                double viewportHeight = planeExtents.getHeight();

                // scale requested extents by the bounding box of the viewport.
                double zoomScaleFactor = (Math.Abs(requestedWidth / requestedHeight) < Math.Abs(viewportWidth / viewportHeight)) ? requestedHeight / viewportHeight : requestedWidth / viewportWidth;

                outer.implementZoom(zoomScaleFactor, extents.getCenter());
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void zoom(double zoomScaleFactor)
        {
            GeometryCanvas outer = this;
            // Passes null as the zoom centre; the three-argument overload zooms about a pixel
            // position instead.
            outer.implementZoom(zoomScaleFactor, null);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void zoom(double zoomScaleFactor, int currentX, int currentY)
        {
            GeometryCanvas outer = this;
            outer.implementZoom(zoomScaleFactor, currentX, currentY);
        }
    }
}
