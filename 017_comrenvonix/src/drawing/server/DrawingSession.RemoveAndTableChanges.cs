/*
 * Undo and redo records for a drawing session: table edits, sheet and view removal, dimension
 * styles, view planes, section hatching, and decorator and hole-annotation visibility. Each
 * ChangeItem stores its target together with the values needed in both directions. implementApply
 * makes the change and implementUnapply reverts it, either by calling the owning session's
 * implement* methods or by setting the target directly and posting a note through the session's
 * observation context. The remove items are different: implementRemove hands back a Restorer, and
 * restoring is done later by calling that Restorer. ViewRestorer rebuilds a removed view together
 * with everything that depended on it.
 */
using com.renvonix.design;
using com.renvonix.utils;

namespace com.renvonix.drawing.server
{
	public partial class DrawingSession : com.renvonix.engineering.server.EngineeringSession, IDrawingSession, IDrawingSessionReplicatedInternal, com.renvonix.engineering.server.IEngineeringSessionServerOnly, com.renvonix.engineering.IModifyDimensionSession, com.renvonix.engineering.server.IModifyDimensionSessionInternal
	{
		/// <summary>
		/// Stores both the new and the previous cell text, so that apply and undo go through the
		/// same session call and differ only in the string they pass.
		/// </summary>
		public class SetTableCellContentChange : ChangeItem
		{
			private DrawingSession session;
			
			public readonly string newText;
			
			public readonly TableCellContent content;
			
			public readonly IDrawingTable table;
			
			public readonly string oldText;
			
			/// <summary>
			/// The table is cast to DrawingTable, so an IDrawingTable of any other class fails here
			/// with an InvalidCastException.
			/// </summary>
			public override object implementApply()
			{
				session.implementSetTableCellContent((DrawingTable) this.table, this.content, this.newText);
				return null;
			}
			
			public override object implementUnapply()
			{
				session.implementSetTableCellContent((DrawingTable) this.table, this.content, this.oldText);
				return null;
			}

			public SetTableCellContentChange(DrawingSession owner, IDrawingTable drawingTable, TableCellContent cellContent, string text, string previousText)
			{
				session = owner;
				if (owner == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				table = drawingTable;
				content = cellContent;
				newText = text;
				oldText = previousText;
			}
		}
		
		public class RemoveDrawingTableChange : ChangeItem
		{
			private DrawingSession session;
			
			public readonly IDrawingTable table;
			
			public override object implementApply()
			{
				session.implementRemoveDrawingTable((DrawingTable) this.table);
				return null;
			}
			
			/// <summary>
			/// The table is put back at the position read from the table itself at undo time. The
			/// position is not stored when the change is created.
			/// </summary>
			public override object implementUnapply()
			{
				session.implementAddDrawingTable((DrawingTable) this.table, this.table.getPosition());
				return null;
			}

			public RemoveDrawingTableChange(DrawingSession owner, IDrawingTable drawingTable)
			{
				session = owner;
				if (owner == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				table = drawingTable;
			}
		}
		
		public class RemoveSheetItem : StandardRemoveItem
		{
			private DrawingSession session;
			
			public readonly Drawing drawing;
			
			public readonly DrawingSheet sheet;
			
			/// <summary>
			/// The session performs the removal and returns the Restorer for it. implementRestore
			/// later receives that same Restorer.
			/// </summary>
			public override Restorer implementRemove()
			{
				return session.implementRemoveSheet(this.sheet);
			}
			
			/// <summary>
			/// The restorer runs first, so the add note that follows announces a sheet that is back
			/// under its drawing.
			/// </summary>
			public override void implementRestore(Restorer restorer)
			{
				restorer.restore();
				session.getObservationContext().newAddNote((object) this.sheet, (object) this.drawing);
			}

			public RemoveSheetItem(DrawingSession owner, DrawingSheet drawingSheet, Drawing ownerDrawing)
			{
				session = owner;
				if (owner == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				sheet = drawingSheet;
				drawing = ownerDrawing;
			}
		}

		public class RemoveViewItem : StandardRemoveItem
		{
			private DrawingSession session;
			
			public readonly SheetInhabitant view;
			
