/*
 * Reports the geometry and callout text of an external thread feature on a part. The major
 * diameter comes back as a plain number. The minor diameter and thread length come back as
 * parameter objects that drive the feature. The callout is available both as plain text and as
 * rich text.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("4293C34F-8D37-4dfe-B410-6BDE754211B4")]
    [Description("IADExternalThreadFeature interface")]
    public interface IADExternalThreadFeature : IADPartFeature
    {
        #region  Properties   

        /// <summary>
        /// Returned as a double, not an IADParameter, so unlike MinorDiameter and ThreadLength
        /// there is no driving parameter object to read here.
        /// </summary>
        [DispId(1)]
        double MajorDiameter
        {
            [Description("Returns the major diameter of the external thread feature.")]
            get;
        }

        [DispId(2)]
        IADParameter MinorDiameter
        {
            [Description("Returns the IADParameter which defines the minor diameter of this external thread feature.")]
            get;
        }

        [DispId(3)]
        IADParameter ThreadLength
        {
            [Description("Returns the IADParameter which defines the thread length of this external thread feature.")]
            get;
        }

        [DispId(4)]
        bool HasEdgeChamfer
        {
            [Description("Returns true if the external thread feature is creating a chamfer on the circular edge.")]
            get;
        }
        
        [DispId(5)]
        string Callout
        {
            [Description("Returns a plain text string containing the callout for the external thread feature.  If the callout contained one of the special Symbols it will be changed to a regular character.  Use the CalloutRTF property to get the rich text string if needed.")]
            get;
        }

        [DispId(6)]
        string CalloutRTF
        {
            [Description("Returns a rich text format string containing the callout for the external thread feature.")]
            get;
        }
      
        #endregion
    }
}
