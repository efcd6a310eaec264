/*
 * Row boundary of a table. generateMeshData walks right along the row from the table cell and
 * emits one horizontal segment per cell. It skips cells whose top border is merged, unless this is
 * the last boundary. Alignment is along v, so getMovementVector keeps only vertical movement.
 */
using System;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;

namespace com.renvonix.drawing.client
{
	[ JavaInterfaces("1;com/renvonix/utils/IDataMeshProducer;") ]
	public abstract class TableRowBoundaryAdapter : TableBoundaryAdapter, IDataMeshProducer
	{
		public TableRowBoundaryAdapter(ITableCell tableCell, DrawingTableAdapter drgTableAdapter, bool lastBoundary) : base(tableCell, drgTableAdapter, lastBoundary)
		{
		}

		public override ITableCell getAdjacentTableCell()
		{
			// The last boundary pairs with the table cell itself; any other boundary pairs with
			// the cell above.
			ITableCell result = !this.isLastBoundary() ? this.getTableCell().getTopCell() : this.getTableCell();
			
			return result;
		}

		public override VectorUV getAlignmentVector()
		{
			VectorUV result = VectorUV.UNIT_NORMAL_V;
			
			return result;
		}

		public override bool isFirstBoundary()
		{
			// The first boundary is the one directly below a column label cell.
			bool result = this.getTableCell().getTopCell().isColumnLabelCell();
			
			return result;
		}

		[ JavaFlags(4) ]
		public override void generateMeshData()
		{
			Sequence segments = new com.fenvovio.jgl.Array();
			ITableCell cell;
			for (cell = this.getTableCell(); cell != null; cell = cell.getRightCell())
			{
				int mergedBorders = cell.getMergedBorders();
				// Bit 4 is the merged-border bit that getMergedParentCell follows upward. Cells
				// with it set get no segment unless this is the last boundary.
				if (this.isLastBoundary() || (mergedBorders & 4) == 0)
				{
					int nPosition = !this.isLastBoundary() ? 0 : 1;
					Sequence resizeTableSequence = this.getResizeTableCellData();
					VectorUV referenceOffset = DrawingTableHelper.getOffset(this.getDrawingTable(), cell, nPosition, resizeTableSequence);
					PointUV computePoint = this.getDrawingTable().getPosition().offset(referenceOffset);
					double width = DrawingTableHelper.getWidth(cell, resizeTableSequence);
					// Each segment runs right from the cell's offset point by the cell width,
					// which is taken from the resize data.
					PointUV endPoint = computePoint.offset(width, 0);
					segments.add(new Pair(computePoint, endPoint));
				}
			}
			// Every segment adds two vertices. Example: 4 segments give 8 vertices and 24 floats.
			int vertexCount = 2 * segments.size();
			float[] boundaryVertexData = new float[vertexCount * 3];
			int arrayPointer = 0;
			ForwardIterator pairItr = segments.start();
			while (!pairItr.atEnd())
			{
				Pair currentPair = (Pair) pairItr.nextElement();
				PointUV start = (PointUV) currentPair.first;
				PointUV end = (PointUV) currentPair.second;
				boundaryVertexData[arrayPointer++] = (float) start.u;
				boundaryVertexData[arrayPointer++] = (float) start.v;
				boundaryVertexData[arrayPointer++] = 0;
				boundaryVertexData[arrayPointer++] = (float) end.u;
				boundaryVertexData[arrayPointer++] = (float) end.v;
				boundaryVertexData[arrayPointer++] = 0;
			}
			this.buildMesh(boundaryVertexData);
		}

		[ JavaFlags(4) ]
		public override bool isHeaderBoundary()
		{
			// Looks two cells up: a header boundary is one whose cell two rows up is a column
			// label cell. If there is no cell above, topCell stays null and the result is false.
			ITableCell topCell = this.getTableCell().getTopCell();
			if (topCell != null)
			{
				topCell = topCell.getTopCell();
			}
			bool result = topCell is ITableColumnLabelCell;
			
			return result;
		}
	}
}
