/*
 * Manages the canvas's offscreen GDI drawing and defines small helper types nested in it. A
 * nesting counter around startOffscreenRendering and stopOffscreenRendering means only the
 * outermost pair gets and releases the surface DC and its Graphics wrapper, so calls must stay
 * balanced. dumpGraphics prints a Graphics object's device capabilities and scaling to the
 * console. The nested types cover event metadata for the designer, pen and pen-definition keys,
 * status text and overlay image placement, light descriptions built from factory methods or
 * comma-separated strings, and a sponsor that makes FrameAdapter instances for this canvas.
 */
using System;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;

namespace com.renvonix.ui.directX
{
	[JavaInterfaces("2;com/renvonix/ui/directX/IDirectXConstants;com/renvonix/ui/ILocalizableControl;")]
	public sealed partial class GeometryCanvas : TraceableUserControl, IDirectXConstants, ILocalizableControl
	{
		/// <summary>
		/// Calls nest, and only the outermost call (counter going from 0 to 1) gets the surface DC
		/// and wraps it in a Graphics. Inner calls only bump the counter and reuse
		/// offscreenGraphics. Any exception, including the one raised while an error dialog is
		/// showing, is caught below. That catch forces the counter back to 0 and passes the
		/// exception to handleException.
		/// </summary>
		private void  startOffscreenRendering()
		{
			try
			{
				if (isShowingErrorDialog)
				{
					throw new com.ms.com.ComFailException(-2147483643);
				}
				int i;
				// The counter is incremented before the DC is fetched, so a failure at any point
				// leaves it in a state that the reset below must undo.
				offscreenLevel = (i = offscreenLevel) + 1;
				if (i == 0)
				{
					try
					{
						offscreenDC = dxContext.getSurfaceDC(viewport);
					}
					catch (System.Runtime.InteropServices.COMException comException)
					{
						// Only the low 16 bits of the HRESULT are compared. On a wrong-mode error,
						// the stale resources are released, the viewport is rebuilt, and the DC is
						// fetched once more. A second failure falls through to the outer catch.
						if ((comException.ErrorCode & 65535) == (com.ms.directX.DirectXConstants.DDERR_WRONGMODE & 65535))
						{
							releaseOffscreenResources();
							checkViewport();
							offscreenDC = dxContext.getSurfaceDC(viewport);
						}
						else
						{
							throw;
						}
					}
					// A zero handle means no DC was obtained. Resetting the counter lets the next
					// call try again instead of treating itself as nested inside a failed level.
					if (offscreenDC != 0)
					{
						offscreenGraphics = new com.ms.wfc.ui.Graphics(offscreenDC);
                        // Non-opaque drawing leaves the background behind text and patterns
                        // untouched on the shared surface.
                        offscreenGraphics.setOpaque(false);
					}
					else
					{
						offscreenLevel = 0;
					}
				}
			}
			catch (System.Exception exception)
			{
				offscreenLevel = 0;
				handleException(exception);
			}
		}
		
		private void  stopOffscreenRendering()
		{
			try
			{
				// Ignores extra calls when the counter is already 0. Teardown only happens when
				// this call takes the counter from 1 to 0.
				if (offscreenLevel > 0 && (offscreenLevel += - 1) == 0)
				{
					if (offscreenGraphics != null)
					{
						// The Graphics wrapper is disposed before its DC is handed back to the
						// surface, and both fields are cleared. The next startOffscreenRendering
						// then sees a fresh state.
						offscreenGraphics.dispose();
						dxContext.releaseSurfaceDC(viewport, offscreenDC);
						offscreenGraphics = null;
						offscreenDC = 0;
					}
				}
			}
			catch (System.Exception exception)
			{
				handleException(exception);
			}
		}
		
