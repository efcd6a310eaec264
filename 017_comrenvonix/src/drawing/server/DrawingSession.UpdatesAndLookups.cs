/*
 * Records drawing edits (view planes, section hatches, table cell moves, merges and resizes) as
 * session changes, and reacts when design or bill-of-materials sub-sessions change. Sub-session
 * notes are buffered until a bracketed change ends; then views whose source version matches the
 * changed design are marked modified, moved to the new version and stripped of outdated geometry,
 * or bill-of-materials views and callouts are refreshed. Other methods fill design-tagged block
 * fields from the design a sheet shows, and flag views for reprojection when the repository holds
 * newer versions of their design or its members. The rest set up the workspace and active sheet,
 * keep the drafting session per block definition, and provide lookups and view geometry helpers.
 */
using System;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.renvonix.design;
using com.renvonix.repository;
using com.renvonix.repository.server;
using com.renvonix.design.server;
using com.renvonix.executive;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.net;
using System.Security.Cryptography;
using com.renvonix.BOM.server;
using com.renvonix.BOM;
using com.renvonix.engineering.server;
using com.renvonix.engineering;
using com.renvonix.geometry;
using Array = com.fenvovio.jgl.Array;
using Guid = com.renvonix.utils.Guid;
using Integer = java.lang.Integer;
using Long = java.lang.Long;
using StringBuffer = java.lang.StringBuffer;
using Time = com.ms.wfc.app.Time;

namespace com.renvonix.drawing.server
{
	public partial class DrawingSession: EngineeringSession , IDrawingSession, IDrawingSessionReplicatedInternal, IEngineeringSessionServerOnly, IModifyDimensionSession, IModifyDimensionSessionInternal
	{
		public virtual void setSheetInhabitantPlane(ISheetInhabitant view,PlaneXYZ projectionPlane)
		{
			// The interface reference is narrowed to the local server object so the recorded
			// change works on the concrete inhabitant.
			SheetInhabitant localView = (SheetInhabitant) orb.narrow(view);
			recordSessionChange(new DrawingSession.SetViewPlaneChange(this,localView,projectionPlane));
		}

		public virtual void updateHatch(ISectionView sectionView,Hatch hatch,bool autoOffsetHatchAngles,AngleUV hatchingAngleOffset,Object targetObj)
		{
			SectionView localSectionView = (SectionView) Orb.getSingleton().narrow(sectionView);
			// The current hatch is read before the change is recorded; the target selects the
			// overload, a Sequence for one and an IMember for anything else, and a target of
			// neither type fails the cast.
			Hatch oldHatch = targetObj is Sequence?sectionView.getHatch((Sequence) targetObj) :sectionView.getHatch((IMember) targetObj);
			Object localTargetObj = targetObj;
			bool localAutoOffsetHatchAngles = autoOffsetHatchAngles;
			AngleUV localHatchingAngleOffset = hatchingAngleOffset;
			// The recorded change gets both the new hatch and settings and the captured old hatch
			// alongside the copied locals.
			recordSessionChange(new DrawingSession.SetSectionHatchChange(this,localSectionView,autoOffsetHatchAngles,hatchingAngleOffset,targetObj,hatch,localAutoOffsetHatchAngles,localHatchingAngleOffset,localTargetObj,oldHatch));
		}

		public virtual void updateHoleAnnotations(IAnnotationHolder annotationHolder,IDrawingView view)
		{
			((DrawingView) view).updateHoleAnnotations(annotationHolder,false,false);
		}

		/// <summary>
		/// Set between the start and stop markers of a bracketed change, so notes that arrive
		/// meanwhile are only buffered in pendingNotes.
		/// </summary>
		private bool changeInProgress;

