/*
 * Builds a dialog page that checks a solid body, or the whole part when no body is given, at a
 * chosen accuracy level and shows the problem topology found. The constructor lays out the
 * controls, gets the check mediator from the editor's design context and wraps it in a
 * CheckBodyPageHelper, then resets the defaults. When the helper is updated, it either cancels the
 * page while the mediator is inactive or refreshes the description text and the problem list from
 * the mediator's results. Picking a list row tells the mediator which problem is current. The full
 * report can be saved to a file, and mass properties can be logged to a CSV file.
 */
using System;
using java.lang;
using com.renvonix.design.client;
using com.renvonix.executive.locale;
using com.renvonix.topology;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.fenvovio.jgl;
using Container = com.fenvovio.jgl.Container;
using Array = com.fenvovio.jgl.Array;
using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.design.app
{
	/// <summary>
	/// CheckBodyPage encapsulates the GUI objects and helpers that
	/// correspond to a StandardDialog that can be used to "check" a solid
	/// body for problems such as near-self-intersection.
	/// </summary>
	public class CheckBodyPage : StandardPage
	{
		/// <summary>
		/// Static, so every CheckBodyPage shares it. It holds the last accuracy text seen, and
		/// onSetAccuracy compares against it to tell whether the choice really changed.
		/// </summary>
		private static String accuracyName;
		/// <summary>
		/// Comes from the design context rather than being created here. It holds the check level,
		/// the results and the current problem index.
		/// </summary>
		private CheckBodyMediator mediator;
		private PageHelper helper;
		/// <summary>
		/// Stays null until showPage runs. onClickExport unhooks and rehooks this dialog, so export
		/// expects the page to have been shown first.
		/// </summary>
		private StandardDialog helperDialog = null;
		private DesignEditor owner = null;
		private bool zoomToFit = false;
		private FlatLabel labelAccuracy = new FlatLabel();
		private FlatComboBox accuracyComboBox = new FlatComboBox();
		private FlatLabel lableAccuracyDescript = new FlatLabel();
		private FlatLabel labelResults = new FlatLabel();
		private FlatLabel labelProblemTopology = new FlatLabel();
		private FlatRichEdit problemTopologyDescriptionEdit = new FlatRichEdit();
		private IconListBox badTopologyList = new IconListBox();
		private FlatButton exportButton = new FlatButton();
		/// <summary>
		/// Null means the whole part is checked. A body switches the title, the help ID and the
		/// summary row's icon to the surface variants.
		/// </summary>
		private ISolidBody localBody = null;

		/// <summary>
		/// Passes a null body, which selects the whole-part check.
		/// </summary>
		public CheckBodyPage(DesignEditor owner) : this(owner, null)
		{
		}

		public CheckBodyPage(DesignEditor owner, ISolidBody body)
		{
			setLocalizationMode(2);

			this.owner = owner;
			this.localBody = body;

			// The order matters. initForm creates the controls, initMediator creates the helper,
			// and initResources calls the mediator, so it has to follow initMediator.
			initForm();
			initMediator();
			initResources();

			// Fills the page from the mediator's current state right away, or cancels it if the
			// mediator is not active.
			helper.updatePageHelper(null);
			
			// Default help topic for a part check. It is replaced just below when a body was
			// given.
			setHelpID("Check_Part");			

			if (localBody != null)
			{
				this.setText(LString.getLocalizedString("Check_Surface"));
				setHelpID("Check_Surface");
			}
		}

		/// <summary>
		/// Computes the current design's mass properties at a scale of 1.0, formats them through a
		/// PhysicalPropertiesPage and asks the mediator to log them. It then writes the check
		/// prefix and selected property lines to a .csv file next to the imported file, or to the
		/// roaming profile folder when there was no import.
		/// </summary>
		public virtual void logProperties()
		{
			try
			{
				PhysicalPropertiesPage physicalPropertiesPage = new PhysicalPropertiesPage(owner);

				IDesign design = owner.getContext().getCurrentDesign().getDesign();
				MassProperties massProperties = design.getMassProperties(1.0, null);
				
				// The entries written below are picked by position, so they depend on the order in
				// which getMassProperties returns its strings.
				String[] properties = physicalPropertiesPage.getMassProperties(massProperties, owner.getContext());
				mediator.logProperties();

				StringBuffer sb = new StringBuffer();

				String path = owner.getContext().getCurrentSession().getImportFilePath();
				String sPath = "";

				if (path != null)
				{
					//write to the same loaction as the imported step file
					String desDir = "";
					int pos = 0;
					if (path != null)
					{
						// Splits at the last backslash. For example, "C:\parts\gear.stp" gives
						// desDir "C:\parts" and path "gear.stp", which later becomes "gear.csv"
						// and the full path "C:\parts\gear.csv".
						pos = path.LastIndexOf('\\');
						// With no backslash, or one only at index 0, desDir stays empty, so the
						// result is "\" followed by the file name.
						if (pos > 0)
						{
							desDir = path.Substring(0, pos);
							path = path.Substring(pos + 1);
						}
						// Only the last extension is dropped: "a.b.stp" becomes "a.b".
						pos = path.LastIndexOf('.');
						if (pos > 0)
						{
							path = path.Substring(0, pos);
						}
						path = path + ".csv";	//$NON-NLS-1$
						desDir = desDir + "\\" + path;	//$NON-NLS-1$
						sPath = desDir;
					}	
				}
				else
				{
					String fileName = owner.getTitleString();
					int pos = 0;
					if (fileName != null)
					{
						// Cuts the window title at its last hyphen. For example, "Bracket-Design"
						// gives "Bracket" and the file "Bracket.csv" in the roaming folder. A null
						// title concatenates as empty, which gives just ".csv".
						pos = fileName.LastIndexOf('-');
						if (pos > 0)
						{
							fileName = fileName.Substring(0, pos);
						}
					}
					//write to the userRoaming profile path
					sPath = ApplicationContext.getRoamingProfileDataPath() + "\\" + fileName + ".csv";	//$NON-NLS-1$	
				}

				java.lang.System.@out.println("Saved the log file in " + sPath);
				// Create file
				java.io.File outputFile = new java.io.File(sPath);
				java.io.FileWriter outStream = new java.io.FileWriter(outputFile);
				// The check description's prefix goes first, followed by the property rows.
				String problemMass = mediator.getCheckTopologyDescription().getPrefix().ToString();

				outStream.write(problemMass);
 
				// Each "name=value" string has its '=' turned into a comma, so the name and the
				// value land in separate CSV columns, one row per line.
				outStream.write(properties[7].Replace('=', ',') + "\n");
				outStream.write(properties[8].Replace('=', ',') + "\n");
				outStream.write(properties[9].Replace('=', ',') + "\n");
				outStream.write(properties[11].Replace('=', ',') + "\n");
				outStream.write(properties[13].Replace('=', ',') + "\n");
				// Some entries are trimmed and joined onto one row with commas and tabs instead of
				// getting a row each.
				outStream.write(properties[15].Replace('=', ',').Trim() + ",");
				outStream.write("\t" + properties[16].Replace('=', ',').Trim() + "\t" + properties[17] + "\n");
				outStream.write(properties[19].Replace('=', ',').Trim());
				outStream.write(properties[20] + ",");
				outStream.write(properties[21] + ",");
				outStream.write(properties[22] + ",");
				outStream.close();
			}
			catch (System.Exception __e)
			{
				java.lang.Throwable exc;
				exc = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__e);
				// A FileNotFoundException, raised when the file cannot be created, is shown to the
				// user as a message box. Any other failure goes to the application's error report.
				if (exc is java.io.FileNotFoundException)
				{
					FlatMessageBox.show(LString.getLocalizedString("RENVONIX_CHECKBODYPAGE_CANNOT_WRITE_TO") + exc.getMessage() 
						+ LString.getLocalizedString("RENVONIX_CHECKBODYPAGE_FOLDER_IS_MARKED")
						, com.renvonix.executive.locale.LString.getLocalizedString("DLG_MailboxTreeView_40")
						, (int)System.Windows.Forms.MessageBoxButtons.OK
						| (int)System.Windows.Forms.MessageBoxIcon.Exclamation
						);
				}
				else
				{
					ApplicationContext.report(exc);
				}
			}
		}

		public override void showPage()
		{
			// Keeps the dialog that hosts this page so that onClickExport can unhook and rehook it
			// later.
			helperDialog = PageHelper.showPageInDialog(owner, this, helper, 12);
		}

		private void initMediator()
		{
			mediator = owner.getContext().getCheckBodyMediator();
			// The page is passed both as the owning page and as the control the helper manages.
			helper = new CheckBodyPageHelper(this, this, mediator);
		}

		private void initResources()
		{
			// This literal is used only to detect a change. Mapping a name to a level goes through
			// the localized names in onSetAccuracy.
			accuracyName = "Medium";
			// Level 30 matches the Medium entry that initForm selects and the level onSetAccuracy
			// assigns to Medium.
			mediator.setCheckLevel(30);
			problemTopologyDescriptionEdit.setText("");
			badTopologyList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
			// Export stays disabled until updateProblemTopologyDescription receives a SELECT_OK
			// result.
			exportButton.setEnabled(false);
		}

		/// <summary>
		/// Wired to both the index-change and text-change events, so one choice can arrive twice.
		/// The second call finds the name unchanged and does nothing.
		/// </summary>
		private void onSetAccuracy(Object source, Event @event)
		{
			String old = accuracyName;
			accuracyName = accuracyComboBox.getText();
			if (!accuracyName.Equals(old))
			{
				// When there was an earlier name, the old results are cleared first: the
				// description, the design selection, the problem list and the export button.
				if (old.Length > 1)
				{
					problemTopologyDescriptionEdit.clear();
					DesignContext designContext = owner.getContext();
					designContext.clearSelection();
					badTopologyList.removeAll();
					exportButton.setEnabled(false);
				}

				// Maps names to levels: Low 10, Medium 30, High 50, Very High 70. For example,
				// choosing the localized "High" sets the High description and passes 50 to the
				// mediator. Text that matches no name falls back to Medium and 30.
				int accLevel;
				if (accuracyName.Equals(LString.getLocalizedString("DLG_ACCURACY_LOW")))
				{
					lableAccuracyDescript.setText(LString.getLocalizedString("DLG_CHECK_BODY_LOW_CHECKS"));
					accLevel = 10;
				}
				else if (accuracyName.Equals(LString.getLocalizedString("DLG_ACCURACY_MEDIUM")))
				{
					lableAccuracyDescript.setText(LString.getLocalizedString("DLG_CHECK_BODY_MEDIUM_CHECKS"));
					accLevel = 30;
				}
				else if (accuracyName.Equals(LString.getLocalizedString("DLG_ACCURACY_HIGH")))
				{
					lableAccuracyDescript.setText(LString.getLocalizedString("DLG_CHECK_BODY_HIGH_CHECKS"));
					accLevel = 50;
				}
				else if (accuracyName.Equals(LString.getLocalizedString("DLG_ACCURACY_VERYHIGH")))
				{
					lableAccuracyDescript.setText(LString.getLocalizedString("DLG_CHECK_BODY_VERYHIGH_CHECKS"));
					accLevel = 70;
				}
				else /* should never happen */
				{
					lableAccuracyDescript.setText(LString.getLocalizedString("DLG_CHECK_BODY_MEDIUM_CHECKS"));
					accLevel = 30;
				}
				mediator.setCheckLevel(accLevel);
			}
		}

		/// <summary>
		/// Asks for a file name in a save dialog that starts in the roaming profile folder, then
		/// writes the full problem report, meaning the prefix plus every problem, to that file.
		/// </summary>
		private void onClickExport(Object source, Event @event)
		{
			SaveFileDialog saveDialog = new SaveFileDialog();
			saveDialog.setInitialDir(ApplicationContext.getRoamingProfileDataPath());
			saveDialog.setOverwritePrompt(true);
			saveDialog.setRestoreDirectory(true);
			saveDialog.setAddExtension(true);
			saveDialog.setValidateNames(true);
			saveDialog.setFilter(LString.getLocalizedString("DLG_CHECK_BODY_RICH_TEXT_FORMAT"));
			saveDialog.setDefaultExt(LString.getLocalizedString("DLG_CHECK_BODY_RTF"));
			saveDialog.setTitle(LString.getLocalizedString("DLG_CHECK_BODY_SAVE_REPORT"));
			
			// The dialog is unhooked while the modal save dialog is open and rehooked afterwards,
			// so it is restored whether the save is cancelled or the write succeeds or fails.
			helperDialog.unhook();
			int result = saveDialog.showDialog();
			// A cancelled dialog is rehooked in the else branch, and an accepted one in the
			// finally block, so the hosting dialog is restored on every path.
			if (result == DialogResult.OK)
			{
				try
				{
					String fileName = saveDialog.getFileName();
					java.io.File outputFile = new java.io.File(fileName);
					java.io.FileWriter outStream = new java.io.FileWriter(outputFile);
					
					CheckTopologyDescription checkTopologyDescription = mediator.getCheckTopologyDescription();
					Sequence objectDescriptionPairs = checkTopologyDescription.getObjectDescriptionPairs();

					StringBuffer textBuffer = null;
					DesignContext dc = owner.getContext();
					DesignInstance di = dc.getCurrentDesign();
					// The three-argument overload builds the whole report, not only the current
					// problem.
					textBuffer = generateProblemTopologyDescription(checkTopologyDescription, owner, di);
					String description = textBuffer.ToString();
					outStream.write(description);
					outStream.close();
				}
				catch (System.Exception __e)
				{
					java.lang.Throwable exc;
					exc = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__e);
					// A file that cannot be created shows a message. Any other failure is
					// reported.
					if (exc is java.io.FileNotFoundException)
					{
						FlatMessageBox.show(LString.getLocalizedString("DLG_EquationEditorPage_1173"), com.renvonix.executive.locale.LString.getLocalizedString("DLG_MailboxTreeView_40"),
							(int)System.Windows.Forms.MessageBoxButtons.OK | (int)System.Windows.Forms.MessageBoxIcon.Exclamation);
					}
					else
					{
						ApplicationContext.report(exc);
					}
				}
				finally
				{
					helperDialog.rehook();
				}
			}
			else
			{
				helperDialog.rehook();
			}
		}

		private void onSelectedTopologyChanged(Object sender, Event @event)
		{
			// Row 0 of the list is the summary, so list rows are offset by one. The summary gives
			// -1, and row 3 gives problem index 2.
			int index = badTopologyList.getSelectedIndex() - 1;
			mediator.setCurrentProblemTopologyIndex(index);
		}

		/// <summary>
		/// Refreshes the description for the mediator's current problem object; a null object shows
		/// just the prefix. When the mediator's interest area is SELECT_OK, it also rebuilds the
		/// problem list and enables export.
		/// </summary>
		private void updateProblemTopologyDescription()
		{
			CheckTopologyDescription checkTopologyDescription = mediator.getCheckTopologyDescription();
			Sequence objectDescriptionPairs = checkTopologyDescription.getObjectDescriptionPairs();
			StringBuffer textBuffer = null;
			DesignContext dc = owner.getContext();
			DesignInstance di = dc.getCurrentDesign();
			textBuffer = generateProblemTopologyDescription(checkTopologyDescription, owner, di, 
				mediator.getCurrentProblemTopologyObject());
			String[] outArr = new String[1];
			// The whole text goes in as a single line, so its own line breaks decide the layout.
			outArr[0] = textBuffer.ToString();
			problemTopologyDescriptionEdit.clear();
			problemTopologyDescriptionEdit.setLines(outArr);
			object interestArea = mediator.getCurrentInterestArea();
			// This is a reference comparison with the mediator's SELECT_OK object.
			if (interestArea == CheckBodyMediator.SELECT_OK)
			{
				exportButton.setEnabled(true);
				Container problemTopologyObjects = mediator.getProblemTopologyObjects();
				Container adapters = generateTopologyAdapters(problemTopologyObjects, owner, di);
				// Batches the list changes so it redraws once, at endUpdate.
				badTopologyList.beginUpdate();
				badTopologyList.removeAll();
				// The summary row's icon shows whether a part or a single surface is being
				// checked.
				if(localBody == null)
					badTopologyList.addItem(LString.getLocalizedString("DLG_CHECK_BODY_SUMMARY"), LInteger.getLocalizedInteger("FEATURE_ICON_PART"));   
				else
					badTopologyList.addItem(LString.getLocalizedString("DLG_CHECK_BODY_SUMMARY"), LInteger.getLocalizedInteger("FEATURE_ICON_SURFACE"));   

				ForwardIterator iter = adapters.start();
				while (iter.hasMoreElements())
				{
					IAdapter adapter = (IAdapter)iter.nextElement();
					badTopologyList.addItem(adapter);
				}

				// Selects the summary row after the rebuild.
				badTopologyList.setSelectedIndex(0);
				badTopologyList.endUpdate();
			}
		}

		/// <summary>
		/// Looks up each problem topology object in the part and creates a display adapter for it.
		/// Null objects, solid bodies and objects with no instance in the part are skipped, so the
		/// result can be shorter than the input. The cast requires the design to be a PartInstance.
		/// </summary>
		public static Container generateTopologyAdapters(Container topologyObjects, DesignEditor designEditor, DesignInstance designInstance)
		{
			PartInstance partInstance = (PartInstance)designInstance;

			Container container = new Array();

			ForwardIterator iter = topologyObjects.start();
			while (!iter.atEnd())
			{
				ITopologyObject current = (ITopologyObject)iter.nextElement();
				TopologyInstance topologyInstance = null;
				if ((current != null) && !(current is ISolidBody))
				{
					topologyInstance = partInstance.findTopologyInstance(current);
				}

				if(topologyInstance != null)
				{
					IAdapter adapter = designEditor.getAdapterSelector().forceAdapter(topologyInstance);
					container.add(adapter);
				}
			}

			return container;
		}
		
		/// <summary>
		/// Builds the full report: the prefix, then a label and a description for each pair in
		/// order. The label is the adapter text when the object has an instance in the part, "this
		/// body" when the object is the part's own solid body, and "unknown entity" otherwise.
		/// </summary>
		public static StringBuffer generateProblemTopologyDescription(CheckTopologyDescription checkTopologyDescription, DesignEditor owner, DesignInstance currentDesignInstance)
		{
			Sequence objectDescriptionPairs = checkTopologyDescription.getObjectDescriptionPairs();

			StringBuffer textBuffer = new StringBuffer();
			textBuffer.append(checkTopologyDescription.getPrefix());

			// Asserts that the design is a part before the cast, because findTopologyInstance and
			// getSolidBody are needed below.
			ErrorHandling.assert(currentDesignInstance is PartInstance);
			PartInstance partInstance = (PartInstance)currentDesignInstance;

			ForwardIterator iter = objectDescriptionPairs.start();
			while (!iter.atEnd())
			{
				CheckTopologyDescription.Pair pair = (CheckTopologyDescription.Pair)iter.nextElement();
				ITopologyObject topologyObject = pair.getFirst();
				TopologyInstance topologyInstance = null;
				if ((topologyObject != null) && !(topologyObject is ISolidBody))
				{
					topologyInstance = partInstance.findTopologyInstance(topologyObject);
				}

				if(topologyInstance != null)
				{
					IAdapter textAdapter = owner.getAdapterSelector().forceAdapter(topologyInstance);
					textBuffer.append(textAdapter.getText());
				}
				else
				{
				bool isPart = false;
				if ((topologyObject != null) && (topologyObject is ISolidBody))
				{
					ISolidBody body = partInstance.getSolidBody();
					// A solid body that is not the part's own body gets the unknown-entity label.
					if(body.Equals(topologyObject))
					{
						isPart = true;
					}
				}
				if(isPart)
				{
					textBuffer.append(LString.getLocalizedString("DLG_CHECK_BODY_THIS_BODY"));
				}
				else
				{
					textBuffer.append(LString.getLocalizedString("DLG_CHECK_BODY_UNKNOWN_ENTITY"));
				}
				}

				// The pair's description follows the label directly, with no separator added here.
				textBuffer.append(pair.getSecond());
			}

			return textBuffer;
		}

		/// <summary>
		/// With a null target this returns only the prefix. Otherwise the prefix is left out and
		/// only the pairs whose object is the same reference as the target are written, each with
		/// the same labelling rules as the full report. A target that appears in several pairs gets
		/// all of them.
		/// </summary>
		public static StringBuffer generateProblemTopologyDescription(CheckTopologyDescription checkTopologyDescription, DesignEditor owner, DesignInstance currentDesignInstance, ITopologyObject targetTopologyObject)
		{
			Sequence objectDescriptionPairs = checkTopologyDescription.getObjectDescriptionPairs();

			StringBuffer textBuffer = new StringBuffer();
			if (targetTopologyObject == null)
			{
				textBuffer.append(checkTopologyDescription.getPrefix());
			}
			else
			{
				ErrorHandling.assert(currentDesignInstance is PartInstance);
				PartInstance partInstance = (PartInstance)currentDesignInstance;

				ForwardIterator iter = objectDescriptionPairs.start();
				while (!iter.atEnd())
				{
					CheckTopologyDescription.Pair pair = (CheckTopologyDescription.Pair)iter.nextElement();
					ITopologyObject topologyObject = pair.getFirst();
					// This is a reference comparison, so an equal but distinct object is not
					// matched.
					if (topologyObject != targetTopologyObject)
					{
						continue;
					}

					TopologyInstance topologyInstance = null;
					if ((topologyObject != null) && !(topologyObject is ISolidBody))
					{
						topologyInstance = partInstance.findTopologyInstance(topologyObject);
					}

					if(topologyInstance != null)
					{
						IAdapter textAdapter = owner.getAdapterSelector().forceAdapter(topologyInstance);
						textBuffer.append(textAdapter.getText());
					}
					else
					{
					bool isPart = false;
					if ((topologyObject != null) && (topologyObject is ISolidBody))
					{
						ISolidBody body = partInstance.getSolidBody();
						if(body.Equals(topologyObject))
						{
							isPart = true;
						}
					}
					if(isPart)
					{
						textBuffer.append(LString.getLocalizedString("DLG_CHECK_BODY_THIS_BODY"));
					}
					else
					{
						textBuffer.append(LString.getLocalizedString("DLG_CHECK_BODY_UNKNOWN_ENTITY"));
					}
					}
					textBuffer.append(pair.getSecond());
				}
			}
			return textBuffer;
		}

		/// <summary>
		/// Places every control at fixed pixel positions within a 600 by 200 page and sets the
		/// localized texts. The accuracy box lists its levels from Low to Very High.
		/// </summary>
		private void initForm()
		{
			this.setSize(new Point(600, 200));
			this.setText(LString.getLocalizedString("DLG_CHECK_BODY_TITLE"));//$NON-NLS-1$
			
			labelAccuracy.setControlID("labelAccuracy");//$NON-NLS-1$
			labelAccuracy.setLocation(new Point(16, 1));
			labelAccuracy.setSize(new Point(100, 16));
			labelAccuracy.setTabIndex(0);
			labelAccuracy.setTabStop(false);
			labelAccuracy.setText(LString.getLocalizedString("DLG_CHECK_BODY_ACCURACY"));//$NON-NLS-1$

			accuracyComboBox.setControlID("accuracyComboBox");//$NON-NLS-1$
			accuracyComboBox.setLocation(new Point(16, 21));
			accuracyComboBox.setSize(new Point(120, 16));
			accuracyComboBox.setTabIndex(2);
			accuracyComboBox.setText("");//$NON-NLS-1$
			accuracyComboBox.setStyle(2);
			accuracyComboBox.addItem(LString.getLocalizedString("DLG_ACCURACY_LOW"));//$NON-NLS-1$
			accuracyComboBox.addItem(LString.getLocalizedString("DLG_ACCURACY_MEDIUM"));//$NON-NLS-1$
			accuracyComboBox.addItem(LString.getLocalizedString("DLG_ACCURACY_HIGH"));//$NON-NLS-1$
			accuracyComboBox.addItem(LString.getLocalizedString("DLG_ACCURACY_VERYHIGH"));//$NON-NLS-1$
			// Medium is selected before the handlers are attached on the next lines, so this
			// selection does not run onSetAccuracy.
			accuracyComboBox.setSelectedItem(LString.getLocalizedString("DLG_ACCURACY_MEDIUM"));//$NON-NLS-1$
			accuracyComboBox.addOnSelectedIndexChanged(new EventHandler(this, "onSetAccuracy"));
			accuracyComboBox.addOnTextChanged(new EventHandler(this, "onSetAccuracy"));

			lableAccuracyDescript.setControlID("lableAccuracyDescript");//$NON-NLS-1$
			lableAccuracyDescript.setLocation(new Point(142, 21));
			lableAccuracyDescript.setSize(new Point(454, 16));
			lableAccuracyDescript.setTabIndex(0);
			lableAccuracyDescript.setTabStop(false);
			lableAccuracyDescript.setText(LString.getLocalizedString("DLG_CHECK_BODY_MEDIUM_CHECKS"));//$NON-NLS-1$
			
			labelResults.setControlID("labelResults");//$NON-NLS-1$
			labelResults.setLocation(new Point(125, 48));
			labelResults.setSize(new Point(100, 16));
			labelResults.setTabIndex(0);
			labelResults.setTabStop(false);
			labelResults.setText(LString.getLocalizedString("DLG_CHECK_BODY_DETAILS"));//$NON-NLS-1$
			
			labelProblemTopology.setControlID("labelProblemTopology");//$NON-NLS-1$
			labelProblemTopology.setLocation(new Point(16, 48));
			labelProblemTopology.setSize(new Point(100, 16));
			labelProblemTopology.setTabIndex(0);
			labelProblemTopology.setTabStop(false);
			labelProblemTopology.setText(LString.getLocalizedString("DLG_CHECK_BODY_PROBLEM_TOPOLOGY"));//$NON-NLS-1$
			
			badTopologyList.setControlID("badTopologyList");//$NON-NLS-1$
			badTopologyList.setLocation(new Point(16, 66));
			badTopologyList.setSize(new Point(105, 115));
			badTopologyList.setTabIndex(2);
			badTopologyList.setText("");//$NON-NLS-1$
			badTopologyList.setSelectionMode(1);
			badTopologyList.setUseTabStops(true);
			badTopologyList.addOnSelectedIndexChanged(new EventHandler(this, "onSelectedTopologyChanged"));

			problemTopologyDescriptionEdit.setControlID("problemTopologyDescriptionEdit");//$NON-NLS-1$
			problemTopologyDescriptionEdit.setForeColor(Color.WINDOWTEXT);
			problemTopologyDescriptionEdit.setLocation(new Point(125, 64));
			problemTopologyDescriptionEdit.setSize(new Point(466, 137));
			problemTopologyDescriptionEdit.setTabIndex(0);
			problemTopologyDescriptionEdit.setText("");//$NON-NLS-1$
			problemTopologyDescriptionEdit.setMultiline(true);
			problemTopologyDescriptionEdit.setReadOnly(true);
			problemTopologyDescriptionEdit.setScrollBars(3);
			// A monospaced font for the problem report.
			problemTopologyDescriptionEdit.setFont(new Font("Lucida Console", 8f));
			
			exportButton.setControlID("exportButton");//$NON-NLS-1$
			exportButton.setLocation(new Point(16, 178));
			exportButton.setSize(new Point(105, 20));
			exportButton.setTabIndex(7);
			exportButton.addOnClick(new EventHandler(this, "onClickExport"));
			exportButton.setText(LString.getLocalizedString("DLG_CHECK_BODY_SAVE_REPORT"));//$NON-NLS-1$

			this.setNewControls(
				new Control[] {
						labelAccuracy, 
						accuracyComboBox, 
						lableAccuracyDescript,
						labelResults,
						labelProblemTopology, 
						badTopologyList, 
						exportButton,
						problemTopologyDescriptionEdit
						});
		}

		/// <summary>
		/// Connects mediator updates to the page: each update either cancels the dialog or
		/// refreshes the page.
		/// </summary>
		public class CheckBodyPageHelper : PageHelper
		{
			private CheckBodyPage owningPage;

			public CheckBodyPageHelper(CheckBodyPage page, UserControl control, Mediator pageMediator) : base(control, pageMediator)
			{
				owningPage = page;
			}

			public override void updatePageHelper(object argument)
			{
				// An inactive mediator cancels the hosting dialog. Otherwise the page is refreshed
				// and the dialog's OK state is checked again.
				if (!owningPage.mediator.isActive())
				{
					processCancel(getDialog());
				}
				else
				{
					owningPage.updateProblemTopologyDescription();
					checkDialogOk();
				}
			}

			public override void processCancel(StandardDialog dialog)
			{
				base.processCancel(dialog);
			}
		}
	}
}
