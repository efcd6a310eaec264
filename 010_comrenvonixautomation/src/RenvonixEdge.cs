/*
 * Wraps a topology edge of a part for automation clients, using the owning part session both for
 * validity checks and for wrapping related objects. Most accessors first ask the session whether
 * this wrapper is still valid. If it is not, they return null, -1 or false. Faces, vertices, body
 * and coedge results are wrapped through the session's getAutomationWrapper. get_Geometry picks a
 * curve wrapper type from the edge's shape. Most failures are wrapped and passed to the
 * ExceptionMap handler; the methods return null if that handler returns.
 */
namespace com.renvonix.automation
{
	using System;
	using System.ComponentModel;
	using com.renvonix.geometry;
	using com.renvonix.topology;
	using com.renvonix.utils;
	using com.ms.com;
	using com.ms.com.JCW;
	using com.ms.vjsharp.lang;
	using ValreVo;
	using com.ms.vjsharp.com;
	using com.ms.vjsharp.cor;

	/**
	 * The Class RenvonixEdge
	 */
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[com.ms.vjsharp.cor.JavaInterfaces("4;com/ms/com/IUnknown;ValreVo/IADEdge;com/renvonix/utils/IAdapter;com/ms/vjsharp/com/ICOMAccessable;"
		)]
	public class RenvonixEdge : com.ms.com.IUnknown, ValreVo.IADEdge, com.renvonix.utils.IAdapter, com.ms.vjsharp.com.ICOMAccessable
	{
		/// <summary>
		/// root is passed on to the face collections this edge creates.
		/// </summary>
		private RenvonixRoot root;
		private RenvonixPartSession session;
		private IEdge edge;
		
