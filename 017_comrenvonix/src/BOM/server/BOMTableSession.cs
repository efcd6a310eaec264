/*
 * Serves a bill-of-materials table as an engineering session: a workspace owns one table, and most
 * edits are wrapped in a change object handed to recordSessionChange instead of touching the table
 * directly. Each change object captures what undo needs when it is built, either the prior value
 * read from the table or the restorer a table operation returns, then applies or reverses the edit
 * and posts a modify note through the session's observation context. One of the initializers must
 * run before any edit, since they set the workspace, the table and the observation context that
 * every later call dereferences. updateTable refreshes the table from its referenced design, and
 * updateAllVersions triggers it through updateTableIfNeeded while the root session is loading. The
 * observation context takes the root session's model-update lock for the outermost observation,
 * except on threads registered through beginIntermediateUpdate.
 */
using com.renvonix.utils;
using com.renvonix.net;
using com.renvonix.repository;
using com.renvonix.server;
using com.renvonix.geometry;

namespace com.renvonix.BOM.server
{
    public partial class BOMTableSession : com.renvonix.engineering.server.EngineeringSession, com.renvonix.BOM.IBOMTableSession, com.renvonix.BOM.server.IBOMTableSessionReplicatedInternal, com.renvonix.engineering.server.IEngineeringSessionServerOnly, com.renvonix.BOM.IBOMTableConstants
    {
        private const double VIEW_SPACING_FACTOR = 1.4d;
        /// <summary>
        /// addEssentialColumns uses this as the width of the first two essential columns, 15.0
        /// each.
        /// </summary>
        private const double LEADER_LENGTH = 15.0d;
        private const double VIEW_TITLE_TEXT_SIZE_FACTOR = 1.33333333d;
        private const double CHARACTER_WIDTH_CONVERTER = 0.141d;
        private const double DEFAULT_ROW_HEIGHT = 6.25d;

        private com.renvonix.net.Orb orb;
        private com.fenvovio.jgl.HashMap draftingSessions;
        /// <summary>
        /// Set by setReplicationCopy; initializeRepositoryWorkspace reads it only when
        /// initializeWorkspace is null.
        /// </summary>
        private com.renvonix.utils.SerializedWorkspace copyWorkspace;
        /// <summary>
        /// Assigned only by setBOMTableWorkspace and initializeBOMTableWorkspaceForSession. It
        /// stays null until one of the initializers runs, and loadBOMTableSession tests for that
        /// null to decide whether to build a fresh workspace first.
        /// </summary>
        private com.renvonix.BOM.server.BOMTableWorkspace workspace;
        /// <summary>
        /// The table owned by the workspace, fetched with getOwnedBOMLocal each time a workspace is
        /// installed. Every public editor and every change item dereferences it, so calling them
        /// before initialization throws a null reference exception.
        /// </summary>
        private com.renvonix.BOM.server.BOMTable bomTable;
        private bool isInside;
        private bool isInsertingView;
        /// <summary>
        /// Set by the two-argument initializeRepositoryWorkspace and never cleared in this class.
        /// Once set, it takes priority over copyWorkspace and recorded data on every later call to
        /// the one-argument overload.
        /// </summary>
        private com.renvonix.utils.SerializedWorkspace initializeWorkspace;
        /// <summary>
        /// Only stored and returned by the two loadTemplate overloads; the constructor starts it
        /// false.
        /// </summary>
        private bool shouldLoadTemplate;

        /// <summary>
        /// Passes 64 and the replication flags straight to the base engineering session. The
        /// workspace and table stay null here and are supplied later by an initialize method or by
        /// setBOMTableWorkspace.
        /// </summary>
        public BOMTableSession(com.renvonix.BOM.server.BOMTableSessionFactory sessionFactory, com.renvonix.admin.UserContext userContext, com.renvonix.engineering.IEngineeringSession parentSession, int replicationFlags) : base(sessionFactory, userContext, parentSession, 64, replicationFlags)
        {
            orb = com.renvonix.net.Orb.getSingleton();
            draftingSessions = new com.fenvovio.jgl.HashMap();
            isInsertingView = false;
            shouldLoadTemplate = false;
        }

        /// <summary>
        /// Only forwards its arguments to the constructor, so the returned session still has no
        /// workspace and needs an initializer before editing.
        /// </summary>
        public static com.renvonix.BOM.server.BOMTableSession newInstance(com.renvonix.BOM.server.BOMTableSessionFactory sessionFactory, com.renvonix.admin.UserContext userContext, com.renvonix.engineering.IEngineeringSession parentSession, int replicationFlags)
        {
            return new com.renvonix.BOM.server.BOMTableSession(sessionFactory, userContext, parentSession, replicationFlags);
        }

        public override void addAnnotation(com.renvonix.engineering.Annotation annotation, com.fenvovio.jgl.Sequence annotationOwnerAndPointHolder, com.renvonix.geometry.IPointProducerXYZ oldRootPointProducer, bool resetAnnotationOwner)
        {
        }

        public override void addRedline(com.renvonix.engineering.Redline redline)
        {
        }

        public virtual void removeAnnotation(com.renvonix.engineering.Annotation annotation)
        {
        }

        public override void removeAnnotation(com.renvonix.engineering.IAnnotationHolder annotation)
        {
        }

        public override void removeAnnotation(com.renvonix.engineering.IAnnotationHolder annotationHolder, bool checkRelatedView)
        {
        }

        public override void removeAnnotation(com.renvonix.engineering.IAnnotationHolder annotationHolder, bool checkRelatedView, bool removeForEditing)
        {
        }

        public override void setCurrentEntityLayerId(int currentLayerId)
        {
        }

        public override void setCurrentDimensionEntityLayerId(int currentDimensionLayerId)
        {
        }

        public override void setEntityLayers(com.fenvovio.jgl.Sequence sequence)
        {
        }

        public virtual com.renvonix.engineering.server.EngineeringSession createEmptySubSession()
        {
            com.renvonix.engineering.server.EngineeringSession emptySubSession = null;

            return emptySubSession;
        }

        /// <summary>
        /// Asks the server context for a design session factory for this user and creates an empty
        /// sub-session parented to this session. Any exception is wrapped as a Java throwable and
        /// passed to handleException, and the caller then gets null.
        /// </summary>
        public override com.renvonix.engineering.IEngineeringSession createEmptyDesignSubSession()
        {
            try
            {
                return com.renvonix.server.ServerContext.getSingleton().allocateDesignSessionFactory(getUserContext()).newEmptySubSession(getUserContext(), this);
            }
            catch (System.Exception exception)
            {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);

                handleException(throwable);
            }
            return null;
        }

        public override java.lang.Class[] getDeleteTypes()
        {
            return new java.lang.Class[0];
        }

        /// <summary>
        /// Forwards with a null busy-body context, so both overloads end in the same body.
        /// </summary>
        public override void deleteObjects(com.fenvovio.jgl.Container collection)
        {
            this.deleteObjects(collection, null);
        }

        public override void deleteObjects(com.fenvovio.jgl.Container collection, com.renvonix.utils.IBusyBodyContextObject busyBodyContextObj)
        {
        }

        /// <summary>
        /// Takes the same path as createEmptyDesignSubSession, a design session factory's
        /// newEmptySubSession, so the result is an empty design sub-session parented here. On
        /// failure it returns null after handleException.
        /// </summary>
        public virtual com.renvonix.engineering.IEngineeringSession createEmptyBOMTableSession()
        {
            try
            {
                return com.renvonix.server.ServerContext.getSingleton().allocateDesignSessionFactory(getUserContext()).newEmptySubSession(getUserContext(), this);
            }
            catch (System.Exception exception)
            {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                handleException(throwable);
            }
            return null;
        }

        public override com.fenvovio.jgl.Sequence getExistingDatums()
        {
            com.fenvovio.jgl.Sequence existingDatums = null;

            return existingDatums;
        }

        /// <summary>
        /// Serializes the current workspace through SerializedWorkspaceFactory with 0 as the second
        /// argument; the workspace must already be installed.
        /// </summary>
        public virtual com.renvonix.utils.ISerializedWorkspace newSerializedWorkspace()
        {
            com.renvonix.utils.ISerializedWorkspace result = com.renvonix.engineering.server.SerializedWorkspaceFactory.newInstance(workspace, 0);

            return result;
        }

        /// <summary>
        /// The base update runs first, and the table is refreshed afterwards only while the root
        /// session reports it is loading. Outside loading, this method does not call
        /// updateTableIfNeeded at all.
        /// </summary>
        public override void updateAllVersions(bool deepUpdate, java.lang.Integer configID)
        {
            base.updateAllVersions(deepUpdate, configID);

            if (this.getRootSession().sessionLoading())
            {
                updateTableIfNeeded(getUserContext());
            }
        }