			/// <summary>
			/// The type tests decide which session removal path runs. A SectionView or DetailView
			/// goes to its own method, and any other inhabitant goes to the generic one. Null is
			/// passed for the last two arguments on every path.
			/// </summary>
			public override Restorer implementRemove()
			{
				Restorer drawingSession;
				if (this.view is SectionView)
				{
					drawingSession = session.implementRemoveSectionView((SectionView) this.view, null, null);
				}
				else if (this.view is DetailView)
				{
					drawingSession = session.implementRemoveDetailView((DetailView) this.view, null, null);
				}
				else
				{
					drawingSession = session.implementRemoveView(this.view, null, null);
				}
				return drawingSession;
			}

			public RemoveViewItem(DrawingSession owner, SheetInhabitant sheetView)
			{
				session = owner;
				if (owner == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				view = sheetView;
			}
		}
		
		/// <summary>
		/// Apply passes the new styles and undo passes the old ones. The dimension map and both
		/// sets are shared by the two directions.
		/// </summary>
		public class ModifyDimensionStylesChange : ChangeItem
		{
			private DrawingSession session;
			
			public readonly com.fenvovio.jgl.OrderedMap dimensionMap;
			
			public readonly com.fenvovio.jgl.HashSet styleSet;
			
			public readonly com.fenvovio.jgl.OrderedMap newStyles;
			
			public readonly com.fenvovio.jgl.HashSet dimensionSet;
			
			public readonly com.fenvovio.jgl.OrderedMap oldStyles;
			
			public override object implementApply()
			{
				session.applyModifyDimensionStyles(newStyles, dimensionMap, dimensionSet, styleSet);
				return null;
			}
			
			public override object implementUnapply()
			{
				session.unapplyModifyDimensionStyles(oldStyles, dimensionMap, dimensionSet, styleSet);
				return null;
			}

			/// <summary>
			/// The constructor takes the applied styles first and the previous styles last, with
			/// the map and the two sets in between. Callers must keep that order, because every
			/// parameter shares a collection type with a neighbour.
			/// </summary>
			public ModifyDimensionStylesChange(DrawingSession owner, com.fenvovio.jgl.OrderedMap appliedStyles, com.fenvovio.jgl.OrderedMap dimensions, com.fenvovio.jgl.HashSet dimensionItems, com.fenvovio.jgl.HashSet styleItems, com.fenvovio.jgl.OrderedMap previousStyles)
			{
				session = owner;
				if (owner == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				newStyles = appliedStyles;
				dimensionMap = dimensions;
				dimensionSet = dimensionItems;
				styleSet = styleItems;
				oldStyles = previousStyles;
			}
		}
		
		public class SetViewPlaneChange : ChangeItem
		{
			/// <summary>
			/// Filled only when implementApply runs, not in the constructor. Until the first apply
			/// it holds null, and undo would install a holder for that null.
			/// </summary>
			private com.renvonix.geometry.PlaneXYZ oldPlane;
			
			private DrawingSession session;
			
			public readonly SheetInhabitant view;
			
			public readonly com.renvonix.geometry.PlaneXYZ newPlane;
			
			public override object implementApply()
			{
				// The current plane is captured just before it is replaced, so undo restores
				// whatever plane the view had at the moment of the most recent apply.
				this.oldPlane = this.view.getPlane();
				this.view.setPlaneProducer(new com.renvonix.geometry.PlaneHolderXYZ(this.newPlane));
				// The note is tied to the session's active sheet, not to a sheet read from the
				// view.
				session.getObservationContext().newModifyNote((object) this.view, (object) session.activeSheet);
				return (object) this.view;
			}
			
			public override object implementUnapply()
			{
				this.view.setPlaneProducer(new com.renvonix.geometry.PlaneHolderXYZ(this.oldPlane));
				session.getObservationContext().newModifyNote((object) this.view, (object) session.activeSheet);
				return (object) this.view;
			}

			public SetViewPlaneChange(DrawingSession owner, SheetInhabitant sheetView, com.renvonix.geometry.PlaneXYZ plane)
			{
				session = owner;
				if (owner == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				view = sheetView;
				newPlane = plane;
			}
		}
		
		public class SetSectionHatchChange : ChangeItem
		{
			private DrawingSession session;
			
			public readonly bool newAutoOffset;
			
			/// <summary>
			/// Each hatch is paired with a target object that is either a Sequence or an IMember.
			/// </summary>
			public readonly com.renvonix.engineering.Hatch newHatch;
			
			public readonly com.renvonix.geometry.AngleUV newAngleOffset;
			
			public readonly SectionView sectionView;
			
			public readonly bool oldAutoOffset;
			
			public readonly com.renvonix.engineering.Hatch oldHatch;
			
			public readonly com.renvonix.geometry.AngleUV oldAngleOffset;
			
