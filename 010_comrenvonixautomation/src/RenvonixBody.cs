/*
 * Wraps one engine solid body as an IADBody COM object, holding the root, the owning part session
 * and the ISolidBody. The lumps, shells, faces, edges and vertices getters each ask the part
 * session whether this wrapper is still valid, then build a new collection wrapper over the
 * matching list from the engine body. When the wrapper is invalid, or the engine call fails and
 * ExceptionMap's handleException returns, they return null. Type and TopologyType are constants,
 * get_Reference throws a ComFailException, and get_TimeStamp reports -1 for an invalid object. The
 * NET callable wrapper is built on first request and cached.
 */
#region Using directives

using System;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.ms.wfc.html;
using System.ComponentModel;
using System.Runtime.InteropServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.com;
#endregion

namespace com.renvonix.automation
{
	/// <summary>
	///    Represents a
	///    Body
	///    .
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	[JavaInterfacesAttribute("4;com/ms/com/IUnknown;ValreVo/IADBody;com/renvonix/utils/IAdapter;com/ms/vjsharp/com/ICOMAccessable;")]
	public class RenvonixBody : com.ms.com.IUnknown, ValreVo.IADBody, com.renvonix.utils.IAdapter, com.ms.vjsharp.com.ICOMAccessable
	{

		private RenvonixRoot root;

		/// <summary>
		/// Owning part session; it decides validity in isObjectValid and is returned as Part.
		/// </summary>
		private RenvonixPartSession session;

		/// <summary>
		/// Engine body being wrapped; getSource hands it to IAdapter callers.
		/// </summary>
		private com.renvonix.topology.ISolidBody body;

		[NonSerializedAttribute()]
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		[JavaFlags(32898)]
		private object _ncw_obj = null;

		[JavaFlags(0)]
		public RenvonixBody(RenvonixRoot root, RenvonixPartSession session, com.renvonix.topology.ISolidBody body)
		{
			this.root = root;
			this.session = session;
			this.body = body;
		}

		public virtual ValreVo.ADObjectType get_Type()
		{
			// Constant for every instance and checked against nothing, so it still answers after
			// the body is no longer valid.
			return ValreVo.ADObjectType.ADObject_TypeBody;
		}

		public virtual ValreVo.ADTopologyType get_TopologyType()
		{
			return ValreVo.ADTopologyType.ADSolidType;
		}

		public virtual string get_Reference()
		{
			throw new ComFailException(-2147467263);
		}

		public virtual ValreVo.IADPartSession get_Part()
		{
			// Returns the stored session without a validity check.
			return session;
		}

		public virtual ValreVo.IADLumps get_Lumps()
		{
			try
			{
				// Validity is checked again on each call, and each read builds a new RenvonixLumps
				// over the body's lumps at that moment, so two reads return different wrapper
				// objects.
				if (isObjectValid())
				{
					return new RenvonixLumps(root, session, body.getLumps());
				}
			}
			catch (Exception throwable)
			{
				java.lang.Throwable throwable1 = ThrowableWrapper.wrapThrowable(throwable);
				ExceptionMap.getSingleton().handleException(throwable1);
			}
			// Reached when the object is invalid or handleException returns after an error; the
			// COM caller sees null in both cases.
			return null;
		}

		public virtual ValreVo.IADShells get_Shells()
		{
			try
			{
				if (isObjectValid())
				{
					// Same pattern as get_Lumps, over the body's shell list; faces, edges and
					// vertices below follow it as well.
					return new RenvonixShells(root, session, body.getShells());
				}
			}
			catch (Exception throwable)
			{
				java.lang.Throwable throwable1 = ThrowableWrapper.wrapThrowable(throwable);
				ExceptionMap.getSingleton().handleException(throwable1);
			}
			return null;
		}

		public virtual ValreVo.IADFaces get_Faces()
		{
			try
			{
				if (isObjectValid())
				{
					return new RenvonixFaces(root, session, body.getFaces());
				}
			}
			catch (Exception throwable)
			{
				java.lang.Throwable throwable1 = ThrowableWrapper.wrapThrowable(throwable);
				ExceptionMap.getSingleton().handleException(throwable1);
			}
			return null;
		}

		public virtual ValreVo.IADEdges get_Edges()
		{
			try
			{
				if (isObjectValid())
				{
					return new RenvonixEdges(root, session, body.getEdges());
				}
			}
			catch (Exception throwable)
			{
				java.lang.Throwable throwable1 = ThrowableWrapper.wrapThrowable(throwable);
				ExceptionMap.getSingleton().handleException(throwable1);
			}
			return null;
		}

		public virtual ValreVo.IADVertices get_Vertices()
		{
			try
			{
				if (isObjectValid())
				{
					return new RenvonixVertices(root, session, body.getVertices());
				}
			}
			catch (Exception throwable)
			{
				java.lang.Throwable throwable1 = ThrowableWrapper.wrapThrowable(throwable);
				ExceptionMap.getSingleton().handleException(throwable1);
			}
			return null;
		}

		public virtual int get_TimeStamp()
		{
			int timeStamp;
			// An invalid object yields -1 instead of an exception; a valid one returns whatever
			// the engine body reports.
			if (!isObjectValid())
			{
				timeStamp = -1;
			}
			else
			{
				timeStamp = body.getTimeStamp();
			}
			return timeStamp;
		}

		public virtual object getSource()
		{
			// Returns the engine body even when the wrapper is no longer valid.
			return body;
		}

		public virtual string getText()
		{
			return null;
		}

		[JavaFlags(0)]
		public virtual bool isObjectValid()
		{
			// Validity is decided by the part session, since this wrapper keeps no flag of its
			// own.
			return session.isObjectValid(this);
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		[JavaFlags(32769)]
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public virtual object getNETCallableWrapper()
		{
			// Built on the first call and kept in _ncw_obj, so repeated calls return the same
			// wrapper instance.
			if (_ncw_obj == null)
			{
				_ncw_obj = new RenvonixBody_NCW(this);
			}
			return _ncw_obj;
		}
		/// <summary>
		/// Each explicit IADBody property forwards to its public getter, so COM property reads
		/// follow the same null and -1 results.
		/// </summary>
		ValreVo.IADEdges ValreVo.IADBody.Edges { get { return get_Edges(); } }
		ValreVo.IADFaces ValreVo.IADBody.Faces { get { return get_Faces(); } }
		ValreVo.IADLumps ValreVo.IADBody.Lumps { get { return get_Lumps(); } }
		ValreVo.IADPartSession ValreVo.IADBody.Part { get { return get_Part(); } }
		ValreVo.IADShells ValreVo.IADBody.Shells { get { return get_Shells(); } }
		int ValreVo.IADBody.TimeStamp { get { return get_TimeStamp(); } }
		ValreVo.ADTopologyType ValreVo.IADBody.TopologyType { get { return get_TopologyType(); } }
		ValreVo.ADObjectType ValreVo.IADBody.Type { get { return get_Type(); } }
		ValreVo.IADVertices ValreVo.IADBody.Vertices { get { return get_Vertices(); } }
	}
}
