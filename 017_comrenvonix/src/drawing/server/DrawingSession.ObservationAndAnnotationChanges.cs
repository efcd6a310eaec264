/*
 * Refreshes dimensions, annotations, views and table defaults in a drawing after style or setting
 * changes, and defines the nested change items that carry annotation, redline and table edits. The
 * update helpers walk the owned drawing's sheets and then each sheet's inhabitants. At each object
 * they reset cached data, move leaders or refresh hatches, and report touched objects to the
 * observation context as modify notes. DrawingObservationContext creates DrawingObservationSummary
 * objects and passes finished summaries to the owning session's noteChanges. The Add and Remove
 * item classes keep the arguments of one edit and call the session's implement methods on apply,
 * remove and restore. A restore also issues a fresh add note.
 */
namespace com.renvonix.drawing.server
{
    using com.renvonix.drawing;
    using com.renvonix.drawing.server;
    using com.renvonix.engineering;
    using com.renvonix.engineering.server;
    using com.renvonix.geometry;
    using com.renvonix.topology;
    using com.renvonix.utils;
    using com.fenvovio.jgl;
    using com.ms.com;
    using com.ms.win32;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Diagnostics;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    
    public partial class DrawingSession : EngineeringSession, IDrawingSession, IDrawingSessionReplicatedInternal, IEngineeringSessionServerOnly, IModifyDimensionSession, IModifyDimensionSessionInternal
    {
        /// <summary>
        /// Refreshes a datum annotation in three steps: it drops the cached data, moves the leader
        /// point to the current anchor point, and then resets the leader. The reset always happens
        /// here, while updateAnnotationProperties resets the leader only when the arrow setting
        /// changed.
        /// </summary>
        private  void  UpdateDatumAnnotationProperties(DatumAnnotation annotation)
        {
            annotation.resetCachedData();
            annotation.updateLeaderPoint(annotation.getAnchorPoint());
            annotation.resetLeader();
        }

