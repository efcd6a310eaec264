/*
 * Builds the scene graph for a drawing table from its DrawingTableAdapter. Two child frames are
 * created once: one collects the frames of the table's boundary adapters, and the other holds one
 * image frame per visible cell. updatePosition translates both frames to the table's position.
 * updateSource rebuilds both from scratch on every call: it releases meshes and clears children,
 * then reuses or creates boundary frames through the canvas. It then rasterizes each shown cell's
 * rich text into an image mesh, clipped to the cell and offset by the cell's alignment.
 */
using System;
using com.renvonix.drawing.client;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using GeometryCanvas = com.renvonix.ui.directX.GeometryCanvas;
using Image = com.ms.wfc.ui.Image;
namespace com.renvonix.drawing.ui {
	
	public class DrawingTableFrameAdapter:FrameAdapter {
		private DrawingTableAdapter drawingTableAdapter;
		private FrameAdapter tableBoundarySetFrame;
		private FrameAdapter tableDataSetFrame;
		
		[JavaFlags(0x0)] 
		public DrawingTableFrameAdapter(GeometryCanvas canvas, DrawingTableAdapter drawingTableAdapter) : this(canvas, drawingTableAdapter, null) {
		}
		
		public DrawingTableFrameAdapter(GeometryCanvas canvas, DrawingTableAdapter drawingTableAdapter, FrameAdapter parent): base(canvas, drawingTableAdapter, parent)
		{
			// store the drawingTableAdapter
			this.drawingTableAdapter = drawingTableAdapter;
			// create the frame for table boundaries
			tableBoundarySetFrame = newChild();
			tableDataSetFrame = newChild();
			// Only the data frame and its cell image frames are marked as requiring remedial
			// rendering; the boundary frame is not.
			tableDataSetFrame.setRequireRemedial(true);
		}
		
		public virtual void updatePosition() {
			IDrawingTable table = drawingTableAdapter.getDrawingTable();
			// Both frames get the same translation, so boundaries and cell images move together.
			TransformXYZ tableBoundarySetTransform = TransformXYZ.newTranslation(table.getPosition().asXYZ());
			tableBoundarySetFrame.setTransform(tableBoundarySetTransform);
			tableDataSetFrame.setTransform(tableBoundarySetTransform);
		}
		
		public override void updateSource() {
			// The no-argument form always includes cell data.
			updateSource(true);
		}
		
