/*
 * Turns the change notes carried by a drawing event into one batched refresh of the sheets, views
 * and annotations shown on the canvas, and handles the scene builder's activation, deactivation,
 * active-sheet switching, unit factors and scheme colours. Incoming notes are first buffered in
 * the shared pendingNotes list, with the drv field marking an open change bracket. Once the
 * bracket closes, updateDrawingContext reads the buffered notes twice: once to set flags from
 * their adjectives, and once to hand the affected objects to sheetsUpdateHelper. The helper is
 * then told to process removals and run a single source or constituent update. The helper only
 * exists between onActivate and onDeactivate, so updates must arrive while the builder is active.
 */
using System;

namespace com.renvonix.drawing.ui
{
	
	public sealed partial class DrawingSceneBuilder : com.renvonix.engineering.ui.SceneBuilder
	{
		/// <summary>
		/// Returns false when it only buffers notes because a change bracket is open, and true once
		/// the buffered notes have been applied. When true is returned, the buffer, drv and
		/// recreateDimensionBitmaps have all been reset in the finally block, even if the update
		/// threw. A null event skips note reading, so only the active sheet is queued, and it
		/// selects the updateSource path instead of updateConstituents.
		/// </summary>
		public bool updateDrawingContext(System.Object event_Renamed, bool recreateViews, bool refreshObservers)
		{
		   bool flagNormalExit = true;
		   
		   DrawingSceneBuilder outerThis = this;
		   
		   // A null event marks the call as not coming from an observation; further down this
		   // chooses updateSource(recreateViews) over the detailed updateConstituents call.
		   bool firstdebugCommandInSequence = (event_Renamed == null);
		   
		   // Set when an added view, image, BOM view or projected design dimension needs a
		   // rebuild; it forces the update even when definitionUpdate would otherwise suppress it.
		   bool recreateAllRelevantViews = false;  // foundWorkToBeDone
		   bool definitionUpdate = false;
		   
		   // bools indicating what should be updated
		   bool reloadFromDb = false;
		   bool updatePartFlagCalloutsOrLeader = false;
		   bool updateByOperationCallouts = false;
		   bool transformSelectorDimension = false;
		   bool regenByOperationThenMove = false;
		   bool reprojectDesignDimensions = false;
		   bool updateActiveSheet = false;
		   bool negativeOffset = false;
		   bool updateBOMs = false;
		   bool updateSketchDimensions = false;
		   bool recreateRelevantWrappersOnly = false;
		   bool profileDensityModified = false;
		   // Holds one of three tag-instance modes; the last matching block-instance note decides
		   // which mode is used.
		   int updateTaggedFieldInstances = DO_NOT_UPDATE_TAG_INSTANCES;
		   // This field is shared with the rest of the builder, so the view specializers see the
		   // caller's request while the notes are processed.
		   recreateDimensionBitmaps = recreateViews;
		   
		   System.Object updatedElement = null;
		   // Any adds left over from an earlier call are cleared so that only this call's work is
		   // queued.
		   sheetsUpdateHelper.reset();
		   com.fenvovio.jgl.Sequence pendingSheetListForModel = context.getDrawing().getSheets();
		   // The active sheet is queued only if it still belongs to the drawing, which guards
		   // against a sheet that has just been deleted.
		   if (pendingSheetListForModel.contains(activeSheet))
			{
			   sheetsUpdateHelper.addSheet(activeSheet);
			}
		   // Stays an empty array for events that are not drawing events, so the buffering loop
		   // below does nothing for them.
		   com.fenvovio.jgl.Sequence observationNotes = new com.fenvovio.jgl.Array();
		   if (event_Renamed is IDrawingEvent)
		   {
			   observationNotes = ((IDrawingEvent)event_Renamed).getObservations().getNotes();
		   }
		   
		   com.renvonix.utils.ObservationNote note;
		   com.renvonix.utils.ObservationAdjective adjective;
		   {
		      com.fenvovio.jgl.ForwardIterator iter = observationNotes.start();
		      while (iter.hasMoreElements())
		      {
		         note = (com.renvonix.utils.ObservationNote) iter.nextElement();
		         // The whole note list is tested on each pass, not only the current note, and a
		         // started change ends the call at once with false and leaves the bracket open.
		         if (outerThis.changeStarted(observationNotes))
		         {
		            drv = true;
		            return false;
		         }
		         // A note that closes the bracket clears drv and is not buffered; every other note
		         // goes into pendingNotes, and while drv is still set the call returns false to
		         // wait for the closing note.
		         if (outerThis.changeStopped(new com.fenvovio.jgl.Array(1, note)))
		         {
		            drv = false;
		         }
		         else
		         {
		            pendingNotes.add(note);
		            if (drv)
		               return false;
		         }
		      }
		   }

		   // see if we have work to do
		   System.Object work_id;
		   {
		      // First pass: only global flags are set here, so that every note in the second pass
		      // sees the combined flags whatever order the notes arrived in.
		      com.fenvovio.jgl.ForwardIterator iter = pendingNotes.start();
		      while (iter.hasMoreElements())
		      {
		         note = (com.renvonix.utils.ObservationNote) iter.nextElement();
		         adjective = note.adjective;
		         
		         if (com.renvonix.drawing.IDrawingSession.CREATEAUXILLIARYVIEW.Equals(adjective))
		         {
		            reloadFromDb |= true;
		         }
		         
		         if (com.renvonix.drawing.IDrawingSession.CREATEMODIFYPARTIALVIEW.Equals(adjective))
		         {
		            updatePartFlagCalloutsOrLeader |= true;
		         }
		         
		         if (com.renvonix.drawing.IDrawingSession.RESTOREALIGNMENT.Equals(adjective))
		         {
		            // Restoring alignment both reprojects design dimensions and, through
		            // negativeOffset, later stops an updated view from asking for full view
		            // recreation.
		            negativeOffset |= true;
		            reprojectDesignDimensions |= true;
		         }
		         
		         if (com.renvonix.drawing.IDrawingSession.UPDATEMESHDATA.Equals(adjective))
		         {
		            reprojectDesignDimensions |= true;
		         }
		         
		         if (com.renvonix.drawing.IDrawingSession.EDITVIEWANNOTATION.Equals(adjective))
		         {
		            updateByOperationCallouts |= true;
		         }
		         
		         if (com.renvonix.utils.ObservationNote.MODIFY == note.type)
		         {
		            // Transforms and dimension drags only count as MODIFY notes on annotation
		            // holders or block dimensions, so that they can take the lighter move paths in
		            // updateConstituents.
		            if (com.renvonix.drawing.IDrawingSession.TRANSFORM.Equals(adjective) && note.getObject() is com.renvonix.engineering.IAnnotationHolder)
		            {
		               transformSelectorDimension |= true;
		            }
		            if (com.renvonix.drawing.IDrawingSession.DRAG_DIMENSION.Equals(adjective) && note.getObject() is com.renvonix.engineering.IBlockDimension)
		            {
		               regenByOperationThenMove |= true;
		            }
		         }
		         
		         // Clearing flagNormalExit only stops the profile-only update at the end; the
		         // other update paths ignore it.
		         if (com.renvonix.drawing.IDrawingSession.RETAIN_VIEWS_INSERT_SHEET.Equals(adjective))
		         {
		            flagNormalExit &= false;
		         }
		      }
		   }
		   {
		      
		      com.fenvovio.jgl.ForwardIterator iter = pendingNotes.start();
		      // The loop stops right after a Profile note sets recreateRelevantWrappersOnly, so
		      // any later notes are not processed and the profile-only update path runs instead.
		      while (iter.hasMoreElements() && !recreateRelevantWrappersOnly)
		      {
		         note = (com.renvonix.utils.ObservationNote) iter.nextElement();
		         adjective = note.adjective;
		         work_id = note.getParent();
		         updatedElement = note.getObject();
		         
		         int noteType = note.type;
		         
		         com.renvonix.engineering.IBlockDimension blockDimensionForViews = null;
		         
		         // Block and constraint items and null objects are not drawn by themselves, so
		         // most of them are redirected below to their parent (work_id) and treated as a
		         // MODIFY of that parent.
		         if (updatedElement is com.renvonix.engineering.IBlockComponent || updatedElement is com.renvonix.engineering.IBlockDimension || updatedElement is com.renvonix.engineering.ITaggedFieldDefinition || updatedElement is com.renvonix.constraint.IReferenceFigureUV || updatedElement is com.renvonix.constraint.IConstraintUV || updatedElement == null)
		         {
		            if (updatedElement is com.renvonix.engineering.IBlockInstance)
		            {
		               if (com.renvonix.engineering.IBlockDefinitionSession.EDIT_TAG_INSTANCE.Equals(adjective))
		               {
		                  // An edited tag instance updates design tag instances; any other
		                  // block-instance change updates non-design tag instances.
		                  updateTaggedFieldInstances = UPDATE_DESIGN_TAG_INSTANCES;
		               }
		               else
		               {
		                  updateTaggedFieldInstances = UPDATE_NON_DESIGN_TAG_INSTANCES;
		               }
		            }

		            // A block instance placed straight on a sheet also requires the sheet's BOMs
		            // to be refreshed.
		            if (updatedElement is com.renvonix.engineering.IBlockInstance && work_id is IDrawingSheet)
		            {
		               sheetsUpdateHelper.addSheet((IDrawingSheet) work_id);
		               updateBOMs = true;
		            }

		            // Plain assignment, so each redirected note overwrites the value; bitmaps are
		            // rebuilt only for a block dimension that was modified but not merely
		            // transformed.
		            recreateDimensionBitmaps = updatedElement is com.renvonix.engineering.IBlockDimension && noteType == com.renvonix.utils.ObservationNote.MODIFY && (!com.renvonix.drawing.IDrawingSession.TRANSFORM.Equals(adjective));
		            // Redirection to the parent happens only when neither callout flag is set;
		            // with a callout flag, the block item itself goes on to the switch below.
		            if (!updateByOperationCallouts && !updatePartFlagCalloutsOrLeader)
		            {
		               // The dimension is kept so that the view branch can see whether it is a
		               // projected design dimension that drives the view.
		               if (updatedElement is com.renvonix.engineering.IBlockDimension && adjective == com.renvonix.drawing.IDrawingSession.MODIFY_DRAWING_VIEW_DRIVING_DIMENSION)
		               {
		                  blockDimensionForViews = (com.renvonix.engineering.IBlockDimension) updatedElement;
		               }
		               updatedElement = work_id;
		            }
		            // Forcing MODIFY means that even ADD or REMOVE notes for these items refresh
		            // the target instead of removing it.
		            noteType = com.renvonix.utils.ObservationNote.MODIFY;
		            if (hiddenDefinition != null)
		            {
		               // definitionUpdate is overwritten by each redirected note, so the last one
		               // decides whether the final update is skipped; it is true only when the
		               // target is the owner of the hidden definition.
		               definitionUpdate = hiddenDefinition.getOwner() != null && hiddenDefinition.getOwner() == updatedElement;
		            }
		         }

		         switch (noteType)
		         {
		            
		            case com.renvonix.utils.ObservationNote.MODIFY:
		            case com.renvonix.utils.ObservationNote.ADD:
		            case com.renvonix.utils.ObservationNote.SELECT:
		               
		               // SELECT shares this branch, but addOperation is false for it, and only the
		               // sheet and table branches below treat SELECT differently from MODIFY.
		               bool addOperation = (noteType == com.renvonix.utils.ObservationNote.ADD);
		               
		               if (updatedElement is com.renvonix.engineering.IAnnotationHolder)
		               {
		                  com.renvonix.engineering.IAnnotationHolder annotationHolder = (com.renvonix.engineering.IAnnotationHolder) updatedElement;
		                  com.renvonix.engineering.Annotation an = annotationHolder.getAnnotation();
		                  // View breakers and figure producers change the view geometry, so they
		                  // need views recreated; other annotations only need sketch dimensions
		                  // refreshed unless the note is a transform.
		                  if (an is IViewBreaker || an is IFigureProducer)
		                  {
		                     recreateViews = true;
		                  }
		                  else if (note.adjective != com.renvonix.drawing.IDrawingSession.TRANSFORM)
		                  {
		                     updateSketchDimensions = true;
		                  }
		                  // Sheet lookup order: a sheet parent is used directly, an inhabitant
		                  // parent gives its own sheet, and otherwise an ADD falls back to the
		                  // active sheet. For example, a new note whose parent is neither a sheet
		                  // nor an inhabitant goes to activeSheet, while a MODIFY in the same case
		                  // passes null.
		                  sheetsUpdateHelper.addAnnotation(annotationHolder, (work_id is IDrawingSheet)?(IDrawingSheet) work_id:((work_id is ISheetInhabitant)?((ISheetInhabitant) work_id).getSheet():(addOperation?activeSheet:null)));
		               }
		               else if (updatedElement is com.renvonix.engineering.IRedlineHolder)
		               {
		                  com.renvonix.engineering.IRedlineHolder redlineHolder = (com.renvonix.engineering.IRedlineHolder) updatedElement;
		                  // Redline holders use the same sheet lookup as the annotation holders
		                  // above.
		                  sheetsUpdateHelper.addRedline(redlineHolder, (work_id is IDrawingSheet)?(IDrawingSheet) work_id:((work_id is ISheetInhabitant)?((ISheetInhabitant) work_id).getSheet():(addOperation?activeSheet:null)));
		               }
		               else if (updatedElement is IDrawingView)
		               {
		                  // When a projected design dimension drives the view, every inhabitant of
		                  // the active sheet for the design session's current version is queued.
		                  // Views are then recreated only if there was at least one such
		                  // inhabitant.
		                  if (blockDimensionForViews != null && blockDimensionForViews.isProjectedDesignDimension())
		                  {
		                     // work_id is cast here while updatedElement has already been
		                     // redirected to it, so the two refer to the same view.
		                     IDrawingView iDrawingView = (IDrawingView) work_id;
		                     com.renvonix.design.IDesign design = iDrawingView.getDesign();
		                     com.renvonix.design.IDesignWorkspace workspace = design.getOwner();
		                     com.renvonix.design.IDesignSession session = workspace.getDesignSession();
		                     
		                     com.fenvovio.jgl.Sequence si = activeSheet.getInhabitantsForVersion(session.getCurrentVersion());
		                     recreateViews = si.size() > 0;
		                     {
		                        java.util.Enumeration viewEnumeration = si.elements();
		                        while (viewEnumeration.hasMoreElements())
		                        {
		                           ISheetInhabitant sheetInhabitant = (ISheetInhabitant) viewEnumeration.nextElement();
		                           sheetsUpdateHelper.addInhabitant(sheetInhabitant, sheetInhabitant.getSheet());
		                        }
		                     }
		                     recreateAllRelevantViews = recreateViews;
		                  }
		                  
		                  // Auxiliary-view creation and alignment restore cancel any recreation
		                  // requested so far in this note, including the one set just above.
		                  if (reloadFromDb || negativeOffset)
		                  {
		                     recreateViews = false;
		                  }
		                  
		                  IDrawingView rv = (IDrawingView) updatedElement;
		                  IDrawingSheet sheet = rv.getSheet();
		                  // A newly added view always needs its dimension bitmaps, sketch
		                  // dimensions and a full rebuild.
		                  recreateDimensionBitmaps = recreateDimensionBitmaps || addOperation;
		                  updateSketchDimensions |= addOperation;
		                  recreateAllRelevantViews = recreateAllRelevantViews || addOperation;
		                  
		                  // Remove all Old views of that view.
		                  if (IDrawingSession.REPROJECT_VIEWS.Equals(adjective))
		                  {
		                     // Reprojection drops the view's cached design mapping so that it is
		                     // rebuilt from scratch.
		                     context.getViewDesignMap().remove(rv);
		                  }
		                  
		                  
		                  sheetsUpdateHelper.addInhabitant(rv, sheet);
		                  
		                  // A visibility change needs only the view itself; continue moves on to
		                  // the next note and skips its annotations and dependent views.
		                  if (com.renvonix.drawing.IDrawingSession.VISIBILITY.Equals(adjective))
		                     continue;

		                  // A dimension drag leaves the annotations alone so that they are only
		                  // moved, not regenerated.
		                  if (!regenByOperationThenMove)
		                  {

		                     // need to update other versions of annotations that may reference
		                     // the active view
		                     
		                     java.util.Enumeration en = rv.getAnnotationHolders().elements();
		                     while (en.hasMoreElements())
		                     {
		                        sheetsUpdateHelper.addAnnotation((com.renvonix.engineering.IAnnotationHolder) en.nextElement(), sheet);
		                     }
		                  
		                     com.renvonix.engineering.IAnnotationHolder figureProducerHolder = rv.getIFigureProducerHolder();
		                     if (figureProducerHolder != null)
		                     {
		                        // The figure-producer holder is queued against the sheet of the
		                        // reference inhabitant, not the view's own sheet.
		                        sheetsUpdateHelper.addAnnotation(figureProducerHolder, rv.getReferenceInhabitant().getSheet());
		                     }
		                  }
		                  
		                  // Dependent views are skipped for explicit rebuild or no-rebuild
		                  // requests and during a dimension drag.
		                  if (!IDrawingSession.REBUILDTHISVIEW.Equals(adjective) && !IDrawingSession.DONOTREBUILDTHISVIEW.Equals(adjective) && !regenByOperationThenMove)
		                  {
		                     com.fenvovio.jgl.Sequence dependentViews = new com.fenvovio.jgl.Array();
		                     // A broken-view change only affects detail views among the
		                     // dependents; any other change affects every view that depends on
		                     // this one, directly or indirectly.
		                     if (IDrawingSession.CREATEMODIFYBROKENVIEW.Equals(adjective))
		                     {
		                        {
		                           java.util.Enumeration en = rv.getAllRecursiveDependentViews().elements();
		                           while (en.hasMoreElements())
		                           {
		                              IDrawingView curView = (IDrawingView) en.nextElement();
		                              if (curView is IDetailView)
		                              {
		                                 dependentViews.add(curView);
		                              }
		                           }
		                        }
		                     }
		                     else
		                     {
		                        dependentViews = rv.getAllRecursiveDependentViews();
		                     }
		                     
		                     {
		                        java.util.Enumeration en = dependentViews.elements();
		                        while (en.hasMoreElements())
		                        {
		                           IDrawingView rrv = (IDrawingView) en.nextElement();
		                           IDrawingSheet rsheet = rrv.getSheet();
		                           
		                           // Each dependent view and all its annotation holders are queued
		                           // on the dependent's own sheet, which may not be the sheet of
		                           // the changed view.
		                           sheetsUpdateHelper.addInhabitant(rrv, rsheet);
		                           
		                           {
		                              java.util.Enumeration annotationHolders = rrv.getAnnotationHolders().elements();
		                              while (annotationHolders.hasMoreElements())
		                              {
		                                 sheetsUpdateHelper.addAnnotation((com.renvonix.engineering.IAnnotationHolder) annotationHolders.nextElement(), rsheet);
		                              }
		                           }
		                        }
		                     }
		                  }
		               }
		               else if (updatedElement is IImageView)
		               {
		                  IImageView iv = (IImageView) updatedElement;
		                  sheetsUpdateHelper.addBackground(iv, iv.getSheet());
		                  // Images are handled as sheet backgrounds, not inhabitants, and only an
		                  // added image forces a rebuild.
		                  recreateAllRelevantViews |= addOperation;
		               }
		               else if (updatedElement is IBOMView)
		               {
		                  IBOMView iv = (IBOMView) updatedElement;
		                  sheetsUpdateHelper.addInhabitant(iv, iv.getSheet());
		                  recreateAllRelevantViews |= addOperation;
		               }
		               else if (updatedElement is IDrawingTable)
		               {
		                  IDrawingTable table = (IDrawingTable) updatedElement;
		                  // A table adapter is created on ADD and updated on MODIFY; on SELECT
		                  // neither happens and the table is only queued.
		                  if (addOperation)
		                  {
		                     context.addDrawingTableAdapter(table);
		                  }
		                  else if (noteType == com.renvonix.utils.ObservationNote.MODIFY)
		                  {
		                     context.updateDrawingTableAdapter(table);
		                  }
		                  sheetsUpdateHelper.addTable(table, table.getSheet());
		               }
		               else if (updatedElement is IDrawingSheet)
		               {
		                  // Selecting a sheet switches the displayed sheet straight away, while
		                  // modifying it only sets a flag for the final update.
		                  if (noteType == com.renvonix.utils.ObservationNote.SELECT)
		                  {
		                     setActiveSheet((IDrawingSheet) updatedElement);
		                  }
		                  if (noteType == com.renvonix.utils.ObservationNote.MODIFY)
		                  {
		                     updateActiveSheet = true;
		                  }

		               }
		               else if (updatedElement is com.renvonix.BOM.IBOMTableSession || IDrawingSession.BOM.Equals(adjective))
		               {
		                  {
		                     // A BOM session change or a BOM adjective touches every sheet: all
		                     // BOM views are queued with view recreation, and all callouts with a
		                     // sketch-dimension refresh.
		                     java.util.Enumeration en = context.getDrawing().getSheets().elements();
		                     while (en.hasMoreElements())
		                     {
		                        IDrawingSheet sheet = (IDrawingSheet) en.nextElement();
		                        
		                        {
		                           java.util.Enumeration bomViews = sheet.getBOMViews().elements();
		                           while (bomViews.hasMoreElements())
		                           {
		                              IBOMView bomView = (IBOMView) bomViews.nextElement();
		                              sheetsUpdateHelper.addInhabitant(bomView, sheet);
		                              recreateViews = true;
		                           }
		                        }
		                        {
		                           java.util.Enumeration callouts = sheet.getCallouts().elements();
		                           while (callouts.hasMoreElements())
		                           {
		                              com.renvonix.engineering.IAnnotationHolder ah = (com.renvonix.engineering.IAnnotationHolder) callouts.nextElement();
		                              sheetsUpdateHelper.addAnnotation(ah, sheet);
		                              updateSketchDimensions = true;
		                           }
		                        }
		                     }
		                  }
		               }
		               else if ((updatedElement is com.renvonix.engineering.Hatch))
		               {
		                  // Hatches are refreshed through their parent, as an inhabitant or as a
		                  // whole sheet.
		                  if (work_id is ISheetInhabitant)
		                  {
		                     sheetsUpdateHelper.addInhabitant((ISheetInhabitant) work_id, ((ISheetInhabitant) work_id).getSheet());
		                  }
		                  if (work_id is IDrawingSheet)
		                  {
		                     sheetsUpdateHelper.addSheet((IDrawingSheet) work_id);
		                  }
		               }
		               else if ((updatedElement is com.renvonix.parametrics.IParameterTransaction))
		               {
		                  // Parameter transactions refresh a whole sheet only in a collaborating
		                  // session where this side does not hold the baton; otherwise they are
		                  // ignored.
		                  if (work_id is IDrawingSheet && context.isCollaborating() && !context.isBatonHolder())
		                  {
		                     sheetsUpdateHelper.addSheet((IDrawingSheet) work_id);
		                     com.fenvovio.jgl.Sequence inhabitants = ((IDrawingSheet) work_id).getInhabitants();
		                     {
		                        {
		                           com.fenvovio.jgl.ForwardIterator iter1 = inhabitants.start();
		                           while (iter1.hasMoreElements())
		                           {
		                              ISheetInhabitant si = (ISheetInhabitant) iter1.nextElement();
		                              sheetsUpdateHelper.addInhabitant(si, (IDrawingSheet) work_id);
		                           }
		                        }
		                     }
		                     
		                     updateActiveSheet = true;
		                     recreateDimensionBitmaps = true;
		                  }
		               }
		               else if ((updatedElement is com.renvonix.utils.Profile))
		               {
		                  // A profile change switches the whole call to the profile-only update
		                  // path and ends the note loop.
		                  recreateRelevantWrappersOnly = true;
		                  if (adjective.Equals(com.renvonix.drawing.IDrawingSession.UPDATESEGMENTCOUNT))
		                  {
		                     profileDensityModified = true;
		                  }
		               }
		               else if (updatedElement is com.renvonix.engineering.DimensionStyle && (com.renvonix.engineering.IEngineeringSession.MODIFY_USED_DIMENSION_STYLE == adjective))
		               {
		                  // The parent is taken to be either a view, which is refreshed alone, or
		                  // a sheet, which is refreshed fully with its BOMs.
		                  IDraftingComponent dc = (IDraftingComponent) work_id;
		                  IDrawingSheet sheet_Renamed = null;
		                  IDrawingView drawingView = null;
		                  if (dc is IDrawingView)
		                  {
		                     drawingView = (IDrawingView) dc;
		                     sheet_Renamed = drawingView.getSheet();
		                  }
		                  else
		                  {
		                     sheet_Renamed = (IDrawingSheet) dc;
		                  }
		                  
		                  if (drawingView != null)
		                  {
		                     sheetsUpdateHelper.addInhabitant(drawingView, sheet_Renamed);
		                  }
		                  else
		                  {
		                     sheetsUpdateHelper.addSheet(sheet_Renamed);
		                     updateBOMs = true;
		                  }
		               }
		               break;

		            case com.renvonix.utils.ObservationNote.REMOVE:
		               
		               // Removing a view breaker or figure producer changes the geometry of its
		               // view, so views are recreated; the frame removals further down are still
		               // done.
		               if (updatedElement is com.renvonix.engineering.IAnnotationHolder)
		               {
		                  com.renvonix.engineering.Annotation an = ((com.renvonix.engineering.IAnnotationHolder) updatedElement).getAnnotation();
		                  recreateViews |= (an is IViewBreaker || an is IFigureProducer);
		               }
		               
		               if (updatedElement is IDrawingView)
		               {
		                  IDrawingView rv = (IDrawingView) updatedElement;
		                  // A sheet parent takes precedence; otherwise the removed view's own
		                  // recorded sheet is used.
		                  IDrawingSheet sheet = ((work_id is IDrawingSheet)?(IDrawingSheet) work_id: rv.getSheet());
		                  java.util.Enumeration viewAnnotationHolders = rv.getAnnotationHolders().elements();
		                  while (viewAnnotationHolders.hasMoreElements())
		                  {
		                     com.renvonix.engineering.IAnnotationHolder ah = (com.renvonix.engineering.IAnnotationHolder) viewAnnotationHolders.nextElement();
		                     // Frames of the view's annotation holders are taken off the canvas at
		                     // once, and the holders are also queued so that the helper can finish
		                     // the removal.
		                     com.renvonix.ui.directX.FrameAdapter frame = canvas.findFrameForObject(ah);
		                     if (frame != null)
		                     {
		                        frame.remove();
		                     }
		                     sheetsUpdateHelper.addRemoval(ah, sheet);
		                  }
		               }
		               
		               if (updatedElement is IDrawingTable)
		               {
		                  // The adapter's frame has to be looked up before
		                  // removeDrawingTableAdapter drops the table's adapter.
		                  com.renvonix.drawing.client.DrawingTableAdapter dta = context.getDrawingTableAdapter(updatedElement);
		                  
		                  com.renvonix.ui.directX.FrameAdapter frame = canvas.findFrameForObject(dta);
		                  if (frame != null)
		                  {
		                     frame.remove();
		                  }
		                  context.removeDrawingTableAdapter(updatedElement);
		               }
		               
		               // The removed object's own frame is deleted whatever its type, after the
		               // type-specific cleanup above.
		               com.renvonix.ui.directX.FrameAdapter frame_Renamed = canvas.findFrameForObject(note.getObject());
		               if (frame_Renamed != null)
		               {
		                  frame_Renamed.remove();
		               }
		               
		               // The removal sheet is resolved the same way as for adds, but with no
		               // active-sheet fallback, so it can be null.
		               IDrawingSheet workSheet = null;
		               if (work_id is IDrawingSheet)
		               {
		                  workSheet = (IDrawingSheet) work_id;
		               }
		               else if (work_id is ISheetInhabitant)
		               {
		                  workSheet = ((ISheetInhabitant) work_id).getSheet();
		               }
		               
		               sheetsUpdateHelper.addRemoval(updatedElement, workSheet);
		               break;
		         }
		      }
		   }
		   
		   try
		   {
		      
		      // Removals go first so that the following update does not rebuild frames for objects
		      // that have just been deleted.
		      sheetsUpdateHelper.processRemovals();
		      
		      // On the profile path, no other update runs, even when flagNormalExit is false.
		      if (recreateRelevantWrappersOnly)
		      {
		         if (flagNormalExit)
		         {
		            sheetsUpdateHelper.updateOnProfileChanged(profileDensityModified);
		         }
		      }
		      else if (!definitionUpdate || recreateAllRelevantViews || updateBOMs)
		      {
		         // The update runs only if there is no hidden-definition change, or if a rebuild
		         // or a BOM refresh was asked for in spite of one.
		         if (firstdebugCommandInSequence)
		         {
		            sheetsUpdateHelper.updateSource(recreateViews);
		         }
		         else
		         {
		            // When views are recreated, dimension bitmaps and sketch dimensions are redone
		            // as well.
		            recreateDimensionBitmaps = recreateDimensionBitmaps || recreateViews;
		            updateSketchDimensions = updateSketchDimensions || recreateViews;
		            sheetsUpdateHelper.updateConstituents(transformSelectorDimension, regenByOperationThenMove, updateSketchDimensions, recreateViews, updateActiveSheet, updateTaggedFieldInstances, updateBOMs, reprojectDesignDimensions);
		         }
		      }
		   }
		   catch (System.Exception ex)
		   {
		      // Exceptions are logged but not rethrown, so the caller still gets true and the
		      // finally block still resets all state.
		      java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
		      com.renvonix.utils.ApplicationContext.debug("\n** Caught Exception in DrawingSceneBuilder.updateDrawingContext () **\n");
		      com.renvonix.utils.ApplicationContext.logException(t);
		   }
		   finally
		   {
		      // Reset happens on every path that reaches the try, so notes and flags never carry
		      // over to the next batch.
		      sheetsUpdateHelper.reset();
		      if (refreshObservers)
		      {
		         highlightObserver.refresh();
		         rolloverObserver.refresh();
		      }
		      // Extents are recomputed after any change, since added or removed inhabitants can
		      // alter the overall drawing bounds.
		      outerThis.setupOverallExtents();
		      recreateDimensionBitmaps = false;
		      pendingNotes.clear();
		      drv = false;
		   }
		   return true;
		}
		
