/*
 * Shows a read-only report of the current design's topology counts and, on request, its mass
 * properties at a chosen accuracy. show puts the page in a close-only StandardDialog and disables
 * its controls when the parent editor cannot edit. The constructor selects the accuracy stored in
 * the unit options and fills the text box with the cached topology summary. Picking an accuracy
 * runs onSetAccuracy, which stores the matching MassProperties constant in static fields shared by
 * every instance. The Calculate button passes that value to the current design and writes the
 * lines built by getMassProperties into the text box.
 */
using System;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.renvonix.executive.locale;

namespace com.renvonix.design.app
{
    public class PhysicalPropertiesPage : com.renvonix.ui.StandardPage
    {
        private DesignEditor parent;
        /// <summary>
        /// Static, so the chosen accuracy and its combo text are shared by every instance and kept
        /// between openings of the dialog; only onSetAccuracy writes them, and
        /// onCalculateMassProperties reads accuracy.
        /// </summary>
        private static double accuracy;
        private static string accuracyName;
        private com.renvonix.design.client.DesignContext context;
        private com.renvonix.ui.StandardDialog dialog;
        /// <summary>
        /// bDesignSummaryEmpty and strDesignSummary cache the topology lines: displayDesignSummary
        /// computes them only while the flag is true, and cancelChanges sets it back so the next
        /// display recomputes them.
        /// </summary>
        private bool bDesignSummaryEmpty = true;
        private string[] strDesignSummary = new string[1];
        /// <summary>
        /// Number of decimal places kept by format(double) for every mass-property number.
        /// </summary>
        private const int PROPERTY_PRECISION = 9;

        private com.renvonix.engineering.client.UnitOptionsMediator unitOptionsMediator;

        /** Required by the VJ++ Designer */
	public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
	private com.renvonix.ui.FlatComboBox accuracyComboBox = new com.renvonix.ui.FlatComboBox();
	private com.renvonix.ui.FlatLabel accuracyLabel = new com.renvonix.ui.FlatLabel();
	private com.renvonix.ui.FlatButton calculateButton = new com.renvonix.ui.FlatButton();
	private com.renvonix.ui.FlatEdit physicalPropertiesEdit = new com.renvonix.ui.FlatEdit();

        /// <summary>
        /// initForm must come first so the accuracy combo has its items before
        /// setMassPropertiesAccuracy selects one, and context must be set before
        /// displayDesignSummary, which reads the current design through it.
        /// </summary>
        public PhysicalPropertiesPage(DesignEditor parent)
        {
                this.setLocalizationMode(2);
                initForm();
		setHelpID("Physical_Properties");
                this.parent = parent;
                this.context = parent.getContext();
                bDesignSummaryEmpty = true;

		unitOptionsMediator = context.getUnitOptionsMediator();
		// Selecting the item does not set the accuracy field directly; that happens only through
		// the combo's change events, which are wired to onSetAccuracy.
		setMassPropertiesAccuracy(unitOptionsMediator.getMassPropertiesAccuracy());

                displayDesignSummary();
		setLayout(0);
        }

        /// <summary>
        /// Builds a close-only dialog around a new page; when the editor cannot be edited, the
        /// controls are disabled before the dialog appears, and the dialog is disposed once
        /// showDialog returns.
        /// </summary>
        public static void show(DesignEditor parent) 
        {
                PhysicalPropertiesPage page = new PhysicalPropertiesPage(parent);
                page.dialog = new com.renvonix.ui.StandardDialog(parent, page, com.renvonix.ui.StandardDialog.CLOSE);

		if(!parent.canEdit())
		{
			page.disablePropertiesEdit();
		}
 
                                page.dialog.showDialog();

                                page.dialog.dispose();
        }


	//-------------------------------------------------------------------------
        public override void dispose()
        {
                base.dispose();
                components.dispose();
        }

	//-------------------------------------------------------------------------
	public virtual void enableCalculateButton()
	{
		calculateButton.setEnabled(true);
	}

