    /*
     * Imports an attribute definition from a DWG database into a DwgAttributeDefinition. It reads
     * the raw entity data and picks a reference point from the justification, adjusting left and
     * fit text with font metrics. That point is projected through the parent space's viewport, and
     * a font size is derived from the text height. AutoCAD justification codes are mapped to a
     * combined horizontal and vertical value for a TextBundle.
     */
    using System;
    namespace com.renvonix.dwg
    {
        
        public sealed class AttributeDefinitionConverter:EntityConverter
        {
            // For the following, see
            //   http://www.autodesk.com/techpubs/autocad/acad2000/dxf/dxf_reference_format_conventions.htm
            private const int AD_TEXT_JUST_LEFT = 0;
            private const int AD_TEXT_JUST_CENTER = 1;
            private const int AD_TEXT_JUST_RIGHT = 2;
            private const int AD_TEXT_JUST_ALIGNED = 3;
            private const int AD_TEXT_JUST_MIDDLE = 4;
            private const int AD_TEXT_JUST_FIT = 5;
            
            /// <summary>
            /// Vertical codes compared with vertJust.
            /// </summary>
            private const int AD_TEXT_VALIGN_BASELINE = 0;
            private const int AD_TEXT_VALIGN_BOTTOM = 1;
            private const int AD_TEXT_VALIGN_MIDDLE = 2;
            private const int AD_TEXT_VALIGN_TOP = 3;
            
            public AttributeDefinitionConverter():base(15)
            {
            }
            
            public sealed override System.Object importEntity(DwgEntity entity)
            {
                double[] locX = new double[1];
                double[] locY = new double[1];
                bool[] isInvisible = new bool[1];
                bool[] isConstant = new bool[1];
                bool[] verify = new bool[1];
                bool[] isPreset = new bool[1];
                System.String[] tag = new System.String[1];
                System.String[] prompt = new System.String[1];
                System.String[] defaultValue = new System.String[1];
                double[] height = new double[1];
                double[] rotAngle = new double[1];
                double[] oblqueAngle = new double[1];
                double[] widthAdjust = new double[1];
                bool[] textIsBackwards = new bool[1];
                bool[] textIsUpsideDown = new bool[1];
                int[] horizJust = new int[1];
                int[] vertJust = new int[1];
                double[] addAlignLocX = new double[1];
                double[] addAlignLocY = new double[1];
                
                // All fields arrive through the first slots of one-element arrays passed by ref.
                DwgAdapter.getDatabase().getAttributeDefinitionData((DWGUTILSLib.DWGPlaceHolder)
                    entity.entityID, ref locX[0], ref locY[0],
                    ref isInvisible[0], ref isConstant[0], ref verify[0], ref isPreset[0],
                    ref tag[0], ref prompt[0], ref defaultValue[0],
                    ref height[0], ref rotAngle[0], ref oblqueAngle[0], ref widthAdjust[0],
                    ref textIsBackwards[0], ref textIsUpsideDown[0],
                    ref horizJust[0], ref vertJust[0], ref addAlignLocX[0], ref addAlignLocY[0]);
                
                com.renvonix.utils.FontDescription theme = new com.renvonix.utils.FontDescription();
                // Metrics come from a default font at 144 points; the descent-to-ascent ratio is
                // taken from them before the size is overwritten below.
                theme.setSizeInPoints(144);
                com.ms.wfc.ui.FontMetrics itmetrics = theme.getRealizedMetrics();
                double locXToUse, locYToUse;
                // Left and fit text use the insertion point shifted left by 0.105 of the height
                // and raised by height times descent over ascent: height 10, descent 30 and ascent
                // 120 give x minus 1.05 and y plus 2.5. Other justifications use the alignment
                // point as read.
                if (horizJust[0] == AD_TEXT_JUST_LEFT || horizJust[0] == AD_TEXT_JUST_FIT)
                {
                    // determine offset 'mathematically'
                    locXToUse = locX[0] - (height[0] * .105);
                    locYToUse = locY[0] + (height[0] * (itmetrics.descent) / itmetrics.ascent);
                }
                else
                {
                    locXToUse = addAlignLocX[0];
                    locYToUse = addAlignLocY[0];
                }
                
                renvonix.geometry.TransformUV viewportTransform = entity.getParentSpace().getViewportTransform();
                renvonix.geometry.PlaneXYZ viewportProjPlane = entity.getParentSpace().getViewportProjectionPlane();
                double layoutUnits = entity.getParentSpace().getUnitConversionFactor();
                // The point is projected with z 0 through the parent space's viewport transform
                // and projection plane.
                renvonix.geometry.PointUV newLoc = getProjectedPoint(locXToUse, locYToUse, 0, viewportTransform, viewportProjPlane);
                // The height becomes a point size using the layout's unit conversion factor and
                // the viewport's V scale, then replaces the 144-point size on the same font
                // description.
                double fontSize = getFontSizeInPoints(height[0], layoutUnits, viewportTransform.getVScale());
                theme.setSize((float) fontSize);
                renvonix.utils.TextBundle textBundle = new renvonix.utils.TextBundle(theme, getRenvonixTextJustification(horizJust[0], vertJust[0]));
                // A null default value becomes an empty string.
                System.String textValue = defaultValue[0] != null ? defaultValue[0] : "";
                
                // The header properties come from the parent space for this entity.
                System.Object result =
                    new DwgAttributeDefinition(entity.getParentSpace().getHeaderProperties(entity),
                    isPreset[0],
                    textValue,
                    newLoc,
                    tag[0],
                    prompt[0],
                    "",
                    - 1,
                    textBundle);

                return result;
            }
            
            /// <summary>
            /// Combines a horizontal code with a vertical flag. Right gives 1, centre and middle
            /// give 2, and everything else gives 0. Top sets TOP (16), bottom sets 64, and
            /// everything else sets 32.
            /// </summary>
            private int getRenvonixTextJustification(int autocadJustification, int autocadVerticalAlignment)
            {
                int justification = 0;
                
                // horizontal alignment
                int enumVal = autocadJustification;
                
                // Aligned and fit fall to the default and give 0, the same as left.
                switch (enumVal)
                {
                    
                    case AD_TEXT_JUST_CENTER:  case AD_TEXT_JUST_MIDDLE: 
                        justification = 2;
                        break;
                    
                    case AD_TEXT_JUST_RIGHT: 
                        justification = 1;
                        break;
                    
                    default: 
                        justification = 0;
                        break;
                    
                }
                
                int enumVal2 = autocadVerticalAlignment;
                
                // Baseline and middle fall to the default; for example, centre with baseline gives
                // 2 | 32 = 34, and right with top gives 1 | TOP.
                switch (enumVal2)
                {
                    
                    case AD_TEXT_VALIGN_TOP: 
                        justification |= renvonix.utils.TextBundle.TOP;
                        break;
                    
                    case AD_TEXT_VALIGN_BOTTOM: 
                        justification |= 64;
                        break;
                    
                    default: 
                        justification |= 32;
                        break;
                    
                }
                
                return justification;
            }
        }
    }
