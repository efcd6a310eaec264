/*
 * Builds the menu and toolbar commands for a bill-of-materials editor. Each static new method
 * wraps a BOMEditor in a nested MenuCommand subclass. That subclass's execute reads the editor's
 * grid selection, converts grid positions to table positions and calls the table session. Grid
 * column numbers are one higher than table column indices, grid rows become record indices by
 * subtracting the grid's row data offset, and getHeaderPosition identifies the header row.
 * Commands that make a series of changes bracket them between startRecordingAndObserving and
 * stopRecordingAndObserving. printBOM and PrintCommand draw the table's visible rows and columns
 * onto a device context page.
 */
using System;
using com.renvonix.ui;
using com.renvonix.client;
using com.renvonix.ui.grid;
using com.ms.wfc.ui;
using com.fenvovio.jgl;

namespace com.renvonix.BOM.app
{
	public partial class BOMCommandFactory
	{ 
		private const Double PIXELS_TO_POINTS = (0.75);

		/// <summary>
		/// Every new method in this class only constructs the matching command and returns it as a
		/// MenuCommand. The commands keep the editor and read its selection each time they run, not
		/// when they are built.
		/// </summary>
		public static MenuCommand newAlignment(BOMEditor editor, int alignment) 
		{
			MenuCommand cmd = new AlignmentCommand(editor, alignment);
			
			
			return cmd;
		}
		/// <summary>
		/// Sets header alignment, data alignment or both for every selected column, choosing which
		/// from whether the header row is part of the row selection.
		/// </summary>
		public class AlignmentCommand:MenuCommand
		{
			public readonly  BOMEditor editor;
			
			/// <summary>
			/// Alignment code handed straight to the session. When printing, printRow turns codes 2
			/// and 4 into text format bits and treats any other code as the base format.
			/// </summary>
			public readonly  int alignment;
			public override void execute() 
			{
				com.renvonix.BOM.ui.BOMGrid grid=this.editor.getGrid();
				IBOMTableSession session=this.editor.getSession();
				int headerPosition=grid.getHeaderPosition();
				int[] selCols=grid.getSelColNums();
				int[] selRows=grid.getSelRowNums();
				// True when the grid's header row number appears among the selected rows. It
				// decides whether header alignment changes and, together with the row count,
				// whether data alignment does.
				bool headerSelected=BOMCommandFactory.isNumberInArray(headerPosition,selRows);
				(session).startRecordingAndObserving();
				{
					int index=0;
					
					while(index<selCols.Length) 
					{
						// Grid column numbers are one higher than table column indices, so grid
						// column 1 becomes table column 0.
						int column=selCols[index]-1;
						if(headerSelected)
						{
							(session).setHeaderAlignment(column,this.alignment);
						}
						// Data alignment changes when data rows are selected without the header,
						// or with it. With the header at row 1: selection {1} changes only the
						// header, {1,4} changes both, {4} changes only data, and an empty row
						// selection changes neither.
						if(!(headerSelected)&&selRows.Length>0||headerSelected&&selRows.Length>1)
						{
							(session).setDataAlignment(column,this.alignment);
						}
						index++;
					}
				}
				(session).stopRecordingAndObserving();
			}
			public override bool isAvailable() 
			{
				int[] selCols=this.editor.getGrid().getSelColNums();
				// Rejects only a selection of exactly one column whose number is below 1, which
				// would map to table column -1. An empty column selection still counts as
				// available.
				return !(selCols.Length==1&&selCols[0]<1);
			}
			
			public override com.renvonix.utils.Alerter getAlerter() 
			{
				// Uses the editor's selection alerter, as do the other selection-driven commands.
				// The stateful alignment, style and invert commands use the editor's general
				// alerter instead.
				com.renvonix.utils.Alerter alerter=this.editor.getSelectionAlerter();
				return(alerter);
			}
			
			
			public AlignmentCommand(BOMEditor b,int c):base()
			{
				this.editor=b;
				this.alignment=c;
			}
		}
		public static MenuCommand newAppendRow(BOMEditor editor) 
		{
			MenuCommand cmd = new AppendRowCommand(editor);
			
			
			return cmd;
		}
		public class AppendRowCommand:MenuCommand
		{
			public readonly  BOMEditor editor;
			
			/// <summary>
			/// Appends one new user record through the session, whatever the current selection is.
			/// </summary>
			public override void execute() 
			{
				com.renvonix.BOM.ui.BOMGrid grid=this.editor.getGrid();
				(this.editor.getSession()).appendNewUserRecord();
			}
			
			public AppendRowCommand(BOMEditor b):base()
			{
				this.editor=b;
			}
		}
		public static MenuCommand newAutoFit(BOMEditor editor, int rowOrCol) 
		{
			MenuCommand cmd = new AutoFitCommand(rowOrCol,editor);
			
			
			return cmd;
		}
		public class AutoFitCommand:MenuCommand
		{
			public readonly  BOMEditor editor;
			
			public readonly  int rowOrCol;
			public override void execute() 
			{
				// A rowOrCol of 2 reads the selected columns, and any other value reads the
				// selected rows. The same number is handed to autoFit with each index so the grid
				// knows which axis it refers to.
				int[] selected=((this.rowOrCol==2)?(this.editor.getGrid().getSelColNums()):(this.editor.getGrid().getSelRowNums()));
				IBOMTableSession session=this.editor.getSession();
				(session).startRecordingAndObserving();
				{
					int index=0;
					
					while(index<selected.Length) 
					{
						(this.editor.getGrid()).autoFit(selected[index],this.rowOrCol);
						index++;
					}
				}
				(session).stopRecordingAndObserving();
			}
			public override  Boolean  isAvailable() 
			{
				bool selectionPresent=false;
				// Only 1 (rows) and 2 (columns) can enable the command, and only when the grid
				// reports a selection on that axis. Any other value leaves it unavailable.
				if (this.rowOrCol==2)
					selectionPresent=this.editor.getGrid().areColumnsSelected();
				else if (this.rowOrCol==1)
						selectionPresent=this.editor.getGrid().areRowsSelected();
				else
					selectionPresent=false;
				return selectionPresent;
			}
			
			public override com.renvonix.utils.Alerter getAlerter() 
			{
				com.renvonix.utils.Alerter alerter=this.editor.getSelectionAlerter();
				return(alerter);
			}
			
			
			public AutoFitCommand(int b,BOMEditor c):base()
			{
				this.rowOrCol=b;
				this.editor=c;
			}
		}
		public static MenuCommand newBottomUp(BOMEditor editor) 
		{
			MenuCommand cmd = new BottomUpCommand(editor);
			
			
			return cmd;
		}
		public class BottomUpCommand:MenuCommand
		{
			public readonly  BOMEditor editor;
			
			public  override void  execute()
			{
				(this.editor.getSession()).invertTable();
                // After the session inverts the table, noteChanges is called on the alerter from
                // getAlerter, which is the editor's general alerter.
                this.getAlerter().noteChanges();
			}
			public override bool isActive() 
			{
				// The shown state comes from the inverted flag in the editor context, not from
				// this object, so it stays in step however the table was inverted.
				bool inverted=(this.editor.getContext().isTableInverted());
				return(inverted);
			}
			
			public override bool isStateful() 
			{
				bool stateful=true;
				return(stateful);
			}
			
