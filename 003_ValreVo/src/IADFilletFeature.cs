/*
 * Reports the settings of a fillet feature: the edges or faces it rounds, and whether it uses one
 * constant radius or collections of start and end radius parameters. It also reports whether
 * tangent propagation was on.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("FF940AD5-4025-4eee-80D1-387DAB509CBE")]
    [Description("IADFilletFeature interface")]
    public interface IADFilletFeature : IADPartFeature
    {
        #region  Properties

        /// <summary>
        /// One collector can hold both edges and faces, so callers must check each item's type.
        /// </summary>
        [DispId(1)]
        IObjectCollector EdgesOrFaces
        {
            [Description("Returns the collection of Edges/Faces selected to fillet. Note that if the original Edges/Faces were consumed by this feature or any other, it can not be obtained.")]
            get;
        }
        
        /// <summary>
        /// ConstantRadius and the start and end radius collections are each described as present
        /// only when available, so test this flag before choosing which to read.
        /// </summary>
        [DispId(2)]
        bool IsConstantRadius
        {
            [Description("Returns whether Constant Radius is used")]
            get;
        }
        
        [DispId(3)]
        IADParameter ConstantRadius
        {
            [Description("Returns the parameter driving the Constant Radius if available")]
            get;
        }
        
        [DispId(4)]
        IObjectCollector StartRadiusParams
        {
            [Description("Returns the collection of Start Radius parameters if available")]
            get;
        }

        [DispId(5)]
        IObjectCollector EndRadiusParams
        {
            [Description("Returns the collection of End Radius parameters if available")]
            get;
        }
        
        [DispId(6)]
        bool TangentPropagate
        {
            [Description("Returns True if TangentPropagate option was used")]
            get;
        }
        #endregion
    }
}
