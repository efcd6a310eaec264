/*
 * Hosts a drawing view of model geometry as a user control, with its drawing handed to a dxContext
 * object and an offscreen surface. Every public constructor ends in one private constructor. That
 * constructor builds fresh collections, optionally swaps some of them for a sibling canvas's
 * shared instances, sizes the control and starts a 5-second idle timer. Requests to delete or
 * disconnect handles are queued in synchronized sets and passed to dxContext in one batch, once at
 * least 50 are waiting or when the canvas is disposed. Image, line and figure helpers map model or
 * screen coordinates onto rectangles and draw them. dispose undoes the setup in a fixed order.
 */
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.ms.wfc.app;
using com.ms.com;
using com.fenvovio.jgl;
using java.util;
using com.renvonix.utils;
using com.renvonix.executive.locale;
using System.Runtime.CompilerServices;

namespace com.renvonix.ui.directX
{
    public sealed partial class GeometryCanvas : TraceableUserControl, IDirectXConstants, ILocalizableControl
    {
        /// <summary>
        /// The null argument binds to the (sibling, bool) overload, so this canvas has no sibling
        /// and also stores false as its software flag.
        /// </summary>
        public GeometryCanvas()
            : this(null, false)
        {
        }

        /// <summary>
        /// Chains through the four-argument public overload, so the software flag is stored, using
        /// defaultSegmentsPerCircle as the segment count.
        /// </summary>
        public GeometryCanvas(bool forceSoftwareRasterizer, bool inheritContextSegmentsPerCircle)
            : this(forceSoftwareRasterizer, defaultSegmentsPerCircle, inheritContextSegmentsPerCircle)
        {
        }

        /// <summary>
        /// Chains through the four-argument public overload with context inheritance off, so the
        /// software flag is stored here as well.
        /// </summary>
        public GeometryCanvas(bool forceSoftwareRasterizer, int targetSegmentsPerCircle)
            : this(forceSoftwareRasterizer, targetSegmentsPerCircle, false)
        {
        }

        /// <summary>
        /// The software-rasterizer fields are set only after the private constructor has run. This
        /// overload stores them, as do the sibling overloads that take the flag.
        /// </summary>
        public GeometryCanvas(bool forceSoftwareRasterizer, int targetSegmentsPerCircle, bool inheritContextSegmentsPerCircle)
            : this(null, forceSoftwareRasterizer, targetSegmentsPerCircle, inheritContextSegmentsPerCircle)
        {
            // These assignments run after the private constructor has finished, so setupMetering
            // and initializeLightGroups have already run before the flag is stored.
            this.forceSoftwareRasterizer = forceSoftwareRasterizer;
            usingSoftware = forceSoftwareRasterizer;
        }

        /// <summary>
        /// Passes false for the software flag and does not assign it, and the private constructor
        /// does not assign it either, so forceSoftwareRasterizer and usingSoftware are left as they
        /// were.
        /// </summary>
        public GeometryCanvas(GeometryCanvas sibling, int targetSegmentsPerCircle)
            : this(sibling, false, targetSegmentsPerCircle, false)
        {
        }

        /// <summary>
        /// Shares the sibling's selectors with the default segment count; like the overload above,
        /// it does not assign the software fields.
        /// </summary>
        public GeometryCanvas(GeometryCanvas sibling)
            : this(sibling, false, defaultSegmentsPerCircle, false)
        {
        }

        /// <summary>
        /// With a null sibling this is the overload the parameterless constructor uses;
        /// attachToSibling then does nothing.
        /// </summary>
        public GeometryCanvas(GeometryCanvas sibling, bool forceSoftwareRasterizer)
            : this(sibling, forceSoftwareRasterizer, defaultSegmentsPerCircle, false)
        {
            this.forceSoftwareRasterizer = forceSoftwareRasterizer;
            usingSoftware = forceSoftwareRasterizer;
        }

        /// <summary>
        /// Same as the overload above but with a chosen segment count; context segment inheritance
        /// stays off.
        /// </summary>
        public GeometryCanvas(GeometryCanvas sibling, bool forceSoftwareRasterizer, int targetSegmentsPerCircle)
            : this(sibling, forceSoftwareRasterizer, targetSegmentsPerCircle, false)
        {
            this.forceSoftwareRasterizer = forceSoftwareRasterizer;
            usingSoftware = forceSoftwareRasterizer;
        }

