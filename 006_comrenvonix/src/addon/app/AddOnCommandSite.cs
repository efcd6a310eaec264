using System;
using System.Runtime.InteropServices;
using com.renvonix.addon.client;
using RenvonixAddOn;
using com.renvonix.engineering.ui;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.ms.lang;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.com;
using com.ms.vjsharp.cor;
using com.renvonix.design.app;
using com.renvonix.design.ui;
using com.renvonix.engineering.app;
using com.renvonix.utils;
using com.renvonix.drawing.app;

namespace com.renvonix.addon.app
{
	/// <summary>
	/// Command site handed to an add-on command. Implements IADAddOnCommandSite.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)] 
	[ComVisible(true)]
	[JavaInterfaces("1;RenvonixAddOn/IADAddOnCommandSite;")]
	public partial class AddOnCommandSite : IADAddOnCommandSite
	{
		/// <summary>
		/// HRESULT returned to the caller for an unexpected failure.
		/// </summary>
		private const int STD_E_UNEXPECTED = -2147418113;
		/// <summary>
		/// The add-on that owns the command.
		/// </summary>
		private AddOn addOn;
		/// <summary>
		/// The browser hosting the command.
		/// </summary>
		private StandardBrowser browser;
		/// <summary>
		/// The panel docked on the left side of the browser for the add-on's UI, if any.
		/// </summary>
		private com.ms.wfc.ui.Panel tabPanel;
		/// <summary>
		/// The add-on command served by this site.
		/// </summary>
		private IRenvonixAddOnCommand addOnCommand;
		/// <summary>
		/// Add-On listener that keeps the command active in the viewer.
		/// </summary>
		private AddOnListener listener;
		/// <summary>
		/// Set while the listener is terminating.
		/// </summary>
		private bool isListenerTerminating;
		/// <summary>
		/// Delegate used to process a worldToScreen function from the canvas.
		/// </summary>
		private WorldToScreenInvoker worldToScreenInvoker;
		/// <summary>
		/// Delegate used to process a screenToWorld function from the canvas.
		/// </summary>
		private ScreenToWorldInvoker screenToWorldInvoker;
		/// <summary>
		/// The canvas being drawn while a render callback runs; null otherwise.
		/// </summary>
		private com.renvonix.ui.directX.GeometryCanvas m_Canvas;
		