        /// <summary>
        /// Applies a set of modified dimension style ids to every dimension in the drawing.
        /// Membership is tested by a non-null get on the set. A null or empty set returns at once,
        /// so no dimension is touched and updateAllFormats is not called. Example: the set is {7}
        /// and the default id is 3. Dimensions with style 7 are updated and noted. Hole-annotation
        /// views are not noted, and formats are not updated.
        /// </summary>
        private  void  updateDimensionsAndHoleAnnotations(HashSet modifiedDimStyleIds)
        {
            if (modifiedDimStyleIds == null || modifiedDimStyleIds.size() < 1)
                return;
            // Boxes the default style id so it can be looked up with the same key type as the
            // set's entries.
            java.lang.Integer modDefaultDimStyleId = new java.lang.Integer(this.workspace.getDefaultDimStyleId());
            System.Boolean isDefaultDimStyleModified = false;
            if (modifiedDimStyleIds.get(modDefaultDimStyleId) != null)
                isDefaultDimStyleModified = true;
            Sequence sheets = this.workspace.getOwnedDrawing().getSheets();
            ForwardIterator iter = sheets.start();
            while (!iter.atEnd())
            {
                System.Boolean hasUserDimChanged;
                DrawingSheet sheet = (DrawingSheet)iter.nextElement();
                // Cleared for each sheet, so the style-usage note below is raised at most once per
                // sheet, however many of its dimensions matched.
                hasUserDimChanged = false;
                Sequence userDims = sheet.getBlockDefinitionLocal().getDimensions();
                ForwardIterator iter1 = userDims.start();
                while (!iter1.atEnd())
                {
                    BlockDimension userDim = (BlockDimension)iter1.nextElement();
                    DimensionUV dimension = userDim.getDimension();
                    java.lang.Integer dimStyleId = dimension.getDimensionStyleId();
                    // Dimensions with a null style id are skipped, even when the default style
                    // itself is in the set.
                    if (dimStyleId != null && modifiedDimStyleIds.get(dimStyleId) != null)
                    {
                        dimension.updateForModifiedDimensionStyle();
                        // The note's owner is the owner of the dimension's block definition, not
                        // the sheet itself.
                        this.getObservationContext().newModifyNote(userDim, userDim.getDefinition().getOwner());
                        hasUserDimChanged = true;
                    }
                }
                // The subject is the workspace's default dimension style object even when the
                // matching style was a different id. It is flagged MODIFY_USED_DIMENSION_STYLE
                // against this sheet.
                if (hasUserDimChanged)
                    this.getObservationContext().newModifyNote(this.workspace.getDefaultDimStyle(), sheet, IEngineeringSession.MODIFY_USED_DIMENSION_STYLE);
                Sequence sheetInhabitants = sheet.getInhabitants();
                ForwardIterator iter2 = sheetInhabitants.start();
                while (!iter2.atEnd())
                {
                    // Tracked separately for each inhabitant, so every view or block on the sheet
                    // gets its own style-usage note.
                    System.Boolean isMdfyNoteNeeded = false;
                    SheetInhabitant sheetInhabitant = (SheetInhabitant)iter2.nextElement();
                    BlockDefinition defLocal = sheetInhabitant.getBlockDefinitionLocal();
                    Sequence seqObj = defLocal.getDimensions();
                    ForwardIterator iter3 = seqObj.start();
                    while (!iter3.atEnd())
                    {
                        BlockDimension userDim = (BlockDimension)iter3.nextElement();
                        DimensionUV dimension = userDim.getDimension();
                        java.lang.Integer dimStyleId = dimension.getDimensionStyleId();
                        if (dimStyleId != null && modifiedDimStyleIds.get(dimStyleId) != null)
                        {
                            dimension.updateForModifiedDimensionStyle();
                            isMdfyNoteNeeded = true;
                            this.getObservationContext().newModifyNote(userDim, userDim.getDefinition().getOwner());
                        }
                    }
                    // An inhabitant with no matching dimension still needs a note when the default
                    // style changed and it is a DrawingView holding at least one hole annotation.
                    if (!isMdfyNoteNeeded)
                    {
                        if (isDefaultDimStyleModified && sheetInhabitant is DrawingView)
                        {
                            if (((DrawingView)sheetInhabitant).getHoleAnnotations().size() > 0)
                            {
                                isMdfyNoteNeeded = true;
                            }
                        }
                    }

                    if (isMdfyNoteNeeded)
                        this.getObservationContext().newModifyNote(this.workspace.getDefaultDimStyle(), sheetInhabitant, IEngineeringSession.MODIFY_USED_DIMENSION_STYLE);
                }
            }
            // Runs once, after all sheets, and only when the default style id was among the
            // modified ids.
            if (isDefaultDimStyleModified)
                this.workspace.updateAllFormats();
        }

        /// <summary>
        /// Refreshes every annotation in the drawing. On each sheet it first visits the annotation
        /// holders placed directly on the sheet, then the holders owned by each inhabitant. Each
        /// annotation goes through updateAnnotationProperties with the same arrow flag. No
        /// observation notes are raised here.
        /// </summary>
        private  void  updateAnnotations(System.Boolean hasAnnotationArrowChanged)
        {
            Sequence sheets = this.workspace.getOwnedDrawing().getSheets();
            ForwardIterator iter = sheets.start();
            while (!iter.atEnd())
            {
                DrawingSheet sheet = (DrawingSheet)iter.nextElement();
                Sequence seqObj = sheet.getAnnotationHolders();
                ForwardIterator iter1 = seqObj.start();
                while (!iter1.atEnd())
                {
                    AnnotationHolder holder = (AnnotationHolder)iter1.nextElement();
                    this.updateAnnotationProperties(holder.getAnnotation(), hasAnnotationArrowChanged);
                }
                Sequence sheetInhabitants = sheet.getInhabitants();
                ForwardIterator iter2 = sheetInhabitants.start();
                while (!iter2.atEnd())
                {
                    SheetInhabitant sheetInhabitant = (SheetInhabitant)iter2.nextElement();
                    Sequence seqObj1 = sheetInhabitant.getAnnotationHolders();
                    ForwardIterator iter3 = seqObj1.start();
                    while (!iter3.atEnd())
                    {
                        AnnotationHolder holder = (AnnotationHolder)iter3.nextElement();
                        this.updateAnnotationProperties(holder.getAnnotation(), hasAnnotationArrowChanged);
                    }
                }
            }
        }

