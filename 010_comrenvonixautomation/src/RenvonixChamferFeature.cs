/*
 * Exposes a chamfer design state to COM automation and reads its targets and parameters from the
 * state's topology operation. Two kinds of operation are told apart. An IChamferVertexOperation
 * reports CHAMFER_VERTEX and supplies three setbacks. An IChamferDDOperation reports CHAMFER and
 * supplies two setbacks, an angle, a tangent flag and edge or face targets. Every getter first
 * asks the part session whether this wrapper is still valid. Raw topology objects and parameters
 * are then turned into automation objects through the session's getAutomationWrapper.
 */
using com.renvonix.parametrics;
using ValreVo;
using com.renvonix.design;
using com.fenvovio.jgl;
using IEdge = com.renvonix.topology.IEdge;
using IFace = com.renvonix.topology.IFace;
using IVertex = com.renvonix.topology.IVertex;

namespace com.renvonix.automation
{
	/** @com.interface(iid=B293A8D8-D7DC-4529-8AC3-A0F8E67F6065, thread="Apartment", type="Dual")
		*/
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class RenvonixChamferFeature : RenvonixPartFeature, com.ms.com.IUnknown, IADChamferFeature, IADVertexChamferFeature, com.renvonix.utils.IAdapter, com.ms.vjsharp.com.ICOMAccessable
	{
		/// <summary>
		/// The same state passed to the base constructor, kept here so getSource can return it.
		/// </summary>
		private IDesignState state;
		public RenvonixChamferFeature(RenvonixRoot root, RenvonixPartSession session, IDesignState state)
			: base(root, session, state)
		{
			this.state = state;
		}
		/** @com.method(vtoffset=0, dispid=12, name="get_FeatureType", addFlags={com.ms.vjsharp.cor.JavaFlags.PROPERTY_GET})
			*/
		public override ADPartFeatureType get_FeatureType()
		{
			// When the wrapper is invalid, getOperation yields null, the type test fails, and the
			// result is CHAMFER.
			return getOperation() is IChamferVertexOperation ? ADPartFeatureType.CHAMFER_VERTEX : ADPartFeatureType.CHAMFER;
		}
		/** @com.method(vtoffset=1, dispid=1002, name="get_EdgesAndFaces", addFlags={com.ms.vjsharp.cor.JavaFlags.PROPERTY_GET})
			*/
		public virtual IObjectCollector get_EdgesAndFaces()
		{
			// Null, rather than an empty collection, is returned when the wrapper is invalid or
			// the operation is not an IChamferDDOperation, so a vertex chamfer yields null here.
			if (isObjectValid())
			{
				if (this.getOperation() is IChamferDDOperation)
				{
					Sequence targets = getOperation().getTargets();
					ObjectCollector selections = new ObjectCollector();
					try
					{
						// Walks the target sequence with a forward iterator. Each element is read
						// with get and the iterator is moved on with advance.
						com.fenvovio.jgl.ForwardIterator iter = targets.start();
						while (iter.hasMoreElements())
						{
							object selection = iter.get();
							// Targets that are neither edges nor faces are skipped.
							if (selection is IEdge || selection is IFace)
							{
								if (selection is IEdge)
								{
									// The session's wrapper for an IEdge is cast to RenvonixEdge;
									// a failed cast lands in the catch below.
									RenvonixEdge edge = (RenvonixEdge)((RenvonixPartSession)get_Session()).getAutomationWrapper((IEdge)selection);
									selections.Add(edge);
								}
								else
								{
									RenvonixFace face = (RenvonixFace)((RenvonixPartSession)get_Session()).getAutomationWrapper((IFace)selection);
									selections.Add(face);
								}
							}
							iter.advance();
						}
						// Returned from inside the try. If anything fails, the exception goes to
						// ExceptionMap, and if that call returns, control falls through to the
						// final null.
						return selections;
					}
					catch (System.Exception e)
					{
						ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
					}
				}
			}
			return null;
		}
		/** @com.method(vtoffset=2, dispid=1003, name="get_Vertices", addFlags={com.ms.vjsharp.cor.JavaFlags.PROPERTY_GET})
			*/
		public virtual IObjectCollector get_Vertices()
		{
			if (isObjectValid())
			{
				// Unlike get_EdgesAndFaces, this does not test the operation type: any operation's
				// targets are scanned and only vertices kept. For example, a target list of only
				// edges yields an empty collection.
				ObjectCollector selections = new ObjectCollector();
				Sequence targets = getOperation().getTargets();
				try
				{
					com.fenvovio.jgl.ForwardIterator iter = targets.start();
					while (iter.hasMoreElements())
					{
						object selection = iter.get();
						if (selection is IVertex)
						{
							RenvonixVertex vertex = (RenvonixVertex)((RenvonixPartSession)get_Session()).getAutomationWrapper((IVertex)selection);
							selections.Add(vertex);
						}
						iter.advance();
					}
				}
				catch (System.Exception e)
				{
					ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
				}
				// Reached after a caught failure too, if handleException returns, so the vertices
				// gathered before the failure are still returned.
				return selections;
			}
			return null;
		}
		/** @com.method(vtoffset=3, dispid=1004, name="get_Distance1", addFlags={com.ms.vjsharp.cor.JavaFlags.PROPERTY_GET})
			*/
		public virtual IADParameter get_Distance1()
		{
			try
			{
				if (isObjectValid())
				{
					// Stays null for operation types other than the two chamfer kinds, which makes
					// the getter return null.
					IDoubleParameter param = null;
					IDesignOperation operation = getOperation();
					if (operation is IChamferDDOperation)
					{
						// For a DD chamfer, Distance1 is the left setback; for a vertex chamfer,
						// it is setback 1.
						param = ((IChamferDDOperation)operation).getLeftSetback();
					}
					else if (operation is IChamferVertexOperation)
					{
						param = ((IChamferVertexOperation)operation).getSetback1();
					}
					return param != null ? (RenvonixParameter)((RenvonixPartSession)get_Session()).getAutomationWrapper(param) : null;
				}
			}
			catch (System.Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			return null;
		}
		/** @com.method(vtoffset=4, dispid=1005, name="get_Distance2", addFlags={com.ms.vjsharp.cor.JavaFlags.PROPERTY_GET})
			*/
		public virtual IADParameter get_Distance2()
		{
			try
			{
				if (isObjectValid())
				{
					IDoubleParameter param = null;
					IDesignOperation operation = getOperation();
					if (operation is IChamferDDOperation)
					{
						// Distance2 mirrors Distance1: the right setback for DD, setback 2 for a
						// vertex chamfer.
						param = ((IChamferDDOperation)operation).getRightSetback();
					}
					else if (operation is IChamferVertexOperation)
					{
						param = ((IChamferVertexOperation)operation).getSetback2();
					}
					return param != null ? (RenvonixParameter)((RenvonixPartSession)get_Session()).getAutomationWrapper(param) : null;
				}
			}
			catch (System.Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			return null;
		}
		/** @com.method(vtoffset=5, dispid=1006, name="get_Distance3", addFlags={com.ms.vjsharp.cor.JavaFlags.PROPERTY_GET})
			*/
		public virtual IADParameter get_Distance3()
		{
			try
			{
				if (isObjectValid())
				{
					ITopologyOperation operation = getOperation();
					// Only a vertex chamfer has a third setback; for a DD chamfer this getter
					// returns null.
					if (operation is IChamferVertexOperation)
					{
						IDoubleParameter param = ((IChamferVertexOperation)operation).getSetback3();
						return param != null ? (RenvonixParameter)((RenvonixPartSession)get_Session()).getAutomationWrapper(param) : null;
					}
				}
			}
			catch (System.Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			return null;
		}
		/** @com.method(vtoffset=6, dispid=1007, name="get_Angle", addFlags={com.ms.vjsharp.cor.JavaFlags.PROPERTY_GET})
			*/
		public virtual IADParameter get_Angle()
		{
			try
			{
				if (isObjectValid())
				{
					ITopologyOperation operation = getOperation();
					// Only a DD chamfer carries an angle; a vertex chamfer yields null.
					if (operation is IChamferDDOperation)
					{
						com.renvonix.parametrics.IAngleParameter param = ((IChamferDDOperation)operation).getAngle();
						return param != null ? (RenvonixParameter)((RenvonixPartSession)get_Session()).getAutomationWrapper(param) : null;
					}
				}
			}
			catch (System.Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			return null;
		}
		/** @com.method(vtoffset=7, dispid=1008, name="get_TangentPropagate", addFlags={com.ms.vjsharp.cor.JavaFlags.PROPERTY_GET})
			*/
		public virtual bool get_TangentPropagate()
		{
			// There is no try/catch here. False is returned both when the wrapper is invalid and
			// when the operation is not DD, so callers cannot tell those cases from a real false.
			if (isObjectValid())
			{
				ITopologyOperation operation = getOperation();
				if (operation is IChamferDDOperation)
				{
					return ((IChamferDDOperation)operation).getTangentPropagate();
				}
			}
			return false;
		}
		// IAdapter interface
		public override object getSource()
		{
			return state;
		}
		public override string getText()
		{
			return null;
		}
		/// <summary>
		/// Validity is decided by the session for this wrapper; every public getter goes through
		/// it.
		/// </summary>
		private bool isObjectValid()
		{
			return ((RenvonixPartSession)get_Session()).isObjectValid(this);
		}
		private ITopologyOperation getOperation()
		{
			// Returns null when invalid, so the callers' type tests on the result simply fail.
			if (isObjectValid())
			{
				// Casts the state's operation to ITopologyOperation; an operation of another type
				// raises an InvalidCastException.
				return (ITopologyOperation)getState().getOperation();
			}
			return null;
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
		public override object getNETCallableWrapper() {
			// The callable wrapper is created on first request, and the same instance is returned
			// on every later call.
			if (_ncw_obj == null) {
				_ncw_obj = new com.renvonix.automation.RenvonixChamferFeature_NCW(this);
			}
			return _ncw_obj;
		}
		/// <summary>
		/// Explicit interface members forward to the get_ methods. Both IADChamferFeature and
		/// IADVertexChamferFeature share Distance1 and Distance2, which pick the setback by
		/// operation type.
		/// </summary>
		ValreVo.IADParameter ValreVo.IADVertexChamferFeature.Distance1 { get { return get_Distance1(); } }
		ValreVo.IADParameter ValreVo.IADVertexChamferFeature.Distance2 { get { return get_Distance2(); } }
		ValreVo.IADParameter ValreVo.IADVertexChamferFeature.Distance3 { get { return get_Distance3(); } }
		ValreVo.IObjectCollector ValreVo.IADVertexChamferFeature.Vertices { get { return get_Vertices(); } }
		ValreVo.IADParameter ValreVo.IADChamferFeature.Angle { get { return get_Angle(); } }
		ValreVo.IADParameter ValreVo.IADChamferFeature.Distance1 { get { return get_Distance1(); } }
		ValreVo.IADParameter ValreVo.IADChamferFeature.Distance2 { get { return get_Distance2(); } }
		ValreVo.IObjectCollector ValreVo.IADChamferFeature.EdgesAndFaces { get { return get_EdgesAndFaces(); } }
		bool ValreVo.IADChamferFeature.TangentPropagate { get { return get_TangentPropagate(); } }
		ValreVo.ADPartFeatureType ValreVo.IADPartFeature.FeatureType { get { return get_FeatureType(); } }
	}
}
