/*
 * Builds and runs the tabbed design properties dialog. Its tabs cover general part data with a
 * grid of standard properties, units, dimensions, physical material, display, sheet metal
 * parameters (sheet metal designs only) and the scope that changes apply to. Subpages and edit
 * handlers write user input straight into mediators taken from the design context. This page
 * observes the mediator facade and turns its change state into whether OK is available. show()
 * wraps the page in a PropertiesDialog whose PropertiesDialogObserver sends OK to doApplyAction,
 * which commits to the chosen scope, and sends Cancel to cancelChanges.
 */
using com.renvonix.client;
using com.renvonix.collaboration.ui;
using com.renvonix.design.client;
using com.renvonix.design.StepPDM;
using com.renvonix.design.ui;
using com.renvonix.engineering;
using com.renvonix.engineering.app;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.repository;
using com.renvonix.ui;
using com.renvonix.ui.grid;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.ms.win32;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.design.app
{
    /// <summary>
    ///This is the Design Data Form.  This form was composed from smaller tab-specific pages.
    ///<p>
    ///The mediator objects are responsible for tracking the data and disseminating changes in
    ///the data to all interested parties.  The page form decides when to display an error or
    ///confirmation dialog to the user.  Transient values are only changed when the user indicates
    ///that an Apply operation is appropriate.  (Currently, the onChanged event handlers will be
    ///used to make Apply always available as well as to force a data transfer.  This may be
    ///unwise for significant long-running operations, but it's OK at the moment, because most
    ///people do not meegin to randomly change these values if the document already has a solid
    ///model assigned to it.  It is more likely that the data changed the most frequently are
    ///changed just before the solid model is generated.  Testing should reveal any obvious anomalies
    ///due to different Design Data Form configurations.
    ///</p>
    ///</summary>
    public class DesignPropertiesPage : StandardPage, java.util.Observer
    {
        /// <summary>
        /// Tab positions accepted by setSelectedTab. They follow the order in which initForm adds
        /// the seven tab pages to propertiesTab, and TAB_FILE_INDEX selects the display tab.
        /// </summary>
        public const int TAB_GENERAL_INDEX = 0;
        public const int TAB_UNITS_INDEX = 1;
        public const int TAB_DIMENSION_INDEX = 2;
        public const int TAB_PHYSICAL_INDEX = 3;
        public const int TAB_FILE_INDEX = 4;
        public const int TAB_PARAMETERS_INDEX = 5;
        public const int TAB_APPLY_OPTIONS_INDEX = 6;
        private const int PROPERTY_PRECISION = 9;

        private static double accuracy;
        private static string accuracyName;
        private static string SQUARED;
        private static string CUBED;
        private static string BULLET;

        /// <summary>
        /// The order of steps matters here. context must be set before initUIScheme, because that
        /// method reads the current design to decide whether the BOM check box is shown.
        /// generalOptionsMediator must be assigned before initGeneralTabPage, which fills it from
        /// workspace properties. The unit and dimension mediators are shared between several
        /// subpages, so a change made on one tab is seen by the others through the same mediator
        /// object.
        /// </summary>
        public DesignPropertiesPage(DesignEditor parent)
        {
            setLocalizationMode(2);
            this.parent = parent;
            context = parent.getContext();
            // True only when the current session is the root session. The big assembly, unit and
            // dimension pages each receive this flag when they are built below.
            this.canUpdateUnits = context.getRootSession() == context.getCurrentSession();

            initForm();
            initUIScheme();

            bDesignSummaryEmpty = true;

            unitOptionsMediator = context.getUnitOptionsMediator();
            phyPropertiesPage = new PhysicalMaterialPropertiesPage(unitOptionsMediator);
            physicalTab.add(phyPropertiesPage);
            bigAssemblyPropertiesMediator = context.getBigAssemblyPropertiesMediator();
            bigAssemblyPropertiesPage = new BigAssemblyPropertiesPage(bigAssemblyPropertiesMediator, unitOptionsMediator, canUpdateUnits);
            displayTab.add(bigAssemblyPropertiesPage);

            DimensionOptionsMediator mediatorDimensionOptions = context.getDimensionOptionsMediator();
            generalOptionsMediator = context.getGeneralOptionsMediator();
            designPropertiesMediatorFacade = context.getDesignPropertiesMediatorFacade();
            // The facade's change flag is reset before any subpage is created and before this page
            // registers as its observer. update() enables OK from hasChanged(), so a flag left set
            // at this point would make OK available as soon as a notification arrived.
            designPropertiesMediatorFacade.resetDataChanged();

            // Each tab carries its own help ID, and onTabChanged joins the selected tab's ID to
            // this one. For example, selecting the units tab gives DESIGN_PROPERTIES_Units.
            setHelpID("DESIGN_PROPERTIES");
            displayTab.setHelpID("Display");
            physicalTab.setHelpID("Physical");
            unitPage.setHelpID("Units");
            dimensionPage.setHelpID("Dimension");
            generalTab.setHelpID("General");
            applyOptionsTab.setHelpID("Apply_Options");
            parametersTab.setHelpID("Parameters");

            unitOptionsPage = new UnitOptionsPage(unitOptionsMediator, canUpdateUnits, false);
            unitPage.add(unitOptionsPage);

            // The parameters tab exists only for sheet metal designs. For other designs the tab is
            // removed and parametersPage stays null, which is why doApplyAction, cancelChanges and
            // disablePropertiesEdit test it before use. The page's value-changed event enables OK
            // directly.
            if (parent.getContext().isSheetMetal())
            {
                parametersPage = new SheetMetalParametersPage(parent);
                parametersPage.addOnValueChanged(new EventHandler(this.onSheetMetalParameterChanged));
                parametersTab.add(parametersPage);
            }
            else
            {
                // Remove the parametersTab if we arent a sheet metal model
                propertiesTab.remove(parametersTab);
            }

            dimensionOptionsPage = new DimensionOptionsPage(mediatorDimensionOptions, unitOptionsMediator, false, canUpdateUnits);
            dimensionPage.add(dimensionOptionsPage);

            initGeneralTabPage();

            // Registration comes last, after every tab and the general data are in place, because
            // update() reads treatAsPartInBOMCheck and generalOptionsMediator.
            designPropertiesMediatorFacade.addObserver(this);
            setLayout(0);
        }

        /// <summary>
        /// Opens this page inside a PropertiesDialog wired to a PropertiesDialogObserver, which
        /// reports OK availability and sends OK and Cancel back to this page. The dialog style
        /// depends on whether the editor can edit. A read-only editor gets every tab disabled
        /// before the dialog appears. checkOk runs once the dialog exists so that the OK button
        /// matches okAvailable, which is false on a new page. The call to onTabChanged then sets
        /// the help ID for the tab that is selected at start.
        /// </summary>
        public virtual void show(DesignEditor parentEditor)
        {
            dialog
                = new PropertiesDialog(
                parentEditor,
                this,
                new PropertiesDialogObserver(this),
                parentEditor.canEdit() ? 12 : 8, // make no modal in collaboration
                parentEditor);

            if (!parentEditor.canEdit())
            {
                disablePropertiesEdit();
            }

            dialog.checkOk();

            // Check to make sure presentation is correct to current content
            onTabChanged(null, /*EVENT*/Event.EMPTY);

            dialog.showDialog(parent, null);  // Don't need to save pointer, since is deleted after
        }    // show()

        /// <summary>
        /// Detaches the grid's hit-cell handler and removes this page from the observer lists of
        /// the unit, dimension and general option mediators. Only then does the base class release
        /// the form.
        /// </summary>
        public override void dispose()/*cleanup*/
        {
            standardPropertyGrid.removeOnHitCell(new HitCellEventHandler(this.onStdPropertyGridHitCell));
            parent.getContext().getUnitOptionsMediator().deleteObserver(this);
            parent.getContext().getDimensionOptionsMediator().deleteObserver(this);
            parent.getContext().getGeneralOptionsMediator().deleteObserver(this);

            base.dispose();
        }


        // Public Methods
        public virtual void doApplyAction() // throws Exception
        {
            context.noteStartChange();
            designPropertiesMediatorFacade.commit(applyChangesTo);
            if (parametersPage != null)
            {
                parametersPage.commitChanges(applyChangesTo);
            }
            context.noteStopChange();

            if (hasCMDataChanged())
            {
                context.getCurrentSession().setDesignProduct(product); // set here so that the property changes for General and Display apply to it as well. 
                dirtiedCMData = false;
            }

            setOKAvailable(false);
        }

        /// <summary>
        /// Read by PropertiesDialogObserver.canEnableOk each time the dialog checks its OK button.
        /// </summary>
        public virtual bool getOKAvailable()
        {
            return this.okAvailable;
        }

        /// <summary>
        /// Only a real change of the flag calls dialog.checkOk, which asks the observer and so
        /// reads this flag again. Calling setOKAvailable(true) twice in a row refreshes the button
        /// once. Before show() there is no dialog, so only the field changes.
        /// </summary>
        public virtual void setOKAvailable(bool flag)
        {
            if (flag != this.okAvailable)
            {
                this.okAvailable = flag;
                if (dialog != null)
                {
                    dialog.checkOk();
                }
            }
        } // setOKAvailable()

        /// <summary>
        /// Maps a TAB_* index to its tab page. An index outside 0 to 6 leaves page null, and the
        /// current selection stays as it is.
        /// </summary>
        public virtual void setSelectedTab(int index)
        {
            StandardTabPage page = null;
            switch (index)
            {
                case TAB_GENERAL_INDEX:
                    page = generalTab;
                    break;
                case TAB_UNITS_INDEX:
                    page = unitPage;
                    break;
                case TAB_DIMENSION_INDEX:
                    page = dimensionPage;
                    break;
                case TAB_PHYSICAL_INDEX:
                    page = physicalTab;
                    break;
                case TAB_FILE_INDEX:
                    page = displayTab;
                    break;
                case TAB_PARAMETERS_INDEX:
                    page = parametersTab;
                    break;
                case TAB_APPLY_OPTIONS_INDEX:
                    page = applyOptionsTab;
                    break;
            }
            if (page != null)
            {
                propertiesTab.setSelectedTab(page);
            }
        }

        /// <summary>
        /// Observer callback from the facade. It copies the BOM flag from the general options
        /// mediator into the check box and enables OK when the facade reports a change. It never
        /// turns OK off; that happens in doApplyAction and processOk.
        /// </summary>
        public virtual void update(java.util.Observable observedObject, object argument)
        {
            treatAsPartInBOMCheck.setChecked(generalOptionsMediator.showAsPartInBom());

            if (designPropertiesMediatorFacade.hasChanged())
            {
                setOKAvailable(true);
            }
        }


        // Helpers.
        //For cancel & close.
        private void cancelChanges() // throws Exception
        {
            bDesignSummaryEmpty = true;

            if (unitOptionsPage.hasChanged())
            {
                unitOptionsPage.cancelChanges();
            }
            if (dimensionOptionsPage.hasChanged())
            {
                dimensionOptionsPage.cancelChanges();
            }
            if (parametersPage != null)
            {
                parametersPage.cancelChanges();
            }
            if (bigAssemblyPropertiesPage != null)
            {
                bigAssemblyPropertiesPage.cancelChanges();
            }
        } // cancelChanges()

        //Replace foot for unit system
        private void checkFormat(MeasurementFormat format)
        {
            string primaryUnit;
            if (format != null)
            {
                primaryUnit = format.getPrimaryUnitString();
                if ("'".Equals(primaryUnit))
                {
                    format.setPrimaryUnitString(LString.getLocalizedString("RENVONIX_FEET"));
                }
                else if ("\"".Equals(primaryUnit))
                {
                    format.setPrimaryUnitString(LString.getLocalizedString("RENVONIX_INCHES"));
                }

                primaryUnit = format.getSecondaryUnitString();
                if ("\"".Equals(primaryUnit))
                {
                    Sequence segmentFormats = format.getSegmentFormats();
                    if (segmentFormats.size() > 1)
                    {
                        ((MeasurementSegmentFormat)segmentFormats.at(1)).setUnitString(LString.getLocalizedString("RENVONIX_INCHES"));
                    }
                }
            }
        }

        /// <summary>
        /// Used by show() when the editor cannot edit. The tabs and the unit, dimension, parameters
        /// and big assembly subpages are disabled. The grid alone stays enabled but has editing
        /// switched off through setCanEdit(false). The optional pages are checked for null first.
        /// </summary>
        private void disablePropertiesEdit()
        {
            bool enabled = false;
            generalTab.setEnabled(enabled, false);
            standardPropertyGrid.setEnabled(true);
            standardPropertyGrid.setCanEdit(false);
            displayTab.setEnabled(enabled, false);
            physicalTab.setEnabled(enabled, false);
            applyOptionsTab.setEnabled(enabled, false);
            unitOptionsPage.setEnabled(enabled);
            dimensionOptionsPage.setEnabled(enabled);

            if (parametersPage != null)
            {
                parametersPage.setEnabled(enabled);
            }
            if (bigAssemblyPropertiesPage != null)
            {
                bigAssemblyPropertiesPage.setEnabled(enabled);
            }
        }


        //Return if data changed
        private bool hasCMDataChanged()
        {
            return this.dirtiedCMData;
        }

        // Intialize General Tab Page
        private void initGeneralTabPage()
        {
            object standardProperties;
            Profile profile = null;

            standardProperties = context.getWorkspaceProperty("standardDesignProperties");
            if (standardProperties is Profile)
            {
                profile = (Profile)standardProperties;
            }
            generalOptionsMediator.initDesignProperties(
                (string)context.getWorkspaceProperty("description"),
                (string)context.getWorkspaceProperty("name"),
                (string)context.getWorkspaceProperty("number"),
                (string)context.getWorkspaceProperty("Version_Comment"),
                profile,
                java.lang.Boolean.TRUE.Equals(context.getWorkspaceProperty("show as part in BOM"))
                );

            // Setting the check box here, and the edit texts below, can fire their changed
            // handlers. Those handlers only write the same values back into the mediator.
            treatAsPartInBOMCheck.setChecked(generalOptionsMediator.showAsPartInBom());


            generalDesignDescriptionEdit.setText(generalOptionsMediator.getGeneralDesignDescription());
            generalDesignNameEdit.setText(generalOptionsMediator.getGeneralDesignName());
            generalDesignNumberEdit.setText(generalOptionsMediator.getGeneralDesignNumber());
            generalDesignVersionCommentsEdit.setText(generalOptionsMediator.getGeneralDesignVersionComments());
            // initUIScheme already set these four labels using other keys. Because this method
            // runs after it, the texts set here are the ones shown.
            generalDesignDescriptionLabel.setText(LString.getLocalizedString("PROPERTIES_DESCRIPTION"));
            generalDesignNameLabel.setText(LString.getLocalizedString("PROPERTIES_NAME"));
            generalDesignNumberLabel.setText(LString.getLocalizedString("PROPERTIES_NUMBER"));
            generalDesignVersionCommensLabel.setText(LString.getLocalizedString("PROPERTIES_COMMENT"));
            // The name is displayed on this tab but is never editable here.
            generalDesignNameEdit.setEnabled(false);

            initStandardDesignPropertiesGrid();

            // When the vault manager reports its vault available, the general fields are locked
            // and the metacard group stays visible as the way to change them. Otherwise the
            // metacard group is hidden and the fields stay editable.
            if (VaultManager.getSingleton().isMFilesAvailable())
            {
                disableControls();
            }
            else
            {
                grpMetaCard.setVisible(false);
            }
        }

        /// <summary>
        /// Builds a two-column grid of property name and value, with one row per standard design
        /// property plus a heading in row 0. Column 0 of each row holds the EngineeringProperty
        /// object, which onCellTextChanged reads back from the selected row. Column 1 shows the
        /// value stored in the general options mediator, when one exists.
        /// </summary>
        private void initStandardDesignPropertiesGrid()
        {
            // Each column is based on half the grid width in logical units. For example, with a
            // scale of 1 and the grid width of 245 set in initForm, half is 122 after truncation.
            // That gives a property column of 121 and a value column of 105.
            int logicalGridPropwidth = (int)(Strip.LOGICAL_SIZE_X * standardPropertyGrid.getWidth() / 2);
            Column colProperty = new Column();
            colProperty.setText(LString.getLocalizedString("RENVONIX_PROPERTY"));
            colProperty.setSize(logicalGridPropwidth - 1);
            colProperty.setTextAlignment(com.ms.wfc.ui.HorizontalAlignment.LEFT);
            Column colDesc = new Column();
            colDesc.setText(LString.getLocalizedString("RENVONIX_VALUE"));
            colDesc.setSize(logicalGridPropwidth - 17);
            colDesc.setTextAlignment(com.ms.wfc.ui.HorizontalAlignment.CENTER);

            Column[] columns = new Column[] { colProperty, colDesc };

            StandardDesignProperties standardDesignPropsEnum = new StandardDesignProperties();
            Sequence standardProps = standardDesignPropsEnum.getProperties(false, false);

            standardPropertyGrid.setRowSize((int)(20 * Strip.LOGICAL_SIZE_Y));
            //Ensure to include column heading.
            standardPropertyGrid.setRowCount(standardProps.size() + 1);
            standardPropertyGrid.setColumns(columns);
            standardPropertyGrid.setTextAlignment(com.ms.wfc.ui.HorizontalAlignment.CENTER);
            standardPropertyGrid.addOnHitCell(new HitCellEventHandler(this.onStdPropertyGridHitCell));

            // Rows are filled from 1 because row 0 is the heading. With five properties the grid
            // has six rows, and rows 1 to 5 are used.
            int rowCount = 1;
            ForwardIterator theEnum = standardProps.start();
            while (!theEnum.atEnd())
            {
                EngineeringProperty item = (EngineeringProperty)theEnum.nextElement();
                int row = rowCount++; // row = 0 is heading
                com.renvonix.ui.grid.Cell cell = standardPropertyGrid.getCell(row, 0);
                string localizedDisplayName = LString.getLocalizedString(item.getID());
                // The localized name is stored on the property itself as well as shown in the
                // cell.
                item.setDisplayName(localizedDisplayName);
                cell.setText(localizedDisplayName);
                cell.setObject(item);

                // A property with no stored entry in the mediator keeps an empty value cell and
                // gets no date editor.
                EngineeringProperty standardDesignProperty = generalOptionsMediator.getStandardDesignProperty(item.getID());
                if (standardDesignProperty != null)
                {
                    //Get the value of standardDesignProperty
                    //Get the data type of standardDesignProperty
                    object itemValue = standardDesignProperty.getValue();
                    int standardDesignPropertydataType = standardDesignProperty.getDataType();

                    cell = standardPropertyGrid.getCell(row, 1);

                    // Date properties get a short-date picker editor that allows no value. The
                    // stored value is the decimal text of a Time long, which is parsed and shown
                    // as a short date, so a stored string that is not a number makes parseLong
                    // throw. An empty string skips the rest of the row, leaving the value cell
                    // blank.
                    if (standardDesignPropertydataType == IEngineeringProperties.DATA_TYPE_DATE)
                    {
                        com.renvonix.ui.DateTimePicker dtControl = new com.renvonix.ui.DateTimePicker();
                        dtControl.setShowNone(true);
                        dtControl.setFormat(com.ms.wfc.ui.DateTimePickerFormat.SHORT);
                        dtControl.setValue(null);
                        cell.setEditor(dtControl);

                        //Set up the dtpicker control
                        if (itemValue != null)
                        {
                            if ((itemValue is string) && (((string)itemValue).Length == 0))
                            {
                                continue;
                            }
                            com.ms.wfc.app.Time renvonixTime = new com.ms.wfc.app.Time(java.lang.Long.parseLong(itemValue.ToString()));
                            itemValue = renvonixTime.formatShortDate();
                            cell.setText(itemValue.ToString());
                        }
                    }
                    else
                    {
                        if (itemValue != null)
                        {
                            cell.setText(itemValue.ToString());
                        }
                    }
                } // end if (standardDesignProperty != null)
            }
        }

        /// <summary>
        /// Locks the grid and the four general edit boxes so their values cannot be typed here. The
        /// metacard button reloads them through initGeneralTabPage.
        /// </summary>
        private void disableControls()
        {
            standardPropertyGrid.setCanEdit(false);
            generalDesignDescriptionEdit.setEnabled(false);
            generalDesignNameEdit.setEnabled(false);
            generalDesignNumberEdit.setEnabled(false);
            generalDesignVersionCommentsEdit.setEnabled(false);
        }

        //Update all text string using localized string
        private void initUIScheme()
        {
            setText(LString.getLocalizedString("DLG_DESIGN_PROPERTIES"));
            generalTab.setText(LString.getLocalizedString("DLG_DesignPropertiesPage_1307"));
            unitPage.setText(LString.getLocalizedString("Units"));
            dimensionPage.setText(LString.getLocalizedString("DLG_AnnotationWeldPage_920"));
            displayTab.setText(LString.getLocalizedString("Display"));
            physicalTab.setText(LString.getLocalizedString("Physical"));
            parametersTab.setText(LString.getLocalizedString("Parameters"));
            applyOptionsTab.setText(LString.getLocalizedString("Apply_Options"));
            applyChangesToGroupBox.setText(LString.getLocalizedString("APPLY_CHANGES_TO"));
            applyToDocumentRadioButton.setText(LString.getLocalizedString("THE_CURRENT_DOCUMENT"));
            applyToSystemRadioButton.setText(LString.getLocalizedString("THE_SYSTEM_LEVEL"));
            applyToBothRadioButton.setText(LString.getLocalizedString("BOTH"));
            generalDesignVersionCommensLabel.setText(LString.getLocalizedString("DLG_DesignPropertiesPage_449"));
            generalDesignDescriptionLabel.setText(LString.getLocalizedString("DLG_CMGeneralPage_380"));
            generalDesignNumberLabel.setText(LString.getLocalizedString("DLG_DesignPropertiesPage_450"));
            generalDesignAdvancedButton.setText(LString.getLocalizedString("DLG_DesignPropertiesPage_451"));
            generalDesignMetacardButton.setText(LString.getLocalizedString("DLG_DesignPropertiesPage_1311"));
            generalDesignNameLabel.setText(LString.getLocalizedString("DLG_CMDialog_365"));
            generalDesignDescriptionEdit.setCaptionLabel(generalDesignDescriptionLabel);
            generalDesignNameEdit.setCaptionLabel(generalDesignNameLabel);
            generalDesignNumberEdit.setCaptionLabel(generalDesignNumberLabel);
            generalDesignVersionCommentsEdit.setCaptionLabel(generalDesignVersionCommensLabel);

            treatAsPartInBOMCheck.setVisible(context.getCurrentDesign().isAssembly());
        }

        //Handler for CALLBACK ON ADVANCED CLICKED.
        private void onAdvancedClicked(object source, /*EVENT*/Event @event)
        {
            if (product == null)
            {
                product =
                    context.getCurrentSession().getWorkspace().getOwnedDesign().getProduct();
            }
            Product productCopy = (Product)product.MemberwiseClone();

            CMDialog cmDialog = new CMDialog(parent, productCopy);
            StandardDialog mdialog = new StandardDialog(parent, cmDialog);
            cmDialog.setDialog(mdialog);

            mdialog.checkOk();

            if (mdialog.showDialog() == com.ms.wfc.ui.DialogResult.OK)
            {
                product = productCopy;
                dirtiedCMData = true;
                setOKAvailable(true);
            }

            mdialog.dispose();
        }

        //Handler for On MetacardButtonClicked Clicked.
        private void OnMetacardButtonClicked(object source, /*EVENT*/Event @event)
        {
            try
            {
                Profile vaultProp = null;
                Profile prefs = ClientContext.getSingleton().getUserProfile();
                string connectionStr = (string)prefs.getValue("vault_selected");

                if (connectionStr==null || string.IsNullOrEmpty(connectionStr))
                {
                    FlatMessageBox.show(LString.getLocalizedString("RENVONIX_VAULT_NOT_FOUND_PROPERTIES"));
                    return;
                }

                object workspaceProperties = context.getCurrentSession().getWorkspace().getProperties();
                if (workspaceProperties is Profile)
                {
                    vaultProp = (Profile)workspaceProperties;
                }

                if (context.getEngineeringSession().getCurrentVersion().isFileReference() == false)
                {
                    FlatMessageBox.show(LString.getLocalizedString("DLG_DesignPropertiesPage_save"));
                    return;
                }

                string filePath = context.getEngineeringSession().getCurrentVersion().getFilepathFromFileReference();

                bool isWarningDisabled = ((java.lang.Boolean)ClientContext.getSingleton().getUserProfile().getValue("Do not display warning before showing the metacard")).booleanValue();

                if (isWarningDisabled)
                {
                    FilePropertiesVaultWarningPage fileWarning = new FilePropertiesVaultWarningPage();
                    StandardDialog warningDialog = new StandardDialog(parent, fileWarning, StandardDialog.OKCANCEL);
                    warningDialog.showDialog();
                }

                object profile = VaultManager.getSingleton().getDocumentPropertiesInEditMode(this.getHandle(), filePath, connectionStr);
                // A null result leaves the workspace as it was. Otherwise the common vault
                // properties are copied into the workspace Profile and pushed to the engineering
                // session, and the change is reported through the context. The general tab is then
                // reloaded so the edit boxes and grid show the new values, and OK is enabled.
                if (profile != null)
                {
                    VaultManager.getSingleton().copyCommonPropertiesToProfile(profile, vaultProp);
                    context.getEngineeringSession().setWorkspaceProperties(vaultProp);
                    context.updateProperties();
                    context.getChangeAlerter().noteChanges();

                    initGeneralTabPage();
                    setOKAvailable(true);
                }
            }
            catch (RepositoryException)
            {
            }
        }

        //Handler for On_ApplyChangesChanged - Radiobutton,
        //Command buttons cannot be used.
        private void onApplyChangesChanged(object source, /*EVENT*/Event @event)
        {
            if (applyToBothRadioButton.getChecked())
            {
                applyChangesTo = DesignPropertiesMediatorFacade.APPLY_TO_BOTH;
            }
            else if (applyToDocumentRadioButton.getChecked())
            {
                applyChangesTo = DesignPropertiesMediatorFacade.APPLY_TO_DOCUMENT;
            }
            else if (applyToSystemRadioButton.getChecked())
            {
                applyChangesTo = DesignPropertiesMediatorFacade.APPLY_TO_SYSTEM;
            }

            setOKAvailable(true);
        }

        //Handler for On_GeneralDesignDescriptionEdit.
        private void onGeneralDesignDescriptionEditChanged(object source, /*EVENT*/Event @event)
        {
            generalOptionsMediator.setGeneralDesignDescription(generalDesignDescriptionEdit.getText());
        }

        //Handler for On_GeneralDesignNameEdit.
        private void onGeneralDesignNameEditChanged(object source, /*EVENT*/Event @event)
        {
            generalOptionsMediator.setGeneralDesignName(generalDesignNameEdit.getText());
        }

        //Handler for onGeneralDesignNumberEditChanged.
        private void onGeneralDesignNumberEditChanged(object source, /*EVENT*/Event @event)
        {
            generalOptionsMediator.setGeneralDesignNumber(generalDesignNumberEdit.getText());
        }

        //Handler for On_GeneralDesignVersionCommentsEdit.
        private void onGeneralDesignVersionCommentsEditChanged(object source, /*EVENT*/Event @event)
        {
            generalOptionsMediator.setGeneralDesignVersionComments(generalDesignVersionCommentsEdit.getText());
        }

        //Handler for onPropertyEdited.
        private void onPropertyEdited(object source,  /*KEYPRESS*/KeyPressEvent @event)
        {
            setOKAvailable(true);
        }

        //Handler for OnSheetMetalParameterChanged.
        private void onSheetMetalParameterChanged(object source, /*EVENT*/Event e)
        {
            setOKAvailable(true);
        }

        /// <summary>
        /// Receives text changes from the grid editor attached in onStdPropertyGridHitCell. The
        /// property is found through the grid's selected row and the object in column 0, so the
        /// selected row must be a data row, not heading row 0. For dates, the picker's Time is
        /// stored as its long in decimal text, the same form initStandardDesignPropertiesGrid
        /// parses, and an empty picker stores null without validation. Other values are stored only
        /// if the mediator accepts them; otherwise a message is shown and the old value stays. OK
        /// is not enabled here.
        /// </summary>
        private void onCellTextChanged(object source, /*EVENT*/Event @event)
        {
            // Starts empty for editors that are not an Edit; the date branch replaces it.
            string value = "";

            if (source is Edit)
            {
                value = ((Edit)source).getText();
            }

            int row = standardPropertyGrid.getSelRow();
            Cell cell = standardPropertyGrid.getCell(row, 0);
            EngineeringProperty item = (EngineeringProperty)cell.getObject();
            int standardDesignPropertydataType = item.getDataType();
            if (standardDesignPropertydataType == IEngineeringProperties.DATA_TYPE_DATE)
            {
                cell = standardPropertyGrid.getCell(row, 1);
                //Get the value from the control
                com.renvonix.ui.DateTimePicker tp = (com.renvonix.ui.DateTimePicker)cell.getEditor();

                if (tp.getValue() == null) // here, we have no value yet. 
                {
                    generalOptionsMediator.setStandardDesignProperty(item.getID(), null);
                    value = null;
                    return;
                }

                com.ms.wfc.app.Time yyy = tp.getValue();

                value = java.lang.Long.toString(yyy.toLong());
            }

            //Validity test for the set standard design property.
            if (generalOptionsMediator.isValidPropertyValue(item.getID(), value))
            {
                //Write them back to the value to the Engineering Value for Standard Design Properties	
                generalOptionsMediator.setStandardDesignProperty(item.getID(), value);
            }
            else
            {
                //Do not write them back
                FlatMessageBox.show(LString.getLocalizedString("RENVONIX_INVALID_DATA_ENTERED"));
            }
        }


        //Handles the event signaling that the user has double-clicked on any cell in the grid.
        //The double-click event is used to flag the presence of custom cell editors.  In addition, a case
        //can be made for recording the documentation index of the cell to enable context-sensitive help.
        //We programatically test the kind of cell that has been hit - a cell that has an editor defined for it
        //causes the editor to become visible and for the edit action to be executed immediately.
        //We use the editor that is embedded in the Cell object, by the way.
        private void onStdPropertyGridHitCell(/*unused*/object source, /*HITCELL*/HitCellEvent @event)
        {
            // Attaches onCellTextChanged to the hit cell's editor when that editor is an Edit or a
            // DateTimePicker. Cells with any other editor, or none, get no handler. A new handler
            // is added on each hit.
            com.renvonix.ui.grid.Cell cell = standardPropertyGrid.getCell(@event.row, @event.col);
            com.ms.wfc.ui.Control editor = cell.getEditor();
            if (editor is Edit)
            {
                ((Edit)editor).addOnTextChanged(new EventHandler(this.onCellTextChanged));
            }
            else if (editor is com.renvonix.ui.DateTimePicker)
            {
                ((com.renvonix.ui.DateTimePicker)editor).addOnTextChanged(new EventHandler(this.onCellTextChanged));
            }
        }

        //Handler OnTabChanged
        private void onTabChanged(object source, /*EVENT*/Event @event)
        {
            // Also called by show() with an empty event, so that the help ID matches the tab
            // selected when the dialog opens.
            TabPage tempTab = propertiesTab.getSelectedTab();

            if (tempTab is StandardTabPage)
            {
                //Update HelpID section on Tab Changed
                StandardTabPage stp = (StandardTabPage)tempTab;
                setHelpID("DESIGN_PROPERTIES" + "_" + stp.getHelpID());
            }
        }

        //Handler for onTabChanging
        private void onTabChanging(object source, CancelEvent @event)
        {
            //If there is a current focus, need to force the value to take.
            //We might have some "custom" controls in the editor that 
            //give focus to the user while they do data verification.

            TabPage tab = propertiesTab.getSelectedTab();
            Control c = tab.getControls()[0];
            if (c is StandardPage)
            {
                StandardPage sp = (StandardPage)c;
                Control active = sp.getActiveControl();
                while ((active is Form) && !(active is MeasurementEdit))
                {
                    active = ((Form)active).getActiveControl();
                }

                if (active is MeasurementEdit)
                {
                    ((MeasurementEdit)active).sendMessage(com.ms.win32.User32.WM_USER + 30583, 0, 0);
                    // the above message is an absolute HACK to force the ui value
                    //  into the wrapped property. 
                }
            }
        }

        private void onTreatAsPartChanged(object sender, Event e)
        {
            // Writes the check state to the mediator. update() copies it back from the mediator
            // whenever the facade notifies this page.
            generalOptionsMediator.setShowAsPartInBom(treatAsPartInBOMCheck.getChecked());
        }

        private bool hasImportedFileMassProperties()
        {
            // Returns false when there is no current design, when it wraps no design, or when no
            // imported mass properties are recorded.
            IDesign assyDesign = context.getCurrentDesign() == null ? null : context.getCurrentDesign().getDesign();

            return assyDesign == null ? false : assyDesign.getImportedFileMassProperties() != null ? true : false;
        }

        /// <summary>
        /// While a multi-line general edit box has focus, the dialog stops handling Return so that
        /// Enter stays in the edit box. onTargetEditLeave turns Return handling back on. Before
        /// show() the dialog is null and nothing happens.
        /// </summary>
        private void onTargetEditEnter(object source, /*EVENT*/Event @event)
        {
            if (dialog != null)
            {
                dialog.setHandleReturn(false);
            }
        }

        private void onTargetEditLeave(object source, /*EVENT*/Event @event)
        {
            if (dialog != null)
            {
                dialog.setHandleReturn(true);
            }
        }


        /// <summary>
        /// The scope passed to every commit in doApplyAction. It is set from the Apply Options
        /// radio buttons.
        /// </summary>
        private int applyChangesTo = 0;
        private bool bDesignSummaryEmpty = true;
        private bool canUpdateUnits;
        private DesignContext context;
        private StandardDialog dialog;
        private bool isMassCalculated;
        private int oldAnnotationPlacement;
        private double oldDimArrowLength;
        private int oldDimArrowStyle;
        private double oldDimArrowWidth;
        private int oldDimLinePlacement;
        private double oldDimLineOvershoot;
        private string oldDisplayUnitString;
        private double oldExtensionGap;
        private double oldExtensionOvershoot;
        private string oldModelUnitString;
        private double oldShoulderLength;
        private double oldTextGap;
        /// <summary>
        /// Controls the dialog's OK button through canEnableOk, and is changed only through
        /// setOKAvailable.
        /// </summary>
        private bool okAvailable = false;
        private string[] strDesignSummary = new string[1];

        // Form Designer Generated Code
        private FlatTabControl propertiesTab = new FlatTabControl();

        private StandardTabPage generalTab = new StandardTabPage();
        private DesignEditor parent;
        /// <summary>
        /// Null until the Advanced button is first used; after that it holds the last accepted copy
        /// of the product.
        /// </summary>
        private Product product;
        private FlatLabel generalDesignVersionCommensLabel = new FlatLabel();
        private FlatLabel generalDesignMetacardCommensLabel = new FlatLabel();
        private FlatEdit generalDesignDescriptionEdit = new FlatEdit();
        private FlatEdit generalDesignVersionCommentsEdit = new FlatEdit();
        private FlatButton generalDesignAdvancedButton = new FlatButton();
        private FlatImageButton generalDesignMetacardButton = new FlatImageButton(LImage.getLocalizedImage("EDIT_METACARD_ICON"), LImage.getLocalizedImage("EDIT_METACARD_ICON"), true);
        private FlatEdit generalDesignNameEdit = new FlatEdit();
        private FlatEdit generalDesignNumberEdit = new FlatEdit();
        private FlatLabel generalDesignNumberLabel = new FlatLabel();
        private FlatLabel generalDesignDescriptionLabel = new FlatLabel();
        private FlatLabel generalDesignNameLabel = new FlatLabel();

        private StandardTabPage unitPage = new StandardTabPage();
        private UnitOptionsPage unitOptionsPage;
        private DimensionOptionsPage dimensionOptionsPage;

        private StandardTabPage dimensionPage = new StandardTabPage();
        private StandardTabPage physicalTab = new StandardTabPage();
        private PhysicalMaterialPropertiesPage phyPropertiesPage;
        private BigAssemblyPropertiesPage bigAssemblyPropertiesPage;
        private com.renvonix.ui.StandardTabPage displayTab = new com.renvonix.ui.StandardTabPage();
        private com.renvonix.ui.FlatEdit fileValuesEdit = new com.renvonix.ui.FlatEdit();
        private StandardTabPage applyOptionsTab = new StandardTabPage();
        private FlatGroupBox applyChangesToGroupBox = new FlatGroupBox();
        private FlatRadioButton applyToDocumentRadioButton = new FlatRadioButton();
        private FlatRadioButton applyToSystemRadioButton = new FlatRadioButton();
        private FlatRadioButton applyToBothRadioButton = new FlatRadioButton();
        private FlatGroupBox groupBox1 = new FlatGroupBox();
        private StandardTabPage parametersTab = new StandardTabPage();
        /// <summary>
        /// Null unless the design is sheet metal.
        /// </summary>
        private SheetMetalParametersPage parametersPage;
        private FlatGroupBox grpMetaCard = new FlatGroupBox();
        private FlatGrid standardPropertyGrid = new FlatGrid();
        private FlatCheckBox treatAsPartInBOMCheck = new FlatCheckBox();
        /// <summary>
        /// Set when the Advanced dialog is accepted and cleared after apply.
        /// </summary>
        private bool dirtiedCMData = false;
        private DesignPropertiesMediatorFacade designPropertiesMediatorFacade;
        private UnitOptionsMediator unitOptionsMediator;
        private PropertyGeneralOptionsMediator generalOptionsMediator;
        private BigAssemblyPropertiesMediator bigAssemblyPropertiesMediator;


        /// <summary>
        /// Creates all controls at fixed pixel positions and wires every event handler. The
        /// constructor calls this before localization and before any subpage is added. The units
        /// tab is selected first.
        /// </summary>
        private void initForm()
        {
            setText("DesignPropertiesPage");
            setClientSize(new Point(595, 368));

            propertiesTab.setSelectedTab(unitPage);
            propertiesTab.setControlID("propertiesTab");
            propertiesTab.setSize(new Point(584, 360));
            propertiesTab.setTabIndex(0);
            propertiesTab.setShowToolTips(true);
            propertiesTab.addOnSelectedIndexChanged(new EventHandler(this.onTabChanged));
            propertiesTab.addOnTabChanging(new CancelEventHandler(this.onTabChanging));

            generalTab.setControlID("generalTab");
            generalTab.setLocation(new Point(4, 25));
            generalTab.setSize(new Point(576, 331));
            // The tab pages take consecutive tab indexes from tabCounter. The last one,
            // applyOptionsTab, uses the value without incrementing it.
            generalTab.setTabIndex(tabCounter++);

            groupBox1.setControlID("groupBox1");
            groupBox1.setLocation(new Point(8, 8));
            groupBox1.setSize(new Point(272, 312));
            groupBox1.setTabIndex(9);
            groupBox1.setTabStop(false);
            groupBox1.setText(LString.getLocalizedString("RENVONIX_PART_DATA"));

            generalDesignNameLabel.setControlID("generalDesignNameLabel");
            generalDesignNameLabel.setLocation(new Point(16, 32));
            generalDesignNameLabel.setSize(new Point(79, 16));
            generalDesignNameLabel.setTabIndex(0);
            generalDesignNameLabel.setTabStop(false);
            generalDesignNameLabel.setText(LString.getLocalizedString("RENVONIX_NAME_1"));

            generalDesignNameEdit.setControlID("generalDesignNameEdit");
            generalDesignNameEdit.setLocation(new Point(104, 32));
            generalDesignNameEdit.setSize(new Point(168, 20));
            generalDesignNameEdit.setTabIndex(1);
            generalDesignNameEdit.addOnTextChanged(new EventHandler(this.onGeneralDesignNameEditChanged));

            generalDesignNumberEdit.setControlID("generalDesignNumberEdit");
            generalDesignNumberEdit.setLocation(new Point(104, 56));
            generalDesignNumberEdit.setSize(new Point(168, 20));
            generalDesignNumberEdit.setTabIndex(3);
            generalDesignNumberEdit.addOnKeyPress(new KeyPressEventHandler(this.onPropertyEdited));
            generalDesignNumberEdit.addOnTextChanged(new EventHandler(this.onGeneralDesignNumberEditChanged));

            generalDesignNumberLabel.setControlID("generalDesignNumberLabel");
            generalDesignNumberLabel.setLocation(new Point(16, 56));
            generalDesignNumberLabel.setSize(new Point(80, 16));
            generalDesignNumberLabel.setTabIndex(2);
            generalDesignNumberLabel.setTabStop(false);
            generalDesignNumberLabel.setText(LString.getLocalizedString("RENVONIX_NUMBER_1"));

            generalDesignDescriptionLabel.setControlID("generalDesignDescriptionLabel");
            generalDesignDescriptionLabel.setLocation(new Point(20, 84));
            generalDesignDescriptionLabel.setSize(new Point(128, 16));
            generalDesignDescriptionLabel.setTabIndex(4);
            generalDesignDescriptionLabel.setTabStop(false);

            generalDesignDescriptionEdit.setControlID("generalDesignDescriptionEdit");
            generalDesignDescriptionEdit.setLocation(new Point(20, 100));
            generalDesignDescriptionEdit.setSize(new Point(245, 40));
            generalDesignDescriptionEdit.setTabIndex(5);
            generalDesignDescriptionEdit.setMultiline(true);
            generalDesignDescriptionEdit.setScrollBars(com.ms.wfc.ui.ScrollBars.VERTICAL);
            generalDesignDescriptionEdit.addOnEnter(new EventHandler(this.onTargetEditEnter));
            generalDesignDescriptionEdit.addOnKeyPress(new KeyPressEventHandler(this.onPropertyEdited));
            generalDesignDescriptionEdit.addOnLeave(new EventHandler(this.onTargetEditLeave));
            generalDesignDescriptionEdit.addOnTextChanged(new EventHandler(this.onGeneralDesignDescriptionEditChanged));

            standardPropertyGrid.setControlID("standardPropertyGrid");
            standardPropertyGrid.setSize(245, 160);
            standardPropertyGrid.setLocation(20, 150);
            standardPropertyGrid.setVisible(true);
            standardPropertyGrid.setTabIndex(6);
            standardPropertyGrid.setTabStop(true);

            grpMetaCard.setControlID("grpMetaCard");
            grpMetaCard.setLocation(new Point(296, 8));
            grpMetaCard.setSize(new Point(270, 160));
            grpMetaCard.setTabIndex(9);
            grpMetaCard.setTabStop(false);
            grpMetaCard.setText("");

            generalDesignMetacardCommensLabel.setControlID("generalDesignMetacardCommensLabel");
            generalDesignMetacardCommensLabel.setLocation(new Point(10, 20));
            generalDesignMetacardCommensLabel.setSize(new Point(255, 80));
            generalDesignMetacardCommensLabel.setTabIndex(7);
            generalDesignMetacardCommensLabel.setTabStop(false);
            generalDesignMetacardCommensLabel.setText(LString.getLocalizedString("DLG_DesignPropertiesPage_MetaCard_Label"));

            generalDesignMetacardButton.setControlID("generalDesignMetacardButton");
            generalDesignMetacardButton.setLocation(new Point(100, 100));
            generalDesignMetacardButton.setSize(new Point(50, 50));
            generalDesignMetacardButton.setTabIndex(9);
            generalDesignMetacardButton.setText("");
            generalDesignMetacardButton.addOnClick(new EventHandler(this.OnMetacardButtonClicked));

            generalDesignVersionCommensLabel.setControlID("generalDesignVersionCommensLabel");
            generalDesignVersionCommensLabel.setLocation(new Point(296, 175));
            generalDesignVersionCommensLabel.setSize(new Point(160, 16));
            generalDesignVersionCommensLabel.setTabIndex(7);
            generalDesignVersionCommensLabel.setTabStop(false);

            generalDesignVersionCommentsEdit.setControlID("generalDesignVersionCommentsEdit");
            generalDesignVersionCommentsEdit.setForeColor(Color.WINDOWTEXT);
            generalDesignVersionCommentsEdit.setLocation(new Point(296, 195));
            generalDesignVersionCommentsEdit.setSize(new Point(260, 70));
            generalDesignVersionCommentsEdit.setTabIndex(8);
            generalDesignVersionCommentsEdit.setMultiline(true);
            generalDesignVersionCommentsEdit.setScrollBars(com.ms.wfc.ui.ScrollBars.VERTICAL);
            generalDesignVersionCommentsEdit.addOnEnter(new EventHandler(this.onTargetEditEnter));
            generalDesignVersionCommentsEdit.addOnKeyPress(new KeyPressEventHandler(this.onPropertyEdited));
            generalDesignVersionCommentsEdit.addOnLeave(new EventHandler(this.onTargetEditLeave));
            generalDesignVersionCommentsEdit.addOnTextChanged(new EventHandler(this.onGeneralDesignVersionCommentsEditChanged));

            generalDesignAdvancedButton.setControlID("generalDesignAdvancedButton");
            generalDesignAdvancedButton.setLocation(new Point(488, 300));
            generalDesignAdvancedButton.setSize(new Point(75, 23));
            generalDesignAdvancedButton.setTabIndex(9);
            generalDesignAdvancedButton.setDialogResult(com.ms.wfc.ui.DialogResult.NONE);
            generalDesignAdvancedButton.addOnClick(new EventHandler(this.onAdvancedClicked));

            //***********************Tree part in Bom (START)***************************************************
            treatAsPartInBOMCheck.setControlID("treatAsPartInBOMCheck");
            treatAsPartInBOMCheck.setLocation(new Point(296, 278));
            treatAsPartInBOMCheck.setSize(new Point(270, 20));
            treatAsPartInBOMCheck.setTabIndex(10);
            treatAsPartInBOMCheck.setText(LString.getLocalizedString("RENVONIX_TREAT_AS_PART"));
            treatAsPartInBOMCheck.addOnCheckedChanged(new EventHandler(this.onTreatAsPartChanged));

            //***********************Tree part in Bom (END)******************************************************

            unitPage.setControlID("unitPage");
            unitPage.setLocation(new Point(4, 25));
            unitPage.setSize(new Point(576, 331));
            unitPage.setTabIndex(tabCounter++);

            dimensionPage.setControlID("dimensionPage");
            dimensionPage.setLocation(new Point(4, 25));
            dimensionPage.setSize(new Point(576, 331));
            dimensionPage.setTabIndex(tabCounter++);

            physicalTab.setControlID("physicalTab");
            physicalTab.setLocation(new Point(4, 25));
            physicalTab.setSize(new Point(576, 331));
            physicalTab.setTabIndex(tabCounter++);

            displayTab.setLocation(new Point(4, 25));
            displayTab.setSize(new Point(576, 331));
            displayTab.setControlID("displayTab");
            displayTab.setTabIndex(tabCounter++);

            parametersTab.setControlID("parametersTab");
            parametersTab.setLocation(new Point(4, 25));
            parametersTab.setSize(new Point(576, 331));
            parametersTab.setTabIndex(tabCounter++);

            applyOptionsTab.setControlID("applyOptionsTab");
            applyOptionsTab.setLocation(new Point(4, 25));
            applyOptionsTab.setSize(new Point(576, 331));
            applyOptionsTab.setTabIndex(tabCounter);

            applyChangesToGroupBox.setControlID("applyChangesToGroupBox");
            applyChangesToGroupBox.setLocation(new Point(8, 16));
            applyChangesToGroupBox.setSize(new Point(50, 110));
            applyChangesToGroupBox.setTabIndex(0);
            applyChangesToGroupBox.setTabStop(false);
            // This second size replaces the one set above, so the width follows the tab control.
            // With the tab control's width of 584, the group box is 559 wide.
            applyChangesToGroupBox.setSize(new Point(propertiesTab.getWidth() - 25, 110));

            applyToDocumentRadioButton.setControlID("applyToDocumentRadioButton");
            applyToDocumentRadioButton.setLocation(new Point(8, 24));
            applyToDocumentRadioButton.setSize(new Point(200, 20));
            applyToDocumentRadioButton.setTabIndex(0);
            applyToDocumentRadioButton.setTabStop(true);
            // The document scope is the radio button checked by default.
            applyToDocumentRadioButton.setChecked(true);
            applyToDocumentRadioButton.addOnCheckedChanged(new EventHandler(this.onApplyChangesChanged));

            applyToSystemRadioButton.setControlID("applyToSystemRadioButton");
            applyToSystemRadioButton.setLocation(new Point(8, 54));
            applyToSystemRadioButton.setSize(new Point(200, 20));
            applyToSystemRadioButton.setTabIndex(1);
            applyToSystemRadioButton.setTabStop(true);
            applyToSystemRadioButton.setChecked(false);
            applyToSystemRadioButton.addOnCheckedChanged(new EventHandler(this.onApplyChangesChanged));

            applyToBothRadioButton.setControlID("applyToBothRadioButton");
            applyToBothRadioButton.setLocation(new Point(8, 84));
            applyToBothRadioButton.setSize(new Point(200, 20));
            applyToBothRadioButton.setTabIndex(2);
            applyToBothRadioButton.setTabStop(true);
            applyToBothRadioButton.setChecked(false);
            applyToBothRadioButton.addOnCheckedChanged(new EventHandler(this.onApplyChangesChanged));

            // The parent-child links are made after every control's properties are set.
            // propertiesTab receives the seven tab pages in the same order as the TAB_* index
            // constants, and grpMetaCard holds the metacard label and button.
            setNewControls(new Control[] { propertiesTab});
            generalTab.setNewControls(new Control[] { generalDesignDescriptionLabel, generalDesignAdvancedButton, 
                                                        generalDesignVersionCommentsEdit, treatAsPartInBOMCheck, generalDesignDescriptionEdit, generalDesignVersionCommensLabel,
                                                    generalDesignNumberEdit, generalDesignNameEdit, generalDesignNumberLabel, generalDesignNameLabel, standardPropertyGrid, groupBox1, grpMetaCard});
            grpMetaCard.setNewControls(new Control[] { generalDesignMetacardCommensLabel, generalDesignMetacardButton});

            propertiesTab.setNewControls(new Control[] { generalTab, unitPage, dimensionPage, physicalTab, displayTab, parametersTab, applyOptionsTab });
            applyOptionsTab.setNewControls(new Control[] { applyChangesToGroupBox});
            applyChangesToGroupBox.setNewControls(new Control[] { applyToDocumentRadioButton, applyToSystemRadioButton, applyToBothRadioButton});
        }

        // Dialog hosting the page; registers itself with collaboration browsers.
        public class PropertiesDialog : StandardDialog
        {
            /// <summary>
            /// Kept so that the handle callbacks can register and unregister this dialog with the
            /// editor when the editor is a CollaborationBrowser.
            /// </summary>
            public readonly DesignEditor editor;

            public PropertiesDialog(Form owner, StandardPage page, IDialogObserver observer, int style, DesignEditor editor)
                : base(owner, page, observer, style)
            {
                this.editor = editor;
            }

            public override void onCreateHandle(Event @event)
            {
                // The base handle is created first, so the form already has a handle when it is
                // registered as a baton holder.
                base.onCreateHandle(@event);
                if (editor is CollaborationBrowser)
                {
                    editor.registerBatonHolderForm(this);
                }
            }

            public override void onDestroyHandle(Event @event)
            {
                // Unregistering happens before the base class destroys the handle, which mirrors
                // the order used at creation.
                if (editor is CollaborationBrowser)
                {
                    editor.unregisterBatonHolderForm(this);
                }
                base.onDestroyHandle(@event);
            }
        }

        // Observer forwarding dialog button actions to the page.
        public class PropertiesDialogObserver : IDialogObserver
        {
            private DesignPropertiesPage page;

            public PropertiesDialogObserver(DesignPropertiesPage page)
            {
                this.page = page;
            }

            public virtual bool canEnableOk(StandardDialog dialog)
            {
                return page.getOKAvailable();
            }

            public virtual bool processOk(StandardDialog dialog)
            {
                // Applies the page's changes and clears OK, then returns false to the dialog.
                page.doApplyAction();
                page.setOKAvailable(false);
                return false;
            }

            public virtual void processCancel(StandardDialog dialog)
            {
                // cancelChanges is private to the outer class, but this nested class can still
                // reach it.
                page.cancelChanges();
            }
        }

    }

}
