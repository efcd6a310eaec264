/*
 * Exposes a fillet operation held in a design state to COM automation clients as a feature with
 * read-only properties: the edge and face targets, the constant radius, the start and end radius
 * lists, and the tangent-propagation flag. Each getter first asks the session whether this object
 * is still valid. It then reads the IFilletOperation from the state and turns the native objects
 * into automation wrappers through the session. Four of the getters catch any exception, pass it
 * to the ExceptionMap singleton and return null, so a caller sees null both for an invalid object
 * and for a failed read.
 */
using java.lang;
using System;

namespace com.renvonix.automation
{
	using com.ms.com;
	using com.ms.vjsharp.com;
	using com.fenvovio.jgl;
	using System.Runtime.InteropServices;
	using com.renvonix.utils;
	using com.renvonix.design;
	using com.renvonix.parametrics;
	using com.renvonix.topology;
	using ValreVo;
	
	/// <summary>
	/// With ClassInterfaceType.None, COM clients reach this class only through the interfaces it
	/// implements, such as IADFilletFeature, and get no generated class interface.
	/// </summary>
	[ComVisibleAttribute(true), ClassInterfaceAttribute(ClassInterfaceType.None)]
	public class RenvonixFilletFeature : RenvonixPartFeature, IUnknown, IADFilletFeature, IAdapter, ICOMAccessable
	{
		private RenvonixRoot root;
		
		/// <summary>
		/// Holds the fillet operation that getOperation reads, and is the object that getSource
		/// returns.
		/// </summary>
		private IDesignState state;
		
		/// <summary>
		/// Answers validity checks and maps each native edge, face or parameter to its automation
		/// wrapper.
		/// </summary>
		private RenvonixPartSession session;
		
