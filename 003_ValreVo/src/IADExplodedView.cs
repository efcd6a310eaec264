/*
 * Describes one named exploded view of an assembly: its owning assembly session, the automation
 * root, whether it is the current view, a unique identifier string and its steps.
 * GetTransformForOccurrence asks the view where a given occurrence sits in the exploded state and
 * returns that as a world transform.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    [ ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("9485DE5F-6F27-4db0-BCAC-22CE8B9F70C7")]
    [Description("IADExplodedView interface")]
    public interface IADExplodedView
    {
        [DispId(1)]
        ADObjectType Type
        {
            [Description("Gets the type of this object")]
            get;
        }

        [DispId(2)]
        string Name
        {
            [Description("Gets the name of this exploded view")]
            get;
        }

        [DispId(3)]
        IADAssemblySession Session
        {
            [Description("Returns the assembly session for this set of exploded views")]
            get;
        }
        
        [DispId(4)]
        IADRoot Root
        {
            [Description("Returns the automation root")]
            get;
        }

        [DispId(5)]
        bool IsCurrent
        {
            [Description("Return whether the view is a current view")]
            get;
        }

        [DispId(6)]
        IADExplodedViewSteps ExplodedViewSteps
        {
            [Description("Gets the steps created in the exploded view")]
            get;
        }
        
        /// <summary>
        /// Identifier and Name are separate strings. The views collection looks a view up by
        /// identifier or by index, not by name.
        /// </summary>
        [DispId(7)]
        string Identifier
        {
            [Description("Gets the unique identifier for this exploded view")]
            get;
        }

        [Description("Gets the world transform for the occurrence in exploded state")]
        [DispId(8)]
        IADTransformation GetTransformForOccurrence( [In] IADOccurrence pOccurrence );
    }



}
