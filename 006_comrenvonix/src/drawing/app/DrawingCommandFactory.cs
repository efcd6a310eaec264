/*
 * Menu commands for the drawing browser, mostly nested MenuCommand types that read the current
 * selection or active sheet from the browser's context and pass the change to the drawing session.
 * Hatch editing and sheet modification both load a shared mediator, show a modal page and commit
 * only after OK. Sheet modification commits in a separate result handler that the page calls back;
 * the handler writes its outcome into the owning command's flags. The BOM commands gate themselves
 * on advanced drawings being enabled and on the session's BOM table state. Each availability,
 * active and required check is recomputed from the context on every call.
 */
using System.ComponentModel ;

using com.renvonix.admin ;
using com.renvonix.app ;
using com.renvonix.BOM ;
using com.renvonix.client ;
using com.renvonix.design ;
using com.renvonix.drawing.client ;
using com.renvonix.engineering ;
using com.renvonix.engineering.app ;
using com.renvonix.engineering.client ;
using com.renvonix.executive.locale ;
using com.renvonix.geometry ;
using com.renvonix.net ;
using com.renvonix.repository ;
using com.renvonix.repository.client ;
using com.renvonix.topology ;
using com.renvonix.ui ;
using com.renvonix.utils ;
using com.ms.vjsharp.lang ;
using com.fenvovio.jgl ;
using java.lang ;

using Cursor = com.ms.wfc.ui.Cursor ;
using Container = com.fenvovio.jgl.Container;

namespace com.renvonix.drawing.app
{
	public partial class DrawingCommandFactory
	{
		public partial class ModifyHatchCommand : MenuCommand
		{
			public override void execute()
			{
				// The first selected element decides which hatch is edited: a section view's root
				// hatch, an assembly instance's hatch keyed by its GUID path, or a part instance's
				// hatch keyed by its design member. A selection that is none of these fails the
				// ViewPartInstance cast in the last branch.
				object selectedObject = browser.getEngineeringContext().getCurrentFirstSelectedElement();
				ISectionView sectionView = null;
				Hatch t_hatch = null;
				// Key passed to updateHatch. It stays null when a whole section view is edited;
				// otherwise it holds the GUID path or member naming the instance whose hatch is
				// changed.
				object id = null;
				// Set only for a whole section view whose design is an assembly, and handed to the
				// hatch page.
				bool isSectionAssemblyView = false;
				if ( selectedObject is ISectionView ) 
				{
					sectionView = (ISectionView)selectedObject;
					t_hatch = sectionView.getRootHatch();
					if (sectionView.getDesign() is IDesignAssembly ) 
					{
						isSectionAssemblyView = true;
					}
				} 
				else if ( selectedObject is ViewAssemblyInstance ) 
				{
					ViewAssemblyInstance inst = (ViewAssemblyInstance)selectedObject;
					Sequence guidPath = inst.getGuidPath();
					id = guidPath;
					sectionView = (ISectionView)inst.getView();
					t_hatch = sectionView.getHatch(guidPath);
				}
				else // part
				{
					ViewPartInstance inst = (ViewPartInstance)selectedObject;
					IDesignMember member = inst.getMember();
					id = member;
					sectionView = (ISectionView)inst.getView();
					t_hatch = sectionView.getHatch(member);
				}

				// The mediator comes from the drawing context and is shared, so it is reloaded
				// with this view's hatch and angle settings before each page is shown.
				HatchPropertiesMediator mediator = ((DrawingContext)browser.getEngineeringContext()).getHatchPropertiesMediator();
				mediator.setHatch(t_hatch);
				mediator.setAutoOffsetHatchAngles(sectionView.getAutoOffsetHatchAngles());
				mediator.setHatchingAngleOffset(sectionView.getHatchingAngleOffset());
				
				HatchPropertiesPage page = new HatchPropertiesPage(browser, mediator, isSectionAssemblyView);
				
				// A result of 1 commits, but only when the mediator reports canCommit. Any other
				// result calls cancel on the mediator instead.
				int result = page.showPageModal(browser);
				if (result == 1)
				{
					if (mediator.canCommit())
					{
						browser.getContext().getSession().updateHatch(sectionView, mediator.getHatch(), mediator.getAutoOffsetHatchAngles(), mediator.getHatchingAngleOffset(), id);
					}
				}
				else
				{
					mediator.cancel();
				}
			}

