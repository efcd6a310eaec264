/*
 * Implements a dialog page for entering a sketch point as X', Y', Z' distances in the sketch's
 * current coordinate system (CCS). The coordinates are taken either as absolute values or relative
 * to the sketch listener's last point. The page gets its sketch listener from the owning
 * DesignEditor. It observes the viewer alerter and the user profiles so it can switch listeners or
 * reformat its values. Each edit previews the point: the CCS offset is added to the relative base
 * point, then transformed to world coordinates. OK commits the point and elevation through the
 * nested helper, then rebases the relative point so the next entry chains from the new point.
 */
namespace com.renvonix.design.app.sketchXYZ
{
    public class PointXYZPage : com.renvonix.ui.StandardPage, java.util.Observer
    {

        public const int MODE_POINT = 0;
        public const int MODE_VECTOR = 1;

        /// <summary>
        /// Set by showPage from PageHelper.showPageInDialog, cleared by onClosing; getDialog
        /// returns null while the page is not shown.
        /// </summary>
        private com.renvonix.ui.StandardDialog dialog;

        private com.renvonix.ui.PageHelper helper;

        private DesignEditor owner;

        /// <summary>
        /// Cached copy of the owner's listener, refreshed by showPage and by update. updatePage and
        /// updateBasePlane read this field, while the other helpers ask the owner directly through
        /// getSketchXYZListener.
        /// </summary>
        private SketchXYZListener sketchXYZListener;

        /// <summary>
        /// Base point in CCS coordinates that the edit values are added to. It stays at the origin
        /// in absolute mode, so the edits then give the CCS point directly.
        /// </summary>
        private com.renvonix.geometry.PointXYZ relativePointXYZ = new com.renvonix.geometry.PointXYZ(0d, 0d, 0d);

        /// <summary>
        /// Codes for the CCS plane matching the working plane, as chosen by updateBasePlane.
        /// </summary>
        public const int XY_BASE_PLANE = 0;

        public const int YZ_BASE_PLANE = 1;

        public const int ZX_BASE_PLANE = 2;

        public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();

        private com.renvonix.engineering.ui.DistanceEdit distanceXEdit = new com.renvonix.engineering.ui.DistanceEdit();

        private com.renvonix.engineering.ui.DistanceEdit distanceYEdit = new com.renvonix.engineering.ui.DistanceEdit();

        private com.renvonix.engineering.ui.DistanceEdit distanceZEdit = new com.renvonix.engineering.ui.DistanceEdit();

        private com.renvonix.ui.FlatLabel distanceXLabel = new com.renvonix.ui.FlatLabel();

        private com.renvonix.ui.FlatLabel distanceYLabel = new com.renvonix.ui.FlatLabel();

        private com.renvonix.ui.FlatLabel distanceZLabel = new com.renvonix.ui.FlatLabel();

        private com.renvonix.ui.FlatLabel cartesianLastPointLabel = new com.renvonix.ui.FlatLabel();

        private com.renvonix.ui.FlatEdit cartesianLastPointValue = new com.renvonix.ui.FlatEdit();

        private com.renvonix.ui.FlatRadioButton absoluteRadioButton = new com.renvonix.ui.FlatRadioButton();

        private com.renvonix.ui.FlatRadioButton relativeRadioButton = new com.renvonix.ui.FlatRadioButton();

        public static readonly com.ms.wfc.ui.Font NORMAL_FONT;

        public static readonly com.ms.wfc.ui.Font BOLD_FONT;

        private static readonly com.ms.wfc.ui.Font ITALICS_FONT;

        public PointXYZPage(DesignEditor owner)
        {
            this.dialog = null;

            this.setLocalizationMode(2);
            this.owner = owner;
            // The distance edits get the engineering context before initForm sets their initial
            // values.
            com.renvonix.engineering.client.EngineeringContext engineeringContext = owner.getEngineeringContext();
            this.distanceXEdit.setContext(engineeringContext);
            this.distanceYEdit.setContext(engineeringContext);
            this.distanceZEdit.setContext(engineeringContext);
            this.initForm();
            this.initUIScheme();
            this.setBackColor(com.renvonix.ui.StyleSheet.getSingleton().getDialogBackgroundColor());

            // The helper receives this page both as the page it drives on OK/Cancel and as its
            // control, with no mediator.
            this.helper = new PointXYZPageHelper(this, this, null);
            this.setLayout(0);
        }