			public override com.renvonix.utils.Alerter getAlerter() 
			{
				com.renvonix.utils.Alerter alerter=this.editor.getAlerter();
				return(alerter);
			}
			
			
			public BottomUpCommand(BOMEditor b):base()
			{
				this.editor=b;
			}
		}
		public static MenuCommand newClearSelection(BOMEditor editor) 
		{
			MenuCommand cmd = new ClearSelectionCommand(editor);
			
			
			return cmd;
		}
		public class ClearSelectionCommand:MenuCommand
		{
			public readonly  BOMEditor editor;
			
			public override void execute() 
			{
				com.renvonix.BOM.ui.BOMGrid grid=this.editor.getGrid();
				IBOMTable table=this.editor.getTable();
				IBOMTableSession session=this.editor.getSession();
				int[] selCols=grid.getSelColNums();
				int[] selRows=grid.getSelRowNums();
				int recordCount=table.getRecordCount();
				int columnCount=table.getColumnHeaderCount();
				int rowDataOffset=grid.getRowDataOffset();
				int itemNumberColumn=table.getItemNumberColumnIndex();
				// The header counts as selected when its grid row number is in the row selection.
				// Only then are column display names touched.
				bool headerSelected=BOMCommandFactory.isNumberInArray(grid.getHeaderPosition(),selRows);
				(session).startRecordingAndObserving();
				// When the header row is selected, every selected column in range gets a
				// single-space display name. This happens before any cell is cleared, inside the
				// same recording bracket.
				if(headerSelected)
				{
					{
						int colIndex=0;
						
						while(colIndex<selCols.Length) 
						{
							int column=selCols[colIndex]-1;
							// Grid columns that map outside 0..columnCount-1 are skipped instead
							// of being passed to the session.
							if(column<0||column>=columnCount)
							{
								colIndex++;
								continue;
							}
							
							//README only worry about one row.
							//README could use setHeader(), but use setColumn for undo/redo behavior.
							(session).setColumnDisplayName(column," ");
							colIndex++;
						}
					}
				}
				
				{
					int rowIndex=0;
					
					while(rowIndex<selRows.Length) 
					{
						// Turns a grid row into a record index. With a row data offset of 2, grid
						// row 5 becomes record 3, and any row mapping outside 0..recordCount-1 is
						// skipped.
						int row=selRows[rowIndex]-rowDataOffset;
						if(row<0||row>=recordCount)
						{
							rowIndex++;
							continue;
						}
						
						IBOMRecord record=table.getRecord(row);
						
						{
							int colIndex=0;
							
							while(colIndex<selCols.Length) 
							{
								int column=selCols[colIndex]-1;
								// Besides out-of-range columns, the item number column is always
								// skipped, so its cells are never cleared by this command.
								if(column<0||column>=columnCount||column==itemNumberColumn)
								{
									colIndex++;
									continue;
								}
								
								//README clear an existing non-empty value.
								if(!("".Equals(record.getValue(column))))
								{
									(session).setCellValue(row,column,"");
								}
								
								colIndex++;
							}
						}
						rowIndex++;
					}
				}
				(session).stopRecordingAndObserving();
			}
			
			public override bool isAvailable() 
			{
				com.renvonix.BOM.ui.BOMGrid grid=this.editor.getGrid();
				//README ignore itemNumber column.
				int[] selCols=grid.getSelColNums();
				// With exactly one column selected, a number below 1 disables the command. If that
				// column is the item number column, the command is available only when the header
				// row is selected, because execute would clear no cells there and could only
				// rename the header.
				if(selCols.Length==1)
				{
					if(selCols[0]<1)
					{
						return false;
					}
					if(this.editor.getTable().getItemNumberColumnIndex()==selCols[0]-1)
					{
						return BOMCommandFactory.isNumberInArray(grid.getHeaderPosition(),grid.getSelRowNums());
					}
				}
				// Any other selection is available, including several columns or none.
				return true;
			}
			
			public override com.renvonix.utils.Alerter getAlerter() 
			{
				com.renvonix.utils.Alerter alerter=this.editor.getSelectionAlerter();
				return(alerter);
			}
			
			public ClearSelectionCommand(BOMEditor b):base()
			{
				this.editor=b;
			}
		}
		public static MenuCommand newCustomToolbars(BOMEditor editorIn) 
		{
			MenuCommand cmd = new CustomToolbarsCommand(editorIn);
			
			
			return cmd;
		}
		public class CustomToolbarsCommand:MenuCommand
		{
			public readonly  BOMEditor editor;
			
			public  override void  execute()
			{
				String prefix=this.editor.getToolbarProfilePrefix();
				com.renvonix.ui.CustomToolbarsPage page=new com.renvonix.ui.CustomToolbarsPage(this.editor);
				// The page is shown through ShowDialog and disposed once that call returns.
				page.ShowDialog();
				
				page.Dispose();
			}
			public CustomToolbarsCommand(BOMEditor b):base()
			{
				this.editor=b;
			}
		}
		public static MenuCommand newSelectToolbars(BOMEditor editorIn) 
		{
			MenuCommand cmd = new SelectToolbarsCommand(editorIn);
			
			
			return cmd;
		}
		public class SelectToolbarsCommand:MenuCommand
		{
			public readonly  BOMEditor editor;
			
			public  override void  execute()
			{
				String prefix=this.editor.getToolbarProfilePrefix();
				// The mediator receives the toolbar profile prefix without its last character. A
				// prefix of n characters keeps its first n-1.
				new com.renvonix.ui.SelectToolbarsPage(this.editor,new com.renvonix.ui.CustomToolbarsMediator((
								prefix.Substring(0,(prefix).Length-1)))).showPage();
				
			}
			public SelectToolbarsCommand(BOMEditor b):base()
			{
				this.editor=b;
			}
		}
		public static MenuCommand newDataAlignment(BOMEditor editor, int alignment) 
		{
			MenuCommand cmd = new DataAlignmentCommand(editor,alignment);
			
			
			return cmd;
		}
		public class DataAlignmentCommand:MenuCommand
		{
			public readonly  BOMEditor editor;
			
			public readonly  int alignment;
			public override void execute() 
			{
				com.renvonix.BOM.ui.BOMGrid grid=this.editor.getGrid();
				int[] selCols=grid.getSelColNums();
				IBOMTableSession session=this.editor.getSession();
				(session).startRecordingAndObserving();
				{
					int index=0;
					
					while(index<selCols.Length) 
					{
						// Unlike AlignmentCommand, this ignores the row selection and always sets
						// data alignment for every selected column.
						int column=selCols[index]-1;
						(session).setDataAlignment(column,this.alignment);
						index++;
					}
				}
				(session).stopRecordingAndObserving();
			}
			public override bool isAvailable() 
			{
				int[] selCols=this.editor.getGrid().getSelColNums();
				return !(selCols.Length==1&&selCols[0]<1);
			}
			
			public override bool isActive() 
			{
				// Active when the command is available and the table's data alignment for the
				// current cell's column (grid colPos minus 1) equals this command's alignment.
				return isAvailable()&&this.editor.getTable().getDataAlignment(this.editor.getGrid().getCurCell().colPos-1)==this.alignment;
				
			}
			
			public override bool isStateful() 
			{
				bool stateful=true;
				return(stateful);
			}
			