		/// <summary>
		/// Diagnostic output only. It writes each GetDeviceCaps value for the Graphics handle, the
		/// coordinate system name, and the page and device scale and origin points to standard
		/// output.
		/// </summary>
		private void  dumpGraphics(com.ms.wfc.ui.Graphics graphics)
		{
			const int HORZSIZE = 4;
			const int VERTSIZE = 6;
			const int HORZRES = 8;
			const int VERTRES = 10;
			const int ASPECTX = 40;
			const int ASPECTY = 42;
			const int ASPECTXY = 44;
			const int LOGPIXELSX = 88;
			const int LOGPIXELSY = 90;
			const int PHYSICALWIDTH = 110;
			const int PHYSICALHEIGHT = 111;
			const int PHYSICALOFFSETX = 112;
			const int PHYSICALOFFSETY = 113;
			const int SCALINGFACTORX = 114;
			const int SCALINGFACTORY = 115;
			const int COORDINATE_ANISOTROPIC = 0;
			const int COORDINATE_HIENGLISH = 1;
			const int COORDINATE_HIMETRIC = 2;
			const int COORDINATE_ISOTROPIC = 3;
			const int COORDINATE_LOENGLISH = 4;
			const int COORDINATE_LOMETRIC = 5;
			const int COORDINATE_TEXT = 6;
			const int COORDINATE_TWIP = 7;
            System.Console.Out.WriteLine("   LOGPIXELSX:       " + com.ms.win32.Gdi32.GetDeviceCaps(graphics.getHandle(), LOGPIXELSX));
            System.Console.Out.WriteLine("   LOGPIXELSY:       " + com.ms.win32.Gdi32.GetDeviceCaps(graphics.getHandle(), LOGPIXELSY));
			System.Console.Out.WriteLine("   HORZRES:          " + com.ms.win32.Gdi32.GetDeviceCaps(graphics.getHandle(), HORZRES));
			System.Console.Out.WriteLine("   VERTRES:          " + com.ms.win32.Gdi32.GetDeviceCaps(graphics.getHandle(), VERTRES));
			System.Console.Out.WriteLine("   HORZSIZE:         " + com.ms.win32.Gdi32.GetDeviceCaps(graphics.getHandle(), HORZSIZE));
			System.Console.Out.WriteLine("   VERTSIZE:         " + com.ms.win32.Gdi32.GetDeviceCaps(graphics.getHandle(), VERTSIZE));
			System.Console.Out.WriteLine("   ASPECTX:          " + com.ms.win32.Gdi32.GetDeviceCaps(graphics.getHandle(), ASPECTX));
			System.Console.Out.WriteLine("   ASPECTY:          " + com.ms.win32.Gdi32.GetDeviceCaps(graphics.getHandle(), ASPECTY));
			System.Console.Out.WriteLine("   ASPECTXY:         " + com.ms.win32.Gdi32.GetDeviceCaps(graphics.getHandle(), ASPECTXY));
			System.Console.Out.WriteLine("   PHYSICALWIDTH:    " + com.ms.win32.Gdi32.GetDeviceCaps(graphics.getHandle(), PHYSICALWIDTH));
			System.Console.Out.WriteLine("   PHYSICALHEIGHT:   " + com.ms.win32.Gdi32.GetDeviceCaps(graphics.getHandle(), PHYSICALHEIGHT));
			System.Console.Out.WriteLine("   PHYSICALOFFSETX:  " + com.ms.win32.Gdi32.GetDeviceCaps(graphics.getHandle(), PHYSICALOFFSETX));
			System.Console.Out.WriteLine("   PHYSICALOFFSETY:  " + com.ms.win32.Gdi32.GetDeviceCaps(graphics.getHandle(), PHYSICALOFFSETY));
			System.Console.Out.WriteLine("   SCALINGFACTORX:   " + com.ms.win32.Gdi32.GetDeviceCaps(graphics.getHandle(), SCALINGFACTORX));
			System.Console.Out.WriteLine("   SCALINGFACTORY:   " + com.ms.win32.Gdi32.GetDeviceCaps(graphics.getHandle(), SCALINGFACTORY));
			System.Console.Out.Write("   COORDINATESYSTEM: ");
			// Maps the Graphics coordinate-system code to a name using the local constants. Any
			// other value prints "Unknown".
			switch (graphics.getCoordinateSystem())
			{
				case COORDINATE_ANISOTROPIC: 
					System.Console.Out.WriteLine("ANISOTROPIC");
					break;
				
				case COORDINATE_HIENGLISH: 
					System.Console.Out.WriteLine("HIENGLISH");
					break;
				
				case COORDINATE_HIMETRIC: 
					System.Console.Out.WriteLine("HIMETRIC");
					break;
				
				case COORDINATE_ISOTROPIC: 
					System.Console.Out.WriteLine("ISOTROPIC");
					break;
				
				case COORDINATE_LOENGLISH: 
					System.Console.Out.WriteLine("LOENGLISH");
					break;
				
				case COORDINATE_LOMETRIC: 
					System.Console.Out.WriteLine("LOMETRIC");
					break;
				
				case COORDINATE_TEXT: 
					System.Console.Out.WriteLine("TEXT");
					break;
				
				case COORDINATE_TWIP: 
					System.Console.Out.WriteLine("TWIP");
					break;
				
				default: 
					System.Console.Out.WriteLine("Unknown");
					break;
			}
			com.ms.wfc.ui.Point pageScale = graphics.getPageScale();
            System.Console.Out.WriteLine("   PAGE SCALE      : " + pageScale);
			com.ms.wfc.ui.Point pageOrigin = graphics.getPageOrigin();
            System.Console.Out.WriteLine("   PAGE ORIGIN     : " + pageOrigin);
			com.ms.wfc.ui.Point deviceScale = graphics.getDeviceScale();
            System.Console.Out.WriteLine("   DEVICE SCALE    : " + deviceScale);
			com.ms.wfc.ui.Point deviceOrigin = graphics.getDeviceOrigin();
            System.Console.Out.WriteLine("   DEVICE ORIGIN   : " + deviceOrigin);
		}
		