			/// <summary>
			/// Offered for a selected section view and for an assembly instance in a section view.
			/// A part instance qualifies only when its section view's design is an assembly, so
			/// parts in a part section view give false.
			/// </summary>
			public override bool isRequired()
			{
				object selectedObject = browser.getContext().getCurrentFirstSelectedElement();
				bool required;
				if (selectedObject is ISectionView)
				{
					required = true;
				}
				else
				{
					if (selectedObject is ViewAssemblyInstance)
					{
						ViewAssemblyInstance t_assemblyInstance = (ViewAssemblyInstance)selectedObject;
						if (t_assemblyInstance.getView() is ISectionView)
						{
							required = true;
							return required;
						}
					}
					if (selectedObject is ViewPartInstance)
					{
						ViewPartInstance t_partInstance = (ViewPartInstance)selectedObject;
						if (t_partInstance.getView() is ISectionView)
						{
							ISectionView t_sectionView = (ISectionView)t_partInstance.getView();
							if (t_sectionView.getDesign() is IDesignAssembly)
							{
								required = true;
								return required;
							}
						}
					}
					required = false;
				}
				return required;
			}
		}

		/// <summary>
		/// Shows the sheet page for the active sheet and leaves applying the choice to
		/// ModifySheetResultHandler. That handler sets modified and creatingEmptyDrawing when OK is
		/// pressed, and callers read them through hasModified and isCreatingEmptyDrawing after the
		/// page closes.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(41)]
		public class ModifySheetCommand : MenuCommand
		{
			private DrawingBrowser browser;

			private StandardBrowser owner;

			private bool modified;

			private bool creatingEmptyDrawing;

			private bool isModifyingSheet;

			private bool ignorePlacement;

			/// <summary>
			/// Leaves isModifyingSheet false, so execute skips setUpForModification and the result
			/// handler skips the clash checks.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(2)]
			public ModifySheetCommand(DrawingBrowser browser, StandardBrowser owner)
			{
				this.browser = browser;
				this.owner = owner;
			}

			/// <summary>
			/// The browser also serves as owner of the page and of the clash dialogs.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(2)]
			public ModifySheetCommand(DrawingBrowser browser, bool isModifyingSheet)
			{
				this.browser = browser;
				this.owner = browser;
				this.isModifyingSheet = isModifyingSheet;
			}

			/// <summary>
			/// Tells whether the template chosen in the mediator differs from the one the active
			/// sheet uses. A blank sheet choice gives false. A sheet that is blank, or whose
			/// template string is null or empty, gives true. Otherwise the sheet's version
			/// reference is compared with the thumbnail's reference, which is resolved to its
			/// current version unless it is a file reference. For example, a sheet on version A
			/// with version B chosen gives true.
			/// </summary>
			private bool checkForClashingTemplateProperties()
			{
				IDrawingSheet tempIDrawingSheet2 = this.browser.getContext().getActiveDrawingSheet();
				DrawingTemplateMediator tempDrawingTemplateMediator = this.browser.getContext().getDrawingTemplateMediator();
				bool result;
				if (tempDrawingTemplateMediator.useBlankSheet())
				{
					result = false;
				}
				else
				{
					if (tempIDrawingSheet2.getUseBlankSheet())
					{
						result = true;
					}
					else
					{
						object templateReference = tempIDrawingSheet2.getTemplateStringReference();
						// An empty string is treated like a missing reference and is not parsed.
						RepositoryReference repositoryReference = (templateReference == null || ((string) templateReference).Length == 0) ? null : RepositoryVersionReference.fromString((string) templateReference);
						if (repositoryReference == null)
						{
							result = true;
						}
						else
						{
							RepositoryVersionReference tempRepositoryVersionReference = (RepositoryVersionReference)repositoryReference;
							// With no thumbnail there is nothing to compare, so the templates
							// count as differing.
							ItemThumbnail tempItemThumbnail = tempDrawingTemplateMediator.getTemplateThumbnail();
							if (tempItemThumbnail != null)
							{
								RepositoryReference tempRepositoryReference = tempItemThumbnail.getRepositoryReference();
								if (!tempRepositoryReference.isFileReference())
								{
									tempRepositoryReference = tempItemThumbnail.getCurrentVersion().getRepositoryReference();
								}
								result = (!tempRepositoryVersionReference.Equals(tempRepositoryReference));
							}
							else
							{
								result = true;
							}
						}
					}
				}
				return result;
			}