		/// <summary>
		/// Redraws the active sheet's views with dimension bitmaps forced; the flag is raised only
		/// for this call and cleared afterwards.
		/// </summary>
		public void  updateViews(System.Object argument)
		{
		   // redo all dim bitmaps
		   recreateDimensionBitmaps = true;
		   activeSheetWrapper.updateViews(argument, true);
		   recreateDimensionBitmaps = false;
		}
		public  override void  updateZoom()
		{
		   base.updateZoom();
		}
		
		/// <summary>
		/// Each holder is updated on its own through the annotation-set frame of its owner's frame;
		/// holders whose owner has no annotation frame on the canvas are skipped without notice.
		/// </summary>
		public void  updateAnnotations(com.fenvovio.jgl.Container annotationHolders, bool recreate, bool repositionAnnotation)
		{
			DrawingSceneBuilder outerThis = this;
		   {
		      java.util.Enumeration elements = annotationHolders.elements();
		      while (elements.hasMoreElements())
		      {
		         com.renvonix.engineering.IAnnotationHolder ah = (com.renvonix.engineering.IAnnotationHolder) elements.nextElement();
		         // The lookup uses the holder's owner, not the holder, since it is the owner's
		         // frame that carries the annotation set.
		         com.renvonix.ui.directX.FrameAdapter aFrame = getCanvas().findFrameForObject(ah.getOwner());
		         
		         if (aFrame is IAnnotationFrame)
		         {
		            outerThis.updateAnnotationSet(new com.fenvovio.jgl.Array(1, ah), ((IAnnotationFrame) aFrame).getAnnotationSetFrame(), ((IAnnotationFrame) aFrame).getUnscaledFrame(), recreate, repositionAnnotation);
		         }
		      }
		   }
		}
		
