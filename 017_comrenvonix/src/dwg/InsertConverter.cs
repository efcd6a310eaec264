/*
 * Converts block instances in both directions between the drawing model and a DWG database reached
 * through DwgAdapter. On export, an insert entity is written at the wrapper's offset with the
 * instance's x/y scale and rotation. The block definition is then exported again into that
 * insert's handle with the wrapper's scale, and each tagged field becomes an MText entity inside
 * the same handle. On import, the insert's data is read into one-element arrays and projected from
 * its object coordinate system into the parent space's viewport. The result is set up on a
 * DwgInsert, added to the parent space's drafting session and followed by any attribute entities.
 */
using com.fenvovio.jgl;
using com.renvonix.dwg;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.renvonix.engineering.server;

namespace com.renvonix.dwg
{
    public sealed class InsertConverter : com.renvonix.dwg.EntityConverter
    {
        /// <summary>
        /// The two base arguments tie this converter to entity code 14 and to
        /// DwgBlockInstanceWrapper export objects.
        /// </summary>
        public InsertConverter()
            : base(14, java.lang.Class.FromType(typeof(com.renvonix.dwg.DwgBlockInstanceWrapper)))
        {
        }

        /// <summary>
        /// exportObject must be a DwgBlockInstanceWrapper, or the first cast throws. The layer,
        /// linetype, color and linetype-scale arguments pass unchanged to the insert, the
        /// re-exported definition and every field MText.
        /// </summary>
        public sealed override void exportEntity(DWGUTILSLib.IDWGPlaceHolder blockHandle, DWGUTILSLib.IDWGPlaceHolder layerHandle, DWGUTILSLib.IDWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, object exportObject)
        {
            com.renvonix.dwg.DwgBlockInstanceWrapper wrapper = (com.renvonix.dwg.DwgBlockInstanceWrapper)exportObject;

            com.renvonix.engineering.server.BlockInstance blockInstance = (com.renvonix.engineering.server.BlockInstance)wrapper.getBlockInstance();
            com.renvonix.geometry.PointUV offset = wrapper.offset;
            // The wrapper's scale is not applied to the insert entity itself; it reaches only the
            // definition export and the field positions below.
            double scale = wrapper.scale;

            double xScale = blockInstance.getxScale();
            double yScale = blockInstance.getyScale();
            double rotationAngle = blockInstance.getRotationAngle().radians;
            // The returned handle is the new insert, and the definition and field texts below are
            // added under it rather than under blockHandle.
            DWGUTILSLib.IDWGPlaceHolder insertBlockHandle = com.renvonix.dwg.DwgAdapter.getDatabase().addInsertEntityToBlock((DWGUTILSLib.DWGPlaceHolder)blockHandle,
                                                                                                                           (DWGUTILSLib.DWGPlaceHolder)layerHandle,
                                                                                                                           (DWGUTILSLib.DWGPlaceHolder)overrideLineTypeHandle,
                                                                                                                           overrideColorIndex,
                                                                                                                           lineTypeScale,
                                                                                                                           offset.u,
                                                                                                                           offset.v,
                                                                                                                           xScale,
                                                                                                                           yScale,
                                                                                                                           rotationAngle);

            // re-export because previously exporting the block definitions didn't give enough context
            // for export of different block instances with retained scale factor
            com.renvonix.engineering.server.BlockDefinition blockDefinition = (com.renvonix.engineering.server.BlockDefinition)blockInstance.getDefinition();
            // The definition goes in at the origin (0,0) because the insert already carries the
            // offset, while the wrapper's scale travels with it so each instance can keep its own
            // scale factor.
            com.renvonix.dwg.DwgExporter.export(insertBlockHandle, layerHandle, overrideLineTypeHandle, overrideColorIndex, lineTypeScale, new DwgBlockDefinitionWrapper(blockDefinition, new PointUV(0, 0), scale, false));

            Sequence tfIns = blockInstance.getTaggedFieldInstances();
            // The iterator is advanced only at the very end of the loop body, so that step must
            // run exactly once per field.
            ForwardIterator i = tfIns.start();
            while (!i.atEnd())
            {
                com.renvonix.engineering.TaggedFieldInstance tfInstance = (com.renvonix.engineering.TaggedFieldInstance)(i.get());

                string instanceText = tfInstance.getValue();
                // The value is turned into AutoCAD's string form before it is parsed as rich text,
                // and the MText string is then requested with absolute font sizes.
                instanceText = TextConverterHelper.getAutoCadString(instanceText);
                DwgRichText richText = new DwgRichText(instanceText);
                string DwgMTextString = richText.getAsMtextString(/*convertFontSizeToAbsolute*/true);
                PointUV position = tfInstance.getPositionPoint();

                double unitConversionFactor = DwgConverter.getDwgExporter().getUnitConversionFactor();
                // UNIT WEIRDNESS!
                // This code finds how much bigger the MTEXT in AutoCAD is than what we give it in ADS. When it is on the
                // page, the AutoCAD MTEXT is out of whack vertically, meaning the lowest tall line is basically chopped off.

                double sz = RichTextHelper.firstRTFFontSizeInPoints(instanceText);
                // Zero means no RTF font size was found in the text, so the size falls back to the
                // field text bundle's font.
                if (sz == 0.0)
                    sz = tfInstance.getTextBundle().getFont().getSizeInPoints();

                double undistortFactor = DwgConverter.getDwgExporter().getUnitConversionFactor();
                // The ratio is measured on a 144-point copy of the field's font, so the field's
                // own size does not feed into it.
                FontDescription fontd = new FontDescription(tfInstance.getTextBundle().getFont());
                fontd.setSizeInPoints(144); // a larger size makes these calculations more accurate for some reason
                com.ms.wfc.ui.FontMetrics fm = fontd.getRealizedMetrics();
                // insetRatio is the ascent's share of external leading plus internal leading plus
                // height. Example: a 10 pt field with insetRatio 0.8, unitConversionFactor 1 and
                // yScale 1 gets 10 × 0.8 × 0.35277777777777775 ≈ 2.82, and a yScale of 2 would
                // halve that to cancel the insert's vertical scale.
                double insetRatio = fm.ascent / ((double)(fm.externalLeading + fm.internalLeading + fm.height));

                // this is basically a total hack, but it seems to work well..
                sz = sz * insetRatio * 0.35277777777777775 / unitConversionFactor / yScale;

                // The attachment point combines the text bundle's vertical format with the
                // alignment parsed from the rich text.
                int attachmentPoint = com.renvonix.dwg.DwgMText.getAttachPoint(tfInstance.getTextBundle().getVerticalFormat(), richText.getAlignment());
                int drawingDirection = 1;
                // Every field is written with drawingDirection 1 and entityHeight 0.0.
                double entityHeight = 0.0;
                // the angle is in the annotation definition for a field
                AngleUV angle = tfInstance.getTaggedFieldDefinition().getRotationAngle();
                // Rotation reaches the database as cosine and sine; a field definition angle of
                // 90° gives r0 ≈ 0 and r1 = 1.
                double r0 = angle.getCosine();
                double r1 = angle.getSine();
                // The position is multiplied by the wrapper scale but not shifted by the offset,
                // because the MText sits inside the insert, which is already placed at the offset;
                // (4, 2) with scale 0.5 becomes (2, 1).
                com.renvonix.dwg.DwgAdapter.getDatabase().addMTextEntityToBlock((DWGUTILSLib.DWGPlaceHolder)insertBlockHandle,
                                                                              (DWGUTILSLib.DWGPlaceHolder)layerHandle,
                                                                              (DWGUTILSLib.DWGPlaceHolder)overrideLineTypeHandle,
                                                                              overrideColorIndex,
                                                                              lineTypeScale,
                                                                              position.u * scale,
                                                                              position.v * scale,
                                                                              DwgMTextString,
                                                                              sz,
                                                                              entityHeight,
                                                                              attachmentPoint,
                                                                              drawingDirection,
                                                                              r0,
                                                                              r1);
                i.advance();
            }
        }

