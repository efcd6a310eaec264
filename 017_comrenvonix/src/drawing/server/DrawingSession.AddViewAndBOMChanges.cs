/*
 * Holds the undoable edits a drawing session records for adding sheets, views, detail, section and
 * BOM views, and for changing callout visibility, header properties, section direction, BOM table
 * version and BOM row bounds. Each nested item keeps a back reference to its DrawingSession plus
 * the values it needs. ChangeItem subclasses switch state in implementApply and implementUnapply.
 * StandardNewItem subclasses create in implementNew, take down in implementRemove (returning a
 * Restorer or null), and some dispose obsolete views in clear. After each state change the items
 * post an add, remove or modify note to the session's observation context.
 */
using System.ComponentModel;
using System.Resources;

using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using Container = com.fenvovio.jgl.Container;
using com.fenvovio.jgl.predicates;
using com.renvonix.drawing;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.repository;
using com.renvonix.server;
using com.renvonix.utils;
using com.renvonix.drawing.server;


namespace com.renvonix.drawing.server
{
    	public partial class DrawingSession : EngineeringSession , IDrawingSession, IDrawingSessionReplicatedInternal, IEngineeringSessionServerOnly, IModifyDimensionSession, IModifyDimensionSessionInternal
	{
		/// <summary>
		/// Undoable show or hide of one external thread callout inside a drawing view, posting a
		/// note that tells observers not to rebuild that view.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class SetCalloutVisibleChange : ChangeItem
		{
			/// <summary>
			/// Sets the stored visibility, then invalidates the owning view's extents before the
			/// modify note goes out, so the note describes a view whose bounds will be recomputed.
			/// </summary>
			public override object implementApply()
			{
				callout.setVisible(visible);
				view.invalidateExtents();
				drawingSession.getObservationContext().newModifyNote(view, view.getSheetLocal(), IDrawingSession.DONOTREBUILDTHISVIEW);
				return null;
			}

			/// <summary>
			/// Reverses implementApply by setting the opposite of the stored flag: visible ^ true
			/// is !visible, so an item recorded with visible = true hides the callout here, and one
			/// with false shows it. It assumes the callout was in the opposite state before apply.
			/// </summary>
			public override object implementUnapply()
			{
				bool flag = true;
				callout.setVisible((visible ^ flag));
				view.invalidateExtents();
				drawingSession.getObservationContext().newModifyNote(view, view.getSheetLocal(), IDrawingSession.DONOTREBUILDTHISVIEW);
				return null;
			}

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private DrawingSession drawingSession = null;
			[JavaFlags(16)]
			public readonly ExternalThreadCallout callout = null;
			[JavaFlags(16)]
			public readonly DrawingView view = null;
			[JavaFlags(16)]
			public readonly bool visible = false;

			/// <summary>
			/// The session is stored before any other field. A null session is handed to
			/// ObjectImpl.getClass, and every apply and unapply later goes through drawingSession,
			/// so callers must pass a real session.
			/// </summary>
			public SetCalloutVisibleChange(DrawingSession session, ExternalThreadCallout threadCallout, bool isVisible, DrawingView ownerView)
			{
				drawingSession = session;
				if (session == null)
				{
					ObjectImpl.getClass(session);
				}
				callout = threadCallout;
				visible = isVisible;
				view = ownerView;
			}


			/// <summary>
			/// Calls ObjectImpl.clone on this item, then returns the result of
			/// base.MemberwiseClone.
			/// </summary>
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Undoable edit of an owner's header properties, kept as a snapshot of the old properties
		/// plus a delta.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class ModifyHeaderPropertiesChange : ChangeItem
		{
			/// <summary>
			/// Builds the new properties by applying the delta to the stored snapshot, not to
			/// whatever the owner holds now, so applying again after an unapply gives the same
			/// result. The modify note is tied to the session's active sheet at the time of the
			/// call.
			/// </summary>
			public override object implementApply()
			{
				owner.setHeaderProperties(delta.applyTo(oldProperties));
				drawingSession.getObservationContext().newModifyNote(owner, drawingSession.activeSheet, IEngineeringSession.VISIBILITY);
				return null;
			}

			/// <summary>
			/// Puts the stored snapshot back as a whole rather than inverting the delta, so unapply
			/// needs no inverse of the delta.
			/// </summary>
			public override object implementUnapply()
			{
				owner.setHeaderProperties(oldProperties);
				drawingSession.getObservationContext().newModifyNote(owner, drawingSession.activeSheet, IEngineeringSession.VISIBILITY);
				return null;
			}

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private DrawingSession drawingSession = null;
			[JavaFlags(16)]
			public readonly EntityHeaderPropertiesDelta delta = null;
			[JavaFlags(16)]
			public readonly IHeaderPropertiesOwner owner = null;
			[JavaFlags(16)]
			public readonly EntityHeaderProperties oldProperties = null;

			/// <summary>
			/// The caller supplies previousProperties; this constructor does not read them from the
			/// owner, so they must match the owner's state when the item is recorded.
			/// </summary>
			public ModifyHeaderPropertiesChange(DrawingSession session, IHeaderPropertiesOwner propertiesOwner, EntityHeaderPropertiesDelta propertiesDelta, EntityHeaderProperties previousProperties)
			{
				drawingSession = session;
				if (session == null)
				{
					ObjectImpl.getClass(session);
				}
				owner = propertiesOwner;
				delta = propertiesDelta;
				oldProperties = previousProperties;
			}


			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Undoable insertion of a sheet together with the dimension styles and entity layers that
		/// come with it. The active sheet before the insert is remembered so removal can switch
		/// back to it.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class AddSheetItem : StandardNewItem
		{
			/// <summary>
			/// The order matters: the current active sheet is captured before the add changes it,
			/// the sheet is added before its dimension styles are applied, and only then does it
			/// become active. Entity layers are replaced only when the new layer list is non-null
			/// and non-empty, so an empty list leaves the existing layers alone.
			/// </summary>
			public override void implementNew()
			{
				lastActiveSheet = drawingSession.activeSheet;
				drawingSession.implementAddSheet(sheet);
				drawingSession.applyModifyDimensionStyles(newDimensionStyles, dimensionStyleMap, dimensionStyleSet, null);
				drawingSession.setActiveSheetNonReplicated(sheet);
				if ((newEntityLayers != null) && (newEntityLayers.size() > 0))
				{
					drawingSession.setEntityLayers(newEntityLayers);
				}
				// The retain-views note is posted only when retainViews is true and
				// suppressRetainViews is false; any other combination posts nothing.
				if ((!suppressRetainViews && retainViews))
				{
					drawingSession.getObservationContext().newModifyNote(null, null, IDrawingSession.RETAIN_VIEWS_INSERT_SHEET);
				}
			}

			/// <summary>
			/// Works in roughly the reverse order of implementNew: the previously active sheet is
			/// made active before this sheet is removed. The old dimension styles and, if
			/// non-empty, the old entity layers are then restored. The sheet restorer from
			/// implementRemoveSheet is wrapped in an AddSheetRestorer so a later restore can redo
			/// the style and layer steps too.
			/// </summary>
			public override Restorer implementRemove()
			{
				drawingSession.setActiveSheetNonReplicated(lastActiveSheet);
				Restorer restorer = drawingSession.implementRemoveSheet(sheet);
				drawingSession.unapplyModifyDimensionStyles(oldDimensionStyles, dimensionStyleMap, dimensionStyleSet, null);
				if ((oldEntityLayers != null) && (oldEntityLayers.size() > 0))
				{
					drawingSession.setEntityLayers(oldEntityLayers);
				}
				Restorer restorer2 = new AddSheetRestorer(this, restorer);
				if ((!suppressRetainViews && retainViews))
				{
					drawingSession.getObservationContext().newModifyNote(null, null, IDrawingSession.RETAIN_VIEWS_INSERT_SHEET);
				}
				return restorer2;
			}

			/// <summary>
			/// The restorer (an AddSheetRestorer from implementRemove) re-applies styles and layers
			/// and rebuilds the sheet, after which the sheet is made active again and an add note
			/// is posted against the drawing.
			/// </summary>
			public override void implementRestore(Restorer restorer)
			{
				restorer.restore();
				drawingSession.setActiveSheetNonReplicated(sheet);
				drawingSession.getObservationContext().newAddNote(sheet, drawing);
				if ((!suppressRetainViews && retainViews))
				{
					drawingSession.getObservationContext().newModifyNote(null, null, IDrawingSession.RETAIN_VIEWS_INSERT_SHEET);
				}
			}

			/// <summary>
			/// Map handed to both the apply and unapply dimension style calls in implementNew,
			/// implementRemove and the restorer.
			/// </summary>
			[JavaFlags(16)]
			public readonly OrderedMap dimensionStyleMap = null;
			[JavaFlags(16)]
			public readonly Drawing drawing = null;
			[JavaFlags(16)]
			public readonly OrderedMap oldDimensionStyles = null;
			[JavaFlags(16)]
			public readonly bool retainViews = false;
			[JavaFlags(16)]
			public readonly HashSet dimensionStyleSet = null;
			[JavaFlags(16)]
			public readonly OrderedMap newDimensionStyles = null;
			/// <summary>
			/// New layers set on insert and on restore; null or empty means no layer change.
			/// </summary>
			[JavaFlags(16)]
			public readonly Sequence newEntityLayers = null;
			/// <summary>
			/// Layers set back on remove; null or empty means no layer change.
			/// </summary>
			[JavaFlags(16)]
			public readonly Sequence oldEntityLayers = null;
			[JavaFlags(16)]
			public readonly DrawingSheet sheet = null;
			[JavaFlags(16)]
			public readonly bool suppressRetainViews = false;

			public AddSheetItem(DrawingSession session, DrawingSheet newSheet, OrderedMap newStyles, OrderedMap styleMap, HashSet styleSet, Sequence newLayers, bool suppressRetainViewsNote, bool retainViewsNote, OrderedMap oldStyles, Sequence oldLayers, Drawing ownerDrawing)
			{
				drawingSession = session;
				if (session == null)
				{
					ObjectImpl.getClass(session);
				}
				sheet = newSheet;
				newDimensionStyles = newStyles;
				dimensionStyleMap = styleMap;
				dimensionStyleSet = styleSet;
				newEntityLayers = newLayers;
				suppressRetainViews = suppressRetainViewsNote;
				retainViews = retainViewsNote;
				oldDimensionStyles = oldStyles;
				oldEntityLayers = oldLayers;
				drawing = ownerDrawing;
			}


			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}

			/// <summary>
			/// Active sheet seen at the moment implementNew ran; null until then, and
			/// implementRemove makes it active again.
			/// </summary>
			private DrawingSheet lastActiveSheet = null;
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private DrawingSession drawingSession = null;

			/// <summary>
			/// Redo helper produced by implementRemove: it repeats the style and layer side of
			/// implementNew, then runs the inner sheet restorer.
			/// </summary>
			[JavaFlags(32), InnerAttribute]
			public class AddSheetRestorer : Restorer
			{
				/// <summary>
				/// Styles and layers are set up before sheetRestorer.restore() runs. The same
				/// non-null, non-empty test on newEntityLayers as in implementNew decides whether
				/// layers change.
				/// </summary>
				public override void restore()
				{
					item.drawingSession.applyModifyDimensionStyles(item.newDimensionStyles, item.dimensionStyleMap, item.dimensionStyleSet, null);
					if ((item.newEntityLayers != null) && (item.newEntityLayers.size() > 0))
					{
						item.drawingSession.setEntityLayers(item.newEntityLayers);
					}
					sheetRestorer.restore();
				}

				[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
				private AddSheetItem item = null;
				[JavaFlags(16)]
				public readonly Restorer sheetRestorer = null;

				/// <summary>
				/// The owning item is kept so restore can read its session, styles and layers. A
				/// null item is passed to ObjectImpl.getClass, and restore would then fail on
				/// item.drawingSession.
				/// </summary>
				public AddSheetRestorer(AddSheetItem ownerItem, Restorer innerRestorer)
				{
					item = ownerItem;
					if (ownerItem == null)
					{
						ObjectImpl.getClass(ownerItem);
					}
					sheetRestorer = innerRestorer;
				}


				[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
				public override object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}

				[JavaFlags(4227073)]
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
		}

		/// <summary>
		/// Undoable placement of a BOM view on a sheet as one of its inhabitants.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class AddBOMViewItem : StandardNewItem
		{
			/// <summary>
			/// Adds the view to the sheet first, then posts an add note naming that sheet as the
			/// parent.
			/// </summary>
			public override void implementNew()
			{
				sheet.addInhabitant(bomView);
				drawingSession.getObservationContext().newAddNote(bomView, sheet);
			}

			/// <summary>
			/// Returns null instead of a Restorer: the bomView reference kept in this item is all
			/// that is needed to place it again.
			/// </summary>
			public override Restorer implementRemove()
			{
				sheet.removeInhabitant(bomView);
				drawingSession.getObservationContext().newRemoveNote(bomView, sheet);
				return null;
			}

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private DrawingSession drawingSession = null;
			[JavaFlags(16)]
			public readonly DrawingSheet sheet = null;
			[JavaFlags(16)]
			public readonly BOMView bomView = null;

			public AddBOMViewItem(DrawingSession session, DrawingSheet targetSheet, BOMView view)
			{
				drawingSession = session;
				if (session == null)
				{
					ObjectImpl.getClass(session);
				}
				sheet = targetSheet;
				bomView = view;
			}


			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Undoable addition of a general drawing view, carrying every option flag for
		/// implementAddView.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class AddViewItem : StandardNewItem
		{
			/// <summary>
			/// Passes the stored flags in a fixed positional order: first option, center marks,
			/// center lines, bend centers, hole callouts, external thread callouts, cosmetic
			/// threads, second option, design dimensions, third, fourth and final option, then the
			/// busy-body context. Reordering the fields or constructor arguments would silently
			/// swap meanings.
			/// </summary>
			public override void implementNew()
			{
				drawingSession.implementAddView(sheet, view, firstOption, centerMarks, centerLines, bendCenters, holeCallouts, externalThreadCallouts, cosmeticThreads, secondOption, projectDesignDimensions, thirdOption, fourthOption, finalOption, busyBodyContext);
			}

			/// <summary>
			/// Delegates removal to the session with both extra arguments null; the Restorer it
			/// returns is what a redo uses.
			/// </summary>
			public override Restorer implementRemove()
			{
				return drawingSession.implementRemoveView(view, null, null);
			}

			/// <summary>
			/// Terminates the view only when it exists and the session reports it as obsolete, so a
			/// view still in use by the session is left alone.
			/// </summary>
			public override void clear()
			{
				if ((view != null) && drawingSession.isObsolete(view))
				{
					view.terminate();
				}
			}

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private DrawingSession drawingSession = null;
			[JavaFlags(16)]
			public readonly bool firstOption = false;
			[JavaFlags(16)]
			public readonly IBusyBodyContextObject busyBodyContext = null;
			[JavaFlags(16)]
			public readonly bool bendCenters = false;
			[JavaFlags(16)]
			public readonly bool centerLines = false;
			[JavaFlags(16)]
			public readonly bool centerMarks = false;
			[JavaFlags(16)]
			public readonly bool cosmeticThreads = false;
			[JavaFlags(16)]
			public readonly bool secondOption = false;
			[JavaFlags(16)]
			public readonly bool externalThreadCallouts = false;
			[JavaFlags(16)]
			public readonly bool holeCallouts = false;
			[JavaFlags(16)]
			public readonly bool projectDesignDimensions = false;
			[JavaFlags(16)]
			public readonly bool finalOption = false;
			[JavaFlags(16)]
			public readonly DrawingSheet sheet = null;
			[JavaFlags(16)]
			public readonly bool thirdOption = false;
			[JavaFlags(16)]
			public readonly bool fourthOption = false;
			[JavaFlags(16)]
			public readonly DrawingView view = null;

			/// <summary>
			/// The constructor takes the flags in the same order that implementNew forwards them to
			/// implementAddView.
			/// </summary>
			public AddViewItem(DrawingSession session, DrawingSheet targetSheet, DrawingView newView, bool first, bool withCenterMarks, bool withCenterLines, bool withBendCenters, bool withHoleCallouts, bool withExternalThreadCallouts, bool withCosmeticThreads, bool second, bool withDesignDimensions, bool third, bool fourth, bool last, IBusyBodyContextObject context)
			{
				drawingSession = session;
				if (session == null)
				{
					ObjectImpl.getClass(session);
				}
				sheet = targetSheet;
				view = newView;
				firstOption = first;
				centerMarks = withCenterMarks;
				centerLines = withCenterLines;
				bendCenters = withBendCenters;
				holeCallouts = withHoleCallouts;
				externalThreadCallouts = withExternalThreadCallouts;
				cosmeticThreads = withCosmeticThreads;
				secondOption = second;
				projectDesignDimensions = withDesignDimensions;
				thirdOption = third;
				fourthOption = fourth;
				finalOption = last;
				busyBodyContext = context;
			}


			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Undoable addition of a detail view. Adding it first removes a given set of primitives
		/// from the drawing, and taking it away puts them back.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class AddDetailViewItem : StandardNewItem
		{
			/// <summary>
			/// Primitives are removed before the view is added, and their restorer is kept for
			/// implementRemove. The center mark, center line, bend center, hole callout, thread
			/// callout, cosmetic thread and design dimension flags come from the workspace
			/// detailing options at apply time. The remaining flags are fixed as true, false,
			/// false, true, with the stored final option and no busy-body context.
			/// </summary>
			public override void implementNew()
			{
				primitiveRestorer = drawingSession.removePrimitives(primitives);
				DetailingOptions detailingOptions = drawingSession.getWorkspace().getDetailingOptions();
				drawingSession.implementAddView(sheet, detailView, true, detailingOptions.autoCreateCenterMarks, detailingOptions.autoCreateCenterLines, detailingOptions.autoCreateBendCenters, detailingOptions.autoCreateHoleCallouts, detailingOptions.autoCreateExternalThreadCallouts, detailingOptions.autoCreateCosmeticThreads, false, detailingOptions.autoProjectDesignDimensions, false, true, finalOption, null);
			}

			/// <summary>
			/// Hands both the primitive list and the restorer saved by implementNew to the session,
			/// so implementNew must have run first or the restorer is null.
			/// </summary>
			public override Restorer implementRemove()
			{
				return drawingSession.implementRemoveDetailView(detailView, primitives, primitiveRestorer);
			}

			/// <summary>
			/// Like the other view items, terminates the detail view only if the session reports it
			/// obsolete.
			/// </summary>
			public override void clear()
			{
				if ((detailView != null) && drawingSession.isObsolete(detailView))
				{
					detailView.terminate();
				}
			}

			private Sequence removedBlockPrimitives = null;
			/// <summary>
			/// Set by implementNew from removePrimitives and consumed by implementRemove.
			/// </summary>
			private Restorer primitiveRestorer = null;
			private EntityHeaderProperties oldHeaderProperties = null;
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private DrawingSession drawingSession = null;
			[JavaFlags(16)]
			public readonly Sequence primitives = null;
			[JavaFlags(16)]
			public readonly bool finalOption = false;
			[JavaFlags(16)]
			public readonly DrawingSheet sheet = null;
			[JavaFlags(16)]
			public readonly DetailView detailView = null;

			/// <summary>
			/// removedPrimitives are the primitives that implementNew takes out of the drawing.
			/// </summary>
			public AddDetailViewItem(DrawingSession session, Sequence removedPrimitives, DrawingSheet targetSheet, DetailView view, bool last)
			{
				drawingSession = session;
				if (session == null)
				{
					ObjectImpl.getClass(session);
				}
				primitives = removedPrimitives;
				sheet = targetSheet;
				detailView = view;
				finalOption = last;
			}


			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Undoable addition of a section view, working like the detail view item but with the
		/// session's busy-body context.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class AddSectionViewItem : StandardNewItem
		{
			/// <summary>
			/// Unlike the detail view item, it fetches the session's busy-body context and passes
			/// it to implementAddView. The other option flags come from the same detailing options
			/// and the same fixed values.
			/// </summary>
			public override void implementNew()
			{
				primitiveRestorer = drawingSession.removePrimitives(primitives);
				DetailingOptions detailingOptions = drawingSession.getWorkspace().getDetailingOptions();
				com.renvonix.utils.IBusyBodyContextObject busyContext = null;
				busyContext = drawingSession.getBusyBodyContext();
				drawingSession.implementAddView(sheet, sectionView, true, detailingOptions.autoCreateCenterMarks, detailingOptions.autoCreateCenterLines, detailingOptions.autoCreateBendCenters, detailingOptions.autoCreateHoleCallouts, detailingOptions.autoCreateExternalThreadCallouts, detailingOptions.autoCreateCosmeticThreads, false, detailingOptions.autoProjectDesignDimensions, false, true, finalOption, busyContext);
			}

			/// <summary>
			/// Gives back the primitives removed in implementNew through the saved restorer, so
			/// implementNew must run before this.
			/// </summary>
			public override Restorer implementRemove()
			{
				return drawingSession.implementRemoveSectionView(sectionView, primitives, primitiveRestorer);
			}

			public override void clear()
			{
				if ((sectionView != null) && drawingSession.isObsolete(sectionView))
				{
					sectionView.terminate();
				}
			}

			private Restorer primitiveRestorer = null;
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private DrawingSession drawingSession = null;
			[JavaFlags(16)]
			public readonly Sequence primitives = null;
			[JavaFlags(16)]
			public readonly bool finalOption = false;
			[JavaFlags(16)]
			public readonly DrawingSheet sheet = null;
			[JavaFlags(16)]
			public readonly SectionView sectionView = null;

			/// <summary>
			/// removedPrimitives are taken out of the drawing when the section view is added and
			/// come back when it is removed.
			/// </summary>
			public AddSectionViewItem(DrawingSession session, Sequence removedPrimitives, DrawingSheet targetSheet, SectionView view, bool last)
			{
				drawingSession = session;
				if (session == null)
				{
					ObjectImpl.getClass(session);
				}
				primitives = removedPrimitives;
				sheet = targetSheet;
				sectionView = view;
				finalOption = last;
			}


			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Undoable flip of a section view's viewing direction. Every view that depends on it,
		/// directly or further down, gets its design projection updated.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class ReverseSectionViewChange : ChangeItem
		{
			/// <summary>
			/// Copies targetView into the sectionView field, which implementUnapply relies on, so
			/// unapply must follow an apply. After reversing, outdated primitives are reset and
			/// outdated topology references are removed from the view's drafting session before the
			/// notes go out.
			/// </summary>
			public override object implementApply()
			{
				sectionView = targetView;
				sectionView.reverseViewingDirection(targetView.getIsProjected());
				sectionView.resetOutdatedPrimitives();
				drawingSession.getDraftingSessionForComponent(sectionView).removeOutdatedTopologyReferences(true);
				drawingSession.getObservationContext().newModifyNote(sectionView.getIFigureProducerHolder(), sheet);
				drawingSession.getObservationContext().newModifyNote(sectionView, sheet);
				// Walks all recursive dependents; entries that are not DrawingView instances are
				// skipped. Each dependent's projection data is refreshed with its own projected
				// flag, and a note is posted against its own sheet, not this item's sheet.
				ForwardIterator iterator = sectionView.getAllRecursiveDependentViews().start();
				while (iterator.hasMoreElements())
				{
					object dependentView = iterator.nextElement();
					DrawingView drawingView;
					if (dependentView is DrawingView)
					{
						drawingView = (DrawingView)dependentView;
						drawingView.updateDesignProjectionData(false, true, true, drawingView.getIsProjected());
						drawingSession.getObservationContext().newModifyNote(drawingView, drawingView.getSheet());
					}
				}
				return null;
			}

			/// <summary>
			/// Undo performs the same reversal again, because reversing twice returns the original
			/// direction. It uses the sectionView field set by apply and that view's current
			/// projected flag.
			/// </summary>
			public override object implementUnapply()
			{
				sectionView.reverseViewingDirection(sectionView.getIsProjected());
				sectionView.resetOutdatedPrimitives();
				drawingSession.getDraftingSessionForComponent(sectionView).removeOutdatedTopologyReferences(true);
				drawingSession.getObservationContext().newModifyNote(sectionView.getIFigureProducerHolder(), sheet);
				drawingSession.getObservationContext().newModifyNote(sectionView, sheet);
				ForwardIterator iterator = sectionView.getAllRecursiveDependentViews().start();
				while (iterator.hasMoreElements())
				{
					object dependentView = iterator.nextElement();
					DrawingView drawingView;
					if (dependentView is DrawingView)
					{
						drawingView = (DrawingView)dependentView;
						drawingView.updateDesignProjectionData(false, true, true, drawingView.getIsProjected());
						drawingSession.getObservationContext().newModifyNote(drawingView, drawingView.getSheet());
					}
				}
				return null;
			}

			/// <summary>
			/// Null until implementApply copies targetView into it.
			/// </summary>
			[JavaFlags(0)]
			public SectionView sectionView = null;
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private DrawingSession drawingSession = null;
			[JavaFlags(16)]
			public readonly DrawingSheet sheet = null;
			[JavaFlags(16)]
			public readonly SectionView targetView = null;

			/// <summary>
			/// ownerSheet is the sheet named in the modify notes for the section view and its
			/// figure producer holder.
			/// </summary>
			public ReverseSectionViewChange(DrawingSession session, SectionView view, DrawingSheet ownerSheet)
			{
				drawingSession = session;
				if (session == null)
				{
					ObjectImpl.getClass(session);
				}
				targetView = view;
				sheet = ownerSheet;
			}


			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Undoable switch of the BOM table to another repository version, remembering the version
		/// it replaced.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class SetBOMTableVersionChange : ChangeItem
		{
			/// <summary>
			/// The previous version is read only when the session has a BOM session; otherwise
			/// oldVersion keeps its earlier value, null on a first apply. It is captured before the
			/// set so unapply can put it back. The BOM modify note carries no object or sheet.
			/// </summary>
			public override object implementApply()
			{
				if (drawingSession.bomSession != null)
				{
					oldVersion = drawingSession.bomSession.getBOMTableWorkspace().getCurrentVersion();
				}
				drawingSession.implementSetBOMTableVersion(newVersion);
				drawingSession.getObservationContext().newModifyNote(null, null, IDrawingSession.BOM);
				return null;
			}

			/// <summary>
			/// Sets whatever oldVersion holds, which is null if implementApply found no BOM
			/// session.
			/// </summary>
			public override object implementUnapply()
			{
				drawingSession.implementSetBOMTableVersion(oldVersion);
				drawingSession.getObservationContext().newModifyNote(null, null, IDrawingSession.BOM);
				return null;
			}

			private RepositoryVersionReference oldVersion = null;
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private DrawingSession drawingSession = null;
			[JavaFlags(16)]
			public readonly RepositoryVersionReference newVersion = null;

			/// <summary>
			/// Only the target version is given; the previous one is read in implementApply.
			/// </summary>
			public SetBOMTableVersionChange(DrawingSession session, RepositoryVersionReference version)
			{
				drawingSession = session;
				if (session == null)
				{
					ObjectImpl.getClass(session);
				}
				newVersion = version;
			}


			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Undoable change of the first and last rows a BOM view shows, with both the new and the
		/// old bounds given by the caller.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class SetBOMRowBoundsChange : ChangeItem
		{
			/// <summary>
			/// Sets the bounds and then calls updateSource, so the source update runs with the new
			/// range. For example, moving from rows 1..5 to 1..10 sets 1 and 10 before
			/// updateSource.
			/// </summary>
			public override object implementApply()
			{
				bomView.setRowBounds(newFirstRow, newLastRow);
				bomView.updateSource();
				drawingSession.getObservationContext().newModifyNote(bomView, bomView.getSheet());
				return null;
			}

			/// <summary>
			/// Sets the stored old bounds, 1..5 in the example above, and updates the source the
			/// same way. These values come from the constructor and are not read back from the
			/// view.
			/// </summary>
			public override object implementUnapply()
			{
				bomView.setRowBounds(oldFirstRow, oldLastRow);
				bomView.updateSource();
				drawingSession.getObservationContext().newModifyNote(bomView, bomView.getSheet());
				return null;
			}

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private DrawingSession drawingSession = null;
			[JavaFlags(16)]
			public readonly int newFirstRow = 0;
			[JavaFlags(16)]
			public readonly int newLastRow = 0;
			[JavaFlags(16)]
			public readonly int oldFirstRow = 0;
			[JavaFlags(16)]
			public readonly int oldLastRow = 0;
			[JavaFlags(16)]
			public readonly BOMView bomView = null;

			/// <summary>
			/// Arguments are ordered new first row, new last row, then previous first row, previous
			/// last row; mixing up the pairs would swap apply and unapply.
			/// </summary>
			public SetBOMRowBoundsChange(DrawingSession session, BOMView view, int firstRow, int lastRow, int previousFirstRow, int previousLastRow)
			{
				drawingSession = session;
				if (session == null)
				{
					ObjectImpl.getClass(session);
				}
				bomView = view;
				newFirstRow = firstRow;
				newLastRow = lastRow;
				oldFirstRow = previousFirstRow;
				oldLastRow = previousLastRow;
			}


			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
	}
}
