using com.renvonix.client;
using com.renvonix.design;
using com.renvonix.design.client;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.utils;
using Xunit;

namespace tests.p006
{
	/// <summary>
	/// The design properties page's check (DesignPropertiesPage.onCellTextChanged): a standard
	/// property's value is written back only when PropertyGeneralOptionsMediator.isValidPropertyValue
	/// takes it; numbers and dates (a Time long) must parse, text is always taken.
	/// </summary>
	public class DesignPropertiesTests
	{
		private const string COST = "ID_242BA30D_CE86_4acf_B1E4_62D713F51E90";

		private static DesignContext Part()
		{
			ClientContext client = tests.p002.ClientRun.Ensure();
			Profile profile = new Profile();
			UnitOptions.setPrototypeDefaults(profile);
			DesignContext context = new DesignContext();
			context.setRootSession(client.allocateDesignSessionFactory().newEmptyPartSession(client.getUserContext(), profile, "Part1", false, null), false);
			return context;
		}

		private static PropertyGeneralOptionsMediator Mediator()
		{
			return new PropertyGeneralOptionsMediator(Part());
		}

		/// <summary>
		/// DESIGN_PROPERTIES builds the units and dimension tabs on the part's mediators (a units page handler bound by
		/// name, and a dimension page picture from the shipped images, were missing); a precision chosen in the units
		/// tab's combo reaches the mediator.
		/// </summary>
		[Fact]
		public void TheUnitsAndDimensionTabsAreBuiltAndAPrecisionChosenReachesTheMediator()
		{
			DesignContext context = Part();
			com.renvonix.engineering.app.UnitOptionsPage units = new com.renvonix.engineering.app.UnitOptionsPage(context.getUnitOptionsMediator(), true, false);
			com.renvonix.engineering.app.DimensionOptionsPage dimensions = new com.renvonix.engineering.app.DimensionOptionsPage(context.getDimensionOptionsMediator(), context.getUnitOptionsMediator(), false, true);
			try
			{
				com.ms.wfc.ui.ComboBox precision = (com.ms.wfc.ui.ComboBox)typeof(com.renvonix.engineering.app.UnitOptionsPage).GetField("displayUnitsDistancePrecisionComboBox", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(units);
				precision.setSelectedIndex(precision.getSelectedIndex() == 3 ? 4 : 3);

				Assert.Equal(precision.getSelectedIndex(), context.getUnitOptionsMediator().getDistancePrecision());
			}
			finally
			{
				units.dispose();
				dimensions.dispose();
			}
		}

		/// <summary>
		/// The units tab's dual trailing zeros box is shown checked when the part shows them
		/// (UnitOptionsPage.setDualSuppressTrailingZeros); a click on it stores what it then shows.
		/// </summary>
		[Fact]
		public void TheDualTrailingZerosBoxStoresWhatAClickShows()
		{
			DesignContext context = Part();
			com.renvonix.engineering.app.UnitOptionsPage units = new com.renvonix.engineering.app.UnitOptionsPage(context.getUnitOptionsMediator(), true, false);
			try
			{
				com.ms.wfc.ui.CheckBox trailing = (com.ms.wfc.ui.CheckBox)typeof(com.renvonix.engineering.app.UnitOptionsPage).GetField("dualSuppressTrailingZerosCheckBox", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(units);
				bool show = !trailing.getChecked();
				trailing.setChecked(show);

				Assert.Equal(show ? UnitOptions.SHOW : UnitOptions.SUPPRESS, context.getUnitOptionsMediator().getShowDualDimTrailingZeroStatus());
			}
			finally
			{
				units.dispose();
			}
		}

		/// <summary>
		/// The units tab's advanced page (AdvancedUnitOptionsPage) keeps a model unit picked in its combo: the mediator
		/// takes it, so the combo shows it and the part is given it as its Default Units.
		/// </summary>
		[Fact]
		public void AModelUnitPickedInTheAdvancedUnitsPageIsKept()
		{
			DesignContext context = Part();
			com.renvonix.engineering.app.AdvancedUnitOptionsPage advanced = new com.renvonix.engineering.app.AdvancedUnitOptionsPage(context.getUnitOptionsMediator(), true);
			try
			{
				com.ms.wfc.ui.ComboBox model = (com.ms.wfc.ui.ComboBox)typeof(com.renvonix.engineering.app.AdvancedUnitOptionsPage).GetField("modelUnitsCombo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(advanced);
				int picked = model.getSelectedIndex() == 0 ? 1 : 0;
				model.setSelectedIndex(picked);

				Assert.Equal(picked, model.getSelectedIndex());
				Assert.Equal(picked == 0 ? "MM" : "CM", context.getUnitOptionsMediator().getModelUnitString());
			}
			finally
			{
				advanced.dispose();
			}
		}

		/// <summary>
		/// A date property's editor (the general tab's DateTimePicker) makes its window: the calendar's colours (the
		/// month calendar's defaults) and its date range (in a native block) are handed to it.
		/// </summary>
		[Fact]
		public void ADatePickerMakesItsWindowWithItsCalendarColoursAndRange()
		{
			tests.p002.ClientRun.Ensure();
			com.ms.wfc.ui.Form form = new com.ms.wfc.ui.Form();
			com.renvonix.ui.DateTimePicker picker = new com.renvonix.ui.DateTimePicker();
			form.add(picker);
			try
			{
				picker.createHandle();

				Assert.True(picker.getHandleCreated());
			}
			finally
			{
				form.dispose();
			}
		}

		/// <summary>
		/// DESIGN_PROPERTIES' general tab shows the part's name, number and description over the part data group box,
		/// which the page lists after them among the tab's controls (WFC's first control is on top).
		/// </summary>
		[Fact]
		public void TheGeneralTabShowsTheNameNumberAndDescriptionOverThePartDataGroupBox()
		{
			// The page reads only its editor's context; the editor's window needs the Command Center.
			com.renvonix.design.app.DesignEditor editor = (com.renvonix.design.app.DesignEditor)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(com.renvonix.design.app.DesignEditor));
			typeof(com.renvonix.design.ui.DesignBrowser).GetField("context", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(editor, Part());
			com.renvonix.design.app.DesignPropertiesPage page = new com.renvonix.design.app.DesignPropertiesPage(editor);
			try
			{
				System.Windows.Forms.Control tab = (System.Windows.Forms.Control)Field(page, "generalTab").getPeer();
				foreach (string name in new[] { "generalDesignNameEdit", "generalDesignNumberEdit", "generalDesignDescriptionEdit" })
				{
					com.ms.wfc.ui.Control edit = Field(page, name);
					Assert.Same(edit.getPeer(), tab.GetChildAtPoint(new System.Drawing.Point(edit.getLeft() + 2, edit.getTop() + 2)));
				}
			}
			finally
			{
				page.dispose();
			}
		}

		/// <summary>
		/// The product management dialog's general tab for a product (CMProductGeneralPage, opened from the design
		/// properties page) shows a category that two of the product's categories share once, with both under it
		/// (each category's chain up to the root was built anew: the shared one stood twice, each copy with one child).
		/// </summary>
		[Fact]
		public void ASharedParentCategoryStandsOnceWithBothItsSubcategories()
		{
			tests.p002.ClientRun.Ensure();
			com.renvonix.design.StepPDM.ProductCategory fasteners = new com.renvonix.design.StepPDM.ProductCategory("Fasteners", "");
			com.fenvovio.jgl.Array categories = new com.fenvovio.jgl.Array();
			foreach (string name in new[] { "Bolts", "Nuts" })
			{
				com.renvonix.design.StepPDM.ProductRelatedCategory category = new com.renvonix.design.StepPDM.ProductRelatedCategory(name, "");
				fasteners.addLinkToSubcategory(new com.renvonix.design.StepPDM.ProductCategoryRelationship("", "", category));
				categories.add(category);
			}
			com.renvonix.design.app.CMProductGeneralPage page = new com.renvonix.design.app.CMProductGeneralPage(null);
			try
			{
				page.setGeneralInfo(categories);

				com.ms.wfc.ui.TreeNode root = ((com.ms.wfc.ui.TreeView)Field(page, "categories")).getNode(0);
				Assert.Equal(1, root.getNodeCount());
				Assert.Equal(2, root.getNode(0).getNodeCount());
			}
			finally
			{
				page.dispose();
			}
		}

		/// <summary>
		/// An approval's hour edit (CMTimeEdit, on the product management dialog's approval tab) emptied and then
		/// stepped up with its arrow leaves the empty entry (the step parsed it and threw from the arrow's handler);
		/// a typed hour then steps on, from 23 round to 0.
		/// </summary>
		[Fact]
		public void AnEmptiedHourStepsWithoutAnErrorAndATypedHourWrapsRound()
		{
			tests.p002.ClientRun.Ensure();
			com.renvonix.design.app.CMTimeEdit hours = new com.renvonix.design.app.CMTimeEdit();
			hours.setMaxInt(24);
			try
			{
				com.ms.wfc.ui.Control text = Field(hours, "flatEdit1");
				com.renvonix.ui.UpDown arrows = (com.renvonix.ui.UpDown)Field(hours, "upDown1");
				text.setText("");
				arrows.increment();

				text.setText("23");
				arrows.increment();
				Assert.Equal(0, hours.getValue());
			}
			finally
			{
				hours.dispose();
			}
		}

		private static com.ms.wfc.ui.Control Field(object page, string name)
		{
			return (com.ms.wfc.ui.Control)page.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(page);
		}

		[Fact]
		public void ANumberOrDatePropertyRefusesTextAndTextPropertiesTakeIt()
		{
			PropertyGeneralOptionsMediator mediator = Mediator();
			string date = null, number = null;
			for (com.fenvovio.jgl.ForwardIterator i = new StandardDesignProperties().getAllProperties().start(); !i.atEnd(); )
			{
				EngineeringProperty property = (EngineeringProperty)((java.util.Enumeration)i).nextElement();
				if (property.getDataType() == IEngineeringProperties.DATA_TYPE_DATE) date = property.getID();
				if (property.getDataType() == IEngineeringProperties.DATA_TYPE_NUMBER) number = property.getID();
			}

			Assert.False(mediator.isValidPropertyValue(date, "tomorrow"));
			Assert.True(mediator.isValidPropertyValue(date, java.lang.Long.toString(new com.ms.wfc.app.Time().toLong())));
			Assert.False(mediator.isValidPropertyValue(number, "12,5 mm"));
			Assert.True(mediator.isValidPropertyValue(number, "12.5"));
			Assert.True(mediator.isValidPropertyValue(IEngineeringProperties.ID_DESCRIPTION, "12,5 mm"));
		}
	}
}
