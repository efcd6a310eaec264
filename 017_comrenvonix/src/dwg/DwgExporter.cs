/*
 * Writes one sheet of a drawing workspace into a DWG-family file through the database object set
 * with setDatabase. The constructor reads units, text metrics and the layer manager from the
 * workspace and starts a new database file. export() then picks the active sheet, calls
 * exportDrawingSheet, writes the header data and saves the file. Sheet export walks the projected
 * views and BOM views, then the sheet's block, annotations and tables; geometry, blocks and
 * annotations go through the static export method to a converter, while BOM and table text is
 * added directly as MText. Layers and line types are added on first use and cached, and scale
 * factors set during view export stay in fields that the getters expose.
 */
using System;
using com.ms.wfc.ui;
using com.renvonix.utils;

using com.renvonix.geometry;
using com.renvonix.engineering;
using com.renvonix.drawing;
using com.renvonix.drawing.server;
using com.renvonix.engineering.server;

namespace com.renvonix.dwg
{
    /**
    * Exports Renvonix Software into .DWG and .DXF file formats
    */
    public class DwgExporter : DwgAdapter, IDWGConstants, IRunTimeEntityTypes
    {
        public const int AUTOCAD14 = 0x06;
        public const int AD_DWG = 0x00000000;
        public const int AD_DXF = 0x00000001;
        public const int AD_BDXF = 0x00000002;
        /// <summary>
        /// One converter instance is shared by all exporters; it turns layer and override colours
        /// into the index passed to addLayer and to export.
        /// </summary>
        private static DwgColorConverter colorConverter = DwgColorConverter.getInstance();
        /// <summary>
        /// Millimetres per inch, used only by exportLinePattern.
        /// </summary>
        private static double INCHES_TO_MM = 25.4;

        /**
        * Handle to Renvonix Design DWG database.
        */
        private int dwgHandle;
        /**
        * The DrawingWorkspace for which we are exporting from
        */
        private readonly DrawingWorkspace workspace;
        /**
        * The file name of the output file
        */
        private readonly System.String fileName;
        /**
        * The DWG file type
        */
        private readonly int fileType;
        /**
        * The version of AutoCAD
        */
        private readonly int version;
        /**
        * true, if we are showing the annotations in the DWG/DXF output
        */
        private bool showingAnnotations;
        /**
        * A hash map containing the exported entity layers, keyed by layer name
        */
        private com.fenvovio.jgl.HashMap exportedEntityLayers;
        /**
        * A hash map containing the exported line types, keyed by line pattern id
        */
        private com.fenvovio.jgl.HashMap exportedLinePatterns;
        /**
        * A set of all the DWGObjects that we export
        */
        private com.fenvovio.jgl.OrderedSet exportedObjectSet;
        /**
        * An EntityLayer manager for this project
        */
        private EntityLayerManager entityLayerManager;
        /**
        * The drawing unit conversion factor, for the selected drawing object
        */
        private double drawingUnitConversionFactor;
        /**
        * The conversion factor for the the design object that we are getting
        * the unit system from for this Renvonix DrawingView object
        */
        private double designUnitConversionFactor;
        /**
        * The scale factor of the all linear entities for this DrawingView
        */
        private double linearDimensionValueScaleFactor;
        /**
        * The IBusyBodyContextObject
        */
        private IBusyBodyContextObject key;
        /*
        * The dim text size for the main body element of this product, for
        * this sheet.
        */
        private double dimTxtSize;
        /*
        * The dim arrow size for the main body element of this product, for
        * this sheet.
        */
        private double dimArrowSize;
        /*
        * The angle unit of the main body elment of this product, for this
        * sheet.
        */
        private int angleUnit;
        /**
        * The linear unit of the main body elment of this product, for this
        * sheet.
        */
        private int linearUnit;

        /**
        * Exports the Renvonix Design document to a .DWG file.
        * <p>
        *
        * @param filename  full path of the file to export.
        * @param version   the AutoCAD version to use when saving file.
        * @param fileType  file type that will be saved.
        * @param workspace Renvonix part/assembly/drawing workspace interface.
        */
        public DwgExporter(System.String filename, int version, int fileType, DrawingWorkspace workspace, System.String homeDirectory, bool isShowingAnnotations, IBusyBodyContextObject key)
        {
            // The caches start empty for each exporter, so each layer name and line pattern ID is
            // added at most once to this exporter's database.
            exportedEntityLayers = new com.fenvovio.jgl.HashMap();
            exportedLinePatterns = new com.fenvovio.jgl.HashMap();
            exportedObjectSet = new com.fenvovio.jgl.OrderedSet();
            drawingUnitConversionFactor = 1.0;
            designUnitConversionFactor = 1.0;
            linearDimensionValueScaleFactor = 1.0;
            showingAnnotations = true;

            this.fileName = filename;
            this.workspace = workspace;
            this.fileType = fileType;
            this.version = version;
            this.showingAnnotations = isShowingAnnotations;

            // The property may be missing or of another type; anything that is not an Integer
            // counts as 0, which getAutoCADEquivalentUnits maps to 4.
            System.Object distanceUnits = workspace.getProperty("Distance Units");

            this.linearUnit = getAutoCADEquivalentUnits((distanceUnits is java.lang.Integer) ? ((java.lang.Integer)distanceUnits).intValue() : 0);

            // Later lengths, origins and sizes are divided by drawingUnitConversionFactor, so with
            // a factor of 2 a 10-unit length is written as 5.
            int renvonixUnit = workspace.getDistanceUnit();
            int designUnit = workspace.getDefaultUnits();
            drawingUnitConversionFactor = DelimiterSet.getConversionFactor(renvonixUnit, designUnit);

            // A 144-point default font is realized to get its metrics, and the ratio is the ascent
            // over external leading plus internal leading plus height. exportBOMView and
            // exportDrawingTables repeat this computation for their own fonts.
            FontDescription fontDescription = new FontDescription();
            fontDescription.setSizeInPoints(144);
            com.ms.wfc.ui.FontMetrics fm = fontDescription.getRealizedMetrics();
            double ratio = fm.ascent / (double)(fm.externalLeading + fm.internalLeading + fm.height);
            // Points become millimetres through 25.4 / 72, then the result is divided by the unit
            // factor: a default text size of 10 with ratio 0.75 and factor 1 gives 10 × 0.75 ×
            // 25.4 / 72 ≈ 2.646. setDimensionTextSize can replace this value before export()
            // writes it.
            this.dimTxtSize = workspace.getDefaultTextSize() * ratio * (double)25.4000000000 / 72 / drawingUnitConversionFactor;
            // The first arrowhead length of the default dimension style, divided by the same
            // factor; setDimensionArrowSize can replace it before export() writes it.
            this.dimArrowSize = (double)workspace.getDefaultDimStyle().firstArrowHead.getLength() / drawingUnitConversionFactor;

            // The owned drawing must be a Drawing, or this cast throws; its layer manager supplies
            // the EntityLayer objects looked up by ID during export.
            this.entityLayerManager = ((Drawing)workspace.getOwnedDrawing()).getEntityLayerManager();

            // linearUnit is 4, 5 or 6 when the distance-units property is 0, 1 or 2, or is missing
            // or unlisted, because getAutoCADEquivalentUnits returns 4 by default; only the values
            // 3, 4 and 5 make this flag false.
            bool isMetric = (linearUnit == 4) || (linearUnit == 5) || (linearUnit == 6);
            // A new database is created and started with newFile before anything is exported;
            // every later getDatabase call works on this one.
            setDatabase(new DWGUTILSLib.DWGDrawingClass());
            getDatabase().newFile(isMetric);
            // The progress reporter is built from the key argument, and the same key is stored for
            // export(), which calls BusyBodyManager only when the key is non-null.
            getDatabase().setProgressReporter(new DWGProgressReporter(key));
            this.key = key;
        }