			public override void execute()
			{
				IDrawingSession tempIDrawingSession = this.browser.getContext().getSession();
				IDrawingSheet tempSheet = this.browser.getContext().getActiveDrawingSheet();
				DrawingTemplateMediator tempMediator = this.browser.getContext().getDrawingTemplateMediator();
				// Only when modifying is the shared mediator primed from the existing sheet;
				// otherwise it is not reset here.
				if (this.isModifyingSheet)
				{
					tempMediator.setUpForModification(tempSheet);
				}
				SheetPage tempPage = new SheetPage(this.browser, this.isModifyingSheet, true);
				tempPage.setIgnorePlacement(this.ignorePlacement);
				if (this.isModifyingSheet)
				{
					tempPage.disableCreatingEmptyDrawing(false);
				}
				// The handler receives the session, sheet and mediator read above. All changes
				// happen in its onOk, not in execute.
				tempPage.showPageModal(this.owner, new DrawingCommandFactory.ModifySheetCommand.ModifySheetResultHandler(this, tempMediator, tempIDrawingSession, tempSheet, tempPage));
			}

			public virtual bool hasModified()
			{
				return this.modified;
			}

			public virtual bool isCreatingEmptyDrawing()
			{
				return this.creatingEmptyDrawing;
			}

			/// <summary>
			/// Stored here and later passed to both the sheet page and the fill-in page.
			/// </summary>
			public virtual void setIgnoreDialogPlacement(bool ignorePlacement)
			{
				this.ignorePlacement = ignorePlacement;
			}

			/// <summary>
			/// Makes sure the profile holds a Hatch Pattern object. When it is missing, the pattern
			/// is looked up by the Hatch Pattern Name value. The manager's default is used when
			/// there is no name or no pattern of that name. An existing Hatch Pattern value is left
			/// as is.
			/// </summary>
			private void upgradeProfileHatchPattern(Profile templateProfile)
			{
				object hatchPattern = templateProfile.getValue("Hatch Pattern");
				if (hatchPattern == null)
				{
					HatchPatternManager tempMgr = new HatchPatternManager();
					HatchPattern anyPattern = null;
					hatchPattern = templateProfile.getValue("Hatch Pattern Name");
					if (hatchPattern != null)
					{
						anyPattern = tempMgr.getPattern(com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(hatchPattern));
					}
					if (anyPattern == null)
					{
						anyPattern = tempMgr.getDefaultPattern();
					}
					templateProfile.setValue("Hatch Pattern", anyPattern);
				}
			}

		    /// <summary>
		    /// Holds the values execute captured. onOk also reads the command's private fields and
		    /// sets its modified and creatingEmptyDrawing flags.
		    /// </summary>
		    [com.ms.vjsharp.cor.InnerAttribute]
			[com.ms.vjsharp.cor.JavaFlags(32)]
			public class ModifySheetResultHandler : DialogResultHandler
			{
				[EditorBrowsable(EditorBrowsableState.Never)]
				[com.ms.vjsharp.cor.JavaFlags(32770)]
				private ModifySheetCommand command;

				[com.ms.vjsharp.cor.JavaFlags(16)]
				public readonly DrawingTemplateMediator mediator;

				[com.ms.vjsharp.cor.JavaFlags(16)]
				public readonly IDrawingSession session;

				[com.ms.vjsharp.cor.JavaFlags(16)]
				public readonly SheetPage page;

				[com.ms.vjsharp.cor.JavaFlags(16)]
				public readonly IDrawingSheet sheet;

