/*
 * Exposes a part's revolve feature to automation callers as an IADRevolutionFeature. Each getter
 * reads the revolve operation from the design state, but only while the session still reports this
 * object valid. It then asks the session for the automation wrapper of the operation's sketch,
 * angle parameter or axis producer. Exceptions are wrapped as Throwables and passed to the
 * ExceptionMap singleton, and the getter then returns null, or a proxy with no axis. The explicit
 * interface properties at the end forward to the get_ methods.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace com.renvonix.automation
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	[com.ms.vjsharp.cor.JavaInterfaces("4;com/ms/com/IUnknown;ValreVo/IADRevolutionFeature;com/renvonix/utils/IAdapter;com/ms/vjsharp/com/ICOMAccessable;")]
	public class RenvonixRevolutionFeature : RenvonixPartFeature, com.ms.com.IUnknown, ValreVo.IADRevolutionFeature, com.renvonix.utils.IAdapter, com.ms.vjsharp.com.ICOMAccessable
	{
		/// <summary>
		/// Kept here as well as passed to the base constructor: state supplies the operation, and
		/// session supplies validity checks and wrappers.
		/// </summary>
		private RenvonixRoot root;

		private RenvonixPartSession session;

		private com.renvonix.design.IDesignState state;

		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32898)]
		private object _ncw_obj;

		public RenvonixRevolutionFeature(RenvonixRoot root, RenvonixPartSession session, com.renvonix.design.IDesignState state) : base(root, session, state)
		{
            this.root = root;
            this.session = session;
            this.state = state;
		}

		public override ValreVo.ADPartFeatureType get_FeatureType()
		{
            return ValreVo.ADPartFeatureType.ADRevolutionFeature;
		}

		public virtual bool get_IsCutout()
		{
            // Only operator code 1 counts as a cutout; any other code gives false.
            if (this.getOperation().getOperator().operationCode == 1) {
                 return true;
            } else {
                 return false;
            }
		}

		public virtual ValreVo.IADSketch get_Sketch()
		{
			try
			{
				// If the operation is null or the wrapper is not a RenvonixSketch, the exception
				// goes to the catch and the method returns null.
				return (RenvonixSketch)session.getAutomationWrapper(getOperation().getSketch());
			}
			catch (System.Exception exception)
			{
                // Turns the .NET exception into a Java Throwable so the shared ExceptionMap can
                // handle it; control then falls through to return null.
                java.lang.Throwable wrapThrowable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				ExceptionMap.getSingleton().handleException(wrapThrowable);
			}
			return null;
		}

		public virtual ValreVo.IADParameter get_AngleParameter()
		{
			try
			{
                // The cast requires the session wrapper for an angle parameter to be a
                // RenvonixParameter, otherwise the catch handles it.
                com.renvonix.parametrics.IAngleParameter revolve_angle = this.getOperation().getRevolveAngle();
                return (RenvonixParameter)session.getAutomationWrapper(revolve_angle);
			}
			catch (System.Exception exception)
			{
                java.lang.Throwable wrapThrowable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				ExceptionMap.getSingleton().handleException(wrapThrowable);
			}
			return null;
		}

		public virtual ValreVo.IADTargetProxy get_Axis()
		{
            // Nothing assigns this, so the returned proxy always carries a null occurrence.
            RenvonixOccurrence renvonixOccurrence = null;
			object axisWrapper = null;
		     try
		     {
			// Three producer kinds are mapped: a sketch line gives the wrapper of its primitive,
			// and a design axis or an edge gives its own wrapper. Any other kind leaves
			// axisWrapper null.
			com.renvonix.geometry.IRemoteAxisProducerXYZ revolveAxisProducer = getOperation().getRevolveAxisProducer();
            if (revolveAxisProducer is com.renvonix.design.ISketchLineAxisProducer)
            {
                com.renvonix.engineering.IBlockPrimitive primitive = ((com.renvonix.design.ISketchLineAxisProducer)revolveAxisProducer).getPrimitive();
                axisWrapper = (RenvonixSketchFigure)session.getAutomationWrapper(primitive);
            }
            else if (revolveAxisProducer is com.renvonix.design.IDesignAxis)
            {
                com.renvonix.design.IDesignAxis designAxis = (com.renvonix.design.IDesignAxis)revolveAxisProducer;
                axisWrapper = (ObnoFenAxis)session.getAutomationWrapper(designAxis);
            }
            else if (revolveAxisProducer is com.renvonix.topology.IEdge)
            {
                com.renvonix.topology.IEdge edge = (com.renvonix.topology.IEdge)revolveAxisProducer;
                axisWrapper = (RenvonixEdge)session.getAutomationWrapper(edge);
            }
		     } 
		     catch (System.Exception exception)
		     {
		         java.lang.Throwable wrapThrowable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
		         ExceptionMap.getSingleton().handleException(wrapThrowable);
		     }
			// Built even after a handled exception or an unmatched producer, so callers get a
			// proxy with a null target rather than null.
			ValreVo.IADTargetProxy val = new RenvonixTargetProxy(renvonixOccurrence, axisWrapper);
            return val;
		}

		public override object getSource()
		{
			// Returns the design state itself, not the revolve operation.
			return state;
		}

		public override string getText()
		{
			return null;
		}

		/// <summary>
		/// Returns null once the session considers this feature invalid. Inside the getters' try
		/// blocks, dereferencing that null lands in the catch.
		/// </summary>
		private com.renvonix.design.IRevolveSketchOperation getOperation()
		{
			if (isObjectValid())
			{
                return (com.renvonix.design.IRevolveSketchOperation)state.getOperation();
			}
			return null;
		}

		private bool isObjectValid()
		{
            return session.isObjectValid(this);
		}

		[com.ms.vjsharp.cor.JavaFlags(32769)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override object getNETCallableWrapper()
		{
			// Creates the wrapper once and reuses it. Because the field is NonSerialized, it is
			// null after deserialization and is rebuilt on the next call.
			if (_ncw_obj == null)
			{
                _ncw_obj = new RenvonixRevolutionFeature_NCW(this);
			}
			return _ncw_obj;
		}
		/// <summary>
		/// These explicit implementations let COM clients read the properties, each forwarding to
		/// the matching get_ method.
		/// </summary>
		ValreVo.IADParameter ValreVo.IADRevolutionFeature.AngleParameter { get { return get_AngleParameter(); } }
		ValreVo.IADTargetProxy ValreVo.IADRevolutionFeature.Axis { get { return get_Axis(); } }
		bool ValreVo.IADRevolutionFeature.IsCutout { get { return get_IsCutout(); } }
		ValreVo.IADSketch ValreVo.IADRevolutionFeature.Sketch { get { return get_Sketch(); } }
		ValreVo.ADPartFeatureType ValreVo.IADPartFeature.FeatureType { get { return get_FeatureType(); } }
	}
}