        /**
        * Exports the given source object with the converter registered for it.
        */
        public static void export(DWGUTILSLib.IDWGPlaceHolder blockHandle, DWGUTILSLib.IDWGPlaceHolder layerHandle, DWGUTILSLib.IDWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, System.Object source)
        {
            if (source == null)
                return;

            // The converter manager picks a converter from the source object itself. The block,
            // layer, override line type, colour index and line type scale are handed on unchanged.
            DwgConverterManager converterManager = DwgConverter.getConverterManger();
            EntityConverter converter = converterManager.getConverterForExport(source);
            converter.exportEntity(blockHandle, layerHandle, overrideLineTypeHandle, overrideColorIndex, lineTypeScale, source);
        }

        /**
        * Exports the DrawingWorkspace object into a .DWG file.
        */
        public virtual void export()
        {
            // When the sheet index property is absent, index 0 is used. Only that one sheet goes
            // into the file.
            System.Object activeSheetProperty = workspace.getProperty("DrawingActiveSheetIndex");

            java.lang.Integer intObj = (java.lang.Integer)activeSheetProperty;

            int sheetIndex = 0;
            if (intObj != null)
            {
                sheetIndex = intObj.intValue();
            }

            // A codepage property that is an Integer is mapped through getDwgCodepage; otherwise
            // codePage stays 0.
            System.Object wsCodePage = workspace.getProperty("codepage");

            int codePage = 0;

            if (wsCodePage is java.lang.Integer)
            {
                codePage = getDwgCodepage(((java.lang.Integer)wsCodePage).intValue());
            }

            // dwUnit is 0 when the distance unit is 203, 204 or 205 and 1 for every other value;
            // it goes to setDatabaseData with the other header values.
            int renvonixUnit = workspace.getDistanceUnit();
            int dwUnit = (renvonixUnit == 203) ||
                (renvonixUnit == 204) ||
                (renvonixUnit == 205) ?
                0
                :
                1;


            // sheetIndex must be a valid position in the sheet sequence. The sheet's entities are
            // exported before setDatabaseData, so dimTxtSize and dimArrowSize hold whatever the
            // setters left when the header is written.
            com.fenvovio.jgl.Sequence sheets = workspace.getOwnedDrawing().getSheets();
            DrawingSheet sheet = (DrawingSheet)sheets.at(sheetIndex);
            exportDrawingSheet(sheet);

            getDatabase().setDatabaseData(this.angleUnit, this.linearUnit, dwUnit, this.dimTxtSize, this.dimArrowSize);
            if (key != null)
            {
                // Busy-body progress brackets only saveFile: start gets the key and a two-element
                // array, and stop follows once saveFile returns. The file name, type and version
                // are the constructor's arguments, passed unchanged.
                int[] items = new int[2];
                items[0] = 10;
                items[1] = 90;

                BusyBodyManager.start(key, items);
            }
            getDatabase().saveFile(fileName, fileType, version);
            if (key != null)
            {
                BusyBodyManager.stop(key);
            }
        }

        /**
        * Exports the DrawingWorksapce graphical items to the DWG file.
        */
        public virtual void exportDrawingSheet(DrawingSheet sheet)
        {
            // This is the sheet-level scale. exportRenvonixViews replaces it per view with that
            // view's unit factor, so the value left afterwards belongs to the last projected view.
            this.linearDimensionValueScaleFactor = 1 / drawingUnitConversionFactor;

            DWGUTILSLib.IDWGPlaceHolder modelSpaceId = getDatabase().getModelSpaceObjHandle();
            com.fenvovio.jgl.Sequence inhabitants = sheet.getInhabitants();
            // Everything on the sheet goes into the model space block. The sheet's block
            // definition is placed at origin (0, 0), scaled by 1 / drawingUnitConversionFactor,
            // with no layer, line type or colour override and a line type scale of 1.0.
            exportRenvonixViews(inhabitants, modelSpaceId, drawingUnitConversionFactor);

            //export border and title block
            BlockDefinition blockDefinition = (BlockDefinition)sheet.getBlockDefinition();
            //this is a block...
            export(modelSpaceId, null, null, -1, 1.0, new DwgBlockDefinitionWrapper(blockDefinition, new com.renvonix.geometry.PointUV(0.0, 0.0), (1 / drawingUnitConversionFactor)));

            //export sheet annotations
            exportAnnotations(modelSpaceId, sheet.getAnnotationHolders());

            //export sheet tables
            exportDrawingTables(modelSpaceId, sheet.getTables());
        }