		/// <summary>
		/// Creates the command site for an add-on command hosted in a browser.
		/// </summary>
		/// <param name="browser">The UI standard browser.</param>
		/// <param name="cmdRenvonixAddOn">The com type from renvonix command</param>
		/// <param name="addOn">AddOn type</param>
		public AddOnCommandSite(StandardBrowser browser,IRenvonixAddOnCommand cmdRenvonixAddOn,AddOn addOn) : base()
		{
			this.m_Canvas = null;
			// Both invokers bind to their target methods by name, so renaming worldToScreenInvoke
			// or screenToWorldInvoke breaks the marshalled conversion.
			this.worldToScreenInvoker = new WorldToScreenInvoker(this,"worldToScreenInvoke");
			this.screenToWorldInvoker = new ScreenToWorldInvoker(this,"screenToWorldInvoke");
			this.addOnCommand = cmdRenvonixAddOn;
			this.browser = browser;
			this.addOn = addOn;
		}
		
		
		/// <summary>
		/// Sets whether the listener is terminating.
		/// </summary>
		/// <param name="isListenerTerminating">specifies whether were terminating or not</param>
		public virtual void  setIsListenerTerminating(bool isListenerTerminating)
		{
			this.isListenerTerminating = isListenerTerminating;
		}
		
		
		/// <summary>
		/// This methos is used to set the listener for the AddOnCommandSite object.
		/// </summary>
		/// <param name="listener">the add-on listener used for processing the terminating case.</param>
		public virtual void  setListener(AddOnListener listener)
		{
			this.listener = listener;
		}
		
		
		/// <summary>
		/// Sets the panel docked for the add-on's UI.
		/// </summary>
		/// <param name="tabPanel">the left tab panel.</param>
		public virtual void  setTabPanel(com.ms.wfc.ui.Panel tabPanel)
		{
			this.tabPanel = tabPanel;
		}
		
		
		/// <summary>
		/// This method is called from the native code and will invoke the conversion for the world to canvas a 3d point. 
		/// </summary>
		/// <param name="xyzCoordinates">XYZ point</param>
		/// <returns>System.Array</returns>
		public virtual System.Array  WorldToScreen(ref System.Array xyzCoordinates)
		{
			double[] input = (double[]) xyzCoordinates;
			int[] ints = null;
			com.renvonix.ui.directX.GeometryCanvas canvas = null;
			ContextViewer viewer = this.getViewer();
			
			try
			{
				// While a render callback is running, the canvas being drawn takes priority.
				// Otherwise the active canvas is used, and only a SceneViewer can supply one.
				if (this.m_Canvas == null)
				{
					if (viewer is SceneViewer)
					{
						canvas = ((SceneViewer) viewer).getActiveCanvas();
					}
				}
				else
				{
					canvas = this.m_Canvas;
				}
				
				// The input must hold exactly x, y and z. Any other length, or no canvas, leaves
				// ints null and the call fails below.
				if (canvas != null && input.Length == 3)
				{
					PointXYZ point3d = new PointXYZ(input[0], input[1], input[2]);
					Point point = null;
					// The canvas must be reached on its own UI thread. When the caller is on
					// another thread, the conversion is marshalled through the invoker delegate,
					// and the result comes back as an object that is cast to Point.
					if (canvas.getInvokeRequired())
					{
						point = (Point) canvas.invoke(this.worldToScreenInvoker, new System.Object[] { canvas, point3d });
					}
					else
					{
						point = this.worldToScreenInvoke(canvas, point3d);
					}
					ints = new int[] { point.x, point.y };
				}
			}
			catch (System.Exception)
			{
				throw new com.ms.com.ComFailException(STD_E_UNEXPECTED);
			}
			
			// This covers the cases where no conversion ran: there was no canvas or the input had
			// the wrong length.
			if (ints == null)
			{
				throw new com.ms.com.ComFailException(STD_E_UNEXPECTED);
			}
			
			return ints;
		}
		
		
		/// <summary>
		/// This method is called from the native code and will invoke the conversion for the world point of a canvas point. 
		/// </summary>
		/// <param name="xyCoordinates">XY point</param>
		/// <returns>System.Array</returns>
		public virtual System.Array  ScreenToWorld(ref System.Array xyCoordinates)
		{
			int[] input = (int[]) xyCoordinates;
			double[] doubles = null;
			com.renvonix.ui.directX.GeometryCanvas canvas = null;
			ContextViewer viewer = this.getViewer();
			
			try
			{
				if (this.m_Canvas == null)
				{
					if (viewer is SceneViewer)
					{
						canvas = ((SceneViewer) viewer).getActiveCanvas();
					}
				}
				else
				{
					canvas = this.m_Canvas;
				}
				
				// Exactly two screen coordinates are required, for example {120, 45}. Anything
				// else gives E_UNEXPECTED.
				if (canvas != null && input.Length == 2)
				{
					PointXYZ point3d = null;
					if (canvas.getInvokeRequired())
					{
						// The int[] is passed through unchanged, and screenToWorldInvoke reads
						// only elements 0 and 1.
						point3d = (PointXYZ) canvas.invoke(this.screenToWorldInvoker, new System.Object[] { canvas, input });
					}
					else
					{
						point3d = this.screenToWorldInvoke(canvas, input);
					}
					doubles = new double[] { point3d.x, point3d.y, point3d.z };
				}
			}
			catch (System.Exception)
			{
				throw new com.ms.com.ComFailException(STD_E_UNEXPECTED);
			}
			
			if (doubles == null)
			{
				throw new com.ms.com.ComFailException(STD_E_UNEXPECTED);
			}
			
			return doubles;
		}
		
		
		/// <summary>
		/// This method starts recording and observing of all changes made in the renvonix sessions.
		/// </summary>
		public virtual void  StartChangingModel()
		{
			// Model changes are recorded only for an engineering browser. Other browsers do
			// nothing here.
			if (browser is EngineeringBrowser)
			{
				((EngineeringBrowser) browser).getEngineeringContext().getEngineeringSession().getRootSession().startRecordingAndObserving();
			}
		}
		
		
		/// <summary>
		/// This method stops the recording and observing sessions of changes made in the renvonix sessions. For example, if your add-on is making changes such as adding features into the model, those commands should be in between the start and stop changing methods.
		/// </summary>
		public virtual void  StopChangingModel()
		{
			if (browser is EngineeringBrowser)
			{
				((EngineeringBrowser) browser).getEngineeringContext().getEngineeringSession().getRootSession().stopRecordingAndObserving();
			}
		}
		
		
		/// <summary>
		/// Invalidates and allows to repaint the entire canvas.
		/// </summary>
		public virtual void  InvalidateCanvas()
		{
			ContextViewer viewer = this.getViewer();
			if (viewer != null)
			{
				viewer.getListenerContext().processAllCanvases(new RefreshCanvasFunction(this,viewer));
			}
		}
		
		
		/// <summary>
		/// Update the viewing extents, repaint the canvas.
		/// </summary>
		public virtual void  UpdateCanvas()
		{
			// Invalidation runs first, so each canvas refreshes its viewing extents before the
			// viewer updates.
			this.InvalidateCanvas();
			
			ContextViewer viewer = this.getViewer();
			if (viewer is SceneViewer)
			{
				((SceneViewer) viewer).update();
			}
		}
		
		
		/// <summary>
		/// Adds or removes the add-on's override render handler on every canvas of the viewer.
		/// </summary>
		/// <param name="override">the override value of true or false.</param>
		public virtual void  OverrideRender(bool @override)
		{
			ContextViewer viewer = this.getViewer();
			if (viewer != null)
			{
				viewer.getListenerContext().processAllCanvases(new OverrideRenderFunction(this,@override));
			}
		}
		
		
		/// <summary>
		/// Adds or removes the add-on's override 3d render handler on every canvas of the viewer.
		/// </summary>
		/// <param name="override">the override value of true or false.</param>
		public virtual void  Override3DRender(bool @override)
		{
			ContextViewer viewer = this.getViewer();
			if (viewer != null)
			{
				viewer.getListenerContext().processAllCanvases(new Override3DRenderFunction(this,@override));
			}
		}
		
		
		/// <summary>
		/// Returns the DirectX device of the canvas being rendered, or null.
		/// </summary>
		/// <param name="bClearViewPort">clears the viewport if true.</param>
		/// <returns>object</returns>
		public virtual System.Object  Begin3DDisplay(bool bClearViewPort)
		{
			System.Object returnValue = null;
			try
			{
				// A device is only available while a render callback is running. At other times
				// this returns null.
				if (this.m_Canvas != null)
				{
					returnValue = this.m_Canvas.GetDXDeviceForAddOns(bClearViewPort);
				}
			}
			catch (System.Exception e)
			{
				java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				java.lang.System.@out.println("Exception from Canvas.GetDXDeviceForAddOns () : " + ex.ToString());
			}
			return returnValue;
		}
		
		
		/// <summary>
		/// This method is called once the rendering is finished and releases the device context.
		/// </summary>
		public virtual void  End3DDisplay()
		{
			try
			{
				if (this.m_Canvas != null)
				{
					this.m_Canvas.ReleaseDXDeviceForAddOns();
				}
			}
			catch (System.Exception e)
			{
				java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				java.lang.System.@out.println("Exception from Canvas.ReleaseDXDeviceForAddOns () : " + ex.ToString());
			}
		}
		
		
		/// <summary>
		/// If the Add-On dispatches other addons this method is used to activate that command.
		/// </summary>
		/// <param name="cmdAddOn">IRenvonixAddOnCommand</param>
		public virtual void  InvokeNewCommand(IRenvonixAddOnCommand cmdAddOn)
		{
			if (cmdAddOn != null)
			{
				AddOnCommandSite.InvokeCommand(addOn,cmdAddOn,browser);
			}
		}
		
		
		/// <summary>
		/// Enable / disable rendering for the canvas with this method. Specific for predefined render callbacks.
		/// </summary>
		/// <param name="bEnableRender">the value for rendering</param>
		public virtual void  EnableOnRenderCallback(bool bEnableRender)
		{
			// Enabling first removes the override handler, so the add-on is hooked either after
			// the canvas draws or in place of it, never both. Disabling removes both kinds.
			if (bEnableRender)
			{
				this.unregisterOverrideRenderHandler();
				this.registerPostRenderHandler();
			}
			else
			{
				this.unregisterPostRenderHandler();
				this.unregisterOverrideRenderHandler();
			}
		}
		
		
		/// <summary>
		/// Enable / disable rendering for the 3d canvas with this method. Specific for predefined 3d render callbacks.
		/// </summary>
		/// <param name="bEnableRender">the value for rendering</param>
		public virtual void  EnableOn3DRenderCallback(bool bEnableRender)
		{
			// This follows the same rule as EnableOnRenderCallback, applied to the 3D post and
			// override handlers.
			if (bEnableRender)
			{
				this.unregisterOverride3DRenderHandler();
				this.registerPost3DRenderHandler();
			}
			else
			{
				this.unregisterPost3DRenderHandler();
				this.unregisterOverride3DRenderHandler();
			}
		}
		
		
		/// <summary>
		/// Enable / disable extents for the sceneviewing canvas. Extents are used for scene building.
		/// </summary>
		/// <param name="bEnableExtents">the value of extents</param>
		public virtual void  EnableExtentsCallback(bool bEnableExtents)
		{
			// Removing first means that enabling twice never leaves two extents providers on a
			// canvas.
			this.unregisterExtentsHandler();
			if (bEnableExtents)
			{
				this.registerExtentsHandler();
			}
		}
		
		
		/// <summary>
		/// Called when the Add-on is finished. Without a listener the site cleans up directly; the viewer's default listener is then activated.
		/// </summary>
		public virtual void  Terminate()
		{
			// When a listener exists, cleanup is not done here. Activating the default listener
			// below applies in both cases.
			if (this.listener == null)
			{
				this.internalTerminate();
			}
			
			ContextViewer viewer = this.getViewer();
			if (viewer != null)
			{
				viewer.activateDefaultListener();
			}
		}
		
		
		/// <summary>
		/// Update toolbars - For dynamically adding/subtracting buttons.
		/// </summary>
		public virtual void  UpdateToolbars()
		{
			browser.refreshCommandMap();
		}
		
		
		/// <summary>
		/// Gets the viewport hwnd, or -1 when no canvas is being rendered.
		/// </summary>
		/// <returns>int</returns>
		public virtual int  GetViewportHwnd()
		{
			// -1 tells the caller that there is no canvas, because m_Canvas is set only during a
			// render callback.
			int returnValue;
			if (this.m_Canvas != null)
			{
				returnValue = this.m_Canvas.getHandle();
			}
			else
			{
				returnValue = - 1;
			}
			return returnValue;
		}
		
		
		/// <summary>
		/// Gets the viewer of the browser.
		/// </summary>
		/// <returns>ContextViewer</returns>
		[JavaFlags(0)]
		public virtual ContextViewer  getViewer()
		{
			// Only a DesignEditor or a DrawingBrowser has a viewer. For any other browser this is
			// null, and every viewer-based call becomes a no-op.
			ContextViewer viewer = null;
			if (browser is DesignEditor)
			{
				viewer = ((DesignEditor) browser).getViewer();
			}
			else if (browser is DrawingBrowser)
			{
				viewer = ((DrawingBrowser) browser).getViewer();
			}
			return viewer;
		}
		
		
		/// <summary>
		/// Removes the tab panel, releases the command and unregisters all canvas handlers.
		/// </summary>
		[JavaFlags(0)]
		public virtual void  internalTerminate()
		{
			// The panel is only set when the command asked for a tab in InvokeCommand.
			if (this.tabPanel != null)
			{
				this.browser.removeLeftDockingNode(this.tabPanel);
			}
			if (this.addOnCommand != null)
			{
				// The reference is nulled after release, so a second internalTerminate skips it,
				// and render callbacks stop calling into the add-on.
				System.Runtime.InteropServices.Marshal.ReleaseComObject(addOnCommand);
				this.addOnCommand = null;
			}
			
			// All five handler kinds are removed whichever ones were registered, so termination
			// needs no record of what the add-on enabled.
			this.unregisterExtentsHandler();
			this.unregisterPostRenderHandler();
			this.unregisterOverrideRenderHandler();
			this.unregisterPost3DRenderHandler();
			this.unregisterOverride3DRenderHandler();
			
			this.listener = null;
		}
		
		
		/// <summary>
		/// Sets up the extents callback for the sceneviewing canvas.
		/// </summary>
		[JavaFlags(0)]
		public virtual void  registerExtentsHandler()
		{
			try
			{
				ContextViewer viewer = this.getViewer();
				if (viewer != null)
				{
					viewer.getListenerContext().processAllCanvases(new AddExtentsProviderFunction(this));
				}
			}
			catch (System.Exception)
			{
				throw new com.ms.com.ComFailException(STD_E_UNEXPECTED);
			}
		}
		
		
		/// <summary>
		/// Sets up the post rendering callback for the sceneviewing canvas.
		/// </summary>
		[JavaFlags(0)]
		public virtual void  registerPostRenderHandler()
		{
			ContextViewer viewer = this.getViewer();
			
			
			if (viewer != null)
			{
				viewer.getListenerContext().processAllCanvases(new AddPostRenderFunction(this));
			}
		}
		
		
		/// <summary>
		/// Sets up the post 3d rendering callback for the sceneviewing canvas.
		/// </summary>
		[JavaFlags(0)]
		public virtual void  registerPost3DRenderHandler()
		{
			ContextViewer viewer = this.getViewer();
			
			
			if (viewer != null)
			{
				viewer.getListenerContext().processAllCanvases(new AddPost3DRenderFunction(this));
			}
		}
		
		
		/// <summary>
		/// This method is used for cleanup when processing an unregister for extents rendering.
		/// </summary>
		[JavaFlags(0)]
		public virtual void  unregisterExtentsHandler()
		{
			try
			{
				ContextViewer viewer = this.getViewer();
				if (viewer != null)
				{
					com.renvonix.ui.directX.GeometryListenerContext listenerContext = viewer.getListenerContext();
					if (listenerContext != null)
					{
						listenerContext.processAllCanvases(new RemoveExtentsProviderFunction(this));
					}
				}
			}
			catch (System.Exception)
			{
				throw new com.ms.com.ComFailException(STD_E_UNEXPECTED);
			}
		}
		
		
		/// <summary>
		/// This method is used for cleanup when processing an un-register for the post render callback to the canvas.
		/// </summary>
		[JavaFlags(0)]
		public virtual void  unregisterPostRenderHandler()
		{
			ContextViewer viewer = this.getViewer();
			if (viewer != null)
			{
				com.renvonix.ui.directX.GeometryListenerContext listenerContext = viewer.getListenerContext();
				if (listenerContext != null)
				{
					listenerContext.processAllCanvases(new RemovePostRenderFunction(this));
				}
			}
		}
		
		
		/// <summary>
		/// This method is used for cleanup when processing an un-register for the override render callback to the canvas.
		/// </summary>
		[JavaFlags(0)]
		public virtual void  unregisterOverrideRenderHandler()
		{
			ContextViewer viewer = this.getViewer();
			if (viewer != null)
			{
				com.renvonix.ui.directX.GeometryListenerContext listenerContext = viewer.getListenerContext();
				if (listenerContext != null)
				{
					listenerContext.processAllCanvases(new RemoveOverrideRenderFunction(this));
				}
			}
		}
		
		
		/// <summary>
		/// This method is used for cleanup when processing an un-register for the post 3d render callback to the canvas.
		/// </summary>
		[JavaFlags(0)]
		public virtual void  unregisterPost3DRenderHandler()
		{
			ContextViewer viewer = this.getViewer();
			if (viewer != null)
			{
				com.renvonix.ui.directX.GeometryListenerContext listenerContext = viewer.getListenerContext();
				if (listenerContext != null)
				{
					listenerContext.processAllCanvases(new RemovePost3DRenderFunction(this));
				}
			}
		}
		
		
		/// <summary>
		/// This method is used for cleanup when processing an un-register for the override 3d render callback to the canvas.
		/// </summary>
		[JavaFlags(0)]
		public virtual void  unregisterOverride3DRenderHandler()
		{
			ContextViewer viewer = this.getViewer();
			if (viewer != null)
			{
				com.renvonix.ui.directX.GeometryListenerContext listenerContext = viewer.getListenerContext();
				if (listenerContext != null)
				{
					listenerContext.processAllCanvases(new RemoveOverride3DRenderFunction(this));
				}
			}
		}
		/// <summary>
		/// This is a static method that is meant to be called to invoke a specific add-on action. 
		/// For example, this static method is called to invoke the add-on when it is initially selected from the add-ons list.
		/// If the command already has a site, the command is ended instead.
		/// </summary>
		/// <param name="addOn">the add-on object</param>
		/// <param name="cmdAddOn">the com add-on command object</param>
		/// <param name="parentBrowser">the parent browser</param>
		public static void  InvokeCommand(AddOn addOn,IRenvonixAddOnCommand cmdAddOn,StandardBrowser parentBrowser)
		{
			IADAddOnCommandSite commandSite = null;
			FlatPanel tabPanel = null;
			
			try
			{
				// If the command already has a site, it is running, so this invocation ends it
				// instead of starting it. A null command gets a new site, and the AddTab call then
				// fails into the empty catch.
				commandSite = (cmdAddOn == null)?null:cmdAddOn.CommandSite;
				if (commandSite == null)
				{
					commandSite = new AddOnCommandSite(parentBrowser,cmdAddOn,addOn);
					
					tabPanel = null;
					// The panel is docked before OnShowUI, so the handle passed to the add-on
					// belongs to a window that is already in the browser.
					if (cmdAddOn.AddTab())
					{
						tabPanel = new FlatPanel(true);
						String tabName = null;
						// If TabName fails, the failure is ignored. The name then falls back to
						// the add-on's friendly name, or to its menu text when there is none.
						try
						{
							tabName = cmdAddOn.TabName;
						}
						catch (System.Exception)
						{
						}
						if (tabName == null)
						{
							tabName = (addOn.getFriendlyName() == null)?addOn.getMenuText():addOn.getFriendlyName();
						}
						tabPanel.setText(tabName);
						parentBrowser.addLeftDockingNode(tabPanel, false);
						int hwnd = tabPanel.getHandle();
						cmdAddOn.OnShowUI(hwnd);
						((AddOnCommandSite) commandSite).setTabPanel(tabPanel);
					}
					
					// The site is stored on the command only after the panel is set up. A later
					// InvokeCommand then sees the site and takes the ending path.
					cmdAddOn.CommandSite = commandSite;
					// A two-way toggle completes at once and stays on until it is invoked again.
					// Any other command is kept active by an AddOnListener that the site holds for
					// termination.
					if (cmdAddOn.IsTwoWayToggle())
					{
						cmdAddOn.OnComplete();
					}
					else
					{
						AddOnListener listener = new AddOnListener(parentBrowser,addOn,cmdAddOn,commandSite,tabPanel,"");
						((AddOnCommandSite) commandSite).setListener(listener);
						listener.activate();
					}
				}
				else
				{
					// A toggle has no listener, so the site is cleaned up and released here.
					// Otherwise, switching to the default listener ends the running command.
					if (cmdAddOn.IsTwoWayToggle())
					{
						cmdAddOn.OnTerminate();
						((AddOnCommandSite) commandSite).internalTerminate();
						ComLib.release(commandSite);
						commandSite = null;
					}
					else
					{
						AddOnCommandSite.activateDefaultListener(parentBrowser);
						cmdAddOn.OnTerminate();
					}
					// The command reference is released once the command has terminated.
					ComLib.release(cmdAddOn);
					cmdAddOn = null;
				}
			}
			catch (System.Exception)
			{
			}
		}
		