        public override void dispose()
        {
            // After disposal the listener reference is dropped and keyboard focus goes back to the
            // design editor.
            base.dispose();
            this.sketchXYZListener = null;
            this.owner.focus();
        }

        public virtual com.renvonix.ui.StandardDialog getDialog()
        {
            return this.dialog;
        }

        /// <summary>
        /// Loads a point into the three edits and previews it at once. In relative mode the values
        /// are offsets from relativePointXYZ, not absolute CCS coordinates.
        /// </summary>
        public virtual void setCartesianCoordinates(double x, double y, double z)
        {
            this.distanceXEdit.setValue(x);
            this.distanceYEdit.setValue(y);
            this.distanceZEdit.setValue(z);
            this.previewCoordinates(true);
        }

        /// <summary>
        /// The observers registered here are removed again in onClosing. The dialog is shown before
        /// the relative point and base-plane colours are filled in, so they reflect the listener
        /// fetched here.
        /// </summary>
        public override void showPage()
        {
            this.sketchXYZListener = this.owner.getSketchXYZListener();
            // Clears the edits to zero with formats taken from the new listener's context.
            this.reInitializeState();
            this.owner.getViewer().getAlerter().addObserver(this);
            // The page observes both the user profile and its general-options sub-profile, so unit
            // or format changes in either reach update.
            com.renvonix.client.ClientContext.getSingleton().getUserProfile().addObserver(this);
            com.renvonix.utils.Profile generalOptions = (com.renvonix.utils.Profile)com.renvonix.client.ClientContext.getSingleton().getUserProfile().getValue(com.renvonix.client.IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY);
            generalOptions.addObserver(this);
            this.dialog = com.renvonix.ui.PageHelper.showPageInDialog(null, this, this.helper, 76);
            this.updateRelativePoint(null);
            this.updatePage();
        }

        /// <summary>
        /// Handles two notification kinds. A geometry-listener argument swaps the cached sketch
        /// listener and resets the edits. A name/value change from a Profile reformats the edits
        /// and the relative-point text. Any other notification is ignored.
        /// </summary>
        public virtual void update(java.util.Observable alerter, object argument)
        {
            if (argument is com.renvonix.ui.directX.GeometryListener)
            {
                // Only a SketchXYZListener is kept; any other geometry listener clears the cache,
                // which makes updatePage a no-op.
                if (argument is SketchXYZListener)
                {
                    this.sketchXYZListener = (SketchXYZListener)argument;
                }
                else if (this.sketchXYZListener != null)
                {
                    this.sketchXYZListener = null;
                }
                this.reInitializeState();
            }
            else if (alerter is com.renvonix.utils.Profile)
            {
                if (argument is com.renvonix.utils.NameValuePair)
                {
                    // Formats are rebuilt before the text is redrawn, so the relative-point
                    // display picks up the new unit settings.
                    this.resetAllFormats();
                    this.updateRelativePointDisplay();
                }
            }
        }

        /// <summary>
        /// Does nothing until a sketch listener is cached. Otherwise it recolours the base-plane
        /// label and re-reads the relative point from the listener's last point.
        /// </summary>
        public virtual void updatePage()
        {
            if (this.sketchXYZListener != null)
            {
                this.updateBasePlane();
                this.updateRelativePoint(null);
            }
        }

        /**
         * Called when the client window has been created and is about to be shown. This function is a trigger that indicates that the element's state has
         * changed. A derived class that overrides the method must call 'base.onCreateControl' for the inherited method to be called.
         */
        public override void onCreateControl()
        {
            base.onCreateControl();
        }

        /// <summary>
        /// Intercepts Escape so the sketch tool, not the dialog, reacts to it.
        /// </summary>
        public override bool processCmdKey(com.ms.win32.MSG msg, int keyData)
        {
            // 256 is the Win32 key-down message and 27 the Escape key code.
            if (msg.message == 256 && keyData == 27)
            {
                if (this.getSketchXYZListener() != null)
                {
                    this.getSketchXYZListener().onEscape();
                }
                // Escape is consumed even when no listener exists, so it never reaches the base
                // handler.
                return true;
            }
            else
            {
                return base.processCmdKey(msg, keyData);
            }
        }

        public override void childGotFocus(com.ms.wfc.ui.Control child)
        {
        }

        /// <summary>
        /// Asks the owner each time, so this can differ from the cached sketchXYZListener field.
        /// </summary>
        private SketchXYZListener getSketchXYZListener()
        {
            return this.owner.getSketchXYZListener();
        }