        /// <summary>
        /// The new column's index is the column count before the append; on a table holding only
        /// the four essential columns that is 4. The change keeps that index so undo deletes the
        /// same position, and the same index reads back the header that was appended.
        /// </summary>
        public virtual com.renvonix.BOM.IBOMColumnHeader appendColumn(com.renvonix.engineering.EngineeringProperty property, string displayName, double width)
        {
            com.renvonix.engineering.IEngineeringSession engineeringSession = this;
            int count = bomTable.getColumnHeaderCount();

            this.recordSessionChange(new com.renvonix.BOM.server.BOMTableSession.AppendColumnChange(this, property, displayName, width, count, engineeringSession));
            // Reading the header at count presumes recordSessionChange has already run
            // implementNew; before that, index count is one past the last column.
            return bomTable.getColumnHeader(count);
        }

        /// <summary>
        /// Same shape as appendColumn: the record count before the append becomes the new record's
        /// index, so a table with 7 records returns the record at index 7, and the change keeps 7
        /// for undo.
        /// </summary>
        public virtual com.renvonix.BOM.IBOMRecord appendNewUserRecord()
        {
            int index = bomTable.getRecordCount();
            this.recordSessionChange(new com.renvonix.BOM.server.BOMTableSession.AppendRecordChange(this, index));

            return bomTable.getRecord(index);
        }

        /// <summary>
        /// The indices and user context are captured in the change. Undo replays the restorers
        /// returned by the table's deleteColumns, so the columns come back through the table rather
        /// than being rebuilt here.
        /// </summary>
        public virtual void deleteColumns(com.renvonix.admin.UserContext userContext, int[] columnIndices)
        {
            com.renvonix.engineering.IEngineeringSession engineeringSession = this;

            this.recordSessionChange(new com.renvonix.BOM.server.BOMTableSession.DeleteColumnsChange(this, userContext, columnIndices, engineeringSession));
        }

        /// <summary>
        /// Records a removal whose restorers come from the table's deleteRecords, then posts a
        /// modify note on the table from here as well as the one the change posts.
        /// </summary>
        public virtual void deleteRecords(int[] rowIndices)
        {
            this.recordSessionChange(new com.renvonix.BOM.server.BOMTableSession.DeleteRecordsChange(this, rowIndices));
            getObservationContext().newModifyNote(null, bomTable);
        }

        public virtual com.renvonix.BOM.IBOMTableWorkspace getBOMTableWorkspace()
        {
            return workspace;
        }

        public override void getConstituentsMissingConfigMessages(com.fenvovio.jgl.Sequence messageArray)
        {
        }

        /// <summary>
        /// The change keeps this sequence and hands it to implementHideColumns on apply and
        /// implementUnhideColumns on undo, so it must hold BOMColumnHeader instances, which both
        /// casts require.
        /// </summary>
        public virtual void hideColumns(com.fenvovio.jgl.Sequence columnHeaders)
        {
            this.recordSessionChange(new com.renvonix.BOM.server.BOMTableSession.HideColumnsChange(this, columnHeaders));
        }

        /// <summary>
        /// Like hideColumns for records: the sequence must hold BOMRecord instances, and undo
        /// unhides exactly those record objects.
        /// </summary>
        public virtual int hideRecords(com.fenvovio.jgl.Sequence bomRecords)
        {
            this.recordSessionChange(new com.renvonix.BOM.server.BOMTableSession.HideRecordsChange(this, bomRecords));
            return 0;
        }

        /// <summary>
        /// Returns the header now at columnIndex, which is the inserted one once the change has
        /// run. Undo deletes by that same index, so the insertion position is what identifies the
        /// column later.
        /// </summary>
        public virtual com.renvonix.BOM.IBOMColumnHeader insertNewColumn(int columnIndex, com.renvonix.engineering.EngineeringProperty property, string displayName, double width)
        {
            com.renvonix.engineering.IEngineeringSession engineeringSession = this;
            this.recordSessionChange(new com.renvonix.BOM.server.BOMTableSession.InsertColumnChange(this, columnIndex, property, displayName, width, engineeringSession));

            return bomTable.getColumnHeader(columnIndex);
        }

        /// <summary>
        /// No state is captured, because InvertTableChange reverses an inversion by inverting
        /// again.
        /// </summary>
        public virtual void invertTable()
        {
            this.recordSessionChange(new com.renvonix.BOM.server.BOMTableSession.InvertTableChange(this));
        }

        /// <summary>
        /// Setter and getter share the name loadTemplate; the flag is only stored here and read
        /// back by the parameterless overload.
        /// </summary>
        public virtual void loadTemplate(bool loadTemplate)
        {
            shouldLoadTemplate = loadTemplate;
        }

        public virtual bool loadTemplate()
        {
            return shouldLoadTemplate;
        }

        /// <summary>
        /// Undo moves from newPosition back to oldPosition; for example moveColumn(1, 3) is
        /// reversed by moving the column at 3 to position 1.
        /// </summary>
        public virtual void moveColumn(int oldPosition, int newPosition)
        {
            this.recordSessionChange(new com.renvonix.BOM.server.BOMTableSession.MoveColumnChange(this, oldPosition, newPosition));
        }

        /// <summary>
        /// Same reversal scheme as moveColumn, applied to records: moveRecord(5, 0) is undone by
        /// moving the record at 0 back to 5.
        /// </summary>
        public virtual void moveRecord(int oldPosition, int newPosition)
        {
            this.recordSessionChange(new com.renvonix.BOM.server.BOMTableSession.MoveRecordChange(this, oldPosition, newPosition));
        }

        /// <summary>
        /// Forwards to noteChanges with no summary, unlike the observation context, which passes
        /// its ObservationSummary.
        /// </summary>
        public virtual void noteClientSideChange()
        {
            this.noteChanges();
        }

        public override void removeRedline(com.renvonix.engineering.IRedlineHolder redlineHolder)
        {
        }

        /// <summary>
        /// The table returns a restorer from resequencing, and ResequenceItemsChange keeps it so
        /// both undo and redo go through it.
        /// </summary>
        public virtual void resequenceItems()
        {
            this.recordSessionChange(new com.renvonix.BOM.server.BOMTableSession.ResequenceItemsChange(this));
        }

        /// <summary>
        /// The current text is read before recording so the change can write it back on undo.
        /// Changing cell (2, 1) from "10" to "12" stores both strings; apply writes "12" and
        /// unapply writes "10".
        /// </summary>
        public virtual void setCellValue(int rowIndex, int columnIndex, string value)
        {
            string currentValue = bomTable.getValue(rowIndex, columnIndex);
            this.recordSessionChange(new com.renvonix.BOM.server.BOMTableSession.CellValueChange(this, rowIndex, columnIndex, value, currentValue));
        }

        /// <summary>
        /// The header object, not its index, goes into the change, so undo and redo rename that
        /// header even if columns move in between. The cast requires the table to hand out
        /// BOMColumnHeader instances.
        /// </summary>
        public virtual void setColumnDisplayName(int columnIndex, string name)
        {
            com.renvonix.BOM.server.BOMTable.BOMColumnHeader header = (com.renvonix.BOM.server.BOMTable.BOMColumnHeader)(bomTable.getColumnHeader(columnIndex));
            string currentName = header.getDisplayName();
            this.recordSessionChange(new com.renvonix.BOM.server.BOMTableSession.ColumnDisplayNameChange(this, header, name, currentName));
        }

        /// <summary>
        /// Replaces the column set through the table's setColumns. The restorer that call returns
        /// is the only record of the previous columns, and SetColumnsChange keeps it.
        /// </summary>
        public virtual void setColumns(com.renvonix.admin.UserContext userContext, com.fenvovio.jgl.Sequence columnDataList)
        {
            com.renvonix.engineering.IEngineeringSession engineeringSession = this;
            this.recordSessionChange(new com.renvonix.BOM.server.BOMTableSession.SetColumnsChange(this, userContext, columnDataList, engineeringSession));
        }

        /// <summary>
        /// The old width is read from the header at columnIndex so unapply can restore it. Unlike
        /// the display-name change, this change keeps the index, so it acts on whatever column
        /// occupies that position when applied or undone.
        /// </summary>
        public virtual void setColumnWidth(int columnIndex, double width)
        {
            com.renvonix.BOM.server.BOMTable.BOMColumnHeader header = (com.renvonix.BOM.server.BOMTable.BOMColumnHeader)(bomTable.getColumnHeader(columnIndex));
            double currentWidth = header.getWidth();
            this.recordSessionChange(new com.renvonix.BOM.server.BOMTableSession.ColumnWidthChange(this, columnIndex, width, currentWidth));
        }

        /// <summary>
        /// Writes the table directly with no change item, so nothing captures the previous default
        /// height for undo; the modify note still tells observers.
        /// </summary>
        public virtual void setDefaultRowHeight(double height)
        {
            bomTable.setDefaultRowHeight(height);
            getObservationContext().newModifyNote(null, bomTable);
        }

        /// <summary>
        /// Like setDefaultRowHeight: applied directly, with no change item and no saved previous
        /// width.
        /// </summary>
        public virtual void setDefaultColumnWidth(double width)
        {
            bomTable.setDefaultColumnWidth(width);
            getObservationContext().newModifyNote(null, bomTable);
        }