        /// <summary>
        /// Returns the database line type for a pattern and adds it on the first request for its
        /// ID. Later requests with the same ID return the cached handle, even if that pattern's
        /// segments differ. A pattern whose ID is CONTINUOUS, in any letter case, is never added or
        /// cached, and null is returned for it, so callers pass null on as the line type. Example:
        /// with factor 1, a pattern length of 0.5 becomes 0.5 × 25.4 = 12.7.
        /// </summary>
        public virtual DWGUTILSLib.IDWGPlaceHolder exportLinePattern(LinePattern linePattern)
        {
            System.String linePatternName = linePattern.getID();
            DWGUTILSLib.IDWGPlaceHolder lineType = (DWGUTILSLib.IDWGPlaceHolder)exportedLinePatterns.get(linePatternName);

            if ((lineType == null) && (!com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(linePatternName, "CONTINUOUS")))
            {
                // Segment lengths are turned from inches to millimetres and then divided by the
                // drawing unit factor.
                double scale_factor = INCHES_TO_MM / drawingUnitConversionFactor;
                System.String name = linePattern.getName();
                double len = linePattern.getPatternLength() * scale_factor;
                int cnt = linePattern.getLengthSegments().size();
                double[] lengths = new double[cnt];
                int j = 0;
                // cnt comes from the size of the same segment sequence that this loop walks, so
                // the lengths array is filled exactly, in sequence order.
                for (com.fenvovio.jgl.ForwardIterator linepatternIterator = linePattern.getLengthSegments().start(); !linepatternIterator.atEnd(); )
                {
                    double v = ((LengthSegment)linepatternIterator.nextElement()).getLength() * scale_factor;
                    lengths[j++] = v;
                }

                // The ID, display name, scaled total length, segment count and lengths go to
                // addLineType, and the handle is cached under the ID.
                lineType = getDatabase().addLineType(linePatternName, name, len, cnt, lengths);
                exportedLinePatterns.add(linePatternName, lineType);
            }

            return lineType;
        }

        /// <summary>
        /// Returns the database layer for an EntityLayer, keyed by layer name. The first call for a
        /// name exports the layer's line pattern (null for CONTINUOUS), converts its colour,
        /// truncates its weight to an int and adds the layer. Later calls return the cached handle
        /// even if the layer has changed. entityLayer must not be null.
        /// </summary>
        public virtual DWGUTILSLib.IDWGPlaceHolder exportEntityLayer(EntityLayer entityLayer)
        {
            DWGUTILSLib.IDWGPlaceHolder handle = (DWGUTILSLib.IDWGPlaceHolder)exportedEntityLayers.get(entityLayer.getName());
            if (handle == null)
            {
                DWGUTILSLib.IDWGPlaceHolder linePattern = exportLinePattern(entityLayer.getLinePattern());
                int colorIndex = colorConverter.getAutocadColorIndex(entityLayer.getColor());

                handle = getDatabase().addLayer(entityLayer.getName(), colorIndex, entityLayer.getIsVisible(), entityLayer.getIsDeletable(), com.ms.vjsharp.util.Utilities.doubleToInt(entityLayer.getWeight()), (DWGUTILSLib.DWGPlaceHolder)linePattern);
                exportedEntityLayers.add(entityLayer.getName(), handle);
            }

            return handle;
        }

        /// <summary>
        /// exportRenvonixViews reads this set through DwgConverter.getDwgExporter() to skip hatches
        /// that are already recorded.
        /// </summary>
        public virtual com.fenvovio.jgl.OrderedSet getExportedObjectSet()
        {
            return exportedObjectSet;
        }

        /// <summary>
        /// Holds the value last set by exportDrawingSheet or exportRenvonixViews, so while a view's
        /// dimensions block is exported it is that view's unitFactor.
        /// </summary>
        public virtual double getLinearDimensionValueScaleFactor()
        {
            return linearDimensionValueScaleFactor;
        }

        public virtual EntityLayerManager getEntityLayerManager()
        {
            return entityLayerManager;
        }

        /// <summary>
        /// This is the constructor's value; exportBOMView and exportDrawingTables read it through
        /// DwgConverter.getDwgExporter().
        /// </summary>
        public virtual double getUnitConversionFactor()
        {
            return drawingUnitConversionFactor;
        }

        /*
        * Returns the DwgColorConverter object
        */
        public virtual DwgColorConverter getDwgColorConverter()
        {
            return colorConverter;
        }

        /*
        * Returns the design object unit conversion factor
        */
        public virtual double getDesignUnitFactor()
        {
            // Stays 1.0 until a projected, visible view is exported, then holds the factor for the
            // design model units of the last such view.
            return designUnitConversionFactor;
        }

        /*
        * Gets the LightWeight PolyLine type
        */
        public virtual int getLightWeightPolyLineType()
        {
            // This method and getHatchType return 0 here; both are virtual, so a subclass can
            // return another value.
            return 0;
        }

        /*
        * Gets the Hatch Type
        */
        public virtual int getHatchType()
        {
            return 0;
        }

        /*
        * Returns whether or not this exporter is showing annotations
        */
        public virtual bool isShowingAnnotations()
        {
            return this.showingAnnotations;
        }

        /*
        * Sets the dimesnion text size
        */
        public virtual void setDimensionTextSize(double dimTxtSize)
        {
            // This setter and setDimensionArrowSize only reach the file if called before export()
            // passes the sizes to setDatabaseData.
            this.dimTxtSize = dimTxtSize;
        }

        /*
        * Sets the dimesnion arrowsize
        */
        public virtual void setDimensionArrowSize(double dimArrowSize)
        {
            this.dimArrowSize = dimArrowSize;
        }

        /// <summary>
        /// Sorts every segment of every projected edge of the view into the four given sequences
        /// and appends to them without clearing them. Tangent segments go to the tangent lists only
        /// when their state is 1; a tangent segment with any other state is sorted as an ordinary
        /// one. In either group, visibility 1 goes to the visible list and 2 to the hidden list,
        /// and any other visibility is dropped. Example: a tangent segment with state 0 and
        /// visibility 2 ends up in hiddenSegments.
        /// </summary>
        public virtual void classifyEdgeSegments(com.fenvovio.jgl.Sequence visibleSegments, com.fenvovio.jgl.Sequence hiddenSegments, com.fenvovio.jgl.Sequence tangentVisibleSegments, com.fenvovio.jgl.Sequence tangentHiddenSegments, IDrawingView view)
        {
            for (com.fenvovio.jgl.ForwardIterator drawInfoEdgeIterator = view.getProjectedEdges().start(); !drawInfoEdgeIterator.atEnd(); )
            {
                IProjectedEdge projectedEdge = (IProjectedEdge)drawInfoEdgeIterator.nextElement();
                com.fenvovio.jgl.Sequence lineSegments = projectedEdge.getSegments();
                for (com.fenvovio.jgl.ForwardIterator lineIterator = lineSegments.start(); !lineIterator.atEnd(); )
                {
                    IProjectedSegment projectedSegment = (IProjectedSegment)lineIterator.nextElement();

                    int visibility = projectedSegment.getVisibility();
                    int state = projectedSegment.getState();

                    if (projectedSegment.isTangent() && (state == 1))
                    {
                        if (visibility == 1)
                            tangentVisibleSegments.add(projectedSegment);
                        else
                        {
                            if (visibility == 2)
                                tangentHiddenSegments.add(projectedSegment);
                        }
                    }
                    else if (visibility == 1)
                        visibleSegments.add(projectedSegment);
                    else
                    {
                        if (visibility == 2)
                            hiddenSegments.add(projectedSegment);
                    }
                }
            }
        }