        /// <summary>
        /// Links each edit to its caption label so the edit and the label that updateBasePlane
        /// colours belong together.
        /// </summary>
        private void initUIScheme()
        {
            this.distanceXEdit.setCaptionLabel(this.distanceXLabel);
            this.distanceYEdit.setCaptionLabel(this.distanceYLabel);
            this.distanceZEdit.setCaptionLabel(this.distanceZLabel);
        }

        /// <summary>
        /// Fired by every value change in the three edits, so the preview follows each keystroke or
        /// spinner step.
        /// </summary>
        private void onChangeCoordinate(object source, com.ms.wfc.core.Event e)
        {
            this.previewCoordinates(true);
        }

        /// <summary>
        /// Both radio buttons share this handler. Switching mode re-reads the base point (origin
        /// for absolute, last point for relative) and re-previews with unchanged edit values.
        /// </summary>
        private void onClickMethodRadio(object source, com.ms.wfc.core.Event @event)
        {
            this.updateRelativePoint(null);
            this.previewCoordinates(true);
        }

        /// <summary>
        /// Undoes the observer registrations made in showPage and forgets the dialog, so a later
        /// showPage starts fresh.
        /// </summary>
        private void onClosing(object source, com.ms.wfc.core.CancelEvent @event)
        {
            this.setVisible(false);
            this.owner.getViewer().getAlerter().deleteObserver(this);
            com.renvonix.client.ClientContext.getSingleton().getUserProfile().deleteObserver(this);
            com.renvonix.utils.Profile generalOptions = (com.renvonix.utils.Profile)com.renvonix.client.ClientContext.getSingleton().getUserProfile().getValue(com.renvonix.client.IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY);
            generalOptions.deleteObserver(this);
            if (this.getSketchXYZListener() != null)
            {
                this.getSketchXYZListener().getPositionAlerter().deleteObserver(this);
            }
            this.dialog = null;
        }

        /// <summary>
        /// Builds the world point from the edits. It returns null when the owner has no listener,
        /// and callers such as applyCoordinates pass that result on.
        /// </summary>
        private com.renvonix.geometry.PointXYZ previewCoordinates(bool previewMode)
        {
            com.renvonix.geometry.PointXYZ absPoint = null;
            if (this.getSketchXYZListener() != null)
            {
                SketchXYZListener listener = this.getSketchXYZListener();
                double xPrime = this.distanceXEdit.getDoubleValue();
                double yPrime = this.distanceYEdit.getDoubleValue();
                double zPrime = this.distanceZEdit.getDoubleValue();
                absPoint = new com.renvonix.geometry.PointXYZ(xPrime, yPrime, zPrime);
                // Offset plus base in CCS: edits (1, 2, 3) with base (5, 0, 0) give (6, 2, 3)
                // before the world transform.
                absPoint = absPoint.add(this.relativePointXYZ);
                // The CCS-to-world transform of the listener's context converts the CCS point into
                // the world coordinates the listener works in.
                absPoint = listener.getContext().ccsToWorld().transform(absPoint);
                // Only previews; the point is committed by applyCoordinates.
                listener.previewSelectedPoint(absPoint);
            }
            return absPoint;
        }

        /// <summary>
        /// Resets formats before the values, so the zeros are shown in the listener's units.
        /// </summary>
        private void reInitializeState()
        {
            this.resetAllFormats();
            this.distanceXEdit.setValue(0d);
            this.distanceYEdit.setValue(0d);
            this.distanceZEdit.setValue(0d);
        }

        /// <summary>
        /// Base formats are reset first. Then, if a listener exists, its context adjusts each
        /// edit's format for distance measurements. Without a listener the plain reset formats
        /// remain.
        /// </summary>
        private void resetAllFormats()
        {
            this.distanceXEdit.resetFormat();
            this.distanceYEdit.resetFormat();
            this.distanceZEdit.resetFormat();
            SketchXYZListener listener = this.getSketchXYZListener();
            if (listener != null)
            {
                listener.getContext().prepareDistanceMeasurementFormat(this.distanceXEdit.getFormat());
                listener.getContext().prepareDistanceMeasurementFormat(this.distanceYEdit.getFormat());
                listener.getContext().prepareDistanceMeasurementFormat(this.distanceZEdit.getFormat());
            }
        }

