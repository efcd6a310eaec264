/*
 * Holds one shared, reference-counted wrapper around a COM DirectX utility context and uses it to
 * build frames, lights, viewports, billboards, decals and meshes. getSingleton creates the wrapper
 * on first use and counts callers, and dispose releases the context when that count falls to zero.
 * The builders pass data to the COM context and wrap the int handle it returns as a
 * java.lang.Integer, usually in a three-slot array: handle, optional points, optional faces. Most
 * failures go to GeometryCanvas.handleException and the builder then returns 0 or null.
 * createViewport can switch the context to software rasterization, and that choice persists for
 * later viewports until selectDevice resets it.
 */
using System;
using DXUTILSLib;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.executive.locale;

namespace com.renvonix.ui.directX
{
public class GeometryContext
{   /**
	 * Method getDeviceNames.
	 * @return String[]
	 */
	public static string[ ] getDeviceNames()
	{    DXUTILSLib.IDXContext dxContext = new DXUTILSLib.DXContextClass();
		// Uses a temporary context of its own, separate from the shared one, and casts the untyped
		// COM result to a string array.
		string[] deviceNames = (string[]) dxContext.enumerateDeviceNames();

		return deviceNames;
	}
	/**
	 * Method validateDevice.
	 * @param deviceName
	 * @return String
	 */
	public static string validateDevice(string deviceName)
	{ if ((deviceName != null) && (!isWinNT))
	  {   DXUTILSLib.IDXContext dxContext = new DXUTILSLib.DXContextClass();
	      // Validation runs only for a non-null name on a system that is not Windows NT. Otherwise
	      // the method returns null at once.
	      try
	      {   dxContext.validateCurrentDisplay(deviceName);
	      }
	      catch(com.ms.com.ComFailException comError)
	      {   int hr = comError.getHResult() & 0xffff;
	          if (hr == (com.ms.directX.DirectXConstants.DDERR_NODIRECTDRAWSUPPORT & 0xffff))
	          {   return com.renvonix.executive.locale.LString.getLocalizedString("WARN_DDERR_NODIRECTDRAWSUPPORT");
	          }
	          if (hr == (com.ms.directX.DirectXConstants.DDERR_NO3D & 0xffff))
	          {   return com.renvonix.executive.locale.LString.getLocalizedString("WARN_DDERR_NO3D");
	          }
	          if (hr == (com.ms.directX.DirectXConstants.DDERR_NOZBUFFERHW & 0xffff))
	          {   return com.renvonix.executive.locale.LString.getLocalizedString("WARN_DDERR_NOZBUFFERHW");
	          }
	          if (hr == (com.ms.directX.DirectXConstants.DDERR_NOBLTHW & 0xffff))
	          {   return com.renvonix.executive.locale.LString.getLocalizedString("WARN_DDERR_NOBLTHW");
	          }
	          if (hr == (com.ms.directX.DirectXConstants.DDERR_NOALPHAHW & 0xffff))
	          {   return com.renvonix.executive.locale.LString.getLocalizedString("WARN_DDERR_NOALPHAHW");
	          }
	          if (hr == (com.ms.directX.DirectXConstants.DDERR_NOCOLORKEY & 0xffff))
	          {   return com.renvonix.executive.locale.LString.getLocalizedString("WARN_DDERR_NOCOLORKEY");
	          }
	          if (hr == (com.ms.directX.DirectXConstants.DDERR_NOT8BITCOLOR & 0xffff))
	          {   return com.renvonix.executive.locale.LString.getLocalizedString("WARN_DDERR_NOT8BITCOLOR");
	          }
	          if (hr == (com.ms.directX.DirectXConstants.DDERR_UNSUPPORTEDMODE & 0xffff))
	          {   return com.renvonix.executive.locale.LString.getLocalizedString("WARN_DDERR_UNSUPPORTEDMODE");
	          }
	          // An error code not listed above is reported here and then falls through to return
	          // null, exactly as a successful validation does.
	          GeometryCanvas.handleException(comError);
	      }
	  }
	  return null;
	}
	/**
	 * Method getSingleton.
	 * Creates/Retrieves GeometryContext Singleton
	 * @return GeometryContext
	 */
	public static GeometryContext getSingleton()
	{ if (GeometryContext.singleton == null)
	  {   GeometryContext.singleton = new GeometryContext(false);
	  }

	  // The count goes up on every call, including calls that reuse the existing instance, so each
	  // call must be paired with exactly one dispose.
	  GeometryContext.singletonReferences++;
	  return GeometryContext.singleton;
	}
	/**
	 * Method createFrame.
	 * @param parent
	 * @return int
	 */
	public virtual int createFrame(int parent)
	{ try
	  {   int hFrame = dxContext.newFrame(parent);
	      // The frame's app data comes from a per-instance counter that is incremented before use:
	      // the first frame gets 1, the second 2, and 0 is never assigned. A new singleton starts
	      // counting from 1 again.
	      dxContext.setAppData(hFrame, ++lastUniqueFrameID);
	      return hFrame;
	  }
	  catch(Exception e)
	  {   GeometryCanvas.handleException(e);
	  }
	  // 0 is the failure value after the error has been reported.
	  return (0);
	}
	/**
	 * Method createDirectionalLight.
	 * @param hViewport
	 * @param diffuseColor
	 * @param specularColor
	 * @param direction
	 * @param isPositionRelativeToCamera
	 * @return int
	 */
	public virtual int createDirectionalLight(int hViewport, int diffuseColor, int specularColor, VectorXYZ direction, bool isPositionRelativeToCamera)
	{ try
	  {   return(dxContext.viewportAddDirectionalLight(hViewport, diffuseColor, specularColor, (float) direction.x, (float) direction.y, (float) direction.z, isPositionRelativeToCamera));
	  }
	  catch(Exception e)
	  {   GeometryCanvas.handleException(e);
	  }
	  return (0);
	}
	/**
	 * Method createViewport.
	 * @param control
	 * @param useSoftware
	 * @param displayViewport
	 * @return int
	 */
	public virtual int createViewport(com.ms.wfc.ui.Control control, bool useSoftware, bool displayViewport, int width, int height)
	{ try
	  { return dxContext.newViewport(control.getHandle(), useSoftware || forceSoftwareRasterizer, displayViewport, width, height);
	  }
	  catch(com.ms.com.ComFailException comError)
	  {   if (displayViewport)
	      {   if (comError.getHResult() == -2005531925)
	          {   FlatMessageBox.show( LString.getLocalizedString("RENVONIX_NOT_ENOUGH_VIDEO"),
	                  LString.getLocalizedString("RENVONIX_UNSUPPORTE_DISPLAY_SETTINGS"),
	              16);

	              // This path runs only for a displayed viewport that failed with the HRESULT
	              // tested above. chooseDevice first replaces the context with a fresh one on the
	              // default driver. Setting the flag afterwards makes the retry below, and every
	              // later createViewport, request software. An error on the retry whose low word
	              // is DDERR_PRIMARYSURFACEALREADYEXISTS is ignored, and any other is reported.
	              chooseDevice(true, DEFAULT_PREFERRED_HW_DRIVER_NAME);
	              forceSoftwareRasterizer = true;
	              try
	              {   return dxContext.newViewport(control.getHandle(), true, displayViewport, width, height);
	              }
	              catch(com.ms.com.ComFailException comError2)
	              {   if ((comError2.getHResult() & 0xffff) != (com.ms.directX.DirectXConstants.DDERR_PRIMARYSURFACEALREADYEXISTS & 0xffff))
	                  {   GeometryCanvas.handleException(comError2);
	                  }
	              }
	          } else if ((comError.getHResult() & 0xffff) != (com.ms.directX.DirectXConstants.DDERR_PRIMARYSURFACEALREADYEXISTS & 0xffff))
	          {   GeometryCanvas.handleException(comError);
	          }
	      }
	      else
	      {   ApplicationContext.log(comError.getMessage());
	      }
	  }
	  // Reached on every failure: a retry that failed, an ignored primary-surface error, or a
	  // non-displayed viewport whose error was only logged.
	  return (0);
	}
	/**
	 * Method dispose.
	 */
	public virtual void dispose()
	{ if (--GeometryContext.singletonReferences == 0)
	  {   if (dxContext != null)
	      { dxContext = null;
	          // The context and singleton are cleared only on the call that brings the count to
	          // exactly zero. The next getSingleton then builds a new instance, with its frame
	          // counter at 0 and forced software off.
	          GeometryContext.singleton = null;
	      }
	  }
	}
	/**
	 * Method getForceSoftwareRasterization.
	 * After a call to createViewport() the function will return true
	 * if the device requested for hardware processing had insufficient
	 * memory for the requested viewport and the Device is being switched
	 * to software rasterization.
	 *
	 * @return boolean
	 */
	public virtual bool getForceSoftwareRasterization()
	{   return(forceSoftwareRasterizer);
	}
	/**
	 * Method getInterface.
	 * @return IDXContext
	 */
	public virtual DXUTILSLib.IDXContext getInterface()
	{   return(dxContext);
	}//end of getInterface
	/**
	 * Method newPreloadedBillboardData.
	 * @param imageID
	 * @param anchorX
	 * @param anchorY
	 * @return Object[]
	 */
	public virtual object[] newPreloadedBillboardData(int imageID, int anchorX, int anchorY)
	{ try
	  {   return new object[]
	      {   new java.lang.Integer(dxContext.newPreloadedBillboard((DXUTILSLib.PreloadedTextureIDs) imageID, anchorX, anchorY)),
	          null,
	          null
	      };
	  }
	  catch(Exception e)
	  {   GeometryCanvas.handleException(e);
	  }
	  // The handle sits in slot 0, and slots 1 and 2 stay null. imageID is cast straight to the
	  // PreloadedTextureIDs enum.
	  return (null);
	}
	/**
	 * Method newDecalData.
	 * @param bitmap
	 * @param anchorX
	 * @param anchorY
	 * @return Object[]
	 */
	public virtual object[] newDecalData(com.ms.wfc.ui.Bitmap bitmap, int anchorX, int anchorY)
	{ try
	  {   return new object[]
	      {   new java.lang.Integer(dxContext.newBillboard(bitmap.getHandle(), anchorX, anchorY)),
	          null,
	          null
	      };
	  }
	  catch(Exception e)
	  {   GeometryCanvas.handleException(e);
	  }
	  // Same layout as the preloaded billboard: the handle in slot 0 and null elsewhere, or null
	  // after a reported failure.
	  return (null);
	}
	/**
	 * Method newDecalData.
	 * @param bitmap
	 * @param extents
	 * @return Object[]
	 */
	public virtual object[] newDecalData(com.ms.wfc.ui.Bitmap bitmap, ExtentUV extents)
	{ try
	  {   return new object[]
	      {   new java.lang.Integer(dxContext.newDecal(bitmap.getHandle(), extents.lower.u, extents.upper.v, extents.upper.u, extents.lower.v)),
	          null,
	          null
	      };
	  }
	  catch(Exception e)
	  {   GeometryCanvas.handleException(e);
	  }
	  // Extents are passed in the order lower u, upper v, upper u, lower v, the same order
	  // newGrillMesh receives them.
	  return (null);
	}
	/**
	 * Method newDotMeshData.
	 * @param producer
	 * @return Object[]
	 */
	public virtual object[] newDotMeshData(IMeshProducer producer)
	{ if (producer is IDataMeshProducer)
	  {   float[] vertexData = ((IDataMeshProducer)producer).getVertexData().get();
	      // The array goes to COM through an Array reference passed by ref. The points in slot 1
	      // are built inside the initializer, before the Clear below, so they keep the original
	      // coordinates whichever array the call leaves in vertexDataCopy.
	      try
	      {   Array vertexDataCopy = vertexData;
	          object[] dotMeshData = new object[]
	          {   new java.lang.Integer(dxContext.newDotMesh(ref vertexDataCopy)),
	              floatsAsPointXYZs(vertexData),
	              null
	          };
	          ((System.Collections.IList)vertexDataCopy).Clear();
	          // Any exception here is swallowed without a report and leads to null. A null vertex
	          // array also ends this way, because floatsAsPointXYZs cannot read it.
	          return(dotMeshData);
	      }
	      catch(Exception)
	      {
	      }
	  }
	  else
	  {   ApplicationContext.log("INVALID MESH PRODUCER: " + producer);
	  }
	  // A producer that is not an IDataMeshProducer is logged and yields null.
	  return (null);
	}
	/**
	 * Method newGrillMeshData.
	 * @param grid
	 * @return Object[]
	 */
	public virtual object[] newGrillMeshData(GridUV grid)
	{ if (!useDotMesh)
	  {   try
	      {   ExtentUV extents = grid.getMeshExtents();
	          // The spacing is the displayed spacing times the scale factor in each direction. For
	          // example, a displayed u spacing of 10 at scale 0.5 gives 5.
	          return new object[]
	          {   new java.lang.Integer(dxContext.newGrillMesh((float) extents.lower.u, (float) extents.upper.v, (float) extents.upper.u, (float) extents.lower.v,
	                                                 (float) (grid.getDisplayedUSpacing() * grid.getScaleFactor()), 0F,
	                                                 (float) (grid.getDisplayedVSpacing() * grid.getScaleFactor()), 0F)),
	              null,
	              null
	          };
	      }
	      catch(Exception)
	      {   useDotMesh = true;
	      }
	  }
	  // useDotMesh is static, so one failed grill mesh sends every later grid, in any instance,
	  // straight to the dot-mesh path. That path needs the grid to be an IDataMeshProducer.
	  return (newDotMeshData(grid));
	}