        /// <summary>
        /// The current header height is captured for unapply; going from 8.0 to 10.0 stores both,
        /// and undo sets 8.0 back.
        /// </summary>
        public virtual void setHeaderRowHeight(double height)
        {
            double currentHeight = bomTable.getHeaderRowHeight();
            this.recordSessionChange(new com.renvonix.BOM.server.BOMTableSession.HeaderRowHeightChange(this, height, currentHeight));
        }

        /// <summary>
        /// The cast to BOMRecord lets the record report its own height, which becomes the undo
        /// value. The change keeps rowIndex, so it targets whichever row is at that position when
        /// applied.
        /// </summary>
        public virtual void setRowHeight(int rowIndex, double height)
        {
            com.renvonix.BOM.server.BOMTable.BOMRecord record = (com.renvonix.BOM.server.BOMTable.BOMRecord)(bomTable.getRecord(rowIndex));
            double currentHeight = record.getHeight();
            this.recordSessionChange(new com.renvonix.BOM.server.BOMTableSession.RowHeightChange(this, rowIndex, height, currentHeight));
        }

        /// <summary>
        /// Alignment values pass through as ints; the table's current value for this column is read
        /// first so unapply can restore it.
        /// </summary>
        public virtual void setHeaderAlignment(int columnIndex, int alignment)
        {
            int currentAlignment = bomTable.getHeaderAlignment(columnIndex);
            this.recordSessionChange(new com.renvonix.BOM.server.BOMTableSession.HeaderAlignmentChange(this, columnIndex, alignment, currentAlignment));
        }

        /// <summary>
        /// The table's current header font is captured so unapply can put it back; the new font
        /// object is handed over as given.
        /// </summary>
        public virtual void setHeaderFont(com.renvonix.utils.FontDescription headerFont)
        {
            com.renvonix.utils.FontDescription currentHeaderFont = bomTable.getHeaderFont();
            this.recordSessionChange(new com.renvonix.BOM.server.BOMTableSession.HeaderFontChange(this, headerFont, currentHeaderFont));
        }

        /// <summary>
        /// The current header font color is read before recording and becomes the undo value.
        /// </summary>
        public virtual void setHeaderFontColor(int color)
        {
            int currentColor = bomTable.getHeaderFontColor();
            this.recordSessionChange(new com.renvonix.BOM.server.BOMTableSession.HeaderFontColorChange(this, color, currentColor));
        }

        /// <summary>
        /// Mirrors setHeaderAlignment for data cells: the column's current data alignment is read
        /// first and kept for unapply.
        /// </summary>
        public virtual void setDataAlignment(int columnIndex, int alignment)
        {
            int currentAlignment = bomTable.getDataAlignment(columnIndex);
            this.recordSessionChange(new com.renvonix.BOM.server.BOMTableSession.DataAlignmentChange(this, columnIndex, alignment, currentAlignment));
        }

        /// <summary>
        /// The table's current data font is captured so unapply can restore it.
        /// </summary>
        public virtual void setDataFont(com.renvonix.utils.FontDescription dataFont)
        {
            com.renvonix.utils.FontDescription currentDataFont = bomTable.getDataFont();
            this.recordSessionChange(new com.renvonix.BOM.server.BOMTableSession.DataFontChange(this, dataFont, currentDataFont));
        }

        /// <summary>
        /// The current data font color is read before recording and kept as the undo value.
        /// </summary>
        public virtual void setDataFontColor(int color)
        {
            int currentDataFontColor = bomTable.getDataFontColor();
            this.recordSessionChange(new com.renvonix.BOM.server.BOMTableSession.DataFontColorChange(this, color, currentDataFontColor));
        }

        /// <summary>
        /// Only stores the workspace; it takes effect when initializeRepositoryWorkspace runs while
        /// initializeWorkspace is still null.
        /// </summary>
        public virtual void setReplicationCopy(com.renvonix.utils.SerializedWorkspace copyWorkspace)
        {
            this.copyWorkspace = copyWorkspace;
        }

        /// <summary>
        /// The current style is read first so unapply can restore it; style values pass through as
        /// ints.
        /// </summary>
        public virtual void setTableStyle(int tableStyle)
        {
            int currentStyle = bomTable.getTableStyle();
            this.recordSessionChange(new com.renvonix.BOM.server.BOMTableSession.TableStyleChange(this, tableStyle, currentStyle));
        }

        /// <summary>
        /// Sorting is undone through the restorer the table's sort returns, not by sorting again,
        /// so the prior order is whatever that restorer reinstates.
        /// </summary>
        public virtual void sort(int columnIndex, bool sortAscending)
        {
            this.recordSessionChange(new com.renvonix.BOM.server.BOMTableSession.SortChange(this, columnIndex, sortAscending));
        }

        /// <summary>
        /// Undo hides the same header objects again, so this mirrors hideColumns with apply and
        /// unapply swapped.
        /// </summary>
        public virtual void unhideColumns(com.fenvovio.jgl.Sequence columnHeaders)
        {
            this.recordSessionChange(new com.renvonix.BOM.server.BOMTableSession.UnhideColumnsChange(this, columnHeaders));
        }

        /// <summary>
        /// Undo hides the same record objects again, mirroring hideRecords.
        /// </summary>
        public virtual void unhideRecords(com.fenvovio.jgl.Sequence bomRecords)
        {
            this.recordSessionChange(new com.renvonix.BOM.server.BOMTableSession.UnhideRecordsChange(this, bomRecords));
        }

        /// <summary>
        /// Shorthand for updating against the latest version.
        /// </summary>
        public virtual bool updateTable(com.renvonix.admin.UserContext userContext)
        {
            return updateTable(userContext, true);
        }

        /// <summary>
        /// The table pulls its contents from the design through this session and reports a bool
        /// that is passed back unchanged. After that the session's recorded changes are reset, the
        /// session is marked dirty and observers get a modify note on the table, in that order,
        /// whether the update reported true or false.
        /// </summary>
        public virtual bool updateTable(com.renvonix.admin.UserContext userContext, bool useLatestVersion)
        {
            bool result = bomTable.update(userContext, this, useLatestVersion);
            resetChanges();
            makeDirty();
            getObservationContext().newModifyNote(null, bomTable);
            return result;
        }

        /// <summary>
        /// Updates against the latest version only when a constituent of the table has changed
        /// or been replaced.
        /// </summary>
        public virtual void updateTableIfNeeded(com.renvonix.admin.UserContext userContext)
        {
            if (bomTable != null && (bomTable.anyConstituentsChanged() || bomTable.anyConstituentsUnreplaced()))
            {
                updateTable(userContext, true);
            }
        }

        /// <summary>
        /// A session without a workspace gets a new one first, as initializeBOMSessionForSource
        /// does; the table then reads the design at the given configuration.
        /// </summary>
        public virtual void loadBOMTableSession(com.renvonix.repository.RepositoryVersionReference designVersion, java.lang.Integer configurationID)
        {
            if (workspace == null)
            {
                initializeBOMTableWorkspaceForSession(newTemporaryVersion("BOM Table"));
                addEssentialColumns();
            }
            // Design version and configuration are set on the table before updateTable so the
            // update runs against them.
            bomTable.setDesignVersion(designVersion);
            bomTable.setConfigurationID(configurationID);
            updateTable(getUserContext(), true);
        }

        public override bool isDeletionValid(object deleteObject)
        {
            bool result = false;

            return result;
        }

        /// <summary>
        /// Builds a workspace on originalVersion, points the table at designVersion, appends the
        /// four essential columns and then refreshes from the design, in that order. The workspace
        /// comes first because bomTable is null until it is installed.
        /// </summary>
        public virtual void initializeBOMSessionForSource(com.renvonix.repository.RepositoryVersionReference originalVersion, com.renvonix.repository.RepositoryVersionReference designVersion, com.renvonix.utils.SerializedWorkspace localWorkspace)
        {
            com.renvonix.BOM.server.BOMTableSession thisSession = this;
            thisSession.initializeBOMTableWorkspaceForSession(originalVersion);
            bomTable.setDesignVersion(designVersion);
            thisSession.addEssentialColumns();
            updateTable(getUserContext(), true);
        }

        /// <summary>
        /// Same workspace and column setup as initializeBOMSessionForSource, but no design version
        /// is set and no update is run. The workspace's "name" property receives defaultName.
        /// </summary>
        public virtual void initializeEmptyBOMTable(string defaultName, com.renvonix.repository.RepositoryVersionReference version)
        {
            com.renvonix.BOM.server.BOMTableSession thisSession = this;
            thisSession.initializeBOMTableWorkspaceForSession(version);
            workspace.setProperty("name", defaultName);
            thisSession.addEssentialColumns();
        }

        public virtual void initializeImportedBOMTableWorkspace(com.renvonix.utils.Profile userProfile, com.renvonix.net.RemoteFile remoteFile, com.renvonix.engineering.ImportFileOperationOptions importFileOptions, com.renvonix.net.Out @out)
        {
        }

