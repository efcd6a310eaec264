/*
 * Reports how an extrusion feature was built: the sketch it extrudes, whether it cuts material,
 * and the parameters driving depth and draft. The end condition is given both as a target object
 * and as an enum. The direction is given as a target object, a vector, a reversal flag and a
 * direction type. Only the draft orientation can be changed through this interface; every other
 * member is read-only.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("2DB974D2-B951-425e-9210-85DA8789A49A")]
    [Description("IADExtrusionFeature interface")]
    public interface IADExtrusionFeature : IADPartFeature
    {
        #region  Properties

        [DispId(1)]
        bool IsCutout
        {
            [Description("Returns True if extrusion is a cutout")]
            get;
        }

        [DispId(2)]
        IADSketch Sketch
        {
            [Description("Returns the sketch used to create extrusion")]
            get;
        }

        [DispId(3)]
        IADParameter DepthParameter
        {
            [Description("Returns the parameter driving the extrusion depth (valid only for blind and mid-plane end conditions)")]
            get;
        }

        [DispId(4)]
        IADParameter DraftParameter
        {
            [Description("Returns the parameter driving the draft angle if it exists")]
            get;
        }

        /// <summary>
        /// This is the only settable member here. Its value matters together with DraftParameter,
        /// which exists only when the extrusion has a draft.
        /// </summary>
        [DispId(5)]
        bool IsOutwardDraft
        {
            [Description("Gets/sets if draft is outward or not")]
            get;
            set;
        }

        [DispId(6)]
        IADTargetProxy EndCondition
        {
            [Description("Gets the end condition information")]
            get;
        }

        [DispId(7)]
        ADPartFeatureEndCondition EndConditionType
        {
            [Description("Gets the end conditon type")]
            get;
        }

        /// <summary>
        /// Direction names the occurrence and the chosen edge or axis. DirectionVector gives the
        /// resulting vector, and IsDirectionReversed tells whether that vector is flipped.
        /// </summary>
        [DispId(8)]
        IADTargetProxy Direction
        {
            [Description("Gets the direction proxy with Occurrence and direction object(edge/Axis)")]
            get;
        }

        [DispId(9)]
        IADVector DirectionVector
        {
            [Description("Gets the direction vector")]
            get;
        }

        [DispId(10)]
        bool IsDirectionReversed
        {
            [Description("Gets if direction is reverse")]
            get;
        }

        [DispId(11)]
        ADDirectionType DirectionType
        {
            [Description("Gets the direction type used for creating this extrusion")]
            get;
        }

        [DispId(12)]
        double ToGeometryOffset
        {
            [Description("Returns the distance of the To Geometry Offset if it exists")]
            get;
        }
    
        #endregion
    }
}