		[System.NonSerialized, com.ms.vjsharp.cor.JavaFlags(32898), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private System.Object _ncw_obj;
		
		public RenvonixFilletFeature(RenvonixRoot root, RenvonixPartSession session, IDesignState state) : base(root, session, state)
		{
			this.root = root;
			this.state = state;
			this.session = session;
		}
		public override ADPartFeatureType get_FeatureType()
		{
			return ADPartFeatureType.adPartFeatureFillet;
		}
		
		/// <summary>
		/// Wraps each target that is an edge or a face, in target order, and skips other target
		/// kinds. For targets [edge, face, other] the collector holds 2 items. A null target
		/// sequence gives an empty collector, and an invalid object gives null.
		/// </summary>
		public virtual IObjectCollector get_EdgesOrFaces()
		{
			IObjectCollector edgesOrFaces = null;
			if (this.isObjectValid())
			{
				Sequence targets = this.getOperation().getTargets();
				ObjectCollector objectCollector = new ObjectCollector();
				try
				{
					if (targets != null)
					{
						ForwardIterator forwardIterator = targets.start();
						while (forwardIterator.hasMoreElements())
						{
							System.Object target = forwardIterator.get();
							if ((target is IEdge) || (target is IFace))
							{
								if (target is IEdge)
								{
									// The cast assumes the session maps an IEdge to a RenvonixEdge;
									// a different wrapper type throws here and the whole call
									// returns null through the catch.
									RenvonixEdge edge = (RenvonixEdge) this.session.getAutomationWrapper((IEdge) target);
									objectCollector.Add(edge);
								}
								else
								{
									RenvonixFace face = (RenvonixFace) this.session.getAutomationWrapper((IFace) target);
									objectCollector.Add(face);
								}
							}
							// This must run for skipped targets too, or the loop would read the
							// same element forever.
							forwardIterator.advance();
						}
					}
					edgesOrFaces = objectCollector;
				}
				catch (System.Exception ex)
				{
					Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
					ExceptionMap exceptionMap = ExceptionMap.getSingleton();
					exceptionMap.handleException(throwable);
					edgesOrFaces = null;
				}
			}
			return edgesOrFaces;
		}
		
		/// <summary>
		/// Returns null both when the operation has no radius parameter and when a read fails.
		/// </summary>
		public virtual IADParameter get_ConstantRadius()
		{
			IADParameter constantRadius = null;
			try
			{
				if (this.isObjectValid())
				{
					IDoubleParameter radius = this.getOperation().getRadius();
					// The wrapper is cast to RenvonixParameter, so a different wrapper type throws
					// and the catch turns the result into null.
					constantRadius = radius == null ? null : (RenvonixParameter) this.session.getAutomationWrapper(radius);
				}
			}
			catch (System.Exception ex)
			{
				Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				ExceptionMap exceptionMap = ExceptionMap.getSingleton();
				exceptionMap.handleException(throwable);
				constantRadius = null;
			}
			return constantRadius;
		}
		
		/// <summary>
		/// Has no try block, so an exception from the operation reaches the caller instead of the
		/// ExceptionMap.
		/// </summary>
		public virtual bool get_TangentPropagate()
		{
			return !this.isObjectValid() ? false : this.getOperation().getTangentPropagate();
		}
		
		public virtual bool get_IsConstantRadius()
		{
			bool isConstantRadius;
			if (this.isObjectValid())
			{
				IDoubleParameter radius = this.getOperation().getRadius();
				// The radius counts as constant exactly when getRadius is non-null, which matches
				// when get_ConstantRadius returns a parameter.
				isConstantRadius = radius != null;
			}
			else
			{
				isConstantRadius = false;
			}
			return isConstantRadius;
		}
		
		public virtual IObjectCollector get_StartRadiusParams()
		{
			IObjectCollector startRadiusParams = null;
			try
			{
				if (this.isObjectValid())
				{
					Sequence startRadiuses = this.getOperation().getStartRadiuses();
					ObjectCollector objectCollector = new ObjectCollector();
					if (startRadiuses != null)
					{
						ForwardIterator forwardIterator = startRadiuses.start();
						while (forwardIterator.hasMoreElements())
						{
							System.Object startRadius = forwardIterator.get();
							// Every element must be an IDoubleParameter. A single mismatch throws,
							// and the whole result becomes null instead of a partial list.
							RenvonixParameter parameter = (RenvonixParameter) this.session.getAutomationWrapper((IDoubleParameter) startRadius);
							objectCollector.Add(parameter);
							forwardIterator.advance();
						}
					}
					startRadiusParams = objectCollector;
				}
			}
			catch (System.Exception ex)
			{
				Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				ExceptionMap exceptionMap = ExceptionMap.getSingleton();
				exceptionMap.handleException(throwable);
				startRadiusParams = null;
			}
			return startRadiusParams;
		}
		
		/// <summary>
		/// Works like get_StartRadiusParams, but over the end radius sequence.
		/// </summary>
		public virtual IObjectCollector get_EndRadiusParams()
		{
			IObjectCollector endRadiusParams = null;
			try
			{
				if (this.isObjectValid())
				{
					Sequence endRadiuses = this.getOperation().getEndRadiuses();
					ObjectCollector objectCollector = new ObjectCollector();
					if (endRadiuses != null)
					{
						ForwardIterator forwardIterator = endRadiuses.start();
						while (forwardIterator.hasMoreElements())
						{
							System.Object endRadius = forwardIterator.get();
							RenvonixParameter parameter = (RenvonixParameter) this.session.getAutomationWrapper((IDoubleParameter) endRadius);
							objectCollector.Add(parameter);
							forwardIterator.advance();
						}
					}
					endRadiusParams = objectCollector;
				}
			}
			catch (System.Exception ex)
			{
				Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				ExceptionMap exceptionMap = ExceptionMap.getSingleton();
				exceptionMap.handleException(throwable);
				endRadiusParams = null;
			}
			return endRadiusParams;
		}
		
		public override System.Object getSource()
		{
			// Returns the design state itself, not the operation inside it.
			return this.state;
		}
		
		public override string getText()
		{
			return null;
		}
		
		private IFilletOperation getOperation()
		{
			// Returns null once the session no longer treats this object as valid. The cast
			// expects the state's operation to implement IFilletOperation.
			return !this.isObjectValid() ? null : (IFilletOperation) this.state.getOperation();
		}
		
		private bool isObjectValid()
		{
			// Validity is decided by the session, so a feature object can become invalid while
			// callers still hold it.
			return this.session.isObjectValid(this);
		}
		
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(32769)]
		public override System.Object getNETCallableWrapper()
		{
			// Creates the wrapper on first call and returns the same instance afterwards.
			if (this._ncw_obj == null)
			{
				this._ncw_obj = new RenvonixFilletFeature_NCW(this);
			}
			return this._ncw_obj;
		}
		/// <summary>
		/// These explicit interface members route the COM-facing properties to the get_ methods
		/// above.
		/// </summary>
		ValreVo.IADParameter ValreVo.IADFilletFeature.ConstantRadius { get { return get_ConstantRadius(); } }
		ValreVo.IObjectCollector ValreVo.IADFilletFeature.EdgesOrFaces { get { return get_EdgesOrFaces(); } }
		ValreVo.IObjectCollector ValreVo.IADFilletFeature.EndRadiusParams { get { return get_EndRadiusParams(); } }
		bool ValreVo.IADFilletFeature.IsConstantRadius { get { return get_IsConstantRadius(); } }
		ValreVo.IObjectCollector ValreVo.IADFilletFeature.StartRadiusParams { get { return get_StartRadiusParams(); } }
		bool ValreVo.IADFilletFeature.TangentPropagate { get { return get_TangentPropagate(); } }
		ValreVo.ADPartFeatureType ValreVo.IADPartFeature.FeatureType { get { return get_FeatureType(); } }
	}
}
