/*
 * Defines reversible change records for drawing edits: sheet order, visibility of sheet
 * inhabitants, BOM views and view members, member sectioning, view display flags, table row or
 * column size, the design a sheet reads tags from, and sheet or view scale. Each record holds its
 * owning DrawingSession plus the values it needs. implementApply pushes the new state into the
 * model and implementUnapply pushes back the earlier one. Most records then post a modify note
 * through the session's observation context, often with an IDrawingSession flag, so observers
 * learn what was touched. Two records read their earlier state inside implementApply, so for those
 * an unapply is only meaningful after an apply.
 */
using System;
using com.ms.vjsharp.cor;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.renvonix.engineering.server;
using com.renvonix.engineering;
using java.lang;
using java.util;
namespace com.renvonix.drawing.server {
public partial class  DrawingSession : EngineeringSession, IDrawingSession, IDrawingSessionReplicatedInternal, com.renvonix.engineering.server.IEngineeringSessionServerOnly, com.renvonix.engineering.IModifyDimensionSession, com.renvonix.engineering.server.IModifyDimensionSessionInternal
{
	[JavaFlags( 32)]
	
	public partial class  PasteTableCellContentsChange : ChangeItem   {

		
		/// <summary>
		/// Returns a shallow copy from base.MemberwiseClone. The ObjectImpl.clone call before it
		/// runs only for its effect, and its result is dropped. The method is declared as able to
		/// throw CloneNotSupportedException.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags( 4227077)]
		 public virtual object MemberwiseClone()
		{com.ms.vjsharp.lang.ObjectImpl.clone ( this );
			return base.MemberwiseClone();
		}

		
		/// <summary>
		/// Formatting is delegated entirely to ObjectImpl.jloToString; no field of the change is
		/// read here.
		/// </summary>
		[JavaFlags( 4227073)]
		 public override String ToString()
		{return com.ms.vjsharp.lang.ObjectImpl.jloToString ( this );
		}
	}

	
	/// <summary>
	/// Records a sheet reordering together with the sheet to make active. Each direction hands one
	/// whole sequence to Drawing.reorderSheets instead of moving single sheets.
	/// </summary>
	[JavaFlags( 32)]
	
	public class  ReorderSheetsChange : com.renvonix.utils.ChangeItem
	{
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		[JavaFlags( 32770)]	private DrawingSession session;
		[JavaFlags( 16)]	 public readonly IDrawingSheet activeSheet;
		/// <summary>
		/// Passed to reorderSheets by apply; oldOrder below is passed by unapply.
		/// </summary>
		[JavaFlags( 16)]	 public readonly com.fenvovio.jgl.Sequence newOrder;
		[JavaFlags( 16)]	 public readonly com.fenvovio.jgl.Sequence oldOrder;
		
		[JavaFlags( 4)]
		 public override object implementApply()
		{Drawing workspace = (Drawing)session.getWorkspace().getOwnedDrawing();
			workspace.reorderSheets(newOrder);
			// Activation runs after the reorder and uses the same stored sheet in both directions,
			// so undoing a reorder leaves that same sheet active.
			session.setActiveSheet(activeSheet);
			
			
			
			return null;
		}

		
		[JavaFlags( 4)]
		 public override object implementUnapply()
		{Drawing workspace = (Drawing)session.getWorkspace().getOwnedDrawing();
			workspace.reorderSheets(oldOrder);
			session.setActiveSheet(activeSheet);
			
			
			return null;
		}

		
		public ReorderSheetsChange( DrawingSession owner,  com.fenvovio.jgl.Sequence newSheetOrder,  IDrawingSheet sheet,  com.fenvovio.jgl.Sequence oldSheetOrder)
		{
			session = owner;
			
			// This branch runs only when owner is null, and then hands it to getClass. Nothing
			// else checks session before apply or unapply dereference it.
			if (owner == null)
			{
				com.ms.vjsharp.lang.ObjectImpl.getClass ( owner );
			}

			newOrder = newSheetOrder;
			activeSheet = sheet;
			oldOrder = oldSheetOrder;
		}

