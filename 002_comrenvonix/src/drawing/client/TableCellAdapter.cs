/*
 * Builds a highlight outline mesh for one table cell. The constructor computes the cell's own
 * extents from the table position and the cell offset. generateMeshData then turns the highlight
 * extents into a closed five-vertex rectangle, and buildMesh adds the face index list. The
 * highlight area depends on the kind of cell: the whole table for the head cell, a whole row or
 * column for label cells, and the cell itself otherwise. getMergedParentCell follows merged
 * borders to the cell that owns a merged block.
 */
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl.adapters;

namespace com.renvonix.drawing.client
{
	[ JavaInterfaces("1;com/renvonix/utils/IDataMeshProducer;") ]
	public class TableCellAdapter : IDataMeshProducer
	{
		private const int FLOATS_PER_VERTEX = 3;

		private DrawingTableAdapter drgTableAdapter;

		private ITableCell tableCell;

		/// <summary>
		/// Fixed at construction and covers only this cell; the mesh uses getHighlightExtents
		/// instead.
		/// </summary>
		private ExtentUV extents;

		private float[] vertexData;

		private int[] faceData;

		/// <summary>
		/// Always empty, so getNormalCount returns 0.
		/// </summary>
		private float[] normalData;

		public TableCellAdapter(ITableCell tableCell, DrawingTableAdapter drgTableAdapter)
		{
			TableCellAdapter implementationObject = this;
			normalData = new float[0];
			this.drgTableAdapter = drgTableAdapter;
			this.tableCell = tableCell;
			this.extents = implementationObject.getTableCellExtents();
			implementationObject.generateMeshData();
		}

		public virtual IntArray getFaceData()
		{
			IntArray result = new IntArray(this.faceData);
			
			return result;
		}

		public virtual int getFaceDataSize()
		{
			int result = this.faceData.Length;
			
			return result;
		}

		public virtual int getNormalCount()
		{
			int result = this.normalData.Length / 3;
			
			return result;
		}

		public virtual FloatArray getNormalData()
		{
			FloatArray result = new FloatArray(this.normalData);
			
			return result;
		}

		public virtual int getVertexCount()
		{
			int result = this.vertexData.Length / 3;
			
			return result;
		}

		public virtual FloatArray getVertexData()
		{
			FloatArray result = new FloatArray(this.vertexData);
			
			return result;
		}

		public virtual ExtentUV getExtents()
		{
			ExtentUV result = this.extents;
			
			return result;
		}

		public virtual ExtentUV getHighlightExtents()
		{
			// Starts empty so the unions below collect only the cells that are visited.
			ExtentUV extents = new ExtentUV();
			IDrawingTable drawingTable = this.drgTableAdapter.getDrawingTable();
			if (this.tableCell.isHeadCell())
			{
				extents = drawingTable.getExtents();
			}
			else if (this.tableCell.isRowLabelCell())
			{
				ITableCell newCell = null;
				// For a row label, unions every cell to its right until getRightCell returns null.
				for (newCell = this.tableCell.getRightCell(); newCell != null; newCell = newCell.getRightCell())
				{
					extents = extents.union(newCell.getExtents(drawingTable, false));
				}
			}
			else if (this.tableCell.isColumnLabelCell())
			{
				ITableCell newCell = null;
				// For a column label, unions every cell below it until getBottomCell returns null.
				for (newCell = this.tableCell.getBottomCell(); newCell != null; newCell = newCell.getBottomCell())
				{
					extents = extents.union(newCell.getExtents(drawingTable, false));
				}
			}
			else
			{
				extents = this.tableCell.getExtents(drawingTable, true);
			}
			ExtentUV result = extents;
			
			return result;
		}

		/// <summary>
		/// Walks up while bit 4 of the merged-border mask is set, then walks left while bit 1 is
		/// set; the upward walk finishes before the leftward walk begins. Example: a cell merged
		/// upward once and leftward once returns the cell one up and one left.
		/// </summary>
		public virtual ITableCell getMergedParentCell()
		{
			ITableCell tableCell = this.getTableCell();
			int mergedBorders = tableCell.getMergedBorders();
			while ((mergedBorders & 4) != 0)
			{
				tableCell = tableCell.getTopCell();
				mergedBorders = tableCell.getMergedBorders();
			}
			while ((mergedBorders & 1) != 0)
			{
				tableCell = tableCell.getLeftCell();
				mergedBorders = tableCell.getMergedBorders();
			}
			ITableCell result = tableCell;
			
			return result;
		}

		public virtual ITableCell getTableCell()
		{
			ITableCell result = this.tableCell;
			
			return result;
		}

		private void buildMesh(float[] vertexData)
		{
			this.vertexData = vertexData;
			int TableCellAdapterConstantLengthVertexData = vertexData.Length / 3;
			int i;
			// faceData is the vertex count, then each vertex index in order, then 0 again. The
			// five rectangle vertices give [5, 0, 1, 2, 3, 4, 0].
			faceData = new int[TableCellAdapterConstantLengthVertexData + 2];
			this.faceData[0] = TableCellAdapterConstantLengthVertexData;
			for (i = 0; i < TableCellAdapterConstantLengthVertexData; i++)
			{
				this.faceData[i + 1] = i;
			}
			this.faceData[TableCellAdapterConstantLengthVertexData + 1] = 0;
		}

		private void generateMeshData()
		{
			TableCellAdapter implementationObject = this;
			ExtentUV extents = this.getHighlightExtents();
			double height = extents.getHeight();
			double width = extents.getWidth();
			int vertexCount = 5;
			// Vertices run lower-left, upper-left, upper-right, lower-right and back to
			// lower-left, all at z 0. Repeating the first corner closes the outline.
			float[] cellVertexData = new float[vertexCount * 3];
			cellVertexData[0] = (float) extents.lower.u;
			cellVertexData[1] = (float) extents.lower.v;
			cellVertexData[2] = 0;
			cellVertexData[3] = (float) extents.lower.u;
			cellVertexData[4] = (float) (extents.lower.v + height);
			cellVertexData[5] = 0;
			cellVertexData[6] = (float) (extents.lower.u + width);
			cellVertexData[7] = (float) (extents.lower.v + height);
			cellVertexData[8] = 0;
			cellVertexData[9] = (float) (extents.lower.u + width);
			cellVertexData[10] = (float) extents.lower.v;
			cellVertexData[11] = 0;
			cellVertexData[12] = (float) extents.lower.u;
			cellVertexData[13] = (float) extents.lower.v;
			cellVertexData[14] = 0;
			implementationObject.buildMesh(cellVertexData);
		}

		private ExtentUV getTableCellExtents()
		{
			PointUV computePoint = this.drgTableAdapter.getDrawingTable().getPosition();
			VectorUV referenceOffset = DrawingTableHelper.getOffset(this.drgTableAdapter.getDrawingTable(), this.tableCell, 0);
			PointUV cellAlignment = computePoint.offset(referenceOffset);
			double width = this.tableCell.getWidth();
			double height = this.tableCell.getHeight();
			// The cell extends right by its width and down by its height from its alignment point,
			// so v decreases. Example: point (10, 50) with width 20 and height 5 gives corners
			// (10, 50) and (30, 45).
			ExtentUV result = new ExtentUV(cellAlignment, cellAlignment.offset(width, -height));
			
			return result;
		}

		[ JavaThrownExceptions("1;java/lang/CloneNotSupportedException;") ]
		[ JavaFlags(4227077) ]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			object result = base.MemberwiseClone();
			
			return result;
		}

		[ JavaFlags(4227073) ]
		public override string ToString()
		{
			string result = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			
			return result;
		}
	}
}