        /// <summary>
        /// The cached data is dropped before the leader point is moved to the anchor point. The
        /// leader is reset only when the arrow setting changed; otherwise its existing shape is
        /// kept.
        /// </summary>
        private  void  updateAnnotationProperties(Annotation annotation, System.Boolean hasAnnotationArrowChanged)
        {
            IEngineeringWorkspace ngWrkSpace = this.getEngineeringWorkspace();
            annotation.resetCachedData();
            annotation.updateLeaderPoint(annotation.getAnchorPoint());
            if (hasAnnotationArrowChanged)
                annotation.resetLeader();
        }

        /// <summary>
        /// Each element from getAllBOMCallouts is treated as an IAnnotationHolder whose annotation
        /// is a CalloutAnnotation. Only the cached data is cleared: leaders are not moved and no
        /// note is raised.
        /// </summary>
        private  void  updateBOMCallouts()
        {
            Sequence callouts = this.getAllBOMCallouts();
            ForwardIterator iter1 = callouts.start();
            while (!iter1.atEnd())
            {
                CalloutAnnotation annotation = (CalloutAnnotation)((IAnnotationHolder)iter1.nextElement()).getAnnotation();
                annotation.resetCachedData();
            }
        }

        /// <summary>
        /// Walks every sheet's inhabitants and handles only detail views. For each one it clears
        /// the cached data of the view definition annotation and raises a modify note against the
        /// view's sheet flagged DONOTREBUILDTHISVIEW.
        /// </summary>
        private  void  updateDetailViews()
        {
            Sequence sheetCollection = this.workspace.getOwnedDrawing().getSheets();
            ForwardIterator sheetEnum = sheetCollection.start();
            while (sheetEnum.hasMoreElements())
            {
                DrawingSheet sheet = (DrawingSheet)sheetEnum.nextElement();
                Sequence sheetInhabitants = sheet.getInhabitants();
                ForwardIterator iter2 = sheetInhabitants.start();
                while (iter2.hasMoreElements())
                {
                    Object sheetInhabitant = iter2.nextElement();
                    if (sheetInhabitant is DetailView)
                    {
                        DetailView detailView = (DetailView)sheetInhabitant;
                        detailView.getViewDefinitionAnnotation().resetCachedData();
                        this.getObservationContext().newModifyNote(detailView, detailView.getSheet(), IDrawingSession.DONOTREBUILDTHISVIEW);
                    }
                }
            }
        }

        /// <summary>
        /// Records a change of the default vertical alignment for drawing tables as a session
        /// change inside its own transaction. The current workspace value is read first so that the
        /// change item holds both the new and the original value.
        /// </summary>
        private  void  updateDrgTableDefaultAlignmentProperties(TableCell tableCell, System.Int32 vertAlignment)
        {
            this.openChangeTransaction();
            // The property value is cast to java.lang.Integer, so a stored value of another type
            // fails at this cast.
            java.lang.Integer origValue = (java.lang.Integer)this.workspace.getProperty("Drawing Table Vertical Alignment");
            this.recordSessionChange(new DrawingSession.TableVerticalAlignmentChange(this, vertAlignment, origValue));
            this.closeChangeTransaction();
        }
        
        /// <summary>
        /// Records a change of the default table text format inside its own transaction. The
        /// original font description, font color and vertical alignment are captured together with
        /// the new property pair, so all three originals travel with one change item.
        /// </summary>
        private  void  updateDrgTableDefaultFontProperties(TableCell tableCell, Pair propertyPair)
        {
            this.openChangeTransaction();
            FontDescription origFontDescr = (FontDescription)this.workspace.getProperty("Drawing Table Font Description");
            java.lang.Integer origFontColor = (java.lang.Integer)this.workspace.getProperty("Drawing Table Font Color");
            java.lang.Integer origAlignVert = (java.lang.Integer)this.workspace.getProperty("Drawing Table Vertical Alignment");
            this.recordSessionChange(new DrawingSession.TableTextFormatChange(this, propertyPair, origFontDescr, origFontColor, origAlignVert));
            this.closeChangeTransaction();
        }

