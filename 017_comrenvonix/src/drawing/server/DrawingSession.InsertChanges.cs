/*
 * Holds the undo/redo steps for drawing edits, plus two runnables that load designs for the
 * drawing. Each change class keeps its target view or table and whatever it must capture, does the
 * edit in implementApply and reverses it in implementUnapply, and every shown apply/unapply
 * returns null. Most steps hand the work to the enclosing session's implement* methods. Several
 * tell observers what changed through the session's observation context. Unapply often depends on
 * state that apply stored, such as holders, restorers or the old clipping figure, and one redo
 * path reuses a restorer that unapply saved. The loader runnable waits for the session's
 * designLoadingLock to clear, then loads workspaces and, when it finishes, clears the session's
 * loading-thread reference.
 */
using System;

namespace com.renvonix.drawing.server
{
	public partial class DrawingSession:com.renvonix.engineering.server.EngineeringSession, com.renvonix.drawing.IDrawingSession, IDrawingSessionReplicatedInternal, com.renvonix.engineering.server.IEngineeringSessionServerOnly, com.renvonix.engineering.IModifyDimensionSession, com.renvonix.engineering.server.IModifyDimensionSessionInternal
	{
		public partial class BreakAlignmentChange : com.renvonix.utils.ChangeItem
		{
			/// <summary>
			/// Runs ObjectImpl.clone on this object before base.MemberwiseClone makes the shallow
			/// copy, so an exception from that call, declared as CloneNotSupportedException, stops
			/// the copy.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0x408005)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0x408001)]
			public override String ToString()
			{
				// The text comes from ObjectImpl.jloToString, not from any field of this change.
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Adds the given block primitives to a view as view breakers and annotations, and can
		/// remove them again.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x20)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class CreateBrokenViewChange : com.renvonix.utils.ChangeItem
		{
			/// <summary>
			/// The session that owns this change; every session call in apply and unapply goes
			/// through it.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0x8002)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DrawingSession theOuter;
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly com.renvonix.drawing.server.DrawingView targetView;
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly com.fenvovio.jgl.Sequence blockPrimitives;
			[com.ms.vjsharp.cor.JavaFlags(0x0)]
			public com.fenvovio.jgl.Sequence annotationHolders;
			[com.ms.vjsharp.cor.JavaFlags(0x4)]
			public override object implementApply()
			{
				// If the view's bodies cannot be loaded, the change does nothing and posts no
				// notes.
				if (!theOuter.loadBodiesForView(targetView, false))
				{
					return null;
				}
				// The loop below runs until the iterator is empty, and the view update and
				// notification happen only in that exit branch. So dependent detail views are
				// refreshed once, after every primitive has been added.
				com.fenvovio.jgl.ForwardIterator iterator = blockPrimitives.start();
				do
				{
					if (!iterator.hasMoreElements())
					{
						theOuter.updateDependentDetailViews(targetView);
						theOuter.getObservationContext().newModifyNote(targetView, targetView.getSheet(), com.renvonix.drawing.IDrawingSession.CREATEMODIFYBROKENVIEW);
						return null;
					}
					object obj = iterator.nextElement();
					com.renvonix.engineering.Annotation annotation = (com.renvonix.engineering.Annotation)obj;
					// The raw primitive is registered as a breaker, while only the holder that
					// wraps it goes into the view's annotations and into annotationHolders.
					targetView.addViewBreaker((IViewBreaker)obj);
					com.renvonix.engineering.server.AnnotationHolder annotationholder = new com.renvonix.engineering.server.AnnotationHolder(annotation);
					targetView.addAbstractAnnotationHolder(annotationholder);
					// Recording the holder here is the only link unapply has back to what was
					// added.
					annotationHolders.add(annotationholder);
				}
				while (true);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0x4)]
			public override object implementUnapply()
			{
				// A failed load leaves annotationHolders untouched, so a later unapply can still
				// find the holders.
				if (!theOuter.loadBodiesForView(targetView, false))
				{
					return null;
				}
				com.fenvovio.jgl.ForwardIterator iterator = annotationHolders.start();
				do
				{
					if (!iterator.hasMoreElements())
					{
						// Clearing the list after every holder is removed means the next apply
						// builds new holders in an empty list rather than mixing them with old
						// ones.
						annotationHolders.clear();
						theOuter.updateDependentDetailViews(targetView);
						theOuter.getObservationContext().newModifyNote(targetView, targetView.getSheet(), com.renvonix.drawing.IDrawingSession.CREATEMODIFYBROKENVIEW);
						return null;
					}
					com.renvonix.engineering.server.AnnotationHolder annotationholder = (com.renvonix.engineering.server.AnnotationHolder)iterator.nextElement();
					// The breaker is found again through the holder's annotation, which is the
					// same object apply passed to addViewBreaker.
					targetView.removeViewBreaker((IViewBreaker)(object)annotationholder.getAnnotation());
					targetView.removeAnnotation(annotationholder);
					theOuter.getObservationContext().newRemoveNote(annotationholder, targetView.getSheet());
				}
				while (true);
			}
			
			/// <summary>
			/// annotationHolders begins empty, and apply fills it.
			/// </summary>
			public CreateBrokenViewChange(com.renvonix.drawing.server.DrawingSession _outer, com.renvonix.drawing.server.DrawingView _targetView, com.fenvovio.jgl.Sequence _blockPrimitives)
			{
				theOuter = _outer;
				if (_outer == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(_outer);
				targetView = _targetView;
				blockPrimitives = _blockPrimitives;
				annotationHolders = new com.fenvovio.jgl.Array();
			}

			[com.ms.vjsharp.cor.JavaFlags(0x408005)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0x408001)]
			public override String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Turns a view into a partial view. The chosen primitives become the view's clipping
		/// figure and a PartialViewAnnotation, and the primitives themselves are taken out.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x20)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class CreatePartialViewChange : com.renvonix.utils.ChangeItem
		{
			[com.ms.vjsharp.cor.JavaFlags(0x8002)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DrawingSession theOuter;
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly com.renvonix.drawing.server.DrawingView targetView;
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly com.fenvovio.jgl.Sequence blockPrimitives;
			/// <summary>
			/// The clipping figure the view had before the first apply. Unapply puts a copy of it
			/// back.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0x0)]
			public com.renvonix.geometry.CompositeFigureUV oldFigure;
			/// <summary>
			/// The clipping figure last set on the view, kept in view coordinates.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0x0)]
			public com.renvonix.geometry.CompositeFigureUV figure;
			[com.ms.vjsharp.cor.JavaFlags(0x0)]
			public com.renvonix.engineering.server.AnnotationHolder partialAnnotationHolder;
			/// <summary>
			/// Returned by removePrimitives during apply; unapply uses it to put the removed
			/// primitives back.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0x0)]
			public com.renvonix.utils.Restorer primitiveRestorer;
			/// <summary>
			/// Null until the first unapply, which stores here the restorer returned by removing
			/// the partial-view annotation. A later apply then restores that annotation instead of
			/// building a new one.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0x0)]
			public com.renvonix.utils.Restorer annotationRestorer;
			
			[com.ms.vjsharp.cor.JavaFlags(0x4)]
			public override object implementApply()
			{
				// The cast means the view's current clipping figure must be null or a
				// CompositeFigureUV, or an InvalidCastException is thrown before anything changes.
				oldFigure = (com.renvonix.geometry.CompositeFigureUV)targetView.getClippingFigure();
				com.renvonix.geometry.CompositeFigureUV compositefiguruv = new com.renvonix.geometry.CompositeFigureUV();
				// Copies every primitive's figure into one composite, so later transforms do not
				// change the primitives' own figures.
				com.fenvovio.jgl.ForwardIterator iterator = blockPrimitives.start();
				do
				{
					if (!iterator.hasMoreElements())
					{
						theOuter.getObservationContext().newModifyNote(null, null, com.renvonix.drawing.IDrawingSession.CREATEMODIFYPARTIALVIEW);
						// The primitives are removed as soon as the figure is built, before the
						// body-load check below. If that load fails, apply returns with the
						// primitives already removed.
						primitiveRestorer = theOuter.removePrimitives(blockPrimitives);
						break;
					}
					com.renvonix.engineering.IBlockPrimitive iblockprimitive = (com.renvonix.engineering.IBlockPrimitive)iterator.nextElement();
					compositefiguruv.addFigure(iblockprimitive.getFigure().copy());
				}
				while (true);
				// A null annotationRestorer means a first apply, so the annotation has to be
				// created. Otherwise this is a redo after unapply.
				if (annotationRestorer == null)
				{
					if (compositefiguruv != null)
					{
						// The copy is taken before the sheet transform on the composite. This
						// keeps figure in view coordinates for clipping while the composite moves
						// to sheet coordinates for the annotation.
						figure = (com.renvonix.geometry.CompositeFigureUV)compositefiguruv.copy();
						if (!theOuter.loadBodiesForView(targetView, false))
						{
							return null;
						}
						targetView.setClippingFigure(figure);
						compositefiguruv.applyTransform(targetView.viewToSheet());
						com.renvonix.engineering.EntityHeaderProperties headerproperties = theOuter.getHeaderProperties();
						// The header properties are changed before being handed to the new
						// annotation, so the annotation is created with this layer ID.
						headerproperties.setLayerID(4);
						PartialViewAnnotation partialviewannotation = new PartialViewAnnotation(theOuter.getAnnotationOptions(), headerproperties, compositefiguruv);
						// The holder is kept in a field so unapply can remove this exact holder
						// and get a restorer for it.
						partialAnnotationHolder = new com.renvonix.engineering.server.AnnotationHolder(partialviewannotation);
						targetView.addAbstractAnnotationHolder(partialAnnotationHolder);
						theOuter.getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__INSERT_PARTIAL_VIEW"));
						// Observers first learn that the annotation was added, then get a note
						// asking them to rebuild the view.
						theOuter.getObservationContext().newAddNote(partialAnnotationHolder, targetView.getSheet());
						theOuter.getObservationContext().newModifyNote(targetView, targetView.getSheet(), com.renvonix.drawing.IDrawingSession.REBUILDTHISVIEW);
					}
				}
				else if (compositefiguruv != null)
				{
					// On redo the figure is copied again from the newly built composite, so the
					// view never shares the instance that an earlier apply set.
					figure = (com.renvonix.geometry.CompositeFigureUV)compositefiguruv.copy();
					if (!theOuter.loadBodiesForView(targetView, false))
					{
						return null;
					}
					targetView.setClippingFigure(figure);
					// Puts back the annotation holder that unapply removed, so
					// partialAnnotationHolder refers to the live annotation again.
					annotationRestorer.restore();
					theOuter.getObservationContext().newModifyNote(targetView, targetView.getSheet(), com.renvonix.drawing.IDrawingSession.REBUILDTHISVIEW);
				}
				return null;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0x4)]
			public override object implementUnapply()
			{
				// When oldFigure is non-null, the next two lines replace it on the view with a
				// copy, so the saved original is never handed out and stays available for another
				// undo.
				targetView.setClippingFigure(oldFigure);
				if (oldFigure != null)
				{
					figure = (com.renvonix.geometry.CompositeFigureUV)oldFigure.copy();
					targetView.setClippingFigure(figure);
				}
				// primitiveRestorer is null only if apply never got far enough to remove the
				// primitives.
				if (primitiveRestorer != null)
				{
					primitiveRestorer.restore();
				}
				theOuter.getObservationContext().newModifyNote(null, null, com.renvonix.drawing.IDrawingSession.CREATEMODIFYPARTIALVIEW);
				theOuter.getObservationContext().newModifyNote(targetView, targetView.getSheet(), com.renvonix.drawing.IDrawingSession.REBUILDTHISVIEW);
				// The restorer saved here is what tells the next apply to take the redo branch.
				annotationRestorer = targetView.removeAnnotation(partialAnnotationHolder);
				theOuter.getObservationContext().newRemoveNote(partialAnnotationHolder, targetView.getSheet());
				return null;
			}
			
			public CreatePartialViewChange(com.renvonix.drawing.server.DrawingSession _outer, com.renvonix.drawing.server.DrawingView _targetView, com.fenvovio.jgl.Sequence _blockPrimitives)
			{
				theOuter = _outer;
				if (_outer == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(_outer);
				targetView = _targetView;
				blockPrimitives = _blockPrimitives;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0x408005)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0x408001)]
			public override String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Replaces a table cell's text with a cleared version built from the old rich text, and
		/// can put the old text back.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x20)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class ClearCellContentsChange : com.renvonix.utils.ChangeItem
		{
			[com.ms.vjsharp.cor.JavaFlags(0x8002)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DrawingSession theOuter;
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly com.renvonix.drawing.server.TableCellContent tableCell;
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly com.renvonix.drawing.IDrawingTable table;
			/// <summary>
			/// The cell's rich text as captured when the change was built. It is the input to
			/// clearing and the value undo restores.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly string oldText;
			[com.ms.vjsharp.cor.JavaFlags(0x4)]
			public override object implementApply()
			{
				// The cleared text comes from RichTextHelper.clearTextOnRTF applied to oldText, so
				// applying again gives the same result whatever the cell holds at that moment.
				theOuter.implementSetTableCellContent((DrawingTable)table, tableCell, com.renvonix.utils.RichTextHelper.clearTextOnRTF(oldText));
				return null;
			}
			[com.ms.vjsharp.cor.JavaFlags(0x4)]
			public override object implementUnapply()
			{
				// Undo writes back exactly the captured string through the same session method
				// apply uses.
				theOuter.implementSetTableCellContent((DrawingTable)table, tableCell, oldText);
				return null;
			}
			
			public ClearCellContentsChange(com.renvonix.drawing.server.DrawingSession _outer, com.renvonix.drawing.IDrawingTable _table, com.renvonix.drawing.server.TableCellContent _cell, string _oldText)
			{
				theOuter = _outer;
				if (_outer == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(_outer);
				table = _table;
				tableCell = _cell;
				oldText = _oldText;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0x408005)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0x408001)]
			public override String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Adds center decorations to a view and undoes them by restoring the view's earlier
		/// decorator primitives.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x20)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class InsertCentersForViewChange : com.renvonix.utils.ChangeItem
		{
			[com.ms.vjsharp.cor.JavaFlags(0x8002)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DrawingSession theOuter;
			/// <summary>
			/// The view's decorator primitives from before the insert, supplied by the constructor.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly com.fenvovio.jgl.Sequence originalFormats;
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly com.renvonix.drawing.server.DrawingView targetView;
			[com.ms.vjsharp.cor.JavaFlags(0x4)]
			public override object implementApply()
			{
				// The insert is done entirely by the session.
				theOuter.implementInsertCenters(targetView);
				return null;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0x4)]
			public override object implementUnapply()
			{
				// Undo does not remove the added centers one by one. It replaces the block
				// definition's whole decorator list with the captured one, which also drops
				// anything added to it after this change was built.
				targetView.getBlockDefinitionLocal().setDecoratorPrimitives(originalFormats);
				// The note tells observers the view changed but asks them not to rebuild it, since
				// only decorators were swapped.
				theOuter.getObservationContext().newModifyNote(targetView, targetView.getSheetLocal(), com.renvonix.drawing.IDrawingSession.DONOTREBUILDTHISVIEW);
				return null;
			}
			
			public InsertCentersForViewChange(com.renvonix.drawing.server.DrawingSession _outer, com.renvonix.drawing.server.DrawingView _targetView, com.fenvovio.jgl.Sequence _originalPrimitives)
			{
				theOuter = _outer;
				if (_outer == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(_outer);
				targetView = _targetView;
				originalFormats = _originalPrimitives;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0x408005)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0x408001)]
			public override String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Does the same as the centers change but for cosmetic threads: apply hands off to the
		/// session, and undo puts the captured decorator list back.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x20)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class InsertCosmeticThreadsForViewChange : com.renvonix.utils.ChangeItem
		{
			[com.ms.vjsharp.cor.JavaFlags(0x8002)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DrawingSession theOuter;
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly com.fenvovio.jgl.Sequence originalPrimitives;
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly com.renvonix.drawing.server.DrawingView targetView;
			[com.ms.vjsharp.cor.JavaFlags(0x4)]
			public override object implementApply()
			{
				theOuter.implementInsertCosmeticThreads(targetView);
				return null;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0x4)]
			public override object implementUnapply()
			{
				// Like the centers undo, this restores the full decorator list rather than
				// removing single threads.
				targetView.getBlockDefinitionLocal().setDecoratorPrimitives(originalPrimitives);
				theOuter.getObservationContext().newModifyNote(targetView, targetView.getSheetLocal(), com.renvonix.drawing.IDrawingSession.DONOTREBUILDTHISVIEW);
				return null;
			}
			
			public InsertCosmeticThreadsForViewChange(com.renvonix.drawing.server.DrawingSession _outer, com.renvonix.drawing.server.DrawingView _targetView, com.fenvovio.jgl.Sequence _originalPrimitives)
			{
				theOuter = _outer;
				if (_outer == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(_outer);
				targetView = _targetView;
				originalPrimitives = _originalPrimitives;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0x408005)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0x408001)]
			public override String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Adds hole annotations to a view and removes them again through the session.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x20)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class InsertHoleAnnotationsForViewChange : com.renvonix.utils.ChangeItem
		{
			[com.ms.vjsharp.cor.JavaFlags(0x8002)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DrawingSession theOuter;
			/// <summary>
			/// The same sequence instance goes to both the insert and the remove call, so whatever
			/// apply records in it is what unapply receives.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0x0)]
			public com.fenvovio.jgl.Sequence newAnnotationHolders;
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly com.renvonix.drawing.server.DrawingView targetView;
			[com.ms.vjsharp.cor.JavaFlags(0x4)]
			public override object implementApply()
			{
				theOuter.implementInsertHoleAnnotationsForView(targetView, newAnnotationHolders);
				return null;
			}
			[com.ms.vjsharp.cor.JavaFlags(0x4)]
			public override object implementUnapply()
			{
				theOuter.implementRemoveHoleAnnotationsForView(targetView, newAnnotationHolders);
				return null;
			}
			
			public InsertHoleAnnotationsForViewChange(com.renvonix.drawing.server.DrawingSession _outer, com.renvonix.drawing.server.DrawingView _targetView)
			{
				theOuter = _outer;
				if (_outer == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(_outer);
				targetView = _targetView;
				// Starts empty, and the session's insert call receives it.
				newAnnotationHolders = new com.fenvovio.jgl.Array();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0x408005)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0x408001)]
			public override String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Handles external thread callouts the same way the hole change handles hole annotations,
		/// with one shared sequence linking apply and unapply.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x20)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class InsertExternalThreadCalloutsForViewChange : com.renvonix.utils.ChangeItem
		{
			[com.ms.vjsharp.cor.JavaFlags(0x8002)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DrawingSession theOuter;
			[com.ms.vjsharp.cor.JavaFlags(0x0)]
			public com.fenvovio.jgl.Sequence newExternalThreadCallouts;
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly com.renvonix.drawing.server.DrawingView targetView;
			[com.ms.vjsharp.cor.JavaFlags(0x4)]
			public override object implementApply()
			{
				theOuter.implementInsertExternalThreadCalloutsForView(targetView, newExternalThreadCallouts);
				return null;
			}
			[com.ms.vjsharp.cor.JavaFlags(0x4)]
			public override object implementUnapply()
			{
				theOuter.implementRemoveExternalThreadCalloutsForView(targetView, newExternalThreadCallouts);
				return null;
			}
			
			public InsertExternalThreadCalloutsForViewChange(com.renvonix.drawing.server.DrawingSession _outer, com.renvonix.drawing.server.DrawingView _targetView)
			{
				theOuter = _outer;
				if (_outer == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(_outer);
				targetView = _targetView;
				// Created once, so later apply and unapply calls on this change all share the same
				// sequence.
				newExternalThreadCallouts = new com.fenvovio.jgl.Array();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0x408005)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0x408001)]
			public override String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Inserts a table column next to a given cell, using prepared cells and a width, and
		/// undoes this by removing the column again.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x20)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class InsertTableColumnChange : com.renvonix.utils.ChangeItem
		{
			[com.ms.vjsharp.cor.JavaFlags(0x8002)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DrawingSession theOuter;
			/// <summary>
			/// The cells that make up the new column. Unapply finds the column through the first of
			/// them.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly com.fenvovio.jgl.Sequence newTableCells;
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly com.renvonix.drawing.ITableCell originalCell;
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly com.renvonix.drawing.IDrawingTable table;
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly int columnWidth;
			[com.ms.vjsharp.cor.JavaFlags(0x4)]
			public override object implementApply()
			{
				// The interface-typed table and cell are cast to DrawingTable and TableCell. Any
				// other implementation causes an InvalidCastException here.
				theOuter.implementInsertColumn((DrawingTable)table, (TableCell)originalCell, newTableCells, columnWidth);
				return null;
			}
			[com.ms.vjsharp.cor.JavaFlags(0x4)]
			public override object implementUnapply()
			{
				// The column to remove is identified by the cell returned by
				// newTableCells.front(), so that cell must belong to the inserted column when
				// unapply runs.
				theOuter.implementRemoveColumn((DrawingTable)table, (TableCell)newTableCells.front());
				return null;
			}
			
			public InsertTableColumnChange(com.renvonix.drawing.server.DrawingSession _outer, com.renvonix.drawing.IDrawingTable _table, com.renvonix.drawing.ITableCell _originalCell, com.fenvovio.jgl.Sequence _newCells, int _columnWidth)
			{
				theOuter = _outer;
				if (_outer == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(_outer);
				table = _table;
				originalCell = _originalCell;
				newTableCells = _newCells;
				columnWidth = _columnWidth;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0x408005)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0x408001)]
			public override String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// The row version of the column change: apply inserts a row of newTableCells with
		/// rowHeight, and unapply removes the row holding the first new cell.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x20)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class InsertTableRowChange : com.renvonix.utils.ChangeItem
		{
			[com.ms.vjsharp.cor.JavaFlags(0x8002)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DrawingSession theOuter;
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly com.renvonix.drawing.IDrawingTable table;
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly int rowHeight;
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly com.fenvovio.jgl.Sequence newTableCells;
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly com.renvonix.drawing.ITableCell originalCell;
			[com.ms.vjsharp.cor.JavaFlags(0x4)]
			public override object implementApply()
			{
				theOuter.implementInsertRow((DrawingTable)table, (TableCell)originalCell, newTableCells, rowHeight);
				return null;
			}
			[com.ms.vjsharp.cor.JavaFlags(0x4)]
			public override object implementUnapply()
			{
				// As with columns, the inserted row is found only through the first cell in
				// newTableCells.
				theOuter.implementRemoveRow((DrawingTable)table, (TableCell)newTableCells.front());
				return null;
			}
			
			public InsertTableRowChange(com.renvonix.drawing.server.DrawingSession _outer, com.renvonix.drawing.IDrawingTable _table, com.renvonix.drawing.ITableCell _originalCell, com.fenvovio.jgl.Sequence _newCells, int _rowHeight)
			{
				theOuter = _outer;
				if (_outer == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(_outer);
				table = _table;
				originalCell = _originalCell;
				newTableCells = _newCells;
				rowHeight = _rowHeight;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0x408005)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0x408001)]
			public override String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Runs on a background thread to load a design's workspaces for the drawing once the
		/// session's design-loading lock has cleared.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x20)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;java/lang/Runnable;")]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class LightPartLoaderRunnable : java.lang.Runnable
		{
			[com.ms.vjsharp.cor.JavaFlags(0x8002)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DrawingSession theOuter;
			/// <summary>
			/// Passed unchanged to loadBodiesAndResolveWorkspacesInternal on the assembly path.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly java.lang.Integer modelReadLockId;
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly com.fenvovio.jgl.HashMap handleProcessMap;
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly com.renvonix.design.server.DesignSession dsession;
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly com.renvonix.design.IDesign design;
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly com.fenvovio.jgl.HashMap handleMap;

            virtual public void run()
            {
                try
                {
                    // Keeps waiting for events while designLoadingLock is true, passing back the
                    // marker from the previous wait each time, and ends once the flag reads false.
                    // The loop body is empty; all the work is in the condition and the update.
                    for (var i = theOuter.designLoadNotifier.getEventMarker(); theOuter.designLoadingLock; i = theOuter.designLoadNotifier.waitForEvent(i)) ;
                    java.lang.Thread.currentThread();
                    // After the wait, the thread sleeps 100 milliseconds and then yields before
                    // loading starts.
                    java.lang.Thread.sleep(100L);
                    java.lang.Thread.currentThread();
                    java.lang.Thread.@yield();
                }
                catch (System.Threading.ThreadAbortException)
                {
                    java.lang.System.@out.println("Background thread ABORTED in DrawingSession.loadDesignForDrawings()");
                    theOuter.unlockModelUpdate();
                }
                catch (System.Exception)
                {
                }
                try
                {
                    // Assemblies load light workspaces and then resolve bodies and workspaces, and
                    // they return without posting the loading-complete note. Other designs load
                    // the full workspace and post that note with LIGHTLOAD.
                    if (design is com.renvonix.design.IDesignAssembly)
                    {
                        dsession.loadLightWorkspacesInThread(false);
                        dsession.loadBodiesAndResolveWorkspacesInternal(handleMap, handleProcessMap, modelReadLockId, false, true, true);
                        // The return still goes through the finally block, so the cleanup there
                        // happens on this path too.
                        return;
                    }
                    else
                    {
                        dsession.loadFullWorkspace();
                        theOuter.getObservationContext().loadingCompleteNote(design, com.renvonix.design.IDesignSession.LIGHTLOAD);
                    }
                }
                catch (System.Threading.ThreadAbortException)
                {
                    java.lang.System.@out.println("Design loading ABORTED in DrawingSession.loadDesignForDrawings()");
                    theOuter.unlockModelUpdate();
                }
                catch (System.Exception e)
                {
                    java.lang.System.@out.println("Design loading FAILED in DrawingSession.loadDesignForDrawings(): " + e);
                    // A loading failure is printed and logged but not rethrown, so the thread ends
                    // normally.
                    com.renvonix.utils.ApplicationContext.logException(e);
                }
                finally
                {
                    theOuter.setConstituentMapLocal(null);
                    theOuter.designLoadingThread = null;
                }
            }
			
			/// <summary>
			/// All values are stored as given, without checks, and run reads them later on the
			/// worker thread.
			/// </summary>
			public LightPartLoaderRunnable(com.renvonix.drawing.server.DrawingSession _outer, com.renvonix.design.IDesign _design, com.renvonix.design.server.DesignSession _dsession, com.fenvovio.jgl.HashMap _handleMap, com.fenvovio.jgl.HashMap _handleProcessMap, java.lang.Integer _modelReadLockId)
			{
				theOuter = _outer;
				if (_outer == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(_outer);
				design = _design;
				dsession = _dsession;
				handleMap = _handleMap;
				handleProcessMap = _handleProcessMap;
				modelReadLockId = _modelReadLockId;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0x408005)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			virtual public object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0x408001)]
			public override String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0x20)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;java/lang/Runnable;")]
		[com.ms.vjsharp.cor.InnerAttribute]
		public partial class LoadDesignsRunnable : java.lang.Runnable
		{
			[com.ms.vjsharp.cor.JavaFlags(0x8002)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DrawingSession theOuter;
			
			/// <summary>
			/// The runnable keeps only the session; run passes all the work to it.
			/// </summary>
			public LoadDesignsRunnable(com.renvonix.drawing.server.DrawingSession _outer)
			{
				theOuter = _outer;
				if (_outer == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(_outer);
			}

			/// <summary>
			/// Loads the design sessions of the drawing's views on the thread that runs it.
			/// </summary>
			virtual public void run()
			{
				theOuter.loadDesignsInternal();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0x408005)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			virtual public object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0x408001)]
			public override String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(0x20)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public partial class MergeTableCellsChange : com.renvonix.utils.ChangeItem
		{
			[com.ms.vjsharp.cor.JavaFlags(0x8002)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DrawingSession theOuter;
			/// <summary>
			/// The cells chosen for merging.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly com.fenvovio.jgl.HashSet cellSet;
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly com.renvonix.drawing.IDrawingTable table;
			/// <summary>
			/// The cells' contents, kept in a set of their own apart from the cells.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly com.fenvovio.jgl.HashSet cellContentSet;
			/// <summary>
			/// The merge is handed to the session's implementMergeTableCells, with the table cast
			/// to DrawingTable.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0x4)]
			public override object implementApply()
			{
				drawingSession.implementMergeTableCells(cellsToMerge, (DrawingTable)drawingTable);
				return null;
			}
		}
	}
}