		/// <summary>
		/// Designer metadata for the control. It adds the viewChanged event to the inherited list
		/// and adds no properties of its own.
		/// </summary>
		[JavaFlags(41)]
		public class ClassInfo : com.ms.wfc.ui.UserControl.ClassInfo
		{
			public override void  getEvents(com.ms.wfc.core.IEvents events)
			{
				base.getEvents(events);
				events.add(viewChanged);
			}

			/// <summary>
			/// Describes an event named viewChanged on GeometryCanvas whose handler type is the WFC
			/// EventHandler. getEvents registers it.
			/// </summary>
			public static readonly com.ms.wfc.core.EventInfo viewChanged = new com.ms.wfc.core.EventInfo(java.lang.Class.FromType(typeof(GeometryCanvas)), "viewChanged", java.lang.Class.FromType(typeof(com.ms.wfc.core.EventHandler)));
			
			public override void  getProperties(com.ms.wfc.core.IProperties props)
			{
				base.getProperties(props);
			}

			public ClassInfo()
			{
			}
		}
		
		[JavaFlags(34), InnerAttribute]
		private partial class PatternPen : com.ms.wfc.ui.Pen
		{
			/// <summary>
			/// Wraps an existing pen handle and keeps a reference to the owning canvas.
			/// </summary>
			[JavaFlags(0)]
			public PatternPen(GeometryCanvas b, int penHandle):base(penHandle)
			{
				outerCanvas = b;
				if (b == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(b);
				}
			}

		    /// <summary>
		    /// After the base pen is disposed, the handle is destroyed explicitly as well.
		    /// </summary>
		    public override void  dispose()
			{
				base.dispose();
				destroyHandle();
			}
		}

		[JavaFlags(34), InnerAttribute]
		private partial class PenDefinition
		{
			/// <summary>
			/// Stores the colour as its integer value, so two definitions built from equal Color
			/// objects compare equal.
			/// </summary>
			[JavaFlags(0)]
			public PenDefinition(GeometryCanvas b, com.ms.wfc.ui.Color color, int style, int width)
			{
				outerCanvas = b;
				if (b == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(b);
				}
                this.style = style;
                this.width = width;
				this.color = color.getValue();
			}
			
			/// <summary>
			/// Equal only when the other object is also a PenDefinition with the same colour value,
			/// style and width. This makes it usable as a lookup key together with GetHashCode.
			/// </summary>
			public override bool Equals(object @object)
			{
				int i;
				if (!(@object is GeometryCanvas.PenDefinition) || ((GeometryCanvas.PenDefinition)@object).color != color || ((GeometryCanvas.PenDefinition)@object).style != style || ((GeometryCanvas.PenDefinition)@object).width != width)
				{
					i = 0;
				}
				else
				{
					i = 1;
				}
				return i != 0;
			}
			
			/// <summary>
			/// Combines the three fields that Equals compares, so equal definitions always hash
			/// alike. Example: style 1, width 2, colour 0 gives 10000 + 200 + 0 = 10200.
			/// </summary>
			public override int GetHashCode()
			{
				return (style * 10000 + width * 100 + color);
			}
		}
		