		/// <summary>
		/// Shallow copy: both Sequence fields and the sheet are shared with the original, not
		/// duplicated.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags( 4227077)]
		 public virtual object MemberwiseClone()
		{com.ms.vjsharp.lang.ObjectImpl.clone ( this );
			return base.MemberwiseClone();
		}

		
		[JavaFlags( 4227073)]
		 public override String ToString()
		{return com.ms.vjsharp.lang.ObjectImpl.jloToString ( this );
		}
	}

	
	/// <summary>
	/// Records a visibility flag for one sheet inhabitant. The inhabitant is held twice: as the
	/// SheetInhabitant that receives setVisible, and as the ISheetInhabitant named in the
	/// notification.
	/// </summary>
	[JavaFlags( 32)]
	
	public class  SetSheetInhabitantVisibleChange : com.renvonix.utils.ChangeItem
	{
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		[JavaFlags( 32770)]	private DrawingSession session;
		[JavaFlags( 16)]	 public readonly ISheetInhabitant inhabitant;
		[JavaFlags( 16)]	 public readonly SheetInhabitant sheetInhabitant;
		[JavaFlags( 16)]	 public readonly bool visible;
		
		[JavaFlags( 4)]
		 public override object implementApply()
		{((SheetInhabitant) sheetInhabitant).setVisible(visible);
			// Two notes follow the change. The first has no subject or parent and carries
			// UPDATEMESHDATA. The second names the inhabitant on its own sheet and carries
			// DONOTREBUILDTHISVIEW. Unapply posts the same pair in the same order.
			session.getObservationContext().newModifyNote(null, null, IDrawingSession.UPDATEMESHDATA);
			session.getObservationContext().newModifyNote(inhabitant, inhabitant.getSheet(), IDrawingSession.DONOTREBUILDTHISVIEW);
			
			
			
			return null;
		}

		
		[JavaFlags( 4)]
		 public override object implementUnapply()
		{bool flag = true;
                // XOR with true negates the stored flag: visible true leaves the inhabitant
                // hidden, visible false leaves it shown. The inhabitant's state before apply is
                // not read.
                sheetInhabitant.setVisible(visible ^ flag);
			session.getObservationContext().newModifyNote(null, null, IDrawingSession.UPDATEMESHDATA);
			session.getObservationContext().newModifyNote(inhabitant, inhabitant.getSheet(), IDrawingSession.DONOTREBUILDTHISVIEW);
			return null;
		}

		
		/// <summary>
		/// The constructor takes the concrete and interface references separately, so the caller
		/// decides that both refer to the same inhabitant.
		/// </summary>
		public SetSheetInhabitantVisibleChange( DrawingSession owner,  SheetInhabitant target, bool show,  ISheetInhabitant targetInterface)
		{
			session = owner;
			
			if (owner == null)
			{
				com.ms.vjsharp.lang.ObjectImpl.getClass ( owner );
			}

			sheetInhabitant = target;
			visible = show;
			inhabitant = targetInterface;
		}

		/// <summary>
		/// The copy shares the inhabitant references with the original.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags( 4227077)]
		 public virtual object MemberwiseClone()
		{com.ms.vjsharp.lang.ObjectImpl.clone ( this );
			return base.MemberwiseClone();
		}

		
		[JavaFlags( 4227073)]
		 public override String ToString()
		{return com.ms.vjsharp.lang.ObjectImpl.jloToString ( this );
		}
	}

	
	/// <summary>
	/// Records one visibility flag that applies to every BOM view in a container.
	/// </summary>
	[JavaFlags( 32)]
	
	public class  SetBOMViewVisibilityChange : com.renvonix.utils.ChangeItem
	{
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		[JavaFlags( 32770)]	private DrawingSession session;
		[JavaFlags( 16)]	 public readonly com.fenvovio.jgl.Container bomViews;
		[JavaFlags( 16)]	 public readonly bool visible;
		
