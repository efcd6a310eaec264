/*
 * Answers queries about a drawing's views, BOM table and drafting sessions, and records drawing
 * edits as session changes. Missing-configuration reporting walks every view on every sheet,
 * resolves its design version to the latest version and that version's design sub-session, and
 * collects localized message blocks. The BOM methods resolve the BOM table sub-session on first
 * use and keep it in bomSession, and they split BOM records into row ranges that fit a maximum
 * view height. Most edit methods narrow remote references to local objects and hand a change
 * object to recordSessionChange, some of them inside start/stopRecordingAndObserving or a change
 * transaction. Selecting the active sheet stores it, saves its index as a workspace property and
 * posts a select observation.
 */
namespace com.renvonix.drawing.server
{
  using com.renvonix.BOM;
  using com.renvonix.BOM.server;
  using com.renvonix.design;
  using com.renvonix.design.ops;
  using com.renvonix.design.server;
  using com.renvonix.drawing;
  using com.renvonix.engineering;
  using com.renvonix.engineering.server;
  using com.renvonix.executive.locale;
  using com.renvonix.geometry;
  using com.renvonix.net;
  using com.renvonix.repository;
  using com.renvonix.utils;
  using com.fenvovio.jgl;
  using com.fenvovio.jgl.algorithms;

  public partial class DrawingSession : EngineeringSession, IDrawingSession, IDrawingSessionReplicatedInternal, IEngineeringSessionServerOnly, IModifyDimensionSession, IModifyDimensionSessionInternal
  {
    /// <summary>
    /// For each DrawingView on each sheet, builds a message block, adds view and sheet headings
    /// when the block is non-empty, appends it to allMissingConfigMessages followed by a blank
    /// line, and sets the view's missing-configuration flag. Views with the same (version,
    /// configuration) key reuse the cached block instead of being queried again.
    /// </summary>
    public override void getConstituentsMissingConfigMessages(Sequence allMissingConfigMessages)
    {
      DesignSession designSession = null;
      // visitedKeys holds keys already queried. cachedMessages holds a copy of each key's block
      // without headings. configurationIds holds the configuration id recorded for each key.
      // messages is reused for every view and cleared at the end of each one.
      Sequence visitedKeys = new Array();
      Sequence messages = new Array();
      Sequence sheets = getWorkspace().getOwnedDrawing().getSheets();
      HashMap cachedMessages = new HashMap();
      HashMap configurationIds = new HashMap();
      RepositoryVersionReference version = null;
      java.lang.Integer configurationId = null;
      ForwardIterator sheetIterator = sheets.start();
      while (!sheetIterator.atEnd())
      {
        DrawingSheet sheet = (DrawingSheet)sheetIterator.nextElement();
        Sequence inhabitants = sheet.getInhabitants();
        ForwardIterator inhabitantIterator = inhabitants.start();
        while (!inhabitantIterator.atEnd())
        {
          object inhabitant = inhabitantIterator.nextElement();
          if (inhabitant is DrawingView)
          {
            DrawingView view = (DrawingView)inhabitant;
            // A pending version takes precedence over the source version.
            version = view.getPendingVersion() == null ? view.getSourceVersion() : view.getPendingVersion();
            configurationId = new java.lang.Integer(view.getActiveConfigurationID());
            // The key is built before version is replaced by the latest version, so views are
            // grouped by their own version and not by the resolved one.
            Pair key = new Pair(version, configurationId);
            Sequence latestVersions = new Array();
            // If getLatestVersion succeeds and returns any entries, the first entry is used to
            // find the design sub-session.
            if (getLatestVersion(version, latestVersions) && !latestVersions.isEmpty())
            {
              version = (RepositoryVersionReference)latestVersions.front();
            }
            designSession = (DesignSession)getSubSessionForVersion(version);
            if (designSession != null)
            {
              ISerializedWorkspace serializedWorkspace;
              string storagePath;
              Pair serialized = null;
              bool failed = false;
              try
              {
                // A failure is printed and reported but not rethrown. The continue below then
                // moves to the next inhabitant without changing this view's flag or adding output.
                // messages is still empty at that point, because nothing has been added to it in
                // this iteration.
                serialized = designSession.getSerializedWorkspace(version, false);
              }
              catch (System.Exception e)
              {
                failed = true;
                System.Console.WriteLine("Exception in DrawingSession.getConstituentsMissingConfigMessages () - " + e.Message);
                ApplicationContext.getSingleton().getProblemReporter().report(e);
              }
              if (!failed && serialized != null)
              {
                serializedWorkspace = (ISerializedWorkspace)serialized.first;
                storagePath = serializedWorkspace.getStorageFile().getAbsolutePath();
              }
              else
              {
                continue;
              }
              // The first time a key is seen, the design session is asked for messages when
              // getViewDesignMissingConfigMessages returns false. When it returns true, a location
              // line is added instead.
              if (!visitedKeys.contains(key))
              {
                string stepFileVersion = (string)serializedWorkspace.getProperty("stepFileVersion");
                if (!getViewDesignMissingConfigMessages(storagePath, view, stepFileVersion))
                {
                  designSession.getConstituentsMissingConfigMessages(messages, null, new java.lang.Integer(view.getActiveConfigurationID()));
                }
                else
                {
                  messages.add(LString.getLocalizedString("DLG_LOCATION_MSG") + ":");
                  // extension stays empty if the item-type lookup throws. For example, a display
                  // string "Bracket" and a configuration "Default" would give "      Bracket. -
                  // Default".
                  string extension = "";
                  try
                  {
                    int itemType = version.getItemType();
                    extension = RepositoryReference.getFileExtensionFromItemType(itemType);
                  }
                  catch (System.Exception)
                  {
                  }
                  messages.add("      " + version.toDisplayString() + "." + extension + " - " + view.getViewConfigurationName());
                }
                configurationIds.put(key, new java.lang.Integer(view.getActiveConfigurationID()));
                visitedKeys.add(key);
              }
              else if (cachedMessages.get(key) != null)
              {
                messages = (Sequence)cachedMessages.get(key);
              }
              // Sets the view's active configuration to the id recorded when the key was first
              // processed.
              view.setActiveConfigurationID(((java.lang.Integer)configurationIds.get(key)).intValue());
            }
            if (!messages.isEmpty())
            {
              // The copy is cached before the headings are pushed, so a later view with the same
              // key gets the bare messages and adds its own view and sheet heading.
              cachedMessages.put(key, messages.MemberwiseClone());
              // Pushed to the front in reverse order, so the block reads "Drawing view:" line,
              // then the indented view/sheet line, then the messages.
              messages.pushFront("    " + LString.getLocalizedString("VIEW_SHEET_NAME", view.getName(), sheet.getName()));
              messages.pushFront(LString.getLocalizedString("DRAWING_VIEW") + ":");
              view.setHasMissingConfiguration(true);
            }
            else
            {
              view.setHasMissingConfiguration(false);
            }
            ForwardIterator messageIterator = messages.start();
            while (messageIterator.hasMoreElements())
            {
              allMissingConfigMessages.add((string)messageIterator.get());
              messageIterator.advance();
            }
            if (!messages.isEmpty())
            {
              // A blank line separates the blocks of consecutive views.
              allMissingConfigMessages.pushBack(" ");
            }
            // Clearing is needed because the same messages object collects the next view's block.
            messages.clear();
          }
        }
      }
    }