			public override bool inSet() 
			{
				bool inSet=true;
				return(inSet);
			}
			
			public override com.renvonix.utils.Alerter getAlerter() 
			{
				com.renvonix.utils.Alerter alerter=this.editor.getAlerter();
				return(alerter);
			}
			
			
			public DataAlignmentCommand(BOMEditor b,int c):base()
			{
				this.editor=b;
				this.alignment=c;
			}
		}
		public static MenuCommand newDataFont(BOMEditor editor) 
		{
			MenuCommand cmd = new DataFontCommand(editor);
			
			
			return cmd;
		}
		public class DataFontCommand:MenuCommand
		{
			public readonly  BOMEditor editor;
			
			public override void execute() 
			{
				com.renvonix.BOM.ui.BOMGrid grid=this.editor.getGrid();
				IBOMTableSession session=this.editor.getSession();
				// The dialog starts from the grid's current data font and colour. Nothing changes
				// unless showDialog returns 1.
				FontDialog dialog=new FontDialog();
				dialog.setShowColor(true);
				dialog.setShowEffects(true);
				dialog.setScalableOnly(true);
				dialog.setFont(grid.getDataFont());
				dialog.setColor(grid.getDataFontColor());
				if((dialog.showDialog()==1))
				{
					(session).startRecordingAndObserving();
					// Font and colour are both set on the grid between the recording calls, so
					// they are recorded as one change.
					grid.setDataFont(dialog.getFont());
					grid.setDataFontColor(dialog.getColor());
					(session).stopRecordingAndObserving();
				}
				
			}
			public DataFontCommand(BOMEditor b):base()
			{
				this.editor=b;
			}
		}
		public static MenuCommand newDelete(BOMEditor editor) 
		{
			MenuCommand cmd = new DeleteCommand(editor);
			
			
			return cmd;
		}
		public class DeleteCommand:MenuCommand
		{
			public readonly  BOMEditor editor;
			
			/// <summary>
			/// Runs row deletion and then column deletion inside one recording bracket, building
			/// fresh sub-commands for each. Either part is skipped when the grid reports nothing
			/// selected on that axis.
			/// </summary>
			public override void execute() 
			{
				IBOMTableSession 
							session=this.editor.getSession();
				(session).startRecordingAndObserving();
				if(((this.editor.getGrid()).areRowsSelected()))
				{
					BOMCommandFactory.newDeleteRows(this.editor).execute();
				}
				if(((this.editor.getGrid()).areColumnsSelected()))
				{
					BOMCommandFactory.newDeleteColumns(this.editor).execute();
				}
				(session).stopRecordingAndObserving();
				
			}
			
			public override bool isAvailable() 
			{
				// Available when either sub-command would be available. Two new command objects
				// are created on each call just to ask.
				return BOMCommandFactory.newDeleteColumns(this.editor).isAvailable() ||
							BOMCommandFactory.newDeleteRows(this.editor).isAvailable();
				
			}
			public override com.renvonix.utils.Alerter getAlerter() 
			{
				com.renvonix.utils.Alerter alerter=this.editor.getSelectionAlerter();
				return(alerter);
			}
			
			public DeleteCommand(BOMEditor b):base()
			{
				this.editor=b;
			}
		}
		public static MenuCommand newDeleteRows(BOMEditor editor) 
		{
			MenuCommand cmd = new DeleteRowsCommand(editor);
			
			
			return cmd;
		}
		public class DeleteRowsCommand:MenuCommand
		{
			public readonly  BOMEditor editor;
			
			public override void execute() 
			{
				com.renvonix.BOM.ui.BOMGrid grid=this.editor.getGrid();
				IBOMTable table=this.editor.getTable();
				int[] selRows=grid.getSelRowNums();
				Ints records=new Ints();
				// Walks the selection from its last entry to its first, so records are gathered in
				// the reverse of the grid's selection order.
				int index=selRows.Length-1;
				int rowDataOffset=grid.getRowDataOffset();
				for(;index>-1;index+=-1)
				{
					int row=selRows[index];
					// Grid rows above the row data offset are not records and are skipped.
					if(row<rowDataOffset)
					{
						continue;
					}
					// With a row data offset of 2 and selected grid rows {1,3,5}: row 5 gives
					// record 3, row 3 gives record 1 and row 1 is skipped, so deleteRecords
					// receives [3,1].
					int record=row-rowDataOffset;
					// Only records the table reports as deletable are passed on. A selection with
					// none of them results in an empty array.
					if(table.isRecordDeletable(record))
					{
						records.@add(record);
					}
					
				}
				(this.editor.getSession()).deleteRecords(records.getIntArray());
			}
			
			public override bool isAvailable() 
			{
				com.renvonix.BOM.ui.BOMGrid grid=this.editor.getGrid();
				// Needs both a row selection and the grid's approval of those selected row
				// numbers.
				return (grid.areRowsSelected())&&(grid.canDeleteRows(grid.getSelRowNums()));
			}
			public DeleteRowsCommand(BOMEditor b):base()
			{
				this.editor=b;
			}
		}
		public static MenuCommand newDeleteColumns(BOMEditor editor) 
		{
			MenuCommand cmd = new DeleteColumnsCommand(editor);
			
			
			return cmd;
		}
		public class DeleteColumnsCommand:MenuCommand
		{
			public readonly  BOMEditor editor;
			
			public override void execute() 
			{
				int[] selCols=this.editor.getGrid().getSelColNums();
				Ints columns=new Ints();
				{
					int index=0;
					
					while(index<selCols.Length) 
					{
						// Each selected grid column becomes a table index by subtracting 1, kept
						// in selection order. deleteColumns also receives the user context of the
						// client singleton.
						columns.@add(selCols[index]-1);
						index++;
					}
				}
				(this.editor.getSession()).deleteColumns(ClientContext.getSingleton().getUserContext(),columns.getIntArray());
			}
			
			public override bool isAvailable() 
			{
				// Available whenever the grid reports selected columns.
				return this.editor.getGrid().areColumnsSelected();
				
			}
			public DeleteColumnsCommand(BOMEditor b):base()
			{
				this.editor=b;
			}
		}
		public static MenuCommand newFont(BOMEditor editor) 
		{
			MenuCommand cmd = new FontCommand(editor);
			
			
			return cmd;
		}
		public class FontCommand:MenuCommand
		{
			public readonly  BOMEditor editor;
			
