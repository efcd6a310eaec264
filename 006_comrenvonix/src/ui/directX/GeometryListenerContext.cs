/*
 * Keeps the geometry canvases of a view together with the one listener that currently handles
 * their input, and keeps the two in step. Adding a canvas attaches the current listener to it and
 * may make it active. Removing a canvas detaches the listener and picks a new active canvas.
 * setCurrentListener attaches a listener to every canvas and resetCurrentListener detaches it; the
 * two must alternate, since a listener can only be set while none is current. Each change of
 * listener is reported through the alerter, and most methods lock on the instance.
 */
using java.lang;
using java.util;

using com.ms.vjsharp.cor;

using com.renvonix.utils;
using com.renvonix.geometry;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;

using System.Runtime.CompilerServices;

namespace com.renvonix.ui.directX
{

public sealed class GeometryListenerContext
{
	/// <summary>
	/// Set to the first canvas ever made active, and after that changed only by setLastCanvas.
	/// </summary>
	private GeometryCanvas lastCanvas;
	/// <summary>
	/// The canvas that can show the selection indicator; addCanvas and removeCanvas keep it set
	/// whenever a canvas remains.
	/// </summary>
	private GeometryCanvas activeCanvas;
	public readonly com.renvonix.utils.Alerter alerter;
	/// <summary>
	/// Holds each canvas once; addCanvas asserts against duplicates and removeCanvas asserts the
	/// canvas is present.
	/// </summary>
	private Sequence canvases;
	private GeometryListener currentListener;
	/// <summary>
	/// Taken from the first listener set when none was given, and reactivated by activateDefault.
	/// </summary>
	private GeometryListener defaultListener;
	private com.renvonix.utils.IExceptionHandler exceptionHandler;
    
        [MethodImpl(MethodImplOptions.Synchronized)] 
	public void activateDefault()
	{
		if (this.defaultListener != null)
		{
			this.defaultListener.activate();
		}
	}

        [MethodImpl(MethodImplOptions.Synchronized)] 
	public void addCanvas(GeometryCanvas canvas)
	{
		bool expected = true;
		// The assertion holds only when the canvas is not yet held, so adding the same canvas
		// twice fails it.
		com.renvonix.utils.ErrorHandling.assert(this.canvases.contains(canvas)?false:expected);
		this.canvases.add(canvas);
		if (this.currentListener != null)
		{
			// A canvas added while a listener is current feeds that listener at once, without
			// clearing its viewport.
			GeometryListenerContext.setListenerOnCanvas(this.currentListener, canvas);
		}
		if (this.activeCanvas == null)
		{
			// The first canvas becomes active; with only one canvas, setActiveCanvas leaves its
			// indicator off.
			this.setActiveCanvas(canvas);
		}
	}
    
        [MethodImpl(MethodImplOptions.Synchronized)] 
	public GeometryCanvas getActiveCanvas()
	{
		return this.activeCanvas;
	}
    
        [MethodImpl(MethodImplOptions.Synchronized)] 
	public GeometryListener getCurrentListener()
	{
		return this.currentListener;
	}
    
        [MethodImpl(MethodImplOptions.Synchronized)] 
	public GeometryListener getDefaultListener()
	{
		return this.defaultListener;
	}
	public com.renvonix.utils.IExceptionHandler getExceptionHandler()
	{
		return this.exceptionHandler;
	}
	public GeometryCanvas getLastCanvas()
	{
		return this.lastCanvas;
	}
    
        [MethodImpl(MethodImplOptions.Synchronized)] 
	public void invalidateAllCanvases()
	{
		// Runs the invalidating helper over every canvas, so each one redraws.
		this.processAllCanvases(new GeometryListenerContext.GeometryListenerContextAnonymousInnerClassHelper(this,this));
	}
	public class GeometryListenerContextAnonymousInnerClassHelper:GeometryCanvasFunction
	{
		public override void  executeCanvas(GeometryCanvas canvas)
		{
			canvas.invalidate();
		}
		private GeometryListenerContext enclosingInstance;
		public GeometryListenerContextAnonymousInnerClassHelper(GeometryListenerContext enclosingInstance, GeometryListenerContext enclosing_this)
		{
			InitBlock(enclosingInstance, enclosing_this);
		}
		private void  InitBlock(GeometryListenerContext enclosingInstance, GeometryListenerContext enclosing_this)
		{
			this.enclosingInstance = enclosingInstance;
		}
	}
    