        /// <summary>
        /// Exports each projected, visible DrawingView and each visible BOMView in the sequence;
        /// other inhabitant types are passed over. Each DrawingView gets one transform, built from
        /// its unit factor, scale and origin, and then its edge segments, dimensions block,
        /// annotations, hatches and decorating figures go into blockId. designUnitConversionFactor
        /// and linearDimensionValueScaleFactor are overwritten for each view.
        /// </summary>
        private void exportRenvonixViews(com.fenvovio.jgl.Sequence views, DWGUTILSLib.IDWGPlaceHolder blockId, double drawingUnitConversionFactor)
        {
            for (com.fenvovio.jgl.ForwardIterator viewIterator = views.start(); !viewIterator.atEnd(); )
            {
                System.Object inhabitant = viewIterator.nextElement();

                if (inhabitant is DrawingView)
                {
                    // exporting the geo data for this DrawingView
                    DrawingView drawingView = (DrawingView)inhabitant;

                    if (!(drawingView.getIsProjected()) || !(drawingView.getVisible()))
                        continue;

                    double drawingViewScale = drawingView.getScale();
                    this.designUnitConversionFactor = DelimiterSet.getUnitConversionFactor(drawingView.getDesignModelUnits());

                    // determine conversion factor;
                    double unitFactor = designUnitConversionFactor / getUnitConversionFactor();

                    PointUV projectedWorldOrigin = drawingView.getProjectedWorldOrigin();
                    // The origin is divided by the drawing factor only; the view scale reaches the
                    // geometry through linScale, not the position of the view.
                    PointUV scaledViewProjectedWorldOrigin = new PointUV(projectedWorldOrigin.u / drawingUnitConversionFactor, projectedWorldOrigin.v / drawingUnitConversionFactor);

                    // The design factor over the drawing factor, times the view scale: with a
                    // design factor of 25.4, a drawing factor of 1 and a view scale of 0.5,
                    // linScale is 25.4 × 0.5 = 12.7.
                    double linScale = unitFactor * drawingViewScale;

                    // Both diagonal entries are linScale and the scaled origin is the offset; the
                    // edges, hatches and decorating figures of this view all use this one
                    // transform.
                    TransformUV transformUV = new TransformUV(linScale, 0.0, 0.0, linScale, scaledViewProjectedWorldOrigin.u, scaledViewProjectedWorldOrigin.v);

                    // Fresh lists are made for each view because classifyEdgeSegments appends to
                    // whatever it is given.
                    com.fenvovio.jgl.Sequence visibleSegments = new com.fenvovio.jgl.Array();
                    com.fenvovio.jgl.Sequence hiddenSegments = new com.fenvovio.jgl.Array();
                    com.fenvovio.jgl.Sequence tangentVisibleSegments = new com.fenvovio.jgl.Array();
                    com.fenvovio.jgl.Sequence tangentHiddenSegments = new com.fenvovio.jgl.Array();

                    classifyEdgeSegments(visibleSegments, hiddenSegments, tangentVisibleSegments, tangentHiddenSegments, drawingView);

                    // Visible edges are always exported. Hidden edges need showHiddenLines,
                    // tangent edges need showTangentEdges, and hidden tangent edges need both.
                    exportLineSegments(false, false, drawingView, visibleSegments, blockId, transformUV);
                    if (drawingView.showHiddenLines())
                        exportLineSegments(true, false, drawingView, hiddenSegments, blockId, transformUV);

                    if (drawingView.showTangentEdges())
                    {
                        exportLineSegments(false, true, drawingView, tangentVisibleSegments, blockId, transformUV);
                        if (drawingView.showHiddenLines())
                            exportLineSegments(true, true, drawingView, tangentHiddenSegments, blockId, transformUV);
                    }

                    // This is set before the dimensions block is exported, so anything that reads
                    // getLinearDimensionValueScaleFactor during that export sees this view's
                    // unitFactor.
                    this.linearDimensionValueScaleFactor = unitFactor;

                    // aScale equals linScale; the dimensions block is placed at the scaled origin
                    // with this scale.
                    double aScale = unitFactor * drawingViewScale;
                    com.fenvovio.jgl.Sequence aViewDims = drawingView.getVisibleDimensions();
                    // Sort of trick here.  Create and push model's block definition onto TWC
                    // to be sure that all child elements of dimensions (hole callout / thread explorer, extension line, centerlines)
                    // are placed into the correct part of the model.
                    BlockDefinition aBlock = drawingView.getBlockDefinitionLocal();
                    BlockDefinition aModelblock = new BlockDefinition((BlockWorkspace)aBlock.getWorkspace(), aBlock);
                    aModelblock.setDimensions(aViewDims);

                    export(blockId, null, null, -1, 1.0, new DwgBlockDefinitionWrapper(aModelblock, scaledViewProjectedWorldOrigin, aScale));

                    exportAnnotations(blockId, drawingView.getAnnotationHolders());

                    com.fenvovio.jgl.Sequence hatches = drawingView.getHatches();
                    // Added this to encapulate the export of hatches only within drawing views
                    if (hatches != null)
                    {
                        // The set comes from the exporter that DwgConverter returns. Hatches
                        // without a figure, or already found in that set, are skipped; the new
                        // Hatch is clipped, transformed, exported and then recorded.
                        com.fenvovio.jgl.OrderedSet exportedHatches = DwgConverter.getDwgExporter().getExportedObjectSet();

                        for (com.fenvovio.jgl.ForwardIterator hatchIterate = hatches.start(); hatchIterate.hasMoreElements(); )
                        {
                            Hatch hatch = (Hatch)hatchIterate.nextElement();
                            //fix to exclude duplicate hatches...
                            if (hatch.getFigure() != null && exportedHatches.get(hatch) == null)
                            {
                                Hatch newHatch = new Hatch(hatch);
                                // Clipping runs before the view transform, so the clipper figures
                                // and their offset transforms act on the hatch geometry before it
                                // is scaled and moved.
                                applyViewClippingFigureToHatch(newHatch, drawingView);
                                newHatch.getFigure().applyTransform(transformUV);
                                export(blockId, null, null, -1, 1.0, newHatch);
                                exportedHatches.put(newHatch);
                            }
                        }
                    }
                    com.fenvovio.jgl.Sequence decoratingFigures = drawingView.getDecoratingFigures();
                    if (decoratingFigures != null && !decoratingFigures.isEmpty())
                    {
                        System.Object detailViewLayerIDProperty = workspace.getProperty("Detail View Layer ID");
                        // When the property is missing or not an Integer, layer ID 4 is used. The
                        // layer is exported once, before the loop, and shared by all decorating
                        // figures.
                        int detailViewLayerID = (detailViewLayerIDProperty is java.lang.Integer) ? ((java.lang.Integer)detailViewLayerIDProperty).intValue() : 4;
                        EntityLayer detailViewEntityLayer = entityLayerManager.getEntityLayerById(detailViewLayerID);
                        DWGUTILSLib.IDWGPlaceHolder detailViewEntityLayerDb = exportEntityLayer(detailViewEntityLayer);

                        for (com.fenvovio.jgl.ForwardIterator enclosureIterator = decoratingFigures.start(); enclosureIterator.hasMoreElements(); )
                        {
                            FigureUV figure = (FigureUV)enclosureIterator.nextElement();
                            // Each decorating figure gets the view transform and goes onto the
                            // detail view layer with no line type or colour override.
                            figure.applyTransform(transformUV);
                            export(blockId, detailViewEntityLayerDb, null, -1, 1.0, figure);
                        }
                    }

                }
                else if (inhabitant is BOMView)
                {
                    // Invisible BOM views are skipped; visible ones go to exportBOMView and into
                    // the same block.
                    BOMView bOMView = (BOMView)inhabitant;
                    if (!bOMView.getVisible())
                        continue;

                    exportBOMView(blockId, (BOMView)inhabitant);
                }
            }
        }