        /// <summary>
        /// Picks serialized workspace data from three sources in order: initializeWorkspace if set,
        /// then copyWorkspace, then data already recorded under "workspace" for this version, going
        /// to the repository only when nothing is recorded. The chosen data becomes a
        /// BOMTableWorkspace installed through setBOMTableWorkspace, and recorded "workspace" data
        /// is reset afterwards.
        /// </summary>
        public virtual void initializeRepositoryWorkspace(com.renvonix.repository.RepositoryVersionReference version)
        {
            try
            {
                if (initializeWorkspace != null)
                {
                    setBOMTableWorkspace(((com.renvonix.BOM.server.BOMTableWorkspace)(com.renvonix.engineering.server.SerializedWorkspaceFactory.getWorkspace(this, version, initializeWorkspace))));
                    this.recordData("workspace", version, initializeWorkspace);
                }
                else if (copyWorkspace != null)
                {
                    setBOMTableWorkspace(((com.renvonix.BOM.server.BOMTableWorkspace)(com.renvonix.engineering.server.SerializedWorkspaceFactory.getWorkspace(this, version, copyWorkspace))));
                    this.recordData("workspace", version, initializeWorkspace);
                }
                else
                {
                    // Looks for data recorded earlier under the "workspace" key for this exact
                    // version.
                    com.renvonix.utils.SerializedWorkspace serializedWorkspace = (com.renvonix.utils.SerializedWorkspace)(this.getRecordedData("workspace", version));

                    // A miss here is the only path that contacts the repository; the fetched copy
                    // is recorded under the version before it is used.
                    if (serializedWorkspace == null)
                    {
                        com.renvonix.repository.RepositoryIdentifier repositoryIdentifier = version.getRepositoryIdentifier();
                        // The repository user context comes from the session broker for this
                        // repository identifier, not from this session's own user context.
                        com.renvonix.admin.UserContext repositoryUserContext = this.getSessionBroker().getRepositoryUserContext(repositoryIdentifier);
                        com.renvonix.repository.IRepository repository = com.renvonix.repository.RepositoryProviderManager.getSingleton().getRepository(repositoryUserContext, repositoryIdentifier);
                        com.renvonix.utils.ISerializedWorkspace workspaceRemote = repository.getItemVersionWorkspace(repositoryUserContext, version, version.getVersionNumber(), false);

                        // The workspace is moved into this process with moveObjectLocal before
                        // being narrowed to the concrete SerializedWorkspace type that the cast
                        // needs.
                        com.renvonix.net.Orb.getSingleton().moveObjectLocal(workspaceRemote);
                        serializedWorkspace = ((com.renvonix.utils.SerializedWorkspace)(com.renvonix.net.Orb.getSingleton().narrow(workspaceRemote)));

                        this.recordData("workspace", version, serializedWorkspace);
                    }
                    setBOMTableWorkspace(((com.renvonix.BOM.server.BOMTableWorkspace)(com.renvonix.engineering.server.SerializedWorkspaceFactory.getWorkspace(this, version, serializedWorkspace))));
                }
                // Runs on every path that gets past installing the workspace, whichever source was
                // used.
                this.resetRecordedData("workspace");
            }
            catch (System.Exception exception)
            {
                // Exceptions anywhere above, including the casts, go to handleException, and the
                // method returns normally, possibly with no workspace installed.
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                handleException(throwable);
            }
        }

        public virtual com.renvonix.BOM.server.BOMTableWorkspace getWorkspaceLocal()
        {
            return workspace;
        }

        /// <summary>
        /// Forwards to the four-argument base method with false as the last argument.
        /// </summary>
        public virtual void implementRegisterNewVersionToBeLoaded(com.renvonix.repository.RepositoryVersionReference parentReference, com.renvonix.repository.RepositoryVersionReference oldReference, com.renvonix.repository.RepositoryVersionReference newReference)
        {
            base.implementRegisterNewVersionToBeLoaded(parentReference, oldReference, newReference, false);
        }

        /// <summary>
        /// Collects missing-configuration messages from the design session for the table's design
        /// version and returns them as Pairs with a null first element, headed by one localized
        /// title line ending in a colon when any exist. Two messages give three pairs, title first;
        /// no messages, or no design version, give an empty sequence.
        /// </summary>
        public virtual com.fenvovio.jgl.Sequence getAllMissingConfigsMessages()
        {
            com.fenvovio.jgl.Sequence messageArray = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.Sequence resultArray = new com.fenvovio.jgl.Array();
            com.renvonix.design.IDesignSession designSession = null;
            // Requires an owned table on the workspace; the design version itself may be null, in
            // which case no design session is looked up.
            com.renvonix.repository.RepositoryVersionReference version = getBOMTableWorkspace().getOwnedBOMTable().getDesignVersion();
            // The configuration id is taken from the owned table and passed to the design session
            // with a null second argument; a table without one (-1) passes null, the design's active configuration.
            int tableConfigurationID = getBOMTableWorkspace().getOwnedBOMTable().getConfigurationID();
            java.lang.Integer configurationID = (tableConfigurationID == -1) ? null : new java.lang.Integer(tableConfigurationID);

            if (version != null)
            {
                // The sub-session for the version is requested with true as given; a null result
                // skips the message query.
                designSession = (com.renvonix.design.IDesignSession)(this.getSubSessionForVersion(version, true));
            }
            if (designSession != null)
            {
                designSession.getConstituentsMissingConfigMessages(messageArray, null, configurationID);
            }
            if (messageArray.size() > 0)
            {
                resultArray.add(new com.fenvovio.jgl.Pair(null, new System.Text.StringBuilder().Append(com.renvonix.executive.locale.LString.getLocalizedString("DLG_MISSING_CONFIGS_MSG")).Append(":").ToString()));
            }
            com.fenvovio.jgl.ForwardIterator iterator = messageArray.start();
            while (iterator.hasMoreElements())
            {
                // Each element is cast to string, so the design session must fill messageArray
                // with strings only.
                string message = ((string)(iterator.get()));
                resultArray.add(new com.fenvovio.jgl.Pair(null, message));
                iterator.advance();
            }
            return resultArray;
        }

        /// <summary>
        /// Writes the properties straight to the workspace, which must be set, without recording a
        /// change item.
        /// </summary>
        public override void setWorkspaceProperties(com.renvonix.utils.Profile properties)
        {
            workspace.setProperties(properties);
        }

        /// <summary>
        /// Installs the workspace, gives the base session a new BOMTableObservationContext bound to
        /// this session, then takes the owned table. After this call getObservationContext and
        /// bomTable are usable by every editor.
        /// </summary>
        public virtual void setBOMTableWorkspace(com.renvonix.BOM.server.BOMTableWorkspace workspace)
        {
            this.workspace = workspace;
            this.initializeEngineeringSession(workspace, null, null, new BOMTableObservationContext(this));
            bomTable = workspace.getOwnedBOMLocal();
        }

        /// <summary>
        /// After the base handling, a design sub-session also causes all versions in the workspace
        /// to be updated. Every sub-session update ends with a modify note naming the sub-session
        /// rather than the table.
        /// </summary>
        public override void updateSubSession(com.renvonix.engineering.IEngineeringSession subSession, object argument)
        {
            base.updateSubSession(subSession, argument);
            if (subSession is com.renvonix.design.IDesignSession)
            {
                workspace.updateAllVersions();
            }
            getObservationContext().newModifyNote(subSession, null);
        }

        public override void updateCurrentInhabitants()
        {
        }

        public virtual void initializeRepositoryWorkspace(com.renvonix.repository.RepositoryVersionReference version, com.renvonix.utils.SerializedWorkspace workspace)
        {
            try
            {
                // Stored before delegating so the one-argument overload takes its first branch;
                // the field keeps this value afterwards.
                initializeWorkspace = workspace;
                this.initializeRepositoryWorkspace(version);
            }
            catch (System.Exception exception)
            {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                handleException(throwable);
            }
        }

        /// <summary>
        /// Appends four columns straight on the table, bypassing change items, so no undo is
        /// recorded for them: two of width LEADER_LENGTH (15.0), then one of 25.0 and one of 50.0,
        /// each with a null display name. The property keys are looked up in a new BOMProperties.
        /// </summary>
        private void addEssentialColumns()
        {
            com.renvonix.BOM.BOMProperties properties = new com.renvonix.BOM.BOMProperties();
            bomTable.appendColumn(properties.getProperty("ID_E6E51E08_2427_446C_968B_26372EA765C4"), null, LEADER_LENGTH);
            bomTable.appendColumn(properties.getProperty("number"), null, LEADER_LENGTH);
            bomTable.appendColumn(properties.getProperty("ID_42B49253_FE2F_49a1_A5AF_7B2706A78B6A"), null, 25.0d);
            bomTable.appendColumn(properties.getProperty("name"), null, 50.0d);
        }

        /// <summary>
        /// Only posts a modify note carrying the transaction; the table itself is not touched here.
        /// </summary>
        public override void updateParameterChanges(com.renvonix.parametrics.server.ParameterTransaction transaction)
        {
            getObservationContext().newModifyNote(transaction, null);
        }