				/// <summary>
				/// With a template, this may ask about clashes, gather tagged field values, call
				/// modifySheet with the template version, and then rewrite workspace properties and
				/// entity layers. With a blank sheet it calls modifySheet with the blank sheet
				/// index instead. Returning early from a clash dialog leaves the sheet and both
				/// flags unchanged.
				/// </summary>
				public override void onOk()
				{
					IBlockDefinition newTemplateBlockDefinition = !this.mediator.useBlankSheet() ? this.mediator.getTemplateBlockDefinition() : null;
					Sequence fillinSmartNoteResults = null;
					if (newTemplateBlockDefinition != null)
					{
						// Both start true and are cleared only by the clash dialogs below. They
						// are passed to modifySheet and to prepareNewEntityLayers.
						bool overridePreExistingTemplateProperties = true;
						bool overridePreExistingLayersProperties = true;
						OrderedMap clashingDSMap = new OrderedMap();
						// The layers are captured before modifySheet runs and handed to
						// prepareNewEntityLayers after the sheet change.
						Sequence oldLayers = this.mediator.getEntityLayers();
						Sequence oldLayerNames = DrawingCommandFactory.getEntityLayersNames(oldLayers);
						Sequence oldLayerIDs = DrawingCommandFactory.getEntityLayersIDs(oldLayers);
						// Clash dialogs appear only when modifying an existing sheet whose
						// template differs from the chosen one. Otherwise clashingDSMap stays an
						// empty map.
						if (this.command.isModifyingSheet && this.command.checkForClashingTemplateProperties())
						{
							OrderedMap clashingTemplateDimStyles = this.mediator.getClashingTemplateDimStyles();
							if (clashingTemplateDimStyles.size() > 0)
							{
								ClashingTemplateDimStylesDialog tempDial1 = new ClashingTemplateDimStylesDialog(this.command.browser, clashingTemplateDimStyles);
								StandardDialog tempSDial1 = new StandardDialog(this.command.owner, tempDial1, 0);
								tempDial1.dialog = tempSDial1;
								tempSDial1.showDialog();
								int tempReqAc1 = tempDial1.requestedAction;
								// Action 2 leaves onOk before anything changes. Action 0 clears
								// overridePreExistingTemplateProperties, and any other value keeps
								// it true.
								if (tempReqAc1 == 2)
								{
									return;
								}
								if (tempReqAc1 == 0)
								{
									overridePreExistingTemplateProperties = false;
								}
							}
							clashingDSMap = this.mediator.getClashingAndNewEntityLayers(oldLayerNames);
							Sequence clashingEL = this.mediator.getClashingEntityLayers(clashingDSMap);
							if (clashingEL.size() > 0)
							{
								ClashingEntityLayersDialog tempDial2 = new ClashingEntityLayersDialog(this.command.browser, clashingEL);
								StandardDialog tempSDial2 = new StandardDialog(this.command.owner, tempDial2, 0);
								tempDial2.dialog = tempSDial2;
								tempSDial2.showDialog();
								int clashingELReqAct = tempDial2.requestedAction;
								// This dialog clears its flag on action 1, not 0; action 2 again
								// leaves onOk.
								if (clashingELReqAct == 2)
								{
									return;
								}
								if (clashingELReqAct == 1)
								{
									overridePreExistingLayersProperties = false;
								}
							}
						}
						// If no definition is fillable, the page is not shown and its instances
						// are used directly. If the page is shown and not closed with 1, plain
						// labels from getLabels are used instead.
						Sequence tagFieldDefs1 = newTemplateBlockDefinition.getTaggedFieldDefinitions();
						if (!tagFieldDefs1.isEmpty())
						{
							FillinSmartNotePage page = new FillinSmartNotePage(tagFieldDefs1);
							page.setIgnorePlacement(this.command.ignorePlacement);
							if (!page.hasFillableTaggedFieldDefinitions() || page.showPageModal(this.command.browser) == 1)
							{
								fillinSmartNoteResults = page.getTaggedFieldInstances();
							}
							else
							{
								fillinSmartNoteResults = DrawingCommandFactory.getLabels(tagFieldDefs1);
							}
						}
						// The template work below runs only with a thumbnail, though the modified
						// flag is still set at the end.
						ItemThumbnail newTemplateThumbnail = !this.mediator.useBlankSheet() ? this.mediator.getTemplateThumbnail() : null;
						if (newTemplateThumbnail != null)
						{
							RepositoryReference tempRepositoryReference1 = newTemplateThumbnail.getRepositoryReference();
							// Non-file references are resolved to the current version before the
							// cast, so a version reference is what modifySheet receives.
							if (!tempRepositoryReference1.isFileReference())
							{
								tempRepositoryReference1 = newTemplateThumbnail.getCurrentVersion().getRepositoryReference();
							}
							RepositoryVersionReference t_templateVersionReference = (RepositoryVersionReference)tempRepositoryReference1;
							this.session.modifySheet(this.sheet, t_templateVersionReference, 0, false, this.mediator.getNumerator(), this.mediator.getDenominator(), this.mediator.getSheetName(), fillinSmartNoteResults, ClientContext.getSingleton().getUserContext(), this.mediator.getPageSize(), overridePreExistingTemplateProperties);
							// The template's profile becomes the workspace properties. The
							// workspace name is copied into it first, and its hatch pattern is
							// upgraded so a Hatch Pattern object is present.
							Profile tempProfile1 = this.mediator.getProperties();
							if (tempProfile1 != null)
							{
								this.command.upgradeProfileHatchPattern(tempProfile1);
								tempProfile1.setValue("name", this.session.getWorkspace().getProperties().getValue("name"));
								// Retain the workspace's default DimensionStyleId when applying
								// a template.
								Integer tempParameterInt1 = new Integer(this.session.getWorkspace().getDefaultDimStyleId());
								// The workspace default ID captured above is read before
								// setWorkspaceProperties overwrites it. When the session has no
								// modified template default, 999 is written and
								// resetDefaultDimensionStyle then restores the captured ID.
								// Otherwise the modified default is written and no reset follows.
								Integer ModifiedTemplateDefaultDimStyleId = this.session.getModifiedTemplateDefaultDimStyleId();
								if (ModifiedTemplateDefaultDimStyleId == null)
								{
									tempProfile1.setValue("Default Dimension Style Id", new Integer(999));
								}
								else
								{
									tempProfile1.setValue("Default Dimension Style Id", ModifiedTemplateDefaultDimStyleId);
								}
								this.session.setWorkspaceProperties(tempProfile1);
								
								//allow for the "Null" DSTyleId held in the template,
								//done after the properties so as to not disturb the DSObjects
								//mapping
								if (ModifiedTemplateDefaultDimStyleId == null)
								{
									this.session.resetDefaultDimensionStyle(tempParameterInt1);
								}

							}
							// Layers are rebuilt only if the mediator had any before the change.
							// clashingDSMap is empty when no clash check ran.
							if (oldLayers != null && oldLayers.size() > 0)
							{
								Sequence entityLayersToSet = this.session.prepareNewEntityLayers(oldLayers, oldLayerNames, oldLayerIDs, clashingDSMap, overridePreExistingLayersProperties);
								this.session.setEntityLayers(entityLayersToSet);
							}
							// Called last, with null for both other arguments, after the template
							// and properties are applied.
							this.session.updateDesignTaggedFields(this.sheet, null, null);
						}
					}
					else
					{
						// Blank sheet path: no template reference, the mediator's blank sheet
						// index, the blank flag true, fill-in results still null, and overriding
						// set to false.
						this.command.browser.getContext().getSession().modifySheet(this.sheet, null, this.mediator.getBlankSheetIndex(), true, this.mediator.getNumerator(), this.mediator.getDenominator(), this.mediator.getSheetName(), fillinSmartNoteResults, ClientContext.getSingleton().getUserContext(), this.mediator.getPageSize(), false);
					}
					this.command.modified = true;
					// Read from the page that was just accepted.
					this.command.creatingEmptyDrawing = this.page.isCreatingEmptyDrawing();
				}

