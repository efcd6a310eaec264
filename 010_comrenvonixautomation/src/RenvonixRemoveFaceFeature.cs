using System;
using System.Runtime.InteropServices;
using ValreVo;
using com.renvonix.design;

namespace com.renvonix.automation
{
    using System;
    using System.Runtime.InteropServices;
    using ValreVo;
    using IDesignState = com.renvonix.design.IDesignState;
    using java.lang;

    /// <summary>Additional feature implementations for remove faces features</summary>
    [ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class RenvonixRemoveFaceFeature : RenvonixPartFeature, ValreVo.IADRemoveFaceFeature
	{
        /// <summary>
        /// A remove face feature support class state.
        /// </summary>
        private IDesignState state;

		private object _ncw_obj;

        /// <summary>
        /// Creates a remove faces feature for the given design state.
        /// </summary>
        /// <param name="root">
        /// The root object.
        /// </param>
        /// <param name="session">
        /// The part session that holds the feature.
        /// </param>
        /// <param name="state">
        /// The state of the design.
        /// </param>
        public RenvonixRemoveFaceFeature(RenvonixRoot root, RenvonixPartSession session, IDesignState state):base(root, session, state)
		{
            // Keep the design state.
			this.state = state;
        }
			
        /// <summary>
        /// This function retrieves the feature type from the IADPartFeature reference.
        /// </summary>
        /// <value>
        /// The remove faces feature type.
        /// </value>
        public virtual ADPartFeatureType FeatureType
		{
			// The type is fixed by the class and does not depend on the design state.
			get
			{
				return ValreVo.ADPartFeatureType.AD_FRemoveFaces;
            }
		}
		
        /// <summary>
        /// This function retrieves a reference to the design state.
        /// </summary>
        /// <returns>
        /// Returns the state of the design.
        /// </returns>
        public override object getSource()
		{
			// Callers that need the back-end feature data take it from here, so this must stay the
			// same state object passed to the constructor.
			return state;
		}

        /// <summary>
        /// This feature has no text.
        /// </summary>
        /// <returns>
        /// Returns null.
        /// </returns>
        public override global::System.String getText()
		{
			return null;
		}

        /// <summary>
        /// Gets the .NET callable wrapper, creating it on first use.
        /// </summary>
        /// <returns>
        /// Returns the wrapper object.
        /// </returns>
        public override object getNETCallableWrapper()
		{
			// The wrapper is created lazily once and then reused, so every caller gets the same
			// instance.
			if (_ncw_obj == null)
			{
				_ncw_obj = new RenvonixRemoveFaceFeature_NCW(this);
			}
			return _ncw_obj;
		}
	}
}