			public override void execute() 
			{
				com.renvonix.BOM.ui.BOMGrid grid=this.editor.getGrid();
				IBOMTableSession session=this.editor.getSession();
				int headerPosition=grid.getHeaderPosition();
				int[] selRows=grid.getSelRowNums();
				bool headerSelected=BOMCommandFactory.isNumberInArray(headerPosition,selRows);
				FontDialog dialog=new FontDialog();
				dialog.setShowColor(true);
				dialog.setShowEffects(true);
				dialog.setScalableOnly(true);
				// Initial dialog values: the header row alone shows the header font and colour.
				// The header with other rows, or no header at all, shows the data font and colour.
				if(headerSelected)
				{
					dialog.setFont((selRows.Length!=1)?(grid.getDataFont()):(grid.getHeaderFont()));
					dialog.setColor((selRows.Length!=1)?(grid.getDataFontColor()):(grid.getHeaderFontColor()));
				}
				else
				{
					dialog.setFont(grid.getDataFont());
					dialog.setColor(grid.getDataFontColor());
				}
				if((dialog.showDialog()==1))
				{
					(session).startRecordingAndObserving();
					{
						// The header font changes whenever the header row is selected.
						if(headerSelected)
						{
							grid.setHeaderFont(dialog.getFont());
							grid.setHeaderFontColor(dialog.getColor());
						}
						// Same rule as AlignmentCommand. With the header at row 1, selection {1,3}
						// changes both header and data fonts, {3} changes only data, and an empty
						// selection changes nothing.
						if(!(headerSelected)&&selRows.Length>0||headerSelected&&selRows.Length>1)
						{
							grid.setDataFont(dialog.getFont());
							grid.setDataFontColor(dialog.getColor());
						}
					}
					(session).stopRecordingAndObserving();
				}
				
			}
			public FontCommand(BOMEditor b):base()
			{
				this.editor=b;
			}
		}
		public static MenuCommand newHeaderAlignment(BOMEditor editor, int alignment) 
		{
			MenuCommand cmd = new HeaderAlignmentCommand(editor,alignment);
			
			
			return cmd;
		}
		public class HeaderAlignmentCommand:MenuCommand
		{
			public readonly  BOMEditor editor;
			
			public readonly  int alignment;
			public override void execute() 
			{
				com.renvonix.BOM.ui.BOMGrid grid=this.editor.getGrid();
				int[] selCols=grid.getSelColNums();
				IBOMTableSession session=this.editor.getSession();
				(session).startRecordingAndObserving();
				{
					int index=0;
					
					while(index<selCols.Length) 
					{
						// Sets header alignment for every selected column regardless of the row
						// selection, converting each grid column to its table index.
						int column=selCols[index]-1;
						(session).setHeaderAlignment(column,this.alignment);
						index++;
					}
				}
				(session).stopRecordingAndObserving();
			}
			public override bool isAvailable() 
			{
				int[] selCols=this.editor.getGrid().getSelColNums();
				return !(selCols.Length==1&&selCols[0]<1);
			}
			
			public override bool isActive() 
			{
				// Active when the command is available and the table's header alignment for the
				// current cell's column matches this command's alignment.
				return isAvailable()&&this.editor.getTable().getHeaderAlignment(this.editor.getGrid().getCurCell().colPos-1)==this.alignment;
				
			}
			
			public override bool isStateful() 
			{
				bool stateful=true;
				return(stateful);
			}
			
			public override bool inSet() 
			{
				bool inSet=true;
				return(inSet);
			}
			
			public override com.renvonix.utils.Alerter getAlerter() 
			{
				com.renvonix.utils.Alerter alerter=this.editor.getAlerter();
				return(alerter);
			}
			
			
			public HeaderAlignmentCommand(BOMEditor b,int c):base()
			{
				this.editor=b;
				this.alignment=c;
			}
		}
		public static MenuCommand newHeaderFont(BOMEditor editor) 
		{
			MenuCommand cmd = new HeaderFontCommand(editor);
			
			
			return cmd;
		}
		public class HeaderFontCommand:MenuCommand
		{
			public readonly  BOMEditor editor;
			
			public override void execute() 
			{
				com.renvonix.BOM.ui.BOMGrid grid=this.editor.getGrid();
				IBOMTableSession session=this.editor.getSession();
				FontDialog dialog=new FontDialog();
				dialog.setShowColor(true);
				dialog.setShowEffects(true);
				dialog.setScalableOnly(true);
				// The dialog is seeded from the grid's header font and colour. The grid is updated
				// only when showDialog returns 1.
				dialog.setFont(grid.getHeaderFont());
				dialog.setColor(grid.getHeaderFontColor());
				if((dialog.showDialog()==1))
				{
					(session).startRecordingAndObserving();
					grid.setHeaderFont(dialog.getFont());
					grid.setHeaderFontColor(dialog.getColor());
					(session).stopRecordingAndObserving();
				}
				
			}
			public HeaderFontCommand(BOMEditor b):base()
			{
				this.editor=b;
			}
		}
		public static MenuCommand newHideColumns(BOMEditor editor) 
		{
			MenuCommand cmd = new HideColumnsCommand(editor);
			
			
			return cmd;
		}
		public class HideColumnsCommand:MenuCommand
		{
			public readonly  BOMEditor editor;
			
			public override void execute() 
			{
				IBOMTable table=this.editor.getTable();
				IBOMTableSession session=this.editor.getSession();
				int[] selCols=this.editor.getGrid().getSelColNums();
				// Collects column header objects, not indices, in selection order, and hides them
				// all in one session call.
				Sequence headers=new com.fenvovio.jgl.Array();
				{
					int index=0;
					
					while(index<selCols.Length) 
					{
						headers.@add(table.getColumnHeader(selCols[index]-1));
						index++;
					}
				}
				(session).hideColumns(headers);
			}
			public HideColumnsCommand(BOMEditor b):base()
			{
				this.editor=b;
			}
		}
		public static MenuCommand newHideRows(BOMEditor editor) 
		{
			MenuCommand cmd = new HideRowsCommand(editor);
			
			
			return cmd;
		}
		public class HideRowsCommand:MenuCommand
		{
			public readonly  BOMEditor editor;
			
			public override void execute() 
			{
				com.renvonix.BOM.ui.BOMGrid grid=this.editor.getGrid();
				IBOMTable table=this.editor.getTable();
				IBOMTableSession session=this.editor.getSession();
				int headerPosition=grid.getHeaderPosition();
				int rowDataOffset=grid.getRowDataOffset();
				int[] selRows=grid.getSelRowNums();
				Sequence records=new com.fenvovio.jgl.Array();
				{
					int index=0;
					
					while(index<selRows.Length) 
					{
						int row=selRows[index];
						// Grid rows below 1 and the header row are skipped. Every other selected
						// row becomes a record through the row data offset.
						if(row<1||row==headerPosition)
						{
							index++;
							continue;
						}
						
						records.@add(table.getRecord(row-rowDataOffset));
						index++;
					}
				}
				(session).hideRecords(records);
			}
			
			
			public override bool isAvailable() 
			{
				com.renvonix.BOM.ui.BOMGrid grid=this.editor.getGrid();
				// Needs a row selection that the grid agrees can be hidden.
				return (grid.areRowsSelected())&&(grid.canHideRows(grid.getSelRowNums()));
			}
			
			public override com.renvonix.utils.Alerter getAlerter() 
			{
				com.renvonix.utils.Alerter alerter=this.editor.getSelectionAlerter();
				return(alerter);
			}
			
			
			public HideRowsCommand(BOMEditor b):base()
			{
				this.editor=b;
			}
		}
		public static MenuCommand newInsertColumn(BOMEditor editor) 
		{
			MenuCommand cmd = new InsertColumnCommand(editor);
			
			
			return cmd;
		}
		public class InsertColumnCommand:MenuCommand
		{
			public readonly  BOMEditor editor;
			public class InsertColumnResultHandler:com.renvonix.ui.DialogResultHandler
			{
				/// <summary>
				/// Owning command, used to reach its editor's session when the dialog is confirmed.
				/// </summary>
				private  InsertColumnCommand command;
				public readonly  StandardDialog dialog;
				