    public virtual IBOMTableSession getBOMTableSession()
    {
      return getBOMTableSession(false);
    }

    /// <summary>
    /// The session is resolved only while bomSession is null, and is then cached, so forceCreation
    /// has no effect after the first success. The pending BOM version is used only when
    /// forceCreation is true and a pending version exists. Otherwise the stored BOM table version
    /// is used. Any exception, or a sub-session that is not an IBOMTableSession, returns null and
    /// leaves bomSession unset, so a later call tries again.
    /// </summary>
    public virtual IBOMTableSession getBOMTableSession(bool forceCreation)
    {
      Drawing drawing = this.workspace.getOwnedDrawingLocal();
      if (bomSession == null)
      {
        try
        {
          RepositoryVersionReference pendingVersion = drawing.getPendingBOMVersion();
          RepositoryVersionReference bomVersion = pendingVersion == null || !forceCreation ? drawing.getBomTableVersion() : pendingVersion;
          if (bomVersion != null)
          {
            IEngineeringSession subSession = getSubSessionForVersion(bomVersion, forceCreation);
            if (subSession is IBOMTableSession)
            {
              bomSession = (IBOMTableSession)subSession;
            }
          }
        }
        catch (System.Exception)
        {
          return null;
        }
      }
      return bomSession;
    }