		public override void updateSubSession(IEngineeringSession subSession,Object argument)
		{
			// A start marker only raises the flag; the processing block below sits in the else
			// branch, so nothing is handled on that call.
			if (this.changeStarted(argument))
			{
				changeInProgress = true;
			}
			else
			{
				if (this.changeStopped(argument))
				{
					changeInProgress = false;
				}
				else
				{
					// Notes from each summary are appended to pendingNotes and held until no
					// change is in progress; a summary that arrives mid-change adds notes but
					// triggers no processing.
					if (argument is ObservationSummary)
					{
						ForwardIterator it = ((ObservationSummary) argument).getAllNotes().start();
						while (!it.atEnd())
						{
							ObservationNote note = (ObservationNote) it.nextElement();
							Object accumulatedObject = note.getObject();
							pendingNotes.add(note);
						}
					}
				}
				// This runs both on a lone summary outside a change and on the stop marker that
				// closes one, provided notes are pending.
				if (!changeInProgress && !pendingNotes.isEmpty())
				{
					getObservationContext().startObserving();
					base.updateSubSession(subSession,argument);
					ObservationSummary newSummary = null;
					try
					{
						// For a design sub-session, the views to refresh are those whose source
						// version equals the sub-session's current version.
						if (subSession is IDesignSession)
						{
							RepositoryVersionReference key = subSession.getCurrentVersion();
							bool needToUpdateVersions = true;
							ForwardIterator it = pendingNotes.start();
							// The scan stops at the first note that is either of type 6 or carries
							// the save-workspace-properties adjective; a type 6 note is also
							// copied into the new summary, and either kind skips the version
							// update entirely.
							while (it.hasMoreElements() && needToUpdateVersions)
							{
								ObservationNote note = (ObservationNote) it.nextElement();
								if (note.type == 6)
								{
									if (newSummary == null)
									{
										newSummary = new ObservationSummary();
									}
									newSummary.addNote(note);
									needToUpdateVersions = false;
								}
								if (IDesignSession.SAVEWORKSPACEPROPERTIES.Equals(note.adjective))
								{
									needToUpdateVersions = false;
								}
							}
							if (needToUpdateVersions)
							{
								// Modify notes are gathered for every inhabitant on every sheet
								// that shows the key version, before the workspace version is
								// updated.
								Sequence sheetList = workspace.getOwnedDrawing().getSheets();
								java.util.Enumeration sheetIter = sheetList.elements();
								while (sheetIter.hasMoreElements())
								{
									IDrawingSheet sheet = (IDrawingSheet) sheetIter.nextElement();
									Sequence views = sheet.getInhabitants();
									java.util.Enumeration viewIter = views.elements();
									while (viewIter.hasMoreElements())
									{
										ISheetInhabitant view = (ISheetInhabitant) viewIter.nextElement();
										if (view.getSourceVersion().Equals(key))
										{
											if (newSummary == null)
											{
												newSummary = new ObservationSummary();
											}
											newSummary.addNote(ObservationNote.newModifyNote(view,sheet));
										}
									}
								}
								// Only after the workspace moves to the new version are matching
								// drawing views reset; non-drawing inhabitants yield a null
								// version here and are skipped.
								workspace.updateVersion(key);
								ForwardIterator inhabitantIter = workspace.getOwnedDrawing().getSheets().start();
								while (!inhabitantIter.atEnd())
								{
									DrawingSheet sheet = (DrawingSheet) inhabitantIter.nextElement();
									ForwardIterator viewIter = sheet.getInhabitants().start();
									while (!viewIter.atEnd())
									{
										SheetInhabitant view = (SheetInhabitant) viewIter.nextElement();
										RepositoryVersionReference versionToCheck = view is DrawingView?view.getSourceVersion() :null;
										if (versionToCheck != null && versionToCheck.Equals(key))
										{
											((DrawingView) view).resetOutdatedPrimitives();
											// Each matching view's drafting session also drops
											// topology references that the new version no longer
											// holds.
											getDraftingSessionForComponent(view).removeOutdatedTopologyReferences(false);
										}
									}
								}
							}
						}
						// A bill-of-materials sub-session refreshes every bill-of-materials view
						// and then every callout.
						if (subSession is IBOMTableSession)
						{
							this.updateAllBOMViews((IBOMTableSession) subSession,true);
							this.updateAllBOMCallouts((IBOMTableSession) subSession);
						}
						if (newSummary != null)
						{
							getObservationContext().appendSummary(newSummary);
						}
						// A modify note for the sub-session itself is always posted, whether or
						// not any view notes were gathered.
						getObservationContext().newModifyNote(subSession,null);
					}
					 finally
					{
						// The finally block ends observation and empties the buffer even when an
						// update throws, so stale notes are not replayed on the next call.
						getObservationContext().stopObserving();
						pendingNotes.clear();
					}
				}
			}
		}

