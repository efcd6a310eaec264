/*
 * Extends the generic session contract with drawing-only operations. These write the drawing to a
 * file in STEP, DWG or DXF format, write a bill of materials to CSV, and hand out the selection
 * filter that governs what can be picked.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("134EA0F1-F368-4c02-AD49-CD4592D53AE4")]
    [Description("IADDrawingSession interface")]
    public interface IADDrawingSession : IADSession
    {
        #region IADSession-derived

        #region  Methods

        [Description("Exports the drawing session as an Renvonix STEP file at the specified filepath")]
        [DispId(1)]
        void ExportSTEP([In] string fileName);

        [Description("Exports the drawing session as a AUTOCAD DWG file at the specified filepath")]
        [DispId(2)]
        void ExportDWG([In] string fileName);

        [Description("Exports the drawing session as a AUTOCAD DXF file at the specified filepath")]
        [DispId(3)]
        void ExportDXF([In] string fileName);

        [Description("Export the bill of materials as a .csv file at the specified path. This is an obsolete method.")]
        [DispId(4)]
        void ExportBOM([In] string fileName);

        #endregion

        #endregion

        #region  Properties
        /// <summary>
        /// There is no setter; callers change what is selectable by setting flags on the returned
        /// filter object.
        /// </summary>
        [DispId(5)]
        IADDrawingSelectionFilter SelectionFilter
        {
            [Description("Gets the interface to this drawing session's selection filter.")]
            get;
        }
        #endregion
    }
}