    /// <summary>
    /// Concatenates the BOM views of all sheets in sheet order.
    /// </summary>
    public virtual Sequence getBOMViews()
    {
      Sequence bomViews = new Array();
      Drawing drawing = this.workspace.getOwnedDrawingLocal();
      ForwardIterator sheetIterator = drawing.getSheets().start();
      DrawingSheet sheet;
      while (!sheetIterator.atEnd())
      {
        sheet = (DrawingSheet)sheetIterator.nextElement();
        Copying.copy(sheet.getBOMViews(), bomViews);
      }
      return bomViews;
    }

    /// <summary>
    /// Returns inclusive Pair(firstRow, lastRow) record index ranges, one for each BOM view. A
    /// maxViewHeight of -1 means the stored workspace property is read, and a missing or non-Double
    /// value gives 0.
    /// </summary>
    public virtual Sequence getBOMViewSplitRows(IBOMTableSession bomTableSession, bool appendNewRows, double maxViewHeight)
    {
      Sequence splitRows = new Array();
      if (bomTableSession != null)
      {
        IBOMTable bomTable = bomTableSession.getBOMTableWorkspace().getOwnedBOMTable();
        Sequence records = bomTable.getRecords(true);
        double headerHeight = bomTable.getHeaderRowHeight();
        if (maxViewHeight == -1.0)
        {
          object storedHeight = this.workspace.getProperty("BOM View Max Height");
          maxViewHeight = !(storedHeight is java.lang.Double) ? 0.0 : ((java.lang.Double)storedHeight).doubleValue();
        }
        double maxRowHeight = 0.0;
        ForwardIterator recordIterator = records.start();
        while (!recordIterator.atEnd())
        {
          BOMTable.BOMRecord record = (BOMTable.BOMRecord)recordIterator.nextElement();
          maxRowHeight = java.lang.Math.max(maxRowHeight, record.getHeight());
        }
        // With fewer than two records, or when the header plus the tallest row does not fit
        // (always the case for a height of 0), a single range covering every record is returned.
        // For no records that range is (0, -1).
        if (records.size() < 2 || maxViewHeight <= headerHeight + maxRowHeight)
        {
          return new Array(1, new Pair(new java.lang.Integer(0), new java.lang.Integer(records.size() - 1)));
        }
        // Greedy packing: rows are added until the next one would overflow, then a new range
        // starts at that row. Example: a height of 100 and a header of 10 leave 90. Rows of 40,
        // 40, 40 and 30 give (0,1) with 80 used, then (2,3) with 70. Each row fits on its own
        // here, so no range is empty.
        double availableHeight = maxViewHeight - headerHeight;
        int firstRow = 0;
        int lastRow = -1;
        double usedHeight = 0.0;
        ForwardIterator rowIterator = records.start();
        while (!rowIterator.atEnd())
        {
          BOMTable.BOMRecord record = (BOMTable.BOMRecord)rowIterator.nextElement();
          double rowHeight = record.getHeight();
          if (usedHeight + rowHeight <= availableHeight)
          {
            usedHeight += rowHeight;
            lastRow++;
          }
          else
          {
            splitRows.add(new Pair(new java.lang.Integer(firstRow), new java.lang.Integer(lastRow)));
            firstRow = lastRow = lastRow + 1;
            usedHeight = rowHeight;
          }
        }
        splitRows.add(new Pair(new java.lang.Integer(firstRow), new java.lang.Integer(lastRow)));
        // With at least one view and no more views than ranges, the surplus ranges are merged into
        // one last range that ends at the final record, so the range count equals the view count.
        // Example: 3 views and ranges (0,1),(2,3),(4,5),(6,7),(8,9) give (0,1),(2,3),(4,9). In
        // other cases the ranges are returned unchanged.
        if (appendNewRows)
        {
          Sequence bomViews = getBOMViews();
          int viewCount = bomViews.size();
          int splitCount = splitRows.size();
          if (viewCount > 0 && viewCount <= splitCount)
          {
            int lastRecordRow = ((java.lang.Integer)((Pair)splitRows.back()).second).intValue();
            for (int index = 0; index < splitCount - viewCount; index++)
            {
              splitRows.popBack();
            }
            splitRows.popBack();
            // With a single view the list is empty after popping, so the merged range starts at 0.
            int mergedFirstRow = !splitRows.isEmpty() ? ((java.lang.Integer)((Pair)splitRows.back()).second).intValue() + 1 : 0;
            splitRows.add(new Pair(new java.lang.Integer(mergedFirstRow), new java.lang.Integer(lastRecordRow)));
          }
        }
      }
      return splitRows;
    }

