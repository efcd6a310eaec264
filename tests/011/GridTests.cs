using com.renvonix.ui.grid;
using Xunit;

namespace tests.p011
{
	/// <summary>A record as the BOM table and the string editor hand to the grid: a public field and a get/set pair.</summary>
	public class Part
	{
		public string name;

		private int qty;

		public Part()
		{
		}

		public Part(string name, int qty)
		{
			this.name = name;
			this.qty = qty;
		}

		public int getQty()
		{
			return qty;
		}

		public void setQty(int value)
		{
			qty = value;
		}
	}

	public class TestGrid : Grid
	{
	}

	public class GridTests
	{
		private static Table NewTable(params Part[] parts)
		{
			Table table = new Table(java.lang.Class.FromType(typeof(Part)));
			foreach (Part p in parts)
			{
				table.add(p);
			}
			return table;
		}

		/// <summary>A table grid as BOMGrid and StringGrid build it: header row, one column per field.</summary>
		private static TestGrid NewGrid(Table table)
		{
			TestGrid grid = new TestGrid();
			grid.setFixedRows(1);
			grid.setColCount(2);
			grid.setTable(table);
			grid.getCol(0).setField("name", "Name");
			grid.getCol(1).setField("qty", "Qty");
			return grid;
		}

		[Fact]
		public void GridShowsTheTableAndWritesAnEditBackToTheRecord()
		{
			Part nut = new Part("nut", 2);
			TestGrid grid = NewGrid(NewTable(new Part("bolt", 5), nut));

			Assert.Equal(3, grid.getRowCount());
			Assert.Equal("bolt", grid.getCell(1, 0).getText());
			Assert.Equal("2", grid.getCell(2, 1).getText());

			grid.setCell(2, 1);
			grid.onAfterEdit(new AfterEditEvent("7"));
			Assert.Equal(7, nut.getQty());
			Assert.Equal("7", grid.getCell(2, 1).getText());
		}

		/// <summary>
		/// A key typed in the focused grid of a shown window starts the cell's edit: the grid hands the focus to
		/// its editor, and its own lost focus, finding the focus in that editor, keeps the edit open.
		/// </summary>
		[Fact]
		public void AKeyTypedInTheFocusedGridOpensTheCellsEditor()
		{
			TestGrid grid = NewGrid(NewTable(new Part("nut", 2)));
			com.ms.wfc.ui.Form form = new com.ms.wfc.ui.Form();
			form.setSize(320, 240);
			grid.setDock(com.ms.wfc.ui.ControlDock.FILL);
			form.add(grid);
			try
			{
				form.setVisible(true);
				grid.setCell(1, 1);
				grid.focus();
				grid.onKeyPress(new com.ms.wfc.ui.KeyPressEvent('7'));

				Assert.True(grid.getIsEditingCell());
				Assert.True(grid.getCellEditor().getVisible());
				Assert.Equal("27", grid.getCellEditor().getText());
			}
			finally
			{
				form.dispose();
			}
		}

		/// <summary>A key typed in a grid that has no rows opens no editor.</summary>
		[Fact]
		public void AKeyTypedInAGridWithoutRowsOpensNoEditor()
		{
			TestGrid grid = new TestGrid();
			grid.setFixedRows(0);
			grid.setColCount(2);
			grid.setTable(NewTable());
			Assert.Equal(0, grid.getRowCount());

			grid.onKeyPress(new com.ms.wfc.ui.KeyPressEvent('7'));

			Assert.False(grid.getIsEditingCell());
		}

		private bool vetoEdits;

		private void onAfterEdit(object source, AfterEditEvent e)
		{
			e.ok = !vetoEdits;
		}

		[Fact]
		public void AfterEditHandlerBoundByNameCanVetoTheValueChange()
		{
			Part bolt = new Part("bolt", 5);
			TestGrid grid = NewGrid(NewTable(bolt));
			grid.addOnAfterEdit(new AfterEditEventHandler(this, "onAfterEdit"));
			grid.setCell(1, 1);

			vetoEdits = true;
			grid.onAfterEdit(new AfterEditEvent("9"));
			Assert.Equal(5, bolt.getQty());

			vetoEdits = false;
			grid.onAfterEdit(new AfterEditEvent("9"));
			Assert.Equal(9, bolt.getQty());
		}