			public readonly object oldHatchTarget;
			
			public readonly object newHatchTarget;
			
			public override object implementApply()
			{
				// The auto-offset flag and the angle offset are set before the hatch itself.
				this.sectionView.setAutoOffsetHatchAngles(this.newAutoOffset);
				this.sectionView.setHatchingAngleOffset(this.newAngleOffset);
				// A target that is not a Sequence is cast to IMember. A null target therefore
				// reaches the IMember overload, and any other type throws InvalidCastException.
				if (this.newHatchTarget is com.fenvovio.jgl.Sequence)
				{
					this.sectionView.setHatch(this.newHatch, (com.fenvovio.jgl.Sequence) this.newHatchTarget);
				}
				else
				{
					this.sectionView.setHatch(this.newHatch, (IMember) this.newHatchTarget);
				}
				session.getObservationContext().newModifyNote((object) this.sectionView, (object) ((SheetInhabitant) this.sectionView).getSheet());
				// Walks every view that depends on the section view, directly or indirectly. Only
				// DetailViews are refreshed and noted, each against its own sheet, because their
				// hatching follows the section.
				com.fenvovio.jgl.ForwardIterator checkForEach = ((com.fenvovio.jgl.Container) ((SheetInhabitant) this.sectionView).getAllRecursiveDependentViews()).start();
				object item;
				DetailView detailView;
				while (checkForEach.hasMoreElements())
				{
					item = checkForEach.nextElement();
					if (item is DetailView)
					{
						detailView = (DetailView) item;
						detailView.refreshHatch();
						session.getObservationContext().newModifyNote(detailView, detailView.getSheet());
					}
				}
				return null;
			}
			
			/// <summary>
			/// The undo path mirrors implementApply step for step, using the stored old flag, old
			/// offset, old target and old hatch.
			/// </summary>
			public override object implementUnapply()
			{
				this.sectionView.setAutoOffsetHatchAngles(this.oldAutoOffset);
				this.sectionView.setHatchingAngleOffset(this.oldAngleOffset);
				if (this.oldHatchTarget is com.fenvovio.jgl.Sequence)
				{
					this.sectionView.setHatch(this.oldHatch, (com.fenvovio.jgl.Sequence) this.oldHatchTarget);
				}
				else
				{
					this.sectionView.setHatch(this.oldHatch, (IMember) this.oldHatchTarget);
				}
				session.getObservationContext().newModifyNote((object) this.sectionView, (object) ((SheetInhabitant) this.sectionView).getSheet());
				com.fenvovio.jgl.ForwardIterator checkForEach = ((com.fenvovio.jgl.Container) ((SheetInhabitant) this.sectionView).getAllRecursiveDependentViews()).start();
				object item;
				DetailView detailView;
				while (checkForEach.hasMoreElements())
				{
					item = checkForEach.nextElement();
					if (item is DetailView)
					{
						detailView = (DetailView) item;
						detailView.refreshHatch();
						session.getObservationContext().newModifyNote(detailView, detailView.getSheet());
					}
				}
				return null;
			}

			public SetSectionHatchChange(DrawingSession owner, SectionView view, bool autoOffset, com.renvonix.geometry.AngleUV angleOffset, object hatchTarget, com.renvonix.engineering.Hatch hatch, bool previousAutoOffset, com.renvonix.geometry.AngleUV previousAngleOffset, object previousHatchTarget, com.renvonix.engineering.Hatch previousHatch)
			{
				session = owner;
				if (owner == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				sectionView = view;
				newAutoOffset = autoOffset;
				newAngleOffset = angleOffset;
				newHatchTarget = hatchTarget;
				newHatch = hatch;
				oldAutoOffset = previousAutoOffset;
				oldAngleOffset = previousAngleOffset;
				oldHatchTarget = previousHatchTarget;
				oldHatch = previousHatch;
			}
		}
		
		public class UpdateTableCellDimensionChange : ChangeItem
		{
			private DrawingSession session;
			
			public readonly IDrawingTable table;
			
			public readonly com.renvonix.geometry.VectorUV delta;
			
			public readonly ITableCell cell;
			
			public override object implementApply()
			{
				session.implementUpdateTableCellDimension((DrawingTable) this.table, (TableCell) this.cell, this.delta);
				return null;
			}
			
			/// <summary>
			/// Undo applies the same delta scaled by -1. For example, a delta of (2, 0) is undone
			/// with (-2, 0).
			/// </summary>
			public override object implementUnapply()
			{
				session.implementUpdateTableCellDimension((DrawingTable) this.table, (TableCell) this.cell, this.delta.scale(- 1d));
				return null;
			}