				public readonly  BOMInsertColumnPage page;
				public override void onOk() 
				{
					// Shows the wait cursor on the dialog while setColumns runs. The finally block
					// restores the saved cursor whether or not the call throws.
					Cursor oldCursor=this.dialog.getCursor();
					this.dialog.setCursor(Cursor.WAIT);
					try
					{
						(this.command.editor.getSession()).setColumns(ClientContext.getSingleton().getUserContext(),this.page.getColumnData());
					}
					catch(System.Exception e)
					{
						// An exception from setColumns is wrapped as a Throwable and reported
						// through the application context instead of leaving onOk.
						java.lang.Throwable throwable=com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
						com.renvonix.utils.ApplicationContext.report(throwable);
					}
					finally
					{
						this.dialog.setCursor(oldCursor);
					}
				}
				public InsertColumnResultHandler(InsertColumnCommand owner,StandardDialog c,BOMInsertColumnPage e):base()
				{
					command = owner;
					this.dialog=c;
					this.page=e;
				}
			}
			public override void execute() 
			{
				// Passes false to getColumnHeaders, whereas print passes true, and gathers each
				// header's column data for the insert page to offer.
				Sequence headers=this.editor.getTable().getColumnHeaders(false);
				com.fenvovio.jgl.SList columnData=new com.fenvovio.jgl.SList();
				ForwardIterator iterator=headers.start();
				//README should only re-insert from available (non-bucket) columns
				while(!iterator.atEnd())
				{
					IBOMColumnHeader header=(IBOMColumnHeader)iterator.nextElement();
					columnData.@add(header.getColumnData());
					
				}
				
				BOMInsertColumnPage page=new BOMInsertColumnPage(columnData);
				StandardDialog dialog=new StandardDialog(this.editor,page,page,
								3);
				// The page is linked back to its dialog before the dialog is shown. The result
				// handler keeps both, so onOk can read the chosen columns and set the cursor.
				page.setStandardDialog(dialog);
				dialog.setHandleReturn(false);
				dialog.showDialog(this.editor,new InsertColumnResultHandler(this,dialog,page));
				
			}
			public InsertColumnCommand(BOMEditor b):base()
			{
				this.editor=b;
			}
		}
		
		public static MenuCommand newPrint(BOMEditor editorIn) 
		{
			MenuCommand cmd = new PrintBOMCommand(editorIn);
			
			
			return cmd;
		}
		public static MenuCommand newPrintPreview(BOMEditor editorIn) 
		{
			MenuCommand cmd = new PrintPreviewCommand(editorIn);
			
			
			return cmd;
		}
		public  static  void  printBOM(BOMEditor editorIn, int hDC, int nCopies, double scale, double inputMargin, com.ms.win32.DOCINFO inputDocInfo) 
		{
			// These two device-capability values become the page width and height passed to print.
			// In printing mode, print treats them as millimetres.
			int horzSize=com.ms.wfc.win32.Windows.GetDeviceCaps(hDC,4);
			int vertSize=com.ms.wfc.win32.Windows.GetDeviceCaps(hDC,6);
			int result=0;
			com.ms.win32.DOCINFO docInfo=null;
			// A document info with a localized name is built only when none is supplied. The
			// StartDoc call uses the supplied one when docInfo stayed null.
			if((inputDocInfo)==null)
			{
				docInfo=new com.ms.win32.DOCINFO();
				docInfo.lpszDocName=com.renvonix.executive.locale.LString.getLocalizedString("DLG_DrawingCommandFactory_809");
			}
			result=((docInfo == null)?com.ms.wfc.win32.Windows.StartDoc(hDC,inputDocInfo):com.ms.wfc.win32.Windows.StartDoc(hDC,docInfo));
			// Drawing and EndDoc happen only when StartDoc returned a positive result.
			if((result)>0)
			{
				if(result>0)
				{
					Graphics graphics=new Graphics(hDC);
					// The pen, brush and font in place before drawing are saved and put back after
					// all copies, and then the Graphics wrapper is disposed.
					Pen oldPen=graphics.getPen();
					Brush oldBrush=graphics.getBrush();
					Font oldFont=graphics.getFont();
					graphics.setOpaque(false);
					{
						int copy=0;
						
						// Each copy redraws the whole visible table with printing set to true, a
						// default Point as origin, and the same scale and margin. An nCopies of 0
						// or less draws nothing but still ends the document.
						while(copy<nCopies) 
						{
							PrintCommand.print(graphics,editorIn.getTable(),true,new Point(),scale,vertSize,horzSize,inputMargin);
							copy++;
						}
					}
					
					graphics.setFont(oldFont);
					graphics.setBrush(oldBrush);
					graphics.setPen(oldPen);
					graphics.dispose();
				}
				com.ms.wfc.win32.Windows.EndDoc(hDC);
			}
			// checkResult shows an error box only when StartDoc gave a negative result. A zero
			// result draws nothing and shows nothing.
			PrintCommand.checkResult(result);
		}
		
		public static MenuCommand newOptions(BOMEditor editor) 
		{
			MenuCommand cmd = new OptionsCommand(editor);
			
			
			return cmd;
		}
		public class OptionsCommand:MenuCommand
		{
			public readonly  BOMEditor editor;
			
			public override void execute() 
			{
				// Hands the editor to the options page, which shows it.
				BOMOptionsPage.show(this.editor);
			}
			public OptionsCommand(BOMEditor b):base()
			{
				this.editor=b;
			}
		}
		public static MenuCommand newRefresh(BOMEditor editor) 
		{
			MenuCommand cmd = new RefreshCommand(editor);
			
			
			return cmd;
		}
		public class RefreshCommand:MenuCommand
		{
			public readonly  BOMEditor editor;
			
			public override void execute() 
			{
				(this.editor.getGrid()).refresh();
			}
			public RefreshCommand(BOMEditor b):base()
			{
				this.editor=b;
			}
		}
		public static MenuCommand newResequenceItems(BOMEditor editor) 
		{
			MenuCommand cmd = new ResequenceItemsCommand(editor);
			
			
			return cmd;
		}
		public class ResequenceItemsCommand:MenuCommand
		{
			public readonly  BOMEditor editor;
			
			/// <summary>
			/// Calls the session's resequenceItems without consulting the grid selection.
			/// </summary>
			public override void execute() 
			{
				(this.editor.getSession()).resequenceItems();
			}
			public ResequenceItemsCommand(BOMEditor b):base()
			{
				this.editor=b;
			}
		}
		public static MenuCommand newSortItems(BOMEditor editor, bool ascending) 
		{
			MenuCommand cmd = new SortItemsCommand(editor,ascending);
			
			
			return cmd;
		}
		public class SortItemsCommand:MenuCommand
		{
			public readonly  BOMEditor editor;
			
			public readonly  bool ascending;
			public override void execute() 
			{
				// Uses only the first selected column. isAvailable allows the command only when
				// exactly one column, numbered 1 or more, is selected.
				int[] selCols=this.editor.getGrid().getSelColNums();
				(this.editor.getSession()).sort(selCols[0]-1,this.ascending);
			}
			
			public override bool isAvailable() 
			{
				int[] selCols=this.editor.getGrid().getSelColNums();
				// The single-column check comes first. areColumnsSelected is asked only when it
				// passes, and every other case returns false.
				return (((selCols.Length==1&&selCols[0]>=1)?(this.editor.getGrid().areColumnsSelected()):false));
				
			}
			