		/// <summary>A number column is right aligned, so a short number is drawn at the cell's right edge.</summary>
		[Fact]
		public void ANumberCellDrawsItsTextAtTheRight()
		{
			TestGrid grid = NewGrid(NewTable(new Part("bolt", 5)));
			Cell cell = grid.getCell(1, 1);

			cell.draw(new com.ms.wfc.ui.Bitmap(100, 20).getGraphics(), new com.ms.wfc.ui.Rectangle(0, 0, 100, 20));

			Assert.True(cell.tempTextRECT.left > 50, "text drawn from x " + cell.tempTextRECT.left);
		}

		[Fact]
		public void HeaderClickSortsAscendingThenTogglesToDescending()
		{
			TestGrid grid = NewGrid(NewTable(new Part("b", 3), new Part("a", 1), new Part("c", 2)));

			grid.sortColumn(1);
			Assert.Equal(new[] { "1", "2", "3" }, ColumnTexts(grid, 1));

			grid.sortColumn(1);
			Assert.Equal(new[] { "3", "2", "1" }, ColumnTexts(grid, 1));
		}

		[Fact]
		public void SortIsStableSoTheEarlierSortStaysTheSecondaryKey()
		{
			Table table = NewTable(new Part("y", 1), new Part("x", 2), new Part("z", 1), new Part("w", 2));
			table.sort("name", true);
			table.sort("qty", true);

			string[] names = new string[table.size()];
			for (int i = 0; i < names.Length; i++)
			{
				names[i] = ((Part)table.get(i)).name;
			}
			Assert.Equal(new[] { "y", "z", "w", "x" }, names);
			Assert.Equal(3, table.find("x", "name"));
			Assert.Equal(-1, table.find("v", "name"));
		}

		[Fact]
		public void TableChangesAddAndRemoveGridRows()
		{
			Table table = NewTable(new Part("bolt", 5));
			TestGrid grid = NewGrid(table);

			table.add(new Part("nut", 2));
			Assert.Equal(3, grid.getRowCount());
			Assert.Equal("nut", grid.getCell(2, 0).getText());

			table.remove(0);
			Assert.Equal(2, grid.getRowCount());
			Assert.Equal("nut", grid.getCell(1, 0).getText());
		}

		[Fact]
		public void SelectionSpansFromTheCurrentCellAndSkipsFixedRows()
		{
			TestGrid grid = NewGrid(NewTable(new Part("a", 1), new Part("b", 2), new Part("c", 3)));

			grid.setCell(0, 0);
			Assert.Equal(1, grid.getRow());

			grid.setSelection(3, 1);
			Assert.Equal(new[] { 1, 2, 3 }, grid.getSelRowNums());
			Assert.Equal(1, grid.getRow());
			Assert.Equal(3, grid.getSelRow());
		}

		[Fact]
		public void UnknownFieldNameIsRejected()
		{
			Table table = NewTable(new Part("a", 1));
			java.lang.RuntimeException thrown = null;
			try
			{
				table.sort("weight", true);
			}
			catch (java.lang.RuntimeException e)
			{
				thrown = e;
			}
			Assert.NotNull(thrown);
		}

		[Fact]
		public void ReplacingAnEmptyStringLeavesTheTextAsItIs()
		{
			Assert.Equal("bolt", StringEx.replace("bolt", "", "x"));
		}

		private static string[] ColumnTexts(Grid grid, int col)
		{
			string[] texts = new string[grid.getRowCount() - grid.getFixedRows()];
			for (int i = 0; i < texts.Length; i++)
			{
				texts[i] = grid.getCell(i + grid.getFixedRows(), col).getText();
			}
			return texts;
		}
	}
}