			public UpdateTableCellDimensionChange(DrawingSession owner, IDrawingTable drawingTable, ITableCell tableCell, com.renvonix.geometry.VectorUV change)
			{
				session = owner;
				if (owner == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				table = drawingTable;
				cell = tableCell;
				delta = change;
			}
		}
		
		public class UnmergeTableCellsChange : ChangeItem
		{
			private DrawingSession session;
			
			public readonly com.fenvovio.jgl.HashSet cells;
			
			public readonly IDrawingTable table;
			
			/// <summary>
			/// Unmerging does not go through a session method. It clears the merged borders on each
			/// stored cell and then posts one modify note for the whole table. With an empty set
			/// nothing is cleared, but the note is still posted.
			/// </summary>
			public override object implementApply()
			{
				com.fenvovio.jgl.ForwardIterator seq = this.cells.start();
				while (!seq.atEnd())
				{
					((TableCell)seq.nextElement()).clearMergedBorders();
				}
				session.getObservationContext().newModifyNote((object) this.table, (object) this.table.getSheet());
				return null;
			}
			
			/// <summary>
			/// Undo merges the same set of cells again through the session.
			/// </summary>
			public override object implementUnapply()
			{
				session.implementMergeTableCells(this.cells, (DrawingTable) this.table);
				return null;
			}
			
			public UnmergeTableCellsChange(DrawingSession owner, com.fenvovio.jgl.HashSet tableCells, IDrawingTable drawingTable)
			{
				session = owner;
				if (owner == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				cells = tableCells;
				table = drawingTable;
			}
		}
		
		public class ResizeDrawingTableChange : ChangeItem
		{
			private DrawingSession session;
			
			public readonly IDrawingTable table;
			
			public readonly com.renvonix.geometry.VectorUV delta;
			
			/// <summary>
			/// Like the cell-dimension change, resizing is undone by negating the stored delta.
			/// Growing by (10, 5) is reversed with (-10, -5).
			/// </summary>
			public override object implementApply()
			{
				session.implementResizeDrawingTable((DrawingTable) this.table, this.delta);
				return null;
			}
			
			public override object implementUnapply()
			{
				session.implementResizeDrawingTable((DrawingTable) this.table, this.delta.scale(- 1d));
				return null;
			}

			public ResizeDrawingTableChange(DrawingSession owner, IDrawingTable drawingTable, com.renvonix.geometry.VectorUV change)
			{
				session = owner;
				if (owner == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				table = drawingTable;
				delta = change;
			}
		}
		
		/// <summary>
		/// Holds everything needed to bring back a removed view: the restorer from the removal
		/// itself, the primitives created since that removal, the sheet, and the restorers of the
		/// dependent views.
		/// </summary>
		public class ViewRestorer : Restorer
		{
			private DrawingSession session;
			
			public readonly SheetInhabitant view;
			
			public readonly Restorer removalRestorer;
			
			public readonly com.fenvovio.jgl.Sequence primitives;
			
			public readonly DrawingSheet sheet;
			
			public readonly com.fenvovio.jgl.Array dependentRestorers;
			
			public override void restore()
			{
				// When there is no removal restorer the whole restore does nothing. Otherwise
				// dependentRestorers must be non-null, because size() is called on it.
				if (this.removalRestorer != null)
				{
					// The stored primitives are removed before the removal restorer runs, so the
					// restored view does not sit alongside them.
					if (this.primitives != null)
					{
						session.removePrimitives(this.primitives);
					}
					this.removalRestorer.restore();
					if (this.view is DrawingView)
					{
						// Only a DrawingView gets a drafting session again. It is attached to the
						// stored sheet using the view's own local block definition.
						session.addDraftingSession(this.sheet, (DrawingView) this.view, ((SheetInhabitant) this.view).getBlockDefinitionLocal(), false);
					}
					// The dependent restorers run from the last index down to the first. For
					// example, with a size of 3 they run at 2, then 1, then 0. Entries that are
					// not Restorers are skipped.
					int i = this.dependentRestorers.size();
					while (i-- > 0)
					{
						object sih = this.dependentRestorers.at(i);
						if (sih is Restorer)
						{
							((Restorer) sih).restore();
						}
					}
					// A sheet with no design version takes the design version and active
					// configuration ID of the restored DrawingView, and its design-tagged fields
					// are then refreshed.
					if (this.view is DrawingView && this.sheet.getDesignVersion() == null)
					{
						this.sheet.setDesignVersion(((DrawingView) this.view).getDesignVersion());
						this.sheet.setDesignVersionConfigID(new java.lang.Integer(((DrawingView) this.view).getActiveConfigurationID()));
						session.updateDesignTaggedFields(this.sheet, null, null);
					}
					// The add note is posted last, after the view and all of its dependents are
					// back.
					session.getObservationContext().newAddNote((object) this.view, (object) this.sheet);
				}
			}