        /// <summary>
        /// Shared by HideColumnsChange on apply and UnhideColumnsChange on unapply. The loop
        /// advances with nextElement until atEnd, casts each element to BOMColumnHeader, and one
        /// modify note follows the whole batch, posted even for an empty sequence.
        /// </summary>
        private void implementHideColumns(com.fenvovio.jgl.Sequence columnHeaders)
        {
            com.fenvovio.jgl.ForwardIterator iterator = columnHeaders.start();
            while (!iterator.atEnd())
            {
                com.renvonix.BOM.server.BOMTable.BOMColumnHeader header = (com.renvonix.BOM.server.BOMTable.BOMColumnHeader)(iterator.nextElement());
                bomTable.hideColumn(header);
            }
            getObservationContext().newModifyNote(null, bomTable);
        }

        /// <summary>
        /// Shared by HideRecordsChange on apply and UnhideRecordsChange on unapply; each element
        /// must be a BOMRecord, and one modify note covers the whole batch.
        /// </summary>
        private void implementHideRecords(com.fenvovio.jgl.Sequence bomRecords)
        {
            com.fenvovio.jgl.ForwardIterator iterator = bomRecords.start();
            while (!iterator.atEnd())
            {
                com.renvonix.BOM.server.BOMTable.BOMRecord record = (com.renvonix.BOM.server.BOMTable.BOMRecord)(iterator.nextElement());
                bomTable.hideRecord(record);
            }
            getObservationContext().newModifyNote(null, bomTable);
        }

        /// <summary>
        /// Counterpart of implementHideColumns, used by UnhideColumnsChange on apply and
        /// HideColumnsChange on unapply, with one note after the loop.
        /// </summary>
        private void implementUnhideColumns(com.fenvovio.jgl.Sequence columnHeaders)
        {
            com.fenvovio.jgl.ForwardIterator iterator = columnHeaders.start();
            while (!iterator.atEnd())
            {
                com.renvonix.BOM.server.BOMTable.BOMColumnHeader header = (com.renvonix.BOM.server.BOMTable.BOMColumnHeader)(iterator.nextElement());
                bomTable.unHideColumn(header);
            }
            getObservationContext().newModifyNote(null, bomTable);
        }

        /// <summary>
        /// Counterpart of implementHideRecords, used by UnhideRecordsChange on apply and
        /// HideRecordsChange on unapply.
        /// </summary>
        private void implementUnhideRecords(com.fenvovio.jgl.Sequence bomRecords)
        {
            com.fenvovio.jgl.ForwardIterator iterator = bomRecords.start();
            while (!iterator.atEnd())
            {
                com.renvonix.BOM.server.BOMTable.BOMRecord record = (com.renvonix.BOM.server.BOMTable.BOMRecord)(iterator.nextElement());
                bomTable.unHideRecord(record);
            }
            getObservationContext().newModifyNote(null, bomTable);
        }

        /// <summary>
        /// Creates a new workspace for the version and marks that version current before installing
        /// it. The three initializers call this first because everything else they do dereferences
        /// bomTable.
        /// </summary>
        private void initializeBOMTableWorkspaceForSession(com.renvonix.repository.RepositoryVersionReference originalVersion)
        {
            workspace = com.renvonix.BOM.server.BOMTableWorkspace.newBOMWorkspace(originalVersion);
            workspace.setCurrentVersion(originalVersion);
            bomTable = workspace.getOwnedBOMLocal();
            setBOMTableWorkspace(workspace);
        }

        /// <summary>
        /// Ties observation to the root session's model-update lock and forwards each summary to
        /// the session's noteChanges. Locking happens only when depth is 0 before entering, and
        /// unlocking only when depth is back to 0 after leaving, so nested start/stop pairs share
        /// one lock.
        /// </summary>
        public class BOMTableObservationContext : com.renvonix.utils.ObservationContext
        {
            /// <summary>
            /// Holds Win32 thread ids registered between beginIntermediateUpdate and
            /// endIntermediateUpdate; startObserving skips the model lock for a thread found here.
            /// </summary>
            private readonly com.fenvovio.jgl.HashSet unblockedThreadSet;
            /// <summary>
            /// True only between the outermost startObserving that took the lock and the matching
            /// stopObserving, so this context unlocks only a lock it took.
            /// </summary>
            private bool lockedModel;

            private BOMTableSession session;

            /// <summary>
            /// Must be paired with endIntermediateUpdate on the same thread, since both key the set
            /// by the calling thread's id.
            /// </summary>
            public virtual void beginIntermediateUpdate()
            {
                unblockedThreadSet.put(new java.lang.Integer(com.ms.win32.Kernel32.GetCurrentThreadId()));
            }

            public virtual void endIntermediateUpdate()
            {
                unblockedThreadSet.remove(new java.lang.Integer(com.ms.win32.Kernel32.GetCurrentThreadId()));
            }

            /// <summary>
            /// The lock is taken before the base call raises the depth, so it covers the whole
            /// outermost observation. For start, start, stop, stop, the lock is taken at the first
            /// start and released at the last stop.
            /// </summary>
            public override void startObserving()
            {
                bool blocked = unblockedThreadSet.get(new java.lang.Integer(com.ms.win32.Kernel32.GetCurrentThreadId())) == null ? false : true;

                if (!blocked && getDepth() == 0)
                {
                    session.getRootSession().lockModelUpdate();
                    lockedModel = true;
                }
                base.startObserving();
            }

            /// <summary>
            /// The base call runs first so the depth check sees the level after leaving. The root
            /// session is fetched in every case, but unlocking happens only when this context holds
            /// the lock and the depth is 0.
            /// </summary>
            public override void stopObserving()
            {
                base.stopObserving();
                com.renvonix.engineering.IEngineeringSession rootSession = session.getRootSession();

                if (lockedModel && getDepth() == 0)
                {
                    rootSession.unlockModelUpdate();
                    lockedModel = false;
                }
            }

            /// <summary>
            /// Summaries are BOMTableObservationSummary, which also implements IBOMTableEvent, so
            /// what noteSummary hands to noteChanges is also an IBOMTableEvent.
            /// </summary>
            public override com.renvonix.utils.ObservationSummary newSummary()
            {
                return new com.renvonix.BOM.server.BOMTableSession.BOMTableObservationSummary();
            }

            /// <summary>
            /// Each finished summary goes to the owning session's noteChanges.
            /// </summary>
            public override void noteSummary(com.renvonix.utils.ObservationSummary summary)
            {
                session.noteChanges(summary);
            }

            public BOMTableObservationContext(BOMTableSession session)
            {
                this.session = session;
                unblockedThreadSet = new com.fenvovio.jgl.HashSet();
                lockedModel = false;
            }
        }

        /// <summary>
        /// getObservations returns the summary itself rather than a separate collection.
        /// </summary>
        private class BOMTableObservationSummary : com.renvonix.utils.ObservationSummary, com.renvonix.BOM.IBOMTableEvent
        {
            public virtual com.renvonix.utils.ObservationSummary getObservations()
            {
                return this;
            }

            public BOMTableObservationSummary()
            {
            }
        }

        /// <summary>
        /// Undo deletes the column at the index recorded when the change was built and keeps the
        /// table's restorers; redo replays them instead of appending again, then notes the header
        /// from the first apply.
        /// </summary>
        public class AppendColumnChange : com.renvonix.utils.StandardNewItem
        {
            /// <summary>
            /// Header returned by the first implementNew; implementRestore reuses it in its modify
            /// note.
            /// </summary>
            private com.renvonix.BOM.IBOMColumnHeader result;

            private BOMTableSession session;

            public readonly string displayName;

            public readonly int columnIndex;

            public readonly com.renvonix.engineering.EngineeringProperty property;

            public readonly com.renvonix.engineering.IEngineeringSession engineeringSession;

            public readonly double width;

            public override void implementNew()
            {
                result = session.bomTable.appendColumn(property, displayName, width);
                session.getObservationContext().newModifyNote(result, session.bomTable);
            }

            public override com.renvonix.utils.Restorer implementRemove()
            {
                int[] indices = new int[1];
                indices[0] = columnIndex;
                // Deletion passes a null user context, unlike DeleteColumnsChange, which passes
                // the caller's.
                com.fenvovio.jgl.Sequence restorers = session.bomTable.deleteColumns(null, indices, engineeringSession);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                com.renvonix.utils.Restorer restorer = new BOMTableSession.AppendColumnChange.AppendColumnRestorer(this, restorers);

                return restorer;
            }

            public override void implementRestore(com.renvonix.utils.Restorer restorer)
            {
                restorer.restore();
                session.getObservationContext().newModifyNote(result, session.bomTable);
            }

            public AppendColumnChange(BOMTableSession session, com.renvonix.engineering.EngineeringProperty property, string displayName, double width, int columnIndex, com.renvonix.engineering.IEngineeringSession engineeringSession)
            {
                this.session = session;
                this.property = property;
                this.displayName = displayName;
                this.width = width;
                this.columnIndex = columnIndex;
                this.engineeringSession = engineeringSession;
            }