			public override com.renvonix.utils.Alerter getAlerter() 
			{
				com.renvonix.utils.Alerter alerter=this.editor.getSelectionAlerter();
				return(alerter);
			}
			
			
			public SortItemsCommand(BOMEditor b,bool c):base()
			{
				this.editor=b;
				this.ascending=c;
			}
		}
		public static MenuCommand newSetRowHeight(BOMEditor editor) 
		{
			MenuCommand cmd = new SetRowHeightCommand(editor);
			
			
			return cmd;
		}
		public class SetRowHeightCommand:MenuCommand
		{
			public readonly  BOMEditor editor;
			public class RowHeightResultHandler:com.renvonix.ui.DialogResultHandler
			{
				private  SetRowHeightCommand command;
				public readonly  com.renvonix.BOM.ui.BOMGrid grid;
				
				public readonly  com.renvonix.BOM.ui.StripSizePage page;
				public override void onOk() 
				{
					IBOMTableSession session=this.command.editor.getSession();
					(session).startRecordingAndObserving();
					// Apply-to-all resizes every grid row; otherwise only the currently selected
					// rows are resized. Either way, the changes sit inside one recording bracket.
					if((this.page).getApplyToAll())
					{
						this.command.autoSizeAllRows((this.page).getRowSize());
					}
					else
					{
						this.command.autoSizeRows((this.grid).getSelRowNums(),(this.page).getRowSize());
					}
					(session).stopRecordingAndObserving();
				}
				public RowHeightResultHandler(SetRowHeightCommand owner,com.renvonix.BOM.ui.StripSizePage c,com.renvonix.BOM.ui.BOMGrid e):base()
				{
					command = owner;
					this.page=c;
					this.grid=e;
				}
			}
			public override void execute() 
			{
				// The page's initial size is the header row height when the current cell is on the
				// header row. Otherwise it is the height of the current cell's record.
				com.renvonix.BOM.ui.StripSizePage page=new com.renvonix.BOM.ui.StripSizePage(true,(this.editor).getContext());
				com.renvonix.BOM.ui.BOMGrid grid=this.editor.getGrid();
				if((grid).getCurCell().rowPos==grid.getHeaderPosition()){
					page.setRowSize(((this.editor.getSession().getBOMTableWorkspace()
						.getOwnedBOMTable()).getHeaderRowHeight()));
				}
				else{
					// The current grid row becomes a record index by subtracting the row data
					// offset. For example, row 6 with an offset of 2 reads record 4.
					page.setRowSize(((this.editor.getSession().getBOMTableWorkspace()
						.getOwnedBOMTable().getRecord(grid.getCurCell().rowPos-grid.getRowDataOffset()))
						.getHeight()));
				}
				StandardDialog dialog=new StandardDialog(this.editor,page,
								67);
				dialog.showDialog(this.editor,new RowHeightResultHandler(this,page,grid));
				
			}
			
			public override bool isAvailable() 
			{
				//README auto size always checks all rows or selected rows, so explicit check for selection
				return this.editor.getGrid().areRowsSelected();
				
			}
			
			public override com.renvonix.utils.Alerter getAlerter() 
			{
				com.renvonix.utils.Alerter alerter=this.editor.getSelectionAlerter();
				return(alerter);
			}
			
			
			private  void  autoSizeAllRows(double rowHeight) 
			{
				// Builds the grid row numbers 0 to rowCount-1. With 4 rows this is {0,1,2,3}, and
				// autoSizeRows then skips row 0.
				int rowCount=this.editor.getGrid().getRowCount();
				int[] rows=new int[rowCount];
				{
					int index=0;
					
					while(index<rows.Length) 
					{
						rows[index]=index;
						index++;
					}
				}
				
				this.autoSizeRows(rows,rowHeight);
			}
			private  void  autoSizeRows(int[] rowIndices, double rowHeight) 
			{
				int rowDataOffset=this.editor.getGrid().getRowDataOffset();
				{
					int index=0;
					
					while(index<rowIndices.Length) 
					{
						int row=rowIndices[index];
						// Rows numbered below 1 are never resized.
						if(row<1)
						{
							index++;
							continue;
						}
						
						// The header row is sent to setHeaderRowHeight. Every other row is sent to
						// setRowHeight with its record index, row minus the row data offset.
						if(row==this.editor.getGrid().getHeaderPosition())
						{
							//README setHeaderRowHeight() includes auto size testing.
							(this.editor.getSession()).setHeaderRowHeight(rowHeight);
						}
						else
						{
							//README setRowHeight() includes auto size testing.
							(this.editor.getSession()).setRowHeight(row-rowDataOffset,rowHeight);
						}
						index++;
					}
				}
			}
			public SetRowHeightCommand(BOMEditor b):base()
			{
				this.editor=b;
			}
		}
		public static MenuCommand newTableStyle(BOMEditor editor, int tableStyle) 
		{
			MenuCommand cmd = new TableStyleCommand(editor,tableStyle);
			
			
			return cmd;
		}
		public class TableStyleCommand:MenuCommand
		{
			public readonly  BOMEditor editor;
			
			/// <summary>
			/// Style value compared against the low 8 bits of the table's stored style.
			/// </summary>
			public readonly  int tableStyle;
			public override void execute() 
			{
				(this.editor.getSession()).setTableStyle(this.tableStyle);
                // After the session applies the style, noteChanges is called on the editor's
                // general alerter.
                this.getAlerter().noteChanges();
			}
			
			public override bool isActive() 
			{
				// Compares only the low 8 bits of the stored style, so a stored 0x103 makes the
				// command holding 3 active. printRow reads bits 1 and 2 of the same value.
				bool active=((this.editor.getTable().getTableStyle()&(255))==this.tableStyle);
				return(active);
			}
			
			public override bool isStateful() 
			{
				bool stateful=true;
				return(stateful);
			}
			
			
			public override bool inSet() 
			{
				bool inSet=true;
				return(inSet);
			}
			
			public override com.renvonix.utils.Alerter getAlerter() 
			{
				com.renvonix.utils.Alerter alerter=this.editor.getAlerter();
				return(alerter);
			}
			
			
			public TableStyleCommand(BOMEditor b,int c):base()
			{
			this.editor=b;
				this.tableStyle=c;
			}
		}
		public static MenuCommand newUnhideRows(BOMEditor editor) 
		{
			MenuCommand cmd = new UnhideRowsCommand(editor);
			
			
			return cmd;
		}
		public class UnhideRowsCommand:MenuCommand
		{
			public readonly  BOMEditor editor;
			
			public override void execute() 
			{
				com.renvonix.BOM.ui.BOMGrid grid=this.editor.getGrid();
				IBOMTable table=this.editor.getTable();
				int headerPosition=grid.getHeaderPosition();
				int rowDataOffset=grid.getRowDataOffset();
				int[] selRows=grid.getSelRowNums();
				Sequence records=new com.fenvovio.jgl.Array();
				{
					int index=0;
					
					while(index<selRows.Length) 
					{
						int row=selRows[index];
						// As in HideRowsCommand, rows below 1 and the header row are skipped, and
						// the rest become records through the row data offset.
						if(row<1||row==headerPosition)
						{
							index++;
							continue;
						}
						
						IBOMRecord record=table.getRecord(row-rowDataOffset);
						(records).@add(record);
					index++;
					}
				}
				(this.editor.getSession()).unhideRecords(records);
			}
			
			
			public override bool isAvailable() 
			{
				com.renvonix.BOM.ui.BOMGrid grid=this.editor.getGrid();
				// Needs a row selection that the grid agrees can be unhidden.
				return (grid.areRowsSelected())&&(grid.canUnhideRows(grid.getSelRowNums()));
			}
			