        /// <summary>
        /// Finds which CCS axis is parallel to the working-plane normal and highlights the matching
        /// edit label in blue, with the other two in black.
        /// </summary>
        private void updateBasePlane()
        {
            com.renvonix.geometry.VectorXYZ normal = this.sketchXYZListener.getContext().getWorkingPlane().normal;
            com.renvonix.geometry.CoordinateSystemXYZ ccs = this.sketchXYZListener.getContext().getCCS();
            // Stays -1 if no CCS axis is parallel to the normal; then no case matches and the
            // label colours are left as they were.
            int basePlane = -1;
            // The Z axis is tested first, so a working plane normal to CCS Z is reported as the XY
            // plane.
            if (ccs.getZAxis().direction.isParallel(normal))
            {
                basePlane = XY_BASE_PLANE;
            }
            else if (ccs.getXAxis().direction.isParallel(normal))
            {
                basePlane = YZ_BASE_PLANE;
            }
            else if (ccs.getYAxis().direction.isParallel(normal))
            {
                basePlane = ZX_BASE_PLANE;
            }
            switch (basePlane)
            {
                case XY_BASE_PLANE:
                    {
                        this.distanceZLabel.setForeColor(com.ms.wfc.ui.Color.BLUE);
                        this.distanceXLabel.setForeColor(com.ms.wfc.ui.Color.BLACK);
                        this.distanceYLabel.setForeColor(com.ms.wfc.ui.Color.BLACK);
                        break;
                    }

                case YZ_BASE_PLANE:
                    {
                        this.distanceXLabel.setForeColor(com.ms.wfc.ui.Color.BLUE);
                        this.distanceYLabel.setForeColor(com.ms.wfc.ui.Color.BLACK);
                        this.distanceZLabel.setForeColor(com.ms.wfc.ui.Color.BLACK);
                        break;
                    }

                case ZX_BASE_PLANE:
                    {
                        this.distanceYLabel.setForeColor(com.ms.wfc.ui.Color.BLUE);
                        this.distanceZLabel.setForeColor(com.ms.wfc.ui.Color.BLACK);
                        this.distanceXLabel.setForeColor(com.ms.wfc.ui.Color.BLACK);
                        break;
                    }
            }
        }

        /**
         * Sets relative point so that points are computed correctly
         * 
         * @param targetPoint Pass in null to get the current LastPoint value
         */
        private void updateRelativePoint(com.renvonix.geometry.PointXYZ targetPoint)
        {
            // The radio state decides the base: the last point (or the given target) in relative
            // mode, the origin otherwise.
            if (this.relativeRadioButton.getChecked())
            {
                if (targetPoint == null)
                {
                    SketchXYZListener listener = this.getSketchXYZListener();
                    // The listener's last point is in world coordinates, so the inverted
                    // CCS-to-world transform brings it back into CCS to match the edit values.
                    this.relativePointXYZ = listener.getContext().ccsToWorld().invert().transform(listener.getLastPoint());
                }
                else
                {
                    this.relativePointXYZ = targetPoint;
                }
            }
            else
            {
                this.relativePointXYZ = new com.renvonix.geometry.PointXYZ(0d, 0d, 0d);
            }
            // The read-only text always shows the base point, including the origin in absolute
            // mode.
            this.updateRelativePointDisplay();
        }

        /// <summary>
        /// Shows relativePointXYZ as "(x sep y sep z)" using the default distance format and the
        /// user's locale list separator. For example, parts "1", "2", "3" with separator "," give
        /// "(1 , 2 , 3)". Nothing is written when the owner has no listener.
        /// </summary>
        private void updateRelativePointDisplay()
        {
            if (this.getSketchXYZListener() != null)
            {
                com.renvonix.engineering.MeasurementFormat format = this.owner.getEngineeringContext().getDistanceFactory().newFormat();
                string listSeparator = com.ms.wfc.app.Locale.getUserDefaultLocale().getListSeparator();
                // Whether unit suffixes appear follows the engineering context's dimension-unit
                // option.
                bool showUnits = this.owner.getEngineeringContext().getUnitOptions().getDefaultShowDimensionUnits();
                com.renvonix.engineering.Measurement distance = new com.renvonix.engineering.Measurement(this.relativePointXYZ.x, format);
                // Each part is trimmed because the line string may carry padding.
                string buff = "(" + distance.getLineString(showUnits).Trim();
                distance = new com.renvonix.engineering.Measurement(this.relativePointXYZ.y, format);
                buff = buff + " " + listSeparator + " " + distance.getLineString(showUnits).Trim();
                distance = new com.renvonix.engineering.Measurement(this.relativePointXYZ.z, format);
                buff = buff + " " + listSeparator + " " + distance.getLineString(showUnits).Trim() + ")";
                this.cartesianLastPointValue.setText(buff);
            }
        }