	/// <summary>
	/// Maps an accuracy value to its combo label using exact double comparison, so the stored value
	/// must equal one of the four literals exactly; any other value leaves the current selection as
	/// it was.
	/// </summary>
	public virtual void setMassPropertiesAccuracy(double accuracy)
	{
			if(accuracy == 0.1000)
			{
				accuracyComboBox.setSelectedItem(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ACCURACY_LOW"));
			}
			else if(accuracy == 0.0100)
			{
				accuracyComboBox.setSelectedItem(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ACCURACY_MEDIUM"));
			}
			else if(accuracy == 0.0010)
			{
				accuracyComboBox.setSelectedItem(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ACCURACY_HIGH"));
			}
			else if(accuracy == 0.0001)
			{
				accuracyComboBox.setSelectedItem(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ACCURACY_VERYHIGH"));
			}
	}
	//-------------------------------------------------------------------------

	private void cancelChanges()
	{
		bDesignSummaryEmpty = true;
	}

	//-------------------------------------------------------------------------
	private void checkFormat(com.renvonix.engineering.MeasurementFormat format)
	{
		if(format != null)
		{
			if("'".Equals(format.getPrimaryUnitString()))
			{
				format.setPrimaryUnitString("ft");
			}
			else if("\"".Equals(format.getPrimaryUnitString()))
			{
				format.setPrimaryUnitString("in");
			}

			if("\"".Equals(format.getSecondaryUnitString()))
			{
				com.fenvovio.jgl.Sequence segmentFormatList = format.getSegmentFormats();
				if(segmentFormatList.size() > 1)
				{
					com.renvonix.engineering.MeasurementSegmentFormat secondaryFormat = (com.renvonix.engineering.MeasurementSegmentFormat)segmentFormatList.at(1);
					secondaryFormat.setUnitString("in");
				}
			}
		}
	}

	//-------------------------------------------------------------------------
	private void disablePropertiesEdit()
	{
		bool enabled = false;

		accuracyComboBox.setEnabled(enabled);
		calculateButton.setEnabled(enabled);
		physicalPropertiesEdit.setEnabled(enabled);
	}

	//-------------------------------------------------------------------------
	private string[] getDesignSummary()
	{
                com.renvonix.design.client.DesignInstance designInstance = context.getCurrentDesign();
                IDesign obnoFen = designInstance.getDesign();
                java.lang.Integer configurationID = designInstance.getConfigurationID();

		// Single-element arrays act as out parameters that getTopologyData fills; element 0 holds
		// each count.
		int[] totalNumOfParts = new int[1];
		int[] totalNumOfFaces = new int[1];
		int[] totalNumOfEdges = new int[1];
		int[] totalNumOfVerticies = new int[1];
		int[] sizeOfUniqueParts = new int[1];

                obnoFen.getTopologyData(configurationID, totalNumOfParts, totalNumOfFaces, totalNumOfEdges, totalNumOfVerticies, sizeOfUniqueParts);

		// Eight lines: a heading, five indented counts, a separator and a closing localized line;
		// getMassProperties keeps only the first seven.
		string[] result = new string[]
		{
                        com.renvonix.executive.locale.LString.getLocalizedString("DLG_DesignPropertiesPage_total"),
				" " + com.renvonix.executive.locale.LString.getLocalizedString("DLG_DesignPropertiesPage_parts", totalNumOfParts[0].ToString()),
				" " + com.renvonix.executive.locale.LString.getLocalizedString("DLG_DesignPropertiesPage_faces", totalNumOfFaces[0].ToString()),
				" " + com.renvonix.executive.locale.LString.getLocalizedString("DLG_DesignPropertiesPage_edges", totalNumOfEdges[0].ToString()),
				" " + com.renvonix.executive.locale.LString.getLocalizedString("DLG_DesignPropertiesPage_verticies", totalNumOfVerticies[0].ToString()),
				" " + com.renvonix.executive.locale.LString.getLocalizedString("DLG_DesignPropertiesPage_uniqueParts", sizeOfUniqueParts[0].ToString()),
				"===========================",
				com.renvonix.executive.locale.LString.getLocalizedString("DLG_DesignPropertiesPage_430")
		};

		return result;	
	}

	/// <summary>
	/// The design summary followed by the mass properties as "name = value" lines: 7 mass,
	/// 8 volume, 9 surface area, 11 achieved accuracy, 13 principal moments, 15-17 centre of
	/// gravity x, y, z, 19 mass moment of inertia with its rows at 20-22, 24 principal axes with
	/// X, Y, Z at 25-27 (CheckBodyPage writes its log from these positions).
	/// </summary>
	public virtual string[] getMassProperties(com.renvonix.topology.MassProperties massProperties, com.renvonix.design.client.DesignContext context)
	{
		string[] summary = getDesignSummary();
		// A null centre of gravity prints as three zeros.
		com.renvonix.geometry.PointXYZ cog = massProperties.getCenterofGravity();
		// The inertia array is printed as consecutive triples starting at 0, 3 and 6, and the
		// principal moments as one triple from 0. Shorter arrays give shorter or empty lines, as
		// format(double[], int) stops at the array's end.
		double[] inertia = massProperties.getMassMomentofInertia();
		double[] principal = massProperties.getPrincipalMomentofInertia();
		return new string[]
		{
			summary[0], summary[1], summary[2], summary[3], summary[4], summary[5], summary[6],
			LString.getLocalizedString("DLG_PDFPublishingWizard_Physical_Properties_Mass") + " = " + format(massProperties.getMass()),
			LString.getLocalizedString("DLG_PDFPublishingWizard_Physical_Properties_Volume") + " = " + format(massProperties.getVolume()),
			LString.getLocalizedString("DLG_PDFPublishingWizard_Physical_Properties_Surface_Area") + " = " + format(massProperties.getSurfaceArea()),
			"",
			accuracyLabel.getText() + " = " + format(massProperties.getAchievedAccuracy()),
			"",
			LString.getLocalizedString("DLG_PDFPublishingWizard_Physical_Properties_Principal_Axes_Inertia") + " = " + format(principal, 0),
			"",
			LString.getLocalizedString("DLG_PDFPublishingWizard_Physical_Properties_Center_Of_Gravity") + " = " + format(cog != null ? cog.x : 0.0),
			format(cog != null ? cog.y : 0.0),
			format(cog != null ? cog.z : 0.0),
			"",
			LString.getLocalizedString("DLG_PDFPublishingWizard_Physical_Properties_Mass_Moment_Of_Inertia") + " = ",
			format(inertia, 0), format(inertia, 3), format(inertia, 6),
			"",
			LString.getLocalizedString("DLG_PDFPublishingWizard_Physical_Properties_Principal_Axes") + " = ",
			"" + massProperties.getPrincipalAxisX(), "" + massProperties.getPrincipalAxisY(), "" + massProperties.getPrincipalAxisZ()
		};
	}

	private static string format(double value)
	{
		// Rounds to PROPERTY_PRECISION places using Math.Round's default round-half-to-even rule
		// and prints with the invariant culture, so the decimal separator is always a period; for
		// example, 1.23456789012 becomes 1.23456789.
		return System.Math.Round(value, PROPERTY_PRECISION).ToString(System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>Three values of the array from start, tab-separated (empty past its end).</summary>
	private static string format(double[] values, int start)
	{
		string formatted = "";
		// Stops at start + 3, at the array's end, or on null. For values of length 5 with start 3,
		// the result is values[3], a tab, then values[4]; for null it is the empty string.
		for (int i = start; values != null && i < start + 3 && i < values.Length; i++)
			formatted += (i > start ? "\t" : "") + format(values[i]);
		return formatted;
	}

	/// <summary>The accuracy of the chosen combo item (MassProperties.ACCURACY_*).</summary>
	private void onSetAccuracy(object source, com.ms.wfc.core.Event e)
	{
		// Also runs on text changes; text that matches none of the four localized names leaves the
		// accuracy unchanged.
		accuracyName = accuracyComboBox.getText();
		if (accuracyName.Equals(LString.getLocalizedString("DLG_ACCURACY_LOW")))
			accuracy = com.renvonix.topology.MassProperties.ACCURACY_LOW;
		else if (accuracyName.Equals(LString.getLocalizedString("DLG_ACCURACY_MEDIUM")))
			accuracy = com.renvonix.topology.MassProperties.ACCURACY_MEDIUM;
		else if (accuracyName.Equals(LString.getLocalizedString("DLG_ACCURACY_HIGH")))
			accuracy = com.renvonix.topology.MassProperties.ACCURACY_HIGH;
		else if (accuracyName.Equals(LString.getLocalizedString("DLG_ACCURACY_VERYHIGH")))
			accuracy = com.renvonix.topology.MassProperties.ACCURACY_VERYHIGH;
	}

	/// <summary>Computes the current design's mass properties at the chosen accuracy and shows them.</summary>
	private void onCalculateMassProperties(object source, com.ms.wfc.core.Event e)
	{
		// Uses the shared static accuracy as last set by onSetAccuracy; the report replaces the
		// whole content of the text box, including the summary shown before.
		physicalPropertiesEdit.setLines(getMassProperties(context.getCurrentDesign().getMassProperties(accuracy), context));
	}

	private void displayDesignSummary() 
	{	
		physicalPropertiesEdit.clear();
		
		// On a repeat call the cached lines are shown again without querying the design.
		if (bDesignSummaryEmpty) 
		{
			strDesignSummary = getDesignSummary();
			bDesignSummaryEmpty = false;
		}

		physicalPropertiesEdit.setLines(strDesignSummary);
	}
    //==========================================================

        private void initForm()
        {
		this.setText(com.renvonix.executive.locale.LString.getLocalizedString("Physical_Properties"));
		this.setClientSize(new Point(430, 430));
		physicalPropertiesEdit.setControlID("physicalPropertiesEdit");
		physicalPropertiesEdit.setForeColor(com.ms.wfc.ui.Color.WINDOWTEXT);
		physicalPropertiesEdit.setLocation(new Point(8, 8));
		physicalPropertiesEdit.setSize(new Point(415, 384));
		physicalPropertiesEdit.setTabIndex(0);
		physicalPropertiesEdit.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_DesignPropertiesPage_430"));
		physicalPropertiesEdit.setMultiline(true);
		// Read-only, so the box only shows what displayDesignSummary and onCalculateMassProperties
		// write into it.
		physicalPropertiesEdit.setReadOnly(true);
		physicalPropertiesEdit.setScrollBars(com.ms.wfc.ui.ScrollBars.BOTH);
		accuracyLabel.setControlID("accuracyLabel");
		accuracyLabel.setLocation(new Point(8, 400));
		accuracyLabel.setSize(new Point(72, 16));
		accuracyLabel.setTabIndex(1);
		accuracyLabel.setTabStop(false);
		accuracyLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_DesignPropertiesPage_1306"));
		accuracyLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_LEFT);
		accuracyComboBox.setControlID("accuracyComboBox");
		accuracyComboBox.setLocation(new Point(92, 400));
		accuracyComboBox.setSize(new Point(128, 21));
		accuracyComboBox.setTabIndex(2);
		accuracyComboBox.setText("");
		accuracyComboBox.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
		// These four localized strings are also what onSetAccuracy and setMassPropertiesAccuracy
		// compare against, so the same keys must be used in all three places.
		accuracyComboBox.addItem(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ACCURACY_LOW"));
		accuracyComboBox.addItem(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ACCURACY_MEDIUM"));
		accuracyComboBox.addItem(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ACCURACY_HIGH"));
		accuracyComboBox.addItem(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ACCURACY_VERYHIGH"));
		accuracyComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onSetAccuracy"));
		accuracyComboBox.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onSetAccuracy"));
		accuracyComboBox.setCaptionLabel(accuracyLabel);
		calculateButton.setControlID("calculateButton");
		calculateButton.setLocation(new Point(248, 400));
		calculateButton.setSize(new Point(75, 23));
		calculateButton.setTabIndex(3);
		calculateButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_DesignPropertiesPage_452"));
		// DialogResult NONE keeps a click from closing the surrounding dialog, so results can be
		// recalculated repeatedly.
		calculateButton.setDialogResult(com.ms.wfc.ui.DialogResult.NONE);
		calculateButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onCalculateMassProperties"));
		this.setNewControls(new com.ms.wfc.ui.Control[] {
			physicalPropertiesEdit,
			accuracyLabel,
			accuracyComboBox,
			calculateButton});
	}
    }
}