    public virtual IDesign getDesignForVersion(RepositoryVersionReference version, bool forceCreation)
    {
      return this.workspace.getDesignForVersion(version, forceCreation);
    }

    public virtual IBOMTable getBOMTableForVersion(RepositoryVersionReference version, bool forceCreation)
    {
      return this.workspace.getBOMTableForVersion(version, forceCreation);
    }

    public virtual IDraftingSession getDraftingSessionForComponent(IDraftingComponent component)
    {
      return getDraftingSessionForBlockDefinition(component.getBlockDefinition());
    }

    public virtual IDraftingSession getDraftingSessionForBlockDefinition(IBlockDefinition blockDefinition)
    {
      // Narrowing gives the local definition object, which is the key under which
      // newDraftingSessionForAnnotation registers sessions.
      IBlockDefinition localDefinition = (IBlockDefinition)this.orb.narrow(blockDefinition);
      return (DraftingSession)this.draftingSessions.get(localDefinition);
    }

    /// <summary>
    /// Returns null for any entity that is not an IProjectedSegment. Otherwise the segment's own
    /// view supplies the properties.
    /// </summary>
    public virtual EntityHeaderProperties getEdgeSegmentHeaderProperties(IRemote entity)
    {
      IProjectedSegment segment;
      DrawingView view;
      EntityHeaderProperties properties;
      if (entity is IProjectedSegment)
      {
        segment = (IProjectedSegment)entity;
        view = (DrawingView)Orb.getSingleton().narrow(segment.getDrawingView());
        properties = view.getEdgeSegmentHeaderProperties(segment);
      }
      else
      {
        properties = null;
      }
      return properties;
    }

    public override EntityLayerManager getEntityLayerManager()
    {
      return this.workspace.getOwnedDrawingLocal().getEntityLayerManager();
    }

    /// <summary>
    /// Returns null if there is no BOM session, workspace or table.
    /// </summary>
    public virtual IDesign geDesignForBomRecordId(BOMRecordID bomRecordId)
    {
      IBOMTableSession session = getBOMTableSession();
      if (session != null)
      {
        IBOMTableWorkspace bomWorkspace = session.getBOMTableWorkspace();
        if (bomWorkspace != null)
        {
          BOMTable bomTable = (BOMTable)bomWorkspace.getOwnedBOMTable();
          if (bomTable != null)
          {
            return bomTable.getDesignForBOMRecordID(bomRecordId, session);
          }
        }
      }
      return null;
    }

    public virtual bool getMemberCanSectionCut(IDesignMember member, IDrawingView view)
    {
      return getMemberCanSectionCut(member.getGuid(), view);
    }

    public virtual bool getMemberCanSectionCut(Guid memberGuid, IDrawingView view)
    {
      DrawingView localView = (DrawingView)this.orb.narrow(view);
      return localView.getMemberCanSectionCut(memberGuid);
    }

    public virtual bool getMemberVisibility(IDesignMember member, IDrawingView view)
    {
      DrawingView localView = (DrawingView)this.orb.narrow(view);
      return localView.getMemberVisibility(member);
    }

    public virtual string getNextViewNotation(java.lang.Class viewClass)
    {
      Sequence existingViews = getExistingViews(viewClass);
      return getNextNotation(existingViews, EXCLUDE_SECTION_LETTERS);
    }

    public virtual IDrawingWorkspace getWorkspace()
    {
      return this.workspace;
    }

    /// <summary>
    /// A change to this drawing's own BOM table version sets the bomVersionChanged flag. This happens before the
    /// change is passed on to the workspace.
    /// </summary>
    public override void implementRegisterConstituentChange(RepositoryVersionReference parentReference, RepositoryVersionReference childReference)
    {
      // The base handling runs first. The workspace is notified for every change, whether or not
      // the flag was set.
      base.implementRegisterConstituentChange(parentReference, childReference);
      if (this.workspace.getCurrentVersion().Equals(parentReference))
      {
        RepositoryVersionReference bomVersion = this.workspace.getOwnedDrawingLocal().getBomTableVersion();
        if (bomVersion != null && bomVersion.Equals(childReference))
        {
          this.bomVersionChanged = true;
        }
      }
      this.workspace.registerConstituentChange(parentReference, childReference);
    }