		public virtual void updateDesignTaggedFields(IDrawingSheet sheet,IBlockInstance blockInstance,IDraftingComponent owner)
		{
			// A sheet with no design version has nothing to take values from, so nothing is
			// changed.
			if (sheet.getDesignVersion() == null)
				return ;
			try
			{
				IDesign design = null;
				RepositoryVersionReference designVersion = null;
				DesignConfiguration designConfiguration = null;
				Integer configurationID = null;
				Profile designProperties = null;
				HashMap blockInstances = new HashMap();
				// With no block instance given, every block instance on the sheet is processed;
				// otherwise only the given one, paired with its owner.
				if (blockInstance == null)
				{
					blockInstances = ((DrawingSheet) sheet).getAllBlockInstances();
				}
				else
				{
					blockInstances.add(blockInstance,owner);
				}
				ForwardIterator viewIterator = sheet.getDrawingViews().start();
				while (!viewIterator.atEnd())
				{
					IDrawingView view = (IDrawingView) viewIterator.nextElement();
					// The source design is taken from the first view whose design version and
					// active configuration both match the sheet's; later matches are ignored.
					bool sameDesignVersion = sheet.getDesignVersion().isEquivalentRepoIdentifiers(view.getDesignVersion());
					bool sameConfiguration = sheet.getDesignVersionConfigID().Equals(new Integer(view.getActiveConfigurationID()));
					if (sameDesignVersion && sameConfiguration)
					{
						design = view.getDesign();
						configurationID = new Integer(view.getActiveConfigurationID());
						designVersion = view.getDesignVersion();
						designConfiguration = design == null?null:(DesignConfiguration) design.getConfigurationById(configurationID);
						designProperties = designConfiguration == null?null:designConfiguration.getStandardDesignProperties();
						break;
					}
				}
				// No matching view means no design to read from, so the fields are left untouched.
				if (design == null)
					return ;
				HashMapIterator blockInstanceIterator = blockInstances.begin();
				while (!blockInstanceIterator.atEnd())
				{
					BlockInstance blockInstanceServerLocal = (BlockInstance) blockInstanceIterator.key();
					IDraftingComponent ownerServerLocal = (IDraftingComponent) blockInstanceIterator.value();
					bool taggedFieldUpdated = false;
					// The owner's drafting session is cast to a block definition session, which
					// applies the modified fields below.
					BlockDefinitionSession localBlockDefSession = (BlockDefinitionSession) getDraftingSessionForComponent(ownerServerLocal);
					Sequence taggedFields = blockInstanceServerLocal.getTaggedFieldInstances();
					ForwardIterator taggedFieldIterator = taggedFields.start();
					while (!taggedFieldIterator.atEnd())
					{
						TaggedFieldInstance field = (TaggedFieldInstance) taggedFieldIterator.nextElement();
						TaggedFieldDefinition fieldTemplate = (TaggedFieldDefinition) field.getTaggedFieldDefinition();
						// Fields not bound to a design tag keep their values.
						if (!fieldTemplate.isDesignTag())
							continue;
						String newValue = null;
						String designTag = fieldTemplate.getDesignTag();
						int designTagType = fieldTemplate.getDesignTagType();
						// Type 1 reads the tag from the configuration's standard design
						// properties; type 2 reads a property from the design's owner; type 4
						// supports only a configuration name or a part file name; any other type
						// leaves the value null and the field unchanged.
						if (designTagType == 1)
						{
							if (designProperties != null)
							{
								newValue = (String) designProperties.getValue(designTag);
							}
							if (newValue != null)
							{
								// The five listed tags hold millisecond counts as strings; each is
								// parsed and rewritten as a short date, and a non-numeric value
								// throws into the outer catch, which abandons the remaining block
								// instances.
								if (designTag.Equals("ID_4CB7AABE_C9E9_4faa_8082_F9C3934B1D72") || designTag.Equals("ID_5140E82D_BD86_4688_8FEA_B95AE66C105C") || designTag.Equals("ID_242BA30D_CE86_4acf_B1E4_62D713F51E90") || designTag.Equals("ID_F40BEF92_8A2E_41c5_9CF1_AEE44C34F7E3") || designTag.Equals("ID_9E3BE6A3_4B14_4a85_AB53_902F81C9EA87"))
								{
									Long timeInMilliSecondsForStandardDesignProperty = new Long(newValue);
									Time timeForStandardDesignProperty = new Time(timeInMilliSecondsForStandardDesignProperty.longValue());
									newValue = timeForStandardDesignProperty.formatShortDate();
								}
							}
						}
						else
						{
							if (designTagType == 2)
							{
								newValue = (String)design.getOwner().getProperty(designTag);
							}
							else
							{
								if (designTagType == 4)
								{
									if (designTag.Equals("ID_CONFIGURATION_NAME"))
									{
										newValue = designConfiguration.getName();
									}
									else
									{
										if (designTag.Equals("ID_PART_FILE_NAME"))
										{
											// Forward slashes in the version name become two
											// backslash characters and the extension for the item
											// type is appended, so a name "a/b" turns into "a\\b"
											// followed by that extension.
											newValue = new StringBuffer().append(designVersion.getName().Replace("/","\\\\")).append(RepositoryReference.getFileExtensionFromItemType(designVersion.getItemType())).ToString();
										}
									}
								}
							}
						}
						// A null value, whether the property is missing or the tag is unsupported,
						// leaves the field's existing value.
						if (newValue != null)
						{
							field.setValue(newValue);
							taggedFieldUpdated = true;
						}
					}
					// The block instance is rewritten through its definition session only when at
					// least one field changed, avoiding a change for an untouched instance.
					if (taggedFieldUpdated)
					{
						localBlockDefSession.modifyBlockInstanceTaggedFields(blockInstanceServerLocal,taggedFields,ownerServerLocal);
					}
					// This iterator is advanced explicitly because key and value only read the
					// current entry.
					blockInstanceIterator.advance();
				}
			}
			catch (Exception t)
			{
				// Failures are printed and logged rather than rethrown, so a caller sees no
				// exception and some instances may already be updated.
				System.Console.WriteLine(new StringBuffer().append("DrawingSession.updateDesignTaggedFields () failed").append(t).ToString());
				ApplicationContext.logException(t);
			}
		}