		[JavaFlags( 4)]
		 public override object implementApply()
		{com.fenvovio.jgl.ForwardIterator forwardIterator = bomViews.start();
			
			
			
			
			
			// Each element is cast to BOMView, so the container must hold only BOM views or the
			// cast fails partway through. An empty container changes nothing and posts no notes.
			while (!forwardIterator.atEnd())
			{
				BOMView bomView = (BOMView) forwardIterator.nextElement();
				bomView.setVisible(visible);
				// One modify note is posted per view, against the view's local sheet, with no
				// flag.
				session.getObservationContext().newModifyNote(bomView, bomView.getSheetLocal());
			}
			
			
			
			
			
			return null;
		}

		
		[JavaFlags( 4)]
		 public override object implementUnapply()
		{bool flag = true;
			com.fenvovio.jgl.ForwardIterator forwardIterator = bomViews.start();
			
			
			
			
			
			while (!forwardIterator.atEnd())
			{
				BOMView bomView = (BOMView) forwardIterator.nextElement();
				// Same walk as apply with the flag negated: if show was true during apply, every
				// view is hidden here.
				bomView.setVisible(visible ^ flag);
				session.getObservationContext().newModifyNote(bomView, bomView.getSheetLocal());
			}
			
			
			
			
			
			return null;
		}

		
		public SetBOMViewVisibilityChange( DrawingSession owner,  com.fenvovio.jgl.Container views, bool show)
		{
			session = owner;
			
			if (owner == null)
			{
				com.ms.vjsharp.lang.ObjectImpl.getClass ( owner );
			}

			bomViews = views;
			visible = show;
		}

		/// <summary>
		/// The container is shared with the copy, so changing its contents affects both records.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags( 4227077)]
		 public virtual object MemberwiseClone()
		{com.ms.vjsharp.lang.ObjectImpl.clone ( this );
			return base.MemberwiseClone();
		}

		
		[JavaFlags( 4227073)]
		 public override String ToString()
		{return com.ms.vjsharp.lang.ObjectImpl.jloToString ( this );
		}
	}

	
	/// <summary>
	/// Records a visibility change for a sequence of members inside one drawing view. The caller
	/// passes both the new and the earlier value, so unapply does not derive its value by negation.
	/// </summary>
	[JavaFlags( 32)]
	
	public class  SetMembersVisibilityChange : com.renvonix.utils.ChangeItem
	{
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		[JavaFlags( 32770)]	private DrawingSession session;
		[JavaFlags( 16)]	 public readonly com.fenvovio.jgl.Sequence members;
		[JavaFlags( 16)]	 public readonly bool oldVisibility;
		[JavaFlags( 16)]	 public readonly DrawingView view;
		[JavaFlags( 16)]	 public readonly bool newVisibility;
		
		[JavaFlags( 4)]
		 public override object implementApply()
		{view.setMembersVisibility(members, newVisibility);
			// REBUILDTHISVIEW is posted in both directions, each time after the members have been
			// updated.
			session.getObservationContext().newModifyNote(view, view.getSheetLocal(), IDrawingSession.REBUILDTHISVIEW);
			
			
			
			return null;
		}

		
		[JavaFlags( 4)]
		 public override object implementUnapply()
		{view.setMembersVisibility(members, oldVisibility);
			session.getObservationContext().newModifyNote(view, view.getSheetLocal(), IDrawingSession.REBUILDTHISVIEW);
			
			return null;
		}

		
		/// <summary>
		/// The argument order is visibility first and then previousVisibility, which is the reverse
		/// of the field declarations above.
		/// </summary>
		public SetMembersVisibilityChange( DrawingSession owner,  DrawingView targetView,  com.fenvovio.jgl.Sequence targetMembers, bool visibility, bool previousVisibility)
		{
			session = owner;
			
			if (owner == null)
			{
				com.ms.vjsharp.lang.ObjectImpl.getClass ( owner );
			}

			view = targetView;
			members = targetMembers;
			newVisibility = visibility;
			oldVisibility = previousVisibility;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags( 4227077)]
		 public virtual object MemberwiseClone()
		{com.ms.vjsharp.lang.ObjectImpl.clone ( this );
			return base.MemberwiseClone();
		}

		
		[JavaFlags( 4227073)]
		 public override String ToString()
		{return com.ms.vjsharp.lang.ObjectImpl.jloToString ( this );
		}
	}

	
	/// <summary>
	/// Records whether a set of view members can be sectioned, with both the new and the earlier
	/// value supplied by the caller.
	/// </summary>
	[JavaFlags( 32)]
	