		/// <summary>
		/// Only a DesignEditor is handled. For other browsers, ending a non-toggle command does not
		/// switch listeners.
		/// </summary>
		private static void  activateDefaultListener(StandardBrowser browser)
		{
			if (browser is DesignEditor)
			{
				SceneViewer viewer = ((DesignEditor) browser).getActiveSceneViewer();
				viewer.activateDefaultListener();
			}
		}
		
		private void  onGetExtents(System.Object sender,Event @event)
		{
			try
			{
				com.renvonix.ui.directX.GeometryCanvas canvas = (com.renvonix.ui.directX.GeometryCanvas) sender;
				ContextViewer viewer = this.getViewer();
				
				
				if (viewer is DesignSceneViewer)
				{
					DesignSceneBuilder sceneBuilder = (DesignSceneBuilder) ((DesignSceneViewer) viewer).getSceneBuilderForCanvas(canvas);
					if (sceneBuilder != null)
					{
						System.Array extents = this.addOnCommand.Extents;
						// The add-on must return exactly six values: minimum x, y, z, then maximum
						// x, y, z. For example, {0,0,0,10,5,2} gives a box from (0,0,0) to
						// (10,5,2). Any other length adds nothing.
						if (extents != null && extents.Length == 6)
						{
							double[] ex = new double[6];
							int count = 0;
							// A COM array may not start at index 0, so the source is walked by its
							// own bounds while count fills ex from 0.
							for (int inpoint = extents.GetLowerBound(0); inpoint <= extents.GetUpperBound(0); inpoint++)
							{
								ex[count] = (double) extents.GetValue(inpoint);
								count++;
							}
							ExtentXYZ extXYZ = new ExtentXYZ(new PointXYZ(ex[0], ex[1], ex[2]), new PointXYZ(ex[3], ex[4], ex[5]));
							sceneBuilder.addExtents(extXYZ);
						}
					}
				}
			}
			catch (System.Exception e)
			{
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				// Failures are only logged, so a faulty add-on cannot break scene building.
				ApplicationContext.log("AddOnCommandSite.GetExtents: " + throwable.getMessage());
			}
		}
		
