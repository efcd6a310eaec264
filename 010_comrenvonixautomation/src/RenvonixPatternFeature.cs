using System;
using System.Runtime.InteropServices;
using com.renvonix.design;
using ValreVo;

namespace com.renvonix.automation
{
    using System;
	using System.Runtime.InteropServices;
	using ValreVo;
	using IDesignState = com.renvonix.design.IDesignState;
	
	/// <summary>Additional feature implementations for pattern features </summary>
	[ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class RenvonixPatternFeature : RenvonixPartFeature, ValreVo.IADPatternFeature
	{
        /// <summary> A pattern support class state. </summary>
        private IDesignState state;

		/// <summary>
		/// This holds the .NET callable wrapper, which is created once on first request and then
		/// reused.
		/// </summary>
		private object _ncw_obj;
		public RenvonixPatternFeature(RenvonixRoot root, RenvonixPartSession session, IDesignState state) : base(root, session, state)
		{
            // The state is also passed to the base class. This copy backs getSource.
            this.state = state;
        }

        /// <summary>
        /// Get the feature type.
        /// </summary>
        /// <value>The type of feature</value>
        public virtual ADPartFeatureType FeatureType
		{
			get
			{
				// The type is fixed by the class and does not depend on the state.
				return ValreVo.ADPartFeatureType.AD_FCreatePattern;
            }
		}

        /// <summary>
        /// In some instances the back-end part support this needs to be accessed.
        /// </summary>
        /// <returns>
        /// the IDesignState content
        /// </returns>
        public override Object getSource()
		{
			return state;
		}

		public override System.String getText()
		{
			// Pattern features have no text, so this always returns null.
			return null;
		}
		public override object getNETCallableWrapper()
		{
			if (_ncw_obj == null)
			{
				_ncw_obj = new RenvonixPatternFeature_NCW(this);
			}
			return _ncw_obj;
		}
	}
}