    /// <summary>
    /// Rejects deleting a sheet when it is the drawing's only sheet, so at least one sheet remains.
    /// Deleting any other kind of object is allowed here.
    /// </summary>
    public override bool isDeletionValid(object deleteObject)
    {
      Drawing drawing = this.workspace.getOwnedDrawingLocal();
      bool valid;
      if (deleteObject is IDrawingSheet)
      {
        valid = drawing.getSheets().size() > 1;
      }
      else
      {
        valid = true;
      }
      return valid;
    }

    public virtual void loadDesignsInNewThread(bool inputValue)
    {
      this.designsLoadInNewThread = inputValue;
    }

    public virtual void modifyDimension(Sequence editedBlockDimensions, Sequence newPrimaryAnnotations, Sequence newDualAnnotations, Sequence newDimensionStyles, Sequence newSuppressLineBits, OrderedMap addedDimensionStyles)
    {
      EngineeringSession.modifyDimension(editedBlockDimensions, newPrimaryAnnotations, newDualAnnotations, newDimensionStyles, newSuppressLineBits, addedDimensionStyles, this, this.workspace);
    }

    /// <summary>
    /// Resolves the entity through a projected-topology proxy in the given view. A change is
    /// recorded only when the first target found is an IProjectedTopology. Otherwise the method
    /// returns without recording anything.
    /// </summary>
    public virtual void newShowCenterForEntity(IRemote topologySource, Guid sourceMemberGuid, IDrawingView view, bool visible)
    {
      OperationTargetProxy proxy = newProjectedTopologyProxy(topologySource, sourceMemberGuid);
      Sequence targets = proxy.findProjectionTarget(view);
      if (targets == null || targets.isEmpty() || !(targets.front() is IProjectedTopology))
      {
        return ;
      }
      IProjectedTopology topology = (IProjectedTopology)targets.front();
      if (topology != null)
      {
        recordSessionChange(new DrawingSession.ShowCenterForEntityChange(this, topology, view, visible));
      }
    }

    /// <summary>
    /// Same lookup as newShowCenterForEntity, but records a cosmetic-thread visibility change.
    /// </summary>
    public virtual void newShowCosmeticThreadForEntity(IRemote topologySource, Guid sourceMemberGuid, IDrawingView view, bool visible)
    {
      OperationTargetProxy proxy = newProjectedTopologyProxy(topologySource, sourceMemberGuid);
      Sequence targets = proxy.findProjectionTarget(view);
      if (targets == null || targets.isEmpty() || !(targets.front() is IProjectedTopology))
      {
        return ;
      }
      IProjectedTopology topology = (IProjectedTopology)targets.front();
      if (topology != null)
      {
        recordSessionChange(new DrawingSession.ShowCosmeticThreadForEntityChange(this, topology, view, visible));
      }
    }

    public virtual void showViewDesignInExplorer(IDrawingView view)
    {
      getObservationContext().newModifyNote(view, view.getSheet(), IDrawingSession.TOGGLEDESIGNINEXPLORER);
    }

    /// <summary>
    /// Same lookup pattern, recording a hole-annotation visibility change.
    /// </summary>
    public virtual void newShowHoleAnnotationForEntity(IRemote topologySource, Guid sourceMemberGuid, IDrawingView view, bool visible)
    {
      OperationTargetProxy proxy = newProjectedTopologyProxy(topologySource, sourceMemberGuid);
      Sequence targets = proxy.findProjectionTarget(view);
      if (targets == null || targets.isEmpty() || !(targets.front() is IProjectedTopology))
      {
        return ;
      }
      IProjectedTopology topology = (IProjectedTopology)targets.front();
      if (topology != null)
      {
        recordSessionChange(new DrawingSession.ShowHoleAnnotationForEntityChange(this, view, topology, visible));
      }
    }