				public ModifySheetResultHandler(ModifySheetCommand command, DrawingTemplateMediator mediator, IDrawingSession session, IDrawingSheet sheet, SheetPage page)
				{
					this.command = command;
					if (command == null)
					{
						com.ms.vjsharp.lang.ObjectImpl.getClass(command);
					}
					this.mediator = mediator;
					this.session = session;
					this.sheet = sheet;
					this.page = page;
				}
			}
		}

		/// <summary>
		/// Holder tying a projected edge or face target to the GUID of its source member, a drawing
		/// view and a remote source object. Its fields are public and mutable.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(42)]
		private class ProjectedTopologyInfo
		{
			public IEdge edgeTarget;

			public IFace faceTarget;

			public Guid sourceMemberGuid;

			public IDrawingView drawingView;

			public IRemote sourceObject;

			public ProjectedTopologyInfo(IEdge edgeTarget, IFace faceTarget, Guid sourceMemberGuid, IDrawingView drawingView, IRemote sourceObject)
			{
				this.edgeTarget = null;
				this.faceTarget = null;
				this.sourceMemberGuid = null;
				this.drawingView = null;
				this.sourceObject = null;
				this.edgeTarget = edgeTarget;
				this.faceTarget = faceTarget;
				this.sourceMemberGuid = sourceMemberGuid;
				this.drawingView = drawingView;
				this.sourceObject = sourceObject;
			}

			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Makes the active sheet the only selection. While sketching, it also clears the
		/// engineering selection and returns the viewer to its default listener; otherwise it
		/// installs a fresh DefaultPlugin. isActive is true while sketching.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class ActivateSheetCommand : MenuCommand
		{
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DrawingBrowser browser;

			public override void execute()
			{
				this.browser.getContext().clearSelection();
				this.browser.getContext().select(this.browser.getContext().getActiveDrawingSheet());
				if (this.browser.isSketching())
				{
					this.browser.getEngineeringContext().clearSelection();
					this.browser.getViewer().activateDefaultListener();
				}
				else
				{
					this.browser.setSketchPlugin(new engineering.app.DefaultPlugin(), true);
				}
			}

			public override bool isActive()
			{
				return this.browser.isSketching();
			}

			public ActivateSheetCommand(DrawingBrowser b)
			{
				browser = b;
			}
		}