		/// <summary>
		/// Swaps the sheet shown in the scene. The old wrapper is detached and keeps the current
		/// viewport, then the new sheet's wrapper is attached with its backgrounds and redlines,
		/// and the selection is cleared.
		/// </summary>
		public void  setActiveSheet(IDrawingSheet activeSheet)
		{
			DrawingSceneBuilder outerThis = this;
		   com.renvonix.ui.directX.FrameAdapter background = getBackgroundFrame();
		   com.renvonix.ui.directX.FrameAdapter scene = getSceneFrame();
		   
		   com.renvonix.ui.directX.GeometryCanvas canvas = getCanvas();
		   
		   if (activeSheetWrapper != null)
		   {
		      
		      activeSheetWrapper.clearRedlines();
		      
		      background.removeChild(activeSheetWrapper.getBackgroundSetFrame());
		      scene.removeChild(activeSheetWrapper);
		      
		      // Storing the canvas viewport in the outgoing wrapper lets a later switch back to
		      // that sheet restore the same view.
		      if (canvas != null)
		         activeSheetWrapper.setViewportExtents(canvas.getViewportExtents());
		   }
		   
		   this.activeSheet = activeSheet;
		   
		   // forceVisualForObject makes the canvas build or return a wrapper for the sheet, so the
		   // sheet sponsor registered in onActivate has to be in place.
		   activeSheetWrapper = (DrawingSheetWrapper) canvas.forceVisualForObject(activeSheet);
		   scene.addChild(activeSheetWrapper);
		   
		   getBackgroundFrame().addChild(activeSheetWrapper.getBackgroundSetFrame());
		   activeSheetWrapper.updateBackgrounds(activeSheet.getImageViews());
		   outerThis.setupOverallExtents();
		   
		   com.renvonix.geometry.ExtentUV ev = activeSheetWrapper.getViewportExtents();
		   
		   // An empty stored extent means the sheet has not been shown before, so the current
		   // viewport is kept for it.
		   if (!ev.isEmpty() && canvas != null)
		      canvas.setViewportExtents(ev); //fix for CR0000254
		   
		   // Redlines are rebuilt after the backgrounds and extents, so they attach to the wrapper
		   // that is now in the scene.
		   activeSheetWrapper.updateRedlineSet(activeSheet.getRedlineHolders(), true);
		   
		   // (CR0000236) clear selections if active sheet has changed.
		   context.clearSelection();
		}
		