			public override com.renvonix.utils.Alerter getAlerter() 
			{
				com.renvonix.utils.Alerter alerter=this.editor.getSelectionAlerter();
				return(alerter);
			}
			
			
			public UnhideRowsCommand(BOMEditor b):base()
			{
				this.editor=b;
			}
		}
		public static MenuCommand newUnhideColumns(BOMEditor editor) 
		{
			MenuCommand cmd = new UnhideColumnsCommand(editor);
			
			
			return cmd;
		}
		public class UnhideColumnsCommand:MenuCommand
		{
			public readonly  BOMEditor editor;
			
			public override void execute() 
			{
				com.renvonix.BOM.ui.BOMGrid grid=this.editor.getGrid();
				IBOMTable table=this.editor.getTable();
				int[] selCols=grid.getSelColNums();
				Sequence headers=new com.fenvovio.jgl.Array();
				{
					int index=0;
					
					while(index<selCols.Length) 
					{
						// Each selected grid column's header, at table index column minus 1, is
						// collected so unhideColumns gets header objects in selection order.
						IBOMColumnHeader header=table.getColumnHeader(selCols[index]-1);
						headers.@add(header);
						index++;
					}
				}
				(this.editor.getSession()).unhideColumns(headers);
			}
			public UnhideColumnsCommand(BOMEditor b):base()
			{
				this.editor=b;
			}
		}
		
		public static MenuCommand newUpdateTable(BOMEditor editor) 
		{
			MenuCommand cmd = new UpdateTableCommand(editor);
			
			
			return cmd;
		}
		public class UpdateTableCommand:MenuCommand
		{
			public readonly  BOMEditor editor;
			
			public override void execute() 
			{
				// The old cursor is saved before the wait cursor is set. The finally block
				// restores it even if updateTable throws.
				Cursor oldCursor=this.editor.getCursor();
				try
				{
					this.editor.setCursor(Cursor.WAIT);
					// updateTable's result decides whether the editor can still be edited. The
					// change alerter is notified only after that flag is applied.
					bool canEdit=((this.editor.getSession()).updateTable(ClientContext.getSingleton().getUserContext()));
					this.editor.setCanEdit(canEdit);
                    this.editor.getChangeAlerter().noteChanges();
				}
				finally
				{
					this.editor.setCursor(oldCursor);
				}
			}
			
			public override bool isAvailable() 
			{
				// Available only when the editor's session is its own root session, compared by
				// reference.
				return (this.editor.getSession()).getRootSession() == this.editor.getSession();
				
			}
			public UpdateTableCommand(BOMEditor b):base()
			{
				this.editor=b;
			}
		}
		public static MenuCommand newUseSystemValue(BOMEditor editor) 
		{
			MenuCommand cmd = new UseSystemValueCommand(editor);
			
			
			return cmd;
		}
		public class UseSystemValueCommand:MenuCommand
		{
			public readonly  BOMEditor editor;
			
			public override void execute() 
			{
				com.renvonix.BOM.ui.BOMGrid grid=this.editor.getGrid();
				IBOMTable table=this.editor.getTable();
				IBOMTableSession session=this.editor.getSession();
				int[] selCols=grid.getSelColNums();
				int[] selRows=grid.getSelRowNums();
				int rowDataOffset=grid.getRowDataOffset();
				(session).startRecordingAndObserving();
				{
					int rowIndex=0;
					
					while(rowIndex<selRows.Length) 
					{
						{
							int colIndex=0;
							
							while(colIndex<selCols.Length) 
							{
								{
									// Row and column are worked out per cell. Rows outside the
									// record range and negative columns are skipped.
									int row=selRows[rowIndex]-rowDataOffset;
									int column=selCols[colIndex]-1;
									if(row<0||row>=table.getRecordCount()||column<0)
									{
										colIndex++;
										continue;
									}
									
									// Writes back the table's original value for the cell. A null
									// original leaves the cell unchanged.
									String original=table.getValueOriginal(row,column);
									if((original)!=null)
									{
										(session).setCellValue(row,column,original);
									}
								}
									colIndex++;
							}
						}
							rowIndex++;
					}
				}
				(session).stopRecordingAndObserving();
			}
			
			public override bool isAvailable() 
			{
				com.renvonix.BOM.ui.BOMGrid grid=this.editor.getGrid();
				IBOMTable table=this.editor.getTable();
				// Looks only at the single column returned by getSelCol, not at the whole
				// selection.
				int selCol=grid.getSelCol();
				int columnCount=table.getColumnHeaderCount();
				// If the header is null, these defaults stay in place and the command ends up
				// available.
				int dataType=0;
				int propertyType=2;
				bool available=false;
				if(columnCount==0)
				{
					available=false;
				}
				else
				{
					IBOMColumnHeader header=table.getColumnHeader(selCol-1);
					if((header)!=null)
					{
						dataType=header.getDataType();
						propertyType=header.getPropertyType();
					}
					// Unavailable only when the property type is 16 and the data type is not 3.
					// Data type 1 with property type 16 gives false, while data type 3 with
					// property type 16 gives true.
					available=!((dataType!=3)&&(propertyType==16));
				}
				
				return available;
			}
			
			public override com.renvonix.utils.Alerter getAlerter() 
			{
				com.renvonix.utils.Alerter alerter=this.editor.getSelectionAlerter();
				return(alerter);
			}
			
			public UseSystemValueCommand(BOMEditor b):base()
			{
				this.editor=b;
			}
		}
		public static MenuCommand newViewHiddenRows(BOMEditor editor) 
		{
			MenuCommand cmd = new ViewHiddenRowsCommand(editor);
			
			
			return cmd;
		}
		public class ViewHiddenRowsCommand:MenuCommand
		{
			public readonly  BOMEditor editor;
			
			public override void execute() 
			{
				// Toggles whether the grid shows hidden rows. isActive reads that setting back
				// from the grid.
				this.editor.getGrid().toggleHiddenRows();
			}
			
			public override bool isStateful() 
			{
				bool stateful=true;
				return(stateful);
			}
			
			public override bool isActive() 
			{
				bool active=this.editor.getGrid().isShowingHiddenRows();
				return(active);
			}
			
			public override com.renvonix.utils.Alerter getAlerter() 
			{
				com.renvonix.utils.Alerter alerter=this.editor.getSelectionAlerter();
				return(alerter);
			}
			
			
			public ViewHiddenRowsCommand(BOMEditor b):base()
			{
				this.editor=b;
			}
		}
		public static MenuCommand newViewHiddenColumns(BOMEditor editor) 
		{
			MenuCommand cmd = new ViewHiddenColumnsCommand(editor);
			
			
			return cmd;
		}
		public class ViewHiddenColumnsCommand:MenuCommand
		{
			public readonly  BOMEditor editor;
			
			public override void execute() 
			{
				this.editor.getGrid().toggleHiddenCols();
			}
			
