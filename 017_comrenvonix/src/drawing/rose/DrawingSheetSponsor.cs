/*
 * Writes a drawing sheet's size, inhabitants, tables, name, scale, template settings and design
 * version, on top of the block definition, annotations and redlines written by the base class.
 * Import asks the drawing of the imported workspace to create the sheet. It then hands each
 * imported inhabitant and table to that sheet, restores the block definition, annotations and
 * redlines, and finally sets the template and design version fields. The created sheet is kept in
 * a field, so getDrawingSheet returns the sheet imported most recently.
 */
#region

using System;
using com.renvonix.drawing.rose;
using com.renvonix.drawing.server;
using com.renvonix.engineering.server;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;
using java.lang;
using com.fenvovio.jgl;
using com.renvonix.design.rose;
using com.renvonix.repository;

#endregion

namespace com.renvonix.drawing.rose
{
 /// <summary> 
    /// ConversionSponsor for the DrawingSheet object
    /// </summary>
    public sealed class DrawingSheetSponsor : DraftingComponentSponsor
    {
        /// <summary>
        /// Null until importObject runs; each import replaces it with the sheet just created.
        /// </summary>
        private DrawingSheet sheet;

        [JavaFlags(0)]
        public DrawingSheetSponsor(STEPConverter converter)
              : base(converter, Class.FromType(typeof(DrawingSheet)), "DrawingSheet")
        {
            sheet = null;
        }

        public DrawingSheet getDrawingSheet()
        {
            return sheet;
        }

        /// Converts the DrawingSheet object to a temporary format for Rose.
        /// This ConversionSponsor is a composite DraftingComponentSponsor. The items being
        /// exported/imported are   
        /// - Name, 
        /// - ScaleNumerator, 
        /// - ScaleDenominator,
        /// - Exported BlockDefinition for the Drawing Sheet,
        /// - Aggregate for Views
        /// - Aggregate for Tables
        /// 
        ///             Rosetta file's entity to store information in
        /// 
        ///             The DrawingSheet to export to Rosetta
        [JavaFlags(20)]
        public sealed override void exportObject(RoseObject entity, System.Object source)
        {
            base.exportObject(entity, source);

            DrawingSheet drawingSheet = (DrawingSheet)source;
            
            // Drawing layout
            var drawingSheetSize = drawingSheet.getDrawingSheetSize();
            // An empty size is left out of the entity, and import turns a missing size back into
            // EMPTY_UV, so both cases come back as the same value.
            if (drawingSheetSize != ExtentUV.EMPTY_UV)
            {
                entity.putObject(getExportObject(drawingSheetSize), "drawingSheetSize");
            }
            // Views and template inhabitants go into separate aggregates so that import can pass
            // the template ones to newSheet and attach the others afterwards.
            entity.putAggregate(newExportAggregate("DraftingComponent", drawingSheet.getInhabitants()), "views");
            entity.putAggregate(newExportAggregate("DrawingTable", drawingSheet.getTables()), "tables");

            entity.putString(drawingSheet.getName(), "name");
            entity.putDouble(drawingSheet.getScaleDenominator(), "scaleDenominator");
            entity.putDouble(drawingSheet.getScaleNumerator(), "scaleENumerator");

            entity.putInteger(drawingSheet.getTemplateInstanceId(), "templateInstanceId");
            entity.putAggregate(newExportAggregate("DraftingComponent", drawingSheet.getTemplateInhabitants()), "templateInhabitants");
            entity.putString(drawingSheet.getTemplateStringReference(), "templateReference");
            entity.putInteger(drawingSheet.getBlankSheetIndex(), "blankSheetIndex");
            entity.putBoolean(drawingSheet.getUseBlankSheet(), "useBlankSheet");
            
            entity.putObject(getExportObject(drawingSheet.getDesignVersion()), "sheetDesignVersion");
            var designVersionConfigID = drawingSheet.getDesignVersionConfigID();
            // A null configuration id is written as -1 because the entity stores a plain integer.
            entity.putInteger(designVersionConfigID == null ? -1 : designVersionConfigID.intValue(), "sheetDesignVersionConfigID");
            
        }