        /*
        * Applies the view clippers that are registered with the given DrawingView
        * to the given Hatch object. This will mimic the functionality available
        * within our Image Engine that removes any 'overlap' from the Hatch object
        * that may exist after transforms are applied and the overlapping hatch encloses
        * itself with overlaid drawing views.
        */
        private void applyViewClippingFigureToHatch(Hatch hatch, DrawingView drawingView)
        {
            // Grab all the clippers for this view
            com.fenvovio.jgl.Sequence clippers = drawingView.getBoundaryClipperSet();
            // This wont work with detail views 
            if ((clippers.isEmpty()) || (drawingView is DetailView))
            {
                return;
            }

            // This is the hatch's current figure
            CompositeFigureUV hatchFigure = hatch.getFigure();

            // This is the composite figure that we return with all the tranforms and
            // clipped regions applied
            CompositeFigureUV newComposite = new CompositeFigureUV();

            // For each clipper, each child of the hatch figure is clipped both ways: the clipping
            // figure clipped by the child gives the inner part, and the child clipped by the
            // clipping figure gives the outer part. Every child must be a CompositeFigureUV or the
            // cast throws. Example: 2 clippers and 3 children give newComposite 6 groups.
            for (com.fenvovio.jgl.ForwardIterator cliperIterator = clippers.start(); cliperIterator.hasMoreElements(); )
            {
                ViewClipper viewClipper = (ViewClipper)cliperIterator.nextElement();
                // Retrieve the desired clipping figure
                FigureUV figure = viewClipper.getClippingFigure();
                // Retrieve the transform this figure set belongs to
                TransformUV parentTransform = viewClipper.getOffsetTransform();

                // Clip the hatch figure based on the view clipping figure, the hatch figure is
                // comprised of clippable figures, so we operate on each, and replace it with modified
                // figures separated into inner/outer composite figures
                // (Any outer clipped figures are merged together, and any inner clipped are merged as well)
                for (com.fenvovio.jgl.ForwardIterator fIt = hatchFigure.getFigures().start(); fIt.hasMoreElements(); )
                {
                    CompositeFigureUV compositeFigure = (CompositeFigureUV)fIt.nextElement();
                    FigureUV innerClippedFigure = figure.clipFigure(compositeFigure);
                    FigureUV outerClippedFigure = compositeFigure.clipFigure(figure);

                    CompositeFigureUV newFigure = new CompositeFigureUV();
                    if (innerClippedFigure.getVertexCount() != 0)
                    {
                        newFigure.addFigure(innerClippedFigure);
                    }
                    if (outerClippedFigure.getVertexCount() != 0)
                    {
                        newFigure.addFigure(outerClippedFigure);
                    }
                    // Parts with zero vertices have already been left out, so a group can be
                    // empty; the clipper's offset transform moves the group only after clipping.
                    newFigure.applyTransform(parentTransform);
                    newComposite.addFigure(newFigure);
                }
            }

            // Reset the hatch figure
            hatch.setFigure(newComposite);
        }