            /// <summary>
            /// Holds the restorers returned by the table's deleteColumns so implementRestore can
            /// bring the appended column back.
            /// </summary>
            public class AppendColumnRestorer : com.renvonix.utils.Restorer
            {
                private BOMTableSession.AppendColumnChange change;

                public readonly com.fenvovio.jgl.Sequence restorers;

                public override void restore()
                {
                    java.util.Enumeration enumeration = restorers.elements();
                    if (enumeration.hasMoreElements())
                    {
                        ((com.renvonix.utils.Restorer)(enumeration.nextElement())).restore();
                    }
                }

                public AppendColumnRestorer(BOMTableSession.AppendColumnChange change, com.fenvovio.jgl.Sequence restorers)
                {
                    this.change = change;
                    this.restorers = restorers;
                }
            }
        }

        /// <summary>
        /// Same scheme as AppendColumnChange for records: undo deletes at the recorded index and
        /// redo replays the table's restorers, noting the record from the first apply.
        /// </summary>
        public class AppendRecordChange : com.renvonix.utils.StandardNewItem
        {
            private com.renvonix.BOM.IBOMRecord result;

            private BOMTableSession session;

            public readonly int recordIndex;

            public override void implementNew()
            {
                result = session.bomTable.appendNewUserRecord();
                session.getObservationContext().newModifyNote(result, session.bomTable);
            }

            public override com.renvonix.utils.Restorer implementRemove()
            {
                int[] indices = new int[1];
                indices[0] = recordIndex;
                // Deleting by the index recorded at creation, one entry wide, so the removed
                // record is whichever sits at that position.
                com.fenvovio.jgl.Sequence restorers = session.bomTable.deleteRecords(indices);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                com.renvonix.utils.Restorer restorer = new BOMTableSession.AppendRecordChange.AppendRecordRestorer(this, restorers);

                return restorer;
            }

            public override void implementRestore(com.renvonix.utils.Restorer restorer)
            {
                restorer.restore();
                session.getObservationContext().newModifyNote(result, session.bomTable);
            }

            public AppendRecordChange(BOMTableSession session, int recordIndex)
            {
                this.session = session;
                this.recordIndex = recordIndex;
            }

            /// <summary>
            /// Holds the restorers returned by the table's deleteRecords so a redo can bring the
            /// record back.
            /// </summary>
            public class AppendRecordRestorer : com.renvonix.utils.Restorer
            {
                private BOMTableSession.AppendRecordChange change;

                public readonly com.fenvovio.jgl.Sequence restorers;

                public override void restore()
                {
                    java.util.Enumeration enumeration = restorers.elements();
                    if (enumeration.hasMoreElements())
                    {
                        ((com.renvonix.utils.Restorer)(enumeration.nextElement())).restore();
                    }
                }

                public AppendRecordRestorer(BOMTableSession.AppendRecordChange change, com.fenvovio.jgl.Sequence restorers)
                {
                    this.change = change;
                    this.restorers = restorers;
                }
            }
        }

        /// <summary>
        /// Removal is the main action here: implementRemove deletes the columns and wraps every
        /// restorer the table gave back, and implementRestore replays them to undo the deletion.
        /// </summary>
        public class DeleteColumnsChange : com.renvonix.utils.StandardRemoveItem
        {
            private BOMTableSession session;

            public readonly int[] columnIndices;

            public readonly com.renvonix.engineering.IEngineeringSession engineeringSession;

            public readonly com.renvonix.admin.UserContext userContext;

            /// <summary>
            /// The caller's user context and the session captured at creation are passed through to
            /// the table's deleteColumns.
            /// </summary>
            public override com.renvonix.utils.Restorer implementRemove()
            {
                com.fenvovio.jgl.Sequence restorers = session.bomTable.deleteColumns(userContext, columnIndices, engineeringSession);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                com.renvonix.utils.Restorer restorer = new BOMTableSession.DeleteColumnsChange.DeleteColumnsRestorer(this, restorers);

                return restorer;
            }

            public override void implementRestore(com.renvonix.utils.Restorer restorer)
            {
                restorer.restore();
                session.getObservationContext().newModifyNote(null, session.bomTable);
            }

            public DeleteColumnsChange(BOMTableSession session, com.renvonix.admin.UserContext userContext, int[] columnIndices, com.renvonix.engineering.IEngineeringSession engineeringSession)
            {
                this.session = session;
                this.userContext = userContext;
                this.columnIndices = columnIndices;
                this.engineeringSession = engineeringSession;
            }

            public class DeleteColumnsRestorer : com.renvonix.utils.Restorer
            {
                private BOMTableSession.DeleteColumnsChange change;

                public readonly com.fenvovio.jgl.Sequence restorers;

                public override void restore()
                {
                    java.util.Enumeration enumeration = restorers.elements();

                    // Every restorer is replayed, in the order deleteColumns returned them.
                    while (enumeration.hasMoreElements())
                    {
                        ((com.renvonix.utils.Restorer)(enumeration.nextElement())).restore();
                    }
                }

                public DeleteColumnsRestorer(BOMTableSession.DeleteColumnsChange change, com.fenvovio.jgl.Sequence restorers)
                {
                    this.change = change;
                    this.restorers = restorers;
                }
            }
        }

        /// <summary>
        /// Record counterpart of DeleteColumnsChange: removal deletes the given rows and keeps the
        /// table's restorers, and restoring replays all of them.
        /// </summary>
        public class DeleteRecordsChange : com.renvonix.utils.StandardRemoveItem
        {
            private BOMTableSession session;

            public readonly int[] rowIndices;

            public override com.renvonix.utils.Restorer implementRemove()
            {
                com.fenvovio.jgl.Sequence restorers = session.bomTable.deleteRecords(rowIndices);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                com.renvonix.utils.Restorer restorer = new BOMTableSession.DeleteRecordsChange.DeleteRecordsRestorer(this, restorers);

                return restorer;
            }

            public override void implementRestore(com.renvonix.utils.Restorer restorer)
            {
                restorer.restore();
                session.getObservationContext().newModifyNote(null, session.bomTable);
            }

            public DeleteRecordsChange(BOMTableSession session, int[] rowIndices)
            {
                this.session = session;
                this.rowIndices = rowIndices;
            }

            public class DeleteRecordsRestorer : com.renvonix.utils.Restorer
            {
                private BOMTableSession.DeleteRecordsChange change;

                public readonly com.fenvovio.jgl.Sequence restorers;

                public override void restore()
                {
                    java.util.Enumeration enumeration = restorers.elements();
                    // Every restorer is replayed, in the order deleteRecords returned them.
                    while (enumeration.hasMoreElements())
                    {
                        ((com.renvonix.utils.Restorer)(enumeration.nextElement())).restore();
                    }
                }

                public DeleteRecordsRestorer(BOMTableSession.DeleteRecordsChange change, com.fenvovio.jgl.Sequence restorers)
                {
                    this.change = change;
                    this.restorers = restorers;
                }
            }
        }

        /// <summary>
        /// Apply hides and unapply unhides the same header objects, the mirror of
        /// UnhideColumnsChange; both return null.
        /// </summary>
        public class HideColumnsChange : com.renvonix.utils.ChangeItem
        {
            private BOMTableSession session;

            public readonly com.fenvovio.jgl.Sequence columnHeaders;

            public override object implementApply()
            {
                session.implementHideColumns(columnHeaders);
                object result = null;

                return result;
            }

            public override object implementUnapply()
            {
                session.implementUnhideColumns(columnHeaders);
                object result = null;

                return result;
            }

            public HideColumnsChange(BOMTableSession session, com.fenvovio.jgl.Sequence columnHeaders)
            {
                this.session = session;
                this.columnHeaders = columnHeaders;
            }
        }

        /// <summary>
        /// Apply hides and unapply unhides the same record objects, the mirror of
        /// UnhideRecordsChange.
        /// </summary>
        public class HideRecordsChange : com.renvonix.utils.ChangeItem
        {
            private BOMTableSession session;

            public readonly com.fenvovio.jgl.Sequence bomRecords;

            public override object implementApply()
            {
                session.implementHideRecords(bomRecords);
                object result = null;

                return result;
            }

            public override object implementUnapply()
            {
                session.implementUnhideRecords(bomRecords);
                object result = null;

                return result;
            }

            public HideRecordsChange(BOMTableSession session, com.fenvovio.jgl.Sequence bomRecords)
            {
                this.session = session;
                this.bomRecords = bomRecords;
            }
        }

        /// <summary>
        /// Same shape as AppendColumnChange but inserts at the given index; removal deletes at that
        /// same index with a null user context, and redo replays the table's restorers.
        /// </summary>
        public class InsertColumnChange : com.renvonix.utils.StandardNewItem
        {
            private com.renvonix.BOM.IBOMColumnHeader result;

            private BOMTableSession session;

            public readonly int columnIndex;

            public readonly string displayName;

