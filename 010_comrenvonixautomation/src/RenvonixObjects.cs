/*
 * Exposes a design session's saved views to COM automation. RenvonixSavedViews keeps a sequence of
 * name/value pairs, where each value pairs a scene transform with viewport extents. Enumeration,
 * item lookup and the COM enumerator wrap every entry they visit in a new RenvonixSavedView. The
 * pair constructor then briefly applies the stored orientation and extents to the active canvas of
 * the session's design editor, with rendering suspended, reads back the camera, target, clipping
 * and projection values, and restores the canvas. The getters return those captured values or wrap
 * the stored geometry in new automation objects.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.com;

namespace com.renvonix.automation
{
	/// <summary>
	/// Holds one named view: the stored transform and extents plus camera values captured at
	/// construction. When no canvas sampling happens, camera and target stay null, distances and
	/// field of view stay 0, the scale factor stays 1 and the view reports orthographic.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[JavaInterfaces("3;com/ms/com/IUnknown;ValreVo/IADSavedView;com/ms/vjsharp/com/ICOMAccessable;")]
	public class RenvonixSavedView : com.ms.com.IUnknown, ValreVo.IADSavedView, com.ms.vjsharp.com.ICOMAccessable
	{
		private System.String name;
		private com.renvonix.geometry.TransformXYZ transform;
		private com.renvonix.geometry.ExtentUV extents;
		private com.renvonix.automation.ObnoFenSession designSession;
		/// <summary>
		/// Camera and target are only set by canvas sampling, which is why their getters test for
		/// null before wrapping.
		/// </summary>
		private com.renvonix.geometry.PointXYZ cameraPosition;
		private com.renvonix.geometry.PointXYZ targetPosition;
		[JavaFlags(0)]
		public double nearClippingPlaneDistanceFromCamera;
		[JavaFlags(0)]
		public double farClippingPlaneDistanceFromCamera;
		[JavaFlags(0)]
		public bool isPerspective;
		[JavaFlags(0)]
		public double fov;
		[JavaFlags(0)]
		public double orthoScaleFactor;
		/// <summary>
		/// Cache for the wrapper built by getNETCallableWrapper, kept out of serialization.
		/// </summary>
		[NonSerialized()]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32898)]
		private object _ncw_obj;

		public virtual ValreVo.ADObjectType get_Type()
		{
			return ValreVo.ADObjectType.AD_OBJ_SAVED_VIEW;
		}

		public virtual System.String get_Name()
		{
			return this.name;
		}

		public virtual ValreVo.IADDesignSession get_DesignSession()
		{
			return (ValreVo.IADDesignSession)this.designSession;
		}

		public virtual ValreVo.IADTransformation get_Orientation()
		{
			// Each call wraps the stored transform in a new RenvonixTransformation object.
			return new RenvonixTransformation(this.transform);
		}

		public virtual void GetExtents(ref ValreVo.IAD2DPoint pUpperLeft, ref ValreVo.IAD2DPoint pBottomRight)
		{
			// Both output references are replaced with new point wrappers over the extents' upper
			// and lower corners.
			pUpperLeft = new Renvonix2DPoint(this.extents.upper);
			pBottomRight = new Renvonix2DPoint(this.extents.lower);
			return ;
		}

		public virtual ValreVo.IADPoint get_CameraPosition()
		{
			ValreVo.IADPoint _retval;
			if ((this.cameraPosition != null))
			{
				_retval = new RenvonixPoint(this.cameraPosition);
			}
			else
			{
				_retval = null;
			}
			return _retval;
		}

		public virtual ValreVo.IADPoint get_TargetPosition()
		{
			ValreVo.IADPoint _retval;
			if ((this.targetPosition != null))
			{
				_retval = new RenvonixPoint(this.targetPosition);
			}
			else
			{
				_retval = null;
			}
			return _retval;
		}

		public virtual double get_NearClippingDistanceFromCamera()
		{
			return this.nearClippingPlaneDistanceFromCamera;
		}

		public virtual double get_FarClippingDistanceFromCamera()
		{
			return this.farClippingPlaneDistanceFromCamera;
		}

		public virtual bool get_IsPerspective()
		{
			return this.isPerspective;
		}

		public virtual double get_OrthographicScaleFactor()
		{
			return this.orthoScaleFactor;
		}

		public virtual double get_FieldOfView()
		{
			return this.fov;
		}

		/// <summary>
		/// Builds a view from a stored entry. The value must be a Pair whose first item is a
		/// TransformXYZ and second an ExtentUV, or the casts throw. Sampling the canvas runs last
		/// because it reads the transform, extents and session assigned just before it.
		/// </summary>
		public RenvonixSavedView(ObnoFenSession designSession, com.renvonix.utils.NameValuePair pair)
			: base()
		{
			this.name = null;
			this.transform = com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
			this.extents = com.renvonix.geometry.ExtentUV.EMPTY_UV;
			this.designSession = null;
			this.cameraPosition = null;
			this.targetPosition = null;
			this.nearClippingPlaneDistanceFromCamera = 0.0;
			this.farClippingPlaneDistanceFromCamera = 0.0;
			this.isPerspective = false;
			this.fov = 0.0;
			this.orthoScaleFactor = 1.0;
			this.name = pair.getName();
			com.fenvovio.jgl.Pair p = (com.fenvovio.jgl.Pair)pair.getValue();
			this.transform = (com.renvonix.geometry.TransformXYZ)p.first;
			this.extents = (com.renvonix.geometry.ExtentUV)p.second;
			this.designSession = designSession;
			this.setOrientationWithoutCanvasUpdate();
		}

		/// <summary>
		/// Stores the given values without touching the canvas, so camera, target, clipping and
		/// projection values keep their defaults.
		/// </summary>
		public RenvonixSavedView(ObnoFenSession designSession, System.String name, com.renvonix.geometry.TransformXYZ transform, com.renvonix.geometry.ExtentUV extents)
			: base()
		{
			this.name = null;
			this.transform = com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
			this.extents = com.renvonix.geometry.ExtentUV.EMPTY_UV;
			this.designSession = null;
			this.cameraPosition = null;
			this.targetPosition = null;
			this.nearClippingPlaneDistanceFromCamera = 0.0;
			this.farClippingPlaneDistanceFromCamera = 0.0;
			this.isPerspective = false;
			this.fov = 0.0;
			this.orthoScaleFactor = 1.0;
			this.name = name;
			this.transform = transform;
			this.extents = extents;
			this.designSession = designSession;
		}

		/// <summary>
		/// Temporarily shows this view on the active canvas to measure it. It does nothing unless a
		/// session and transform exist and the session's browser is a DesignEditor.
		/// </summary>
		private void setOrientationWithoutCanvasUpdate()
		{
			if (((this.designSession != null) && (this.transform != null)))
			{
				com.renvonix.ui.StandardBrowser browser = this.designSession.getBrowswerForCurrentSession();
				if (browser is com.renvonix.design.app.DesignEditor)
				{
					com.renvonix.design.ui.DesignSceneViewer viewer = ((com.renvonix.design.app.DesignEditor)browser).getActiveSceneViewer();
					com.renvonix.design.client.DesignInstance instance = viewer.getContext().getCurrentDesign();
					com.renvonix.geometry.TransformXYZ orientation = null;
					// The orientation value is computed in both branches and applied to the
					// canvas below.
					if (!instance.isRoot())
					{
						// Inside a non-root design instance, the stored transform is combined with
						// the inverse of the instance's own transform before being applied.
						orientation = instance.getTransform().invert().multiply(this.transform);
					}
					else
					{
						// At the root, a new transform built from the stored one's doubles goes to
						// the canvas instead of the stored object.
						orientation = new com.renvonix.geometry.TransformXYZ(this.transform.asDoubles());
					}
					com.renvonix.ui.directX.GeometryCanvas canvas = viewer.getActiveCanvas();
					// The current scene transform and extents are saved first so the user's view
					// can be put back after measuring.
					com.renvonix.geometry.TransformXYZ originalTransform = canvas.getSceneTransform();
					com.renvonix.geometry.ExtentUV originalExtents = canvas.getViewportExtents();
					// Rendering is suspended so the temporary orientation is not drawn;
					// resumeRender at the end pairs with this call.
					canvas.suspendRender();
					canvas.setSceneTransform(orientation);
					// A null extents value zooms to fit the whole scene instead.
					if ((this.extents == null))
					{
						viewer.zoomToFit();
					}
					else
					{
						viewer.zoomToExtents((com.renvonix.geometry.ExtentUV)this.extents);
					}
					this.cameraPosition = canvas.getCameraPosition();
					int width = canvas.getWidth();
					int height = canvas.getHeight();
					// The target is the canvas point at the centre pixel. For an 800x600 canvas
					// that is (400, 300), and integer division truncates odd sizes, so a width of
					// 801 gives 400.
					this.targetPosition = canvas.getMidPoint(width / 2, height / 2);
					this.nearClippingPlaneDistanceFromCamera = canvas.getFrontClippingPlaneDistanceFromCamera();
					com.renvonix.geometry.PointXYZ bottomLeft = canvas.getBackPointXYZ(width / 2, height / 2);
					// The far distance is the Euclidean distance from the camera to the back point
					// at that same centre pixel. A back point offset by 3, 4 and 0 on x, y and z
					// gives sqrt(9 + 16 + 0) = 5.
					this.farClippingPlaneDistanceFromCamera = System.Math.Sqrt(System.Math.Pow(bottomLeft.x - this.cameraPosition.x, 2.0) + System.Math.Pow(bottomLeft.y - this.cameraPosition.y, 2.0) + System.Math.Pow(bottomLeft.z - this.cameraPosition.z, 2.0));
					this.isPerspective = canvas.isUsingPerspective();
					if (this.isPerspective)
					{
						this.fov = canvas.getFieldOfView();
					}
					else
					{
						this.orthoScaleFactor = canvas.getScaleFactor();
					}
					// The transform is restored first, then the saved extents, or a zoom to fit
					// when the canvas had no extents.
					canvas.setSceneTransform(originalTransform);
					if ((originalExtents == null))
					{
						viewer.zoomToFit();
					}
					else
					{
						canvas.setViewportExtents(originalExtents);
					}
					canvas.resumeRender();
				}
			}
			return ;
		}

		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32769)]
		public virtual System.Object getNETCallableWrapper()
		{
			// The wrapper is created on first request and the same object is returned afterwards.
			if (this._ncw_obj == null)
			{
				this._ncw_obj = new RenvonixSavedView_NCW(this);
			}
			return this._ncw_obj;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			// The runtime clone helper runs first and its result is discarded. The returned object
			// is a shallow copy, so it shares the session, geometry and cached wrapper.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		/// <summary>
		/// Explicit interface properties forward to the get_ methods, so COM and .NET callers read
		/// the same values.
		/// </summary>
		ValreVo.IADPoint ValreVo.IADSavedView.CameraPosition { get { return get_CameraPosition(); } }
		ValreVo.IADDesignSession ValreVo.IADSavedView.DesignSession { get { return get_DesignSession(); } }
		double ValreVo.IADSavedView.FarClippingDistanceFromCamera { get { return get_FarClippingDistanceFromCamera(); } }
		double ValreVo.IADSavedView.FieldOfView { get { return get_FieldOfView(); } }
		bool ValreVo.IADSavedView.IsPerspective { get { return get_IsPerspective(); } }
		string ValreVo.IADSavedView.Name { get { return get_Name(); } }
		double ValreVo.IADSavedView.NearClippingDistanceFromCamera { get { return get_NearClippingDistanceFromCamera(); } }
		ValreVo.IADTransformation ValreVo.IADSavedView.Orientation { get { return get_Orientation(); } }
		double ValreVo.IADSavedView.OrthographicScaleFactor { get { return get_OrthographicScaleFactor(); } }
		ValreVo.IADPoint ValreVo.IADSavedView.TargetPosition { get { return get_TargetPosition(); } }
		ValreVo.ADObjectType ValreVo.IADSavedView.Type { get { return get_Type(); } }
	}

	/// <summary>
	/// COM collection over the design's custom orientations. Each enumeration builds new
	/// RenvonixSavedView objects, so each one samples the canvas again.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[JavaInterfaces("1;ValreVo/IADSavedViews;")]
	public class RenvonixSavedViews : ValreVo.IADSavedViews
	{
		static private readonly com.fenvovio.jgl.HashMap defaultMapping;
		/// <summary>
		/// Entries are NameValuePair objects. Views are built from them on demand and never cached,
		/// so each access samples the canvas again.
		/// </summary>
		private com.fenvovio.jgl.Sequence customOrientations;
		private com.renvonix.automation.ObnoFenSession designSession;

		public RenvonixSavedViews(ObnoFenSession designSession, com.fenvovio.jgl.Sequence customOrientations)
			: base()
		{
			this.customOrientations = null;
			this.designSession = null;
			this.customOrientations = customOrientations;
			this.designSession = designSession;
			return ;
		}

		/// <summary>
		/// Hands COM the enumerator built by getAutoEnum, queried for IUnknown.
		/// </summary>
		public virtual com.ms.com.IUnknown get_NewEnum()
		{
			return com.ms.com.JCW.__IUnknown_Helper.AttemptQI(this.getAutoEnum());
		}

		public virtual System.Collections.IEnumerator GetEnumerator()
		{
			// The whole collection is converted into views before the first one is returned; the
			// list starts at the current count.
			System.Collections.ArrayList savedViews = new System.Collections.ArrayList(this.customOrientations.size());
			java.util.Enumeration elements = this.customOrientations.elements();
			while (elements.hasMoreElements())
			{
				savedViews.Add(new RenvonixSavedView(this.designSession, (com.renvonix.utils.NameValuePair)elements.nextElement()));
			}
			return savedViews.GetEnumerator();
		}

		public virtual int get_Count()
		{
			return this.customOrientations.size();
		}

		public virtual ValreVo.DIEnum get_Enum()
		{
			return this.getAutoEnum();
		}

		/// <summary>
		/// Returns null for a null or empty sequence. After an exception it also returns null, once
		/// the exception has been passed to the exception map.
		/// </summary>
		private EnumVariant getAutoEnum()
		{
			try
			{
				if (((this.customOrientations != null) && (this.customOrientations.size() > 0)))
				{
					com.fenvovio.jgl.Array savedViews = new com.fenvovio.jgl.Array();
					java.util.Enumeration elements = this.customOrientations.elements();
					if (elements != null)
					{
						while (elements.hasMoreElements())
						{
							savedViews.add(new RenvonixSavedView(this.designSession, (com.renvonix.utils.NameValuePair)elements.nextElement()));
						}
					}
					return new EnumVariant(savedViews);
				}
			}
			catch (System.Exception e)
			{
				java.lang.Throwable wrap = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				com.renvonix.automation.ExceptionMap.getSingleton().handleException(wrap);
			}
			return null;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		/// <summary>
		/// An integer index counts from 0 in the order of the custom orientations; a string is matched
		/// against the saved view names. An index out of range or an unknown name raises the
		/// invalid-index error.
		/// </summary>
		public virtual ValreVo.IADSavedView Item(object index)
		{
			// Only short and int are accepted as indices. Other numeric types, such as long or
			// double, fall through to the error.
			if (index is short || index is int)
			{
				int i = System.Convert.ToInt32(index);
				if (i >= 0 && i < this.customOrientations.size())
				{
					return new RenvonixSavedView(this.designSession, (com.renvonix.utils.NameValuePair)this.customOrientations.at(i));
				}
			}
			else if (index is string)
			{
				java.util.Enumeration elements = this.customOrientations.elements();
				while (elements.hasMoreElements())
				{
					RenvonixSavedView savedView = new RenvonixSavedView(this.designSession, (com.renvonix.utils.NameValuePair)elements.nextElement());
					// The == on strings compares text and is case-sensitive. Each name checked so
					// far builds and samples a view, and the first match wins when names repeat.
					if (savedView.get_Name() == (string)index)
					{
						return savedView;
					}
				}
			}
			throw ExceptionMap.getSingleton().getCustomException(-2147220986);
		}

		int ValreVo.IADSavedViews.Count { get { return get_Count(); } }
		ValreVo.DIEnum ValreVo.IADSavedViews.Enum { get { return get_Enum(); } }
	}
}