        public sealed override object importEntity(DwgEntity entity)
        {
            // Each one-element array is a ref target for the single database call below, and its
            // [0] holds that output after the call.
            bool[] hasAttributesFollow = new bool[1];
            double[] insertionPointX = new double[1];
            double[] insertionPointY = new double[1];
            double[] insertionPointZ = new double[1];
            double[] scaleX = new double[1];
            double[] scaleY = new double[1];
            double[] scaleZ = new double[1];
            double[] extrusionX = new double[1];
            double[] extrusionY = new double[1];
            double[] extrusionZ = new double[1];
            double[] basePointX = new double[1];
            double[] basePointY = new double[1];
            double[] basePointZ = new double[1];
            double[] rotation = new double[1];

            // The returned handle identifies the referenced block and is what the DwgInsert is
            // created around.
            DWGUTILSLib.IDWGPlaceHolder blockHandle = com.renvonix.dwg.DwgAdapter.getDatabase().getBlockInstanceData((DWGUTILSLib.DWGPlaceHolder)(entity.entityID),
                                                                           ref hasAttributesFollow[0],
                                                                           ref insertionPointX[0],
                                                                           ref insertionPointY[0],
                                                                           ref insertionPointZ[0],
                                                                           ref scaleX[0],
                                                                           ref scaleY[0],
                                                                           ref scaleZ[0],
                                                                           ref extrusionX[0],
                                                                           ref extrusionY[0],
                                                                           ref extrusionZ[0],
                                                                           ref basePointX[0],
                                                                           ref basePointY[0],
                                                                           ref basePointZ[0],
                                                                           ref rotation[0]);

            DwgInsert insert = DwgSpaceFactory.createInsert(entity.getParentSpace().getDwgDrawing(), blockHandle, entity.getParentSpace());

            if (hasAttributesFollow[0])
                insert.hasAttributeFollow(true);

            IDwgDraftingSession session = insert.getDraftingSession();

            // Plane, transform and scale all come from the parent space's viewport, so the insert
            // is placed in the same view space as the entities around it.
            PlaneXYZ targetPlane = entity.getParentSpace().getViewportProjectionPlane();
            TransformUV transform = entity.getParentSpace().getViewportTransform();
            double scale = entity.getParentSpace().getViewportScale();

            PlaneXYZ ocs = entity.getEntityHeader().getOCSPlane();
            // NOTE: skip entities whose OCS is perpendicular to the view plane
            if (ocs.normal.dotProduct(targetPlane.normal) != 0)
            {

                // Only the OCS x and y of the insertion point are used. They are mapped to world
                // coordinates, projected into the viewport and then scaled by the unit conversion
                // factor of the insert's parent space.
                PointUV insertOcsCoord = new PointUV(insertionPointX[0], insertionPointY[0]);
                PointXYZ insertGcsCoord = ocs.mapUVtoXYZ(insertOcsCoord);
                PointUV projectedPoint = getProjectedPoint(insertGcsCoord, transform, targetPlane);
                PointUV insertionPoint = projectedPoint.scale(insert.getParentSpace().getUnitConversionFactor());
                AngleUV rotationAngle = AngleUV.fromRadians(rotation[0]);

                // The instance header combines the layer found for this entity with the parent
                // space's block-instance header properties.
                EntityHeaderProperties parentHeaderProperties = insert.getParentSpace().getBlockInstanceHeaderProperties();
                int layerId = insert.getEntityLayer(entity, entity.getEntityHeader()).getId();
                EntityHeaderProperties headerProperties = new EntityHeaderProperties(layerId, parentHeaderProperties);

                PlaneXYZ extrusionPlane = DwgDrawing.getAcadArbitraryAxisedPlane(new VectorXYZ(extrusionX[0], extrusionY[0], extrusionZ[0]));
                PointXYZ unitPointXYZ = extrusionPlane.mapUVtoXYZ(new PointUV(1, 1));

                TransformUV arbitraryAxisTransform = new TransformUV(unitPointXYZ.x, 0, 0, unitPointXYZ.y, 0, 0);
                // The transform passed on is a translation by the negated base point; base point
                // (2, 3) gives a shift of (−2, −3).
                arbitraryAxisTransform = TransformUV.newTranslation(-basePointX[0], -basePointY[0]);

                // X and Y scales are multiplied by the viewport scale, so a DWG scale of 2 in a
                // viewport of scale 0.5 becomes 1; scaleZ is not used.
                insert.importAsBlockInstance(headerProperties, insertionPoint, scaleX[0] * scale, scaleY[0] * scale, rotationAngle, arbitraryAxisTransform);

                // Registering the finished instance with the parent space's drafting session is
                // what makes it part of that space.
                entity.getParentSpace().getDraftingSession().addInstance(insert.getBlockInstance());

                // Attributes are read only after the block instance exists, so the insert can
                // attach them to it.
                if (hasAttributesFollow[0])
                {
                    // create session iterator
                    DWGUTILSLib.IDwgEntityIterator it = com.renvonix.dwg.DwgAdapter.getDatabase().startAttributeGet((DWGUTILSLib.DWGPlaceHolder)entity.entityID);

                    // process
                    insert.processEntityIterator(it);
                }
            }
            // The method returns null in every case, including skipped entities; results live in
            // the parent space's session.
            return null;
        }
    }
}