		public virtual void updateTableCellDimension(IDrawingTable drawingTable,ITableCell tableCell,VectorUV movementVector)
		{
			// The change is recorded between starting and stopping recording and observation so it
			// lands as one observed edit.
			this.startRecordingAndObserving();
			recordSessionChange(new DrawingSession.UpdateTableCellDimensionChange(this,drawingTable,tableCell,movementVector));
			this.stopRecordingAndObserving();
		}

		public virtual void unmergeTableCells(HashSet selectedCells,IDrawingTable drgTable)
		{
			this.startRecordingAndObserving();
			// Collects every cell that the unmerge must cover.
			HashSet _localCells = new HashSet(false);
			ForwardIterator itr = selectedCells.start();
			while (!itr.atEnd())
			{
				ITableCell cell = (ITableCell) itr.nextElement();
				// For a data cell the merged block is walked: the row is followed right while the
				// current cell's merged borders have bit 2 set, then, if the row's first cell has
				// bit 8 set, the walk drops to the cell below that first cell and repeats.
				if (cell.isDataCell())
				{
					ITableCell rightCell = cell;
					int leftBorder = cell.getMergedBorders();
					// rightBorder keeps the flags of the row's first cell, which decide whether to
					// move down; leftBorder is refreshed for each cell walked to the right.
					int rightBorder = leftBorder;
					_localCells.add(cell);
					// Example: a first cell with flags 2|8 whose right neighbour has 0 adds both
					// cells, then steps to the first cell's bottom cell and walks its row the same
					// way, ending at a row whose first cell lacks bit 8.
					while (cell != null)
					{
						while ((leftBorder & 2) != 0)
						{
							cell = cell.getRightCell();
							_localCells.add(cell);
							leftBorder = cell.getMergedBorders();
						}
						if ((rightBorder & 8) != 0)
						{
							cell = rightCell.getBottomCell();
							_localCells.add(cell);
							rightCell = cell;
							leftBorder = cell.getMergedBorders();
							rightBorder = leftBorder;
						}
						else
						{
							cell = null;
						}
					}
				}
				else
				{
					// A cell that is not a data cell replaces the whole collection with its
					// related cells, discarding cells gathered from earlier selections.
					_localCells = cell.getRelatedCells();
				}
			}
			recordSessionChange(new DrawingSession.UnmergeTableCellsChange(this,_localCells,drgTable));
			this.stopRecordingAndObserving();
		}