	/// <summary>
	/// A handle producer is tried first. If that call fails, the error is reported and the method
	/// still tries the data path when the producer also supplies data.
	/// </summary>
	public virtual object[] newSolidMeshData(IMeshProducer producer)
	{ if (producer is IHandleMeshProducer)
	  {   try
	      {   return new object[]
	          {   new java.lang.Integer(dxContext.newSolidMeshFromHandle(((IHandleMeshProducer) producer).getHandle(),
	                                                             ((IHandleMeshProducer) producer).getMeshFactoryHandle())),
	              null,
	              null
	          };
	      }
	      catch(Exception e)
	      {   GeometryCanvas.handleException(e);
	      }
	  }
	  if (producer is IDataMeshProducer)
	  {   IDataMeshProducer solidProducer = (IDataMeshProducer) producer;
	      float[] vertexData = null;
	      float[] normalData = null;
	      int[] faceData = null;
	      bool isDoubleSided = false;
	      // A solid-data producer takes priority and is the only source of the double-sided flag.
	      // Plain data producers are always sent as single-sided.
	      if (producer is ISolidDataMeshProducer)
	      {   vertexData = ((ISolidDataMeshProducer) solidProducer).getSolidVertexData().get();
	          normalData = ((ISolidDataMeshProducer) solidProducer).getSolidNormalData().get();
	          faceData = ((ISolidDataMeshProducer) solidProducer).getSolidFaceData().get();
	          isDoubleSided = ((ISolidDataMeshProducer) solidProducer).isDoubleSided();
	      } else
	      {   vertexData = solidProducer.getVertexData().get();
	          normalData = solidProducer.getNormalData().get();
	          faceData = solidProducer.getFaceData().get();
	      }
	      // A null array is replaced with an empty one, so the COM call always receives an array.
	      if (vertexData == null)
	      {   vertexData = new float[0];
	      }
	      if (normalData == null)
	      {   normalData = new float[0];
	      }
	      if (faceData == null)
	      {   faceData = new int[0];
	      }
	      try
	      {   Array vertexDataCopy = vertexData;
	          Array normalDataCopy = normalData;
	          Array faceDataCopy = faceData;
	          object[] solidData = new object[]
	          {   new java.lang.Integer(dxContext.newSolidMesh(ref vertexDataCopy,
	                                                   ref normalDataCopy,
	                                                   ref faceDataCopy,
	                                                   isDoubleSided)),
	              null,
	              null
	          };
	          return(solidData);
	      }
	      catch(Exception e)
	      {   GeometryCanvas.handleException(e);
	      }
	  }
	  // Reached both for an unsupported producer and after a reported failure on either path, so a
	  // failure is also logged under this message.
	  ApplicationContext.log("INVALID MESH PRODUCER: " + producer);
	  return (null);
	}