		private void  onRender(System.Object sender,PaintEvent @event)
		{
			// m_Canvas is set only for the length of a render callback. Begin3DDisplay,
			// End3DDisplay and GetViewportHwnd rely on it, so they do useful work only while the
			// add-on is inside OnRender.
			this.m_Canvas = (com.renvonix.ui.directX.GeometryCanvas) sender;

            if (addOnCommand != null)
            {
                this.addOnCommand.OnRender(@event.graphics.getHandle(), @event.clipRect.x, @event.clipRect.y, @event.clipRect.width, @event.clipRect.height);
            }

			// The DirectX device is released here even when the add-on never called End3DDisplay
			// itself, so a device taken in Begin3DDisplay never outlives the callback.
			this.End3DDisplay();
			// Clearing the field makes later calls outside a render go back to the viewer's active
			// canvas, or to no canvas at all.
			this.m_Canvas = null;
		}
		
		private void  on3DRender(System.Object sender,PaintEvent @event)
		{
            // This is the same bracket as in onRender: the canvas is kept only while On3DRender
            // runs.
            m_Canvas = (com.renvonix.ui.directX.GeometryCanvas)sender;
			
			if (this.addOnCommand != null)
			{
				this.addOnCommand.On3DRender();
			}
			this.End3DDisplay();
			this.m_Canvas = null;
		}
		