	public class  SetMembersCanSectionChange : com.renvonix.utils.ChangeItem
	{
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		[JavaFlags( 32770)]	private DrawingSession session;
		[JavaFlags( 16)]	 public readonly bool newCanSection;
		[JavaFlags( 16)]	 public readonly com.fenvovio.jgl.Sequence members;
		[JavaFlags( 16)]	 public readonly bool oldCanSection;
		[JavaFlags( 16)]	 public readonly DrawingView view;
		
		[JavaFlags( 4)]
		 public override object implementApply()
		{view.setMembersCanSection(members, newCanSection);
			// Apply posts the view note with DO_NOT_SECTION, while unapply posts it with no flag.
			session.getObservationContext().newModifyNote(view, view.getSheetLocal(), IDrawingSession.DO_NOT_SECTION);
			SheetInhabitant sheetInhabitant = (SheetInhabitant)view;
			// Every view that depends on this one, directly or further down, is visited. Only
			// DetailView instances get refreshHatch and a note on their sheet; other dependents
			// are skipped.
			com.fenvovio.jgl.ForwardIterator forwardIterator = sheetInhabitant.getAllRecursiveDependentViews().start();
			
			
			
			
			
			while (forwardIterator.hasMoreElements())
			{
				object sheetInhabitant2 = forwardIterator.nextElement();
				if (sheetInhabitant2 is DetailView)
				{
					DetailView detailView = (DetailView)sheetInhabitant2;
					// refreshHatch runs before the note is posted, so the hatch is already
					// recomputed by the time observers are notified.
					detailView.refreshHatch();
					session.getObservationContext().newModifyNote(detailView, detailView.getSheet());
				}
			}
			
			return null;
		}

		
		[JavaFlags( 4)]
		 public override object implementUnapply()
		{view.setMembersCanSection(members, oldCanSection);
			session.getObservationContext().newModifyNote(view, view.getSheetLocal());
			SheetInhabitant sheetInhabitant = (SheetInhabitant)view;
			com.fenvovio.jgl.ForwardIterator forwardIterator = sheetInhabitant.getAllRecursiveDependentViews().start();
			
			
			
			
			
			// The same dependent walk as apply, run after the earlier members' sectioning is
			// restored.
			while (forwardIterator.hasMoreElements())
			{
				object sheetInhabitant2 = forwardIterator.nextElement();
				if (sheetInhabitant2 is DetailView)
				{
					DetailView detailView = (DetailView)sheetInhabitant2;
					detailView.refreshHatch();
					session.getObservationContext().newModifyNote(detailView, detailView.getSheet());
				}
			}
			
			return null;
		}

		
		public SetMembersCanSectionChange( DrawingSession owner,  DrawingView targetView,  com.fenvovio.jgl.Sequence targetMembers, bool canSection, bool previousCanSection)
		{
			session = owner;
			
			if (owner == null)
			{
				com.ms.vjsharp.lang.ObjectImpl.getClass ( owner );
			}

			view = targetView;
			members = targetMembers;
			newCanSection = canSection;
			oldCanSection = previousCanSection;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags( 4227077)]
		 public virtual object MemberwiseClone()
		{com.ms.vjsharp.lang.ObjectImpl.clone ( this );
			return base.MemberwiseClone();
		}

		
		[JavaFlags( 4227073)]
		 public override String ToString()
		{return com.ms.vjsharp.lang.ObjectImpl.jloToString ( this );
		}
	}

	
	/// <summary>
	/// Hidden-line display for one view. The real work is in
	/// DrawingSession.implementShowHiddenLines; this record only holds the view and the flag.
	/// </summary>
	[JavaFlags( 32)]
	