            public readonly com.renvonix.engineering.EngineeringProperty property;

            public readonly com.renvonix.engineering.IEngineeringSession engineeringSession;

            public readonly double width;

            public override void implementNew()
            {
                result = session.bomTable.insertColumn(columnIndex, property, displayName, width);
                session.getObservationContext().newModifyNote(result, session.bomTable);
            }

            public override com.renvonix.utils.Restorer implementRemove()
            {
                int[] indices = new int[1];
                indices[0] = columnIndex;
                com.fenvovio.jgl.Sequence restorers = session.bomTable.deleteColumns(null, indices, engineeringSession);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                com.renvonix.utils.Restorer restorer = new BOMTableSession.InsertColumnChange.InsertColumnRestorer(this, restorers);

                return restorer;
            }

            public override void implementRestore(com.renvonix.utils.Restorer restorer)
            {
                restorer.restore();
                session.getObservationContext().newModifyNote(result, session.bomTable);
            }

            public InsertColumnChange(BOMTableSession session, int columnIndex, com.renvonix.engineering.EngineeringProperty property, string displayName, double width, com.renvonix.engineering.IEngineeringSession engineeringSession)
            {
                this.session = session;
                this.columnIndex = columnIndex;
                this.property = property;
                this.displayName = displayName;
                this.width = width;
                this.engineeringSession = engineeringSession;
            }

            /// <summary>
            /// Holds the restorers returned by deleting the inserted column so implementRestore can
            /// put it back.
            /// </summary>
            public class InsertColumnRestorer : com.renvonix.utils.Restorer
            {
                private BOMTableSession.InsertColumnChange change;

                public readonly com.fenvovio.jgl.Sequence restorers;

                public override void restore()
                {
                    java.util.Enumeration enumeration = restorers.elements();
                    if (enumeration.hasMoreElements())
                    {
                        ((com.renvonix.utils.Restorer)(enumeration.nextElement())).restore();
                    }
                }

                public InsertColumnRestorer(BOMTableSession.InsertColumnChange change, com.fenvovio.jgl.Sequence restorers)
                {
                    this.change = change;
                    this.restorers = restorers;
                }
            }
        }

        /// <summary>
        /// Apply and unapply both call invert, so undo relies on a second inversion restoring the
        /// layout the first one changed.
        /// </summary>
        public class InvertTableChange : com.renvonix.utils.ChangeItem
        {
            private BOMTableSession session;