        /// <summary>
        /// Commits the entered point. It previews it, passes the same world point to the listener
        /// as the selection, sets the elevation, then rebases the relative point on the listener's
        /// new last point.
        /// </summary>
        private void applyCoordinates(bool previewMode)
        {
            com.renvonix.geometry.PointXYZ point = this.previewCoordinates(previewMode);
            SketchXYZListener listener = this.getSketchXYZListener();
            listener.setSelectedPoint(point);
            double zValue = this.distanceZEdit.getDoubleValue();
            // Elevation is the CCS Z of the entered point, offset plus base Z: Z' = 3 with base z
            // = 5 gives 8. It is not taken from the world-transformed point.
            listener.setElevation(zValue + this.relativePointXYZ.z);
            // Rebasing here lets consecutive OKs in relative mode chain each point from the
            // previous one.
            this.updateRelativePoint(null);
        }

        /// <summary>
        /// Builds the layout and wires events. Absolute mode starts checked, and each edit starts
        /// at zero.
        /// </summary>
        private void initForm()
        {
            this.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_PointPage_10"));
            this.setAutoScaleBaseSize(new com.ms.wfc.ui.Point(5, 13));
            this.setBorderStyle(5);
            this.setClientSize(new com.ms.wfc.ui.Point(180, 133));
            this.setShowInTaskbar(false);
            this.addOnClosing(new com.ms.wfc.core.CancelEventHandler(this, "onClosing"));
            this.absoluteRadioButton.setControlID("absoluteRadioButton");
            this.absoluteRadioButton.setLocation(new com.ms.wfc.ui.Point(10, 0));
            this.absoluteRadioButton.setSize(new com.ms.wfc.ui.Point(70, 16));
            this.absoluteRadioButton.setTabIndex(0);
            this.absoluteRadioButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_PointPage_3"));
            this.absoluteRadioButton.setChecked(true);
            // Both radios use onClickMethodRadio, which reads the checked state of
            // relativeRadioButton only.
            this.absoluteRadioButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onClickMethodRadio"));
            this.relativeRadioButton.setControlID("relativeRadioButton");
            this.relativeRadioButton.setLocation(new com.ms.wfc.ui.Point(90, 0));
            this.relativeRadioButton.setSize(new com.ms.wfc.ui.Point(70, 16));
            this.relativeRadioButton.setTabIndex(1);
            this.relativeRadioButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_PointPage_4"));
            this.relativeRadioButton.setChecked(false);
            this.relativeRadioButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onClickMethodRadio"));
            this.distanceXLabel.setControlID("distanceXLabel");
            this.distanceXLabel.setLocation(new com.ms.wfc.ui.Point(2, 25));
            this.distanceXLabel.setSize(new com.ms.wfc.ui.Point(13, 18));
            this.distanceXLabel.setTabIndex(3);
            this.distanceXLabel.setTabStop(false);
            this.distanceXLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_POINTXYZPAGE_XPRIME"));
            this.distanceXLabel.setTextAlign(17);
            this.distanceXEdit.setControlID("distanceXEdit");
            this.distanceXEdit.setCursor(com.ms.wfc.ui.Cursor.DEFAULT);
            this.distanceXEdit.setLocation(new com.ms.wfc.ui.Point(18, 23));
            this.distanceXEdit.setSize(new com.ms.wfc.ui.Point(137, 20));
            this.distanceXEdit.setTabIndex(4);
            this.distanceXEdit.setSpinnerWidth(16);
            this.distanceXEdit.setValue(0d);
            // Value-change handlers are added after the initial setValue(0d), so building the form
            // does not trigger a preview.
            this.distanceXEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onChangeCoordinate"));
            this.distanceYLabel.setControlID("distanceYLabel");
            this.distanceYLabel.setLocation(new com.ms.wfc.ui.Point(2, 52));
            this.distanceYLabel.setSize(new com.ms.wfc.ui.Point(13, 18));
            this.distanceYLabel.setTabIndex(5);
            this.distanceYLabel.setTabStop(false);
            this.distanceYLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_POINTXYZPAGE_YPRIME"));
            this.distanceYLabel.setTextAlign(17);
            this.distanceYEdit.setControlID("distanceYEdit");
            this.distanceYEdit.setCursor(com.ms.wfc.ui.Cursor.DEFAULT);
            this.distanceYEdit.setLocation(new com.ms.wfc.ui.Point(18, 50));
            this.distanceYEdit.setSize(new com.ms.wfc.ui.Point(137, 20));
            this.distanceYEdit.setTabIndex(6);
            this.distanceYEdit.setSpinnerWidth(16);
            this.distanceYEdit.setValue(0d);
            this.distanceYEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onChangeCoordinate"));
            this.distanceZLabel.setControlID("distanceZLabel");
            this.distanceZLabel.setLocation(new com.ms.wfc.ui.Point(2, 79));
            this.distanceZLabel.setSize(new com.ms.wfc.ui.Point(13, 18));
            this.distanceZLabel.setTabIndex(7);
            this.distanceZLabel.setTabStop(false);
            this.distanceZLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_POINTXYZPAGE_ZPRIME"));
            this.distanceZLabel.setTextAlign(17);
            this.distanceZEdit.setControlID("distanceZEdit");
            this.distanceZEdit.setCursor(com.ms.wfc.ui.Cursor.DEFAULT);
            this.distanceZEdit.setLocation(new com.ms.wfc.ui.Point(18, 77));
            this.distanceZEdit.setSize(new com.ms.wfc.ui.Point(137, 20));
            this.distanceZEdit.setTabIndex(8);
            this.distanceZEdit.setSpinnerWidth(16);
            this.distanceZEdit.setValue(0d);
            this.distanceZEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onChangeCoordinate"));
            this.cartesianLastPointLabel.setControlID("cartesianLastPointLabel");
            this.cartesianLastPointLabel.setLocation(new com.ms.wfc.ui.Point(2, 103));
            this.cartesianLastPointLabel.setSize(new com.ms.wfc.ui.Point(90, 16));
            this.cartesianLastPointLabel.setTabIndex(9);
            this.cartesianLastPointLabel.setTabStop(false);
            this.cartesianLastPointLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_POINTXYZPAGE_RELATIVE_TO"));
            this.cartesianLastPointLabel.setTextAlign(17);
            this.cartesianLastPointValue.setControlID("cartesianLastPointValue");
            this.cartesianLastPointValue.setLocation(new com.ms.wfc.ui.Point(2, 120));
            this.cartesianLastPointValue.setSize(new com.ms.wfc.ui.Point(160, 16));
            this.cartesianLastPointValue.setTabIndex(10);
            this.cartesianLastPointValue.setTabStop(false);
            // Placeholder text until updateRelativePointDisplay fills in the base point.
            this.cartesianLastPointValue.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_00"));
            this.cartesianLastPointValue.setReadOnly(true);
            this.cartesianLastPointValue.setTextAlign(com.ms.wfc.ui.HorizontalAlignment.LEFT);
            this.cartesianLastPointValue.setBorderStyle(com.ms.wfc.ui.BorderStyle.NONE);
            this.cartesianLastPointValue.setBackColor(com.ms.wfc.ui.Color.CONTROL);
            this.setNewControls(new com.ms.wfc.ui.Control[] { this.distanceXLabel, this.distanceYLabel, this.distanceZLabel, this.distanceXEdit, this.distanceYEdit, this.distanceZEdit, this.cartesianLastPointLabel, this.cartesianLastPointValue, this.absoluteRadioButton, this.relativeRadioButton });
        }

        /// <summary>
        /// Connects the dialog's OK and Cancel buttons to the page. OK is always enabled.
        /// </summary>
        public class PointXYZPageHelper : com.renvonix.ui.PageHelper
        {
            private PointXYZPage page;

            public PointXYZPageHelper(PointXYZPage page, com.ms.wfc.ui.UserControl control, com.renvonix.utils.Mediator mediator) : base(control, mediator)
            {
                this.page = page;
            }

            public override void updatePageHelper(object argument)
            {
            }

            public override bool canEnableOk(com.renvonix.ui.StandardDialog dialog)
            {
                return true;
            }

            /// <summary>
            /// Commits the point, then re-previews the unchanged edit values against the new base
            /// point. It returns true without running any validation of its own.
            /// </summary>
            public override bool processOk(com.renvonix.ui.StandardDialog dialog)
            {
                page.applyCoordinates(false);
                // After applyCoordinates has rebased, this shows where the same offsets would
                // place the next point.
                page.previewCoordinates(true);
                return true;
            }

            public override void processCancel(com.renvonix.ui.StandardDialog dialog)
            {
                // Cancel closes the page. Closing runs onClosing, which removes the observers.
                page.close();
            }
        }
    }
}
