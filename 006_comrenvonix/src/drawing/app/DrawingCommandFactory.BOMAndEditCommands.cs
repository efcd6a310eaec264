/*
 * Menu commands for a drawing browser. They relate, split and unrelate a bill of materials, clear
 * table cells, create dependent views, open toolbar dialogs, delete, hide, and edit designs,
 * dimensions, tables and equations. Each command keeps the DrawingBrowser passed to its
 * constructor and reads the session, selection and active listener through it.
 * ClearCellContentsCommand captures its table listener and cell set when constructed, and
 * DeleteCommand captures its edit alerter. isAvailable and isRequired answer from the browser's
 * current state, while execute does the action, often after a modal page or message box. Table
 * mode 1, set by EditDrawingTableCommand, is the mode in which DeleteCommand clears the selected
 * cells instead of removing the table.
 */
using com.renvonix.BOM;
using com.renvonix.drawing.client;
using com.renvonix.drawing.ui;

namespace com.renvonix.drawing.app{
	
	
	public partial class DrawingCommandFactory{
		
		public partial class BOMRelateCommand:com.renvonix.ui.MenuCommand{
			
			/// <summary>
			/// Builds a BOM table sub-session, either new from a design or from a stored BOM, and
			/// loads it for the design version and configuration. If that reports missing
			/// configurations, the messages are shown and no BOM is related; otherwise the result
			/// becomes the session's BOM table. Nothing happens unless the modal page returns 1.
			/// </summary>
			public override void  execute(){
				com.renvonix.BOM.app.NewBOMPage page = new com.renvonix.BOM.app.NewBOMPage(browser, true);
				if (page.showModalDialog() == 1){
					// The cursor is saved before the try so the finally block can restore it
					// whether the load succeeds or throws.
					com.ms.wfc.ui.Cursor oldCursor = browser.getCursor();
					com.renvonix.utils.IBusyBodyContextObject busyContext = browser.getBusyBodyContextObject();
					
					try{
                        browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
						com.renvonix.client.ClientContext clientContext = com.renvonix.client.ClientContext.getSingleton();
						com.renvonix.admin.UserContext userContext = clientContext.getUserContext();
						
						// The busy indicator is started with these two progress steps, then
						// consumed once here and once after the load completes.
						int[] progressSteps = new int[]{10, 90};
						com.renvonix.utils.BusyBodyManager.start(busyContext, progressSteps);
						com.renvonix.utils.BusyBodyManager.setProgressText(busyContext, com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_CREATING_THE_BILL"));
						com.renvonix.utils.BusyBodyManager.consume(busyContext);
						
						com.renvonix.BOM.IBOMTableSession bomSession = null;
						
						com.renvonix.repository.RepositoryVersionReference designVersion = null;
						
						// Stays null on the new-from-design path only if the page returns null; on
						// the stored-BOM path it stays null when no BOM table is found for the
						// version.
						java.lang.Integer configurationID = null;
						
						// Starts as an empty sequence so the isEmpty check below still works when
						// no session is left to ask for messages.
						com.fenvovio.jgl.Sequence messages = new com.fenvovio.jgl.Array();
						
						IDrawingSession session = browser.getContext().getSession();
						
						// New-from-design path: the design, template and configuration all come
						// straight from the page.
						if (page.isNewBOMFromDesignSelected()){
							
							designVersion = page.getSelectedDesign();
							com.renvonix.repository.RepositoryVersionReference template = page.getSelectedTemplate();
							
							bomSession = session.createBOMTableSubSessionForDesign(template, browser.getBusyBodyContextObject());
							configurationID = page.getSelectedConfigurationID();
						}
						else{
							
							com.renvonix.repository.RepositoryVersionReference bomVersion = page.getSelectedBOM();
							
							bomSession = session.createBOMTableSubSessionFromRepository(bomVersion, browser.getBusyBodyContextObject());
							
							// Stored-BOM path: the design and configuration are read from the BOM
							// table saved with that version; if none is found, designVersion stays
							// null and nothing is resolved below.
							com.renvonix.BOM.IBOMTable bomTable = session.getBOMTableForVersion(bomVersion, true);
							if (bomTable != null){
								
								designVersion = bomTable.getDesignVersion();
								configurationID = new java.lang.Integer(bomTable.getConfigurationID());
							}
							
							if (designVersion != null){
								
								com.renvonix.repository.RepositoryReference itemReference = designVersion.getRepositoryItemReference();
								com.renvonix.repository.RepositoryIdentifier repositoryIdentifier = itemReference.getRepositoryIdentifier();
								
								com.renvonix.repository.IRepository repository = com.renvonix.repository.RepositoryProviderManager.getSingleton().getRepository(userContext, repositoryIdentifier);
								
								// Replaces the version recorded in the BOM with the item's current
								// version in its repository, so the BOM is loaded against the
								// latest design rather than the one it was saved with.
								designVersion = repository.getCurrentRepositoryReference(userContext, itemReference);
								
							}
							
						}
						
						// Checks whether the design is already open in this drawing session, so it
						// is not preloaded a second time.
						com.fenvovio.jgl.Container versions = session.getAllVersions();
						
						java.util.Enumeration versionEnum = versions == null?null:versions.elements();
						
						bool alreadyLoaded = false;
						// The scan only runs when a design version exists. It stops at the first
						// version whose item reference string equals the design's.
						while (designVersion != null && versionEnum != null && versionEnum.hasMoreElements()){
							
							com.renvonix.repository.RepositoryVersionReference version = (com.renvonix.repository.RepositoryVersionReference)versionEnum.nextElement();
							// Temporary references are skipped, so a temporary copy of the same
							// item does not count as loaded.
							if (!version.isTemporaryReference() && com.ms.vjsharp.lang.StringImpl.equals(version.getItemReference(), designVersion.getItemReference())){
								
								alreadyLoaded = true;
								
								break;
							}
							
						}
						
						
						if (!alreadyLoaded){
							
							// For a design that is not yet open, the command shell must preload it
							// into the sub-session before the replicated session can load the BOM.
							// A failed preload drops the session, which leaves the message list
							// empty and skips relating.
							if (((com.renvonix.app.ClientShell) (object) browser.getCommandShell()).preloadRepositorySubSession(designVersion, (com.renvonix.engineering.IEngineeringSession) bomSession)){
								((com.renvonix.BOM.IBOMTableSessionReplicated) bomSession).loadBOMTableSession(designVersion, configurationID);
							}
							else{
								bomSession = null;
							}
							
						}
						else{
                            // The design is already present in the session, so the BOM is loaded
                            // without a preload.
                            bomSession.loadBOMTableSession(designVersion, configurationID);
						}
						
						
						if (bomSession != null)
							messages = bomSession.getAllMissingConfigsMessages();
						
						// Any missing-configuration message cancels relating. The messages go
						// through the command shell's display invoker, and the page is disposed on
						// this path only.
						if (!messages.isEmpty()){
							
							com.renvonix.app.ClientShell.DisplayMessagesInvoker invoker = ((com.renvonix.app.ClientShell) (object) browser.getCommandShell()).displayMessagesInvoker;
							object[] arguments = new object[]{browser, messages};

                            browser.invoke(invoker, arguments);

                            page.dispose();
						}
						else{
							if (bomSession != null){

                                // Relating means pointing the drawing session at the sub-session's
                                // current BOM version.
                                browser.getContext().getSession().setBOMTable(bomSession.getCurrentVersion());
								
								// Counts every header, named or not, so the index passed to
								// setColumnDisplayName matches the header's position. For example,
								// with headers [named, blank, named], only index 1 is set.
								int columnIndex = 0;
								
								com.fenvovio.jgl.Sequence columnHeaders = bomSession.getBOMTableWorkspace().getOwnedBOMTable().getColumnHeaders(false);
								
								java.util.Enumeration headerEnum = columnHeaders.elements();
								while (headerEnum.hasMoreElements()){
									
									com.renvonix.BOM.IBOMColumnHeader header = (com.renvonix.BOM.IBOMColumnHeader)headerEnum.nextElement();
									string displayName = header.getDisplayName();
									
									// Null or zero-length display names are filled from the
									// property's standard name; columns that already have a name
									// keep it.
									if (displayName == null || com.ms.vjsharp.lang.StringImpl.length(displayName) == 0)
                                        bomSession.setColumnDisplayName(columnIndex, com.renvonix.BOM.ui.PropertyDisplayNames.getName(header.getPropertyID()));
									
									columnIndex++;
								}
								
							}
							
						}
						
						// Second consume of the busy indicator, matching the second progress step.
						com.renvonix.utils.BusyBodyManager.consume(busyContext);
					}
					catch (System.Exception exception){
						
						// Any exception is wrapped as a Throwable and reported, not rethrown, so
						// the finally block still stops the busy indicator and restores the
						// cursor.
						java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
						
						com.renvonix.utils.ApplicationContext.report(throwable);
					}
					finally{
						com.renvonix.utils.BusyBodyManager.stop(busyContext);
                        browser.setCursor(oldCursor);
						
					}
					
				}
				
			}
			
			/// <summary>
			/// Returns the drawing context's change alerter, which is shared by most commands in
			/// this factory.
			/// </summary>
			public override com.renvonix.utils.Alerter getAlerter(){
				
				com.renvonix.utils.Alerter alerter = browser.getContext().getChangeAlerter();
				
				return alerter;
			}
			
			/// <summary>
			/// Offered only when advanced drawings are enabled in the context.
			/// </summary>
			public override bool isAvailable(){
				
				bool available = browser.getContext().isAdvancedDrawingsEnabled();
				
				return available;
			}
			
			/// <summary>
			/// True only while the session has no BOM table session, the opposite of
			/// BOMUnrelateCommand.isRequired.
			/// </summary>
			public override bool isRequired(){
				
				int required;
				if (browser.getContext().getSession().getBOMTableSession() != null){
					required = 0;
				}
				else{
					required = 1;
				}
				
				bool result = required != 0;
				
				return result;
			}
			
			public BOMRelateCommand(DrawingBrowser browser){
				
				this.browser = browser;
			}
			
		}
		
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class BOMSplitCommand:com.renvonix.ui.MenuCommand{
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DrawingBrowser browser;
			
			public override void  execute(){
				// Opens the split dialog preset to the workspace's stored split value, and hands
				// the result handler that value so onOk can tell whether anything changed.
				com.renvonix.BOM.ui.SplitBOMPage page = new com.renvonix.BOM.ui.SplitBOMPage(browser);
				
				object maxHeight = browser.getContext().getWorkspace().getProperty("BOM View Max Height");
				// A missing property, or one that is not a java.lang.Double, falls back to 0.0.
				double splitValue = !(maxHeight is java.lang.Double)?0.0:((java.lang.Double) maxHeight).doubleValue();
				
				page.setSplitValue(splitValue);
				
				com.renvonix.ui.StandardDialog dialog = new com.renvonix.ui.StandardDialog(browser, page, 67);
				dialog.showDialog(browser, new BOMSplitResultHandler(this, page, splitValue));
			}
			
			public override com.renvonix.utils.Alerter getAlerter(){
				
				com.renvonix.utils.Alerter alerter = browser.getContext().getChangeAlerter();
				
				return alerter;
			}
			
			/// <summary>
			/// Available only with advanced drawings enabled and a BOM table that has at least two
			/// records from getRecords(true). With no BOM session, the empty sequence gives size 0,
			/// so the command is unavailable; with one record it is also unavailable.
			/// </summary>
			public override bool isAvailable(){
				
				if (!browser.getContext().isAdvancedDrawingsEnabled()){
					return false;
				}
				
				com.fenvovio.jgl.Sequence records = new com.fenvovio.jgl.Array();
				
				com.renvonix.BOM.IBOMTableSession bomSession = browser.getContext().getSession().getBOMTableSession();
				if (bomSession != null){
					
					com.renvonix.BOM.IBOMTable bomTable = bomSession.getBOMTableWorkspace().getOwnedBOMTable();
					
					records = bomTable.getRecords(true);
				}
				
				int available;
				if (records.size() < 2){
					available = 0;
				}
				else{
					available = 1;
				}
				
				return available != 0;
			}
			
			public BOMSplitCommand(DrawingBrowser browser){
				
				this.browser = browser;
			}
			
			[com.ms.vjsharp.cor.InnerAttribute()]
			[com.ms.vjsharp.cor.JavaFlags(32)]
			public class BOMSplitResultHandler:com.renvonix.ui.DialogResultHandler{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				[com.ms.vjsharp.cor.JavaFlags(32770)]
				private DrawingCommandFactory.BOMSplitCommand command;
				[com.ms.vjsharp.cor.JavaFlags(16)]
				public readonly double originalSplitValue;
				[com.ms.vjsharp.cor.JavaFlags(16)]
				public readonly com.renvonix.BOM.ui.SplitBOMPage splitPage;
				
				/// <summary>
				/// Splits are re-applied when the value changed, or when the rows computed for the
				/// value differ in count from the current BOM views. For example, the same value
				/// 0.0 with 3 computed rows against 2 views still applies; the same value with 2
				/// rows and 2 views does nothing.
				/// </summary>
				public override void  onOk(){
					
					IDrawingSession session = command.browser.getContext().getSession();
					
					double splitValue = splitPage.getSplitValue();
					
					com.fenvovio.jgl.Sequence splitRows = session.getBOMViewSplitRows(session.getBOMTableSession(), false, splitValue);
					if (splitValue != originalSplitValue || splitRows.size() != session.getBOMViews().size()){
                        session.applyBOMViewSplits(splitValue);
					}
					
				}
				
				public BOMSplitResultHandler(DrawingCommandFactory.BOMSplitCommand command, com.renvonix.BOM.ui.SplitBOMPage splitPage, double originalSplitValue) {
					this.command = command;
					if (command == null)
						com.ms.vjsharp.lang.ObjectImpl.getClass(command);
					
					this.splitPage = splitPage;
					this.originalSplitValue = originalSplitValue;
				}
			}
		}
		
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class BOMUnrelateCommand:com.renvonix.ui.MenuCommand{
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DrawingBrowser browser;
			
			/// <summary>
			/// With no BOM views on the sheet, the BOM is unrelated without asking. Otherwise the
			/// warning box must return 6 before anything changes.
			/// </summary>
			public override void  execute(){
				
				com.fenvovio.jgl.Sequence bomViews = browser.getContext().getSession().getBOMViews();
				if (bomViews.isEmpty() || com.renvonix.ui.FlatMessageBox.show(browser, com.renvonix.executive.locale.LString.getLocalizedString("MSG_WARNING_UNRELATE_BOM_1"), com.renvonix.executive.locale.LString.getLocalizedString("MSG_UNRELATE_BOM"), 52) == 6){

                    // Clearing the BOM table unrelates it, and the BOM alerter is notified
                    // afterwards so dependents see the change.
                    browser.getContext().getSession().setBOMTable(null);

                    browser.getBOMAlerter().noteChanges();
				}
				
			}
			
			public override com.renvonix.utils.Alerter getAlerter(){
				
				com.renvonix.utils.Alerter alerter = browser.getContext().getChangeAlerter();
				
				return alerter;
			}
			
			public override bool isAvailable(){
				
				bool available = browser.getContext().isAdvancedDrawingsEnabled();
				
				return available;
			}
			
			/// <summary>
			/// True only while a BOM table session exists, the mirror of
			/// BOMRelateCommand.isRequired.
			/// </summary>
			public override bool isRequired(){
				
				int required;
				if (browser.getContext().getSession().getBOMTableSession() == null){
					required = 0;
				}
				else{
					required = 1;
				}
				
				bool result = required != 0;
				
				return result;
			}
			
			public BOMUnrelateCommand(DrawingBrowser browser){
				
				this.browser = browser;
			}
		}
		
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class ClearCellContentsCommand:com.renvonix.ui.MenuCommand{
			
			/// <summary>
			/// Captured once in the constructor, together with its selected-cell set, so execute
			/// and isAvailable act on this listener rather than on whichever listener is current
			/// later.
			/// </summary>
			private com.renvonix.drawing.app.DrawingTableListener listener;
			private com.fenvovio.jgl.HashSet selectedCells;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DrawingBrowser browser;
			
			public override void  execute(){

                // Clears the captured cells of the listener's table in the session, then clears
                // the listener's selection.
                browser.getContext().getSession().clearCellContents(listener.getDrawingTableAdapter().getDrawingTable(), selectedCells);
				
				listener.clearSelection();
				
			}
			
			public override bool isAvailable(){
				
				bool available = !selectedCells.isEmpty();
				
				return available;
			}
			
			/// <summary>
			/// Requires the active sheet viewer's current listener to be a DrawingTableListener,
			/// because the cast below is not checked.
			/// </summary>
			public ClearCellContentsCommand(DrawingBrowser browser){
				
				this.browser = browser;
				listener = (com.renvonix.drawing.app.DrawingTableListener) (object) this.browser.getActiveSheetViewer().getCurrentListener();
				selectedCells = listener.getSelectedCells();
				
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute()]
		public class CreateDependentViewsCommand:com.renvonix.ui.MenuCommand{
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DrawingBrowser browser;
			
			/// <summary>
			/// The selected element is cast to IDrawingView without a check. isRequired only
			/// reports true for a front principal view.
			/// </summary>
			public override void  execute(){
				
				object selected = browser.getContext().getCurrentFirstSelectedElement();
				
				com.renvonix.drawing.app.StandardDependentViewCreationPage page = new com.renvonix.drawing.app.StandardDependentViewCreationPage(browser, (IDrawingView) selected);
				if (page.showPageModal(browser) == 1){
					
					com.fenvovio.jgl.Sequence selectedViews = page.getSelectedViews();
					bool createDesignDimensions = page.getCreateDesignDimensions();
					bool showHiddenLines = page.getShowHiddenLines();
					bool showTangentEdges = page.getShowTangentEdges();
					// Every option is read from the page before it is disposed, because the
					// session call below needs them after the page is gone.
					bool createCenterMarks = page.getCreateCenterMarks();
					bool createCenterLines = page.getCreateCenterLines();
					bool createBendCenters = page.getCreateBendCenters();
					bool createHoleCallouts = page.getCreateHoleCallouts();
					bool createExternalThreadCallouts = page.getCreateExternalThreadCallouts();
					bool createCosmeticThreads = page.getCreateCosmeticThreads();
					bool createExplodedViewAuxData = page.getCreateExplodedViewAuxData();
					page.dispose();
					// The canvas is rendered once before the dependent views are created.
					browser.getActiveSheetViewer().getCanvas().render();
                    browser.getContext().getSession().createDependentViews(selectedViews, (IDrawingView) selected, createDesignDimensions, showHiddenLines, showTangentEdges, createCenterMarks, createCenterLines, createBendCenters, createHoleCallouts, createExternalThreadCallouts, createCosmeticThreads, createExplodedViewAuxData);
				}
				
			}
			
			public override com.renvonix.utils.Alerter getAlerter(){
				
				com.renvonix.utils.Alerter alerter = browser.getContext().getChangeAlerter();
				
				return alerter;
			}
			
			/// <summary>
			/// True only when the first selected element is an IPrincipalView that reports itself
			/// as the front view; anything else, including no selection, gives false.
			/// </summary>
			public override bool isRequired(){
				
				object selected = browser.getContext().getCurrentFirstSelectedElement();
				int required;
				if (!(selected is IPrincipalView) || !((IPrincipalView) selected).getIsFrontView()){
					required = 0;
				}
				else{
					required = 1;
				}
				
				bool result = required != 0;
				
				return result;
			}
			
			public CreateDependentViewsCommand(DrawingBrowser browser){
				
				this.browser = browser;
			}
		}
		
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class CustomToolbarsCommand:com.renvonix.ui.MenuCommand{
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DrawingBrowser browser;
			
			public override void  execute(){
				
				string profilePrefix = browser.getToolbarProfilePrefix();
				
				com.renvonix.ui.CustomToolbarsPage page = new com.renvonix.ui.CustomToolbarsPage(browser);
				
				page.ShowDialog();
				
				page.Dispose();
				
			}
			
			public CustomToolbarsCommand(DrawingBrowser browser){
				
				this.browser = browser;
			}
		}
		
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class SelectToolbarsCommand:com.renvonix.ui.MenuCommand{
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DrawingBrowser browser;
			
			public override void  execute(){
				
				string profilePrefix = browser.getToolbarProfilePrefix();
				
				// Drops the prefix's last character before building the mediator. For example, a
				// prefix of length 8 becomes its first 7 characters. An empty prefix gives a
				// negative length.
				com.renvonix.ui.CustomToolbarsMediator mediator = new com.renvonix.ui.CustomToolbarsMediator(com.ms.vjsharp.lang.StringImpl.substring(profilePrefix, 0, com.ms.vjsharp.lang.StringImpl.length(profilePrefix) - 1));
				new com.renvonix.ui.SelectToolbarsPage(browser, mediator).showPage();
			}
			
			public SelectToolbarsCommand(DrawingBrowser browser){
				
				this.browser = browser;
			}
		}
		
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class DeleteCommand:com.renvonix.ui.MenuCommand{
			
			private com.renvonix.utils.StandardEditAlerter alerter;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DrawingBrowser browser;
			
			/// <summary>
			/// A table listener deletes within the table. Any other listener deletes the edit
			/// alerter's objects, with checks for locked layers, BOM views and markup mode first.
			/// </summary>
			public override void  execute(){
				
				com.renvonix.ui.directX.GeometryListener listener = browser.getActiveSheetViewer().getCurrentListener();
				
				if (listener is com.renvonix.drawing.app.DrawingTableListener){
					
					IDrawingSession session = browser.getContext().getSession();
					com.renvonix.drawing.client.DrawingTableAdapter tableAdapter = ((com.renvonix.drawing.app.DrawingTableListener) (object) listener).getDrawingTableAdapter();
					
					int tableMode = tableAdapter.getTableMode();
					
					// Mode 0 removes the whole table and returns the listener to its default
					// state. Mode 1 is the cell-edit mode set by EditDrawingTableCommand and
					// clears the selected cells. Other modes do nothing.
					switch (tableMode){
						
						case 0:
                            session.removeDrawingTable(tableAdapter.getDrawingTable());
							((com.renvonix.drawing.app.DrawingTableListener) (object) listener).activateDefault();
							break;
						
						case 1:
                            session.clearCellContents(tableAdapter.getDrawingTable(), ((com.renvonix.drawing.app.DrawingTableListener) (object) listener).getSelectedCells());
							break;
					}
					
				}
				else{
					
					// The locked-element warning is only informational; deletion of whatever the
					// alerter still allows continues afterwards.
					if (alerter.tryingToDeleteLockedElements()){
						com.renvonix.ui.FlatMessageBox.show(com.renvonix.executive.locale.LString.getLocalizedString("MSG_DELETE_LOCKED_LAYER_1"), com.renvonix.executive.locale.LString.getLocalizedString("MSG_DELETE_LOCKED_LAYER_2"), 48);
					}
					
					com.fenvovio.jgl.Sequence deletable = alerter.getDeletableObjects();
					if (deletable != null){
						
						com.fenvovio.jgl.ForwardIterator iterator = deletable.start();
						// Asks before deleting a BOM view only while more than one BOM view
						// exists. A result of 7 for any one of them cancels the whole delete.
						while (!iterator.atEnd()){
							
							if (iterator.nextElement() is IBOMView && browser.getContext().getSession().getBOMViews().size() > 1 && com.renvonix.ui.FlatMessageBox.show(browser, com.renvonix.executive.locale.LString.getLocalizedString("MSG_WARNING_DELETE_BOMVIEW"), com.renvonix.executive.locale.LString.getLocalizedString("MSG_DELETE_BOMVIEW"), 52) == 7){
								return;
							}
							
						}
						
						// In markup-only mode, the delete stops unless every object passes
						// isMarkupModeCompatible.
						if (browser.canMarkupOnly() && !isMarkupModeCompatible(deletable)){
							return;
						}
						
					}
					
					com.fenvovio.jgl.Sequence sketchDeletable = alerter.getSketchDeletableObjects();
					// A plain alerter delete is used while sketching or when there are no
					// sketch-deletable objects. Otherwise the delete runs inside a changing
					// session with a wait cursor.
					if (browser.isSketching() || sketchDeletable.isEmpty()){
						alerter.delete();
					}
					else{
						
						IDrawingSession session = browser.getContext().getSession();
                        session.startChangingSession();
						com.ms.wfc.ui.Cursor oldCursor = browser.getCursor();

                        browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
						alerter.delete(browser.getBusyBodyContextObject());
						
						com.renvonix.drawing.ui.DrawingSceneBuilder sceneBuilder = browser.getActiveSheetViewer().getDrawingSceneBuilder();
						// Maps the sketch-deletable objects to their drafting components through
						// the scene builder before the session deletes them. The list is then
						// cleared so the same objects are not handed on a second time.
						com.fenvovio.jgl.HashMap draftingComponents = sceneBuilder.getAllDraftingComponents(sketchDeletable, true);
                        session.deleteDraftingObjects(draftingComponents, browser.getBusyBodyContextObject());

                        sketchDeletable.clear();

                        browser.setCursor(oldCursor);
                        session.stopChangingSession();
					}
					
				}
				
			}
			
			/// <summary>
			/// Collaboration is checked first, then markup mode, then whether the alerter or the
			/// current listener can delete.
			/// </summary>
			public override bool isAvailable(){
				com.fenvovio.jgl.Sequence deletable = alerter.getDeletableObjects();
				
				// if controlled by redlines and this user isn't the baton holder, don't allow deletes!
				if (browser.getEngineeringContext().isCollaborating() && !browser.getEngineeringContext().isBatonHolder()){
					// if the objects can be deleted and the first object has a redline holder
					if (deletable != null && deletable.front() is com.renvonix.engineering.IRedlineHolder){
						string userName = com.renvonix.client.ClientContext.getSingleton().getUserContext().getUser().getUserName();
						//	if the redline was created by this user
						com.renvonix.engineering.Redline redline = ((com.renvonix.engineering.IRedlineHolder)deletable.front()).getRedline();
						if (!com.ms.vjsharp.lang.StringImpl.equals(redline.getCreator(), userName))
							return false;
					}
					else
						return false;
				}
				
				bool available;
				// In markup-only mode, a null or incompatible deletable sequence makes the command
				// unavailable.
				if (browser.canMarkupOnly() && !isMarkupModeCompatible(deletable))
					available = false;
				else{
					// Either the alerter's own objects or the current listener's object can make
					// the command available.
					available = alerter.canDelete() || canDeleteObject();
				}
				
				return available;
			}
			
			private bool canDeleteObject()
			{
				com.renvonix.ui.directX.GeometryListener listener = browser.getActiveSheetViewer().getCurrentListener();
				
				return listener != null && listener.canDeleteObject();
			}
			
			/// <summary>
			/// Null gives false, and an empty sequence gives true. The first element that is not
			/// markup-editable decides the answer through isMarkupModeDeletable, and later elements
			/// are not looked at. For example, [editable, non-editable but deletable,
			/// non-deletable] gives true.
			/// </summary>
			private bool isMarkupModeCompatible(com.fenvovio.jgl.Sequence objects)
			{
				if (objects == null){
					
					return false;
				}
				
				com.renvonix.drawing.client.DrawingContext context = browser.getContext();
				
				com.fenvovio.jgl.ForwardIterator iterator = objects.start();
				while (!iterator.atEnd()){
					
					object element = iterator.nextElement();
					
					bool editable = context.isMarkupModeEditable(element);
					if (!editable){
						
						return context.isMarkupModeDeletable(element);
					}
					
				}
				
				return true;
			}
			
			public override com.renvonix.utils.Alerter getAlerter(){
				
				com.renvonix.utils.Alerter result = alerter;
				
				return result;
			}
			
			public DeleteCommand(DrawingBrowser browser){
				
				this.browser = browser;
				// The alerter is taken once from the browser and shared by execute, isAvailable
				// and getAlerter.
				alerter = this.browser.getEditAlerter();
				
			}
		}
		
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class EditDesignCommand:com.renvonix.ui.MenuCommand{
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DrawingBrowser browser;
			
			/// <summary>
			/// Works out which repository version to open in an editor from the type of the first
			/// selected element. If no version can be found, nothing is launched.
			/// </summary>
			public override void  execute(){
				
				com.renvonix.repository.RepositoryVersionReference version = null;
				
				object selected = browser.getContext().getCurrentFirstSelectedElement();
				if (selected is com.renvonix.drawing.client.ViewDesignInstance || selected is com.renvonix.drawing.client.ViewEdgeInstance){
					
					// An edge instance is replaced by the design instance that owns it, so both
					// cases resolve the same way.
					com.renvonix.drawing.client.ViewDesignInstance instance = !(selected is com.renvonix.drawing.client.ViewDesignInstance)?((com.renvonix.drawing.client.ViewEdgeInstance)selected).getOwner():(com.renvonix.drawing.client.ViewDesignInstance) selected;
					
					// A root instance opens the view's source version. A non-root instance opens
					// the current version of the item owning its design.
					version = !instance.isRoot()? instance.getDesign().getOwner().getCurrentVersion(): instance.getView().getSourceVersion();
				}
				else if (selected is IProjectedFHLSilhouetteEdge){
					
					IProjectedFHLSilhouetteEdge edge = (IProjectedFHLSilhouetteEdge) selected;
					
					com.renvonix.design.IDesignMember member = edge.getMember();
					// A silhouette edge with no member falls back to the view's source version.
					// Otherwise it opens the current version of the member's part.
					version = member == null? edge.getDrawingView().getSourceVersion(): member.getPart().getOwner().getCurrentVersion();
				}
				else if (selected is IProjectedSegment){
					
					IProjectedSegment segment = (IProjectedSegment) selected;
					
					IDrawingView drawingView = segment.getDrawingView();
					
					com.renvonix.design.IDesign design = drawingView.getDesign();
					// In an assembly view, the segment's member is looked up by GUID. If no member
					// matches, version stays null and nothing opens. Non-assembly views open their
					// source version.
					if (design is com.renvonix.design.IDesignAssembly){
						
						com.renvonix.design.IDesignMember member = ((com.renvonix.design.IDesignAssembly) (object) design).getMemberByGuid(segment.getMemberGuid(), true);
						if (member != null){
							version = member.getPart().getOwner().getCurrentVersion();
						}
						
					}
					else{
						version = drawingView.getSourceVersion();
					}
					
				}
				else if (selected is IDrawingView){
					version = ((IDrawingView)selected).getSourceVersion();
				}
				
				if (version != null){
					try{
						
						// Repository user errors are shown to the user as a warning. Any other
						// exception is only logged.
						com.renvonix.repository.app.RepositoryCommandFactory.launchEditorForItem(null, version.getRepositoryItemReference(), browser.getBusyBodyContextObject(), browser);
						
					}
					catch (com.renvonix.repository.RepositoryUserException userException){
						
						com.renvonix.ui.FlatMessageBox.show(userException.getMessage(), com.renvonix.executive.locale.LString.getLocalizedString("DLG_ProblemReporter_WarningCaption"), 48);
						
					}
					catch (System.Exception exception){
						
						com.renvonix.utils.ApplicationContext.logException(exception);
					}
					
				}
				
			}
			
			public EditDesignCommand(DrawingBrowser browser){
				
				this.browser = browser;
			}
		}
		
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class EditDimensionCommand:com.renvonix.ui.MenuCommand{
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DrawingBrowser browser;
			
			/// <summary>
			/// For a projected design dimension, the active view's configuration is activated
			/// before the dimension is updated. The rollover is cast to IBlockDimension without a
			/// check.
			/// </summary>
			public override void  execute(){
				
				com.renvonix.ui.directX.GeometryListener listener = browser.getViewer().getCurrentListener();
				
				if (listener is com.renvonix.drawing.app.DraftingListener){
				
					com.renvonix.drawing.app.DraftingListener draftingListener = (com.renvonix.drawing.app.DraftingListener) (object) listener;
					
					com.renvonix.engineering.IBlockDimension dimension = (com.renvonix.engineering.IBlockDimension) draftingListener.getContextRollover();
					
					if (dimension.isProjectedDesignDimension()){
						
						IDrawingView activeView = ((com.renvonix.drawing.client.DraftingContext) (object) draftingListener.getContext()).getActiveView();
						
						if (activeView != null){
							activeView.activateViewConfiguration(true);
						}
					}
					
					draftingListener.updateDimension(dimension, null, true);
				}
				
			}
			
			public override bool isAvailable(){
				
				com.renvonix.ui.directX.GeometryListener listener = browser.getViewer().getCurrentListener();
				int available;
				// Available only when the current listener is a BlockListener whose context
				// rollover is an IBlockDimension.
				if (!(listener is com.renvonix.engineering.app.BlockListener) || !(((com.renvonix.engineering.app.BlockListener) (object) listener).getContextRollover() is com.renvonix.engineering.IBlockDimension)){
					available = 0;
				}
				else{
					available = 1;
				}
				
				bool result = available != 0;
				
				return result;
			}
			
			public EditDimensionCommand(DrawingBrowser browser){
				
				this.browser = browser;
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute()]
		public class EditDrawingTableCommand:com.renvonix.ui.MenuCommand{
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DrawingBrowser browser;
			
			public override void  execute(){
				
				com.renvonix.ui.directX.GeometryListener listener = browser.getActiveSheetViewer().getCurrentListener();
				
				// Switches a table listener into mode 1, the cell-edit mode that DeleteCommand
				// answers by clearing the selected cells; other listeners are left alone.
				if (listener is com.renvonix.drawing.app.DrawingTableListener){
					((com.renvonix.drawing.app.DrawingTableListener) (object) listener).setTableMode(1, true, null, -1);
				}
				
			}
			
			public EditDrawingTableCommand(DrawingBrowser browser){
				
				this.browser = browser;
			}
		}
		
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class EditEquationCommand:com.renvonix.ui.MenuCommand{
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DrawingBrowser browser;
			
			public override void  execute(){
				
				new com.renvonix.engineering.ui.EquationEditorPage(browser).showEditorPage(true);
			}
			
			/// <summary>
			/// Always available, with no state checked.
			/// </summary>
			public override bool isAvailable(){
				
				bool available = true;
				
				return available;
			}
			
			public EditEquationCommand(DrawingBrowser browser){
				
				this.browser = browser;
			}
		}
		
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public partial class HideSelectionCommand:com.renvonix.ui.MenuCommand{
			
			private com.fenvovio.jgl.HashMap viewMemberMap;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DrawingBrowser browser;
			
			public override void  execute(){
				
				com.renvonix.drawing.client.DrawingContext context = browser.getContext();
				com.fenvovio.jgl.Sequence selection = context.getCurrentSelectedElements();
				
				// Toggles hiding: the selection is hidden when isActive(selection) is false and
				// shown again when it is true.
				bool hide = !isActive(selection);
				
				DrawingCommandFactory.implementHideSelection(browser, hide);
				
			}
			
			public override bool isStateful(){
				
				bool stateful = true;
				
				return stateful;
			}
			
			/// <summary>
			/// Reports the negation of isActive(selection) for the current selection, so the menu
			/// state and execute's hide flag are always equal.
			/// </summary>
			public override bool isActive(){
				
				bool active = !isActive(browser.getContext().getCurrentSelectedElements());
				
				return active;
			}
			
			/// <summary>
			/// True as soon as one selected element qualifies: a projected segment or view design
			/// instance whose view shows an assembly, or any sheet inhabitant. An empty selection
			/// gives false.
			/// </summary>
			public override bool isAvailable(){
				
				com.fenvovio.jgl.Sequence selection = browser.getContext().getCurrentSelectedElements();
				
				com.fenvovio.jgl.ForwardIterator iterator = selection.start();
				while (iterator.hasMoreElements()){
					
					object element = iterator.nextElement();
					if (element is IProjectedSegment && ((IProjectedSegment)element).getDrawingView().getDesign() is com.renvonix.design.IDesignAssembly){
						
						return true;
					}
					else if (element is com.renvonix.drawing.client.ViewDesignInstance && ((com.renvonix.drawing.client.ViewDesignInstance)element).getView().getDesign() is com.renvonix.design.IDesignAssembly){
						
						return true;
					}
					else if (element is ISheetInhabitant){
						
						return true;
					}
					
				}
				
				return false;
			}
		}
	}
}
