/*
 * Base for table border adapters that turn one row or column boundary into mesh data. Subclasses
 * walk the cells along the boundary and pass a flat vertex array to buildMesh, which stores it and
 * builds one face index list over all the vertices. The data accessors wrap those arrays.
 * getMovementVector and isThickBoundary combine the subclass's alignment vector and its first,
 * last and header tests with the table's border type. Mesh data is built in the constructor and
 * again on each updateFigure call.
 */
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.fenvovio.jgl.adapters;

namespace com.renvonix.drawing.client
{
	[ JavaInterfaces("1;com/renvonix/utils/IDataMeshProducer;") ]
	public abstract class TableBoundaryAdapter : IDataMeshProducer
	{
		private const int FLOATS_PER_VERTEX = 3;

		private DrawingTableAdapter drgTableAdapter;

		private ITableCell tableCell;

		private bool lastBoundary;

		/// <summary>
		/// Three floats per vertex (u, v, 0), so vertex counts divide its length by 3.
		/// </summary>
		private float[] vertexData;

		private int[] faceData;

		/// <summary>
		/// Always empty here, so getNormalCount returns 0.
		/// </summary>
		private float[] normalData;

		public abstract ITableCell getAdjacentTableCell();

		public abstract VectorUV getAlignmentVector();

		public abstract bool isFirstBoundary();

		[ JavaFlags(1028) ]
		public abstract void generateMeshData();

		[ JavaFlags(1028) ]
		public abstract bool isHeaderBoundary();

		public TableBoundaryAdapter(ITableCell tableCell, DrawingTableAdapter drgTableAdapter, bool lastBoundary)
		{
			normalData = new float[0];
			this.drgTableAdapter = drgTableAdapter;
			this.tableCell = tableCell;
			this.lastBoundary = lastBoundary;
			// This calls the subclass override before any subclass constructor body runs, so
			// overrides may rely only on state set in this constructor.
			this.generateMeshData();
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

		public virtual ITableCell getTableCell()
		{
			ITableCell result = this.tableCell;
			
			return result;
		}

		/// <summary>
		/// Projects rawVector onto the alignment vector: the multiplier is their dot product
		/// divided by the alignment vector's squared length. Example: alignment (0, 1) and raw (3,
		/// 4) give multiplier 4 and result (0, 4), so only movement along the alignment remains.
		/// </summary>
		public virtual VectorUV getMovementVector(VectorUV rawVector)
		{
			VectorUV alignmentVector = this.getAlignmentVector();
			double multiplier = (alignmentVector.u * rawVector.u + alignmentVector.v * rawVector.v) / (alignmentVector.u * alignmentVector.u + alignmentVector.v * alignmentVector.v);
			VectorUV result = new VectorUV(alignmentVector.u * multiplier, alignmentVector.v * multiplier);
			
			return result;
		}

		public virtual bool isColumnBoundary()
		{
			bool result = this is TableColumnBoundaryAdapter;
			
			return result;
		}

		public virtual bool isLastBoundary()
		{
			bool result = this.lastBoundary;
			
			return result;
		}

		public virtual bool isRowBoundary()
		{
			bool result = this is TableRowBoundaryAdapter;
			
			return result;
		}

		public virtual bool isThickBoundary()
		{
			bool result = false;
			int boundaryStyle = this.getDrawingTable().getBorderType();
			// Border type 0 makes no boundary thick and 1 makes every boundary thick. Type 2 makes
			// only the first and last boundaries thick, and type 3 adds header boundaries to
			// those; any other value leaves the result false.
			switch (boundaryStyle)
			{
				case 0:
					{
						result = false;
						break;
					}
				case 1:
					{
						result = true;
						break;
					}
				case 2:
					{
						if (this.isFirstBoundary() || this.isLastBoundary())
						{
							result = true;
						}
						else
						{
							result = false;
						}
						break;
					}
				case 3:
					{
						if (this.isFirstBoundary() || this.isLastBoundary() || (this.isHeaderBoundary()))
						{
							result = true;
						}
						else
						{
							result = false;
						}
						break;
					}
			}
			
			return result;
		}

		public virtual void updateFigure()
		{
			this.generateMeshData();
		}

		[ JavaFlags(4) ]
		public virtual void buildMesh(float[] vertexData)
		{
			this.vertexData = vertexData;
			int TableBoundaryAdapterConstantLengthVertexData = vertexData.Length / 3;
			int i;
			faceData = new int[TableBoundaryAdapterConstantLengthVertexData + 2];
			this.faceData[0] = TableBoundaryAdapterConstantLengthVertexData;
			for (i = 0; i < TableBoundaryAdapterConstantLengthVertexData; i++)
			{
				this.faceData[i + 1] = i;
			}
			this.faceData[TableBoundaryAdapterConstantLengthVertexData + 1] = 0;
		}

		[ JavaFlags(4) ]
		public virtual IDrawingTable getDrawingTable()
		{
			IDrawingTable result = this.drgTableAdapter.getDrawingTable();
			
			return result;
		}

		[ JavaFlags(4) ]
		public virtual Sequence getResizeTableCellData()
		{
			Sequence result = this.drgTableAdapter.getResizeTableCellData();
			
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