        /// <summary>
        /// Each field is given its own value first; attachToSibling runs later and replaces some of
        /// these instances with the sibling's, so this order must be kept.
        /// </summary>
        private GeometryCanvas(GeometryCanvas sibling, bool forceSoftwareRasterizer, int targetSegmentsPerCircle, bool targetInheritContextSegmentsPerCircle)
        {
            AMBIENT_COLOR = -14671840;
            alerter = new Alerter();
            discardedDirectXHandles = new com.fenvovio.jgl.SList();
            visualSelector = new AdapterSelector();
            textOverlaySelector = new AdapterSelector();
            figureOverlaySelector = new AdapterSelector();
            imageOverlaySelector = new AdapterSelector();
            resourceMap = new com.fenvovio.jgl.HashMap();
            antiAliasFonts = true;
            initializedControllers = new com.fenvovio.jgl.Array();
            textOverlays = new com.fenvovio.jgl.HashSet(true);
            figureOverlays = new com.fenvovio.jgl.HashSet(true);
            imageOverlays = new com.fenvovio.jgl.HashSet(true);
            volatileOverlays = new com.fenvovio.jgl.HashSet(true);
            onscreenOverlays = new com.fenvovio.jgl.HashSet(true);
            backgroundImageColor = com.ms.wfc.ui.Color.WHITE;
            idleEmulator = new com.ms.wfc.app.Timer();
            // The handler is kept in a field so that dispose can remove this same delegate from
            // the timer before stopping it.
            idleHandler = new EventHandler(onIdle);
            ownerDraw = true;
            // This default is replaced by targetSegmentsPerCircle only after setupMetering has run
            // further down.
            segmentsPerCircle = defaultSegmentsPerCircle;
            inheritContextSegmentsPerCircle = false;
            printScale = 1d;
            printing = false;
            activeLightGroup = 0;
            lastSceneTransform = com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
            screenExtents = com.renvonix.geometry.ExtentUV.EMPTY_UV;
            cameraSetback = DEFAULT_CAMERA_SETBACK;
            // The scale is the reciprocal of the setback, so a setback of 4 would give 0.25.
            scaleFactor = 1d / cameraSetback;
            pixelsPerInch = new com.ms.wfc.ui.Point();
            logicalToPhysicalDisplayScaleFactor = com.renvonix.geometry.PointUV.ORIGIN_UV;
            mmPerPixel = 1d;
            wantRemedial = true;
            wantVolatileSet = true;
            renderOffscreenLines = true;
            bottomBackgroundColor = PRINT3D_BACKGROUND_COLOR;
            statusTextMap = new com.fenvovio.jgl.HashMap();
            overlayImageMap = new com.fenvovio.jgl.HashMap();
            // Assigned in the constructor like the other fields above, so each instance holds its
            // own value.
            PRINTING_SEGMENT_FACTOR = 600;
            times = new long[5];
            deferedDeleteHandles = new com.fenvovio.jgl.HashSet();
            deferedDisconnectAllChildrenHandles = new com.fenvovio.jgl.HashSet();
            deferedDisconnectAllVisualsHandles = new com.fenvovio.jgl.HashSet();
            deferedDisconnectParentHandles = new com.fenvovio.jgl.HashSet();
            deferedDisconnectVisualHandlePairs = new com.fenvovio.jgl.HashSet();
            this.aggregate = new LocalizableControlAggregate(this);
            // Stored before attachToSibling, which does not touch this field.
            this.inheritContextSegmentsPerCircle = targetInheritContextSegmentsPerCircle;
            // Must follow the fresh allocations above, because it overwrites four selectors and
            // the text and image overlay sets with the sibling's own objects.
            this.attachToSibling(sibling);
            // The control starts out as large as the primary monitor.
            setSize(SystemInformation.getPrimaryMonitorSize());
            setStyle(128, true);
            setStyle(Y_UNIT, true);
            // The interval is in milliseconds, so onIdle runs about every 5 seconds until dispose
            // stops and disposes the timer.
            idleEmulator.setInterval(5000);
            idleEmulator.addOnTimer(idleHandler);
            idleEmulator.start();
            setupMetering();
            // The requested segment count replaces the default here, after setupMetering and
            // before the light groups are set up.
            segmentsPerCircle = targetSegmentsPerCircle;
            initializeLightGroups();
        }

        public int getAttributes()
        {
            return 2;
        }

        public System.String getControlID()
        {
            // The control ID is held by the localizable aggregate, not by the canvas itself.
            return aggregate.getControlID();
        }

        public void setBackgroundPainter(PaintEventHandler handler)
        {
            return;
        }

        public void setControlID(System.String controlID)
        {
            aggregate.setControlID(controlID);
        }

        /// <summary>
        /// A null sibling leaves the canvas's own collections in place. figureOverlays,
        /// volatileOverlays and onscreenOverlays are never shared, even when a sibling is given.
        /// </summary>
        private void attachToSibling(GeometryCanvas sibling)
        {
            if (sibling != null)
            {
                // A non-null sibling makes dispose skip the handle release and the selector
                // clearing, because the sibling still uses the shared selectors.
                this.sibling = sibling;
                visualSelector = sibling.visualSelector;
                textOverlaySelector = sibling.textOverlaySelector;
                figureOverlaySelector = sibling.figureOverlaySelector;
                imageOverlaySelector = sibling.imageOverlaySelector;
                textOverlays = sibling.textOverlays;
                imageOverlays = sibling.imageOverlays;
            }
        }