		[JavaFlags(42)]
		private partial class StatusText
		{
			/// <summary>
			/// Offsets and width are in character cells, not pixels; getRectangle converts them. A
			/// null text is stored as an empty string so Equals can compare texts directly.
			/// </summary>
			[JavaFlags(0)]
			public StatusText(int xOffset, int width, int yOffset, int foregroundColor, int backgroundColor, string text)
			{
				this.xOffset = xOffset;
				this.width = width;
				this.yOffset = yOffset;
				this.foregroundColor = foregroundColor;
				this.backgroundColor = backgroundColor;
				this.text = text == null?"":text;
			}
			
			[JavaFlags(0)]
			public StatusText():this(0, 0, 0, 0, 0, null)
			{
			}
			
			/// <summary>
			/// Two status texts are equal when all five numbers and the text match. Visibility is
			/// not compared.
			/// </summary>
			public override bool Equals(object that)
			{
				if (!(that is GeometryCanvas.StatusText))
				{
					return false;
				}
				GeometryCanvas.StatusText thatStatusText = (GeometryCanvas.StatusText) that;
				return thatStatusText.xOffset == xOffset && thatStatusText.width == width && thatStatusText.yOffset == yOffset && thatStatusText.foregroundColor == foregroundColor && thatStatusText.backgroundColor == backgroundColor && com.ms.vjsharp.lang.StringImpl.equals(thatStatusText.text, text);
			}
			
			/// <summary>
			/// A negative offset counts back from the right or bottom edge. X cells are 8 pixels
			/// wide and rows are Y_UNIT high. Width 0 stretches to the right edge, a positive width
			/// is a fixed cell count, and a negative width stops that many cells short of the right
			/// edge. Example: clientWidth 400 and xOffset -10 give x = 320. Width 0 gives w = 80,
			/// width 5 gives w = 40, and width -2 gives w = 400 - 320 - 16 = 64.
			/// </summary>
			[JavaFlags(0)]
			public virtual com.ms.wfc.ui.Rectangle getRectangle(int clientWidth, int clientHeight)
			{
				int y = yOffset < 0?clientHeight + yOffset * Y_UNIT:yOffset * Y_UNIT;
				int x = xOffset < 0?clientWidth + xOffset * 8:xOffset * 8;
				int w = clientWidth - x;
				if (width > 0)
				{
					w = width * 8;
				}
				else if (width < 0)
				{
					w = clientWidth - x + width * 8;
				}
				return new com.ms.wfc.ui.Rectangle(x, y, w, Y_UNIT);
			}
			
			[JavaFlags(0)]
			public virtual bool getVisible()
			{
				return isVisible;
			}
			
			/// <summary>
			/// True exactly when width is 0, whatever the offsets and text are.
			/// </summary>
			[JavaFlags(0)]
			public virtual bool isNull()
			{
				int i;
				if (width != 0)
				{
					i = 0;
				}
				else
				{
					i = 1;
				}
				return i != 0;
			}
			
			[JavaFlags(0)]
			public virtual void  setVisible(bool isVisible)
			{
				this.isVisible = isVisible;
			}
		}
		
		[JavaFlags(42)]
		private partial class OverlayImage
		{        
			/// <summary>
			/// Holds the image and its top-left location in client coordinates.
			/// </summary>
			[JavaFlags(0)]
			public OverlayImage(com.ms.wfc.ui.Image image, com.ms.wfc.ui.Point location)
			{
				this.image = image;
				this.location = location;
			}
			
			/// <summary>
			/// The bounds are the stored location plus the image's current size, read at each call.
			/// </summary>
			[JavaFlags(0)]
			public virtual com.ms.wfc.ui.Rectangle getRectangle()
			{
				return new com.ms.wfc.ui.Rectangle(location.x, location.y, image.getSize().x, image.getSize().y);
			}
			
			[JavaFlags(0)]
			public virtual bool getVisible()
			{
				return isVisible;
			}
			
			[JavaFlags(0)]
			public virtual void  setVisible(bool isVisible)
			{
				this.isVisible = isVisible;
			}
		}
				
