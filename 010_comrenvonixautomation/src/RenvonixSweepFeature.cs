/*
 * Presents a sweep operation in a part's design history as a COM-visible feature. Reads go through
 * getOperation, which fetches the operation from the stored design state while the session still
 * treats this wrapper as valid. Engine objects such as edges, sketches, parameters and
 * end-condition targets are turned into their automation wrappers through the session. Changing
 * rigidity rebuilds the whole operation inside a parameter transaction and swaps it into the
 * feature's state, while flipping the draft direction only reverses the existing angle parameter.
 * Failures are routed through the shared ExceptionMap.
 */
using System.Runtime.InteropServices;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using com.ms.vjsharp;
using com.ms.vjsharp.com;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using java.util;
using System.Windows.Forms;
using com.renvonix;
using com.renvonix.topology;
using com.renvonix.engineering;
using com.renvonix.automation;
using com.renvonix.utils;
using com.renvonix.net;
using com.renvonix.database;
using com.renvonix.parametrics;
using com.renvonix.design;
using com.renvonix.design.sketchXYZ;
using ValreVo;
using Microsoft.Win32;

namespace com.renvonix.automation
{
	[ComVisible(true), ClassInterface(ClassInterfaceType.None)]
	public class RenvonixSweepFeature : RenvonixPartFeature, com.ms.com.IUnknown, ValreVo.IADSweepFeature, com.renvonix.utils.IAdapter, ICOMAccessable
	{
		public RenvonixSweepFeature(RenvonixRoot root, RenvonixPartSession session, IDesignState state) : 
			base(root, session, state)
		{
			// The same root, session and state are kept here for the lookups below, besides being
			// passed to the base class.
			this.root = root;
			this.session = session;
			this.state = state;
		}

		public override ADPartFeatureType get_FeatureType()
		{
			return ADPartFeatureType.adSweepFeature;
		}

		public virtual bool get_IsCutout()
		{
			bool returnValue;
			// An operator code of 1 is reported as a cutout; any other code is not.
			if (getOperation().getOperator().operationCode == 1)
			{
				returnValue = true;
			}
			else
			{
				returnValue = false;
			}
			return returnValue;
		}

		public virtual IADSketch get_Sketch()
		{
			return (RenvonixSketch) session.getAutomationWrapper(getOperation().getSketch());
		}

		public virtual IObjectCollector get_Path()
		{
			Sequence sequence = getOperation().getPathTargetObjects();
			ObjectCollector collector = new ObjectCollector();
			try
			{
				ForwardIterator it1;
				it1 = sequence.start();
				// Path targets keep their order; edges, 2D sketches and 3D sketches are wrapped,
				// and any other kind of object is skipped without error.
				while(it1.hasMoreElements())
				{
					Object ob = it1.get();
					if (ob is IEdge)
					{
						RenvonixEdge edge = (RenvonixEdge) session.getAutomationWrapper((IEdge) ob);
						collector.Add(edge);
					}
					else
					{
						if (ob is IDesignSketch)
						{
							RenvonixSketch sketch = (RenvonixSketch) session.getAutomationWrapper((IDesignSketch) ob);
							collector.Add(sketch);
						}
						else
						{
							if (ob is IDesignSketchXYZ)
							{
								Renvonix3DSketch sketch3D = (Renvonix3DSketch) session.getAutomationWrapper((IDesignSketchXYZ) ob);
								collector.Add(sketch3D);
							}
						}
					}
					it1.advance();
				}
			}
			catch(System.Exception exception1)
			{
				// A failure stops the iteration; items added before it remain in the returned
				// collector if handleException returns.
				java.lang.Throwable throwable;
				throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception1);
				ExceptionMap.getSingleton().handleException(throwable);
			}
			return collector;
		}

		public virtual bool get_IsRigid()
		{
			return getOperation().isRigid();
		}

