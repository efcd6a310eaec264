    /*
     * Reads an attribute entity from the DWG database and builds a DwgAttribute from it. The
     * database call returns everything through one-element arrays. The tag and the value,
     * converted by TextConverterHelper.getRenvonixString, are then paired with the invisibility
     * flag to form the result, which is returned as a plain object.
     */
    using System;
    namespace com.renvonix.dwg
    {
        
        public sealed class AttributeConverter:EntityConverter
        {
            // For the following, see
            //   http://www.autodesk.com/techpubs/autocad/acad2000/dxf/dxf_reference_format_conventions.htm
            private static int AD_TEXT_JUST_LEFT;
            private static int AD_TEXT_JUST_CENTER;
            private static int AD_TEXT_JUST_RIGHT;
            private static int AD_TEXT_JUST_ALIGNED;
            private static int AD_TEXT_JUST_MIDDLE;
            private static int AD_TEXT_JUST_FIT;
            
            private static int AD_TEXT_VALIGN_BASELINE;
            private static int AD_TEXT_VALIGN_BOTTOM;
            private static int AD_TEXT_VALIGN_MIDDLE;
            private static int AD_TEXT_VALIGN_TOP;
            
            public AttributeConverter():base(16)
            {
            }
            
            public sealed override System.Object importEntity(DwgEntity entity)
            {
                // Each one-element array serves as a holder whose first slot is passed by ref to
                // getAttributeData, which fills all of them in one call.
                double[] locX = new double[1];
                double[] locY = new double[1];
                bool[] isInvisible = new bool[1];
                bool[] isConstant = new bool[1];
                bool[] verify = new bool[1];
                bool[] isPreset = new bool[1];
                System.String[] tag = new System.String[1];
                System.String[] value = new System.String[1];
                double[] height = new double[1];
                double[] addAlignLocX = new double[1];
                double[] addAlignLocY = new double[1];
                double[] extrusionX = new double[1];
                bool[] hasAlignLoc = new bool[1];
                bool[] hasExtrusion = new bool[1];
                int[] horizJust = new int[1];
                int[] vertJust = new int[1];
                double[] rotAngle = new double[1];
                double[] oblqueAngle = new double[1];

                DwgAdapter.getDatabase().getAttributeData((DWGUTILSLib.DWGPlaceHolder)
                    entity.entityID, ref locX[0], ref locY[0],
                    ref isInvisible[0], ref isConstant[0], ref verify[0], ref isPreset[0],
                    ref tag[0], ref value[0], ref height[0], ref addAlignLocX[0], ref addAlignLocY[0],
                    ref extrusionX[0], ref hasAlignLoc[0], ref hasExtrusion[0],
                    ref horizJust[0], ref vertJust[0], ref rotAngle[0], ref oblqueAngle[0]);

                object result;
                // The result is built from the invisibility flag, the tag and the value, with the
                // value first passed through TextConverterHelper.getRenvonixString.
                result = new DwgAttribute(isInvisible[0], tag[0],
                    TextConverterHelper.getRenvonixString(value[0]));

                return result;
            }
        }
    }