		[JavaFlags(41)]
		public partial class LightDescription
		{
			/// <summary>
			/// Ambient lights use type code 0. They carry no specular colour, direction or position
			/// and are always camera-relative.
			/// </summary>
			public static GeometryCanvas.LightDescription newAmbientLightDescription(int targetDiffuseColor)
			{
				GeometryCanvas.LightDescription lightDescription;
                lightDescription = new GeometryCanvas.LightDescription(0, targetDiffuseColor, 0, null, null, true);
				return lightDescription;
			}
			/// <summary>
			/// Directional lights use type code 3. They keep the short constructor's defaults for
			/// range, attenuation, angles and fall-off.
			/// </summary>
			public static GeometryCanvas.LightDescription newDirectionalLightDescription(int targetDiffuseColor, int targetSpecularColor, com.renvonix.geometry.VectorXYZ targetDirection, bool targetLocateRelativeToCamera)
			{
				GeometryCanvas.LightDescription lightDescription;
				lightDescription = new GeometryCanvas.LightDescription(3, targetDiffuseColor, targetSpecularColor, targetDirection, null, targetLocateRelativeToCamera);
				return lightDescription;
			}
			/// <summary>
			/// Point lights use type code 1. They have no direction or cone angles, and fall-off is
			/// fixed at 1.
			/// </summary>
			public static GeometryCanvas.LightDescription newPointLightDescription(int targetDiffuseColor, int targetSpecularColor, com.renvonix.geometry.PointXYZ targetPosition, float targetRange, float targetConstantAttenuation, float targetLinearAttenuation, float targetQuadraticAttenuation, bool targetLocateRelativeToCamera)
			{
				GeometryCanvas.LightDescription lightDescription;
				lightDescription = new GeometryCanvas.LightDescription(1, targetDiffuseColor, targetSpecularColor, null, targetPosition, targetLocateRelativeToCamera, targetRange, targetConstantAttenuation, targetLinearAttenuation, targetQuadraticAttenuation, null, null, 1.0f);
				return lightDescription;
			}
			/// <summary>
			/// Spot lights use type code 2 and are the only kind built with every field supplied.
			/// </summary>
			public static GeometryCanvas.LightDescription newSpotLightDescription(int targetDiffuseColor, int targetSpecularColor, com.renvonix.geometry.VectorXYZ targetDirection, com.renvonix.geometry.PointXYZ targetPosition, float targetRange, float targetConstantAttenuation, float targetLinearAttenuation, float targetQuadraticAttenuation, com.renvonix.geometry.AngleUV targetTheta, com.renvonix.geometry.AngleUV targetPhi, float targetFallOff, bool targetLocateRelativeToCamera)
			{
				GeometryCanvas.LightDescription lightDescription;
				lightDescription = new GeometryCanvas.LightDescription(2, targetDiffuseColor, targetSpecularColor, targetDirection, targetPosition, targetLocateRelativeToCamera, targetRange, targetConstantAttenuation, targetLinearAttenuation, targetQuadraticAttenuation, targetTheta, targetPhi, targetFallOff);
				return lightDescription;
			}
			/// <summary>
			/// Tokens are split on commas or newlines and each one is trimmed. The first token
			/// picks the kind, case-insensitively. A takes diffuse r,g,b. D takes diffuse r,g,b,
			/// specular r,g,b, direction x,y,z and a flag. P takes both colours, position x,y,z,
			/// range and a flag. S takes both colours, direction, position, range, theta and phi in
			/// degrees, fall-off and a flag. Example: "A, 64, 64, 64" gives an opaque grey ambient
			/// light.
			/// </summary>
			public static GeometryCanvas.LightDescription newLightDescriptionFromString(string descriptionString)
			{
				java.util.StringTokenizer tk;
				tk = new java.util.StringTokenizer(descriptionString, ",\n");
				string type;
				// A string with too few tokens makes nextToken throw; a non-numeric field makes
				// the parse call throw. Neither is caught here. Tokens left after the last
				// expected one are ignored.
				type = com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken());
				GeometryCanvas.LightDescription light;
				if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(type, "A"))
				{
					int ar, ag, ab, argb;
					ar = java.lang.Integer.parseInt(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					ag = java.lang.Integer.parseInt(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					ab = java.lang.Integer.parseInt(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					// Every parsed colour gets alpha 255, so the text format cannot express
					// transparency.
					argb = com.renvonix.utils.ColorScheme.getARGBColorInt(255, ar, ag, ab);
					light = GeometryCanvas.LightDescription.newAmbientLightDescription(argb);
				}
				else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(type, "D"))
				{
					int dr, dg, db, d_argb;
					dr = java.lang.Integer.parseInt(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					dg = java.lang.Integer.parseInt(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					db = java.lang.Integer.parseInt(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					d_argb = com.renvonix.utils.ColorScheme.getARGBColorInt(255, dr, dg, db);
					dr = java.lang.Integer.parseInt(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					dg = java.lang.Integer.parseInt(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					db = java.lang.Integer.parseInt(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					int s_argb = com.renvonix.utils.ColorScheme.getARGBColorInt(255, dr, dg, db);
					double xd, yd, zd;
					xd = java.lang.Double.parseDouble(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					yd = java.lang.Double.parseDouble(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					zd = java.lang.Double.parseDouble(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					string t = com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken());
					// Only "T" (either case) sets camera-relative placement. Any other token, such
					// as "true", gives false.
					bool locate = (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(t, "T") != false);
					light = GeometryCanvas.LightDescription.newDirectionalLightDescription(d_argb, s_argb, new com.renvonix.geometry.VectorXYZ(xd, yd, zd), locate);
				}
				else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(type, "P"))
				{
					int dr, dg, db, d_argb;
					dr = java.lang.Integer.parseInt(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					dg = java.lang.Integer.parseInt(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					db = java.lang.Integer.parseInt(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					d_argb = com.renvonix.utils.ColorScheme.getARGBColorInt(255, dr, dg, db);
					dr = java.lang.Integer.parseInt(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					dg = java.lang.Integer.parseInt(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					db = java.lang.Integer.parseInt(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					int s_argb = com.renvonix.utils.ColorScheme.getARGBColorInt(255, dr, dg, db);
					double xd, yd, zd;
					xd = java.lang.Double.parseDouble(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					yd = java.lang.Double.parseDouble(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					zd = java.lang.Double.parseDouble(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					float range = java.lang.Float.parseFloat(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					string t = com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken());
					bool locate = (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(t, "T") != false);
					// Attenuation from text is always constant 1, linear 0, quadratic 0, so only
					// the range limits a parsed point light.
					light = GeometryCanvas.LightDescription.newPointLightDescription(d_argb, s_argb, new com.renvonix.geometry.PointXYZ(xd, yd, zd), range, 1.0f, 0.0f, 0.0f, locate);
				}
				else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(type, "S"))
				{
					int dr, dg, db, d_argb;
					dr = java.lang.Integer.parseInt(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					dg = java.lang.Integer.parseInt(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					db = java.lang.Integer.parseInt(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					d_argb = com.renvonix.utils.ColorScheme.getARGBColorInt(255, dr, dg, db);
					dr = java.lang.Integer.parseInt(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					dg = java.lang.Integer.parseInt(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					db = java.lang.Integer.parseInt(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					int s_argb = com.renvonix.utils.ColorScheme.getARGBColorInt(255, dr, dg, db);
					double xd, yd, zd;
					xd = java.lang.Double.parseDouble(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					yd = java.lang.Double.parseDouble(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					zd = java.lang.Double.parseDouble(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					double xl, yl, zl;
					xl = java.lang.Double.parseDouble(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					yl = java.lang.Double.parseDouble(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					zl = java.lang.Double.parseDouble(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					float range = java.lang.Float.parseFloat(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					double t, p;
					t = java.lang.Double.parseDouble(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					p = java.lang.Double.parseDouble(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					float fall = java.lang.Float.parseFloat(com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken()));
					string loc = com.ms.vjsharp.lang.StringImpl.trim(tk.nextToken());
					bool locate = (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(loc, "T") != false);
					// The two angles are read in degrees and converted through
					// AngleUV.fromDegrees. Attenuation is fixed at 1, 0, 0 as for point lights.
					light = GeometryCanvas.LightDescription.newSpotLightDescription(d_argb, s_argb, new com.renvonix.geometry.VectorXYZ(xd, yd, zd), new com.renvonix.geometry.PointXYZ(xl, yl, zl), range, 1.0f, 0.0f, 0.0f, com.renvonix.geometry.AngleUV.fromDegrees(t), com.renvonix.geometry.AngleUV.fromDegrees(p), fall, locate);
				}
				else
				{
					// An unrecognised kind letter yields null rather than an exception, so callers
					// must check the result.
					light = null;
				}
				
				return light;
			}
			/// <summary>
			/// Defaults are set first and then overwritten by the arguments. Only range 1000, the
			/// constant and quadratic attenuations of 0, null theta and phi, and fall-off 1 survive
			/// for lights built through this constructor alone.
			/// </summary>
			private LightDescription(int targetType, int targetDiffuseColor, int targetSpecularColor, com.renvonix.geometry.VectorXYZ targetDirection, com.renvonix.geometry.PointXYZ targetPosition, bool targetLocateRelativeToCamera)
			{
				lightType = 3;
				diffuseColor = - 1;
				specularColor = - 1;
				direction = new com.renvonix.geometry.VectorXYZ(0, 0, 1);
				position = new com.renvonix.geometry.PointXYZ(0, 0, 0);
				range = 1000.0f;
				constantAttenuation = 0.0f;
				linearAttenuation = range;
				quadraticAttenuation = 0.0f;
				theta = null;
				phi = null;
				fallOff = 1.0f;
				locateRelativeToCamera = true;
				lightType = targetType;
				diffuseColor = targetDiffuseColor;
				specularColor = targetSpecularColor;
				direction = targetDirection;
				position = targetPosition;
				locateRelativeToCamera = targetLocateRelativeToCamera;
			}
			/// <summary>
			/// Runs the short constructor first, then replaces the range, attenuation, angle and
			/// fall-off defaults with the given values.
			/// </summary>
			private LightDescription(int targetType, int targetDiffuseColor, int targetSpecularColor, com.renvonix.geometry.VectorXYZ targetDirection, com.renvonix.geometry.PointXYZ targetPosition, bool targetLocateRelativeToCamera, float targetRange, float targetConstantAttenuation, float targetLinearAttenuation, float targetQuadraticAttenuation, com.renvonix.geometry.AngleUV targetTheta, com.renvonix.geometry.AngleUV targetPhi, float targetFallOff):this(targetType, targetDiffuseColor, targetSpecularColor, targetDirection, targetPosition, targetLocateRelativeToCamera)
			{
				range = targetRange;
				constantAttenuation = targetConstantAttenuation;
				linearAttenuation = targetLinearAttenuation;
				quadraticAttenuation = targetQuadraticAttenuation;
				theta = targetTheta;
				phi = targetPhi;
				fallOff = targetFallOff;
			}
			public virtual int getLightType()
			{
				return lightType;
			}
			public virtual int getDiffuseColor()
			{
				return diffuseColor;
			}
			public virtual int getSpecularColor()
			{
				return specularColor;
			}
			public virtual com.renvonix.geometry.VectorXYZ getDirection()
			{
				return direction;
			}
			public virtual com.renvonix.geometry.PointXYZ getPosition()
			{
				return position;
			}
			public virtual bool getLocateRelativeToCamera()
			{
				return locateRelativeToCamera;
			}
			public virtual float getRange()
			{
				return range;
			}
			/// <summary>
			/// Builds a new three-element array on each call, in the order constant, linear,
			/// quadratic, with each value boxed as a Float.
			/// </summary>
			public virtual com.fenvovio.jgl.Array getAttenuations()
			{
				com.fenvovio.jgl.Array ret = new com.fenvovio.jgl.Array();
				ret.pushBack(new java.lang.Float(constantAttenuation));
				ret.pushBack(new java.lang.Float(linearAttenuation));
				ret.pushBack(new java.lang.Float(quadraticAttenuation));
				return ret;
			}
			/// <summary>
			/// Both parts are null unless the light was built as a spot light.
			/// </summary>
			public virtual com.fenvovio.jgl.Pair getThetaPhi()
			{
				return new com.fenvovio.jgl.Pair(theta, phi);
			}
			public virtual float getFallOff()
			{
				return fallOff;
			}
		}
		
		[JavaFlags(32), InnerAttribute]
		public partial class FrameAdapterSponsor : com.renvonix.utils.FactorySponsor
		{
			/// <summary>
			/// Every request builds a new FrameAdapter bound to this sponsor's canvas and the given
			/// source, with null as the third argument.
			/// </summary>
			public override object newInstance(object source)
			{
				return new FrameAdapter(outerCanvas, source, null);
			}
			/// <summary>
			/// The class argument is passed straight to the FactorySponsor base; the canvas is kept
			/// for newInstance.
			/// </summary>
			public FrameAdapterSponsor(GeometryCanvas b, java.lang.Class dummy0):base(dummy0)
			{
				outerCanvas = b;
				if (b == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(b);
				}
			}
		}
	}
}
