using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    /// <summary>
    /// IADSweepFeature interface
    /// IADSweepFeature provides access to the Sweep properties of a sweep PartFeature.
    /// </summary>
    [ComVisible(true), Guid("A81EE12D-B836-4710-A8E3-91FD7FDBF448"), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADSweepFeature interface")]
    public interface IADSweepFeature : IADPartFeature
    {
        /// <summary>
        /// Returns True if sweep feature is a cutout
        /// </summary>

        [DispId(1)]
        bool IsCutout { [Description("Returns True if sweep feature is a cutout")] get; }

        /// <summary>
        /// Returns the profile sketch that is swept along a path
        /// </summary>

        [DispId(2)]
        ValreVo.IADSketch Sketch { [Description("Returns the profile sketch that is swept along a path")] get; }

        /// <summary>
        /// Returns the path sketch used to create sweep feature
        /// </summary>

        [DispId(3)]
        ValreVo.IObjectCollector Path { [Description("Returns the path sketch used to create sweep feature")] get; }

        /// <summary>
        /// Returns the parameter driving the draft angle if it exists
        /// </summary>

        [DispId(4)]
        ValreVo.IADParameter DraftParameter { [Description("Returns the parameter driving the draft angle if it exists")] get; }

        /// <summary>
        /// Gets/sets if draft is outward or not
        /// </summary>

        [DispId(5)]
        bool IsOutwardDraft { [Description("Gets/sets if draft is outward or not")] get; set; }

        /// <summary>
        /// Gets/sets if rigid mode is used
        /// </summary>

        [DispId(6)]
        bool IsRigid { [Description("Gets/sets if rigid mode is used")] get; set; }

        /// <summary>
        /// Gets the end condition information
        /// </summary>

        [DispId(7)]
        ValreVo.IADTargetProxy EndCondition { [Description("Gets the end condition information")] get; }

        /// <summary>
        /// Gets the end conditon type
        /// </summary>

        [DispId(8)]
        ValreVo.ADPartFeatureEndCondition EndConditionType { [Description("Gets the end conditon type")] get; }

        /// <summary>
        /// Returns the distance of the To Geometry Offset if it exists
        /// </summary>

        [DispId(9)]
        double ToGeometryOffset { [Description("Returns the distance of the To Geometry Offset if it exists")] get; }
    }
}
