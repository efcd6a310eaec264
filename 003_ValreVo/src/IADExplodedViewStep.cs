/*
 * Describes one step inside an exploded view: its name and description, its place in the step
 * sequence and the occurrences it moves. For each moved occurrence, the step can report its
 * initial transform, how many segments the motion has, and a collection holding one transformation
 * per segment.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("93B4CAC6-7CEA-40d6-837C-E434926F28C5")]
    [Description("IADExplodedViewStep interface")]
    public interface IADExplodedViewStep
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
            [Description("Gets the name of this exploded view step")]
            get;
        }

        [DispId(3)]
        IADExplodedView ExplodedView
        {
            [Description("Gets the exploded view for this step")]
            get;
        }

        /// <summary>
        /// SerialNumber orders this step among the other steps of its exploded view.
        /// </summary>
        [DispId(4)]
        int SerialNumber
        {
            [Description("Gets the serial number of the step in the sequence of steps")]
            get;
        }

        [DispId(5)]
        IADOccurrences Occurrences
        {
            [Description("Gets the occurrences transformed in this step")]
            get;
        }

        /// <summary>
        /// For the same occurrence, SegmentCount gives the number of transformations this
        /// collection holds.
        /// </summary>
        [Description("Gets an IObjectCollector of IADTransformation objects, corresponding to each segment for this occurrence")]
        [DispId(6)]
        IObjectCollector SegmentTransformations( [In] IADOccurrence occurrence );

        [Description("Gets count of the segments for this occurrence")]
        [DispId(7)]
        int SegmentCount( [In] IADOccurrence occurrence );

        [DispId(8)]
        string Description
        {
            [Description("Gets the description associated with this step")]
            get;
        }

        [Description("Gets initial transformaion of the occurrence")]
        [DispId(9)]
        IADTransformation InitialTransform( [In] IADOccurrence pOccurrence );
    }
}