			public ViewRestorer(DrawingSession owner, Restorer restorer, com.fenvovio.jgl.Sequence removedPrimitives, SheetInhabitant sheetView, DrawingSheet drawingSheet, com.fenvovio.jgl.Array restorers)
			{
				session = owner;
				if (owner == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				removalRestorer = restorer;
				primitives = removedPrimitives;
				view = sheetView;
				sheet = drawingSheet;
				dependentRestorers = restorers;
			}
		}

		public class SetDecoratorVisibilityChange : ChangeItem
		{
			private DrawingSession session;
			
			public readonly com.renvonix.engineering.server.DecoratorPrimitive decorator;
			
			/// <summary>
			/// When false, changing the visibility posts no modify note for the view.
			/// </summary>
			public readonly bool notifyView;
			
			public readonly DrawingView view;
			
			public readonly bool visible;
			
			public override object implementApply()
			{
				this.decorator.setVisible(this.visible);
				if (this.notifyView)
				{
					// The DONOTREBUILDTHISVIEW flag comes with the note, so the view is reported
					// as modified without being rebuilt.
					session.getObservationContext().newModifyNote((object) this.view, (object) this.view.getSheetLocal(), IDrawingSession.DONOTREBUILDTHISVIEW);
				}
				return null;
			}
			
			/// <summary>
			/// Undo sets the opposite of the stored flag, because XOR with true negates it. For
			/// example, visible true is undone by setting false.
			/// </summary>
			public override object implementUnapply()
			{
				bool invert = true;
				this.decorator.setVisible(this.visible ^ invert);
				if (this.notifyView)
				{
					session.getObservationContext().newModifyNote((object) this.view, (object) this.view.getSheetLocal(), IDrawingSession.DONOTREBUILDTHISVIEW);
				}
				return null;
			}
			
			public SetDecoratorVisibilityChange(DrawingSession owner, com.renvonix.engineering.server.DecoratorPrimitive decoratorPrimitive, bool isVisible, bool notify, DrawingView drawingView)
			{
				session = owner;
				if (owner == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				decorator = decoratorPrimitive;
				visible = isVisible;
				notifyView = notify;
				view = drawingView;
			}
		}
		
		public class SetHoleAnnotationVisibilityChange : ChangeItem
		{
			private DrawingSession session;
			
			public readonly com.renvonix.engineering.HoleAnnotation annotation;
			
			public readonly DrawingView view;
			
			public readonly bool visible;
			
			/// <summary>
			/// Unlike the decorator change, this change always invalidates the view's extents and
			/// always posts a note, because the annotation's visibility can change the view's
			/// bounds.
			/// </summary>
			public override object implementApply()
			{
				((com.renvonix.engineering.Annotation) this.annotation).setVisible(this.visible);
				this.view.invalidateExtents();
				session.getObservationContext().newModifyNote((object) this.view, (object) this.view.getSheetLocal(), IDrawingSession.DONOTREBUILDTHISVIEW);
				return null;
			}
			
			/// <summary>
			/// Undo sets the negation of the stored flag, just as SetDecoratorVisibilityChange
			/// does. It then invalidates the extents and posts the same no-rebuild note.
			/// </summary>
			public override object implementUnapply()
			{
				bool invert = true;
				((com.renvonix.engineering.Annotation) this.annotation).setVisible(this.visible ^ invert);
				this.view.invalidateExtents();
				session.getObservationContext().newModifyNote((object) this.view, (object) this.view.getSheetLocal(), IDrawingSession.DONOTREBUILDTHISVIEW);
				return null;
			}
			
			public SetHoleAnnotationVisibilityChange(DrawingSession owner, com.renvonix.engineering.HoleAnnotation holeAnnotation, bool isVisible, DrawingView drawingView)
			{
				session = owner;
				if (owner == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				annotation = holeAnnotation;
				visible = isVisible;
				view = drawingView;
			}
		}
	}
}
