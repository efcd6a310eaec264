/*
 * Adapts one design state of a part to the COM IADPartFeature automation interface and to
 * IAdapter, whose getSource returns that state. Name, suppression and error flags read from the
 * state, while renaming, deleting and suppressing go through the part session's engineering
 * session. Before the state is used, most calls ask the session whether this wrapper is still
 * valid: getState returns null for an invalid wrapper, while set_IsSuppressed and get_Faces
 * quietly do nothing. GetExtents and get_Faces work out geometry from the state's ID, the first
 * through the owning design part and the second by filtering the session's bodies for faces
 * created by this state.
 */
namespace com.renvonix.automation
{
	using System;
	using System.Runtime.InteropServices;
	
	using com.ms.vjsharp.cor;
	using com.ms.com;
	using com.renvonix.utils;
	using com.renvonix.design;
	using com.renvonix.engineering;
	using com.renvonix.topology;
	using com.fenvovio.jgl;
	using java.lang;
	using java.util;
	
	/// <summary>
	/// Provides an implementation of the IADPartFeature interface exposed by the ValreVo automation layer.
	/// </summary>
	[JavaInterfaces("4;com/ms/com/IUnknown;ValreVo/IADPartFeature;com/renvonix/utils/IAdapter;com/ms/vjsharp/com/ICOMAccessable;")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class RenvonixPartFeature : com.ms.com.IUnknown, 
		ValreVo.IADPartFeature, 
		com.renvonix.utils.IAdapter, 
		com.ms.vjsharp.com.ICOMAccessable
	{
		private RenvonixRoot root;

		private RenvonixPartSession session;

		/// <summary>
		/// The design state this feature stands for; its state ID links it to faces and extents.
		/// </summary>
		private IDesignState state;

		public RenvonixPartFeature(RenvonixRoot root, RenvonixPartSession session, IDesignState state)
		{
			this.root = root;
			this.session = session;
			this.state = state;
		}

		// ValreVo.IADObject
 
		public virtual ValreVo.ADObjectType get_Type()
		{
			return ValreVo.ADObjectType.PART_FEATURE;
		}
		
		public virtual string get_Name()
		{
			return getState().getName();
		}
		
		public virtual void set_Name( string pName)
		{
			session.getEngineeringSession().setName(getState(), pName);
		}

		public virtual void Delete()
		{
			try
			{
				// Deletion goes through deleteObjects with a one-element list, and a state that
				// reports it cannot be deleted raises a custom exception.
				if (getState().canDelete())
				{
					com.fenvovio.jgl.Array list = new com.fenvovio.jgl.Array();
					list.add(getState());
					session.getEngineeringSession().deleteObjects(list);
				}
				else
				{
					throw ExceptionMap.getSingleton().getCustomException(-2147220932);
				}
			}
			catch (global::System.Exception e)
			{
				// Catches both engine failures and the custom exception thrown just above.
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
		}
		
		public virtual ValreVo.IADRoot get_Root()
		{
			return root;
		}

		public virtual ValreVo.IADSession get_Session()
		{
			return session;
		}

		// ValreVo.IADPartfeature
	 
		public virtual ValreVo.ADPartFeatureType get_FeatureType()
		{
			// Throws a ComFailException with a fixed code on every call, so callers never receive
			// a feature type.
			throw new com.ms.com.ComFailException(global::System.Convert.ToInt32(-2147467263L));
		}

		public virtual bool get_IsSuppressed()
		{
			return getState().isSuppressed();
		}

		public virtual void set_IsSuppressed(bool isSuppressed)
		{
			try
			{
				// This local shadows the session field; it is the engineering session cast to
				// IDesignSession, which provides suppressState.
				IDesignSession session = (IDesignSession)this.session.getEngineeringSession();

				// An invalid wrapper leaves the suppression unchanged and raises no error.
				if (isObjectValid())
				{
					session.suppressState(state, isSuppressed);
				}
			}
			catch (global::System.Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
		}

		public virtual bool get_HasError()
		{
			return getState().hasErrors();
		}

		public virtual void GetExtents(
			ref ValreVo.IADPoint ppLower,
			ref ValreVo.IADPoint ppUpper)
		{
			// A suppressed feature has no extents, so it is rejected before any geometry lookup.
			if (get_IsSuppressed())
			{
				throw ExceptionMap.getSingleton().getCustomException(-2147220736);
			}

			try
			{
				IDesignSession session = (IDesignSession)this.session.getEngineeringSession();
				IDesignPart part = (IDesignPart)session.getWorkspace().getOwnedDesign();
				// Extents come from the design part owned by the workspace, looked up by this
				// state's ID, and each corner is wrapped as a RenvonixPoint.
				com.renvonix.geometry.ExtentXYZ ext = part.getExtentsForState(getState().getStateID());
				ppLower = new RenvonixPoint(ext.lower);
				ppUpper = new RenvonixPoint(ext.upper);
			}
			catch (global::System.Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
		}

		public virtual bool get_IsSheetMetalFeature()
		{
			return false;
		}

		public virtual ValreVo.IADFaces get_Faces()
		{
			try
			{
				if (!(isObjectValid()))
				{
					return null;
				}
				
				int stateID = state.getStateID();
								
				ValreVo.IADBodies bodies = session.get_Bodies();
								
				// Collects the faces from every body whose state ID equals this feature's; for
				// example, with two bodies holding faces stamped with IDs 7, 9 and 7 and a feature
				// ID of 7, two faces are returned.
				com.fenvovio.jgl.Sequence stateFaces = new com.fenvovio.jgl.Array();
				
				if ((bodies != null) && (bodies.Count > 0))
				{
					int sz = bodies.Count;
					for (int i=0;i<sz;i++) 
					{
						ValreVo.IADBody body = bodies.Item(i);
						
						if (body != null)
						{
							ValreVo.IADFaces faces = body.Faces;
						
							if ((faces != null) && (faces.Count > 0))
							{
								int ssz = faces.Count;
								for (int j=0;j<ssz;j++) 
								{
									// Each face item is cast to RenvonixFace so that getFace can
									// reach the underlying IFace and its state ID.
									RenvonixFace af = (RenvonixFace)faces.Item(j);
								
									if (af != null)
									{
										IFace iface = af.getFace();
									
										if ((iface != null) && (iface.getStateID() == stateID))
										{
											stateFaces.add(iface);
										}
									}
								}
							} 
						}
					}
					
					// With no bodies, or no matching faces, the method falls through and returns
					// null instead of an empty collection.
					if (stateFaces.size() > 0)
					{
						return new RenvonixFaces((RenvonixRoot)get_Root(), (RenvonixPartSession)get_Session(), stateFaces);						
					}
				}
			} 
			catch (global::System.Exception e) 
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}

			return null;
		}

		// from com.renvonix.utils.IAdapter
		
		public virtual object getSource()
		{
			return state;
		}

		public virtual string getText()
		{
			return null;
		}

		public virtual IDesignState getState()
		{
			// Returns null once the session no longer regards this wrapper as valid, so callers
			// that chain calls on the result depend on the object staying valid.
			return isObjectValid() ? state : null;
		}
		
		private bool isObjectValid()
		{
			return session.isObjectValid(this);
		}
		private object _ncw_obj;

		public virtual object getNETCallableWrapper()
		{
			if (_ncw_obj == null)
			{
				_ncw_obj = new RenvonixPartFeature_NCW(this);
			}
			return _ncw_obj;
		}
		ValreVo.IADFaces ValreVo.IADPartFeature.Faces { get { return get_Faces(); } }
		ValreVo.ADPartFeatureType ValreVo.IADPartFeature.FeatureType { get { return get_FeatureType(); } }
		bool ValreVo.IADPartFeature.HasError { get { return get_HasError(); } }
		bool ValreVo.IADPartFeature.IsSheetMetalFeature { get { return get_IsSheetMetalFeature(); } }
		bool ValreVo.IADPartFeature.IsSuppressed { get { return get_IsSuppressed(); } set { set_IsSuppressed(value); } }
		string ValreVo.IADPartFeature.Name { get { return get_Name(); } set { set_Name(value); } }
		ValreVo.IADRoot ValreVo.IADPartFeature.Root { get { return get_Root(); } }
		ValreVo.IADSession ValreVo.IADPartFeature.Session { get { return get_Session(); } }
		ValreVo.ADObjectType ValreVo.IADPartFeature.Type { get { return get_Type(); } }
		/// <summary>
		/// The out signature requires both values to be set before delegating, so they start at
		/// default and are then filled in by GetExtents through ref.
		/// </summary>
		void ValreVo.IADPartFeature.GetExtents(out ValreVo.IADPoint ppLower, out ValreVo.IADPoint ppUpper) { ppLower = default; ppUpper = default; GetExtents(ref ppLower, ref ppUpper); }
	}
}