	public class  ShowHiddenLinesChange : com.renvonix.utils.ChangeItem
	{
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		[JavaFlags( 32770)]	private DrawingSession session;
		[JavaFlags( 16)]	 public readonly DrawingView view;
		[JavaFlags( 16)]	 public readonly bool show;
		
		[JavaFlags( 4)]
		 public override object implementApply()
		{session.implementShowHiddenLines(view, show);
			
			
			
			return null;
		}

		
		[JavaFlags( 4)]
		 public override object implementUnapply()
		{bool flag = true;
			// The flag is negated here, so if apply passed show=false, unapply passes true.
			session.implementShowHiddenLines(view, show ^ flag);
			return null;
		}

		
		public ShowHiddenLinesChange( DrawingSession owner,  DrawingView targetView, bool showLines)
		{
			session = owner;
			
			if (owner == null)
			{
				com.ms.vjsharp.lang.ObjectImpl.getClass ( owner );
			}

			view = targetView;
			show = showLines;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags( 4227077)]
		 public virtual object MemberwiseClone()
		{com.ms.vjsharp.lang.ObjectImpl.clone ( this );
			return base.MemberwiseClone();
		}

		
		[JavaFlags( 4227073)]
		 public override String ToString()
		{return com.ms.vjsharp.lang.ObjectImpl.jloToString ( this );
		}
	}

	
	/// <summary>
	/// Tangent-edge display for one view, delegated to DrawingSession.implementShowTangentEdges
	/// with no notification of its own.
	/// </summary>
	[JavaFlags( 32)]
	
	public class  ShowTangentEdgesChange : com.renvonix.utils.ChangeItem
	{
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		[JavaFlags( 32770)]	private DrawingSession session;
		[JavaFlags( 16)]	 public readonly DrawingView view;
		[JavaFlags( 16)]	 public readonly bool show;
		
		[JavaFlags( 4)]
		 public override object implementApply()
		{session.implementShowTangentEdges(view, show);
			
			return null;
		}

		
		[JavaFlags( 4)]
		 public override object implementUnapply()
		{bool flag = true;
			// Unapply negates the stored flag rather than restoring a recorded earlier value.
			session.implementShowTangentEdges(view, show ^ flag);
			
			
			
			return null;
		}

		
		public ShowTangentEdgesChange( DrawingSession owner,  DrawingView targetView, bool showEdges)
		{
			session = owner;
			
			if (owner == null)
			{
				com.ms.vjsharp.lang.ObjectImpl.getClass ( owner );
			}

			view = targetView;
			show = showEdges;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags( 4227077)]
		 public virtual object MemberwiseClone()
		{com.ms.vjsharp.lang.ObjectImpl.clone ( this );
			return base.MemberwiseClone();
		}

		
		[JavaFlags( 4227073)]
		 public override String ToString()
		{return com.ms.vjsharp.lang.ObjectImpl.jloToString ( this );
		}
	}

	
	/// <summary>
	/// Exploded-view auxiliary data display, delegated to
	/// DrawingSession.implementShowExplodedViewAuxData.
	/// </summary>
	[JavaFlags( 32)]
	
	public class  ShowExplodedViewAuxDataChange : com.renvonix.utils.ChangeItem
	{
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		[JavaFlags( 32770)]	private DrawingSession session;
		[JavaFlags( 16)]	 public readonly DrawingView view;
		[JavaFlags( 16)]	 public readonly bool show;
		
		[JavaFlags( 4)]
		 public override object implementApply()
		{session.implementShowExplodedViewAuxData(view, show);
			
			
			
			
			
			return null;
		}

		
		[JavaFlags( 4)]
		 public override object implementUnapply()
		{bool flag = true;
			// For example, if apply passed show=true, unapply passes false.
			session.implementShowExplodedViewAuxData(view, show ^ flag);
			
			return null;
		}

		
		public ShowExplodedViewAuxDataChange( DrawingSession owner,  DrawingView targetView, bool showAuxData)
		{
			session = owner;
			
			if (owner == null)
			{
				com.ms.vjsharp.lang.ObjectImpl.getClass ( owner );
			}

			view = targetView;
			show = showAuxData;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags( 4227077)]
		 public virtual object MemberwiseClone()
		{com.ms.vjsharp.lang.ObjectImpl.clone ( this );
			return base.MemberwiseClone();
		}

		
		[JavaFlags( 4227073)]
		 public override String ToString()
		{return com.ms.vjsharp.lang.ObjectImpl.jloToString ( this );
		}
	}

	
	/// <summary>
	/// Perspective display for one view, delegated to DrawingSession.implementShowPerspective in
	/// both directions.
	/// </summary>
	[JavaFlags( 32)]
	