		private Point worldToScreenInvoke(com.renvonix.ui.directX.GeometryCanvas canvas,PointXYZ point3d)
		{
			return canvas.worldToScreen(point3d);
		}

        private PointXYZ screenToWorldInvoke(com.renvonix.ui.directX.GeometryCanvas canvas, int[] xyCoordinates)
		{
			return canvas.pointToWorld(xyCoordinates[0],xyCoordinates[1]);
		}
		
		/// <summary>
		/// Only a DesignSceneViewer has scene builders. For other viewers the extents are left
		/// unchanged.
		/// </summary>
		private void  updateViewingExtents(ContextViewer viewer,com.renvonix.ui.directX.GeometryCanvas canvas)
		{
			if (viewer is DesignSceneViewer)
			{
				DesignSceneBuilder sceneBuilder = (DesignSceneBuilder) ((DesignSceneViewer) viewer).getSceneBuilderForCanvas(canvas);
				if (sceneBuilder != null)
				{
					sceneBuilder.updateViewingExtents();
				}
			}
		}
		
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new virtual System.Object  MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		
		[JavaFlags(50)]
		[Inner]
		private sealed partial class WorldToScreenInvoker:com.ms.lang.Delegate
		{
			public delegate Point WorldToScreenDelegate(com.renvonix.ui.directX.GeometryCanvas canvas, PointXYZ input);

