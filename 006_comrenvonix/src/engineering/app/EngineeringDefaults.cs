using System;
using com.renvonix.utils;
using com.renvonix.executive.locale.resources;
namespace com.renvonix.engineering.app

{
     
     /// <summary>
     /// Holds no fields, and its only work is the static popup table, so creating an instance does
     /// not change what getDefaultPopups returns.
     /// </summary>
     public class EngineeringDefaults : IStrings {
    
        /// <summary>
        /// Builds a new table on each call, pairing a type-name string with an ordered list of
        /// command names. Every array is allocated inside the call, so a caller can edit the result
        /// without affecting what the next call returns.
        /// </summary>
        public static NameValuePair[] getDefaultPopups() {
            // Fixed at six slots, one for each assignment below. Adding a seventh pair without
            // raising this length makes its assignment throw IndexOutOfRangeException, and
            // removing one leaves a null slot in the returned array.
            NameValuePair[] array = new NameValuePair[6];
            string blockInstanceType = "com.renvonix.engineering.IBlockInstance";

            // null entries sit between runs of names, for example after SELECT_SKETCH and after
            // ADVANCED_PICK, so they split each list into groups; keep that pattern when inserting
            // names. Only this list has EXPLODE_BLOCK, placed just before SET_LAYER.
            String[] blockInstanceItems = {
                "SKETCH_MODE", "SELECT_SKETCH",
                null, "MODIFY_SELECTION",
                "ADVANCED_PICK",
                null, "CUT",
                "COPY", "PASTE", "PASTE_STAMPER",
                "DELETE",
                null, "SKETCH_QUICK_DIMENSION",
                "SKETCH_ORDINATE_DIMENSION",
                null, "SKETCH_LINE",
                "SKETCH_REF_LINE_POPUP_TOOLBAR",
                "SKETCH_DRAG_CIRCLE", "SKETCH_POLYGON",
                "SKETCH_CIRCLEARC_CENTER_START_END",
                null, "TRIM_SKETCH",
                "SKETCH_EXTEND", null,
                "DIRECT_COORDINATE_ENTRY",
                null, "EXPLODE_BLOCK",
                "SET_LAYER"};
            array[0] = new NameValuePair(blockInstanceType, blockInstanceItems);
            string blockDimensionType = "com.renvonix.engineering.IBlockDimension";
            // Matches the block-instance list up to DIRECT_COORDINATE_ENTRY, then ends with
            // SET_LAYER and ENGINEERING_PROPERTIES instead of EXPLODE_BLOCK.
            String[] blockDimensionItems =
                {"SKETCH_MODE",
                "SELECT_SKETCH",
                null, "MODIFY_SELECTION",
                "ADVANCED_PICK",
                null, "CUT",
                "COPY", "PASTE", "PASTE_STAMPER",
                "DELETE",
                null,"SKETCH_QUICK_DIMENSION",
                "SKETCH_ORDINATE_DIMENSION",
                null, "SKETCH_LINE",
                "SKETCH_REF_LINE_POPUP_TOOLBAR",
                "SKETCH_DRAG_CIRCLE", "SKETCH_POLYGON",
                "SKETCH_CIRCLEARC_CENTER_START_END",
                null, "TRIM_SKETCH",
                "SKETCH_EXTEND", null,
                "DIRECT_COORDINATE_ENTRY",
                null, "SET_LAYER",
                "ENGINEERING_PROPERTIES"};
            array[1] = new NameValuePair(blockDimensionType, blockDimensionItems);
            string projectedSegmentType = "com.renvonix.topology.IProjectedSegment";
            // Unlike the two lists above, this one has no SET_LAYER, and its last entry is
            // ENGINEERING_PROPERTIES, right after a null.
            String[] projectedSegmentItems = {
                "SKETCH_MODE", "SELECT_SKETCH",
                null, "MODIFY_SELECTION",
                "ADVANCED_PICK",
                null, "CUT",
                "COPY", "PASTE", "PASTE_STAMPER",
                "DELETE",
                null, "SKETCH_QUICK_DIMENSION",
                "SKETCH_ORDINATE_DIMENSION",
                null, "SKETCH_LINE",
                "SKETCH_REF_LINE_POPUP_TOOLBAR",
                "SKETCH_DRAG_CIRCLE", "SKETCH_POLYGON",
                "SKETCH_CIRCLEARC_CENTER_START_END",
                null, "TRIM_SKETCH",
                "SKETCH_EXTEND", null,
                "DIRECT_COORDINATE_ENTRY",
                null, "ENGINEERING_PROPERTIES"};
            array[2] = new NameValuePair(projectedSegmentType, projectedSegmentItems);
            string blockPrimitiveType = "com.renvonix.engineering.IBlockPrimitive";

            // The only list with the two SKETCH_CONVERT_PRIMITIVE entries, grouped between nulls
            // ahead of DIRECT_COORDINATE_ENTRY, and it ends with MEASUREMENT_PROPERTIES.
            String[] blockPrimitiveItems = {
                "SKETCH_MODE", "SELECT_SKETCH",
                null, "MODIFY_SELECTION", "ADVANCED_PICK",
                null, "CUT", "COPY", "PASTE",
                "PASTE_STAMPER", "DELETE", null,
                "SKETCH_QUICK_DIMENSION",
                "SKETCH_ORDINATE_DIMENSION",
                null, "SKETCH_LINE",
                "SKETCH_REF_LINE_POPUP_TOOLBAR",
                "SKETCH_DRAG_CIRCLE",
                "SKETCH_POLYGON",
                "SKETCH_CIRCLEARC_CENTER_START_END",
                null, "TRIM_SKETCH",
                "SKETCH_EXTEND", null,
                "SKETCH_CONVERT_PRIMITIVE_REGULAR",
                "SKETCH_CONVERT_PRIMITIVE_CONSTRUCTION",
                null, "DIRECT_COORDINATE_ENTRY",
                null, "SET_LAYER",
                "MEASUREMENT_PROPERTIES"};
            array[3] = new NameValuePair(blockPrimitiveType, blockPrimitiveItems);
            // The key is stored as this exact text; nothing here resolves it to a type.
            string objectType = "java.lang.Object";

            // Same as the primitive list with the two conversion entries removed, giving 28
            // entries counting the nulls.
            String[] objectItems = {
                "SKETCH_MODE", "SELECT_SKETCH",
                null, "MODIFY_SELECTION", "ADVANCED_PICK",
                null, "CUT", "COPY", "PASTE",
                "PASTE_STAMPER", "DELETE", null,
                "SKETCH_QUICK_DIMENSION",
                "SKETCH_ORDINATE_DIMENSION",
                null, "SKETCH_LINE",
                "SKETCH_REF_LINE_POPUP_TOOLBAR",
                "SKETCH_DRAG_CIRCLE",
                "SKETCH_POLYGON",
                "SKETCH_CIRCLEARC_CENTER_START_END",
                null, "TRIM_SKETCH",
                "SKETCH_EXTEND", null,
                "DIRECT_COORDINATE_ENTRY",
                null, "SET_LAYER",
                "MEASUREMENT_PROPERTIES"};
            array[4] = new NameValuePair(objectType, objectItems);
            // The four-letter text "null", not a null reference, so this key is a normal string
            // like the other five.
            string noSelectionType = "null";

            // The shortest list: it stops at DIRECT_COORDINATE_ENTRY, with no SET_LAYER, no
            // properties entry and no trailing null.
            String[] noSelectionItems = {
                "SKETCH_MODE", "SELECT_SKETCH",
                null, "MODIFY_SELECTION", "ADVANCED_PICK",
                null, "CUT", "COPY", "PASTE",
                "PASTE_STAMPER", "DELETE", null,
                "SKETCH_QUICK_DIMENSION",
                "SKETCH_ORDINATE_DIMENSION",
                null, "SKETCH_LINE",
                "SKETCH_REF_LINE_POPUP_TOOLBAR",
                "SKETCH_DRAG_CIRCLE",
                "SKETCH_POLYGON",
                "SKETCH_CIRCLEARC_CENTER_START_END",
                null, "TRIM_SKETCH",
                "SKETCH_EXTEND", null,
                "DIRECT_COORDINATE_ENTRY"};
            array[5] = new NameValuePair(noSelectionType, noSelectionItems);
            // Pairs come back in index order 0 to 5, and nothing here sorts them or checks for
            // duplicate keys.
            return array;
        }

        /// <summary>
        /// Nothing to initialize, since the class keeps no instance state.
        /// </summary>
        public EngineeringDefaults() {
        }
    }
}