	public class  ShowWithPerspectiveChange : com.renvonix.utils.ChangeItem
	{
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		[JavaFlags( 32770)]	private DrawingSession session;
		[JavaFlags( 16)]	 public readonly DrawingView view;
		[JavaFlags( 16)]	 public readonly bool show;
		
		[JavaFlags( 4)]
		 public override object implementApply()
		{session.implementShowPerspective(view, show);
			
			return null;
		}

		
		[JavaFlags( 4)]
		 public override object implementUnapply()
		{bool flag = true;
			// XOR with true inverts show before it is handed back to the session.
			session.implementShowPerspective(view, show ^ flag);
			return null;
		}

		
		public ShowWithPerspectiveChange( DrawingSession owner,  DrawingView targetView, bool showPerspective)
		{
			session = owner;
			
			if (owner == null)
			{
				com.ms.vjsharp.lang.ObjectImpl.getClass ( owner );
			}

			view = targetView;
			show = showPerspective;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags( 4227077)]
		 public virtual object MemberwiseClone()
		{com.ms.vjsharp.lang.ObjectImpl.clone ( this );
			return base.MemberwiseClone();
		}

		
		[JavaFlags( 4227073)]
		 public override String ToString()
		{return com.ms.vjsharp.lang.ObjectImpl.jloToString ( this );
		}
	}

	
	/// <summary>
	/// Records a new row or column size for one table cell. The caller supplies two earlier sizes,
	/// and mode decides which of them unapply restores.
	/// </summary>
	[JavaFlags( 32)]
	
	public class  SetRowColumnSizeChange : com.renvonix.utils.ChangeItem
	{
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		[JavaFlags( 32770)]	private DrawingSession session;
		/// <summary>
		/// Restored by unapply only when mode is nonzero.
		/// </summary>
		[JavaFlags( 16)]	 public readonly double oldAlternateSize;
		[JavaFlags( 16)]	 public readonly IDrawingTable table;
		/// <summary>
		/// Passed unchanged to implementSetTableRowColumnSize in both directions.
		/// </summary>
		[JavaFlags( 16)]	 public readonly int mode;
		[JavaFlags( 16)]	 public readonly double oldSize;
		[JavaFlags( 16)]	 public readonly TableCell cell;
		[JavaFlags( 16)]	 public readonly double newSize;
		
		[JavaFlags( 4)]
		 public override object implementApply()
		{session.implementSetTableRowColumnSize((DrawingTable)table, cell, newSize, mode);
			return null;
		}

		
		[JavaFlags( 4)]
		 public override object implementUnapply()
		{double arg1 = mode != 0 ? oldAlternateSize : oldSize;
			session.implementSetTableRowColumnSize((DrawingTable)table, cell, arg1, mode);
			return null;
		}

		
		public SetRowColumnSizeChange( DrawingSession owner,  IDrawingTable targetTable,  TableCell targetCell, double size, int sizeMode, double previousSize, double previousAlternateSize)
		{
			session = owner;
			
			if (owner == null)
			{
				com.ms.vjsharp.lang.ObjectImpl.getClass ( owner );
			}

			table = targetTable;
			cell = targetCell;
			newSize = size;
			mode = sizeMode;
			oldSize = previousSize;
			oldAlternateSize = previousAlternateSize;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags( 4227077)]
		 public virtual object MemberwiseClone()
		{com.ms.vjsharp.lang.ObjectImpl.clone ( this );
			return base.MemberwiseClone();
		}

		
		[JavaFlags( 4227073)]
		 public override String ToString()
		{return com.ms.vjsharp.lang.ObjectImpl.jloToString ( this );
		}
	}

	
	/// <summary>
	/// Records which design version and configuration a sheet draws its tagged fields from.
	/// </summary>
	[JavaFlags( 32)]
	