	public virtual object[] newWireMeshData(IMeshProducer producer)
	{ if (producer is IHandleMeshProducer)
	  {   try
	      {   return new object[]
	          {   new java.lang.Integer(dxContext.newWireMeshFromHandle(((IHandleMeshProducer) producer).getHandle(),
	                  ((IHandleMeshProducer) producer).getMeshFactoryHandle())),
	              null,
	              null
	          };
	      }
	      catch(Exception e)
	      {   GeometryCanvas.handleException(e);
	      }
	  }
	  if (producer is IDataMeshProducer)
	  {   IDataMeshProducer solidProducer = (IDataMeshProducer) producer;
	      // Wire meshes use only vertices and faces. The empty-array substitutes below are also
	      // the ones returned in the result slots.
	      float[] vertexData = solidProducer.getVertexData().get();
	      int[] faceData = solidProducer.getFaceData().get();
	      if (vertexData == null)
	      {   vertexData = new float[0];
	      }
	      if (faceData == null)
	      {   faceData = new int[0];
	      }
	      try
	      {   Array vertexDataCopy = vertexData;
	          Array faceDataCopy = faceData;
	          // Unlike solid meshes, the result keeps the vertices as points in slot 1 and the
	          // face indices in slot 2, both taken from the local arrays rather than the by-ref
	          // copies.
	          object[] wireData = new object[]
	          {   new java.lang.Integer(dxContext.newWireMesh(ref vertexDataCopy,
	                                                  ref faceDataCopy)),
	              floatsAsPointXYZs(vertexData),
	              faceData
	          };
	          return(wireData);
	      }
	      catch(Exception e)
	      {   GeometryCanvas.handleException(e);
	      }
	  }
	  ApplicationContext.log("INVALID MESH PRODUCER: " + producer);
	  return (null);
	}
	/**
	 * Method floatsAsPointXYZs.
	 * @param vertexData
	 * @return PointXYZ[]
	 */
	public static PointXYZ[] floatsAsPointXYZs(float[] vertexData)
	{ PointXYZ[] poss = new PointXYZ[vertexData.Length / 3];
	  int i = 0;
	  for (int j = 0; i < vertexData.Length; j++)
	  {   poss[j] = new PointXYZ(vertexData[i++], vertexData[i++], vertexData[i++]);
	  }
	  return poss;
	}
	/**
	 * Constructor GeometryContext.
	 * @param useSoftwareRasterizer
	 */
	private GeometryContext(bool useSoftwareRasterizer)
	{   chooseDevice(useSoftwareRasterizer, DEFAULT_PREFERRED_HW_DRIVER_NAME);
	}
	/// <summary>
	/// The display options' choice: the shared context takes the named device, and software
	/// emulation for every later viewport when asked (or hardware again when not).
	/// </summary>
	public static void selectDevice(bool useSoftwareEmulation, string deviceName)
	{   if (GeometryContext.singleton != null)
	    {   GeometryContext.singleton.forceSoftwareRasterizer = useSoftwareEmulation;
	        // The flag is set before the context is rebuilt. True forces software for later
	        // viewports, and false clears a flag left by createViewport's fallback. Nothing
	        // happens when no singleton exists yet.
	        GeometryContext.singleton.chooseDevice(useSoftwareEmulation, deviceName);
	    }
	}
	/// <summary>
	/// Whether the named device renders the advanced (hidden-line) images: the renderer takes it as
	/// a hardware device.
	/// </summary>
	public static bool checkAdvanceRender(string deviceName)
	{   try
	    {   new DXUTILSLib.DXContextClass().preferredDevice(DXUTILSLib.Constants.MK_HardwareAccelerated, deviceName);
	        // A throwaway context accepts the name as a hardware-accelerated preference, or
	        // throws. Any exception counts as false.
	        return true;
	    }
	    catch (System.Exception)
	    {   return false;
	    }
	}
	/**
	 * Method chooseDevice.
	 * @param useSoftwareRasterizer
	 * @param deviceName
	 */
	internal void chooseDevice(bool useSoftwareRasterizer, string deviceName)
	{   dxContext = new DXUTILSLib.DXContextClass();
	    // Every call replaces the held context with a new one. A reference obtained earlier from
	    // getInterface still points at the previous object.
	    dxContext.setDebugLevel(0);
	    useSoftwareRasterizer = useSoftwareRasterizer || forceSoftwareRasterizer;

	    // The named device is always requested as hardware accelerated. The device-type string is
	    // looked up through DirectXUtils and marked preferred.
	    dxContext.preferredDevice(DXUTILSLib.Constants.MK_HardwareAccelerated, deviceName);
	    dxContext.preferredDeviceData(com.ms.directX.DirectXUtils.getEnumConstString(720900) /* D3DDEVTYPE_HAL*/, true);
	}

