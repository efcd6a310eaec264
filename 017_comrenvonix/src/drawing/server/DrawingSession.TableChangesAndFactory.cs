/*
 * Holds undo/redo change items for a drawing session, plus the factory that creates drawing
 * sessions. Each nested change class extends ChangeItem and keeps the owning session and the
 * values it needs for both directions. implementApply makes the edit and implementUnapply reverses
 * it, either by writing workspace properties, by re-resolving callout item numbers from a BOM
 * table, or by calling the session's table row and column remove and insert routines. Every apply
 * and unapply returns null. DrawingSessionFactory builds each session with
 * DrawingSession.newInstance, initializes it for the requested source, and most of its paths then
 * register it with addSession.
 */
using System;
using java.lang;
using com.fenvovio.jgl;
using DwgDrawing = com.renvonix.dwg.DwgDrawing;

namespace com.renvonix.drawing.server
{
	public partial class DrawingSession : com.renvonix.engineering.server.EngineeringSession, IDrawingSession, IDrawingSessionReplicatedInternal, com.renvonix.engineering.server.IEngineeringSessionServerOnly, com.renvonix.engineering.IModifyDimensionSession, com.renvonix.engineering.server.IModifyDimensionSessionInternal
	{
		/// <summary>
		/// Switches the workspace property "BOM View Max Height" between two doubles fixed at
		/// construction, boxing each as a java.lang.Double on every call. The constructor never
		/// reads the current value, so the caller must pass the height being replaced as
		/// oldMaxHeight. Example: built with newMaxHeight 120.0 and oldMaxHeight 80.0, apply stores
		/// 120.0 and unapply stores 80.0, no matter what the property held in between.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class BomMaxHeightChange : com.renvonix.utils.ChangeItem
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DrawingSession session;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly double newMaxHeight;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly double oldMaxHeight;
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override  object implementApply()
			{
				session.workspace.setProperty("BOM View Max Height", (new java.lang.Double(newMaxHeight)));
				object result = null;
				
				return result;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override  object implementUnapply()
			{
				session.workspace.setProperty("BOM View Max Height", (new java.lang.Double(oldMaxHeight)));
				object result = null;
				
				return result;
			}
			
			public  BomMaxHeightChange(DrawingSession session, double newMaxHeight, double oldMaxHeight) : base()
			{
				this.session = session;
				if (session == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				}
				this.newMaxHeight = newMaxHeight;
				this.oldMaxHeight = oldMaxHeight;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual  object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				object result = base.MemberwiseClone();
				
				return result;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override  System.String ToString()
			{
				System.String result = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				
				return result;
			}
			
		}
		
		/// <summary>
		/// Does nothing on apply. On unapply it recomputes the view's block-definition extents and
		/// then posts a select note for the view through the session's observation context.
		/// RefreshViewOnApplyChange below is its mirror image, refreshing on apply and doing
		/// nothing on unapply.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class RefreshViewOnUnapplyChange : com.renvonix.utils.ChangeItem
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DrawingSession session;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DrawingView view;
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override  object implementApply()
			{
				object result = null;
				
				return result;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override  object implementUnapply()
			{
				// Extents are recomputed before the note is posted, so the note is sent after the
				// view's extents reflect the undone state.
				view.updateBlockDefinitionExtents();
				session.getObservationContext().newSelectNote(view);
				object result = null;
				
				return result;
			}
			
			public  RefreshViewOnUnapplyChange(DrawingSession session, DrawingView view) : base()
			{
				this.session = session;
				if (session == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				}
				this.view = view;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual  object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				object result = base.MemberwiseClone();
				
				return result;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override  System.String ToString()
			{
				System.String result = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				
				return result;
			}
			
		}
		
		/// <summary>
		/// Mirror of RefreshViewOnUnapplyChange. Apply recomputes the view's block-definition
		/// extents and then posts a select note for the view. Unapply does nothing, so reversing
		/// this item leaves the view's extents as they are.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class RefreshViewOnApplyChange : com.renvonix.utils.ChangeItem
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DrawingSession session;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DrawingView view;
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override  object implementApply()
			{
				// Same update-then-notify order as the unapply variant, so the note is posted only
				// after the extents have been recomputed.
				view.updateBlockDefinitionExtents();
				session.getObservationContext().newSelectNote(view);
				object result = null;
				
				return result;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override  object implementUnapply()
			{
				object result = null;
				
				return result;
			}
			
			public  RefreshViewOnApplyChange(DrawingSession session, DrawingView view) : base()
			{
				this.session = session;
				if (session == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				}
				this.view = view;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual  object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				object result = base.MemberwiseClone();
				
				return result;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override  System.String ToString()
			{
				System.String result = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				
				return result;
			}
			
		}
		
		/// <summary>
		/// Re-resolves a callout's displayed item number and its override from their BOM record IDs
		/// using bomTable. Apply first saves the callout's current strings and unapply writes them
		/// back. The saved values are taken in apply rather than in the constructor, so they are
		/// null until apply has run at least once.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class CalloutItemNumberChange : com.renvonix.utils.ChangeItem
		{
			/// <summary>
			/// Item-number text saved by the latest implementApply and written back by
			/// implementUnapply. Together with lastItemNumberOverride, this is the only mutable
			/// state in the item.
			/// </summary>
			private System.String lastItemNumber;
			
			private System.String lastItemNumberOverride;
			
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DrawingSession session;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.BOM.IBOMTable bomTable;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly CalloutAnnotation callout;
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override  object implementApply()
			{
				this.lastItemNumber = callout.getItemNumber();
				this.lastItemNumberOverride = callout.getItemNumberOverride();
				com.renvonix.BOM.BOMRecordID newBOMRecordID = callout.getBOMRecordID();
				com.renvonix.BOM.BOMRecordID newBOMRecordIDOverride = callout.getBOMRecordIDOverride();
				// A null record ID leaves the item number as it was, while its saved copy still
				// gets rewritten on unapply. When the table has no number for the ID, "?" is shown
				// instead. Example: an ID the table maps to "3" sets "3", and an ID the table
				// returns null for sets "?".
				if (newBOMRecordID != null)
				{
					System.String newItemNumber = bomTable.getItemNumberForBOMRecordID(newBOMRecordID);
					callout.setItemNumber((newItemNumber == null)?"?":newItemNumber);
				}
				// The override is resolved independently of the main number, so either one, both
				// or neither may change in a single apply.
				if (newBOMRecordIDOverride != null)
				{
					System.String newItemNumberOverride = bomTable.getItemNumberForBOMRecordID(newBOMRecordIDOverride);
					callout.setItemNumberOverride((newItemNumberOverride == null)?"?":newItemNumberOverride);
				}
				object result = null;
				
				return result;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override  object implementUnapply()
			{
				// Restores both strings at once, including a value that apply did not change
				// because its record ID was null.
				callout.setItemNumber(this.lastItemNumber);
				callout.setItemNumberOverride(this.lastItemNumberOverride);
				object result = null;
				
				return result;
			}
			
			public  CalloutItemNumberChange(DrawingSession session, CalloutAnnotation callout, com.renvonix.BOM.IBOMTable bomTable) : base()
			{
				this.session = session;
				if (session == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				}
				this.callout = callout;
				this.bomTable = bomTable;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual  object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				object result = base.MemberwiseClone();
				
				return result;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override  System.String ToString()
			{
				System.String result = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				
				return result;
			}
			
		}
		
		/// <summary>
		/// Removes one table column and can put it back. Apply hands the column identified by
		/// columnCell to session.implementRemoveColumn. Unapply hands removedCells and
		/// referenceCell to session.implementInsertColumn. The constructor takes removedCells and
		/// referenceCell ready-made; this class does not collect them itself.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class RemoveColumnChange : com.renvonix.utils.ChangeItem
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DrawingSession session;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly Sequence removedCells;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly ITableCell columnCell;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly IDrawingTable table;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly ITableCell referenceCell;
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override  object implementApply()
			{
				// The interface-typed fields are cast to the concrete server DrawingTable and
				// TableCell. Any other implementation of IDrawingTable or ITableCell fails here
				// with an invalid cast.
				session.implementRemoveColumn((com.renvonix.drawing.server.DrawingTable) table, (com.renvonix.drawing.server.TableCell) columnCell);
				object result = null;
				
				return result;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override  object implementUnapply()
			{
				// The same removedCells Sequence instance is passed on every unapply; nothing in
				// this class copies it. The trailing 3 is passed through as given.
				session.implementInsertColumn((com.renvonix.drawing.server.DrawingTable) table, (com.renvonix.drawing.server.TableCell) referenceCell, removedCells, 3);
				object result = null;
				
				return result;
			}
			
			public  RemoveColumnChange(DrawingSession session, IDrawingTable table, ITableCell columnCell, ITableCell referenceCell, Sequence removedCells) : base()
			{
				this.session = session;
				if (session == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				}
				this.table = table;
				this.columnCell = columnCell;
				this.referenceCell = referenceCell;
				this.removedCells = removedCells;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual  object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				object result = base.MemberwiseClone();
				
				return result;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override  System.String ToString()
			{
				System.String result = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				
				return result;
			}
			
		}
		
		/// <summary>
		/// Row counterpart of RemoveColumnChange. Apply removes the row identified by rowCell
		/// through session.implementRemoveRow. Unapply reinserts removedCells at referenceCell
		/// through session.implementInsertRow. The same concrete-type casts apply to table and both
		/// cells.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class RemoveRowChange : com.renvonix.utils.ChangeItem
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DrawingSession session;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly IDrawingTable table;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly Sequence removedCells;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly ITableCell rowCell;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly ITableCell referenceCell;
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override  object implementApply()
			{
				session.implementRemoveRow((com.renvonix.drawing.server.DrawingTable) table, (com.renvonix.drawing.server.TableCell) rowCell);
				object result = null;
				
				return result;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override  object implementUnapply()
			{
				// Passes 1 as the trailing argument, where the column variant passes 3. Both
				// values are handed on unchanged.
				session.implementInsertRow((com.renvonix.drawing.server.DrawingTable) table, (com.renvonix.drawing.server.TableCell) referenceCell, removedCells, 1);
				object result = null;
				
				return result;
			}
			
			public  RemoveRowChange(DrawingSession session, IDrawingTable table, ITableCell rowCell, ITableCell referenceCell, Sequence removedCells) : base()
			{
				this.session = session;
				if (session == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				}
				this.table = table;
				this.rowCell = rowCell;
				this.referenceCell = referenceCell;
				this.removedCells = removedCells;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual  object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				object result = base.MemberwiseClone();
				
				return result;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override  System.String ToString()
			{
				System.String result = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				
				return result;
			}
			
		}
		
		/// <summary>
		/// Switches the workspace property "Drawing Table Vertical Alignment". The new value is an
		/// int that is boxed on each apply. The old value is kept as the boxed java.lang.Integer
		/// supplied by the caller; it may be null and is written back exactly as given.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class TableVerticalAlignmentChange : com.renvonix.utils.ChangeItem
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DrawingSession session;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly java.lang.Integer oldAlignment;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly int newAlignment;
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override  object implementApply()
			{
				session.workspace.setProperty("Drawing Table Vertical Alignment", (new java.lang.Integer(newAlignment)));
				object result = null;
				
				return result;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override  object implementUnapply()
			{
				session.workspace.setProperty("Drawing Table Vertical Alignment", oldAlignment);
				object result = null;
				
				return result;
			}
			
			public  TableVerticalAlignmentChange(DrawingSession session, int newAlignment, java.lang.Integer oldAlignment) : base()
			{
				this.session = session;
				if (session == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				}
				this.newAlignment = newAlignment;
				this.oldAlignment = oldAlignment;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual  object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				object result = base.MemberwiseClone();
				
				return result;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override  System.String ToString()
			{
				System.String result = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				
				return result;
			}
			
		}
		
		/// <summary>
		/// Applies a single table text-format edit described by the change pair. Unapply restores
		/// the font description, the font color and the horizontal alignment together from the
		/// three old values, whichever one was actually edited. Callers must therefore supply the
		/// current value of all three properties, not only the one being changed.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class TableTextFormatChange : com.renvonix.utils.ChangeItem
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DrawingSession session;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly java.lang.Integer oldColor;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.utils.FontDescription oldFont;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly java.lang.Integer oldHorizontalAlignment;
			
			/// <summary>
			/// The first element is a java.lang.Integer that selects the property and the second
			/// element is the new value. Selector 0 expects a WFC Font, 1 expects a WFC Color, and
			/// 2 expects a java.lang.Integer alignment.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly Pair change;
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override  object implementApply()
			{
				// Unboxing fails with a cast exception if first is not an Integer. The three tests
				// compare against distinct values, so at most one branch runs, and any other
				// selector makes apply a no-op.
				int firstInt = ((java.lang.Integer) change.first).intValue();
				if (firstInt == 0)
				{
					// The Font is wrapped in a new FontDescription before it is stored, so the
					// property holds that wrapper and not the UI font object itself.
					com.ms.wfc.ui.Font f = (com.ms.wfc.ui.Font) change.second;
					session.workspace.setProperty("Drawing Table Font Description", (new com.renvonix.utils.FontDescription(f)));
				}
				if (firstInt == 1)
				{
					com.ms.wfc.ui.Color c = (com.ms.wfc.ui.Color) change.second;
					// The Color is converted to an int by ColorScheme.convertWFCColorToColorInt
					// and stored boxed. This is the same representation that oldColor is expected
					// to hold when unapply writes it back.
					session.workspace.setProperty("Drawing Table Font Color", (new java.lang.Integer(com.renvonix.utils.ColorScheme.convertWFCColorToColorInt(c))));
				}
				if (firstInt == 2)
				{
					session.workspace.setProperty("Drawing Table Horizontal Alignment", ((java.lang.Integer) change.second));
				}
				object result = null;
				
				return result;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override  object implementUnapply()
			{
				// All three properties are rewritten, so an apply that touched only the color
				// still resets the font and alignment to the values captured at construction.
				session.workspace.setProperty("Drawing Table Font Description", this.oldFont);
				session.workspace.setProperty("Drawing Table Font Color", this.oldColor);
				session.workspace.setProperty("Drawing Table Horizontal Alignment", this.oldHorizontalAlignment);
				object result = null;
				
				return result;
			}
			
			public  TableTextFormatChange(DrawingSession session, Pair change, com.renvonix.utils.FontDescription oldFont, java.lang.Integer oldColor, java.lang.Integer oldHorizontalAlignment) : base()
			{
				this.session = session;
				if (session == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				}
				this.change = change;
				this.oldFont = oldFont;
				this.oldColor = oldColor;
				this.oldHorizontalAlignment = oldHorizontalAlignment;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual  object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				object result = base.MemberwiseClone();
				
				return result;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override  System.String ToString()
			{
				System.String result = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				
				return result;
			}
			
		}
		
	}
	
	/// <summary>
	/// Creates drawing sessions for each way one can start: empty from a template, imported from a
	/// remote file, replay, replicated from a repository version, or loaded from a serialized
	/// repository workspace. Each path calls DrawingSession.newInstance, passing this factory, the
	/// user context and a small integer that differs by path, then initializes the session and in
	/// most paths registers it with addSession.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/drawing/IDrawingSessionFactory;")]
	public class DrawingSessionFactory : com.renvonix.engineering.server.EngineeringSessionFactory, IDrawingSessionFactory
	{
		/// <summary>
		/// Forwards the parameters to EngineeringSessionFactory; this class adds no fields of its
		/// own.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public  DrawingSessionFactory(System.String[] parameters) : base(parameters)
		{
		}
		
		/// <summary>
		/// Creates the session, initializes an empty drawing from the template, default name, scale
		/// numerator and denominator, and sheet size, and only then registers it. If initialization
		/// throws, the session is never added.
		/// </summary>
		public virtual IDrawingSession newEmptyDrawingSession(com.renvonix.admin.UserContext userContext, com.renvonix.utils.Profile userProfile, System.String defaultName, com.renvonix.repository.RepositoryVersionReference template, double scaleNumerator, double scaleDenominator, com.renvonix.geometry.ExtentUV sheetSize)
		{
			com.renvonix.drawing.server.DrawingSession newDrawingSession = DrawingSession.newInstance(this, userContext, 0);
			newDrawingSession.initializeEmptyDrawing(userProfile, defaultName, template, scaleNumerator, scaleDenominator, sheetSize);
			this.addSession(newDrawingSession);
			com.renvonix.drawing.IDrawingSession result = newDrawingSession;
			
			return result;
		}
		
		/// <summary>
		/// Convenience overload that calls the full newImportedSession with a freshly constructed
		/// ImportFileOperationOptions.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual IDrawingSession newImportedSession(com.renvonix.admin.UserContext userContext, com.renvonix.utils.Profile userProfile, com.renvonix.net.RemoteFile remoteFile, com.renvonix.net.Out @out, com.renvonix.utils.IBusyBodyContextObject busyBodyKey)
		{
			com.renvonix.drawing.IDrawingSession result = this.newImportedSession(userContext, userProfile, remoteFile, @out, (new com.renvonix.engineering.ImportFileOperationOptions()), busyBodyKey);
			
			return result;
		}
		
		/// <summary>
		/// The profiling frame is pushed inside the try and popped in the finally, so it is popped
		/// on success, on the null return and on an exception. Before the import runs, the new
		/// session's busy-body context is linked to the one looked up by busyBodyKey. The session
		/// is registered and marked dirty only when initializeImportedWorkspace leaves it with a
		/// workspace.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual IDrawingSession newImportedSession(com.renvonix.admin.UserContext userContext, com.renvonix.utils.Profile userProfile, com.renvonix.net.RemoteFile remoteFile, com.renvonix.net.Out @out, com.renvonix.engineering.ImportFileOperationOptions importFileOptions, com.renvonix.utils.IBusyBodyContextObject busyBodyKey)
		{
			object profilingPopper = null;
			
			try
			{
				profilingPopper = com.renvonix.utils.Profiling.pushMethod("DrawingSessionFactory.newImportedSession");
				com.renvonix.drawing.server.DrawingSession newDrawingSession = DrawingSession.newInstance(this, userContext, 0);
				com.renvonix.utils.BusyBodyManager.add(newDrawingSession.getBusyBodyContext(), com.renvonix.utils.BusyBodyManager.get(busyBodyKey));
				// Forces healing off by setting it on the caller's options object, so the caller
				// sees the change afterwards. The short overload passes a fresh object, so it is
				// not affected.
				importFileOptions.setHealOnImport(false);
				newDrawingSession.initializeImportedWorkspace(userProfile, remoteFile, importFileOptions, @out);
				if (newDrawingSession.getWorkspace() == null)
				{
					// File was not imported, the workspace is not valid.
					return null;
				}
				this.addSession(newDrawingSession);
				// Marked dirty after it has been added, so the imported session starts out as
				// modified.
				newDrawingSession.makeDirty();
				com.renvonix.drawing.IDrawingSession result = newDrawingSession;
				
				return result;
			}
			finally
			{
				com.renvonix.utils.Profiling.popMethod(profilingPopper);
			}
		}
		
		/// <summary>
		/// Creates and registers a session with no initialization step; any content has to be
		/// supplied to it later.
		/// </summary>
		public virtual IDrawingSession newReplaySession(com.renvonix.admin.UserContext userContext)
		{
			com.renvonix.drawing.server.DrawingSession newDrawingSession = DrawingSession.newInstance(this, userContext, 1);
			this.addSession(newDrawingSession);
			com.renvonix.drawing.IDrawingSession result = newDrawingSession;
			
			return result;
		}
		
		/// <summary>
		/// With a null copyVersion, returns the bare new session without a replication copy.
		/// Otherwise it locates the repository from the version's repository identifier, fetches
		/// that version's serialized workspace, and installs it as the session's replication copy.
		/// This path does not call addSession.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual IDrawingSession newReplicatedSession(com.renvonix.net.collaboration.ICollaborationModerator collaborationModerator, com.renvonix.admin.UserContext userContext, com.renvonix.utils.Profile userProfile, com.renvonix.repository.RepositoryVersionReference copyVersion)
		{
			com.renvonix.drawing.server.DrawingSession newDrawingSession = DrawingSession.newInstance(this, userContext, 0);
			if (copyVersion != null)
			{
				com.renvonix.repository.IRepository repository = com.renvonix.repository.RepositoryProviderManager.getSingleton().getRepository(userContext, copyVersion.getRepositoryIdentifier());
				com.renvonix.utils.ISerializedWorkspace serializedWorkspace = repository.getItemVersionWorkspace(userContext, copyVersion, copyVersion.getVersionNumber(), false);
				// The workspace is moved local and then narrowed, the same sequence
				// newRepositorySession uses. The narrowed result is cast to the concrete
				// SerializedWorkspace, which throws if narrow yields another type.
				com.renvonix.net.Orb.getSingleton().moveObjectLocal(serializedWorkspace);
				newDrawingSession.setReplicationCopy((com.renvonix.utils.SerializedWorkspace) com.renvonix.net.Orb.getSingleton().narrow(serializedWorkspace));
			}
			com.renvonix.drawing.IDrawingSession result = newDrawingSession;
			
			return result;
		}
		
		/// <summary>
		/// Makes the passed workspace local and narrows it to SerializedWorkspace before any
		/// session exists, so a failed cast leaves nothing to register. The root session is flagged
		/// as loading before initializeRepositoryWorkspace runs. The session is registered and then
		/// receives the busy-body context from busyBodyKey through its session broker. The
		/// profiling frame is popped in the finally block.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual IDrawingSession newRepositorySession(com.renvonix.admin.UserContext userContext, com.renvonix.repository.RepositoryVersionReference version, com.renvonix.utils.ISerializedWorkspace workspace, com.renvonix.utils.IBusyBodyContextObject busyBodyKey)
		{
			object profilingPopper = null;
			
			try
			{
				profilingPopper = com.renvonix.utils.Profiling.pushMethod("DrawingSessionFactory.newRepositorySession");
				com.renvonix.net.Orb.getSingleton().moveObjectLocal(workspace);
				com.renvonix.utils.SerializedWorkspace cwsWorkspace = (com.renvonix.utils.SerializedWorkspace) com.renvonix.net.Orb.getSingleton().narrow(workspace);
				com.renvonix.drawing.server.DrawingSession newDrawingSession = DrawingSession.newInstance(this, userContext, 2);
				newDrawingSession.getRootSession().setSessionLoadingStatus(true);
				newDrawingSession.initializeRepositoryWorkspace(version, cwsWorkspace);
				this.addSession(newDrawingSession);
				newDrawingSession.getSessionBroker().setBusyBodyContext(busyBodyKey);
				return newDrawingSession;
			}
			finally
			{
				com.renvonix.utils.Profiling.popMethod(profilingPopper);
			}
		}
		
		/// <summary>
		/// Reports the unit value that DwgDrawing.getAcadUnit returns for the named file, passed
		/// through unchanged.
		/// </summary>
		public virtual int getAcadUnit(System.String fileName)
		{
			int result = DwgDrawing.getAcadUnit(fileName);
			
			return result;
		}
		
	}
	
}
