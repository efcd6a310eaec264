namespace com.renvonix.ui.directX {
    using System;
    using System.Runtime.CompilerServices;
    using com.renvonix.ui;
    
    using com.ms.wfc.ui;
    using com.ms.wfc.app;
    using com.ms.wfc.core;
    using com.ms.wfc.util;
    using com.renvonix.utils;
    using com.renvonix.os;
    
    using com.renvonix.geometry;
    using com.renvonix.client;
    using com.renvonix.server;
    
    using com.renvonix;
    using com.renvonix.ui.directX;
    using com.renvonix.executive;
    using com.ms.wfc.io;
    using com.renvonix.executive.locale;
    using com.fenvovio.jgl;
    using com.fenvovio.jgl.algorithms;
public sealed partial class GeometryCanvas: TraceableUserControl, IDirectXConstants, ILocalizableControl {
      

	/**
	 * Get the pixel/mm (logical to physical device) ratio.
	 */
	public PointUV getLogicalToPhysicalDisplayScaleFactor() {
		return(logicalToPhysicalDisplayScaleFactor);
	} // end of getLogicalToPhysicalDisplayScaleFactor() method
	
	
	/**
	 * Get the pixels per inch (ppi) value for the display device.
	 */
	public Point getPixelsPerInch() {
		return(pixelsPerInch);
	} // end of getPixelsPerInch() method


	/**
	 * Return the TextOverlayAdapter which wraps/renders the given object.
	 */ 
    [MethodImpl(MethodImplOptions.Synchronized)] 
	public TextOverlayAdapter getTextOverlayAdapter(Object @object) {
		return((TextOverlayAdapter)textOverlaySelector.getAdapter(@object));
	} // end of getTextOverlayAdapter() method
	
	
	/**
	 * Get the dimensions of the given text (in this format).
	 */
    [MethodImpl(MethodImplOptions.Synchronized)] 
	public PointUV getTextSize(String text) {
		// While an error dialog is shown, text measurement is skipped and returns zero sizes.
		if(isShowingErrorDialog) {
			return(PointUV.ORIGIN_UV);
		} else {
			checkViewport();
			
			Point textSize = getMultilineTextSize(text);
			PointUV uvOrigin = getFrontPoint(0,0);
			// Converts the pixel size to front plane units by mapping both corners; Abs keeps the
			// size positive even though the v axis is inverted.
			PointUV uvSize = getFrontPoint(textSize.x, textSize.y);
			
			return(new PointUV(Math.Abs(uvSize.u - uvOrigin.u), Math.Abs(uvSize.v - uvOrigin.v)));
		} // end of if() block
	} // end of getTextSize() method


	/**
	 * Get the dimensions of the given text in the given font.
	 */
    [MethodImpl(MethodImplOptions.Synchronized)] 
	public Point getTextSize(Font font, String text) {
		if(isShowingErrorDialog) {
			return(new Point());
		} else if (!allowOffScreenRender) {
			return(new Point());
		} else {
			checkViewport();
			
			startOffscreenRendering();
			Font oldFont = offscreenGraphics.getFont();
			offscreenGraphics.setFont(font);
			Point textSize = getMultilineTextSize(text);
			// The previous font is restored before the offscreen rendering stops, so later
			// measurements are not affected.
			offscreenGraphics.setFont(oldFont);
			stopOffscreenRendering();
			
			return(textSize);
		} // end of if() block
	} // end of getTextSize() method


	/**
	 * Get the bounding box of the given text (in this format at this anchor point).
	 */
    [MethodImpl(MethodImplOptions.Synchronized)] 
	public ExtentUV getTextBounds(String text, Font font, Point anchorPoint) {
		if(isShowingErrorDialog) {
			return(ExtentUV.EMPTY_UV);
		} else if (!allowOffScreenRender) {
			return(ExtentUV.EMPTY_UV);
		} else {
			checkViewport();
			
			startOffscreenRendering();
			
			Font oldFont = offscreenGraphics.getFont();
			// The font is switched only when it differs, and is switched back before
			// stopOffscreenRendering.
			bool fontChanged = !oldFont.Equals(font);
			if(fontChanged) {
				offscreenGraphics.setFont(font);
			} // end of if() block
			Point textSize = offscreenGraphics.getTextSize(text);
			
			PointUV uvOrigin = getFrontPoint(anchorPoint.x, anchorPoint.y);
			PointUV uvTarget = getFrontPoint(anchorPoint.x + textSize.x, anchorPoint.y + textSize.y);
			ExtentUV extents = new ExtentUV(uvOrigin.u, uvOrigin.v, uvTarget.u, uvTarget.v);
			if(fontChanged) {
				offscreenGraphics.setFont(oldFont);
			} // end of if() block
			
			stopOffscreenRendering();
			
			return(extents);
		} // end of if() block
	} // end of getTextBounds() method
	
	
	/**
	 * Get the rectangle representing the current viewport.
	 */
    [MethodImpl(MethodImplOptions.Synchronized)] 
	public ExtentUV getViewportExtents() {
		ExtentUV newClippingPlane = null;
		
		// With no viewport yet, the last zoom extents are reported, or a default 25 by 25 square
		// centered on the origin.
		if(viewport == 0) {
			newClippingPlane = zoomExtents != null ? zoomExtents : new ExtentUV(-12.5d, -12.5d, 12.5d, 12.5d);
		} else {
			double[] leftClippingValue = new double[1];
			double[] rightClippingValue = new double[1];
			double[] bottomClippingValue = new double[1];
			double[] topClippingValue = new double[1];
			
			dxContext.getViewportPlane(viewport, ref leftClippingValue[0], 
						  						 ref rightClippingValue[0], 
							  					 ref bottomClippingValue[0], 
						  						 ref topClippingValue[0]);
			// The extent is built with top as the lower v and bottom as the upper v, matching the
			// viewport plane's orientation.
			newClippingPlane = new ExtentUV(new PointUV(leftClippingValue[0], topClippingValue[0]), 
											new PointUV(rightClippingValue[0], bottomClippingValue[0]));
		} // end of if() block
		
		return(newClippingPlane);
	} // end of getViewportExtents() method
	
	
	/**
	 * Return the span of the current viewport.
	 */
    [MethodImpl(MethodImplOptions.Synchronized)] 
	public double getVisibleSpan() {
		ExtentUV viewportExtents = getViewportExtents();
		double visibleSpan = Math.Max(viewportExtents.getWidth(), viewportExtents.getHeight());
		// In perspective the visible span is tripled, e.g. a 10 wide, 6 high viewport gives a span
		// of 30.
		if(usePerspective) {
			visibleSpan *= 3.0d;
		} // end of if() block

		return(visibleSpan);
	} // end of getVisibleSpan() method
	
	
	/**
	 * Get the FrameAdapter representing the volatile set.
	 */
    [MethodImpl(MethodImplOptions.Synchronized)] 
	public FrameAdapter getVolatileSet() {
		return(volatileSet);
	} // end of getVolatileSet() method


	/**
	 * Return a boolean indicating whether or not remedial rendering is wanted.
	 */
	public bool getWantRemedial() {
		return(wantRemedial);
	} // end of getWantRemedial() method
	
	
	/**
	 * Get the hotspot instance at the given location.
	 */
    [MethodImpl(MethodImplOptions.Synchronized)] 
	public HotSpot hitHotSpot(int x, int y) {
		int hotID = 0;
		HotSpot hotSpot = null;
		
		if(viewport != 0) {
			ForwardIterator iterator = figureOverlays.start();
			while(!iterator.atEnd()) {
			
				Object instance = iterator.nextElement();
				if(instance is HotSpot) {
					HotSpot tempHotSpot = (HotSpot)instance;
					int tempHotID = tempHotSpot.getHotID();
				
					// Only a hotspot with a higher hot ID than the best so far can win, so the
					// highest ID that is hit is returned; a hot ID of zero or less is never
					// returned, and null is returned when nothing is hit.
					if((tempHotID > hotID) && tempHotSpot.isHit(x, y)) {
						hotID = tempHotID;
						hotSpot = tempHotSpot;
					} // end of if() block
				} // end of if() block
			} // end of while() loop
		} // end of if() block
		
		return(hotSpot);
	} // end of hitHotSpot() method
	
	 public bool isActive() {
		return(active);
	} // end of isActive() method
	
	
	public bool isMetering() {
		return(meter);
	} // end of isMetering() method


	/**
	 * Return a boolean indicating whether or not the current viewport uses perspective.
	 */
    [MethodImpl(MethodImplOptions.Synchronized)] 
	public bool isUsingPerspective() {
		return(usePerspective);
	} // end of isUsingPerspective() method


  	/**
  	 * Return a boolean indicating if we are currently printing.
  	 */
    [MethodImpl(MethodImplOptions.Synchronized)] 
  	public bool isPrinting() {
  		return(printExtents != null);
  	} // end of isPrinting() method
  	

  	/**
  	 * Return a boolean indicating if we are currently printing 3D images.
 	 */
    [MethodImpl(MethodImplOptions.Synchronized)] 
 	public bool isPrinting3D() {
 		return(print3DImage);
 	} // end of isPrinting3D() method
 	
 	
  	/**
  	 * Return a boolean indicating if we are currently generating a print preview image.
  	 */
  	public bool isPrintingPreview() {
  		return(printingPreview);
  	} // end of isPrintingPreview() method
  	
  	
	/**
	 * Return a boolean indicating whether or not remedial rendering is enabled.
	 */
	public bool isRemedialRenderingEnabled() {
		return(remedialEnabled);
	} // end of isRemedialRenderingEnabled() method
	
	
	public void onCalculateViewingExtents() {
		if(extentsProviderHandler != null) {
			extentsProviderHandler.invoke(this, Event.EMPTY);
		} // end of if() block
	} // end of onCalculateViewingExtents() method

	
	/**
	 * Create a new top level FrameAdapter.
	 */
    [MethodImpl(MethodImplOptions.Synchronized)] 
	public FrameAdapter newFrameAdapter() {
		return(new FrameAdapter(this));
	} // end of newFrameAdapter() method
	
	
	/**
	 * Create a new FrameAdapter and set everything up to work on the given object.
	 */
    [MethodImpl(MethodImplOptions.Synchronized)] 
	public FrameAdapter newFrameAdapter(Object source) {
		return(new FrameAdapter(this, source, null));
	} // end of newFrameAdapter() method


	/**
	 * Return the FrameAdapter which wraps/renders the given object.
	 */ 
    [MethodImpl(MethodImplOptions.Synchronized)] 
	public FrameAdapter newFrameForObject(Object source) {
		return((FrameAdapter)visualSelector.newAdapter(source));
	} // end of newFrameForObject() method
	
	
	/**
	 * Return the FigureOverlayAdapter which wraps/renders the given object.
	 */ 
    [MethodImpl(MethodImplOptions.Synchronized)] 
	public FigureOverlayAdapter newFigureOverlayForObject(Object source) {
		return((FigureOverlayAdapter)figureOverlaySelector.newAdapter(source));
	} // end of newFigureOverlayForObject() method
	
	
	/**
	 * Return the TextOverlayAdapter which wraps/renders the given object.
	 */ 
    [MethodImpl(MethodImplOptions.Synchronized)] 
	public TextOverlayAdapter newTextOverlayForObject(Object source) {
		return((TextOverlayAdapter)textOverlaySelector.newAdapter(source));
	} // end of newTextOverlayForObject() method


	/**
	 * Return the VisualAdapter which wraps/renders the given object.
	 */ 
    [MethodImpl(MethodImplOptions.Synchronized)] 
	public IVisualAdapter newVisualForObject(Object source) {
		return((IVisualAdapter)visualSelector.newAdapter(source));
	} // end of newVisualForObject() method
	
	
	/**
	 * Erase canvas, if display device has displayed an error.
	 */
    [MethodImpl(MethodImplOptions.Synchronized)] 
	public override void onEraseBackground(PaintEvent @event) {
		if(hasShownDisplayError) {
			base.onEraseBackground(@event);
		} // end of if() block
	} // end of onEraseBackground() method
	
	
	/**
	 * Render the scene when receiving the Paint event.
	 */
    [MethodImpl(MethodImplOptions.Synchronized)] 
	public override void onPaint(PaintEvent @event) {
		base.onPaint(@event);
		
		// paintEvent is kept only while render runs and cleared afterwards; an empty clip
		// rectangle skips rendering.
		paintEvent = @event;
        
        if(ownerDraw && context != null && @event.clipRect.width > 0 && @event.clipRect.height > 0) {
            render();
        } // end of if() block
        
        paintEvent = null;
	} // end of onPaint() method


	/**
	 * Pan the current viewport.
	 */
    [MethodImpl(MethodImplOptions.Synchronized)] 
	public void panViewport(double x, double y) {
		if(viewport == 0) {
			return;                 // -->
		} // end of if() block
		
		// Panning discards the stored zoom extents, so getViewportExtents no longer reports them.
		zoomExtents = null;
		
		double[] leftClippingValue = new double[1];
		double[] rightClippingValue = new double[1];
		double[] bottomClippingValue = new double[1];
		double[] topClippingValue = new double[1];
		
		dxContext.getViewportPlane(viewport, ref leftClippingValue[0], ref rightClippingValue[0], ref bottomClippingValue[0],  ref topClippingValue[0]);
		
		// The requested offset is first limited to the scene extents, so the viewport may move
		// less than asked.
		PointUV constrainedPoint = constrainViewportToSceneExtents(new PointUV(x, y));
		
		dxContext.setViewportPlane(viewport, leftClippingValue[0] + constrainedPoint.u, rightClippingValue[0] + constrainedPoint.u, bottomClippingValue[0] + constrainedPoint.v, topClippingValue[0] + constrainedPoint.v);
		
		forceUpdate = true;
		// The cached scene is invalidated and a forced update requested so the next paint redraws
		// at the new position.
		cachedSet.invalidate();
		
        onViewChanged(Event.EMPTY);
	} // end of panViewport() method


	/**
	 * Return the object(s) picked in the root set.
	 */
    [MethodImpl(MethodImplOptions.Synchronized)] 
	public GeometryPick pickAtLocation(int x, int y) {
		GeometryPick geometryPick = pickAtLocation(root, x, y);
		return(geometryPick);
	} // end of pickAtLocation() method
	

    [MethodImpl(MethodImplOptions.Synchronized)] 
	public GeometryPick pickAtLocation(FrameAdapter startFrame, int x, int y) {
		try {
			if(viewport == 0) {
				return(null);
			} else {
				return(new GeometryPick(startFrame.pick(viewport, x, y)));
			} // end of if() block
		} catch(Exception exception) {
			ApplicationContext.logException(new DirectXException(exception));
			// A failed pick is logged and returns an empty pick rather than null; null means there
			// is no viewport.
			return(new GeometryPick(new com.fenvovio.jgl.Array()));
		} // end of try() block
	} // end of pickAtLocation() method
	

	/**
	 * Return an image representing the viewport defined by the given extents,
	 * best suited for photorealistic images.
	 */
    [MethodImpl(MethodImplOptions.Synchronized)] 
	private Pair getFHLImage(ExtentUV imageExtents) {
		Pair outputImage = null;
		
		try {
			if(viewport != 0) {
				int[] width = new int[1];
				int[] height = new int[1];
				double[] l = new double[1];
				double[] r = new double[1];
				double[] b = new double[1];
				double[] t = new double[1];

				l[0] = imageExtents.lower.u;
				r[0] = imageExtents.upper.u;
				b[0] = imageExtents.lower.v;
				t[0] = imageExtents.upper.v;
				
				String fileName = null;
				fileName = TemporaryFile.getTemporaryFileName(".bmp");

				// The renderer may adjust l, r, b and t and reports the pixel size it wrote, so
				// the returned visibleExtents can differ from the requested imageExtents.
				dxContext.saveFHLImage(viewport, cachedSet.getFrame(), 
									   fileName, ref l[0], ref r[0], ref b[0], ref t[0],
									   ref width[0], ref height[0]);
									   
				Pair imageSize = new Pair(new java.lang.Integer(width[0]), new java.lang.Integer(height[0]));
				ExtentUV visibleExtents = new ExtentUV(l[0], b[0], r[0], t[0]);
				Pair extentsData = new Pair(visibleExtents, imageSize);
				
				// Result layout is (file name, (visible extents, (width, height))); the result is
				// null when there is no viewport or the save failed.
				outputImage = new Pair(fileName, extentsData);
			} // end of if() block
		} catch(Exception exception) {
			handleException(exception);
		} // end of try() block
		
		return(outputImage);
	} // end of getFHLImage() method


	/**
	 * Render FHL images over the whole model (for printing).
	 */
	private void renderFHLPrintImage(ExtentUV targetPrintExtent) {
	    PointUV targetPrintCenter = targetPrintExtent.getCenter();
		
		ExtentUV viewportExtents = getViewportExtents();
		double viewportAspect = viewportExtents.getWidth() / viewportExtents.getHeight();
		double targetViewportAspect = targetPrintExtent.getWidth() / targetPrintExtent.getHeight();

		// constrain new viewport to be target extent when mapped to front plane
		ExtentUV frontExtent = null;
		// The rendered area must keep the viewport's aspect ratio; the dimension that is
		// relatively shorter is widened around the print center, e.g. viewport aspect 2 and target
		// 10x10 give a 20 wide by 10 high front extent.
		if(viewportAspect >= targetViewportAspect) {
			// target is wider, angle defines horizontal extents
			double targetWidth2 = targetPrintExtent.getHeight() * viewportAspect;
			double targetLeft = targetPrintCenter.u - targetWidth2 / 2;
			double targetRight = targetPrintCenter.u + targetWidth2 / 2;
			frontExtent = new ExtentUV(targetLeft, targetPrintExtent.lower.v, targetRight, targetPrintExtent.upper.v);
		} else {
			// target is taller, angle defines vertical extents
			double targetheight2 = targetPrintExtent.getWidth() / viewportAspect;
			double targetTop = targetPrintCenter.v - targetheight2 / 2;
			double targetBottom = targetPrintCenter.v + targetheight2 / 2;
			frontExtent = new ExtentUV(targetPrintExtent.lower.u, targetTop, targetPrintExtent.upper.u, targetBottom);
		} // end of if() block

		// Split frontExtent into four quadrants
		for(int quadrantIndex = 0; quadrantIndex < 4; quadrantIndex++) {
			ExtentUV imageExtents = null;
			  
			if(quadrantIndex == 0) {
				imageExtents = new ExtentUV(frontExtent.lower.u, targetPrintCenter.v, targetPrintCenter.u, frontExtent.upper.v);
			} else if(quadrantIndex == 1) {
				imageExtents = new ExtentUV(targetPrintCenter.u, targetPrintCenter.v, frontExtent.upper.u, frontExtent.upper.v);
			} else if(quadrantIndex == 2) {
				imageExtents = new ExtentUV(frontExtent.lower.u, frontExtent.lower.v, targetPrintCenter.u, targetPrintCenter.v);
			} else {
				imageExtents = new ExtentUV(targetPrintCenter.u, frontExtent.lower.v, frontExtent.upper.u, targetPrintCenter.v);
			} // end of if() block

			
			// generate the image for this quadrant
			Pair imageFileData = getFHLImage(imageExtents);
			String fileName = (String)imageFileData.first;
			Pair extentsData = (Pair)imageFileData.second;
			ExtentUV visibleExtents = (ExtentUV)extentsData.first;
			Pair imageSize = (Pair)extentsData.second;
		
			int imageWidth = ((java.lang.Integer)imageSize.first).intValue();
			int imageHeight = ((java.lang.Integer)imageSize.second).intValue();
			

			// load the image from file
			SerializableImage fhlImage = null;
			try {
				fhlImage = new SerializableImage(fileName);
			} catch(Exception) {
			}
			
			// create a mesh adapter for the image
			ImageMeshAdapter imageAdapter = new ImageMeshAdapter(this, null, fhlImage.getImage(), imageExtents, false, 1.0f, false);
			
			// create a new FrameAdapter, put an imageMeshAdapter in it, and draw it
			FrameAdapter imageFrameAdapter = new FrameAdapter(this);
			imageFrameAdapter.addVisualMesh(imageAdapter);
			
		
			// Compute transform to lower-left origin
			double offsetX = visibleExtents.upper.v;
			double offsetY = visibleExtents.lower.u;
			// new xlate2d with xlate y first then x
			TransformXYZ xyTranslate = TransformXYZ.newTranslation(offsetY, offsetX, 0.0);


			// Compute scale factor from screen resolution and set scale factor to convert imageExtents in front plane coordinates (device independent inches) to device dependent pixels
			double scaleFactor = 3.779527559055118 * visibleExtents.getWidth() / imageWidth;
			TransformXYZ xyScale = TransformXYZ.newScale(scaleFactor, scaleFactor, 0.0);
			
			// Combine transforms together.  device dependent pixels transformed so fit in frontplane coordinates (device independent inches)
			TransformXYZ[] xyfInputTransforms = new TransformXYZ[2];
			// Scale comes before translation in the concatenation so the offset is applied in
			// model units, not scaled pixels.
			xyfInputTransforms[0] = xyScale;
			xyfInputTransforms[1] = xyTranslate;
			TransformXYZ xyXformConcat = TransformXYZ.newConcatenation(xyfInputTransforms);
			
			// Take the combined transform and set it on the adapter for this frame
			imageFrameAdapter.setTransform(xyXformConcat);
		
			imageFrameAdapter.remedialRender(true, true, true);
		} // end of for() loop
	} // end of renderFHLPrintImage() method
	
	
	/**
	 * Render a new print image of the current scene.
	 */
    [MethodImpl(MethodImplOptions.Synchronized)] 
	public void print(Graphics targetGraphics, ExtentUV targetPrintExtents, bool shrinkToFit, bool printBlackAndWhite, java.lang.Double targetPrintScale, bool includeFHL) {
		if (!allowOffScreenRender) {
			return;    // -->
		} else {
			HashMap oldResourceMap = resourceMap;
			resourceMap = new HashMap();
			
			if(ApplicationContext.getSingleton().getLogLevel() >= 3) {
				java.lang.System.@out.println("GeometryCanvas.print (shrinkToFit = " + (shrinkToFit ? "true" : "false") + ")");
				java.lang.System.@out.println("   targetPrintExtents:    " + targetPrintExtents);
				dumpGraphics(targetGraphics);
			} // end of if() block

			try {				
				checkViewport();
				
				startOffscreenRendering();
				
				printOverrideColor = printBlackAndWhite;
				if(offscreenGraphics != null) {
					// The screen surface DC is released and replaced by the caller's printer
					// Graphics, so every render call below draws straight onto the page; the
					// finally block only nulls offscreenGraphics and never disposes
					// targetGraphics, which stays owned by the caller.
					offscreenGraphics.dispose();
					dxContext.releaseSurfaceDC(viewport, offscreenDC);

					offscreenGraphics = targetGraphics;
					offscreenDC = targetGraphics.getHandle();
					// we need the logical size to determine the aspect ratio for rendering the DirectX scene
					double sizeY = offscreenGraphics.getLogicalSizeY(1.0f);

					// HORZRES and VERTRES are the printable area in pixels; one is subtracted so
					// the last coordinate stays inside the page.
					int mwidth = (com.ms.wfc.win32.Windows.GetDeviceCaps(offscreenDC, 8 /* HORZRES */)-1);
					int mheight = (com.ms.wfc.win32.Windows.GetDeviceCaps(offscreenDC, 10 /* VERTRES */)-1);
					
					// determines whether to use the print extent or to shrink it to fit
					if(shrinkToFit) {
						printExtents = targetPrintExtents;
						
						
						// set the target print scale, if provided
						if(targetPrintScale != null) {
							printScale = targetPrintScale.doubleValue();
						} else {
							// Fit to page: the smaller of the horizontal and vertical
							// pixel-per-unit ratios keeps the whole extent on paper, e.g. 4000/20
							// = 200 and 3000/10 = 300 gives 200.
							printScale = Math.Min(mwidth / targetPrintExtents.getWidth(), mheight / targetPrintExtents.getHeight());
						} // end of if() block
					} else {
						double modelScaleX = MODEL_UNITS_PER_INCH/com.ms.wfc.win32.Windows.GetDeviceCaps(offscreenDC, 88 /* LOGPIXELSX */);
						double modelScaleY = MODEL_UNITS_PER_INCH/com.ms.wfc.win32.Windows.GetDeviceCaps(offscreenDC, 90 /* LOGPIXELSY */);
						// Centers the page on the target extent: the half difference between the
						// extent width and the page width in model units moves the left edge; the
						// vertical margin uses the opposite sign, so the extent is centered from
						// the other side.
						double xMargin = (targetPrintExtents.getWidth() - (mwidth * modelScaleX))/2;
						double yMargin = ((mheight*modelScaleY) - targetPrintExtents.getHeight())/2;
						printExtents = targetPrintExtents.offset(xMargin, yMargin); // sets margins

						
						// set the target print scale, if provided
						if(targetPrintScale != null) {
							printScale = targetPrintScale.doubleValue();
						} else {
							// Without a given scale, one printed device pixel maps to modelScaleX
							// model units, so printing is at true size.
							printScale = 1.0d/modelScaleX;
						} // end of if() block
					} // end of if() block
					
					calculateScaleFactor();
					
				    // Remedial rendering is forced on for every mesh while printing and must be
				    // switched off again, or later screen frames would keep using it.
				    MeshAdapter.overrideRemedial(true);
					if(includeFHL) {
						renderFHLPrintImage(targetPrintExtents);
					} // end of if() block

					backgroundSet.remedialRender(true, true, true);
					cachedSet.remedialRender(true, true, true);
				    
				    // only render figure, text and image overlays - there should not be hotspots on print
				    Applying.forEach(figureOverlays, OverlayAdapter.RENDER_FUNCTION);
				    Applying.forEach(textOverlays, OverlayAdapter.RENDER_FUNCTION);
				    Applying.forEach(imageOverlays, OverlayAdapter.RENDER_FUNCTION);
				    		    
				    MeshAdapter.overrideRemedial(false);
				} // end of if() block
			} finally {
				// Fonts and pens created during printing are collected in this temporary
				// resourceMap and disposed here, because they belong to the printer DC; the screen
				// map saved in oldResourceMap is restored untouched.
				java.util.Enumeration iterator = resourceMap.elements();
				while(iterator.hasMoreElements()) {
					Object element = iterator.nextElement();
					
					if(element is Font) {
						((Font)element).dispose();
					} // end of if() block
					
					if(element is Pen) {
						((Pen)element).dispose();
					} // end of if() block
				} // end of while() loop
						
				resourceMap = oldResourceMap;
						
				// offscreenGraphics is cleared before stopOffscreenRendering so that the caller's
				// printer Graphics is not disposed or released as if it were the surface DC.
				offscreenGraphics = null;
				stopOffscreenRendering();
				printOverrideColor = false;
				// Clearing printExtents is what makes isPrinting() false again, and
				// calculateScaleFactor then rebuilds the screen scale from printScale 1.0.
				printExtents = null;
				printScale = 1.0d;
				calculateScaleFactor();
			} // end of try() block
		} // end of if() block
	} // end of print() method
	
	
	/**
	 * Render a new print image of the current scene.
	 */
    [MethodImpl(MethodImplOptions.Synchronized)] 
	public void printPreview(ExtentUV targetPrintExtents, bool includeFHL) {
		checkViewport();

		Panel preview = new PrintPreviewPanel(this, targetPrintExtents, includeFHL);
		preview.setBackColor(StyleSheet.getSingleton().getDialogBackgroundColor());
		preview.setDock(DockStyle.FILL);
		
		Form previewForm = new PlacedDialog();
		previewForm.setText(LString.getLocalizedString("Print_Preview"));
		previewForm.setShowInTaskbar(false);
		
		// Find our owner: should be the StandardBrowser
		Control owner = getParent();
		// Walks up the parent chain to the StandardBrowser form that owns the dialog; this assumes
		// such an ancestor exists.
		while(!(owner is StandardBrowser)) {
			owner = owner.getParent();
		} // end of while() loop
		((Form)owner).addOwnedForm(previewForm);
		
		previewForm.setNewControls(new Control[] { preview });
		// showDialog blocks until the preview closes, so the print state reset below runs only
		// after the DrawPanel has finished drawing.
		previewForm.showDialog();
		
		offscreenGraphics = null;
		printExtents = null;
		printScale = 1.0d;
		printingPreview = false;
		calculateScaleFactor();
	} // end of printPreview() method
	
	
	/**
	 * Render a the current viewport and save it to the target graphics context.
	 */
	public  void printScreen(Graphics targetGraphics, ExtentUV printExtents, bool printBlackAndWhite) {
		if (!allowOffScreenRender) {
			return;    // -->
		} else {
			HashMap oldResourceMap = resourceMap;
			resourceMap = new HashMap();
			
			if(ApplicationContext.getSingleton().getLogLevel() >= 3) {
				java.lang.System.@out.println("   printExtents:    " + printExtents);
				dumpGraphics(targetGraphics);
			} // end of if() block

			try {				
				checkViewport();
				
				startOffscreenRendering();
				
				printOverrideColor = printBlackAndWhite;
				if(offscreenGraphics != null) {
					offscreenGraphics.dispose();
					dxContext.releaseSurfaceDC(viewport, offscreenDC);

					offscreenGraphics = targetGraphics;
					offscreenDC = targetGraphics.getHandle();
					// we need the logical size to determine the aspect ratio for rendering the DirectX scene
					double sizeY = offscreenGraphics.getLogicalSizeY(1.0f);

					Graphics screenGraphics = Graphics.createScreenGraphics();
					screenGraphics.dispose();
					double modelScaleX = MODEL_UNITS_PER_INCH/com.ms.wfc.win32.Windows.GetDeviceCaps(offscreenDC, 88 /* LOGPIXELSX */);
					double modelScaleY = MODEL_UNITS_PER_INCH/com.ms.wfc.win32.Windows.GetDeviceCaps(offscreenDC, 90 /* LOGPIXELSY */);
					
					printScale = Math.Min(getWidth() / printExtents.getWidth(), getHeight() / printExtents.getHeight());
					this.printExtents = printExtents;
					calculateScaleFactor();
					
				    MeshAdapter.overrideRemedial(true);
					backgroundSet.remedialRender(true, true, true);
					cachedSet.remedialRender(true, true, true);
				    
				    // only render figure, text and image overlays - there should not be hotspots on print
				    Applying.forEach(figureOverlays, OverlayAdapter.RENDER_FUNCTION);
				    Applying.forEach(textOverlays, OverlayAdapter.RENDER_FUNCTION);
				    Applying.forEach(imageOverlays, OverlayAdapter.RENDER_FUNCTION);
				    		    
				    MeshAdapter.overrideRemedial(false);
				} // end of if() block
			} finally {
				java.util.Enumeration iterator = resourceMap.elements();
				while(iterator.hasMoreElements()) {
					Object element = iterator.nextElement();
					
					if(element is Font) {
						((Font)element).dispose();
					} // end of if() block
					
					if(element is Pen) {
						((Pen)element).dispose();
					} // end of if() block
				} // end of while() loop
						
				resourceMap = oldResourceMap;
						
				offscreenGraphics = null;
				stopOffscreenRendering();
				printOverrideColor = false;
				this.printExtents = null;
				this.printScale = 1.0;
				calculateScaleFactor();
			} // end of try() block
		} // end of if() block
	} // end of printScreen() method
	
	
	/**
	 * Render a new 3D image of the current scene.
	 */
    [MethodImpl(MethodImplOptions.Synchronized)] 
	public void print3D(Graphics targetGraphics, int pageWidth, int pageHeight, bool useWhiteBackground) {
		print3DImage = true;
		
		try {
			frontClippingPlane = getFrontPlaneExtents();
		    Point resolution = SystemInformation.getPrimaryMonitorSize();
		    Point viewportResolution = new Point(getWidth(), getHeight());
		    // The 3D image takes the control's aspect ratio at the monitor's resolution, limited
		    // by whichever monitor dimension is tighter, e.g. a 1920x1080 monitor and an 800x400
		    // control give 1920x960.
		    if((resolution.x / (double)viewportResolution.x) < (resolution.y / (double)viewportResolution.y)) {
				print3DViewportSize = new Point(resolution.x, (int)((viewportResolution.y / (double)viewportResolution.x) * resolution.x));
			} else {
				print3DViewportSize = new Point((int)((viewportResolution.x / (double)viewportResolution.y) * resolution.y), resolution.y);
			} // end of if() block
			
			if(viewport != 0) {
				int viewportWidth = print3DViewportSize.x;
				int viewportHeight = print3DViewportSize.y;
				
				scaleFactor = Math.Max(viewportWidth, viewportHeight) / getVisibleSpan();
				
				double colorScaleFactor = 1.0d;

				Rectangle controlPlane = new Rectangle(0, 0, pageWidth, pageHeight);
				
				// Fits the image to the page by the smaller ratio and centers it along the other
				// axis, e.g. a 1000x2000 page and a 1920x960 image give scale 0.52 and a y offset
				// of 750.
				if((controlPlane.width / (double)viewportWidth) < (controlPlane.height / (double)viewportHeight)) {
					colorScaleFactor = (controlPlane.width / (double)viewportWidth);
					
					int colorHeight = (int)(colorScaleFactor * viewportHeight);
					controlPlane.y = (controlPlane.height - colorHeight) / 2;
					controlPlane.height = colorHeight;
				} else {
					colorScaleFactor = (controlPlane.height / (double)viewportHeight);
					
					int colorWidth = (int)(colorScaleFactor * viewportWidth);
					controlPlane.x = (controlPlane.width - colorWidth) / 2;
					controlPlane.width = colorWidth;
				} // end of if() block

				targetGraphics.setBackColor(Color.WHITE);
				targetGraphics.clearRect(0, 0, pageWidth, pageHeight);

				if(useWhiteBackground) {
					// The white background is set only for the snapshot and restored to the top
					// and bottom colors afterwards; backgroundSet is invalidated in both cases so
					// it is rebuilt.
					dxContext.setViewportBackground(viewport, PRINT3D_BACKGROUND_COLOR, PRINT3D_BACKGROUND_COLOR);
				} // end of if() block
				backgroundSet.invalidate();
				
				
				
				
				
				calculateScaleFactor();
				
				// render the bitmap
				renderOffscreenSurface(null, null, true, true);

				String saveFilePath = OSAdapter.getSingleton().getTempPath();
				String saveFileName = OSAdapter.getSingleton().getTempFileName(saveFilePath, "PRINT_IMAGE", ".BMP");
				
				// get a JPG of the graphics scene
				saveJPGSnapshot(saveFileName, viewportWidth, viewportHeight);
				
				SerializableImage printImage = new SerializableImage(saveFileName);
				
				int imageHandle = printImage.getImage().getHandle();
				int graphicsHandle = targetGraphics.getHandle();
				
				double unitConversionFactor = targetGraphics.getLogicalSizeX(1.0f);
				
				GdiPlusContext.getSingleton().bltGPImage(graphicsHandle, imageHandle, 1.0d * colorScaleFactor, 0, 0, 1.0d * colorScaleFactor, controlPlane.x, controlPlane.y);
				
				printImage.dispose();
				File.delete(saveFileName);
				
				if(useWhiteBackground) {
					dxContext.setViewportBackground(viewport, topBackgroundColor, bottomBackgroundColor);
				} // end of if() block
				backgroundSet.invalidate();
			} else {
				ApplicationContext.advise("Printing failed!");
			} // end of if() block
		} catch(Exception exception) {
			ApplicationContext.advise("Printing failed!");
			
			Console.WriteLine(exception.StackTrace);
		} finally {
			// Runs on both success and failure, so the canvas always leaves 3D print mode and the
			// scale factor is rebuilt for the screen.
			print3DImage = false;
			print3DUsingSoftware = false;
			calculateScaleFactor();
		} // end of try() block
	} // end of print3D() method
    
    
} // end of GeometryCanvas class
} // end of com.renvonix.ui.directX namespace