        /// <summary>
        /// Refreshes section views and detail views on every sheet. A section view gets its
        /// definition annotation's cache cleared, its hatch refreshed and a DONOTREBUILDTHISVIEW
        /// modify note. A detail view only has its hatch refreshed and gets no note.
        /// </summary>
        private  void  updateSectionViews()
        {
            Sequence sheetCollection = this.workspace.getOwnedDrawing().getSheets();
            ForwardIterator sheetEnum = sheetCollection.start();
            while (sheetEnum.hasMoreElements())
            {
                DrawingSheet sheet = (DrawingSheet)sheetEnum.nextElement();
                Sequence sheetInhabitants = sheet.getInhabitants();
                ForwardIterator iter2 = sheetInhabitants.start();
                while (iter2.hasMoreElements())
                {
                    Object sheetInhabitant = iter2.nextElement();
                    if (sheetInhabitant is SectionView)
                    {
                        SectionView sectionView = (SectionView)sheetInhabitant;
                        sectionView.getViewDefinitionAnnotation().resetCachedData();
                        sectionView.refreshHatch();
                        this.getObservationContext().newModifyNote(sectionView, sectionView.getSheet(), IDrawingSession.DONOTREBUILDTHISVIEW);
                    }
                    if (sheetInhabitant is DetailView)
                    {
                        DetailView detailView = (DetailView)sheetInhabitant;
                        detailView.refreshHatch();
                    }
                }
            }
        }

        /// <summary>
        /// Has every DrawingView on every sheet recompute its segment count. After all sheets are
        /// done it raises one modify note flagged UPDATESEGMENTCOUNT. That note's subject is a new
        /// Profile and its owner is null. The note is raised even when the drawing has no views.
        /// </summary>
        private  void  updateSegmentCountForProjectedEdges()
        {
            Sequence sheetCollection = this.workspace.getOwnedDrawing().getSheets();
            ForwardIterator sheetEnum = sheetCollection.start();
            while (sheetEnum.hasMoreElements())
            {
                DrawingSheet sheet = (DrawingSheet)sheetEnum.nextElement();
                Sequence sheetInhabitants = sheet.getInhabitants();
                ForwardIterator iter2 = sheetInhabitants.start();
                while (iter2.hasMoreElements())
                {
                    Object sheetInhabitant = iter2.nextElement();
                    if (sheetInhabitant is DrawingView)
                        ((DrawingView)sheetInhabitant).updateSegmentCount();
                }
            }
            this.getObservationContext().newModifyNote(new Profile(), null, IDrawingSession.UPDATESEGMENTCOUNT);
        }