	/// <summary>
	/// Reads the os.name property, which defaults to empty when unset, and compares it
	/// case-insensitively with exactly "Windows NT". This choice also picks the default driver name
	/// below.
	/// </summary>
	private static readonly bool isWinNT = string.Equals(java.lang.System.getProperty("os.name", ""), "Windows NT", StringComparison.OrdinalIgnoreCase);
	/// <summary>
	/// Used by the constructor and by createViewport's software fallback.
	/// </summary>
	public static readonly string DEFAULT_PREFERRED_HW_DRIVER_NAME =(isWinNT ? "DISPLAY1" : "DISPLAY");

	private const string REG_DISPLAY = "Display Settings";
	private const string REG_SOFTWARE_EMULATION = "Use Software Emulation";
	private const string REG_PREFERRED_HW_DRIVER_NAME = "Preferred Hardware Driver Name";
	private const string REG_ADVANCED_RENDERING = "Advanced Rendering";
	private const string REG_YES = "Yes";
	private const string REG_NO = "No";
	private const string REG_ZERO = "0";
	private const string REG_ONE = "1";
	private const string REG_MINUS_ONE = "-1";
	/// <summary>
	/// These three-state settings are stored as the strings "0", "1" and "-1". The int constants
	/// further down use the same numbers.
	/// </summary>
	private const string REG_HARDWARE_DETERMINE = "0";
	private const string REG_FORCE_ENABLED = "1";
	private const string REG_FORCE_DISABLED = "-1";
	private static readonly string DEFAULT_USE_SOFTWARE_EMULATION;