    /// <summary>
    /// Same lookup pattern, recording an external-thread callout visibility change for a boss.
    /// </summary>
    public virtual void newShowExternalThreadCalloutForBoss(IRemote topologySource, Guid sourceMemberGuid, IDrawingView view, bool visible)
    {
      OperationTargetProxy proxy = newProjectedTopologyProxy(topologySource, sourceMemberGuid);
      Sequence targets = proxy.findProjectionTarget(view);
      if (targets == null || targets.isEmpty() || !(targets.front() is IProjectedTopology))
      {
        return ;
      }
      IProjectedTopology topology = (IProjectedTopology)targets.front();
      if (topology != null)
      {
        recordSessionChange(new DrawingSession.ShowExternalThreadCalloutForBossChange(this, view, topology, visible));
      }
    }

    /// <summary>
    /// Only holders owned by a DrawingView get a session, and other holders return null. Each call
    /// creates a fresh block definition on a new block workspace, owned by the view, and registers
    /// the new session under that definition so that getDraftingSessionForBlockDefinition can find
    /// it. The session is also kept in draftingSessionForAnnotation.
    /// </summary>
    public virtual IDraftingSession newDraftingSessionForAnnotation(IAnnotationHolder holder, IDrawingSheet sheet)
    {
      AnnotationHolder localHolder = (AnnotationHolder)Orb.getSingleton().narrow(holder);
      DraftingComponent owner = localHolder.getLocalOwner();
      DrawingView view;
      DrawingSheet localSheet;
      BlockDefinition blockDefinition;
      IDraftingSession session;
      if (owner is DrawingView)
      {
        view = (DrawingView)owner;
        localSheet = (DrawingSheet)Orb.getSingleton().narrow(sheet);
        blockDefinition = new BlockDefinition(BlockWorkspace.newBlockWorkspace());
        blockDefinition.setOwner(owner);
        draftingSessionForAnnotation = DraftingSession.newInstance(this, localSheet, view, blockDefinition);
        this.draftingSessions.add(blockDefinition, draftingSessionForAnnotation);
        session = draftingSessionForAnnotation;
      }
      else
      {
        session = null;
      }
      return session;
    }

    public virtual ISerializedWorkspace newSerializedWorkspace()
    {
      return SerializedWorkspaceFactory.newInstance(this.workspace, 0);
    }

    /// <summary>
    /// Flat-pattern views are skipped. The change receives the view's block-definition dimensions
    /// and the drawing's unassigned dimension adapters for the view's design item and active
    /// configuration.
    /// </summary>
    public virtual void reProjectDesignDimensions(IDrawingView view, bool addOnlyNewDimensions)
    {
      if (!view.showAsFlatPattern())
      {
        DrawingView localView = (DrawingView)this.orb.narrow(view);
        Sequence dimensions = localView.getBlockDefinitionLocal().getDimensions();
        Drawing drawing = (Drawing)this.orb.narrow(view.getSheet().getOwner());
        Sequence unassignedAdapters = drawing.getUnassignedDimensionAdapters(view.getDesignVersion().getRepositoryItemReference(), view.getActiveConfigurationID());
        recordSessionChange(new DrawingSession.ReProjectDesignDimensionsChange(this, localView, addOnlyNewDimensions, dimensions, drawing, unassignedAdapters));
      }
    }

    /// <summary>
    /// No change is recorded when the view is already aligned.
    /// </summary>
    public virtual void restoreAlignment(IAlignedView alignedView)
    {
      AlignedView localView = (AlignedView)Orb.getSingleton().narrow(alignedView);
      if (localView.isAligned())
      {
        return ;
      }
      recordSessionChange(new DrawingSession.RestoreAlignmentChange(this, localView));
    }

    public virtual void setActiveSheet(IDrawingSheet activeSheet)
    {
      setActiveSheetNonReplicated(activeSheet);
    }

    /// <summary>
    /// When getSheetByIndex returns null, the active sheet is left as it is.
    /// </summary>
    public virtual void setActiveSheetByIndex(int index)
    {
      IDrawingSheet sheet = this.workspace.getOwnedDrawing().getSheetByIndex(index);
      if (sheet != null)
      {
        setActiveSheet(sheet);
      }
    }

