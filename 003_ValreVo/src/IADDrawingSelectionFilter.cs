/*
 * Declares the set of on/off switches that decide which kinds of drawing objects can be picked.
 * Callers reach it through the drawing session's SelectionFilter property. Each flag is a
 * read/write boolean. Because the interface is dual, a flag can be reached through the vtable or
 * late-bound through IDispatch by its DispId.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADDrawingSelectionFilter interface"), GuidAttribute("905490D0-DD47-444c-B503-64764B8ECA2F")]
    public interface IADDrawingSelectionFilter
    {
        /// <summary>
        /// DispIds 1 through 8 are what late-bound callers bind to by number, so each must stay
        /// unique and unchanged; renumbering breaks scripts already written against them.
        /// </summary>
        [DispId(1)]
        bool Views
        {
            [Description("If true, 2D sketches are selectable.")]
            get;
            set;
        }
        
        [DispId(2)]
        bool Parts
        {
            [Description("If true, 2D sketches are selectable.")]
            get;
            set;
        }

        [DispId(3)]
        bool Segments
        {
            [Description("If true, 2D sketches are selectable.")]
            get;
            set;
        }

        [DispId(4)]
        bool Sketches2D
        {
            [Description("If true, 2D sketches are selectable.")]
            get;
            set;
        }
        [DispId(5)]
        bool Vertices
        {
            [Description("If true, vertices are selectable.")]
            get;
            set;
        }
        [DispId(6)]
        bool Dimensions
        {
            [Description("If true, dimensions are selectable.")]
            get;
            set;
        }
        [DispId(7)]
        bool Annotations
        {
            [Description("If true, annotations are selectable.")]
            get;
            set;
        }

        [DispId(8)]
        bool Redlines
        {
            [Description("If true, redlines are selectable.")]
            get;
            set;
        }
    }
}
