/*
 * Automation wrapper for a face draft feature, reading the draft angle parameter, direction flag,
 * neutral plane and faces from the face draft operation held by the design state. Each public
 * getter except get_FeatureType first asks the part session whether this wrapper is still valid,
 * and returns null or false when it is not. Design objects become automation objects through
 * session.getAutomationWrapper, and caught exceptions are wrapped and passed to the ExceptionMap
 * singleton.
 */
namespace com.renvonix.automation
{
	
	using System;
	
	
	using com.ms.com;
	
	using ValreVo;
	
	using com.renvonix.design;
	using com.renvonix.engineering;
	
	
	
	
	using com.renvonix.parametrics;
	using com.renvonix.utils;
	
	using System.Runtime.InteropServices;
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComVisible(true)]
	[com.ms.vjsharp.cor.JavaInterfaces("4;com/ms/com/IUnknown;ValreVo/IADDraftFeature;com/renvonix/utils/IAdapter;com/ms/vjsharp/com/ICOMAccessable;")]
	public class RenvonixDraftFeature : RenvonixPartFeature, com.ms.com.IUnknown, ValreVo.IADDraftFeature, com.renvonix.utils.IAdapter, com.ms.vjsharp.com.ICOMAccessable
	{
		/// <summary>
		/// The design state this feature wraps; getSource returns it, and getOperation casts its
		/// operation to a face draft operation.
		/// </summary>
		private com.renvonix.design.IDesignState state;
		private RenvonixRoot root;
		private RenvonixPartSession session;

        /// <summary>
        /// Lazily created .NET callable wrapper, cached so that getNETCallableWrapper hands out one
        /// instance per feature.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(0x00008082)]
        [System.NonSerialized()]
        private object _ncw_obj;
		
		public RenvonixDraftFeature(RenvonixRoot root, RenvonixPartSession session, com.renvonix.design.IDesignState state):base(root, session, state)
		{
			this.root = root;
			this.session = session;
			this.state = state;
		}
		
		public virtual ValreVo.IADParameter get_DraftAngleParameter()
		{
			RenvonixDraftFeature automation = this;
			if (automation.isObjectValid())
			{
				try
				{
					com.renvonix.parametrics.IAngleParameter param = automation.getOperation().getAngleParameter();
					// A feature without an angle parameter yields null rather than a wrapper.
					return (param == null)? null : (RenvonixParameter) session.getAutomationWrapper(param);
				}
				catch (System.Exception ex)
				{
					java.lang.Throwable th = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
					ExceptionMap.getSingleton().handleException(th);
				}
			}
			return null;
		}
		
		public virtual bool get_IsOutwardDraft()
		{
			RenvonixDraftFeature automation = this;
			if (automation.isObjectValid())
			{
				// The outward flag is read straight from the operation's reversed-draft state.
				return automation.getOperation().isDraftReversed();
			}
			return false;
		}
		
		/// <summary>
		/// Builds a target proxy from the plane or face used as the neutral plane and, when the
		/// operation names a member, from the assembly occurrence for that member. The root session
		/// is cast to RenvonixAssemblySession only in that case. If a lookup throws and the handler
		/// returns, the proxy is still built from whatever was found so far, possibly two nulls.
		/// </summary>
		public virtual ValreVo.IADTargetProxy get_DraftNeutralPlane()
		{
			RenvonixDraftFeature automation = this;
			if (automation.isObjectValid())
			{
				RenvonixOccurrence occurrence = null;
				System.Object target = null;
				try
				{
					
					
					com.renvonix.design.IFaceDraftOperation op = automation.getOperation();
					System.Object planeObj = op.getNeutralPlane();
					com.renvonix.design.IMember mbr = op.getNeutralPlaneMember();
					
					if (mbr != null)
					{
						occurrence = ((RenvonixAssemblySession)session.getRootSession()).getOccurrenceForMember(mbr);
					}
					
					// A neutral plane of any other type leaves target null.
					if (planeObj is com.renvonix.design.IDesignPlane)
					{
						com.renvonix.design.IDesignPlane plane = (com.renvonix.design.IDesignPlane) planeObj;
						target = (ObnoFenPlane) session.getAutomationWrapper(plane);
					}
					else if (planeObj is com.renvonix.topology.IFace)
					{
						com.renvonix.topology.IFace face = (com.renvonix.topology.IFace) planeObj;
						target = (RenvonixFace) session.getAutomationWrapper(face);
					}
					
				}
				catch (System.Exception ex)
				{
					java.lang.Throwable th = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
					ExceptionMap.getSingleton().handleException(th);
				}
				return new RenvonixTargetProxy(occurrence, target);
			}
			return null;
		}
		
		/// <summary>
		/// Collects face wrappers for the draft faces and skips sequence items that are not IFace.
		/// After a handled exception, the collector is returned with the faces added up to that
		/// point.
		/// </summary>
		public virtual ValreVo.IObjectCollector get_DraftFaces()
		{
			RenvonixDraftFeature automation = this;
			
			if (automation.isObjectValid())
			{
				com.fenvovio.jgl.Sequence faces = automation.getOperation().getFaces();
				ObjectCollector objectCollector = new ObjectCollector();
				try
				{
					com.fenvovio.jgl.ForwardIterator e = faces.start();
					while (e.hasMoreElements())
					{
						System.Object faceItem = e.get();
						if (faceItem is com.renvonix.topology.IFace)
						{
							RenvonixFace face = (RenvonixFace) session.getAutomationWrapper((com.renvonix.topology.IFace) faceItem);
							objectCollector.Add(face);
						}
						e.advance();
					}
				}
				catch (System.Exception ex)
				{
					java.lang.Throwable th = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
					ExceptionMap.getSingleton().handleException(th);
				}
				return objectCollector;
			}
			return null;
		}
		
		public override ValreVo.ADPartFeatureType get_FeatureType()
		{
			return ValreVo.ADPartFeatureType.AD_DRAFT;
		}
		
		public override System.Object getSource()
		{
			return state;
		}
		
		public override System.String getText()
		{
			return null;
		}
		
		/// <summary>
		/// Returns null for an invalid wrapper; the public callers also check validity first.
		/// </summary>
		private com.renvonix.design.IFaceDraftOperation getOperation()
		{
			RenvonixDraftFeature automation = this;
			if (automation.isObjectValid())
			{
				return (com.renvonix.design.IFaceDraftOperation) state.getOperation();
			}
			return null;
		}
		
		/// <summary>
		/// Validity is decided by the session, which is asked about this wrapper object.
		/// </summary>
		private bool isObjectValid()
		{
			return session.isObjectValid(this);
		}
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(0x00008001)]
		public override System.Object getNETCallableWrapper()
		{
			if (this._ncw_obj == null)
			{
				this._ncw_obj = new RenvonixDraftFeature_NCW(this);
			}
			return this._ncw_obj;
		}
		/// <summary>
		/// Explicit interface members forward to the public get_ methods.
		/// </summary>
		ValreVo.IADParameter ValreVo.IADDraftFeature.DraftAngleParameter { get { return get_DraftAngleParameter(); } }
		ValreVo.IObjectCollector ValreVo.IADDraftFeature.DraftFaces { get { return get_DraftFaces(); } }
		ValreVo.IADTargetProxy ValreVo.IADDraftFeature.DraftNeutralPlane { get { return get_DraftNeutralPlane(); } }
		bool ValreVo.IADDraftFeature.IsOutwardDraft { get { return get_IsOutwardDraft(); } }
		ValreVo.ADPartFeatureType ValreVo.IADPartFeature.FeatureType { get { return get_FeatureType(); } }
	}
}