        /// <summary>
        /// Exports nothing when the view has no BOM table. Otherwise the border and every text are
        /// placed with scaleFactor = view scale / drawing factor and the view's scaled origin. Only
        /// the figure from copy() is passed to applyTransform, not the one getBorderFigure returns.
        /// </summary>
        private void exportBOMView(DWGUTILSLib.IDWGPlaceHolder blockId, BOMView view)
        {
            if (view.getBOMTable() != null)
            {
                PointUV projectedWorldOrigin = view.getProjectedWorldOrigin();
                PointUV scaledViewProjectedWorldOrigin = new PointUV(projectedWorldOrigin.u / drawingUnitConversionFactor, projectedWorldOrigin.v / drawingUnitConversionFactor);

                double drawingViewScale = view.getScale();
                double scaleFactor = (double)drawingViewScale / drawingUnitConversionFactor;

                TransformUV transformUV = new TransformUV(scaleFactor, 0.0, 0.0, scaleFactor, scaledViewProjectedWorldOrigin.u, scaledViewProjectedWorldOrigin.v);

                // first, draw the border
                FigureUV borderFigure = view.getBorderFigure().copy();
                borderFigure.applyTransform(transformUV);
                export(blockId, null, null, -1, 1.0, borderFigure);

                // second, draw the text
                com.fenvovio.jgl.Sequence texts = view.getTexts(new com.ms.wfc.app.Time(0L));
                // Each text becomes rich text from its string, format and font, then an MText
                // string, and it is added straight to the database rather than through a
                // converter.
                for (com.fenvovio.jgl.ForwardIterator textsIterator = texts.start(); textsIterator.hasMoreElements(); )
                {
                    Text text = (Text)textsIterator.nextElement();
                    System.String richText = RichTextHelper.makeRichText(text.getString(), text.getBundle().getFormat(), text.getBundle().getFont());
                    DwgRichText dwgRichText = new DwgRichText(richText);
                    System.String mTextString = dwgRichText.getAsMtextString(true);

                    FontDescription fontDescription = new FontDescription(text.getBundle().getFont());
                    fontDescription.setSizeInPoints(144);
                    com.ms.wfc.ui.FontMetrics fm = fontDescription.getRealizedMetrics();
                    double ratio = fm.ascent / (double)(fm.externalLeading + fm.internalLeading + fm.height);
                    // The constructor's size formula with the view scale added: 10 points, ratio
                    // 0.8, factor 1 and scale 2 give 10 × 0.8 × 25.4 / 72 × 2 ≈ 5.644. The factor
                    // is read from the exporter that DwgConverter returns.
                    double fontSize = text.getBundle().getFont().getSizeInPoints() * ratio * (double)25.4000000000 / 72 / DwgConverter.getDwgExporter().getUnitConversionFactor() * drawingViewScale;

                    int lineSpaceStyle = 1;
                    double xCoord = text.getAnchorPoint().u * scaleFactor + scaledViewProjectedWorldOrigin.u;
                    // The anchor goes through the same scale and origin as the border, and y is
                    // then lowered by one font size.
                    double yCoord = text.getAnchorPoint().v * scaleFactor + scaledViewProjectedWorldOrigin.v - fontSize;

                    // The attachment point depends only on the bundle's vertical format; 0 is
                    // passed as the horizontal value.
                    int attachmentPoint = DwgMText.getAttachPoint(text.getBundle().getVerticalFormat(), 0);

                    getDatabase().addMTextEntityToBlock((DWGUTILSLib.DWGPlaceHolder)blockId, null, null, -1, 1.0, xCoord, yCoord, mTextString, fontSize, 0,
                        attachmentPoint, lineSpaceStyle, 1.0, 0.0);
                }
            }
        }
        /// <summary>
        /// An annotation without header properties goes on the default layer. Without an override
        /// the layer's line scale is used, and the colour stays -1 (no override).
        /// </summary>
        private void exportAnnotations(DWGUTILSLib.IDWGPlaceHolder blockId, com.fenvovio.jgl.Sequence annotationHolders)
        {

            // Each annotation's layer is exported or taken from the cache before its overrides are
            // worked out. With an overridable header, the colour index and scale always come from
            // it, and the line type only when it has a pattern. When the header has no overridable
            // part, the scale comes from the layer with the same ID, looked up through the manager
            // of the exporter that DwgConverter returns.
            for (com.fenvovio.jgl.ForwardIterator annotationHolderIterator = annotationHolders.start(); !annotationHolderIterator.atEnd(); )
            {
                Annotation annotation = ((AnnotationHolder)annotationHolderIterator.nextElement()).getAnnotation();
                EntityHeaderProperties entityHeaderProperties = annotation.getHeaderProperties();
                EntityLayer entityLayer = getEntityLayerManager().getEntityLayerById(entityHeaderProperties != null ? entityHeaderProperties.getLayerID() : EntityLayerManager.DEFAULT_LAYER_ID);
                DWGUTILSLib.IDWGPlaceHolder entityLayerDbHandle = exportEntityLayer(entityLayer);
                DWGUTILSLib.IDWGPlaceHolder overrideLinePatternDbHandle = null;
                int overrideColorIndex = -1;
                double overrideLinePatternScale = 1.0; // defaults to 1d

                if (entityHeaderProperties != null)
                {
                    EntityHeaderOverridable entityHeaderProperties2 = entityHeaderProperties.getHeaderOverridable();
                    if (entityHeaderProperties2 != null)
                    {
                        LinePattern overrideLinePattern = entityHeaderProperties2.getLinePattern();
                        if (overrideLinePattern != null)
                        {
                            overrideLinePatternDbHandle = exportLinePattern(overrideLinePattern);
                        }
                        overrideColorIndex = colorConverter.getAutocadColorIndex(entityHeaderProperties2.getColor());
                        overrideLinePatternScale = entityHeaderProperties2.getlinePatternScale();
                    }
                    else
                    { // use the entity layer line scale
                        EntityLayerManager dwgLayerManager = DwgConverter.getDwgExporter().getEntityLayerManager();
                        EntityLayer entityLayer2 = dwgLayerManager.getEntityLayerById(entityHeaderProperties.getLayerID());
                        overrideLinePatternScale = entityLayer2.getLineScale();
                    }
                }
                export(blockId, entityLayerDbHandle, overrideLinePatternDbHandle, overrideColorIndex, overrideLinePatternScale, annotation);
            }
        }

