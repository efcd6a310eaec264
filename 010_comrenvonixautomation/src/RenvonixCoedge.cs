/*
 * Wraps a coedge topology reference for COM automation. Its navigation getters (body, loop, edge,
 * partner coedge) each check validity with the session, ask the reference for the related topology
 * object, and let the session map it to its automation wrapper, cast to the expected class.
 * Failures in these lookups are handed to ExceptionMap, and null is returned when the wrapper is
 * invalid. Type and topology type are constants.
 */
using IEdgeReference = com.renvonix.topology.IEdgeReference;
using ValreVo;

namespace com.renvonix.automation
{
	/** @com.interface(iid="{4D381E1F-C3D4-47B0-85C2-656AE66B4E94}", thread="Apartment", type="Dual")
		*/
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class RenvonixCoedge : com.ms.com.IUnknown, IADCoedge, com.renvonix.utils.IAdapter, com.ms.vjsharp.com.ICOMAccessable
	{
		private RenvonixRoot root;
		private RenvonixPartSession session;
		/// <summary>
		/// The underlying topology reference; getSource hands it back through IAdapter.
		/// </summary>
		private IEdgeReference coedge;
		public RenvonixCoedge(RenvonixRoot root, RenvonixPartSession session, IEdgeReference coedge)
		{
			this.root = root;
			this.session = session;
			this.coedge = coedge;
		}
		/** @com.method(vtoffset=0, dispid=10, name="get_Type", addFlags={com.ms.vjsharp.cor.JavaFlags.PROPERTY_GET})
			*/
		public virtual ADObjectType get_Type()
		{
			// Constant, and returned without a validity check.
			return ADObjectType.COEDGE;
		}
		/** @com.method(vtoffset=1, dispid=11, name="get_TopologyType", addFlags={com.ms.vjsharp.cor.JavaFlags.PROPERTY_GET})
			*/
		public virtual ADTopologyType get_TopologyType()
		{
			return ADTopologyType.COEDGE;
		}
		/** @com.method(vtoffset=2, dispid=1000, name="get_Reference", addFlags={com.ms.vjsharp.cor.JavaFlags.PROPERTY_GET})
			*/
		public virtual string get_Reference()
		{
			throw new com.ms.com.ComFailException(unchecked((int)0x80004001));
		}
		/** @com.method(vtoffset=3, dispid=20, name="get_Part", addFlags={com.ms.vjsharp.cor.JavaFlags.PROPERTY_GET})
			*/
		public virtual IADPartSession get_Part()
		{
			// Returns the owning session directly, with no validity check.
			return session;
		}
		/** @com.method(vtoffset=4, dispid=21, name="get_Body", addFlags={com.ms.vjsharp.cor.JavaFlags.PROPERTY_GET})
			*/
		public virtual IADBody get_Body()
		{
			try
			{
				// Asks the reference for its owning body and casts the session's wrapper to
				// RenvonixBody; a failed cast or lookup goes to the catch.
				if (isObjectValid())
					return (RenvonixBody)session.getAutomationWrapper(coedge.getOwningBody());
			}
			catch (System.Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			return null;
		}
		/** @com.method(vtoffset=5, dispid=22, name="get_Loop", addFlags={com.ms.vjsharp.cor.JavaFlags.PROPERTY_GET})
			*/
		public virtual IADLoop get_Loop()
		{
			try
			{
				if (isObjectValid())
					return (RenvonixLoop)session.getAutomationWrapper(coedge.getLoop());
			}
			catch (System.Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			return null;
		}
		/** @com.method(vtoffset=6, dispid=23, name="get_Edge", addFlags={com.ms.vjsharp.cor.JavaFlags.PROPERTY_GET})
			*/
		public virtual IADEdge get_Edge()
		{
			try
			{
				if (isObjectValid())
					return (RenvonixEdge)session.getAutomationWrapper(coedge.getEdge());
			}
			catch (System.Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			return null;
		}
		/** @com.method(vtoffset=7, dispid=24, name="get_PartnerCoedge", addFlags={com.ms.vjsharp.cor.JavaFlags.PROPERTY_GET})
			*/
		public virtual IADCoedge get_PartnerCoedge()
		{
			try
			{
				if (isObjectValid())
					return (RenvonixCoedge)session.getAutomationWrapper(coedge.getPartner());
			}
			catch (System.Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			return null;
		}
		/** @com.method(vtoffset=8, dispid=25, name="get_IsSenseReversed", addFlags={com.ms.vjsharp.cor.JavaFlags.PROPERTY_GET})
			*/
		public virtual bool get_IsSenseReversed()
		{
			// Gives false when invalid, which cannot be told apart from a coedge whose sense is
			// not reversed.
			return isObjectValid() ? coedge.isReversed() : false;
		}
		// IAdapter interface
		public virtual object getSource()
		{
			// Returns the wrapped topology reference, not this wrapper.
			return coedge;
		}
		public virtual string getText()
		{
			return null;
		}
		public virtual bool isObjectValid()
		{
			// Validity is decided by the session for this wrapper; unlike the navigation getters,
			// this method is public.
			return session.isObjectValid(this);
		}
		/**
		 * Clone method comment.
		 * @com.method(vtoffset=1000)
		 *
		 * @com.exclude
		 *
		 * @com.register ( clsid=AD0E2958-E6F5-45E4-A1A5-8B4E16450047, typelib=B5D65692-0093-4E8E-9429-821A487E34A4 )
		 */
		public new virtual object MemberwiseClone()
		{
			// Calls ObjectImpl.clone on this object and discards its result, then returns a
			// shallow copy that shares root, session and the coedge reference with the original.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		/**
		 * toString method comment.
		 */
		public override string ToString()
		{
			// Delegates to ObjectImpl.jloToString rather than the default .NET form.
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		[System.NonSerialized]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private object _ncw_obj = null;
		/**
		 * getNETCallableWrapper method comment.
		 *
		 * @com.method vtoffset=-1
		 * @com.exclude
		 */
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual object getNETCallableWrapper() {
			// Created on first request and cached, so later calls return the same wrapper.
			if (_ncw_obj == null) {
				_ncw_obj = new com.renvonix.automation.RenvonixCoedge_NCW(this);
			}
			return _ncw_obj;
		}
		/// <summary>
		/// Explicit IADCoedge properties forward to the get_ methods.
		/// </summary>
		ValreVo.IADBody ValreVo.IADCoedge.Body { get { return get_Body(); } }
		ValreVo.IADEdge ValreVo.IADCoedge.Edge { get { return get_Edge(); } }
		bool ValreVo.IADCoedge.IsSenseReversed { get { return get_IsSenseReversed(); } }
		ValreVo.IADLoop ValreVo.IADCoedge.Loop { get { return get_Loop(); } }
		ValreVo.IADPartSession ValreVo.IADCoedge.Part { get { return get_Part(); } }
		ValreVo.IADCoedge ValreVo.IADCoedge.PartnerCoedge { get { return get_PartnerCoedge(); } }
		ValreVo.ADTopologyType ValreVo.IADCoedge.TopologyType { get { return get_TopologyType(); } }
		ValreVo.ADObjectType ValreVo.IADCoedge.Type { get { return get_Type(); } }
	}
}