		/// <summary>
		/// Returns 1.0 under a DraftingListener; otherwise it returns the same result as
		/// getDisplayUnitConversionFactor, which in that case is the base factor.
		/// </summary>
		public override double getAdjustedScaleForDesign()
		{
		   double retVal;
		   
		   if (getCanvas().getListener() is com.renvonix.drawing.app.DraftingListener)
		   {
		      retVal = 1.0;
		   }
		   else
		   {
		      retVal = getDisplayUnitConversionFactor();
		   }
		   return retVal;
		}

		/// <summary>
		/// A DraftingListener supplies its own display factor; any other listener uses the base
		/// scene builder value.
		/// </summary>
		public override double getDisplayUnitConversionFactor()
		{
		   double retVal;

		   if (getCanvas().getListener() is com.renvonix.drawing.app.DraftingListener)
		   {
		      retVal = ((com.renvonix.drawing.app.DraftingListener) getCanvas().getListener()).getDisplayUnitConversionFactorFromListener();
		   }
		   else
		   {
		      retVal = base.getDisplayUnitConversionFactor();
		   }
		   return retVal;
		}

		/// <summary>
		/// Same pattern as the display factor: the DraftingListener value when there is one,
		/// otherwise the base value.
		/// </summary>
		public override double getUnitConversionFactor()
		{
		   double retVal;

		   if (getCanvas().getListener() is com.renvonix.drawing.app.DraftingListener)
		   {
		      retVal = ((com.renvonix.drawing.app.DraftingListener) getCanvas().getListener()).getUnitConversionFactorFromListener();
		   }
		   else
		   {
		      retVal = base.getUnitConversionFactor();
		   }
		   return retVal;
		}