    /// <summary>
    /// The field must be set before getActiveSheetIndex runs, because that call reads the new
    /// sheet. The index property is saved only for a non-null sheet, but the select note is posted
    /// in every case.
    /// </summary>
    public virtual void setActiveSheetNonReplicated(IDrawingSheet activeSheet)
    {
      this.activeSheet = (DrawingSheet)this.orb.narrow(activeSheet);
      if (activeSheet != null)
      {
        this.workspace.setProperty("DrawingActiveSheetIndex", new java.lang.Integer(getActiveSheetIndex()));
      }
      getObservationContext().makeObservation(ObservationNote.newSelectNote(activeSheet));
    }

    /// <summary>
    /// Clearing the table (a null version) with a BOM session present removes the BOM views, and
    /// any null version resets the stored max height to 0. The session message is posted only after
    /// recording stops.
    /// </summary>
    public virtual void setBOMTable(RepositoryVersionReference version)
    {
      startRecordingAndObserving();
      if (bomSession != null && version == null)
      {
        removeBOMViews();
      }
      if (version == null)
      {
        this.workspace.setProperty("BOM View Max Height", new java.lang.Double(0.0));
      }
      recordSetBOMTable(version);
      if (bomSession != null)
      {
        recordUpdateAllCallouts(bomSession);
      }
      stopRecordingAndObserving();
      getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__ASSOCIATE"));
    }

    public virtual void setDrawingTableBorderType(IDrawingTable drgTable, int borderType)
    {
      startRecordingAndObserving();
      // The old border type is read before the change is recorded, so the change holds both
      // values.
      int oldBorderType = drgTable.getBorderType();
      recordSessionChange(new DrawingSession.SetDrawingTableBorderTypeChange(this, drgTable, borderType, oldBorderType));
      stopRecordingAndObserving();
    }

    /// <summary>
    /// An empty container returns before a transaction is opened. Otherwise every segment records
    /// its own change inside one transaction, with the old properties read from the segment's view
    /// first.
    /// </summary>
    public virtual void setEdgeSegmentHeaderProperties(Container segments, EntityHeaderProperties newProperties)
    {
      if (segments.isEmpty())
      {
        return ;
      }
      openChangeTransaction();
      ForwardIterator segmentIterator = segments.start();
      while (!segmentIterator.atEnd())
      {
        IProjectedSegment segment = (IProjectedSegment)segmentIterator.nextElement();
        OperationTargetProxy proxy = newProjectedTopologyProxy(segment, segment.getMemberGuid());
        DrawingView view = (DrawingView)segment.getDrawingView();
        EntityHeaderProperties oldProperties = view.getEdgeSegmentHeaderProperties(segment);
        recordSessionChange(new DrawingSession.SetEdgeSegmentHeaderPropertiesChange(this, view, proxy, newProperties, oldProperties));
      }
      closeChangeTransaction();
    }

    /// <summary>
    /// The image view is created on the current active sheet and returned to the caller.
    /// </summary>
    public virtual IImageView addImage(SerializableImage image, PointUV location)
    {
      startRecordingAndObserving();
      DrawingSheet sheet = (DrawingSheet)this.orb.narrow((IRemote)this.activeSheet);
      ImageView imageView = implementNewImageView(sheet, image, location);
      recordSessionChange(new DrawingSession.AddImageViewItem(this, sheet, imageView));
      stopRecordingAndObserving();
      return imageView;
    }

    /// <summary>
    /// Does nothing without a BOM session. The max height is recorded before the splits, and both
    /// are inside one transaction, followed by a BOM modify note.
    /// </summary>
    public virtual void applyBOMViewSplits(double maxViewHeight)
    {
      if (bomSession != null)
      {
        openChangeTransaction();
        startRecordingAndObserving();
        recordSetBOMViewMaxHeight(maxViewHeight);
        recordApplyBOMViewSplits(maxViewHeight, false, bomSession);
        getObservationContext().newModifyNote(null, null, IDrawingSession.BOM);
        stopRecordingAndObserving();
        closeChangeTransaction();
      }
    }

    public virtual void breakAlignment(IAlignedView alignedView)
    {
      AlignedView localView = (AlignedView)Orb.getSingleton().narrow(alignedView);
      recordSessionChange(new DrawingSession.BreakAlignmentChange(this, localView));
    }

    public virtual void createBrokenView(IDrawingView view, Sequence viewBreakers)
    {
      DrawingView localView = (DrawingView)view;
      recordSessionChange(new DrawingSession.CreateBrokenViewChange(this, localView, viewBreakers));
    }
  }
}