			public WorldToScreenInvoker(Object object_Renamed,String method):base(object_Renamed,method,"()V")
			{
			}
			
			public Point invoke(com.renvonix.ui.directX.GeometryCanvas canvas,PointXYZ input)
			{
				return ((WorldToScreenDelegate) __sysDelegate).Invoke(canvas,input);
			}
			
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			
			[JavaFlags(32769)]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			public override System.Delegate createDelegateHelper(System.Object object_Renamed,String method)
			{
				System.Type type = typeof(WorldToScreenDelegate);
				Object tempObject = object_Renamed ;
				String tempMethod = method ;
				if (method == null)
				{
					throw new java.lang.NullPointerException();
				}
				return System.Delegate.CreateDelegate(type, tempObject, tempMethod);
			}
			
			[JavaFlags(32769)]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			public override System.Object dynamicInvokeHelper(System.Object[] args)
			{
				// Exactly two arguments are expected: the canvas and the point.
				Object[] tempObject = new System.Object[args.Length];
				WorldToScreenDelegate tempDelegate = (WorldToScreenDelegate) __sysDelegate;
				tempObject[0] = args[0] ;
				tempObject[1] = args[1] ;
				Object tempDynamicInvokeResult = tempDelegate.DynamicInvoke(tempObject );
				return tempDynamicInvokeResult;
			}
		}
		