		/// <summary>
		/// Always true for this builder, which marks it as a drawing scene for callers.
		/// </summary>
		public override bool isDrawing()
		{
			bool retVal = true;

		   return retVal;
		}

		/// <summary>
		/// Grid mode needs a DraftingListener that is not in silent mode; any other listener means
		/// no grid.
		/// </summary>
		public override bool isListenerInGridMode()
		{
		   return getCanvas().getListener() is com.renvonix.drawing.app.DraftingListener && !((com.renvonix.drawing.app.DraftingListener) getCanvas().getListener()).isInSilentMode();
		}

		/// <summary>
		/// Sponsors are registered before setActiveSheet and the zoom, because both need the canvas
		/// to build visuals for drawing objects. sheetsUpdateHelper is created last, and
		/// updateDrawingContext depends on it.
		/// </summary>
		public override void  onActivate()
		{
		   base.onActivate();
		   com.renvonix.ui.directX.GeometryCanvas canvas = getCanvas();
		   canvas.registerVisualSponsor(drawingSheetSponsor);
		   canvas.registerVisualSponsor(drawingViewSponsor);
		   canvas.registerVisualSponsor(configuredPartSponsor);
		   canvas.registerVisualSponsor(orientedPartSponsor);
		   canvas.registerVisualSponsor(silhouetteEdgeSponsor);
		   canvas.registerVisualSponsor(clippingBodySponsor);
		   canvas.registerVisualSponsor(bomViewSponsor);
		   canvas.registerVisualSponsor(projectedSegmentSponsor);
		   canvas.registerVisualSponsor(projectedVertexSponsor);
		   canvas.registerVisualSponsor(annotationSponsor);
		   canvas.registerVisualSponsor(redlineSponsor);
		   canvas.registerVisualSponsor(referencePointSponsor);
		   canvas.registerVisualSponsor(primitiveSponsor);
		   canvas.registerVisualSponsor(blockInstanceSponsor);
		   canvas.registerVisualSponsor(blockDefinitionSponsor);
		   canvas.registerVisualSponsor(viewDimensionSponsor);
		   canvas.registerVisualSponsor(hatchSponsor);
		   canvas.registerVisualSponsor(taggedFieldSponsor);
		   canvas.registerVisualSponsor(taggedFieldInstanceSponsor);
		   canvas.registerVisualSponsor(imageViewSponsor);
		   canvas.registerVisualSponsor(drawingTableSponsor);
		   canvas.registerVisualSponsor(tableBoundarySponsor);
		   canvas.registerVisualSponsor(tableCellSponsor);
		   
		   // set color scheme-dependent colors for the first time
		   com.renvonix.utils.ColorScheme cs = getColorScheme();
		   setSchemeColors(cs);
		   
		   // The observers are built only once and reused on later activations; they are added to
		   // the context again each time.
		   if (highlightObserver == null)
		   {
		      highlightObserver = new DrawingFramedObserver(viewer, canvas, 2, getHighlightColor());
		   }
		   if (rolloverObserver == null)
		   {
		      rolloverObserver = new DrawingFramedObserver(viewer, canvas, 1, getRolloverColor());
		   }
		   
		   context.addCurrentSelectionObserver(highlightObserver);
		   context.addRolloverObserver(rolloverObserver);
		   
		   setHighlightFramedObserver(highlightObserver);
		   setRolloverFramedObserver(rolloverObserver);
		   // The context's active sheet becomes the shown sheet, and its extents feed the overall
		   // extents used by the zoom that follows.
		   setActiveSheet(context.getActiveDrawingSheet());
		   
		   getCanvas().zoom(getOverallExtents());
		   
		   sheetsUpdateHelper = new SheetsUpdateHelper(this);
		}
		