		public override void updateSource(bool showTableData) {
			IDrawingTable table = drawingTableAdapter.getDrawingTable();
			// release all meshes
			tableBoundarySetFrame.releaseAllMeshes();
			// Every rebuild starts from empty frames, so calling updateSource repeatedly does not
			// duplicate children.
			tableDataSetFrame.releaseAllMeshes();
			// clear the table boundary frame child set
			tableBoundarySetFrame.clearRecursive();
			tableDataSetFrame.clearRecursive();
			// create line frames for each boundary
			for (ForwardIterator iterator = drawingTableAdapter.getTableBoundaryAdapters().start(); !iterator.atEnd(); ) {
				TableBoundaryAdapter tableBoundaryAdapter = (TableBoundaryAdapter)iterator.nextElement();
				// get a mesh adapter for the boundary
				FrameAdapter tableBoundaryFrameAdapter = getCanvas().findFrameForObject(tableBoundaryAdapter);
				// A boundary already known to the canvas keeps its existing frame; otherwise a new
				// frame is created for it.
				if (tableBoundaryFrameAdapter == null) {
					tableBoundaryFrameAdapter = getCanvas().newFrameForObject(tableBoundaryAdapter);
				}
				// add this child frame to the table boundary frame
				tableBoundarySetFrame.addChild(tableBoundaryFrameAdapter);
			}
			// only proceed to cell data creation when showTableData is TRUE
			if (!showTableData) {
			}
			else {
				// create cell data for each table cell adapter
				for (ForwardIterator iterator = drawingTableAdapter.getTableCellAdapters().start(); !iterator.atEnd(); ) {
					TableCellAdapter tableCellAdapter = (TableCellAdapter)iterator.nextElement();
					ITableCell tableCell = tableCellAdapter.getTableCell();
					ITableCellContent content = tableCell.getContent();
					String contentText = content.getText();
					// While the table is being edited, every cell with text is drawn; otherwise
					// only data cells are.
					bool testCondition = drawingTableAdapter.isEditing() ? true : tableCell.isDataCell();
					// Cells whose RTF holds only whitespace text produce no frame.
					if (!(testCondition) || RichTextHelper.getTextFromRTF(contentText).Trim().Length == 0) {
					}
					else {
						Text rtpText = content.getCachedText();
						TextBundle bundle = rtpText.getBundle();
						int horizontalAlignment = bundle.getHorizontalAlignment(); // 0 -- left, 1 -- right, 2 -- center
						int verticalAlignment = content.getVerticalAlignment();
						// scale the text extents from points to millimeters
						ExtentUV imageExtents = rtpText.getExtents(true).scale(MILLIMETER_PER_POINTS);
						// Data cells are measured by their highlight extents, other cells by their
						// plain extents.
						ExtentUV tableExtents = tableCell.isDataCell() ? tableCellAdapter.getHighlightExtents() : tableCellAdapter.getExtents();
						double tableCellPadding = tableCell.getCellPadding();
						// apply cell padding
						tableExtents = tableExtents.expand(-tableCellPadding);
						double tableExtentsWidth = tableExtents.getWidth();
						double tableExtentsHeight = tableExtents.getHeight();
						double tableImageExtentsWidth = imageExtents.getWidth();
						double tableImageExtentsHeight = imageExtents.getHeight();
						// check whether the text exceeds the cell
						bool isWidthSmaller = tableExtentsWidth < tableImageExtentsWidth;
						bool isHeightSmaller = tableExtentsHeight < tableImageExtentsHeight;
						// Text wider than the cell is cut to the cell's width, keeping the side it
						// aligns to. For a 50 mm text in a 30 mm cell, left alignment keeps the
						// first 30 mm, right keeps the last 30 mm, and center trims 10 mm from
						// each side.
						if (isWidthSmaller) {
							// fix too wide texts
							if (horizontalAlignment == 0) { // left -- Text.JUSTIFY_LEFT
								// The new upper corner keeps the text height, so only the width
								// changes.
								PointUV newUpper = imageExtents.lower.offset(tableExtentsWidth, tableImageExtentsHeight);
								imageExtents = new ExtentUV(imageExtents.lower, newUpper);
							}
							else if (horizontalAlignment == 2) { // center -- Text.JUSTIFY_CENTER
								// move imageExtents half the difference of the tableExtentsWidth from its current center
								double widthDisplacement = java.lang.Math.abs(tableExtentsWidth - tableImageExtentsWidth);
								PointUV newLower = imageExtents.lower.offset(widthDisplacement / 2, 0);
								PointUV newUpper = imageExtents.upper.offset(-widthDisplacement / 2, 0);
								// replace the imageExtents variable
								imageExtents = new ExtentUV(newLower, newUpper);
							}
							else if (horizontalAlignment == 1) { // right -- Text.JUSTIFY_RIGHT
								// Offsetting the upper corner by the full text height brings the
								// lower V back to its original value, so only the width changes.
								PointUV newLower = imageExtents.upper.offset(-tableExtentsWidth, -tableImageExtentsHeight);
								// replace the imageExtents variable
								imageExtents = new ExtentUV(newLower, imageExtents.upper);
							}
						}
						if (isHeightSmaller) {
							// Text taller than the cell keeps its upper edge and is cut to the
							// cell height, using the width already clipped above.
							PointUV newLower = imageExtents.upper.offset(-imageExtents.getWidth(), -tableExtentsHeight);
							// replace the imageExtents variable
							imageExtents = new ExtentUV(newLower, imageExtents.upper);
						}
						// The rasterizer may return null, and its bitmap may hold no image; in
						// either case the cell gets no frame.
						PositionedBitmap image = AnnotationRasterizer.getPositionedImage(rtpText, imageExtents, GeometryCanvas.IMAGE_MAGNIFICATION_FACTOR, true);
						if (image != null) {
							Image tableCellImage = image.getImage();
							// create a mesh adapter for the image
							if (tableCellImage != null) {
								ImageMeshAdapter imageMeshAdapter = new ImageMeshAdapter(getCanvas(), getSource(), tableCellImage, imageExtents, true, (float)GeometryCanvas.IMAGE_MAGNIFICATION_FACTOR, true);
								FrameAdapter imageCellFrameAdapter = tableDataSetFrame.newChild();
								imageCellFrameAdapter.setRequireRemedial(true);
								imageCellFrameAdapter.addVisualMesh(imageMeshAdapter);
								// set the translation transform
								double imageXOffset = tableCellPadding;
								if (horizontalAlignment == 2) { // center
									imageXOffset += tableExtentsWidth / 2;
								}
								else if (horizontalAlignment == 1) { // right
									imageXOffset += tableExtentsWidth;
								}
								// The image sits at the top by default, or is centred (32) or
								// bottom-aligned (64) in the remaining height. A 20 mm cell with
								// an 8 mm image centred gives the padding plus 6 mm.
								double imageYOffset = tableCellPadding;
								double imageHeight = imageExtents.getHeight();
								if (verticalAlignment == 32) { // center
									imageYOffset += (tableExtentsHeight - imageHeight) / 2;
								}
								else if (verticalAlignment == 64) { // bottom
									imageYOffset += tableExtentsHeight - imageHeight;
								}
								VectorUV offset = DrawingTableHelper.getOffset(drawingTableAdapter.getDrawingTable(), tableCell, 0);
								// The Y offset is subtracted, so a larger offset moves the image
								// toward smaller V.
								VectorUV totalOffset = offset.add(new VectorUV(imageXOffset, -imageYOffset));
								// The cell's offset from DrawingTableHelper plus the alignment
								// offset are added to the table position, and the result becomes
								// the frame's translation.
								PointUV transformedPosition = drawingTableAdapter.getDrawingTable().getPosition().offset(totalOffset);
								imageCellFrameAdapter.setTransform(TransformXYZ.newTranslation(transformedPosition.asXYZ()));
							}
						}
					}
				}
			}
		}
		
		private const  double MILLIMETER_PER_POINTS = 0.35277777777777775;
	}
}