            public override object implementApply()
            {
                session.bomTable.invert();
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public override object implementUnapply()
            {
                session.bomTable.invert();
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public InvertTableChange(BOMTableSession session)
            {
                this.session = session;
            }
        }

        /// <summary>
        /// Unapply swaps the arguments: apply moves 0 to 2, and unapply moves 2 back to 0. No
        /// restorer is kept, so the reverse move is what returns the column to oldPosition.
        /// </summary>
        public class MoveColumnChange : com.renvonix.utils.ChangeItem
        {
            private BOMTableSession session;

            public readonly int newPosition;

            public readonly int oldPosition;

            public override object implementApply()
            {
                session.bomTable.moveColumn(oldPosition, newPosition);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public override object implementUnapply()
            {
                session.bomTable.moveColumn(newPosition, oldPosition);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public MoveColumnChange(BOMTableSession session, int oldPosition, int newPosition)
            {
                this.session = session;
                this.oldPosition = oldPosition;
                this.newPosition = newPosition;
            }
        }

        /// <summary>
        /// Same swap as MoveColumnChange for records: apply moves oldPosition to newPosition, and
        /// unapply moves newPosition back to oldPosition.
        /// </summary>
        public class MoveRecordChange : com.renvonix.utils.ChangeItem
        {
            private BOMTableSession session;

            public readonly int newPosition;

            public readonly int oldPosition;

            public override object implementApply()
            {
                session.bomTable.moveRecord(oldPosition, newPosition);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public override object implementUnapply()
            {
                session.bomTable.moveRecord(newPosition, oldPosition);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public MoveRecordChange(BOMTableSession session, int oldPosition, int newPosition)
            {
                this.session = session;
                this.oldPosition = oldPosition;
                this.newPosition = newPosition;
            }
        }

        /// <summary>
        /// The first apply resequences and keeps the table's restorer; every later apply and every
        /// unapply only calls that restorer, so it must switch between the resequenced and the
        /// prior numbering on each call.
        /// </summary>
        public class ResequenceItemsChange : com.renvonix.utils.ChangeItem
        {
            private com.renvonix.utils.Restorer togglingRestorer;

            private BOMTableSession session;

            public override object implementApply()
            {
                if (togglingRestorer == null)
                {
                    togglingRestorer = session.bomTable.resequenceItems();
                }
                else
                {
                    togglingRestorer.restore();
                }
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public override object implementUnapply()
            {
                // Requires an earlier apply, since togglingRestorer is null until the first
                // implementApply.
                togglingRestorer.restore();
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public ResequenceItemsChange(BOMTableSession session)
            {
                this.session = session;
                togglingRestorer = null;
            }
        }

        /// <summary>
        /// Holds both the new and the prior text, so apply and unapply are plain writes and can
        /// repeat in any order.
        /// </summary>
        public class CellValueChange : com.renvonix.utils.ChangeItem
        {
            private BOMTableSession session;

            public readonly int columnIndex;

            public readonly string currentValue;

            public readonly int rowIndex;

            public readonly string value;

            public override object implementApply()
            {
                session.bomTable.setCellValue(rowIndex, columnIndex, value);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public override object implementUnapply()
            {
                session.bomTable.setCellValue(rowIndex, columnIndex, currentValue);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public CellValueChange(BOMTableSession session, int rowIndex, int columnIndex, string value, string currentValue)
            {
                this.session = session;
                this.rowIndex = rowIndex;
                this.columnIndex = columnIndex;
                this.value = value;
                this.currentValue = currentValue;
            }
        }

        /// <summary>
        /// Writes the header object directly instead of looking a column up by index, so it keeps
        /// acting on the same header.
        /// </summary>
        public class ColumnDisplayNameChange : com.renvonix.utils.ChangeItem
        {
            private BOMTableSession session;

            public readonly com.renvonix.BOM.server.BOMTable.BOMColumnHeader header;

            public readonly string name;

            public readonly string currentName;

            public override object implementApply()
            {
                header.setDisplayName(name);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public override object implementUnapply()
            {
                header.setDisplayName(currentName);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public ColumnDisplayNameChange(BOMTableSession session, com.renvonix.BOM.server.BOMTable.BOMColumnHeader header, string name, string currentName)
            {
                this.session = session;
                this.header = header;
                this.name = name;
                this.currentName = currentName;
            }
        }

        /// <summary>
        /// The first apply replaces the columns and keeps the table's restorer; later applies and
        /// every unapply only call that restorer, so it must switch between the new and the
        /// previous column set on each call.
        /// </summary>
        public class SetColumnsChange : com.renvonix.utils.ChangeItem
        {
            private com.renvonix.utils.Restorer togglingRestorer;

            private BOMTableSession session;

            public readonly com.fenvovio.jgl.Sequence columnDataList;

            public readonly com.renvonix.engineering.IEngineeringSession engineeringSession;

            public readonly com.renvonix.admin.UserContext userContext;

            public override object implementApply()
            {
                if (togglingRestorer == null)
                {
                    togglingRestorer = session.bomTable.setColumns(userContext, columnDataList, engineeringSession);
                }
                else
                {
                    togglingRestorer.restore();
                }
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public override object implementUnapply()
            {
                // Requires an earlier apply, since togglingRestorer is null until then.
                togglingRestorer.restore();
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public SetColumnsChange(BOMTableSession session, com.renvonix.admin.UserContext userContext, com.fenvovio.jgl.Sequence columnDataList, com.renvonix.engineering.IEngineeringSession engineeringSession)
            {
                this.session = session;
                this.userContext = userContext;
                this.columnDataList = columnDataList;
                this.engineeringSession = engineeringSession;
                togglingRestorer = null;
            }
        }

        /// <summary>
        /// Apply writes the new width and unapply the prior one at the stored index; from 20.0 to
        /// 30.0, undo writes 20.0 back to that column position.
        /// </summary>
        public class ColumnWidthChange : com.renvonix.utils.ChangeItem
        {
            private BOMTableSession session;

            public readonly int columnIndex;

            public readonly double currentWidth;

            public readonly double width;

            public override object implementApply()
            {
                session.bomTable.setColumnWidth(columnIndex, width);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public override object implementUnapply()
            {
                session.bomTable.setColumnWidth(columnIndex, currentWidth);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public ColumnWidthChange(BOMTableSession session, int columnIndex, double width, double currentWidth)
            {
                this.session = session;
                this.columnIndex = columnIndex;
                this.width = width;
                this.currentWidth = currentWidth;
            }
        }

        /// <summary>
        /// Stores the new and prior header row heights; apply writes one and unapply the other.
        /// </summary>
        public class HeaderRowHeightChange : com.renvonix.utils.ChangeItem
        {
            private BOMTableSession session;

            public readonly double height;

            public readonly double currentHeight;

            public override object implementApply()
            {
                session.bomTable.setHeaderRowHeight(height);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public override object implementUnapply()
            {
                session.bomTable.setHeaderRowHeight(currentHeight);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public HeaderRowHeightChange(BOMTableSession session, double height, double currentHeight)
            {
                this.session = session;
                this.height = height;
                this.currentHeight = currentHeight;
            }
        }

        /// <summary>
        /// Stores the new and prior heights for the row at rowIndex; apply and unapply each write
        /// one of them by index.
        /// </summary>
        public class RowHeightChange : com.renvonix.utils.ChangeItem
        {
            private BOMTableSession session;

            public readonly double height;

            public readonly double currentHeight;

            public readonly int rowIndex;

            public override object implementApply()
            {
                session.bomTable.setRowHeight(rowIndex, height);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public override object implementUnapply()
            {
                session.bomTable.setRowHeight(rowIndex, currentHeight);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public RowHeightChange(BOMTableSession session, int rowIndex, double height, double currentHeight)
            {
                this.session = session;
                this.rowIndex = rowIndex;
                this.height = height;
                this.currentHeight = currentHeight;
            }
        }

        /// <summary>
        /// Stores the new and prior header alignment for one column index; apply writes the first
        /// and unapply the second.
        /// </summary>
        public class HeaderAlignmentChange : com.renvonix.utils.ChangeItem
        {
            private BOMTableSession session;

            public readonly int alignment;

            public readonly int columnIndex;

            public readonly int currentAlignment;

            public override object implementApply()
            {
                session.bomTable.setHeaderAlignment(columnIndex, alignment);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public override object implementUnapply()
            {
                session.bomTable.setHeaderAlignment(columnIndex, currentAlignment);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public HeaderAlignmentChange(BOMTableSession session, int columnIndex, int alignment, int currentAlignment)
            {
                this.session = session;
                this.columnIndex = columnIndex;
                this.alignment = alignment;
                this.currentAlignment = currentAlignment;
            }
        }

        /// <summary>
        /// Stores the new and prior header fonts; apply sets the first and unapply the second.
        /// </summary>
        public class HeaderFontChange : com.renvonix.utils.ChangeItem
        {
            private BOMTableSession session;

            public readonly com.renvonix.utils.FontDescription headerFont;

            public readonly com.renvonix.utils.FontDescription currentHeaderFont;

            public override object implementApply()
            {
                session.bomTable.setHeaderFont(headerFont);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public override object implementUnapply()
            {
                session.bomTable.setHeaderFont(currentHeaderFont);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public HeaderFontChange(BOMTableSession session, com.renvonix.utils.FontDescription headerFont, com.renvonix.utils.FontDescription currentHeaderFont)
            {
                this.session = session;
                this.headerFont = headerFont;
                this.currentHeaderFont = currentHeaderFont;
            }
        }

        /// <summary>
        /// Stores the new and prior header font colors; apply writes one and unapply the other.
        /// </summary>
        public class HeaderFontColorChange : com.renvonix.utils.ChangeItem
        {
            private BOMTableSession session;

            public readonly int color;

            public readonly int currentColor;

            public override object implementApply()
            {
                session.bomTable.setHeaderFontColor(color);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public override object implementUnapply()
            {
                session.bomTable.setHeaderFontColor(currentColor);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public HeaderFontColorChange(BOMTableSession session, int color, int currentColor)
            {
                this.session = session;
                this.color = color;
                this.currentColor = currentColor;
            }
        }

        /// <summary>
        /// Stores the new and prior data alignment for one column index; apply and unapply each
        /// write one of them.
        /// </summary>
        public class DataAlignmentChange : com.renvonix.utils.ChangeItem
        {
            private BOMTableSession session;

            public readonly int alignment;

            public readonly int columnIndex;

            public readonly int currentAlignment;

            public override object implementApply()
            {
                session.bomTable.setDataAlignment(columnIndex, alignment);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public override object implementUnapply()
            {
                session.bomTable.setDataAlignment(columnIndex, currentAlignment);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public DataAlignmentChange(BOMTableSession session, int columnIndex, int alignment, int currentAlignment)
            {
                this.session = session;
                this.columnIndex = columnIndex;
                this.alignment = alignment;
                this.currentAlignment = currentAlignment;
            }
        }

        /// <summary>
        /// Stores the new and prior data fonts; apply sets the first and unapply the second.
        /// </summary>
        public class DataFontChange : com.renvonix.utils.ChangeItem
        {
            private BOMTableSession session;

            public readonly com.renvonix.utils.FontDescription dataFont;

            public readonly com.renvonix.utils.FontDescription currentDataFont;

            public override object implementApply()
            {
                session.bomTable.setDataFont(dataFont);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public override object implementUnapply()
            {
                session.bomTable.setDataFont(currentDataFont);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public DataFontChange(BOMTableSession session, com.renvonix.utils.FontDescription dataFont, com.renvonix.utils.FontDescription currentDataFont)
            {
                this.session = session;
                this.dataFont = dataFont;
                this.currentDataFont = currentDataFont;
            }
        }

        /// <summary>
        /// Stores the new and prior data font colors; apply writes one and unapply the other.
        /// </summary>
        public class DataFontColorChange : com.renvonix.utils.ChangeItem
        {
            private BOMTableSession session;

            public readonly int color;

            public readonly int currentColor;

            public override object implementApply()
            {
                session.bomTable.setDataFontColor(color);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public override object implementUnapply()
            {
                session.bomTable.setDataFontColor(currentColor);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public DataFontColorChange(BOMTableSession session, int color, int currentColor)
            {
                this.session = session;
                this.color = color;
                this.currentColor = currentColor;
            }
        }

        /// <summary>
        /// Stores the new and prior table styles; apply writes the first and unapply the second.
        /// </summary>
        public class TableStyleChange : com.renvonix.utils.ChangeItem
        {
            private BOMTableSession session;

            public readonly int currentStyle;

            public readonly int tableStyle;

            public override object implementApply()
            {
                session.bomTable.setTableStyle(tableStyle);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public override object implementUnapply()
            {
                session.bomTable.setTableStyle(currentStyle);
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public TableStyleChange(BOMTableSession session, int tableStyle, int currentStyle)
            {
                this.session = session;
                this.tableStyle = tableStyle;
                this.currentStyle = currentStyle;
            }
        }

        /// <summary>
        /// sort(2, true) first sorts by column 2 ascending and keeps the restorer; undo calls it to
        /// go back, and redo calls it again rather than sorting a second time. Unapply needs an
        /// earlier apply, since the restorer starts null.
        /// </summary>
        public class SortChange : com.renvonix.utils.ChangeItem
        {
            private com.renvonix.utils.Restorer togglingRestorer;

            private BOMTableSession session;

            public readonly int columnIndex;

            public readonly bool sortAscending;

            public override object implementApply()
            {
                if (togglingRestorer == null)
                {
                    togglingRestorer = session.bomTable.sort(columnIndex, sortAscending);
                }
                else
                {
                    togglingRestorer.restore();
                }
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public override object implementUnapply()
            {
                togglingRestorer.restore();
                session.getObservationContext().newModifyNote(null, session.bomTable);
                object result = null;

                return result;
            }

            public SortChange(BOMTableSession session, int columnIndex, bool sortAscending)
            {
                this.session = session;
                this.columnIndex = columnIndex;
                this.sortAscending = sortAscending;
                togglingRestorer = null;
            }
        }

        /// <summary>
        /// Mirror of HideColumnsChange: apply unhides and unapply hides the same header objects.
        /// </summary>
        public class UnhideColumnsChange : com.renvonix.utils.ChangeItem
        {
            private BOMTableSession session;

            public readonly com.fenvovio.jgl.Sequence columnHeaders;

            public override object implementApply()
            {
                session.implementUnhideColumns(columnHeaders);
                object result = null;

                return result;
            }

            public override object implementUnapply()
            {
                session.implementHideColumns(columnHeaders);
                object result = null;

                return result;
            }

            public UnhideColumnsChange(BOMTableSession session, com.fenvovio.jgl.Sequence columnHeaders)
            {
                this.session = session;
                this.columnHeaders = columnHeaders;
            }
        }

        /// <summary>
        /// Mirror of HideRecordsChange: apply unhides and unapply hides the same record objects.
        /// </summary>
        public class UnhideRecordsChange : com.renvonix.utils.ChangeItem
        {
            private BOMTableSession session;

            public readonly com.fenvovio.jgl.Sequence bomRecords;

            public override object implementApply()
            {
                session.implementUnhideRecords(bomRecords);
                object result = null;

                return result;
            }

            public override object implementUnapply()
            {
                session.implementHideRecords(bomRecords);
                object result = null;

                return result;
            }

            public UnhideRecordsChange(BOMTableSession session, com.fenvovio.jgl.Sequence bomRecords)
            {
                this.session = session;
                this.bomRecords = bomRecords;
            }
        }
    }
}