		/// <summary>
		/// Detaches the observers and frame sponsors that onActivate attached, drops the update
		/// helper, and calls the base last.
		/// </summary>
		public override void  onDeactivate()
		{
		   com.renvonix.ui.directX.GeometryCanvas canvas = getCanvas();
		   
		   context.removeCurrentSelectionObserver(highlightObserver);
		   context.removeRolloverObserver(rolloverObserver);
		   
		   canvas.removeFrameSponsor(referencePointSponsor);
		   canvas.removeFrameSponsor(viewDimensionSponsor);
		   canvas.removeFrameSponsor(hatchSponsor);
		   canvas.removeFrameSponsor(blockDefinitionSponsor);
		   canvas.removeFrameSponsor(primitiveSponsor);
		   canvas.removeFrameSponsor(blockInstanceSponsor);
		   canvas.removeFrameSponsor(redlineSponsor);
		   canvas.removeFrameSponsor(annotationSponsor);
		   canvas.removeFrameSponsor(bomViewSponsor);
		   canvas.removeFrameSponsor(drawingSheetSponsor);
		   canvas.removeFrameSponsor(drawingViewSponsor);
		   canvas.removeFrameSponsor(configuredPartSponsor);
		   canvas.removeFrameSponsor(orientedPartSponsor);
		   canvas.removeFrameSponsor(silhouetteEdgeSponsor);
		   canvas.removeFrameSponsor(projectedSegmentSponsor);
		   canvas.removeFrameSponsor(projectedVertexSponsor);
		   canvas.removeFrameSponsor(taggedFieldSponsor);
		   canvas.removeFrameSponsor(taggedFieldInstanceSponsor);
		   canvas.removeFrameSponsor(imageViewSponsor);
		   canvas.removeFrameSponsor(drawingTableSponsor);
		   canvas.removeFrameSponsor(tableBoundarySponsor);
		   canvas.removeFrameSponsor(tableCellSponsor);
		   // With the helper set to null, a drawing update that arrives before the next activation
		   // has no helper to work with.
		   sheetsUpdateHelper = null;
		   base.onDeactivate();
		}