		/// <summary>
		/// Holds the .NET-callable wrapper. It is created on first request and then reused.
		/// </summary>
		[NonSerialized]
		[com.ms.vjsharp.cor.JavaFlags(32898)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private System.Object _ncw_obj;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public RenvonixEdge(RenvonixRoot root, RenvonixPartSession session, IEdge edge)
		{
			this.root = root;
			this.session = session;
			this.edge = edge;
		}

		public virtual ADObjectType get_Type()
		{
			return ADObjectType.AD_EDGE;
		}

		public virtual ADTopologyType get_TopologyType()
		{
			return ADTopologyType.AD_EDGE;
		}

		public virtual System.String get_Reference()
		{
			// Reference is not supported for edges; every call throws.
			throw new ComFailException(-2147467263);
		}

		public virtual ValreVo.IADPartSession get_Part()
		{
			ValreVo.IADPartSession ret;
			// The part session is returned only while it is valid, otherwise null.
			if (session.isSessionValid())
			{
				ret = session;
			}
			else
			{
				ret = null;
			}
			return ret;
		}

		public virtual ValreVo.IADBody get_Body()
		{
			try
			{
				if (isObjectValid())
				{
					// Edges that belong to a surface have no body. The exception is thrown inside
					// the try block, so it reaches the handler like any other failure.
					if (edge.belongsToSurface())
					{
						throw new ComFailException(-2147467263);
					}
					
					return (RenvonixBody) session.getAutomationWrapper(edge.getOwningBody());
				}
			}
			catch (Exception ex)
			{
				java.lang.Throwable e = ThrowableWrapper.wrapThrowable(ex);
				ExceptionMap.getSingleton().handleException(e);
			}
			return null;
		}

		public virtual ValreVo.IADFaces get_Faces()
		{
			try
			{
				if (isObjectValid())
				{
					// Each call builds a new face collection over the edge's current faces.
					return new RenvonixFaces(root, session, edge.getFaces());
				}
			}
			catch (Exception ex)
			{
				java.lang.Throwable e = ThrowableWrapper.wrapThrowable(ex);
				ExceptionMap.getSingleton().handleException(e);
			}
			return null;
		}

		public virtual IADCoedge Coedge(IADFace face)
		{
			try
			{
				if (isObjectValid())
				{
					if (edge.belongsToSurface())
					{
						throw new ComFailException(-2147467263);
					}
					
					// The face must be a RenvonixFace; any other IADFace implementation raises a
					// cast error that ends up in the handler.
					ValreVo.IADCoedge coedge = (RenvonixCoedge) session.getAutomationWrapper(edge.getCoedgeByFace
						(((RenvonixFace) face).getFace()));
					// The coedge is looked up by the underlying face, so only the face's identity
					// matters.
					return coedge;
				}
			}
			catch (Exception ex)
			{
				java.lang.Throwable e = ThrowableWrapper.wrapThrowable(ex);
				ExceptionMap.getSingleton().handleException(e);
			}
			return null;
		}

		public virtual IADVertex get_StartVertex()
		{
			try
			{
				if (isObjectValid())
				{
					// Start and end vertices are wrapped by the session and cast to
					// RenvonixVertex.
					ValreVo.IADVertex vertex = (RenvonixVertex) session.getAutomationWrapper(edge.
						getStart());
					return vertex;
				}
			}
			catch (Exception ex)
			{
				java.lang.Throwable e = ThrowableWrapper.wrapThrowable(ex);
				ExceptionMap.getSingleton().handleException(e);
			}
			return null;
		}

		public virtual IADVertex get_EndVertex()
		{
			try
			{
				if (isObjectValid())
				{
					ValreVo.IADVertex vertex = (RenvonixVertex) session.getAutomationWrapper(edge.getEnd
						());
					return vertex;
				}
			}
			catch (Exception ex)
			{
				java.lang.Throwable e = ThrowableWrapper.wrapThrowable(ex);
				ExceptionMap.getSingleton().handleException(e);
			}
			return null;
		}

		public virtual System.Array get_Key()
		{
			try
			{
				System.Array ret = null;
				if (isObjectValid())
				{
					String keyText = edge.getFullAutograph();
					// The key text is "<prefix>_<autograph>". The prefix is "-1" for solid edges
					// and the state ID for surface edges; for example, state ID 12 gives "12_"
					// followed by the autograph.
					String firstPart = "-1";
					if (edge.belongsToSurface())
					{
						firstPart = StringImpl.valueOf(edge.getStateID());
					}
					
					keyText = firstPart + "_" + keyText;
					// The ItemKey is compressed to signed bytes and then converted to an unsigned
					// byte array, which is what clients receive as the key.
					ItemKey key = new ItemKey(6, keyText);
					sbyte[] bcArray = key.toCompressedByteArray();
					byte[] btArray = null;
					btArray = FileHelper.byteToUbyte(bcArray);
					ret = btArray;
					return ret;
				}
			}
			catch (Exception ex)
			{
				java.lang.Throwable e = ThrowableWrapper.wrapThrowable(ex);
				ExceptionMap.getSingleton().handleException(e);
			}
			return null;
		}

		public virtual IADCurve get_Geometry()
		{
			if (isObjectValid())
			{
				// The checks run in a fixed order: straight, then circular, then elliptic, then
				// spline. Closed circular and elliptic edges become a circle or an ellipse, and
				// open ones become arcs. Splines and any other shape get the generic
				// RenvonixCurve. This method has no try block, so its exceptions reach the caller
				// directly.
				if (getEdge().isStraight())
				{
					return new RenvonixLine(this);
				}
				else if (getEdge().isCircular())
				{
					if (getEdge().isClosed())
					{
						return new RenvonixCircle(this);
					}
					else
					{
						return new RenvonixCircularArc(this);
					}
				}
				else if (getEdge().isElliptic())
				{
					if (getEdge().isClosed())
					{
						return new RenvonixEllipse(this);
					}
					else
					{
						return new RenvonixEllipticalArc(this);
					}
				}
				else if (getEdge().isSpline())
				{
					return new RenvonixCurve(this);
				}
				else
				{
					return new RenvonixCurve(this);
				}
			}
			return null;
		}

		public virtual void GetExtents(ref ValreVo.IADPoint lower, ref ValreVo.IADPoint upper
			)
		{
			try
			{
				// Extents are read without a validity check. A failure goes to the handler and
				// leaves lower and upper unchanged.
				ExtentXYZ ext = edge.getExtents();
				lower = new RenvonixPoint(ext.lower);
				upper = new RenvonixPoint(ext.upper);
			}
			catch (Exception ex)
			{
				java.lang.Throwable e = ThrowableWrapper.wrapThrowable(ex);
				ExceptionMap.getSingleton().handleException(e);
			}
		}

		public virtual bool get_IsSenseReversed()
		{
			if (isObjectValid())
			{
				// This returns the edge's sense flag as it is.
				return edge.getSense();
			}
			return false;
		}

		public virtual double get_StartParam()
		{
			if (isObjectValid())
			{
				return edge.getStartParam();
			}
			// -1 marks an invalid wrapper for the start and end parameters.
			return -1;
		}

		public virtual double get_EndParam()
		{
			if (isObjectValid())
			{
				return edge.getEndParam();
			}
			return -1;
		}

		public virtual void GetParameterExtents(ref double uMin, ref double uMax)
		{
			if (isObjectValid())
			{
				// One-element arrays carry the results out of getEdgeParameterExtents. The
				// caller's values are copied in first, so they survive if the call does not
				// overwrite them. An invalid wrapper leaves both refs untouched.
				double[] uMins = new double[1];
				double[] uMaxs = new double[1];
				uMins[0] = uMin;
				uMaxs[0] = uMax;
				getEdge().getEdgeParameterExtents(uMins, uMaxs);
				uMin = uMins[0];
				uMax = uMaxs[0];
			}
		}

		public virtual int get_TimeStamp()
		{
			if (isObjectValid())
			{
				return edge.getTimeStamp();
			}
			return -1;
		}

		public virtual System.Object getSource()
		{
			return edge;
		}

		public virtual System.String getText()
		{
			return null;
		}

		public virtual IEdge getEdge()
		{
			return edge;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool isObjectValid()
		{
			// Validity is decided by the owning session, not by the edge.
			return session.isObjectValid(this);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		[com.ms.vjsharp.cor.JavaFlags(32769)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual System.Object getNETCallableWrapper()
		{
			if (_ncw_obj == null)
			{
				_ncw_obj = new com.renvonix.automation.RenvonixEdge_NCW(this);
			}
			
			return _ncw_obj;
		}
		ValreVo.IADBody ValreVo.IADEdge.Body { get { return get_Body(); } }
		ValreVo.IADVertex ValreVo.IADEdge.EndVertex { get { return get_EndVertex(); } }
		ValreVo.IADFaces ValreVo.IADEdge.Faces { get { return get_Faces(); } }
		ValreVo.IADCurve ValreVo.IADEdge.Geometry { get { return get_Geometry(); } }
		bool ValreVo.IADEdge.IsSenseReversed { get { return get_IsSenseReversed(); } }
		global::System.Array ValreVo.IADEdge.Key { get { return get_Key(); } }
		ValreVo.IADPartSession ValreVo.IADEdge.Part { get { return get_Part(); } }
		ValreVo.IADVertex ValreVo.IADEdge.StartVertex { get { return get_StartVertex(); } }
		int ValreVo.IADEdge.TimeStamp { get { return get_TimeStamp(); } }
		ValreVo.ADTopologyType ValreVo.IADEdge.TopologyType { get { return get_TopologyType(); } }
		ValreVo.ADObjectType ValreVo.IADEdge.Type { get { return get_Type(); } }
		/// <summary>
		/// Adapts the interface's out parameters to the ref method by setting both to default
		/// first. A failure inside therefore yields null points.
		/// </summary>
		void ValreVo.IADEdge.GetExtents(out ValreVo.IADPoint ppLower, out ValreVo.IADPoint ppUpper) { ppLower = default; ppUpper = default; GetExtents(ref ppLower, ref ppUpper); }
	}

}