		/// <summary>
		/// True when the item's repository holds a newer version than the one given; that version
		/// is then added to pathList. A temporary reference, or one whose repository cannot answer,
		/// gives false.
		/// </summary>
		private bool getLatestVersion(RepositoryVersionReference version, Sequence pathList)
		{
			// Temporary references have no stored version to compare against.
			if (version == null || version.isTemporaryReference())
				return false;
			try
			{
				RepositoryIdentifier repositoryIdentifier = version.getRepositoryIdentifier();
				com.renvonix.admin.UserContext repositoryUserContext = getRepositoryUserContext(repositoryIdentifier);
				IRepository repository = RepositoryProviderManager.getSingleton().getRepository(repositoryUserContext, repositoryIdentifier);
				RepositoryVersionReference latest = repository.getSpecifiedVersion(repositoryUserContext, version.getRepositoryItemReference());
				// Only a strictly higher version number counts as newer; an equal or missing
				// latest version leaves pathList untouched.
				if (latest == null || latest.getVersionNumber() <= version.getVersionNumber())
					return false;
				pathList.add(latest);
				return true;
			}
			catch (System.Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Returns true when any inhabitant is marked for reprojection; candidates get the default
		/// update chosen and, when known, a pending version, and outdated versions are recorded in
		/// the outdatedRvrs field for reuse across calls.
		/// </summary>
		public virtual bool setCandidatesForReprojection()
		{
			bool newVersionExists = false;
			RepositoryVersionReference versionToCheck = null;
			com.renvonix.design.server.Design designToCheck = null;
			Integer configIDToCheck = null;
			Drawing ownedDraw = getWorkspaceLocal().getOwnedDrawingLocal();
			Sequence sheetList = ownedDraw.getSheets();
			// Caches versions already found current during this call so each is asked of the
			// repository at most once.
			HashSet upToDateRVRs = new HashSet();
			ForwardIterator sheetIterator = sheetList.start();
			while (!sheetIterator.atEnd())
			{
				IDrawingSheet sheet = (IDrawingSheet) sheetIterator.nextElement();
				ForwardIterator inhabitantIterator = sheet.getInhabitants().start();
				while (!inhabitantIterator.atEnd())
				{
					SheetInhabitant view = (SheetInhabitant) inhabitantIterator.nextElement();
					// Markup-only inhabitants are always marked as candidates without any version
					// check.
					if (view.isMarkupOnly())
					{
						view.setCandidateForReprojection(true);
						view.setDefaultUpdateChosen(true);
						newVersionExists = true;
						continue;
					}
					// A bill-of-materials view is checked against the design behind its table;
					// update-all-versions is switched off while the design sub-session is looked
					// up and switched back on after.
					if (view is BOMView)
					{
						view.setAnyConstituentsObsolete(SheetInhabitant.OBSOLETE_UNINITIALIZED);
						getRootSession().setUpdateAllVersions(false);
						IBOMTableSession session = this.getBOMTableSession(true);
						IBOMTable ownedTable = session.getBOMTableWorkspace().getOwnedBOMTable();
						RepositoryVersionReference bomTableDesignVersion = ownedTable.getDesignVersion();
						IDesignSession designSession = (IDesignSession)session.getRootSession().getSubSessionForVersion(bomTableDesignVersion);
						IDesignWorkspace designWS = designSession.getWorkspace();
						if (designWS != null)
						{
							designToCheck = (com.renvonix.design.server.Design) designWS.getOwnedDesign();
						}
						configIDToCheck = new Integer(ownedTable.getConfigurationID());
						versionToCheck = ownedTable.getDesignVersion();
						getRootSession().setUpdateAllVersions(true);
					}
					else
					{
						if (view is DrawingView)
						{
							DrawingView drawingView = (DrawingView) view;
							DrawingView viewRoot = drawingView.getRootReferenceViewLocal();
							// A view whose root reference view is already a candidate inherits its
							// candidacy and pending version without its own check.
							if (viewRoot.getCandidateForReprojection())
							{
								view.setCandidateForReprojection(true);
								view.setDefaultUpdateChosen(true);
								view.setPendingVersion(viewRoot.getPendingVersion());
								view.setAnyConstituentsObsolete(SheetInhabitant.OBSOLETE_UNINITIALIZED);
								newVersionExists = true;
								continue;
							}
							designToCheck = (com.renvonix.design.server.Design) drawingView.getDesign();
							configIDToCheck = new Integer(drawingView.getActiveConfigurationID());
							versionToCheck = drawingView.getSourceVersion();
						}
						else
						{
							// Inhabitants that are neither bill-of-materials nor drawing views are
							// not checked.
							continue;
						}
					}
					Sequence pathList = new Array();
					// A part is checked only against its own version; an assembly is also checked
					// through every member part and every recursive inclusion.
					if (designToCheck is DesignPart)
					{
						if (getLatestVersion(versionToCheck,pathList))
						{
							view.setCandidateForReprojection(true);
							view.setDefaultUpdateChosen(true);
							if (!pathList.isEmpty())
							{
								// The first entry is the newer version getLatestVersion added,
								// used as the version to move to.
								view.setPendingVersion((RepositoryVersionReference) pathList.front());
							}
							outdatedRvrs.add(versionToCheck);
							newVersionExists = true;
						}
						else
						{
							upToDateRVRs.add(versionToCheck);
						}
						continue;
					}
					else
					{
						if (designToCheck is DesignAssembly)
						{
							if (getLatestVersion(versionToCheck,pathList))
							{
								view.setCandidateForReprojection(true);
								view.setDefaultUpdateChosen(true);
								if (!pathList.isEmpty())
								{
									view.setPendingVersion((RepositoryVersionReference) pathList.front());
								}
								outdatedRvrs.add(versionToCheck);
								newVersionExists = true;
							}
							else
							{
								upToDateRVRs.add(versionToCheck);
							}
							Sequence allMembers = ((DesignAssembly) designToCheck).getAllMembersForDrawings(true,false,false,configIDToCheck);
							ForwardIterator iterator = allMembers.start();
							while (!iterator.atEnd())
							{
								DesignMember member = (DesignMember) iterator.nextElement();
								IDesignPart partLocal = member.getPart(configIDToCheck,new Array());
								RepositoryVersionReference compRvr = partLocal.getOwner().getCurrentVersion();
								if (upToDateRVRs.get(compRvr) == null)
								{
									// A member version already known to be outdated marks the view
									// without another repository query; otherwise the repository
									// is asked and the answer cached in either set.
									if (outdatedRvrs.get(compRvr) != null || getLatestVersion(compRvr,new Array()))
									{
										view.setCandidateForReprojection(true);
										view.setDefaultUpdateChosen(true);
										// pathList holds only the assembly's own newer version, so
										// an outdated member with a current assembly marks the
										// view without setting a pending version.
										if (!pathList.isEmpty())
										{
											view.setPendingVersion((RepositoryVersionReference) pathList.front());
										}
										outdatedRvrs.add(compRvr);
										newVersionExists = true;
									}
									else
									{
										upToDateRVRs.add(compRvr);
									}
								}
							}
							// Recursive inclusions are checked the same way as members, sharing
							// both caches.
							Sequence inclusions = new Array();
							((DesignAssembly) designToCheck).getAllRecursiveInclusions(inclusions,true);
							ForwardIterator incItr = inclusions.start();
							while (!incItr.atEnd())
							{
								DesignInclusion i = (DesignInclusion) incItr.nextElement();
								RepositoryVersionReference compRvr = i.getVersion();
								if (upToDateRVRs.get(compRvr) == null)
								{
									if (outdatedRvrs.get(compRvr) != null || getLatestVersion(compRvr,new Array()))
									{
										view.setCandidateForReprojection(true);
										view.setDefaultUpdateChosen(true);
										if (!pathList.isEmpty())
										{
											view.setPendingVersion((RepositoryVersionReference) pathList.front());
										}
										outdatedRvrs.add(compRvr);
										newVersionExists = true;
									}
									else
									{
										upToDateRVRs.add(compRvr);
									}
								}
							}
						}
					}
				}
			}
			return newVersionExists;
		}

		public virtual void resizeDrawingTable(IDrawingTable drgTable,VectorUV resizeVector)
		{
			this.startRecordingAndObserving();
			recordSessionChange(new DrawingSession.ResizeDrawingTableChange(this,drgTable,resizeVector));
			this.stopRecordingAndObserving();
		}

		public override void implementRegisterNewVersionToBeLoaded(RepositoryVersionReference parentReference,RepositoryVersionReference oldReference,RepositoryVersionReference newReference,bool isDefaultUpdate)
		{
			// After the base registration, a replaced reference equal to the drawing's
			// bill-of-materials table version raises bomVersionChanged, and the workspace swaps
			// the reference.
			base.implementRegisterNewVersionToBeLoaded(parentReference,oldReference,newReference,isDefaultUpdate);
			RepositoryVersionReference bomVersion = workspace.getOwnedDrawingLocal().getBomTableVersion();
			if (bomVersion != null && bomVersion.Equals(oldReference))
			{
				bomVersionChanged = true;
			}
			workspace.replaceVersion(parentReference,oldReference,newReference,isDefaultUpdate);
		}

		public virtual void setDrawingWorkspace(DrawingWorkspace workspace)
		{
			if (workspace != this.workspace)
			{
				// A session can be bound to only one workspace; passing the same workspace again
				// does nothing.
				ErrorHandling.assert(this.workspace == null);
				this.workspace = workspace;
				// The engineering session is initialised with the drawing's parameter table,
				// configuration context and a drawing observation context before the active sheet
				// is chosen.
				initializeEngineeringSession(workspace,workspace.getOwnedDrawingLocal().getParameterTable(),workspace.getOwnedDrawingLocal().getConfigurationContext(),new DrawingSession.DrawingObservationContext(this));
				Object tempActiveSheetIndexObj = workspace.getProperty("DrawingActiveSheetIndex");
				// The stored active sheet index is used when the property is an Integer; anything
				// else, including a missing property, selects sheet 0.
				this.activeSheet = (DrawingSheet) orb.narrow(workspace.getOwnedDrawing().getSheetByIndex(tempActiveSheetIndexObj is Integer ? ((Integer)tempActiveSheetIndexObj).intValue() : 0));
			}
		}

		/// <summary>
		/// Overrides with an empty body, so no base behaviour runs for drawing sessions.
		/// </summary>
		public override void updateCurrentInhabitants()
		{
		}

		public override void updateParameterChanges(ParameterTransaction transaction)
		{
			// The active sheet is resolved from the workspace property as in setDrawingWorkspace,
			// so the parameter change note is tied to that sheet.
			Object tempActiveSheetIndexObj = workspace.getProperty("DrawingActiveSheetIndex");
			IDrawingSheet tempActiveSheetLocal = (DrawingSheet) orb.narrow(workspace.getOwnedDrawing().getSheetByIndex(tempActiveSheetIndexObj is Integer ? ((Integer)tempActiveSheetIndexObj).intValue() : 0));
			getObservationContext().newModifyNote(transaction,tempActiveSheetLocal);
		}

		public virtual void initializeRepositoryWorkspace(RepositoryVersionReference version,SerializedWorkspace workspace)
		{
			try
			{
				// The serialized workspace is kept in a field for the overload to read during
				// initialisation.
				this.initializeWorkspace = workspace;
				this.initializeRepositoryWorkspace(version);
			}
			catch (Exception e)
			{
				// Failures are wrapped and passed to handleException instead of reaching the
				// caller.
				handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
		}

		private void addDraftingSession(DrawingSheet sheet,DrawingView view,BlockDefinition definition,bool removeOutdatedPrimitives)
		{
			if (definition != null)
			{
				// The new drafting session first clears outdated topology references, optionally
				// including outdated primitives, and is then stored keyed by its block definition,
				// replacing any earlier entry as the map allows.
				DraftingSession newSession = DraftingSession.newInstance(this,sheet,view,definition);
				newSession.removeOutdatedTopologyReferences(false,true,removeOutdatedPrimitives);
				draftingSessions.add(definition,newSession);
				// Marks that a view is being inserted; a null definition changes nothing,
				// including this flag.
				isInsertingView = true;
			}
		}

		private void removeDraftingSession(BlockDefinition definition)
		{
			if (definition != null)
			{
				draftingSessions.remove(definition);
			}
		}

		private void findAndAddExistingDatums(Sequence annotationHolders,Sequence existingDatumSet)
		{
			// Appends the name of each datum annotation found among the holders; other annotations
			// are skipped and duplicate handling depends on the sequence passed in.
			ForwardIterator it = annotationHolders.start();
			while (!it.atEnd())
			{
				AnnotationHolder annotationElement = (AnnotationHolder) it.nextElement();
				if (annotationElement.getAnnotation() is DatumAnnotation)
				{
					existingDatumSet.add(((DatumAnnotation) annotationElement.getAnnotation()).getName());
				}
			}
		}

		private DesignMember findDesignMember(IProjectedEdge projectedEdge)
		{
			DrawingView view = (DrawingView) orb.narrow(projectedEdge.getDrawingView());
			com.renvonix.design.server.Design design = (com.renvonix.design.server.Design) orb.narrow(view.getDesign());
			DesignMember entityMember = null;
			Guid memberGuid = projectedEdge.getMemberGuid();
			// Only assemblies have members, so a part design or an edge without a member guid
			// gives null.
			if (memberGuid != null && design is DesignAssembly)
			{
				entityMember = (DesignMember) orb.narrow(((DesignAssembly)design).getMemberByGuid(memberGuid));
			}
			return entityMember;
		}

		private IDrawingView findViewByFigureProducer(Annotation annotation,IDrawingView annotationOwner)
		{
			// Only figure-producing annotations define dependent views; the match compares
			// references, not values.
			if (annotation is IFigureProducer)
			{
				ForwardIterator dependentViewIterator = annotationOwner.getDependentViews().start();
				while (dependentViewIterator.hasMoreElements())
				{
					IDrawingView dependentView = (IDrawingView) dependentViewIterator.nextElement();
					if (dependentView.getViewDefinitionAnnotation() == annotation)
					{
						return dependentView;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Gathers callout annotation holders from every drawing view on every sheet; other
		/// inhabitant types are skipped.
		/// </summary>
		private Sequence getAllBOMCallouts()
		{
			Sequence calloutSeq = new Array();
			Sequence sheets = workspace.getOwnedDrawing().getSheets();
			ForwardIterator sheetIterator = sheets.start();
			while (!sheetIterator.atEnd())
			{
				DrawingSheet sheet = (DrawingSheet) sheetIterator.nextElement();
				ForwardIterator inhabitantItr = sheet.getInhabitants().start();
				while (!inhabitantItr.atEnd())
				{
					SheetInhabitant inhabitant = (SheetInhabitant) inhabitantItr.nextElement();
					if (inhabitant is DrawingView)
					{
						DrawingView drgView = (DrawingView) inhabitant;
						ForwardIterator annIter = drgView.getAnnotationHolders().start();
						while (!annIter.atEnd())
						{
							AnnotationHolder aHolder = (AnnotationHolder) annIter.nextElement();
							if (aHolder.getAnnotation() is CalloutAnnotation)
							{
								calloutSeq.add(aHolder);
							}
						}
					}
				}
			}
			return calloutSeq;
		}

		private ExtentUV getApproximateViewExtents(TransformXYZ viewTransform,IDrawingView principalView)
		{
			ExtentXYZ designExtents = ((DrawingView) principalView).getDesignExtents();
			// Without design extents, the view's 2D extents are lifted to 3D as the bounding box.
			if (designExtents == null)
			{
				ExtentUV extents = principalView.getExtents();
				designExtents = new ExtentXYZ(extents.lower.asXYZ(),extents.upper.asXYZ());
			}
			// The XY plane is moved by the inverse view transform and the 3D extents are projected
			// into that plane's UV coordinates, then scaled by the view's design-unit-adjusted
			// scale.
			PlaneXYZ viewPlane = viewTransform.invert().transform(PlaneXYZ.PLANE_XY);
			ExtentUV transformExtents = viewPlane.mapXYZtoUV(designExtents);
			return transformExtents.scale(principalView.getDesignUnitAdjustedScale());
		}

		private TransformXYZ getAuxiliaryViewTransform(LineUV projectionLine,PlaneXYZ plane,bool useThirdAngleProjection)
		{
			// Both ends of the projection line are mapped from the plane into 3D to form the
			// rotation axis; third-angle projection rotates by QUADRANT_IV and first-angle by
			// QUADRANT_II.
			PointXYZ startXYZ = plane.mapUVtoXYZ(projectionLine.getStart());
			PointXYZ endXYZ = plane.mapUVtoXYZ(projectionLine.getEnd());
			AxisXYZ axisOfRotation = new AxisXYZ(startXYZ,endXYZ);
			return useThirdAngleProjection?TransformXYZ.newRotationAboutAxis(AngleUV.QUADRANT_IV,axisOfRotation) :TransformXYZ.newRotationAboutAxis(AngleUV.QUADRANT_II,axisOfRotation);
		}
	}
}