			public override bool isActive() 
			{
				// The shown state is the grid's current hidden-column visibility, flipped by
				// execute through toggleHiddenCols.
				bool active=this.editor.getGrid().isShowingHiddenCols();
				return(active);
			}
			
			public ViewHiddenColumnsCommand(BOMEditor b):base()
			{
				this.editor=b;
			}
		}
		
		public abstract partial class PrintCommand:MenuCommand
		{
			/// <summary>The editor whose table is printed.</summary>
			protected BOMEditor _enclosing;

			/// <summary>
			/// Draws the table's visible columns and rows on one page: the header row, then each
			/// visible record, from <paramref name="origin"/> plus the margin (millimetres) on. The
			/// table's widths and heights are millimetres; on a printer (printing) the page size is
			/// too, else it is in the graphics' units (the preview pane). Everything is scaled by
			/// <paramref name="scale"/>; rows that do not fit on the page are left off.
			/// </summary>
			public static void print(Graphics graphics, com.renvonix.BOM.IBOMTable table, bool printing, Point origin,
						double scale, int pageHeight, int pageWidth, double margin)
			{
				// Device units per millimetre, scaled: the logical size for 1.0 divided by 25.4,
				// times scale. If getLogicalSizeX(1.0f) gives 600 and scale is 1, this is about
				// 23.6.
				double unitsPerMM = graphics.getLogicalSizeX(1.0f) / 25.4 * scale;
				// On a printer, the page height is in millimetres and takes the same factor. In
				// preview, it is already in graphics units and takes only scale.
				double pageScale = printing ? unitsPerMM : scale;
				// The margin moves the left and top edges. The bottom limit is the scaled page
				// height from origin.y.
				int xOffset = origin.x + (int)(margin * unitsPerMM);
				int top = origin.y + (int)(margin * unitsPerMM);
				int bottom = origin.y + (int)(pageHeight * pageScale);
				Sequence headers = table.getColumnHeaders(true);
				// bars holds the cumulative column edges, starting at 0. Widths of 10 mm and 20 mm
				// at 23.6 units per mm give {0,236,708}, with each width truncated before it is
				// added.
				int[] bars = new int[headers.size() + 1];
				int[] headerAlignment = new int[headers.size()];
				com.fenvovio.jgl.Array headerNames = new com.fenvovio.jgl.Array();
				for (int i = 0; i < headers.size(); i++)
				{
					com.renvonix.BOM.IBOMColumnHeader header = (com.renvonix.BOM.IBOMColumnHeader)headers.at(i);
					bars[i + 1] = bars[i] + (int)(header.getWidth() * unitsPerMM);
					headerAlignment[i] = header.getHeaderAlignment();
					headerNames.add(header.getDisplayName());
				}
				int rowHeight = (int)(table.getHeaderRowHeight() * unitsPerMM);
				// Nothing is drawn when there are no visible columns or the header row alone does
				// not fit above the bottom limit.
				if (headers.size() == 0 || top + rowHeight > bottom)
				{
					return;
				}
				int tableStyle = table.getTableStyle();
				// The header row is drawn first, and top moves to the start of the next row.
				top = printRow(graphics, headerAlignment, tableStyle, headerNames, rowHeight, bars, xOffset, top);
				Sequence records = table.getRecords(true);
				for (int i = 0; i < records.size(); i++)
				{
					com.renvonix.BOM.IBOMRecord record = (com.renvonix.BOM.IBOMRecord)records.at(i);
					rowHeight = (int)(record.getHeight() * unitsPerMM);
					// The first record that would cross the bottom limit ends the page. Later,
					// shorter records are not tried.
					if (top + rowHeight > bottom)
					{
						break;
					}
					top = printRow(graphics, record.getAlignments(true), tableStyle, record.getValues(true), rowHeight, bars, xOffset, top);
				}
			}

			public static bool checkResult(int result) 
			{
				if(result < 0) 
				{
					FlatMessageBox.show(com.ms.wfc.util.Utils.getSystemErrorMessage(com.ms.wfc.win32.Windows.GetLastError()),"Error While Printing",16);
				}
				// Returns false for a positive result and true for zero or negative. The error box
				// is shown only for negative results.
				return(result>0)?false:true;
			}
			private static int printRow(Graphics graphics, int[] alignment, int tableStyle, 
							Sequence values, int rowHeight, int[] bars, int xOffset, int topOfRow) 
			{
				// Text padding scaled from 4 units at 96 per unit of logical size, using integer
				// arithmetic. A logical size of 600 gives 4*600/96 = 25.
				int textPadding = ((4)*(graphics.getLogicalSizeX(1.0f)))/(96);
				int topOfNextRow=(topOfRow)+(rowHeight);
#pragma warning	disable 219
				// Bit 2 of the style draws a vertical line at the left of every column. Bit 1
				// draws the row's top and bottom lines.
				bool isVLineSeparatorStyle=(((tableStyle)&(2))>(0));
				bool isBoxLineStyle=(((tableStyle)&(1))>(0));
#pragma warning	restore 219
				//README draw text in the middle of the row vertically, and clipped
				//README horizontally if needed.
				ForwardIterator iterator= values.start();
				// The last entry of bars is the right edge of the final column.
				int lastBar=((bars).Length)-(1);
				int column=0;
				while(iterator.hasMoreElements()){
				
					// Starts from format 36 and adds 1 for alignment code 2 or 2 for code 4. Any
					// other code keeps the base format.
					int format=36;
					switch(alignment[column]){
						case(2):format|=1;break;
						case(4):format|=2;break;
					}
					// The left edge of the first column is always drawn. Inner column lines are
					// drawn only with the vertical-separator style.
					if(isVLineSeparatorStyle||(column)==0){
						graphics.drawLine(bars[column]+xOffset,topOfRow,bars[column]+xOffset,
													topOfNextRow);
					}
					// The text rectangle is inset by the padding on both sides. With bars 0 and
					// 236 and padding 25, it starts at xOffset+25 and is 186 wide.
					graphics.drawString(iterator.nextElement().ToString(),new Rectangle(bars[column]+textPadding+xOffset,topOfRow,(bars[column+1])-(bars[column])-(textPadding)*(2),rowHeight),format);
				
				        column++;
				}
				// The right edge of the last column is drawn for every row, whatever the style.
				graphics.drawLine(bars[lastBar]+xOffset,topOfRow,bars[lastBar]+xOffset,
							topOfNextRow);
				// The box style adds horizontal lines across the full table width at the row's top
				// and bottom.
				if(isBoxLineStyle)
				{
					graphics.drawLine(bars[0]+xOffset,topOfRow,bars[lastBar]+xOffset,
								topOfRow);
					graphics.drawLine(bars[0]+xOffset,topOfNextRow,bars[lastBar]+xOffset,
								topOfNextRow);
				}
				// Returns the top of the next row, so print can chain rows and test each one
				// against the bottom limit.
				return(topOfNextRow);
			}
		}
		
		/// <summary>
		/// Linear search for an exact match. It returns false for an empty array and stops at the
		/// first hit.
		/// </summary>
		private static bool isNumberInArray(int number, int[] array) 
		{
			{
#pragma warning disable 219
				int index=0;
#pragma warning restore 219
				
				while((index)<array.Length) {
					if(number == array[index]){
						return true;
					}
					index++;
				}
			}
			return false;
		}
	}
}