		/// <summary>
		/// Toggles the selected aligned view: an aligned view has its alignment broken and an
		/// unaligned one has it restored. Being stateful, its isActive reports the current aligned
		/// state.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class BreakAlignmentCommand : MenuCommand
		{
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DrawingBrowser browser;

			public override void execute()
			{
				object t_element = this.browser.getContext().getCurrentFirstSelectedElement();
				IDrawingSession t_session = this.browser.getContext().getSession();
				if (t_element is IAlignedView)
				{
					IAlignedView t_view = (IAlignedView)t_element;
					if (t_view.isAligned())
					{
						t_session.breakAlignment(t_view);
					}
					else
					{
						t_session.restoreAlignment(t_view);
					}
				}
			}

			public override bool isStateful()
			{
				return true;
			}

			public override bool isActive()
			{
				bool result;
				if (this.browser.getContext().getCurrentFirstSelectedElement() is IAlignedView)
				{
					IAlignedView tempIAlignedView1 = (IAlignedView)this.browser.getContext().getCurrentFirstSelectedElement();
					result = tempIAlignedView1.isAligned();
				}
				else
				{
					result = false;
				}
				return result;
			}

			/// <summary>
			/// Available only when the view and its reference inhabitant sit on the same sheet,
			/// compared with Equals. Any other selection gives false.
			/// </summary>
			public override bool isAvailable()
			{
				bool result = false;
				object t_element = this.browser.getContext().getCurrentFirstSelectedElement();
				if (t_element is IAlignedView)
				{
					IAlignedView t_iav = (IAlignedView)t_element;
					result = t_iav.getSheet().Equals(t_iav.getReferenceInhabitant().getSheet());
				}
				return result;
			}

			public BreakAlignmentCommand(DrawingBrowser b)
			{
				browser = b;
			}
		}

		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class BOMEditTableCommand : MenuCommand
		{
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DrawingBrowser browser;

			public override void execute()
			{
				// isAvailable is checked again here, so without a BOM table session the command
				// does nothing.
				if (this.isAvailable())
				{
					Cursor tempCursor1 = this.browser.getCursor();
					try
					{
						// The wait cursor is set inside try, so the finally block restoring the
						// saved cursor always runs.
						this.browser.setCursor(Cursor.WAIT);
						IBOMTableSession tempSession2 = this.browser.getContext().getSession().getBOMTableSession();
						RepositoryVersionReference tempSessionVersion = tempSession2.getCurrentVersion();
						ClientShell tempShell = (ClientShell)this.browser.getCommandShell();
						// A stored, non-temporary version is checked out before the editor opens,
						// using the repository user context of the drawing session that owns the
						// BOM session. Temporary or missing versions skip checkout.
						if (tempSessionVersion != null && !tempSessionVersion.isTemporaryReference())
						{
							RepositoryIdentifier tempRepositoryIdentifier = tempSessionVersion.getRepositoryIdentifier();
							IDrawingSession tempDrawingSession = (IDrawingSession)tempSession2.getRootSession();
							UserContext tempUserContext = tempDrawingSession.getRepositoryUserContext(tempRepositoryIdentifier);
							RepositoryContext.getSingleton().checkOutItem(tempUserContext, tempSessionVersion, true);
						}
						tempShell.launchBOMEditorOnExistingSession(this.browser.getBusyBodyContextObject(), tempSession2, true, true, false, null);
						return;
					}
					catch (System.Exception e)
					{
						// Failures, including a failed checkout, are wrapped and reported, not
						// rethrown.
						Throwable f = ThrowableWrapper.wrapThrowable(e);
						ApplicationContext.report(f);
						return;
					}
					finally
					{
						this.browser.setCursor(tempCursor1);
					}
				}
			}

			public override Alerter getAlerter()
			{
				return this.browser.getContext().getChangeAlerter();
			}

			public override bool isAvailable()
			{
				bool result;
				// Both advanced drawings and an existing BOM table session are required.
				if (this.browser.getContext().isAdvancedDrawingsEnabled() && this.browser.getContext().getSession().getBOMTableSession() != null)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}

			public BOMEditTableCommand(DrawingBrowser b)
			{
				browser = b;
			}
		}

		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class BOMInsertCalloutCommand : MenuCommand
		{
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DrawingBrowser browser;

			/// <summary>
			/// Toggles the callout tool. If the mediator is active with no dialog showing, it is
			/// deactivated. Otherwise the mediator is reset with no source holder and commit false,
			/// the callout listener is activated, and the insertion dialog is shown unless the
			/// option turns it off.
			/// </summary>
			public override void execute()
			{
				CalloutAnnotationMediator mediator = this.browser.getContext().getCalloutAnnotationMediator();
				if (mediator.isActive() && !mediator.isShowingDialog())
				{
					mediator.deactivate();
				}
				else
				{
					mediator.setSourceAnnotationHolder(null);
					mediator.setCommitStatus(false);
					this.browser.activateCalloutListener(mediator);
					Profile generalOptions = (Profile)ClientContext.getSingleton().getUserProfile().getValue(IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY);
					object calloutInsertDialog = generalOptions.getValue("Show Callout Insertion Dialog");
					// Only a Boolean false hides the dialog; a missing or non-Boolean value shows
					// it.
					bool showInsertDialog = !(calloutInsertDialog is Boolean) || ((Boolean)calloutInsertDialog).booleanValue();
					if (showInsertDialog)
					{
						CalloutAnnotationPage.show(this.browser);
					}
				}
			}

			public override Alerter getAlerter()
			{
				return this.browser.getContext().getChangeAlerter();
			}

			public override bool isActive()
			{
				CalloutAnnotationMediator tempCalloutAnnotationMediator = this.browser.getContext().getCalloutAnnotationMediator();
				return tempCalloutAnnotationMediator.isActive();
			}

			public override bool isAvailable()
			{
				// Scans every sheet for a drawing view. The break leaves only the inner loop, so
				// later sheets are still scanned, but the flag stays true once set.
				bool hasDrawingView = false;
				Sequence tempSequence1 = this.browser.getContext().getDrawing().getSheets();
				ForwardIterator tempForwardIterator1 = tempSequence1.start();
				while (!tempForwardIterator1.atEnd())
				{
					IDrawingSheet tempIDrawingSheet2 = (IDrawingSheet)tempForwardIterator1.nextElement();
					Sequence tempSequence2 = tempIDrawingSheet2.getInhabitants();
					ForwardIterator tempForwardIterator2 = tempSequence2.start();
					while (!tempForwardIterator2.atEnd())
					{
						ISheetInhabitant tempISheetInhabitant3 = (ISheetInhabitant)tempForwardIterator2.nextElement();
						if (tempISheetInhabitant3 is IDrawingView)
						{
							hasDrawingView = true;
							break;
						}
					}
				}
				bool result;
				if (this.browser.getContext().isAdvancedDrawingsEnabled() && hasDrawingView && this.browser.getContext().getSession().getBOMTableSession() != null)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}

			public override bool isStateful()
			{
				return true;
			}

			public BOMInsertCalloutCommand(DrawingBrowser b)
			{
				browser = b;
			}
		}

		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class BOMInsertViewCommand : MenuCommand
		{
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DrawingBrowser browser;

			public override void execute()
			{
				Cursor tempCursor1 = this.browser.getCursor();
				IBusyBodyContextObject tempIBusyBodyContextObject2 = this.browser.getBusyBodyContextObject();
				try
				{
					this.browser.setCursor(Cursor.WAIT);
					ClientContext tempContext = ClientContext.getSingleton();
					// BusyBodyManager.start gets these two values, and consume is called twice
					// below: once after the relate step and once after the insert step.
					int[] vse1 = new int[2];
					vse1[0] = 90;
					vse1[1] = 10;
					BusyBodyManager.start(tempIBusyBodyContextObject2, vse1);
					this.browser.getContext().clearSelection();
					this.browser.getContext().getSession().startChangingSession();
					// If no BOM table session exists yet, the relate command runs first. If there
					// is still none afterwards, no plugin is installed, but the changing session
					// is still stopped.
					IBOMTableSession t_viewSession = this.browser.getContext().getSession().getBOMTableSession();
					if (t_viewSession == null)
					{
						DrawingCommandFactory.newBOMRelate(this.browser).execute();
						t_viewSession = this.browser.getContext().getSession().getBOMTableSession();
					}
					BusyBodyManager.consume(tempIBusyBodyContextObject2);
					BusyBodyManager.setProgressText(tempIBusyBodyContextObject2, LString.getLocalizedString("RENVONIX_INSERTING_THE_BILL"));
					if (t_viewSession != null)
					{
						RepositoryVersionReference tempRepositoryVersionReference3 = t_viewSession.getCurrentVersion();
						this.browser.getContext().setViewBOMTableVersion(tempRepositoryVersionReference3);
						this.browser.setSketchPlugin(new BOMViewPlugin(this.browser.getBusyBodyContextObject()), true);
					}
					this.browser.getContext().getSession().stopChangingSession();
					BusyBodyManager.consume(tempIBusyBodyContextObject2);
					return;
				}
				catch (System.Exception e)
				{
					// Errors are printed, reported and swallowed. The finally block always
					// terminates the busy display and restores the cursor.
					Throwable tempThrowable = ThrowableWrapper.wrapThrowable(e);
					java.lang.System.@out.println("Exception in DrawingCommandFactoty.newBOMInsertView () - " + tempThrowable.Message);
					ApplicationContext.report(tempThrowable);
					return;
				}
				finally
				{
					BusyBodyManager.terminate(tempIBusyBodyContextObject2);
					this.browser.setCursor(tempCursor1);
				}
			}

			public override Alerter getAlerter()
			{
				return this.browser.getContext().getChangeAlerter();
			}

			/// <summary>
			/// Offered only while advanced drawings are on and the session has no BOM views yet.
			/// </summary>
			public override bool isAvailable()
			{
				bool result;
				if (this.browser.getContext().isAdvancedDrawingsEnabled() && this.browser.getContext().getSession().getBOMViews().isEmpty())
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}

			public BOMInsertViewCommand(DrawingBrowser b)
			{
				browser = b;
			}
		}

		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public partial class BOMRelateCommand : MenuCommand
		{
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DrawingBrowser browser;
		}
	}
}