        private void exportDrawingTables(DWGUTILSLib.IDWGPlaceHolder blockId, com.fenvovio.jgl.Sequence drgTables)
        {
            // tableIconScale is the drawing factor and linearInversScaleFactor is its inverse.
            // Border geometry is multiplied by the inverse, while text positions are divided by
            // the factor, which gives the same scaling.
            double tableIconScale = DwgConverter.getDwgExporter().getUnitConversionFactor();
            double linearInversScaleFactor = 1 / drawingUnitConversionFactor;

            for (com.fenvovio.jgl.ForwardIterator tableIterator = drgTables.start(); !tableIterator.atEnd(); )
            {
                DrawingTable dt = (DrawingTable)tableIterator.nextElement();

                PointUV p = dt.getPosition();
                // The table position is divided by the drawing factor and becomes the offset of
                // the border transform.
                PointUV scaledViewProjectedPosition = new PointUV(p.u / drawingUnitConversionFactor, p.v / drawingUnitConversionFactor);

                TransformUV transformUV = new TransformUV(linearInversScaleFactor, 0.0, 0.0, linearInversScaleFactor, scaledViewProjectedPosition.u, scaledViewProjectedPosition.v);

                // first, draw the cell lines but not centerline
                FigureUV borderFigure = dt.getFigure().copy();
                borderFigure.applyTransform(transformUV);
                export(blockId, null, null, -1, 1.0, borderFigure);

                // second, draw the text strings
                com.fenvovio.jgl.Sequence cells = dt.getTableCells();

                for (com.fenvovio.jgl.ForwardIterator cellIterator = cells.start(); !cellIterator.atEnd(); )
                {
                    TableCell tableCell = (TableCell)cellIterator.nextElement();
                    // Only data cells with some text left after stripping RTF and trimming
                    // whitespace produce MText; all other cells are skipped.
                    if (!tableCell.isDataCell())
                        continue;
                    System.String cellStr = tableCell.getContent().getText();
                    if (RichTextHelper.getTextFromRTF(cellStr).Trim().Length == 0)
                    {
                        continue;
                    }
                    DwgRichText dwgRichText = new DwgRichText(cellStr);
                    System.String mTextString = dwgRichText.getAsMtextString(true);

                    int horizontalAlignment = RichTextHelper.getHorizontalAlignment(cellStr);
                    int verticalAlignment = tableCell.getContent().getVerticalAlignment();

                    // The first RTF font properties are read as a six-item sequence in this order:
                    // name, size, bold, italic, underline and strikeout. The casts require a
                    // String, a Float and four Booleans.
                    com.fenvovio.jgl.Sequence cellFontList = RichTextHelper.getFirstRTFFontProperties(cellStr);
                    System.String fontName = (System.String)cellFontList.at(0);
                    float fontSize = ((java.lang.Float)cellFontList.at(1)).floatValue();
                    bool bold = ((java.lang.Boolean)cellFontList.at(2)).booleanValue();
                    bool italic = ((java.lang.Boolean)cellFontList.at(3)).booleanValue();
                    bool underline = ((java.lang.Boolean)cellFontList.at(4)).booleanValue();
                    bool strikeout = ((java.lang.Boolean)cellFontList.at(5)).booleanValue();

                    // Bold gives weight 700 and regular gives 400.
                    Font cellFont = new Font(fontName, fontSize, 8, bold ? 700 : 400, italic, underline, strikeout);

                    FontDescription fontDescription = new FontDescription(cellFont);
                    fontDescription.setSizeInPoints(144);
                    com.ms.wfc.ui.FontMetrics fm = fontDescription.getRealizedMetrics();
                    double ratio = fm.ascent / (double)(fm.externalLeading + fm.internalLeading + fm.height);
                    // The size gets the ascent ratio, the point-to-millimetre step and division by
                    // the drawing factor: 12 points, ratio 0.8 and factor 1 give 12 × 0.8 × 25.4 /
                    // 72 ≈ 3.387.
                    fontSize *= (float)(ratio * (double)25.4000000000 / 72 / tableIconScale);

                    TextBundle textBundle = new TextBundle(new FontDescription(cellFont), 16);
                    textBundle.setHorizontalAlignment(horizontalAlignment);

                    // Create "temporary" Text object to get some description of the extents
                    Text cellText = new Text(PointUV.ORIGIN_UV, textBundle, cellStr);
                    // The temporary Text is never exported. Its extents, scaled from points by
                    // 25.4 / 72, give the text height that vertical alignment uses.
                    ExtentUV textExtent = cellText.getExtents(true).scale((double)25.4000000000 / 72);
                    ExtentUV cellExtent = tableCell.getExtents(dt, true);

                    double cPadding = tableCell.getCellPadding();
                    // The cell extent is shrunk by the padding, and the padding is also the
                    // starting offset on both axes.
                    cellExtent = cellExtent.expand(-cPadding);

                    // Both alignment modes are relative to cell bounds
                    double xOffset = cPadding;
                    double wCell = cellExtent.getWidth();
                    double hCell = cellExtent.getHeight();
                    // Horizontal alignment 2 moves the anchor to the middle of the padded width
                    // and 1 moves it to the right edge; any other value leaves it at the padding.
                    // With padding 1 and width 18, alignment 2 gives xOffset 10.
                    if (horizontalAlignment == 2) // HCenter
                        xOffset += (wCell / 2d);
                    if (horizontalAlignment == 1) // "HRight"
                        xOffset += (wCell);

                    double yOffset = cPadding;
                    double hText = textExtent.getHeight();
                    // Vertical alignment 32 centres the text height in the cell and 64 pushes it
                    // to the bottom. With padding 1, cell height 8 and text height 4, yOffset is 3
                    // for 32 and 5 for 64, and it is then subtracted in v.
                    if (verticalAlignment == 32) // VCenter
                        yOffset += (hCell - hText) / 2d;
                    if (verticalAlignment == 64) // VBottom
                        yOffset += (hCell - hText);

                    VectorUV cellOffsetVector = DrawingTableHelper.getOffset(dt, tableCell, 0);
                    // The cell's offset from the table position, taken from DrawingTableHelper,
                    // plus (xOffset, -yOffset) gives the anchor, which is divided by
                    // tableIconScale when the MText is added.
                    VectorUV cellVector = cellOffsetVector.add(new VectorUV(xOffset, -yOffset));

                    PointUV cellPoint = dt.getPosition().offset(cellVector);

                    // Vertical format 16 matches the value given to TextBundle, so the attachment
                    // point varies only with the horizontal alignment.
                    int attachPoint = DwgMText.getAttachPoint(16, horizontalAlignment);

                    getDatabase().addMTextEntityToBlock((DWGUTILSLib.DWGPlaceHolder)blockId, null, null, -1, 1.0,
                        cellPoint.u / tableIconScale, cellPoint.v / tableIconScale, mTextString, fontSize, 0,
                        attachPoint, 1, 1.0, 0.0);
                }
            }
        }

        /// <summary>
        /// Walks nested composite figures depth first and exports each non-composite leaf with the
        /// given layer and overrides, so no composite reaches export from this path. The layer
        /// lookup runs for every leaf but returns the cached handle after the first. An empty
        /// composite exports nothing.
        /// </summary>
        private void exportHiddenCompositeFigure(CompositeFigureUV edgeFigure, DWGUTILSLib.IDWGPlaceHolder blockId, EntityLayer entityLayer, DWGUTILSLib.IDWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale)
        {
            for (com.fenvovio.jgl.ForwardIterator d = edgeFigure.getFigures().start(); !d.atEnd(); )
            {
                FigureUV figure = (FigureUV)d.nextElement();
                if (figure is CompositeFigureUV)
                {
                    exportHiddenCompositeFigure((CompositeFigureUV)figure, blockId, entityLayer, overrideLineTypeHandle, overrideColorIndex, lineTypeScale);
                }
                else
                {
                    DWGUTILSLib.IDWGPlaceHolder d2 = exportEntityLayer(entityLayer);
                    export(blockId, d2, overrideLineTypeHandle, overrideColorIndex, lineTypeScale, figure);
                }
            }
        }