        /// <summary>
        /// Returns true only for an ObservationSummary whose first note has type code 4. Only the
        /// first note is examined, and any other argument type gives false.
        /// </summary>
        private  System.Boolean  changeStarted(System.Object argument)
        {
            if (argument is ObservationSummary)
            {
                ObservationNote firstNote = (ObservationNote)((ObservationSummary)argument).getAllNotes().at(0);
                if (firstNote.type == 4)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Same test as changeStarted but against type code 5.
        /// </summary>
        private  System.Boolean  changeStopped(System.Object argument)
        {
            if (argument is ObservationSummary)
            {
                ObservationNote firstNote = (ObservationNote)((ObservationSummary)argument).getAllNotes().at(0);
                if (firstNote.type == 5)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the stored modifiedTemplateDefaultDimStyleId unchanged, including null when it
        /// has not been set.
        /// </summary>
        public virtual java.lang.Integer getModifiedTemplateDefaultDimStyleId()
        {
            java.lang.Integer retValue;
            retValue = this.modifiedTemplateDefaultDimStyleId;
            return retValue;
        }
        
        /// <summary>
        /// Opens a COM structured storage through openStorage. A zero result is treated as success
        /// and returns the opened storage. Any other result code is thrown as a ComFailException
        /// carrying that code, so callers get either a storage or an exception, never a status
        /// value.
        /// </summary>
        [DebuggerHidden]
        [PInvokeHelperName("StgOpenStorage<PInvokeHelper>OLE32")]
        [JavaFlags(265)]
        public static IStorage StgOpenStorage(string name, int priorityStorage, int mode, int snbPtr, int reserved)
        {
            IStorage store1;
            int cResult = DrawingSession.openStorage(name, priorityStorage, mode, snbPtr, reserved, out store1);
            if (cResult != 0)
            {
                throw new ComFailException(cResult);
            }
            return store1;
        }

        /// <summary>
        /// Observation context bound to one DrawingSession. It supplies drawing-specific summaries
        /// and sends each finished summary back to that session.
        /// </summary>
        [JavaFlags(34)]
        [InnerAttribute()]
        private class DrawingObservationContext : ObservationContext
        {
            /// <summary>
            /// The owning session, which receives every summary through noteChanges.
            /// </summary>
            [JavaFlags(32770)] [EditorBrowsable(EditorBrowsableState.Never)] private DrawingSession /* synthetic */ drawingSession;

            [JavaFlags(4)]
            public override ObservationSummary newSummary()
            {
                // Gives summaries that are also IDrawingEvent instances, so a noted summary can be
                // handed on as a drawing event.
                return new DrawingSession.DrawingObservationSummary();
            }

            [JavaFlags(4)]
            public override void noteSummary(ObservationSummary summaryText)
            {
                this.drawingSession.noteChanges(summaryText);
            }

            [JavaFlags(2)]
            public DrawingObservationContext(DrawingSession /* synthetic */ outer)
            {
                // The outer session is stored before the null branch runs.
                this.drawingSession = outer;
                if (outer == null)
                {
                    ObjectImpl.getClass(outer);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;")]
            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override System.String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Observation summary that doubles as a drawing event. getObservations returns the object
        /// itself, so the event and its summary are the same instance.
        /// </summary>
        [JavaInterfaces("1;com/renvonix/drawing/IDrawingEvent;")]
        [JavaFlags(42)]
        private class DrawingObservationSummary : ObservationSummary, IDrawingEvent
        {
            public virtual ObservationSummary getObservations()
            {
                return this;
            }

            [JavaFlags(2)]
            public DrawingObservationSummary ()
            {}
            
            [JavaFlags(4227077)]
            [JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;")]
            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override System.String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Undoable step that creates an annotation. implementNew stores the holder returned by the
        /// session, and implementRemove and implementRestore both work on that stored holder.
        /// implementNew must therefore run before either of them.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute()]
        public class AddAnnotationItem : StandardNewItem
        {
            [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)] [JavaFlags(32770)]private DrawingSession /* synthetic */ drawingSession;
            [JavaFlags(16)] public readonly Sequence drawingSequence;
            [JavaFlags(16)] public readonly Annotation annotation;
            [JavaFlags(16)] public readonly IPointProducerXYZ pointProducer;
            [JavaFlags(16)] public readonly System.Boolean addToCollections;
            private IAnnotationHolder annotationHolder;
            
            [JavaFlags(4)]
            public override void implementNew()
            {
                // The holder is kept so that later removal and restore act on the exact holder
                // that was created.
                this.annotationHolder = this.drawingSession.implementNewAnnotation(this.annotation, this.drawingSequence, this.pointProducer, this.addToCollections);
            }

            [JavaFlags(4)]
            public override Restorer implementRemove()
            {
                return this.drawingSession.implementRemoveAnnotation(this.annotationHolder);
            }

            [JavaFlags(4)]
            public override void implementRestore(Restorer restorer)
            {
                // The state is restored first, so the add note reads the holder's owner as it is
                // after restoration.
                restorer.restore();
                this.drawingSession.getObservationContext().newAddNote(this.annotationHolder, this.annotationHolder.getOwner());
            }
            
            public AddAnnotationItem(DrawingSession /* synthetic */ outer, Annotation refAnnotation, Sequence drawingSequence, IPointProducerXYZ pointProducer, System.Boolean addToCollections)
            {
                this.drawingSession = outer;
                if (outer == null)
                {
                    ObjectImpl.getClass(outer);
                }
                this.annotation = refAnnotation;
                this.drawingSequence = drawingSequence;
                this.pointProducer = pointProducer;
                this.addToCollections = addToCollections;
            }
            [JavaFlags(4227077)]
            [JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;")]
            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override System.String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Change item that adds a general drawing table at a location. Apply first optionally
        /// moves the table to newSheet and then adds it. Unapply removes the table and leaves its
        /// sheet assignment as it is.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute()]
        public class AddGeneralTableChange : ChangeItem
        {
            [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)] [JavaFlags(32770)]private DrawingSession /* synthetic */ drawingSession;
            [JavaFlags(16)] public readonly IDrawingSheet newSheet;
            [JavaFlags(16)] public readonly IDrawingTable drawingTable;
            [JavaFlags(16)] public readonly PointUV tableLocation;
            
            [JavaFlags(4)]
            public override Object implementApply()
            {
                // When newSheet is null, the table keeps whatever sheet it already has.
                if (this.newSheet != null)
                    ((DrawingTable)this.drawingTable).setSheet((DrawingSheet)this.newSheet);
                this.drawingSession.implementAddDrawingTable((DrawingTable)this.drawingTable, this.tableLocation);
                return null;
            }

            [JavaFlags(4)]
            public override Object implementUnapply()
            {
                this.drawingSession.implementRemoveDrawingTable((DrawingTable)this.drawingTable);
                return null;
            }
            
            public AddGeneralTableChange(DrawingSession /* synthetic */ outer, IDrawingSheet newSheet, IDrawingTable drawingTable, PointUV tableLocation)
            {
                this.drawingSession = outer;
                if (outer == null)
                {
                    ObjectImpl.getClass(outer);
                }
                this.newSheet = newSheet;
                this.drawingTable = drawingTable;
                this.tableLocation = tableLocation;
            }
            [JavaFlags(4227077)]
            [JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;")]
            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override System.String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        

        /// <summary>
        /// Undoable step that creates a redline. The holder returned by implementNewRedline is
        /// stored for later removal and restore, so implementNew must run first.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute()]
        public class AddRedlineItem : StandardNewItem
        {
            [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)] [JavaFlags(32770)]private DrawingSession /* synthetic */ drawingSession;
            [JavaFlags(16)] public readonly Redline newRedline;
            private IRedlineHolder redlineHolder;
            
            [JavaFlags(4)]
            public override void implementNew()
            {
                this.redlineHolder = this.drawingSession.implementNewRedline(this.newRedline);
            }
            
            [JavaFlags(4)]
            public override Restorer implementRemove()
            {
                return this.drawingSession.implementRemoveRedline(this.redlineHolder);
            }
            
            [JavaFlags(4)]
            public override void implementRestore(Restorer restorer)
            {
                restorer.restore();
                // The owner passed to the add note is read from the holder after the restore.
                this.drawingSession.getObservationContext().newAddNote(this.redlineHolder, this.redlineHolder.getOwner());
            }
            
            public AddRedlineItem(DrawingSession /* synthetic */ outer, Redline newRedline)
            {
                this.drawingSession = outer;
                if (outer == null)
                {
                    ObjectImpl.getClass(outer);
                }
                this.newRedline = newRedline;
            }
            [JavaFlags(4227077)]
            [JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;")]
            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override System.String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Undoable removal of an annotation holder. View breakers and partial-view annotations
        /// change their view before the holder is removed. In both cases annotationComponent is
        /// cast to DrawingView and the view's bodies must load, or the removal is abandoned.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute()]
        public class RemoveAnnotationHolderItem : StandardRemoveItem
        {
            [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)] [JavaFlags(32770)]private DrawingSession /* synthetic */ drawingSession;
            [JavaFlags(16)] public readonly AnnotationHolder annotationHolder;
            [JavaFlags(16)] public readonly Annotation annotation;
            [JavaFlags(16)] public readonly DraftingComponent annotationComponent;
            [JavaFlags(16)] public readonly System.Boolean needModifyNote;
            /// <summary>
            /// Copy of the partial view's clipping figure, taken at removal and reused at restore.
            /// It stays null when a partial-view annotation was not removed.
            /// </summary>
            [JavaFlags(0)] public FigureUV figure;
            
            [JavaFlags(4)]
            public override Restorer implementRemove()
            {
                if (this.annotation is IViewBreaker)
                {
                    DrawingView dView = (DrawingView)this.annotationComponent;
                    // If the bodies cannot be loaded, null is returned before anything is changed,
                    // so the annotation stays in place.
                    System.Boolean bodiesLoaded = this.drawingSession.loadBodiesForView(dView, false);
                    if (!bodiesLoaded)
                    {
                        return null;
                    }
                    dView.removeViewBreaker((IViewBreaker)this.annotation);
                    // Views derived from this one are updated after the breaker is gone. The view
                    // is then noted with CREATEMODIFYBROKENVIEW against its local sheet.
                    this.drawingSession.updateDependentDetailViews(dView);
                    this.drawingSession.getObservationContext().newModifyNote(dView, dView.getSheetLocal(), IDrawingSession.CREATEMODIFYBROKENVIEW);
                }
                // This is a separate test rather than an else branch, so each kind of annotation
                // is checked on its own.
                if (this.annotation is PartialViewAnnotation)
                {
                    DrawingView drawingView = (DrawingView)this.annotationComponent;
                    System.Boolean bodiesLoaded = this.drawingSession.loadBodiesForView(drawingView, false);
                    if (!bodiesLoaded)
                    {
                        return null;
                    }
                    // The figure is copied before the clipping is cleared, so restore still has
                    // the original shape.
                    this.figure = ((PartialViewAnnotation)this.annotation).getViewDefinitionFigure().copy();
                    drawingView.setClippingFigure(null);
                    this.drawingSession.getObservationContext().newModifyNote(drawingView, drawingView.getSheetLocal(), IDrawingSession.REBUILDTHISVIEW);
                }
                // needModifyNote is handed to the session's removal, which decides which note to
                // raise.
                return this.drawingSession.implementRemoveAnnotation(this.annotationHolder, this.needModifyNote);
            }

            [JavaFlags(4)]
            public override void implementRestore(Restorer restorer)
            {
                // The restore runs first, and the annotation is then read back from the holder
                // rather than taken from the stored field.
                restorer.restore();
                Annotation annot = this.annotationHolder.getAnnotation();
                if (annot is IViewBreaker)
                {
                    DrawingView dView = (DrawingView)this.annotationComponent;
                    System.Boolean bodiesLoaded = this.drawingSession.loadBodiesForView(dView, false);
                    // When bodies fail to load, the method returns before re-adding the breaker
                    // and before the final add note.
                    if (!bodiesLoaded)
                        return;
                    dView.addViewBreaker((IViewBreaker)annot);
                    this.drawingSession.updateDependentDetailViews(dView);
                    this.drawingSession.getObservationContext().newModifyNote(dView, dView.getSheetLocal(), IDrawingSession.CREATEMODIFYBROKENVIEW);
                }
                if (this.annotation is PartialViewAnnotation)
                {
                    DrawingView drawingView = (DrawingView)this.annotationComponent;
                    if (this.figure != null)
                    {
                        // The stored figure is mapped through the inverse of the view-to-sheet
                        // transform before it becomes the clipping figure. This converts it from
                        // sheet coordinates to view coordinates. applyTransform works on the
                        // stored figure itself.
                        this.figure.applyTransform(drawingView.viewToSheet().invert());
                    }
                    drawingView.setClippingFigure(this.figure);
                    this.drawingSession.getObservationContext().newModifyNote(drawingView, drawingView.getSheetLocal(), IDrawingSession.REBUILDTHISVIEW);
                }
                // The add note is owned by the annotation component. EDITVIEWANNOTATION is
                // attached only when needModifyNote is true; otherwise the flag is null.
                this.drawingSession.getObservationContext().newAddNote(this.annotationHolder, this.annotationComponent, (!this.needModifyNote) ? null : IDrawingSession.EDITVIEWANNOTATION);
            }
            
            /// <summary>
            /// The parameter order (annotation, component, holder) differs from the field order, so
            /// callers must pass them in this order.
            /// </summary>
            public RemoveAnnotationHolderItem(DrawingSession /* synthetic */ outer, Annotation deleteAnnotation, DraftingComponent annotationComponent, AnnotationHolder holder, System.Boolean needModifyNote)
            {
                this.drawingSession = outer;
                if (outer == null)
                {
                    ObjectImpl.getClass(outer);
                }
                this.annotation = deleteAnnotation;
                this.annotationComponent = annotationComponent;
                this.annotationHolder = holder;
                this.needModifyNote = needModifyNote;
            }
            [JavaFlags(4227077)]
            [JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;")]
            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override System.String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Undoable removal of a redline holder. Restore reports the holder as added under the
        /// owner given at construction, not one read back from the holder.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute()]
        public class RemoveRedlineHolderItem : StandardRemoveItem
        {
            [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)] [JavaFlags(32770)]private DrawingSession /* synthetic */ drawingSession;
            [JavaFlags(16)] public readonly RedlineHolder redlineHolder;
            [JavaFlags(16)] public readonly DraftingComponent redlineOwner;
    
            [JavaFlags(4)]
            public override Restorer implementRemove()
            {
                return this.drawingSession.implementRemoveRedline(this.redlineHolder);
            }

            [JavaFlags(4)]
            public override void implementRestore(Restorer restorer)
            {
                restorer.restore();
                this.drawingSession.getObservationContext().newAddNote(this.redlineHolder, this.redlineOwner);
            }
            
            public RemoveRedlineHolderItem(DrawingSession /* synthetic */ outer, RedlineHolder holder, DraftingComponent owner)
            {
                this.drawingSession = outer;
                if (outer == null)
                {
                    ObjectImpl.getClass(outer);
                }
                this.redlineHolder = holder;
                this.redlineOwner = owner;
            }
            [JavaFlags(4227077)]
            [JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;")]
            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override System.String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        [JavaFlags(32)]
        [InnerAttribute()]
        public partial class ShowCenterForEntityChange : ChangeItem
        {
            [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)] [JavaFlags(32770)]private DrawingSession /* synthetic */ drawingSession;
            [JavaFlags(16)] public readonly IProjectedTopology projectedTopology;
            [JavaFlags(16)] public readonly IDrawingView drawingView;
            [JavaFlags(16)] public readonly System.Boolean isVisible;
            /// <summary>
            /// Set by implementApply to the center decorator that was found or created. It stays
            /// null if neither step yields one.
            /// </summary>
            [JavaFlags(0)] public IDecoratorPrimitive decoratorPrimitive;
            
            /// <summary>
            /// Chooses the edge and face by the kind of projected topology. A projected segment
            /// supplies both its edge and its face. A silhouette edge supplies only its silhouette
            /// face. Any other value is cast to ProjectedFHLEdge and supplies only its edge. An
            /// existing center decorator matching these and the member guid is reused; otherwise
            /// one is created. Visibility is applied only when a decorator is obtained.
            /// </summary>
            [JavaFlags(4)]
            public override Object implementApply()
            {
                IFace parentFace = null;
                IEdge iEdge = null;
                if (this.projectedTopology is IProjectedSegment)
                {
                    IProjectedSegment projectedSegment = (IProjectedSegment)this.projectedTopology;
                    IProjectedEdge projectedEdge = projectedSegment.getProjectedEdge();
                    iEdge = projectedEdge.getEdge();
                    parentFace = projectedEdge.getFace();
                }
                else if (this.projectedTopology is IProjectedFHLSilhouetteEdge)
                {
                    IProjectedFHLSilhouetteEdge silhouetteSegment = (IProjectedFHLSilhouetteEdge)this.projectedTopology;
                    parentFace = silhouetteSegment.getSilhouetteFace();
                }
                else
                {
                    ProjectedFHLEdge fhlSegment = (ProjectedFHLEdge)this.projectedTopology;
                    iEdge = fhlSegment.getEdge();
                }
                this.decoratorPrimitive = this.drawingView.findCenterDecorativePrimitiveForEdge(iEdge, parentFace, ((IProjectedObject)this.projectedTopology).getMemberGuid());
                if (this.decoratorPrimitive == null)
                    this.decoratorPrimitive = ((DrawingView)this.drawingView).createCenterDecoratorForEdge(iEdge, parentFace, ((IProjectedObject)this.projectedTopology).getMemberGuid());
                if (this.decoratorPrimitive != null)
                    this.drawingSession.implementSetDecoratorVisibility(this.decoratorPrimitive, (DrawingView)this.drawingView, this.isVisible, true);
                return null;
            }
        }
    }
}