        [MethodImpl(MethodImplOptions.Synchronized)] 
	public void processAllCanvases(GeometryCanvasFunction function)
	{
		// Applies the function to each held canvas while this instance's lock is held.
		Applying.forEach(this.canvases, function);
	}
    
        [MethodImpl(MethodImplOptions.Synchronized)] 
	public void removeCanvas(GeometryCanvas canvas)
	{
		com.renvonix.utils.ErrorHandling.assert(this.canvases.contains(canvas));
		this.canvases.remove(canvas);
		if (this.currentListener != null)
		{
			// Drops the listener's handlers from the removed canvas so it no longer feeds input to
			// the listener.
			GeometryListenerContext.resetListenerOnCanvas(this.currentListener,canvas);
		}
		if (canvas == this.activeCanvas)
		{
			// When the active canvas goes, the first remaining canvas takes over, or null if none
			// remain; removing active A from [A,B,C] makes B active.
			this.setActiveCanvas(!this.canvases.isEmpty()?(GeometryCanvas) this.canvases.front():null);
		}
	}
    
        [MethodImpl(MethodImplOptions.Synchronized)] 
	public void setActiveCanvas(GeometryCanvas activeCanvas)
	{
		// Setting the same canvas again does nothing: no redraw and no listener update.
		if (this.activeCanvas != activeCanvas)
		{
			if (this.activeCanvas != null)
			{
				// The old canvas loses its indicator and is invalidated so the change gets drawn.
				this.activeCanvas.setShowIndicator(false);
                                this.activeCanvas.invalidate();
			}
			this.activeCanvas = activeCanvas;
			if (this.activeCanvas != null)
			{
				// lastCanvas is filled here only once, by the first canvas ever activated.
				if (this.lastCanvas == null)
				{
					this.lastCanvas = activeCanvas;
				}
				// The indicator shows only when there is a choice: with canvases [A,B], activating
				// B shows it, and with one canvas it stays off.
				this.activeCanvas.setShowIndicator(this.canvases.size() > 1);
                                this.activeCanvas.invalidate();
			}
			if (this.currentListener != null)
			{
				// The listener hears of the switch after the fields are updated, so it sees the
				// new active canvas.
				this.currentListener.updateActiveCanvas();
			}
		}
	}
	public void setExceptionHandler(com.renvonix.utils.IExceptionHandler exceptionHandler)
	{
		this.exceptionHandler = exceptionHandler;
	}
    
        [MethodImpl(MethodImplOptions.Synchronized)] 
	public void setDefaultListener(GeometryListener defaultListener)
	{
		this.defaultListener = defaultListener;
	}
	private int rolloverDelay;
	public void setRolloverDelay(int rolloverDelayInMilliseconds)
	{
		this.rolloverDelay = rolloverDelayInMilliseconds;
		// The delay is stored so that setCurrentListener can also hand it to listeners set later.
		if (currentListener!=null) currentListener.setRolloverDelay(rolloverDelay);
	}
    


	/// <summary>
	/// Walks down from the current listener through getLastListener while each listener reports
	/// itself stacked, and returns the first one of the given class, or null; with C stacked on B
	/// on A, asking for A's class checks C, then B, then A.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)] 
	public GeometryListener stackContainsListener(java.lang.Class listenerClass)
	{
		GeometryListener probeListener = this.currentListener;
		bool result = listenerClass.isInstance(probeListener);
		while (!result && probeListener != null && probeListener.isStacked())
		{
			probeListener = probeListener.getLastListener();
			result = probeListener == null?false:listenerClass.isInstance(probeListener);
		}
		return !result?null:probeListener;
	}
	
    	[MethodImpl(MethodImplOptions.Synchronized)] 
	public void resetCurrentListener()
	{
		// Resetting with no current listener fails the assertion.
		com.renvonix.utils.ErrorHandling.assert(this.currentListener != null);
		// The helper reads currentListener, so the detaching must happen before the field is
		// cleared below.
		this.processAllCanvases(new GeometryListenerContext.GeometryListenerContextAnonymousInnerClassHelper2(this,this));
		// Clearing the field and then telling the alerter of a null listener lets watchers see
		// that no listener is current.
		this.currentListener = null;
		((Notable) this.alerter).noteChanges(null);
	}