		[JavaFlags(50)]
		[Inner]
		private sealed partial class ScreenToWorldInvoker:com.ms.lang.Delegate
		{
			public delegate PointXYZ ScreenToWorldDelegate(com.renvonix.ui.directX.GeometryCanvas canvas, int[] xyCoordinates);

			public ScreenToWorldInvoker(Object object_Renamed,String method):base(object_Renamed,method,"()V")
			{
			}
			
			public PointXYZ invoke(com.renvonix.ui.directX.GeometryCanvas canvas,int[] xyCoordinates)
			{
				return ((ScreenToWorldDelegate) __sysDelegate).Invoke(canvas,xyCoordinates);
			}
			
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			
			[JavaFlags(32769)]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			public override System.Delegate createDelegateHelper(System.Object object_Renamed,String method)
			{
				System.Type type = typeof(ScreenToWorldDelegate);
				Object tempObject = object_Renamed ;
				String tempMethod = method ;
				if (method == null)
				{
					throw new java.lang.NullPointerException();
				}
				return System.Delegate.CreateDelegate(type, tempObject, tempMethod);
			}
			
			[JavaFlags(32769)]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			public override System.Object dynamicInvokeHelper(System.Object[] args)
			{
				Object[] tempObject = new System.Object[args.Length];
				ScreenToWorldDelegate tempDelegate = (ScreenToWorldDelegate) __sysDelegate;
				tempObject[0] = args[0] ;
				tempObject[1] = args[1] ;
				Object tempDynamicInvokeResult = tempDelegate.DynamicInvoke(tempObject );
				return tempDynamicInvokeResult;
			}
		}
		
		[JavaFlags(32)]
		[Inner]
		public class RefreshCanvasFunction : GeometryCanvasFunction
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			private AddOnCommandSite site;
			
			[JavaFlags(16)]
			public readonly ContextViewer viewer;
			
			public override void  executeCanvas(com.renvonix.ui.directX.GeometryCanvas canvas)
			{
				// Extents are updated before the forced render, so the repaint uses the add-on's
				// current extents.
				this.site.updateViewingExtents(this.viewer,canvas);
				canvas.forceUpdateRender();
			}
			
			public RefreshCanvasFunction(AddOnCommandSite site,ContextViewer viewer)
			{
				this.site = site;
				if (site == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(site);
				}
				this.viewer = viewer;
			}
		}

        [JavaFlags(32)]
        [Inner]
        public class OverrideRenderFunction : GeometryCanvasFunction
		{
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private AddOnCommandSite site;
			
			[JavaFlags(16)]
			public readonly bool enable;
			
			public override void  executeCanvas(com.renvonix.ui.directX.GeometryCanvas canvas)
			{
				if (this.enable)
				{
					// The handler is bound to onRender by name. The same method serves both the
					// post-render and the override-render hooks.
					canvas.addOnOverrideRender(new PaintEventHandler(this.site,"onRender"));
				}
				else
				{
					canvas.removeOnOverrideRender(new PaintEventHandler(this.site,"onRender"));
				}
			}
			
			public OverrideRenderFunction(AddOnCommandSite site,bool enable)
			{
				this.site = site;
				if (site == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(site);
				}
				this.enable = enable;
			}
		}

        [JavaFlags(32)]
        [Inner]
        public class Override3DRenderFunction : GeometryCanvasFunction
		{
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private AddOnCommandSite site;
			
			[JavaFlags(16)]
			public readonly bool enable;
			