        [JavaFlags(20)]
        public sealed override System.Object importObject(RoseObject entity)
        {
            // Template info
            BlockDefinition template = (BlockDefinition)getImportObject(entity.getObject("drawingSheetTemplate"));

            // Drawing Sheet Contents
            RoseAggregate templateInhabitants = entity.getAggregate("templateInhabitants");
            // Template inhabitants are collected before the sheet exists because newSheet takes
            // them as an argument.
            Sequence importInhabitants = new DList();
            if (templateInhabitants != null)
            {
                for (int i = 0, count = templateInhabitants.getCount(); i < count; i++)
                {
                    importInhabitants.add(getImportObject(templateInhabitants.getObject(i)));
                }
            }

            // The name is decoded with the workspace codepage, which is 0 when the root sponsor is
            // not an engineering workspace.
            System.String sheetName = entity.getString("name", getWorkspaceCodepage());
            double scaleENumerator = entity.getDouble("scaleENumerator");
            double scaleDenominator = entity.getDouble("scaleDenominator");
            ExtentUV drawingSheetSize = (ExtentUV)getImportObject(entity.getObject("drawingSheetSize"));
            if (drawingSheetSize == null)
                drawingSheetSize = ExtentUV.EMPTY_UV;
            // The sheet is created by the drawing of the workspace imported earlier, so that
            // workspace must be loaded before any sheet.
            Drawing theDrawing = DrawingWorkspaceSponsor.getImportedWorkspace().getOwnedDrawingLocal();
            sheet = theDrawing.newSheet(sheetName,
                                         template,
                                         importInhabitants,
                                         scaleENumerator,
                                         scaleDenominator,
                                         null,
                                         drawingSheetSize);

            // Read inhabitants
            RoseAggregate drawingComponentsEntity = entity.getAggregate("views");
            // The "views" aggregate is read without a null check, so every sheet entity is
            // expected to carry one, even if it is empty. Null inhabitants are skipped.
            for (int i = 0; i < drawingComponentsEntity.getCount(); i++)
            {
                SheetInhabitant inhabitant = (SheetInhabitant) getImportObject(drawingComponentsEntity.getObject(i));
                if (inhabitant != null)
                {
                    // Each inhabitant is attached only after newSheet has created the sheet it
                    // joins.
                    inhabitant.initialize(sheet);
                }
            }

            // Read tables
            RoseAggregate drawingTablesEntity = entity.getAggregate("tables");
            if (drawingTablesEntity != null)
            {
                for (int i = 0; i < drawingTablesEntity.getCount(); i++)
                {
                    var drawingTable = (DrawingTable)getImportObject(drawingTablesEntity.getObject(i));
                    if (drawingTable != null)
                    {
                        drawingTable.setSheet(sheet);
                    }
                }
            }

            // These run after the contents are in place. setBlockDefinition also makes the sheet
            // the owner of its local block definition.
            setBlockDefinition(entity, sheet);
            setImportedAnnotations(entity, sheet);
            setImportedRedlines(entity, sheet);

            sheet.setTemplateInstanceId(entity.getInteger("templateInstanceId"));
            sheet.setTemplateStringReference(entity.getString("templateReference"));
            sheet.setBlankSheetIndex(entity.getInteger("blankSheetIndex"));
            sheet.setUseBlankSheet(entity.getBoolean("useBlankSheet"));
            
            var sheetDesignVersion = (RepositoryVersionReference)getImportObject(entity.getObject("sheetDesignVersion"));
            sheet.setDesignVersion(sheetDesignVersion);
            var designVersionConfigID = entity.getInteger("sheetDesignVersionConfigID");
            // The id is always wrapped, so a stored -1 comes back as an Integer holding -1.
            sheet.setDesignVersionConfigID(new java.lang.Integer(designVersionConfigID));
            
            return sheet;
        }
    }
}