	/// <summary>
	/// The display device named under the user's display settings, or null when none is set.
	/// </summary>
	public static string getPreferredDeviceName()
	{   com.ms.wfc.app.RegistryKey key = ApplicationContext.getRenvonixRegistryKeyFromCurrentUser(true);
	    // Each step tolerates a missing key and yields null.
	    com.ms.wfc.app.RegistryKey display = key != null ? key.getSubKey(REG_DISPLAY, true) : null;
	    // The `as string` cast also returns null when the stored value is not a string.
	    return display != null ? display.getValue(REG_PREFERRED_HW_DRIVER_NAME) as string : null;
	}

	private const int ADVANCED_RENDERING_HARDWARE_DETERMINE = 0;
	private const int ADVANCED_RENDERING_FORCE_ENABLE = 1;
	private const int ADVANCED_RENDERING_FORCE_DISABLE = -1;

	public const int FALSE = 0;
	public const int TRUE = 1;
	/// <summary>
	/// Static and shared by every instance, and never reset once set.
	/// </summary>
	private static bool useDotMesh = false;

	private static GeometryContext singleton = null;
	/// <summary>
	/// Incremented by getSingleton and decremented by dispose. The context is released when it
	/// reaches zero.
	/// </summary>
	private static int singletonReferences = 0;

	private   int lastUniqueFrameID = 0;
	private   DXUTILSLib.IDXContext dxContext;
	/// <summary>
	/// Set by createViewport's fallback or by selectDevice. It starts false for each new instance.
	/// </summary>
	private bool forceSoftwareRasterizer = false;
}
}