			public override void  executeCanvas(com.renvonix.ui.directX.GeometryCanvas canvas)
			{
				if (this.enable)
				{
					// on3DRender is shared by the post-3D and override-3D hooks.
					canvas.addOnOverride3DRender(new PaintEventHandler(this.site,"on3DRender"));
				}
				else
				{
					canvas.removeOnOverride3DRender(new PaintEventHandler(this.site,"on3DRender"));
				}
			}
			
			public Override3DRenderFunction(AddOnCommandSite site,bool enable)
			{
				this.site = site;
				if (site == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(site);
				}
				this.enable = enable;
			}
		}

        [JavaFlags(32)]
        [Inner]
        public class AddExtentsProviderFunction : GeometryCanvasFunction
		{
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private AddOnCommandSite site;
			
			public override void  executeCanvas(com.renvonix.ui.directX.GeometryCanvas canvas)
			{
				// Providers are bound to onGetExtents by name, and removal uses the same site and
				// name.
				canvas.addExtentsProvider(new com.ms.wfc.core.EventHandler(this.site,"onGetExtents"));
			}
			
			public AddExtentsProviderFunction(AddOnCommandSite site)
			{
				this.site = site;
				if (site == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(site);
				}
			}
		}

        [JavaFlags(32)]
        [Inner]
        public class AddPostRenderFunction : GeometryCanvasFunction
		{
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private AddOnCommandSite site;
			
			public override void  executeCanvas(com.renvonix.ui.directX.GeometryCanvas canvas)
			{
				canvas.addOnPostRender(new PaintEventHandler(this.site,"onRender"));
			}
			
			public AddPostRenderFunction(AddOnCommandSite site)
			{
				this.site = site;
				if (site == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(site);
				}
			}
		}

        [JavaFlags(32)]
        [Inner]
        public class AddPost3DRenderFunction : GeometryCanvasFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private AddOnCommandSite site;
			
			public override void  executeCanvas(com.renvonix.ui.directX.GeometryCanvas canvas)
			{
				canvas.addOnPost3DRender(new PaintEventHandler(this.site,"on3DRender"));
			}
			
			public AddPost3DRenderFunction(AddOnCommandSite site)
			{
				this.site = site;
				if (site == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(site);
				}
			}
		}

        [JavaFlags(32)]
        [Inner]
        public class RemoveExtentsProviderFunction : GeometryCanvasFunction
		{
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private AddOnCommandSite site;
			
			public override void  executeCanvas(com.renvonix.ui.directX.GeometryCanvas canvas)
			{
				canvas.removeExtentsProvider(new com.ms.wfc.core.EventHandler(this.site,"onGetExtents"));
			}
			
			public RemoveExtentsProviderFunction(AddOnCommandSite site)
			{
				this.site = site;
				if (site == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(site);
				}
			}
		}

        [JavaFlags(32)]
        [Inner]
        public class RemovePostRenderFunction : GeometryCanvasFunction
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private AddOnCommandSite site;
			
			public override void  executeCanvas(com.renvonix.ui.directX.GeometryCanvas canvas)
			{
				canvas.removeOnPostRender(new PaintEventHandler(this.site,"onRender"));
			}
			
			public RemovePostRenderFunction(AddOnCommandSite site)
			{
				this.site = site;
				if (site == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(site);
				}
			}
		}

        [JavaFlags(32)]
        [Inner]
        public class RemoveOverrideRenderFunction : GeometryCanvasFunction
		{
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private AddOnCommandSite site;
			
			public override void  executeCanvas(com.renvonix.ui.directX.GeometryCanvas canvas)
			{
				canvas.removeOnOverrideRender(new PaintEventHandler(this.site,"onRender"));
			}
			
			public RemoveOverrideRenderFunction(AddOnCommandSite site)
			{
				this.site = site;
				if (site == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(site);
				}
			}
		}

        [JavaFlags(32)]
        [Inner]
        public class RemovePost3DRenderFunction : GeometryCanvasFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private AddOnCommandSite site;
			
			public override void  executeCanvas(com.renvonix.ui.directX.GeometryCanvas canvas)
			{
				canvas.removeOnPost3DRender(new PaintEventHandler(this.site,"on3DRender"));
			}
			
			public RemovePost3DRenderFunction(AddOnCommandSite site)
			{
				this.site = site;
				if (site == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(site);
				}
			}
		}

        [JavaFlags(32)]
        [Inner]
        public class RemoveOverride3DRenderFunction : GeometryCanvasFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private AddOnCommandSite site;
			
			public override void  executeCanvas(com.renvonix.ui.directX.GeometryCanvas canvas)
			{
				canvas.removeOnOverride3DRender(new PaintEventHandler(this.site,"on3DRender"));
			}
			
			public RemoveOverride3DRenderFunction(AddOnCommandSite site)
			{
				this.site = site;
				if (site == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(site);
				}
			}
		}
	}
}