	public class  SetSheetDesignForTagsChange : com.renvonix.utils.ChangeItem
	{
		/// <summary>
		/// These two fields are written during implementApply, not in the constructor, so they stay
		/// null until apply has run.
		/// </summary>
		[JavaFlags( 0)]	 public com.renvonix.repository.RepositoryVersionReference oldDesignVersion;
		[JavaFlags( 0)]	 public java.lang.Integer oldDesignVersionConfigID;
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		[JavaFlags( 32770)]	private DrawingSession session;
		[JavaFlags( 16)]	 public readonly java.lang.Integer designVersionConfigID;
		[JavaFlags( 16)]	 public readonly com.renvonix.repository.RepositoryVersionReference designVersion;
		[JavaFlags( 16)]	 public readonly DrawingSheet sheet;
		
		[JavaFlags( 4)]
		 public override object implementApply()
		{oldDesignVersion = sheet.getDesignVersion();
			oldDesignVersionConfigID = sheet.getDesignVersionConfigID();
			sheet.setDesignVersion(designVersion);
			sheet.setDesignVersionConfigID(designVersionConfigID);
			// A non-null version calls updateDesignTaggedFields with no further arguments; a null
			// version calls resetDesignTagFields instead.
			if (designVersion != null)
			{
				session.updateDesignTaggedFields(sheet, null, null);
			}
			else
			{
				session.resetDesignTagFields(sheet);
			}
			return null;
		}

		
		[JavaFlags( 4)]
		 public override object implementUnapply()
		{sheet.setDesignVersion(oldDesignVersion);
			sheet.setDesignVersionConfigID(oldDesignVersionConfigID);
			
			// The choice here depends on the restored version, so undoing back to a sheet that had
			// no design resets its fields.
			if (oldDesignVersion != null)
			{
				session.updateDesignTaggedFields(sheet, null, null);
			}
			else
			{
				session.resetDesignTagFields(sheet);
			}
			return null;
		}

		
		public SetSheetDesignForTagsChange( DrawingSession owner,  DrawingSheet targetSheet,  com.renvonix.repository.RepositoryVersionReference version,  java.lang.Integer configID)
		{
			session = owner;
			
			if (owner == null)
			{
				com.ms.vjsharp.lang.ObjectImpl.getClass ( owner );
			}

			sheet = targetSheet;
			designVersion = version;
			designVersionConfigID = configID;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags( 4227077)]
		 public virtual object MemberwiseClone()
		{com.ms.vjsharp.lang.ObjectImpl.clone ( this );
			return base.MemberwiseClone();
		}

		
		[JavaFlags( 4227073)]
		 public override String ToString()
		{return com.ms.vjsharp.lang.ObjectImpl.jloToString ( this );
		}
	}

	
	/// <summary>
	/// Records a sheet scale as a numerator and a denominator. For example, with numerator 1 and
	/// denominator 2, apply first reads the sheet's current pair (say 1 and 1) and then writes 1
	/// and 2. Unapply writes the saved 1 and 1 back.
	/// </summary>
	[JavaFlags( 32)]
	
	public class  SetSheetScaleChange : com.renvonix.utils.ChangeItem
	{
		/// <summary>
		/// Filled from the sheet by implementApply, so unapply must follow an apply.
		/// </summary>
		[JavaFlags( 0)]	 public double oldScaleDenominator;
		[JavaFlags( 0)]	 public double oldScaleNumerator;
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		[JavaFlags( 32770)]	private DrawingSession session;
		[JavaFlags( 16)]	 public readonly Drawing drawing;
		[JavaFlags( 16)]	 public readonly DrawingSheet sheet;
		[JavaFlags( 16)]	 public readonly double scaleDenominator;
		[JavaFlags( 16)]	 public readonly double scaleNumerator;
		