		public virtual void set_IsRigid(bool isRigid)
		{
			object changingLock = null;
			IDesignSession dSession = null;
			IParameterTransaction trans = null;
			ISweepSketchOperation oldOp = getOperation();
			bool op = oldOp.isRigid();
			// Nothing happens when the requested value equals the current one, so no transaction
			// is opened.
			if (isRigid != op)
			{
				try
				{
					changingLock = session.startChanging();
					dSession = (IDesignSession) session.getEngineeringSession();
					trans = dSession.openParameterTransaction();
					// The new operation uses operation code 2, and the end condition is translated
					// from the automation enum into engine integers: blind becomes 1, feature
					// extent becomes 0, and any other value, such as -1, is passed unchanged.
					int operationCode = 2;
					int endCondition = (int) get_EndConditionType();
					if (endCondition == (int) ADPartFeatureEndCondition.adBlindEndCondition)
					{
						endCondition = 1;
					}
					else
					{
						if (endCondition == (int) ADPartFeatureEndCondition.adFeatureExtentEndCondition)
						{
							endCondition = 0;
						}
					}
					ISweepTerminationCondition term = oldOp.getTerminationCondition();
					IRemote targetTopology = null;
					double offset = 0;
					RenvonixOccurrence occ = null;
					IDesignMember m = null;
					// For an offset-to-topology end condition the target, offset and owning member
					// are carried over; the member comes from the occurrence found by
					// get_EndCondition and stays null when there is none.
					if (term is IOffsetTopologyEndCondition)
					{
						occ = (RenvonixOccurrence) get_EndCondition().Occurrence;
						m = (occ == null ? null : (IDesignMember) occ.getMember());
						targetTopology = ((IOffsetTopologyEndCondition) term).getTopologyTarget();
						offset = ((IOffsetTopologyEndCondition) term).getTopologyOffset();
					}
					IDesignOperationFactory factory = dSession.getOperationFactory();
					// Sketch, path, draft, offsets and operator are copied from the old operation,
					// so only the rigid flag differs.
					ITopologyOperation newOp = factory.newSweepSketchOperation(oldOp.getSketch(), oldOp.getPathTargetObjects(), oldOp.getDraftAngle(), oldOp.getOutsideOffset(), oldOp.getInsideOffset(), isRigid, operationCode, oldOp.getOperator(), endCondition, m, targetTopology, offset);
					IDesignState updatedState = dSession.getWorkspace().getOwnedDesign().getCurrentState();
					int updatedStateId = updatedState.getStateID();
					// If a later state is current, the design is rolled back to this feature's
					// state before the edit and restored afterwards. Example: feature state 4 and
					// current state 7 give set to 4, modify, then set back to 7.
					if (getState().getStateID() != updatedStateId)
					{
						dSession.setCurrentState(getState());
					}
					dSession.modifyCurrentState(trans, newOp, get_Name(), true);
					// Cleared once modifyCurrentState has taken the transaction, so the finally
					// block only cancels a transaction left open by a failure before this point.
					trans = null;
					int stateId = state.getStateID();
					if (updatedStateId > stateId)
					{
						dSession.setCurrentState(updatedState);
					}
				}
				catch(System.Exception exception2)
				{
					java.lang.Throwable t;
					t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception2);
					ExceptionMap.getSingleton().handleException(t);
				}
				finally
				{
					// The changing lock is released on every path, failures included.
					session.stopChanging(changingLock);
					if (trans != null)
					{
						if (trans.isOpen())
						{
							dSession.cancelParameterTransaction();
						}
						trans = null;
					}
				}
			}
		}

		public virtual IADParameter get_DraftParameter()
		{
			IADParameter returnValue;
			try
			{
				IAngleParameter angle = getOperation().getDraftAngle();
				// No draft angle gives null; otherwise the engine parameter is returned as its
				// automation wrapper.
				returnValue = (angle == null ? null : (RenvonixParameter) session.getAutomationWrapper(angle));
			}
			catch(System.Exception exception3)
			{
				java.lang.Throwable exception;
				exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception3);
				ExceptionMap.getSingleton().handleException(exception);
				returnValue = null;
			}
			return returnValue;
		}

		public virtual bool get_IsOutwardDraft()
		{
			bool returnValue;
			if (get_DraftParameter() != null)
			{
				// The sign decides direction: -5 reads as inward (false), while 0 or any positive
				// angle reads as outward. A feature without draft reads as inward.
				if (getOperation().getDraftAngle().getDoubleValue() < 0)
				{
					returnValue = false;
				}
				else
				{
					returnValue = true;
				}
			}
			else
			{
				returnValue = false;
			}
			return returnValue;
		}

		public virtual void set_IsOutwardDraft(bool isOutwardDraft)
		{
			bool outward = true;
			IEngineeringSession eSession = session.getEngineeringSession();
			IAngleParameter parameter = getOperation().getDraftAngle();
			// Without a draft angle parameter the call does nothing.
			if (parameter != null)
			{
				try
				{
					// The angle is reversed only when the current direction differs from the
					// request; because 0 reads as outward, asking for inward on a zero angle calls
					// reverse on it.
					if (isOutwardDraft == outward)
					{
						if (get_IsOutwardDraft() == false)
						{
							eSession.setParameterValue(parameter, parameter.getAngle().reverse());
						}
					}
					else
					{
						if (get_IsOutwardDraft() == true)
						{
							eSession.setParameterValue(parameter, parameter.getAngle().reverse());
						}
					}
				}
				catch(System.Exception exception4)
				{
					java.lang.Throwable exception;
					exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception4);
					ExceptionMap.getSingleton().handleException(exception);
				}
			}
		}

		public virtual ADPartFeatureEndCondition get_EndConditionType()
		{
			ISweepTerminationCondition tc = getOperation().getTerminationCondition();
			// Starts at -1, which is returned for any termination that is neither to-geometry nor
			// entire-path.
			ADPartFeatureEndCondition returnValue = (ADPartFeatureEndCondition)(-1);
			if (tc is ISweepToGeometryCondition)
			{
				returnValue = ADPartFeatureEndCondition.adBlindEndCondition;
			}
			else
			{
				if (tc is ISweepEntirePathCondition)
				{
					returnValue = ADPartFeatureEndCondition.adFeatureExtentEndCondition;
				}
			}
			return returnValue;
		}

		public virtual IADTargetProxy get_EndCondition()
		{
			ISweepTerminationCondition term = getOperation().getTerminationCondition();
			Object topoTarget = null;
			IDesignMember idmember = null;
			RenvonixTargetProxy proxy = null;
			RenvonixOccurrence occurrence = null;
			try
			{
				// Only offset-to-topology terminations produce a proxy; any other gives null.
				if (term is IOffsetTopologyEndCondition)
				{
					IRemote target = ((IOffsetTopologyEndCondition) term).getTopologyTarget();
					// A face target is wrapped as a face; every other target is cast to a plane
					// wrapper.
					if (target is IFace)
					{
						topoTarget = (RenvonixFace) session.getAutomationWrapper(target);
					}
					else
					{
						topoTarget = (ObnoFenPlane) session.getAutomationWrapper(target);
					}
					idmember = ((IOffsetTopologyEndCondition) term).getTopologyMember();
					// A member, when present, is resolved to an assembly occurrence through the
					// session that owns its inclusion, found via root; with no member the proxy
					// carries a null occurrence.
					if (idmember != null)
					{
						IDesignInclusion di = idmember.getInclusion();
						IEngineeringSession eSession = di.getOwner().getDesignSession();
						RenvonixAssemblySession aaSes = (RenvonixAssemblySession) root.getSessionWrapper(eSession);
						occurrence = aaSes.getOccurrenceForMember(idmember);
					}
					proxy = new RenvonixTargetProxy(occurrence, topoTarget);
				}
			}
			catch(System.Exception exception5)
			{
				java.lang.Throwable exception;
				exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception5);
				ExceptionMap.getSingleton().handleException(exception);
			}
			return proxy;
		}

		public virtual double get_ToGeometryOffset()
		{
			double offset = 0;
			try
			{
				ISweepTerminationCondition term = getOperation().getTerminationCondition();
				// The offset is read only for to-geometry terminations, which are reported as
				// blind; any other end condition returns 0.
				if ((ADPartFeatureEndCondition.adBlindEndCondition).Equals(get_EndConditionType()))
				{
					offset = ((ISweepToGeometryCondition) term).getGeometryOffset();
				}
			}
			catch(System.Exception exception6)
			{
				java.lang.Throwable exception;
				exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception6);
				ExceptionMap.getSingleton().handleException(exception);
			}
			return offset;
		}

		/// <summary>
		/// The design state serves as the adapter's source object, and getText supplies no text.
		/// </summary>
		public override object getSource()
		{
			return state;
		}

		public override String getText()
		{
			return null;
		}

		private ISweepSketchOperation getOperation()
		{
			ISweepSketchOperation returnValue;
			// Returns null once the session no longer considers this wrapper valid; otherwise the
			// state's operation is cast to a sweep operation.
			if (session.isObjectValid(this))
			{
				returnValue = (ISweepSketchOperation) state.getOperation();
			}
			else
			{
				returnValue = null;
			}
			return returnValue;
		}

		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32769)]
		public override Object getNETCallableWrapper()
		{
			// Creates one callable wrapper on first use and caches it, so repeated calls return
			// the same instance.
			if (__ncw_obj == null)
			{
				__ncw_obj = new RenvonixSweepFeature_NCW(this);
			}
			return __ncw_obj;
		}

		private RenvonixRoot root;
		private RenvonixPartSession session;
		/// <summary>
		/// The design state holding the sweep operation; getOperation reads it, and set_IsRigid
		/// compares its id with the current state's.
		/// </summary>
		private IDesignState state;
		[NonSerialized, EditorBrowsable(EditorBrowsableState.Never)]private Object __ncw_obj;
		/// <summary>
		/// COM properties forward to the get_ and set_ methods, so overriding those changes the COM
		/// behaviour too.
		/// </summary>
		ValreVo.IADParameter ValreVo.IADSweepFeature.DraftParameter { get { return get_DraftParameter(); } }
		ValreVo.IADTargetProxy ValreVo.IADSweepFeature.EndCondition { get { return get_EndCondition(); } }
		ValreVo.ADPartFeatureEndCondition ValreVo.IADSweepFeature.EndConditionType { get { return get_EndConditionType(); } }
		bool ValreVo.IADSweepFeature.IsCutout { get { return get_IsCutout(); } }
		bool ValreVo.IADSweepFeature.IsOutwardDraft { get { return get_IsOutwardDraft(); } set { set_IsOutwardDraft(value); } }
		bool ValreVo.IADSweepFeature.IsRigid { get { return get_IsRigid(); } set { set_IsRigid(value); } }
		ValreVo.IObjectCollector ValreVo.IADSweepFeature.Path { get { return get_Path(); } }
		ValreVo.IADSketch ValreVo.IADSweepFeature.Sketch { get { return get_Sketch(); } }
		double ValreVo.IADSweepFeature.ToGeometryOffset { get { return get_ToGeometryOffset(); } }
		ValreVo.ADPartFeatureType ValreVo.IADPartFeature.FeatureType { get { return get_FeatureType(); } }
	}
}
