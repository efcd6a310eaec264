namespace com.renvonix.automation
{
    #region Imports
    using com.renvonix.automation;
    using com.renvonix.design;
    using com.renvonix.utils;
    using System.Runtime.InteropServices;
    using com.ms.vjsharp.lang;
    using ValreVo;
    #endregion

    /// <summary>
    /// Part feature for an imported file; all behavior comes from RenvonixPartFeature except the
    /// reported feature type.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class RenvonixImportFileFeature : RenvonixPartFeature, IADImportFileFeature  
	{
		private RenvonixRoot root;
		private RenvonixPartSession session;
		private IDesignState state;
		// Constructor
        public RenvonixImportFileFeature(RenvonixRoot root, RenvonixPartSession session, IDesignState state)
            : base(root, session, state)
		{
			this.root = root;
			this.session = session;
			this.state = state;
		}
		/// <summary>
		/// A constant value, so callers can tell imported-file features apart from other part
		/// features.
		/// </summary>
		public override ADPartFeatureType get_FeatureType()
		{
		    ADPartFeatureType empty_FeatureType = ADPartFeatureType.ADPartFeatureType_ImportFile;
			return empty_FeatureType;
		}
        ValreVo.ADPartFeatureType ValreVo.IADPartFeature.FeatureType { get { return get_FeatureType(); } }
	} //  end of class RenvonixImportFileFeature
} // end of namespace com.renvonix.automation