		/// <summary>
		/// Grid scaling passes to the base only in grid mode; otherwise the call does nothing.
		/// </summary>
		public override void  setGridScaleFactor(double scaleFactor, double adjustedScaleForDesign)
		{
		   if (isListenerInGridMode())
		   {
		      base.setGridScaleFactor(scaleFactor, adjustedScaleForDesign);
		   }
		}

		/// <summary>
		/// The base colours are set first, then the drawing-specific colours are read from the
		/// scheme and pushed to the canvas and to every sheet wrapper.
		/// </summary>
		public override void  setSchemeColors(com.renvonix.utils.ColorScheme colorScheme)
		{
		   base.setSchemeColors(colorScheme);
		   
		   // Define new standard colors from freshly set color scheme
		   BACKGROUND_COLOR = colorScheme.getColor(com.renvonix.utils.ColorScheme.BACKGROUND_COLOR_INDEX);
		   
		   VIEWEXTENTS_COLOR = colorScheme.getColor(com.renvonix.utils.ColorScheme.VIEWEXTENTS_COLOR_INDEX);
		   ACTIVE_VIEW_RECT_COLOR = colorScheme.getColor(com.renvonix.utils.ColorScheme.ACTIVE_VIEW_RECT_COLOR_INDEX);
		   
		   HIDDEN_COLOR = colorScheme.getColor(com.renvonix.utils.ColorScheme.HIDDEN_COLOR_INDEX);
		   VISIBLE_COLOR = colorScheme.getColor(com.renvonix.utils.ColorScheme.VISIBLE_COLOR_INDEX);
		   // Hatch colour comes from the sketch-node colour, while the true hatch colour has its
		   // own scheme entry.
		   HATCH_COLOR = getSketchNodeColor(colorScheme);
		   TRUE_HATCH_COLOR = colorScheme.getColor(com.renvonix.utils.ColorScheme.TRUE_HATCH_COLOR_INDEX);
		   
		   DIMENSION_COLOR = colorScheme.getColor(com.renvonix.utils.ColorScheme.DRAWING_DIMENSION_COLOR_INDEX);
		   ANNOTATION_COLOR = colorScheme.getColor(com.renvonix.utils.ColorScheme.ANNOTATION_COLOR_INDEX);
		   SHEET_SIZE_COLOR = colorScheme.getColor(com.renvonix.utils.ColorScheme.SHEET_SIZE_COLOR_INDEX);
		   
		   // set scheme color on canvas and all Visuals and views
		   canvas.setSceneBackground(BACKGROUND_COLOR, BACKGROUND_COLOR);
		   canvas.setSchemeColors(colorScheme);

		   {
		      // Every sheet of the drawing is checked, but only sheets that already have a visual
		      // on the canvas are recoloured; the others get their colours when their wrapper is
		      // built.
		      com.fenvovio.jgl.ForwardIterator iter = context.getDrawing().getSheets().start();
		      while (iter.hasMoreElements())
		      {
		         DrawingSheetWrapper wrapper = (DrawingSheetWrapper) canvas.findVisualForObject(iter.nextElement());
		         if (wrapper != null)
		         {
		            wrapper.setSchemeColors();
		         }
		      }
		   }
		}

		/// <summary>
		/// Returns a new specializer on each call, tied to this builder.
		/// </summary>
		private com.renvonix.ui.directX.FrameSpecializer getStandardFrameSpecializer()
		{
		   return new UpdateSourceSpecializer(this);
		}

		/// <summary>
		/// Passes its arguments through to a new ConditionalViewSpecializer; note that update comes
		/// before argument in that constructor, unlike in this method's own parameter list.
		/// </summary>
		private com.renvonix.ui.directX.FrameSpecializer getViewFrameSpecializer(System.Object argument, bool update, bool oldRecreateDimensionBitmaps, bool updateAll, int updateTaggedFieldInstances, bool updateMeshData, bool repositionDimension, com.renvonix.utils.IBusyBodyContextObject busyBodyContextObject)
		{
		   return new ConditionalViewSpecializer(this, update, argument, oldRecreateDimensionBitmaps, updateAll, updateTaggedFieldInstances, updateMeshData, repositionDimension, busyBodyContextObject);
		}
	}
}