        /// <summary>
        /// Exports one class of edge segments for a view. Clippers are collected once per call as
        /// alternating clipping figure and offset transform entries, and every segment of the call
        /// reuses that set. Each segment takes its layer and overrides from its header properties.
        /// It is then clipped by that set, clipped again by the view's clipping figure when there
        /// is one, transformed into output coordinates and exported.
        /// </summary>
        private void exportLineSegments(bool isHidden, bool isTangent, DrawingView view, com.fenvovio.jgl.Sequence lineSegments, DWGUTILSLib.IDWGPlaceHolder blockId, TransformUV transformUV)
        {
            com.fenvovio.jgl.Sequence clippersTransformsSet = new com.fenvovio.jgl.Array();
            // Add all the 'clippers' to the sequence
            for (com.fenvovio.jgl.ForwardIterator clipperIter = view.getTransformedClipperSet().start(); clipperIter.hasMoreElements(); )
            {
                ViewClipper clipper = (ViewClipper)clipperIter.nextElement();
                clippersTransformsSet.add(clipper.getClippingFigure());
                clippersTransformsSet.add(clipper.getOffsetTransform());
            }

            for (com.fenvovio.jgl.ForwardIterator viewEdgeDescriptorSegmentIterator = lineSegments.start(); !viewEdgeDescriptorSegmentIterator.atEnd(); )
            {
                IProjectedSegment viewEdgeDescriptorSegment = (IProjectedSegment)viewEdgeDescriptorSegmentIterator.nextElement();

                EntityHeaderProperties entityHeaderProperties = view.getEdgeSegmentHeaderProperties(viewEdgeDescriptorSegment);
                // Without header properties the layer stays null, and a default layer is picked
                // below after clipping.
                EntityLayer entityLayer = (entityHeaderProperties != null) ? entityLayerManager.getEntityLayerById(entityHeaderProperties.getLayerID()) : null;

                DWGUTILSLib.IDWGPlaceHolder overrideLineTypeHandle = null;
                int overrideColorIndex = -1;
                double overrideLinePatternScale = 1.0; // defaults to 1d

                if (entityHeaderProperties != null)
                {
                    EntityHeaderOverridable entityHeaderProperties2 = entityHeaderProperties.getHeaderOverridable();
                    if (entityHeaderProperties2 != null)
                    {
                        LinePattern overrideLinePattern = entityHeaderProperties2.getLinePattern();
                        if (overrideLinePattern != null)
                        {
                            overrideLineTypeHandle = exportLinePattern(overrideLinePattern);
                        }
                        overrideColorIndex = colorConverter.getAutocadColorIndex(entityHeaderProperties2.getColor());
                        overrideLinePatternScale = entityHeaderProperties2.getlinePatternScale();
                    }
                    else
                    {
                        // use the entity layer line scale

                        EntityLayerManager dwgLayerManager = DwgConverter.getDwgExporter().getEntityLayerManager();
                        EntityLayer entityLayer2 = dwgLayerManager.getEntityLayerById(entityHeaderProperties.getLayerID());
                        overrideLinePatternScale = entityLayer2.getLineScale();
                    }
                }

                // Clipping works on the figure before the transform; the transform is applied only
                // to the final clipped result.
                FigureUV edgeFigure = viewEdgeDescriptorSegment.getFigure();

                // Apply clippers (if there are any)!
                if (!clippersTransformsSet.isEmpty())
                {
                    edgeFigure = edgeFigure.clipByFigureAndTransformSet(clippersTransformsSet);
                }

                /*
                * Having some trouble with DrawingViews that appear to return null
                * for their clipper gets.  Don't know why, so I placed the control
                * here for safety sake for now
                */
                FigureUV clippingFigure = view.getClippingFigure();
                // When the view has no clipping figure, the edge figure is used as it is.
                FigureUV clippedEdgeFigure = (clippingFigure != null) ? clippingFigure.clipFigure(edgeFigure) : edgeFigure;
                clippedEdgeFigure.applyTransform(transformUV);

                // Hidden segments fall back to layer ID 3, and composite results are split into
                // leaves by exportHiddenCompositeFigure. Visible segments fall back to -3 when
                // tangent and -2 otherwise, and they are exported as one figure.
                if (isHidden)
                {
                    // Add a layer by default if an EntityLayer was not found
                    if (entityLayer == null)
                    {
                        entityLayer = entityLayerManager.getEntityLayerById(3);
                    }
                    DWGUTILSLib.IDWGPlaceHolder entityLayerDbHandle = exportEntityLayer(entityLayer);

                    if (clippedEdgeFigure is CompositeFigureUV)
                    {
                        exportHiddenCompositeFigure((CompositeFigureUV)clippedEdgeFigure, blockId, entityLayer, overrideLineTypeHandle, overrideColorIndex, overrideLinePatternScale);
                    }
                    else
                    {
                        export(blockId, entityLayerDbHandle, overrideLineTypeHandle, overrideColorIndex, overrideLinePatternScale, clippedEdgeFigure);
                    }
                }
                else
                {
                    // Add a layer by default if an EntityLayer was not found
                    if (entityLayer == null)
                    {
                        if (isTangent)
                        {
                            entityLayer = entityLayerManager.getEntityLayerById(-3);
                        }
                        else
                        {
                            entityLayer = entityLayerManager.getEntityLayerById(-2);
                        }
                    }
                    DWGUTILSLib.IDWGPlaceHolder entityLayerDbHandle = exportEntityLayer(entityLayer);
                    export(blockId, entityLayerDbHandle, overrideLineTypeHandle, overrideColorIndex, overrideLinePatternScale, clippedEdgeFigure);
                }
            }
        }

        /*
        * Get the AutoCAD Equivalent units
        */
        private int getAutoCADEquivalentUnits(int renvonixUnits)
        {
            // Maps the workspace distance-unit value to the value stored in linearUnit: 0 gives 4,
            // 1 gives 5, 2 gives 6, 3 gives 1, and 4 and 5 give 2. Any other value, such as 7 or
            // -1, gives 4.
            switch (renvonixUnits)
            {
                case 4:
                case 5:
                    return 2;
                case 0:
                    return 4;
                case 1:
                    return 5;
                case 2:
                    return 6;
                case 3:
                    return 1;
            }
            return 4; // default unit
        }

        private int getDwgCodepage(int codepage)
        {
            // A fixed table from the workspace codepage value to a DWG codepage index. Values that
            // are not listed, including 0, give 0; for example 1252 gives 30 and 936 gives 39.
            switch (codepage)
            {
                case 28592:
                    return 3;
                case 437:
                    return 11;
                case 850:
                    return 12;
                case 852:
                    return 13;
                case 855:
                    return 14;
                case 857:
                    return 15;
                case 860:
                    return 16;
                case 861:
                    return 17;
                case 863:
                    return 18;
                case 864:
                    return 19;
                case 865:
                    return 20;
                case 869:
                    return 21;
                case 932:
                    return 22;
                case 10000:
                    return 23;
                case 950:
                    return 24;
                case 949:
                    return 25;
                case 1361:
                    return 26;
                case 866:
                    return 27;
                case 1250:
                    return 28;
                case 1251:
                    return 29;
                case 1252:
                    return 30;
                case 1253:
                    return 32;
                case 1254:
                    return 33;
                case 1255:
                    return 34;
                case 1256:
                    return 35;
                case 1257:
                    return 36;
                case 874:
                    return 37;
                case 936:
                    return 39;
                case 1200:
                    return 43;
                case 1258:
                    return 44;
                default:
                    return 0;
            }
        }
    }
}