		[JavaFlags( 4)]
		 public override object implementApply()
		{oldScaleDenominator = sheet.getScaleDenominator();
			oldScaleNumerator = sheet.getScaleNumerator();
			// The denominator is written before the numerator in both directions. The TRANSFORM
			// note, with the drawing as parent, is posted only after both values are set.
			sheet.setScaleDenominator(scaleDenominator);
			sheet.setScaleNumerator(scaleNumerator);
			session.getObservationContext().newModifyNote(sheet, drawing, IDrawingSession.TRANSFORM);
			
			
			
			return null;
		}

		
		[JavaFlags( 4)]
		 public override object implementUnapply()
		{sheet.setScaleDenominator(oldScaleDenominator);
			sheet.setScaleNumerator(oldScaleNumerator);
			session.getObservationContext().newModifyNote(sheet, drawing, IDrawingSession.TRANSFORM);
			return null;
		}

		
		/// <summary>
		/// The constructor takes the denominator before the numerator, which is easy to swap at
		/// call sites.
		/// </summary>
		public SetSheetScaleChange( DrawingSession owner,  DrawingSheet targetSheet, double denominator, double numerator,  Drawing ownerDrawing)
		{
			session = owner;
			
			if (owner == null)
			{
				com.ms.vjsharp.lang.ObjectImpl.getClass ( owner );
			}

			sheet = targetSheet;
			scaleDenominator = denominator;
			scaleNumerator = numerator;
			drawing = ownerDrawing;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags( 4227077)]
		 public virtual object MemberwiseClone()
		{com.ms.vjsharp.lang.ObjectImpl.clone ( this );
			return base.MemberwiseClone();
		}

		
		[JavaFlags( 4227073)]
		 public override String ToString()
		{return com.ms.vjsharp.lang.ObjectImpl.jloToString ( this );
		}
	}

	
	/// <summary>
	/// Records a view scale as two values, A and B. Unlike the sheet scale change, the earlier pair
	/// is supplied at construction rather than read from the view.
	/// </summary>
	[JavaFlags( 32)]
	
	public class  SetSheetInhabitantScaleChange : com.renvonix.utils.ChangeItem
	{
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		[JavaFlags( 32770)]	private DrawingSession session;
		[JavaFlags( 16)]	 public readonly SheetInhabitant view;
		[JavaFlags( 16)]	 public readonly double newScaleA;
		[JavaFlags( 16)]	 public readonly double newScaleB;
		[JavaFlags( 16)]	 public readonly double oldScaleA;
		[JavaFlags( 16)]	 public readonly double oldScaleB;
		
		[JavaFlags( 4)]
		 public override object implementApply()
		{session.implementScaleView(view, newScaleA, newScaleB);
			
			
			
			return null;
		}

		
		[JavaFlags( 4)]
		 public override object implementUnapply()
		{session.implementScaleView(view, oldScaleA, oldScaleB);
			
			
			
			
			
			return null;
		}

		
		/// <summary>
		/// The new pair comes before the previous pair in the argument list, so the caller must
		/// read both scale values before the change is applied.
		/// </summary>
		public SetSheetInhabitantScaleChange( DrawingSession owner,  SheetInhabitant targetView, double scaleA, double scaleB, double previousScaleA, double previousScaleB)
		{
			session = owner;
			
			if (owner == null)
			{
				com.ms.vjsharp.lang.ObjectImpl.getClass ( owner );
			}

			view = targetView;
			newScaleA = scaleA;
			newScaleB = scaleB;
			oldScaleA = previousScaleA;
			oldScaleB = previousScaleB;
		}

		/// <summary>
		/// The copy holds the same view reference and the same four scale values.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags( 4227077)]
		 public virtual object MemberwiseClone()
		{com.ms.vjsharp.lang.ObjectImpl.clone ( this );
			return base.MemberwiseClone();
		}

		
		[JavaFlags( 4227073)]
		 public override String ToString()
		{return com.ms.vjsharp.lang.ObjectImpl.jloToString ( this );
		}
	}
}
}
