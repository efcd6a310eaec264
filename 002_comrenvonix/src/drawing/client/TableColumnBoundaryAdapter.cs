/*
 * Column boundary of a table. generateMeshData walks down the column from the table cell and emits
 * one vertical segment per cell. It skips cells whose left border is merged, unless this is the
 * last boundary. Alignment is along u, so getMovementVector keeps only horizontal movement.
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
	public class TableColumnBoundaryAdapter : TableBoundaryAdapter, IDataMeshProducer
	{
		public TableColumnBoundaryAdapter(ITableCell tableCell, DrawingTableAdapter drgTableAdapter, bool lastBoundary) : base(tableCell, drgTableAdapter, lastBoundary)
		{
		}

		public override ITableCell getAdjacentTableCell()
		{
			// The last boundary pairs with the table cell itself; any other boundary pairs with
			// the cell to its left.
			ITableCell result = !this.isLastBoundary() ? this.getTableCell().getLeftCell() : this.getTableCell();
			
			return result;
		}

		public override VectorUV getAlignmentVector()
		{
			VectorUV result = VectorUV.UNIT_NORMAL_U;
			
			return result;
		}

		public override bool isFirstBoundary()
		{
			// The first boundary is the one whose left neighbour is a row label cell.
			bool result = this.getTableCell().getLeftCell().isRowLabelCell();
			
			return result;
		}

		[ JavaFlags(4) ]
		public override void generateMeshData()
		{
			Sequence segments = new com.fenvovio.jgl.Array();
			ITableCell cell;
			for (cell = this.getTableCell(); cell != null; cell = cell.getBottomCell())
			{
				int mergedBorders = cell.getMergedBorders();
				// Bit 1 is the same merged-border bit that getMergedParentCell follows leftward.
				// Cells with it set get no segment unless this is the last boundary.
				if (this.isLastBoundary() || (mergedBorders & 1) == 0)
				{
					int nPosition = !this.isLastBoundary() ? 0 : 2;
					Sequence resizeTableSequence = this.getResizeTableCellData();
					VectorUV referenceOffset = DrawingTableHelper.getOffset(this.getDrawingTable(), cell, nPosition, resizeTableSequence);
					PointUV computePoint = this.getDrawingTable().getPosition().offset(referenceOffset);
					double height = DrawingTableHelper.getHeight(cell, resizeTableSequence);
					// Each segment runs down from the cell's offset point by the cell height,
					// which is taken from the resize data.
					PointUV endPoint = computePoint.offset(0, -height);
					segments.add(new Pair(computePoint, endPoint));
				}
			}
			// Every segment adds two vertices. Example: 3 segments give 6 vertices and 18 floats.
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
			// Column boundaries never count as header boundaries, so border type 3 treats them the
			// same as type 2.
			bool result = false;
			
			return result;
		}
	}
}