	public class GeometryListenerContextAnonymousInnerClassHelper2 : GeometryCanvasFunction
	{
		public override void  executeCanvas(GeometryCanvas canvas)
		{
			GeometryListenerContext.resetListenerOnCanvas(enclosingInstance.currentListener, canvas);
		}
		private GeometryListenerContext enclosingInstance;
		public GeometryListenerContextAnonymousInnerClassHelper2(GeometryListenerContext enclosingInstance, GeometryListenerContext enclosing_this)
		{
			InitBlock(enclosingInstance, enclosing_this);
		}
		private void  InitBlock(GeometryListenerContext enclosingInstance, GeometryListenerContext enclosing_this)
		{
			this.enclosingInstance = enclosingInstance;
		}
	}

	[MethodImpl(MethodImplOptions.Synchronized)] 
	public void setCurrentListener(GeometryListener currentListener)
	{
		this.setCurrentListener(currentListener, false);
	}

	[MethodImpl(MethodImplOptions.Synchronized)] 
	public void setCurrentListener(GeometryListener currentListener, bool clearViewport)
	{
		// A listener can only be set when none is current, so resetCurrentListener must come
		// first.
		com.renvonix.utils.ErrorHandling.assert(this.currentListener == null);
		// The first listener ever set becomes the default if none was given.
		if (this.defaultListener == null)
		{
			this.defaultListener = currentListener;
		}
		this.currentListener = currentListener;
		// Hands over the stored rollover delay before the listener is attached.
		currentListener.setRolloverDelay(this.rolloverDelay);
		// Attaches the listener to every canvas and passes clearViewport through to each addCanvas
		// call.
		this.processAllCanvases(new GeometryListenerContext.GeometryListenerContextAnonymousInnerClassHelperB(this,this,currentListener,clearViewport));
		((Notable) this.alerter).noteChanges(currentListener);

	}

	/// <summary>
	/// Carries the listener and the clearViewport flag into the per-canvas attach step.
	/// </summary>
	public class GeometryListenerContextAnonymousInnerClassHelperB : GeometryCanvasFunction
	{
		public readonly GeometryListener listener;
		public readonly bool clearViewport;
		public override void executeCanvas(GeometryCanvas canvas)
		{
			GeometryListenerContext.setListenerOnCanvas(this.listener, canvas, this.clearViewport);
		}
		public GeometryListenerContextAnonymousInnerClassHelperB(GeometryListenerContext enclosingInstance, GeometryListenerContext enclosing_this, GeometryListener currentListener, bool clearViewport)
		{
			InitBlock(enclosingInstance, enclosing_this, currentListener, clearViewport);
			this.listener = currentListener;
			this.clearViewport = clearViewport;
		}
		private void InitBlock(GeometryListenerContext enclosingInstance, GeometryListenerContext enclosing_this, GeometryListener currentListener, bool clearViewport)
		{
			this.enclosingInstance = enclosingInstance;
		}
		private GeometryListenerContext enclosingInstance;
	}

	[MethodImpl(MethodImplOptions.Synchronized)] 
	public void setLastCanvas(GeometryCanvas lastCanvas)
	{
		this.lastCanvas = lastCanvas;
	}
	/// <summary>
	/// The canvas forgets the listener first, and then the listener removes its handlers from it.
	/// </summary>
	private static void resetListenerOnCanvas(GeometryListener listener, GeometryCanvas canvas)
	{
		canvas.setListener(null);
		listener.removeHandlers(canvas);
	}
	private static void setListenerOnCanvas(GeometryListener listener, GeometryCanvas canvas)
	{
		GeometryListenerContext.setListenerOnCanvas(listener, canvas, false);
	}
	/// <summary>
	/// The canvas learns its listener first, then the listener adds its handlers and registers the
	/// canvas; the two-argument form passes clearViewport as false.
	/// </summary>
	private static void setListenerOnCanvas(GeometryListener listener, GeometryCanvas canvas, bool clearViewport)
	{
		canvas.setListener(listener);
		listener.addHandlers(canvas);
	    listener.addCanvas(canvas,clearViewport);
	}

    public GeometryListenerContext() {
	// canvases starts as an empty jgl Array, and the readonly alerter is created here once.
	this.alerter =new com.renvonix.utils.Alerter();
	this.canvases =new com.fenvovio.jgl.Array();
    }

}
}