        /// <summary>
        /// Static, so a controller class added here applies to the shared controllerClasses
        /// collection rather than to one canvas.
        /// </summary>
        public static void addController(java.lang.Class controllerExtensionClass)
        {
            controllerClasses.add(controllerExtensionClass);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void addDeferedDelete(int handle)
        {
            // Handles of zero or less are ignored. The method is synchronized, so callers can
            // queue handles while another call drains the set.
            if (handle > 0)
            {
                this.deferedDeleteHandles.add(new java.lang.Integer(handle));
            }
        }

        /// <summary>
        /// Copies the set into an array in enumeration order, and clears it while still holding the
        /// lock, so no handle added between copy and clear can be lost.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private int[] getDeferedDeleteHandles(bool clear)
        {
            int[] handles = new int[deferedDeleteHandles.size()];
            Enumeration handlesEnum = deferedDeleteHandles.elements();
            int i = 0;

            while (handlesEnum.hasMoreElements())
            {
                handles[i] = ((java.lang.Integer)handlesEnum.nextElement()).intValue();
                ++i;
            }

            if (clear)
            {
                deferedDeleteHandles.clear();
            }
            return handles;
        }

        /// <summary>
        /// Queues a handle whose children are all to be disconnected; only positive handles are
        /// kept, as with deletes.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void addDeferedDisconnectAllChildren(int handle)
        {
            if (handle > 0)
            {
                this.deferedDisconnectAllChildrenHandles.add(new java.lang.Integer(handle));
            }
        }

        /// <summary>
        /// Same snapshot-then-clear pattern as getDeferedDeleteHandles, for the
        /// disconnect-all-children queue.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private int[] getDeferedDisconnectAllChildrenHandles(bool clear)
        {
            int[] handles = new int[deferedDisconnectAllChildrenHandles.size()];
            Enumeration handlesEnum = deferedDisconnectAllChildrenHandles.elements();
            int i = 0;

            while (handlesEnum.hasMoreElements())
            {
                handles[i] = ((java.lang.Integer)handlesEnum.nextElement()).intValue();
                ++i;
            }

            if (clear)
            {
                deferedDisconnectAllChildrenHandles.clear();
            }
            return handles;
        }

        /// <summary>
        /// Queues a handle whose visuals are all to be disconnected; zero or negative handles are
        /// dropped.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void addDeferedDisconnectAllVisuals(int handle)
        {
            if (handle > 0)
            {
                this.deferedDisconnectAllVisualsHandles.add(new java.lang.Integer(handle));
            }
        }

        /// <summary>
        /// Same snapshot-then-clear pattern, for the disconnect-all-visuals queue.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private int[] getDeferedDisconnectAllVisualsHandles(bool clear)
        {
            int[] handles = new int[deferedDisconnectAllVisualsHandles.size()];
            Enumeration handlesEnum = deferedDisconnectAllVisualsHandles.elements();
            int i = 0;

            while (handlesEnum.hasMoreElements())
            {
                handles[i] = ((java.lang.Integer)handlesEnum.nextElement()).intValue();
                ++i;
            }

            if (clear)
            {
                deferedDisconnectAllVisualsHandles.clear();
            }
            return handles;
        }

        /// <summary>
        /// Queues a child handle to be cut from its parent; zero or negative handles are dropped.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void addDeferedDisconnectParent(int childHandle)
        {
            if (childHandle > 0)
            {
                this.deferedDisconnectParentHandles.add(new java.lang.Integer(childHandle));
            }
        }

        /// <summary>
        /// Same snapshot-then-clear pattern, for the disconnect-parent queue.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private int[] getdeferedDisconnectParentHandles(bool clear)
        {
            int[] handles = new int[deferedDisconnectParentHandles.size()];
            Enumeration handlesEnum = deferedDisconnectParentHandles.elements();
            int i = 0;

            while (handlesEnum.hasMoreElements())
            {
                handles[i] = ((java.lang.Integer)handlesEnum.nextElement()).intValue();
                ++i;
            }

            if (clear)
            {
                deferedDisconnectParentHandles.clear();
            }
            return handles;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void addDeferedDisconnectVisual(int ownerHandle, int visualHandle)
        {
            // Both handles must be positive. They are stored together as one pair so the owner and
            // visual stay matched until the flush.
            if (ownerHandle > 0 && visualHandle > 0)
            {
                this.deferedDisconnectVisualHandlePairs.add(new Pair(new java.lang.Integer(ownerHandle), new java.lang.Integer(visualHandle)));
            }
        }

        /// <summary>
        /// Reads only the owner half of each pair and does not clear the set. It must be called
        /// before getdeferedDisconnectVisualHandles(true), which clears it.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private int[] getdeferedDisconnectVisualOwnerHandles()
        {
            int[] handles = new int[deferedDisconnectVisualHandlePairs.size()];
            Enumeration handlesEnum = deferedDisconnectVisualHandlePairs.elements();
            int i = 0;

            while (handlesEnum.hasMoreElements())
            {
                Pair pair = (Pair)handlesEnum.nextElement();
                handles[i] = ((java.lang.Integer)pair.first).intValue();
                ++i;
            }

            return handles;
        }

        /// <summary>
        /// Reads the visual half of each pair in the same enumeration order as the owner read, then
        /// optionally clears, so index i of both arrays names one pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private int[] getdeferedDisconnectVisualHandles(bool clear)
        {
            int[] handles = new int[deferedDisconnectVisualHandlePairs.size()];
            Enumeration handlesEnum = deferedDisconnectVisualHandlePairs.elements();
            int i = 0;

            while (handlesEnum.hasMoreElements())
            {
                Pair pair = (Pair)handlesEnum.nextElement();
                handles[i] = ((java.lang.Integer)pair.second).intValue();
                ++i;
            }

            if (clear)
            {
                deferedDisconnectVisualHandlePairs.clear();
            }
            return handles;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private int getDeferedHandlesCount()
        {
            // The total across all five queues, with each owner and visual pair counting once.
            return deferedDeleteHandles.size() + deferedDisconnectAllChildrenHandles.size() + deferedDisconnectAllVisualsHandles.size() + deferedDisconnectParentHandles.size() + deferedDisconnectVisualHandlePairs.size();
        }

        public void executeDeferedComCalls()
        {
            // Public callers go through the threshold check, so small queues wait for later calls.
            executeDeferedComCalls(true);
        }

        /// <summary>
        /// With checkNumHandles true, the method returns while fewer than 50 requests are queued:
        /// 49 waits and 50 flushes. dispose passes false to flush any number, including none.
        /// </summary>
        private void executeDeferedComCalls(bool checkNumHandles)
        {
            int n = 0;
            if (checkNumHandles)
            {
                n = getDeferedHandlesCount();
            }
            if (checkNumHandles && n < 50)
            {
                return;
            }
            // Every getter here empties its queue. The owner array is read before the clearing
            // visual read so that both arrays line up pair by pair.
            System.Array deleteHandles = getDeferedDeleteHandles(true);
            System.Array disconnectAllChildrenHandles = getDeferedDisconnectAllChildrenHandles(true);
            System.Array disconnectAllVisualsHandles = getDeferedDisconnectAllVisualsHandles(true);
            System.Array disconnectParentHandles = getdeferedDisconnectParentHandles(true);
            System.Array disconnectVisualOwnerHandles = getdeferedDisconnectVisualOwnerHandles();
            System.Array disconnectVisualHandles = getdeferedDisconnectVisualHandles(true);
            // The queues are already empty at this point. If dxContext is null, the handles taken
            // out are dropped and not passed anywhere.
            if (dxContext != null)
            {
                // All six arrays go to dxContext in one call, as System.Array references passed by
                // ref.
                dxContext.pruneAndDeleteVisuals(ref deleteHandles, ref disconnectAllChildrenHandles, ref disconnectAllVisualsHandles, ref disconnectParentHandles, ref disconnectVisualOwnerHandles, ref disconnectVisualHandles);
            }
        }

        public static com.ms.wfc.ui.Color getColor(com.ms.wfc.ui.Color color)
        {
            // While the static printOverrideColor is set, every color routed through here comes
            // back black; createFigureBitmap sends its pen color through this.
            return !printOverrideColor ? color : com.ms.wfc.ui.Color.BLACK;
        }

        public static void handleException(ComFailException exception)
        {
            // Wraps the COM failure in a DirectXException so that all display errors take the same
            // path.
            handleException(new DirectXException(exception));
        }

        public static void handleException(System.Exception exception)
        {
            handleException(new DirectXException(exception));
        }

        public static void handleException(DirectXException exception)
        {
            // The first exception handled shows a warning, logs it and sets both static fields.
            // After that the flag is true, so later calls return without showing or logging
            // anything.
            if (!hasShownDisplayError)
            {
                if ((lastHandledException == null) || lastHandledException.Equals(exception))
                {
                    // The value name is joined to its section name by a backslash and passed to
                    // WarningPage.show with the message and a localized title.
                    System.String registryKey = "Display Options" + '\\' + "Alert on Display Errors";
                    WarningPage.show(exception.getMessage(), LString.getLocalizedString("DLG_DISPLAY_ERROR"), registryKey);
                    ApplicationContext.logException(exception);
                    hasShownDisplayError = true;
                    lastHandledException = exception;
                }
            }
        }

        public FactorySponsor addFrameSponsorForClass(java.lang.Class sponsorClass)
        {
            // The sponsor is bound to this canvas and is registered before it is returned, so the
            // caller gets one that is already active.
            FactorySponsor sponsor = new GeometryCanvas.FrameAdapterSponsor(this, sponsorClass);
            registerVisualSponsor(sponsor);
            return sponsor;
        }

        public void addOnOverrideRender(PaintEventHandler value)
        {
            // Combines the new handler with any added before, so every added handler is held in
            // this one delegate field.
            onOverrideRenderHandler = (PaintEventHandler)com.ms.lang.Delegate.combine(onOverrideRenderHandler, value);
            return;
        }

        public void addOnOverride3DRender(PaintEventHandler value)
        {
            // Same combining pattern, for the 3D override render handlers.
            onOverride3DRenderHandler = (PaintEventHandler)com.ms.lang.Delegate.combine(onOverride3DRenderHandler, value);
            return;
        }

        public void addOnPostRender(PaintEventHandler value)
        {
            // Same combining pattern, for handlers run after rendering.
            onPostRenderHandler = (PaintEventHandler)com.ms.lang.Delegate.combine(onPostRenderHandler, value);
            return;
        }

        public void addOnPost3DRender(PaintEventHandler value)
        {
            // Same combining pattern, for handlers run after 3D rendering.
            onPost3DRenderHandler = (PaintEventHandler)com.ms.lang.Delegate.combine(onPost3DRenderHandler, value);
            return;
        }

        public void addExtentsProvider(EventHandler value)
        {
            // Extents providers are combined in the same way into one EventHandler field.
            extentsProviderHandler = (EventHandler)com.ms.lang.Delegate.combine(extentsProviderHandler, value);
            return;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void addOnscreenFigureOverlay(FigureOverlayAdapter adapter)
        {
            // Figure and image overlays both go into the single onscreenOverlays set, which is
            // never shared with a sibling.
            onscreenOverlays.add(adapter);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void addOnscreenImageOverlay(ImageOverlayAdapter adapter)
        {
            onscreenOverlays.add(adapter);
        }

        public void addOnViewChanged(EventHandler value)
        {
            // View-change listeners are combined into one delegate field.
            viewChangedHandler = (EventHandler)com.ms.lang.Delegate.combine(viewChangedHandler, value);
            return;
        }

        public void addOnResolutionChanged(EventHandler handler)
        {
            // Resolution-change listeners are combined into one delegate field.
            resolutionChangedHandler = (EventHandler)com.ms.lang.Delegate.combine(resolutionChangedHandler, handler);
            return;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void addVolatileOverlayAdapter(OverlayAdapter adapter)
        {
            // volatileOverlays belongs to this canvas alone, even when a sibling is attached.
            volatileOverlays.add(adapter);
        }

        public void allowAntiAliasedFonts(bool allow)
        {
            // Only stores the preference in antiAliasFonts.
            antiAliasFonts = allow;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void bltImage(com.ms.wfc.ui.Image image, com.renvonix.geometry.TransformXYZ visualTransform)
        {
            // Passes false, so outside printing the image is drawn at its own pixel size.
            bltImage(image, visualTransform, false);
        }

        /// <summary>
        /// Draws the image where the transform places its pixels in the model (a pixel one unit
        /// wide), on the screen box of its four corners. adjustForResolution: the image is made at
        /// screen resolution and is stretched to the print's pixels while printing.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void bltImage(com.ms.wfc.ui.Image image, com.renvonix.geometry.TransformXYZ visualTransform, bool adjustForResolution)
        {
            // Each model unit maps to one image pixel, so the image covers (0,0) to (width,height)
            // before the transform is applied.
            com.ms.wfc.ui.Point size = image.getSize();
            int left = int.MaxValue, top = int.MaxValue, right = int.MinValue, bottom = int.MinValue;
            for (int corner = 0; corner < 4; corner++)
            {
                // The bits of corner pick the four corners: 0 gives (0,0), 1 gives (w,0), 2 gives
                // (0,h) and 3 gives (w,h). For a 100x50 image, corner 3 is (100,50).
                com.ms.wfc.ui.Point p = worldToScreen(visualTransform.transform(new com.renvonix.geometry.PointXYZ((corner & 1) * size.x, (corner >> 1) * size.y, 0)));
                left = System.Math.Min(left, p.x);
                top = System.Math.Min(top, p.y);
                right = System.Math.Max(right, p.x);
                bottom = System.Math.Max(bottom, p.y);
            }
            // Outside printing, and without adjustForResolution, only the top-left of the screen
            // box is kept. A 100x50 image whose box came out as 180x90 is still drawn at 100x50.
            if (!adjustForResolution && !isPrinting())
            {
                right = left + size.x;
                bottom = top + size.y;
            }
            // Width and height are the span of the screen box, taken from its minimum and maximum
            // corners.
            bltImage(image, new com.ms.wfc.ui.Rectangle(left, top, right - left, bottom - top));
        }

        /// <summary>Draws the image at its own size with its top left corner at the screen point.</summary>
        public void bltImage(com.ms.wfc.ui.Image image, com.ms.wfc.ui.Point position)
        {
            bltImage(image, position, 1.0);
        }

        public void bltImage(com.ms.wfc.ui.Image image, com.ms.wfc.ui.Point position, double scale)
        {
            com.ms.wfc.ui.Point size = image.getSize();
            // The size is truncated by the int cast, so a 101x51 image at scale 0.5 is drawn at
            // 50x25.
            bltImage(image, new com.ms.wfc.ui.Rectangle(position.x, position.y, (int)(size.x * scale), (int)(size.y * scale)));
        }

        /// <summary>Draws the image stretched over the screen rectangle on the offscreen surface.</summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void bltImage(com.ms.wfc.ui.Image image, com.ms.wfc.ui.Rectangle rectangle)
        {
            // When offscreen rendering is not allowed, the call draws nothing and reports nothing.
            if (!allowOffScreenRender)
                return;
            // The draw is bracketed by start and stop so offscreenGraphics is only used between
            // them; the final true lets the image stretch over the rectangle.
            startOffscreenRendering();
            offscreenGraphics.drawImage(image, rectangle, true);
            stopOffscreenRendering();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void forceUpdateRender()
        {
            // Sets the force flag, drops the cached set and invalidates the control, so the next
            // paint redraws everything.
            forceUpdate = true;
            cachedSet.invalidate();
            this.invalidate();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public com.ms.wfc.ui.Point[] clipLineToClientBounds(com.ms.wfc.ui.Point start, com.ms.wfc.ui.Point end)
        {
            // Works on copies, so the caller's Point objects are never changed.
            com.ms.wfc.ui.Point[] clippedLine = new com.ms.wfc.ui.Point[] { new com.ms.wfc.ui.Point(start), new com.ms.wfc.ui.Point(end) };

            // Clipping is done only for screen drawing. While printExtents is set or a 3D image is
            // printed, an unclipped copy is returned.
            if ((printExtents == null) && !print3DImage)
            {
                Rectangle clientBounds = getClientRect();
                // The client rectangle is grown by one pixel on each side, so points on the edge
                // count as inside.
                clientBounds.inflate(1, 1);
                bool startInBounds = clientBounds.contains(clippedLine[0]);
                bool stopInBounds = clientBounds.contains(clippedLine[1]);
                // When both ends are inside, the copies are returned unchanged.
                if (!startInBounds || !stopInBounds)
                {
                    com.renvonix.geometry.PointUV uvStart = new com.renvonix.geometry.PointUV(clippedLine[0].x, clippedLine[0].y);
                    com.renvonix.geometry.PointUV uvStop = new com.renvonix.geometry.PointUV(clippedLine[1].x, clippedLine[1].y);
                    com.renvonix.geometry.LineUV line = new com.renvonix.geometry.LineUV(uvStart, uvStop);

                    com.renvonix.geometry.RectangleUV rectangle = new com.renvonix.geometry.RectangleUV(new com.renvonix.geometry.PointUV(clientBounds.x, clientBounds.y), clientBounds.x + clientBounds.width, clientBounds.y + clientBounds.height, com.renvonix.geometry.AngleUV.ZERO);
                    // Intersections come back as a sequence of PointUV in the order the rectangle
                    // gives them; only the first one or two are used.
                    Sequence intersections = rectangle.getIntersectionsWithLine(line, false);
                    int numIntersect = intersections.size();
                    if (numIntersect > 0)
                    {
                        Enumeration cutPoints = intersections.start();

                        if (!startInBounds && !stopInBounds && (numIntersect >= 2))
                        {
                            // Both points are out of bounds but they intersect the rect twice,
                            // so we'll use both of those intersections as new points.

                            uvStart = (com.renvonix.geometry.PointUV)cutPoints.nextElement();
                            uvStop = (com.renvonix.geometry.PointUV)cutPoints.nextElement();

                            // Each coordinate is converted to an int and then narrowed to short
                            // before it is stored in the point.
                            clippedLine[0].x = (short)com.ms.vjsharp.util.Utilities.doubleToInt(uvStart.u);
                            clippedLine[0].y = (short)com.ms.vjsharp.util.Utilities.doubleToInt(uvStart.v);

                            clippedLine[1].x = (short)com.ms.vjsharp.util.Utilities.doubleToInt(uvStop.u);
                            clippedLine[1].y = (short)com.ms.vjsharp.util.Utilities.doubleToInt(uvStop.v);
                        }
                        else if (!startInBounds)
                        {
                            // Also taken when both ends are outside but only one intersection was
                            // found: the start moves to that point and the stop stays outside.
                            uvStart = (com.renvonix.geometry.PointUV)cutPoints.nextElement();
                            clippedLine[0].x = (short)com.ms.vjsharp.util.Utilities.doubleToInt(uvStart.u);
                            clippedLine[0].y = (short)com.ms.vjsharp.util.Utilities.doubleToInt(uvStart.v);
                        }
                        else if (!stopInBounds)
                        {
                            // Here the start is inside, so the single intersection replaces only
                            // the stop.
                            uvStop = (com.renvonix.geometry.PointUV)cutPoints.nextElement();
                            clippedLine[1].x = (short)com.ms.vjsharp.util.Utilities.doubleToInt(uvStop.u);
                            clippedLine[1].y = (short)com.ms.vjsharp.util.Utilities.doubleToInt(uvStop.v);
                        }
                    }
                    else
                    {
                        // A line that never meets the rectangle gives null, not an array, so
                        // callers must check for it.
                        clippedLine = null;
                    }
                }
            }
            return clippedLine;
        }

        public Bitmap createFigureBitmap(com.renvonix.geometry.FigureUV figure, int color, int penStyle, int penWidth, bool alreadyClipped)
        {
            // The vertices are turned into screen points first; the bitmap is sized from their
            // bounding box.
            Point[] points = vertexDataAsPoints(figure.getVertexData().get(), figure.getVertexCount());

            // Find the extents of the clipped figure
            int minX = int.MaxValue;
            int maxX = int.MinValue;
            int minY = int.MaxValue;
            int maxY = int.MinValue;
            for (int i = 0; i < points.Length; i++)
            {
                int x = points[i].x;
                int y = points[i].y;
                minX = minX >= x ? x : minX;
                maxX = maxX <= x ? x : maxX;
                minY = minY >= y ? y : minY;
                maxY = maxY <= y ? y : maxY;
            }

            // The span of the vertices; pen width is added below so lines at the edges are not cut
            // off.
            int width = maxX - minX;
            int height = maxY - minY;
            // Do this because the lines are drawn of size width, which needs to be
            // accounted for to give us a true area of covering.
            int adjust = penWidth - 1;

            // Create a bitmap to draw the figure into
            Bitmap bitmap = new Bitmap(width + (2 * penWidth), height + (2 * penWidth));
            // Black pixels are transparent, so the unpainted background does not show.
            bitmap.setTransparent(true);
            bitmap.setTransparentColor(Color.BLACK);
            Graphics g = bitmap.getGraphics();

            // Each face is stored as a vertex count followed by that many indices into points. A
            // count of zero uses up only the count entry.
            int[] faces = figure.getFaceData().get();
            Pen oldPen = g.getPen();
            Pen pen = getPen(getColor(color), penStyle, penWidth);
            g.setPen(pen);

            int index = 0;
            while (index < faces.Length)
            {
                int vertexCount = faces[index++];
                if (vertexCount > 0)
                {
                    Point start = new Point(points[faces[index++]]);
                    // Move start to new upper corner according to image dimentions
                    start.x -= (minX - adjust);
                    // x is shifted by minX - adjust and y is flipped about maxY. With penWidth 3
                    // (adjust 2), minX 10 and maxY 40, the point (10,40) maps to (2,2) and (30,20)
                    // maps to (22,22).
                    start.y = maxY - (start.y - adjust);
                    for (int j = 1; j < vertexCount; ++j)
                    {
                        Point end = new Point(points[faces[index++]]);
                        end.x -= (minX - adjust);
                        end.y = maxY - (end.y - adjust);
                        // Segments of zero length are skipped, but start still moves on to end.
                        if (start.x != end.x || start.y != end.y)
                        {
                            g.drawLine(start, end);
                        }
                        start = end;
                    }
                }
            }

            // The pen made here is disposed, the graphics' earlier pen is put back, and then the
            // graphics are disposed.
            pen.dispose();
            g.setPen(oldPen);
            g.dispose();

            return bitmap;
        }

        public static System.String debugMeshAdapterID(int ID, bool isDrawing)
        {
            // first becomes true once a name has been added, so each later name is joined with " &
            // ".
            bool first = false;
            System.String buffer = com.ms.vjsharp.lang.StringImpl.createString();
            // Only drawing IDs are decoded; any other ID gets a fixed placeholder message.
            if (isDrawing)
            {
                int BOMVIEW_MESH_PRIORITY = 1;
                int VIEWEXTENTS_MESH_PRIORITY = 2;
                int PART_MESH_PRIORITY = 4;
                int HATCH_MESH_PRIORITY = 8;
                int ANNOTATION_MESH_PRIORITY = Y_UNIT;
                int REDLINE_MESH_PRIORITY = 32;
                int CENTER_MARKS_PRIORITY = 64;
                int VISIBLE_MESH_PRIORITY = 128;
                int DIMENSION_MESH_PRIORITY = 256;
                int HIDDEN_MESH_PRIORITY = 512;
                int VIEWVERTICES_MESH_PRIORITY = 1024;
                int SKETCH_MESH_PRIORITY = 2048;
                int TEXT_NOTE_MESH_PRIORITY = 32768;
                int FHL_FACE_MESH_PRIORITY = 4096;
                int FHL_TOPOLOGY_EDGE_MESH_PRIORITY = 8192;
                int FHL_SILHOUETTE_EDGE_MESH_PRIORITY = 16384;

                // Each bit is tested alone, so combined IDs list every matching name in the order
                // of these checks. For example, ID 5 gives " BOMVIEW_MESH_PRIORITY &
                // PART_MESH_PRIORITY", with a leading space.
                if ((ID & BOMVIEW_MESH_PRIORITY) == BOMVIEW_MESH_PRIORITY)
                {
                    buffer = (buffer) + ((first ? " & " : " ") + ("BOMVIEW_MESH_PRIORITY"));
                    first = true;
                }
                if ((ID & VIEWEXTENTS_MESH_PRIORITY) == VIEWEXTENTS_MESH_PRIORITY)
                {
                    buffer = (buffer) + ((first ? " & " : " ") + ("VIEWEXTENTS_MESH_PRIORITY"));
                    first = true;
                }
                if ((ID & PART_MESH_PRIORITY) == PART_MESH_PRIORITY)
                {
                    buffer = (buffer) + ((first ? " & " : " ") + ("PART_MESH_PRIORITY"));
                    first = true;
                }
                if ((ID & HATCH_MESH_PRIORITY) == HATCH_MESH_PRIORITY)
                {
                    buffer = (buffer) + ((first ? " & " : " ") + ("HATCH_MESH_PRIORITY"));
                    first = true;
                }
                if ((ID & ANNOTATION_MESH_PRIORITY) == ANNOTATION_MESH_PRIORITY)
                {
                    buffer = (buffer) + ((first ? " & " : " ") + ("ANNOTATION_MESH_PRIORITY"));
                    first = true;
                }
                // TEXT_NOTE is tested right after ANNOTATION, so the output order does not follow
                // the bit values.
                if ((ID & TEXT_NOTE_MESH_PRIORITY) == TEXT_NOTE_MESH_PRIORITY)
                {
                    buffer = (buffer) + ((first ? " & " : " ") + ("TEXT_NOTE_MESH_PRIORITY"));
                    first = true;
                }
                if ((ID & REDLINE_MESH_PRIORITY) == REDLINE_MESH_PRIORITY)
                {
                    buffer = (buffer) + ((first ? " & " : " ") + ("REDLINE_MESH_PRIORITY"));
                    first = true;
                }

                if ((ID & CENTER_MARKS_PRIORITY) == CENTER_MARKS_PRIORITY)
                {
                    buffer = (buffer) + ((first ? " & " : " ") + ("CENTER_MARKS_PRIORITY"));
                    first = true;
                }
                if ((ID & VISIBLE_MESH_PRIORITY) == VISIBLE_MESH_PRIORITY)
                {
                    buffer = (buffer) + ((first ? " & " : " ") + ("VISIBLE_MESH_PRIORITY"));
                    first = true;
                }
                if ((ID & DIMENSION_MESH_PRIORITY) == DIMENSION_MESH_PRIORITY)
                {
                    buffer = (buffer) + ((first ? " & " : " ") + ("DIMENSION_MESH_PRIORITY"));
                    first = true;
                }
                if ((ID & HIDDEN_MESH_PRIORITY) == HIDDEN_MESH_PRIORITY)
                {
                    buffer = (buffer) + ((first ? " & " : " ") + ("HIDDEN_MESH_PRIORITY"));
                    first = true;
                }
                if ((ID & VIEWVERTICES_MESH_PRIORITY) == VIEWVERTICES_MESH_PRIORITY)
                {
                    buffer = (buffer) + ((first ? " & " : " ") + ("VIEWVERTICES_MESH_PRIORITY"));
                    first = true;
                }
                if ((ID & SKETCH_MESH_PRIORITY) == SKETCH_MESH_PRIORITY)
                {
                    buffer = (buffer) + ((first ? " & " : " ") + ("SKETCH_MESH_PRIORITY"));
                    first = true;
                }
                if ((ID & FHL_FACE_MESH_PRIORITY) == FHL_FACE_MESH_PRIORITY)
                {
                    buffer = (buffer) + ((first ? " & " : " ") + ("FHL_FACE_MESH_PRIORITY"));
                    first = true;
                }
                if ((ID & FHL_TOPOLOGY_EDGE_MESH_PRIORITY) == FHL_TOPOLOGY_EDGE_MESH_PRIORITY)
                {
                    buffer = (buffer) + ((first ? " & " : " ") + ("FHL_TOPOLOGY_EDGE_MESH_PRIORITY"));
                    first = true;
                }
                if ((ID & FHL_SILHOUETTE_EDGE_MESH_PRIORITY) == FHL_SILHOUETTE_EDGE_MESH_PRIORITY)
                {
                    buffer = (buffer) + ((first ? " & " : " ") + ("FHL_SILHOUETTE_EDGE_MESH_PRIORITY"));
                    first = true;
                }
                // When no tested bit is set, including ID 0, the result is replaced with the
                // unknown label.
                if (!first)
                {
                    buffer = "UNKNOWN_MESH_PRIORITY";
                }
            }
            else
            {
                buffer = "************ NOT IMPLEMENTED .... GeometryCanvas.debugMeshAdapterID() ***********";
            }
            return buffer;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public override void dispose()
        {
            // The timer is stopped and cleared first so that onIdle cannot run against a canvas
            // that is half torn down.
            if (idleEmulator != null)
            {
                idleEmulator.removeOnTimer(idleHandler);
                idleEmulator.stop();
                idleEmulator.dispose();
                idleEmulator = null;
            }

            // Passes false to skip the 50-request threshold, so every queued delete and disconnect
            // goes to dxContext while it is still set.
            executeDeferedComCalls(false);

            Sequence visuals = visualSelector.getAllAdapters();
            // Only a canvas without a sibling releases mesh handles, because the visual selector
            // may be shared with a sibling that still uses them.
            if (sibling == null && visuals.size() > 0)
            {
                com.fenvovio.jgl.adapters.IntBuffer handleBuffer = new com.fenvovio.jgl.adapters.IntBuffer();
                ForwardIterator iterator = visuals.start();
                while (iterator.hasMoreElements())
                {
                    System.Object visualObject = iterator.nextElement();
                    if (visualObject is MeshAdapter)
                    {
                        MeshAdapter visual = (MeshAdapter)visualObject;
                        int handle = visual.getHandle();
                        // Zero handles are left out; only MeshAdapter objects with a handle are
                        // gathered into the buffer.
                        if (handle != 0)
                        {
                            handleBuffer.add(handle);
                        }
                    }
                }
                int[] handles = handleBuffer.get();
                System.Array handlesArray = handles;
                // If dxContext is already null, the gathered handles are not released.
                if (dxContext != null)
                {
                    dxContext.releaseHandles(ref handlesArray);
                    ((System.Collections.IList)handlesArray).Clear();
                }
            }
            // The selectors are cleared only when they are not shared with a sibling.
            if (sibling == null)
            {
                visualSelector.clearAdapters();
                textOverlaySelector.clearAdapters();
                figureOverlaySelector.clearAdapters();
                imageOverlaySelector.clearAdapters();
            }
            // Explicitly release global objects
            releaseOffscreenResources();
            // Fonts and pens found in resourceMap are disposed; other kinds of resource are left
            // for the runtime.
            Enumeration globals = resourceMap.elements();
            while (globals.hasMoreElements())
            {
                System.Object resource = globals.nextElement();
                if (resource is Font)
                {
                    ((Font)resource).dispose();
                }
                if (resource is Pen)
                {
                    ((Pen)resource).dispose();
                }
            }
            // dxContext is cleared before context is disposed, so later calls that check dxContext
            // for null do nothing.
            dxContext = null;
            if (context != null)
            {
                context.dispose();
            }
            context = null;
            // Removes the system setting-change listener for onSystemSettingChanged before the
            // base control is disposed.
            Application.removeOnSettingChange(new EventHandler(onSystemSettingChanged));
            base.dispose();
        }

        /// <summary>
        /// Synchronized like the offscreen draws, and bracketed by start and stop so that
        /// foregroundGraphics is only used while foreground rendering is active.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void drawForegroundRectangle(com.ms.wfc.ui.Rectangle rectangle)
        {
            startForegroundRendering();
            foregroundGraphics.drawFocusRect(rectangle);
            stopForegroundRendering();
        }
    }
}
