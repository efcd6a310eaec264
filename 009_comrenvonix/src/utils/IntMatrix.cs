namespace com.renvonix.utils
{
	/// <summary>
	/// A growable table of ints: rows of a fixed number of columns, kept in one array.
	/// </summary>
	public class IntMatrix
	{
		private int[] cells;
		private int rows;
		private readonly int columns;

		/// <summary>
		/// dimensions[0] is the starting number of rows; columns is the width of each row.
		/// </summary>
		public IntMatrix(int[] dimensions, int columns)
		{
			this.columns = columns;
			rows = dimensions[0];
			cells = new int[System.Math.Max(rows, 4) * columns];
		}

		public virtual int at(int row, int column)
		{
			checkRow(row);
			return cells[row * columns + column];
		}

		public virtual int length()
		{
			return rows;
		}

		/// <summary>
		/// Removes the row; the rows after it move up one.
		/// </summary>
		public virtual void remove(int row)
		{
			checkRow(row);
			System.Array.Copy(cells, (row + 1) * columns, cells, row * columns, (rows - row - 1) * columns);
			rows--;
			System.Array.Clear(cells, rows * columns, columns);
		}

		public virtual void set(int row, int column, int value)
		{
			checkRow(row);
			cells[row * columns + column] = value;
		}

		/// <summary>
		/// New rows are zero.
		/// </summary>
		public virtual void setLength(int length)
		{
			if (length * columns > cells.Length)
			{
				int[] grown = new int[System.Math.Max(length, rows * 2) * columns];
				System.Array.Copy(cells, grown, rows * columns);
				cells = grown;
			}
			else if (length < rows)
			{
				System.Array.Clear(cells, length * columns, (rows - length) * columns);
			}
			rows = length;
		}

		private void checkRow(int row)
		{
			if (row < 0 || row >= rows)
			{
				throw new java.lang.ArrayIndexOutOfBoundsException("Row " + row);
			}
		}
	}
}
