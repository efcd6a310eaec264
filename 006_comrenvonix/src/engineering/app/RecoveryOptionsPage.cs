/*
 * Builds an options page that edits autosave settings for four sections, Part, Assembly, Drawing
 * and BOM, each with three radio buttons that pick an action code and an integer box for a time
 * value. The constructor builds and wires the controls in initForm, then creates a
 * RecoveryPageHelper whose updatePageHelper copies eight values from the RecoveryOptionsMediator
 * into the controls through the setAutosaveAction_* and setTimeToAutosave_* methods. In the other
 * direction, the onAutosaveActionChanged_* and onTimeToAutosaveChanged_* handlers write each
 * change straight into the mediator, so the mediator is the shared state and commitChanges only
 * has to call mediator.commit. All four sections use the same action codes: 0 for the Disable
 * radio, 2 for Notify and 1 for Autosave.
 */
namespace com.renvonix.engineering.app
{
   using System;
   
   using com.renvonix.executive.locale;
   using com.ms.wfc;
   using com.ms.wfc.app;
   using com.ms.wfc.core;
   using com.ms.wfc.ui;
   using com.renvonix.client;
   using com.renvonix.engineering.client;
   using com.renvonix.engineering.ui;
   using com.renvonix.ui;
   using com.renvonix.utils;

	/// <summary>
	/// Implements IOptionsPage through hasChanged, cancelChanges, commitChanges and canCommit; the
	/// settings themselves are held in the mediator field, not on the page.
	/// </summary>
	public class RecoveryOptionsPage : StandardPage, IOptionsPage
   {
		/// <summary>
		/// Every change handler writes into this field, so it must be set before any control event
		/// can fire; the constructor assigns it before initForm attaches the handlers.
		/// </summary>
		public RecoveryOptionsMediator mediator;

		public RecoveryOptionsPage(RecoveryOptionsMediator mediator, EngineeringContext context)
		{
			// Called first, before initForm sets any localized control text.
			setLocalizationMode(2);

			this.mediator = mediator;

			// The four time boxes already exist here because C# field initializers run before the
			// constructor body; they get the context before initForm configures them.
			timeToAutosaveEdit_Part.setContext(context);
			timeToAutosaveEdit_Assembly.setContext(context);
			timeToAutosaveEdit_Drawing.setContext(context);
			timeToAutosaveEdit_BOM.setContext(context);

			initForm();

         // The section boxes overlap RecoveryGroup, which spans (8,8) to (406,343) and is added to
         // the page as their sibling rather than their parent. Bringing them forward after
         // initForm has added all five keeps them drawn above it.
         RecoveryGroup_Part.bringToFront();
         RecoveryGroup_Assembly.bringToFront();
         RecoveryGroup_Drawing.bringToFront();
         RecoveryGroup_BOM.bringToFront(); 

			// Must run before the updatePageHelper call below, since it is what creates
			// recoveryOptionsHelper; calling the helper first would dereference null.
			initMediator(mediator);

			// Loads the mediator's current values into the controls. It comes after initForm, so
			// the radios already have their checked-changed handlers attached; those handlers are
			// the only code that enables or disables the time boxes.
			recoveryOptionsHelper.updatePageHelper(null);

			setHelpID("recovery");
		}

   	/// <summary>
   	/// Returns true whatever the controls hold, so callers relying on it treat the page as changed.
   	/// </summary>
   	public virtual bool hasChanged()
   	{
   		bool returnValue = true;
   		
   		return returnValue;
   	}
   	
   	/// <summary>
   	/// Makes no calls; the page keeps no copy of earlier values, since each edit goes to the
   	/// mediator as soon as it happens.
   	/// </summary>
   	public virtual void cancelChanges()
   	{
   	}
   	
   	/// <summary>
   	/// The handlers have already pushed every value into the mediator, so committing is a single
   	/// delegation.
   	/// </summary>
   	public virtual void commitChanges()
   	{
   		mediator.commit();
   	}
   	
   	/// <summary>
   	/// Returns true unconditionally; the only check on this page is the clamp to at least 1 in the
   	/// time handlers, applied as values change.
   	/// </summary>
   	public virtual bool canCommit()
   	{
   		bool returnValue = true;
   		
   		return returnValue;
   	}
   	

//*****************************************************************
//*** Helper Class to support Mediator design patter
//*****************************************************************
		public class RecoveryPageHelper : PageHelper
		{
		    /// <summary>
		    /// The page whose controls updatePageHelper writes to; set once in the constructor.
		    /// </summary>
		    private RecoveryOptionsPage page;
			/// <summary>
			/// Source of all eight values; readonly, so it cannot be replaced after construction.
			/// </summary>
			public readonly RecoveryOptionsMediator recoveryMediator;

			/// <summary>
			/// Ignores the argument (the page passes null) and, for each section, sets the action
			/// first and the time second. An action code other than 0, 1 or 2 leaves that section's
			/// radios as they were, because the setAutosaveAction_* switches have no default case.
			/// </summary>
			public override void updatePageHelper(object argument)
			{
				page.setAutosaveAction_Part(recoveryMediator.getPartAutosaveAction());
				page.setTimeToAutosave_Part(recoveryMediator.getPartAutosaveTime());
				page.setAutosaveAction_Assembly(recoveryMediator.getAssemblyAutosaveAction());
				page.setTimeToAutosave_Assembly(recoveryMediator.getAssemblyAutosaveTime());
				page.setAutosaveAction_Drawing(recoveryMediator.getDrawingAutosaveAction());
				page.setTimeToAutosave_Drawing(recoveryMediator.getDrawingAutosaveTime());
				page.setAutosaveAction_BOM(recoveryMediator.getBOMAutosaveAction());
				page.setTimeToAutosave_BOM(recoveryMediator.getBOMAutosaveTime());
			}

			/// <summary>
			/// Called from initMediator as (this, this, mediator, mediator). The page serves both
			/// as parent and as the UserControl for the base, and the mediator serves both as the
			/// base Mediator and as the typed field.
			/// </summary>
			public RecoveryPageHelper(RecoveryOptionsPage parent, UserControl dummy, Mediator dummy2, RecoveryOptionsMediator mediator) : base(dummy, dummy2)
			{
				this.page = parent;
				recoveryMediator = mediator;
			}
		}
		
      /// <summary>
      /// Declared as the base type; created in initMediator and used once in the constructor to
      /// load values.
      /// </summary>
      public PageHelper recoveryOptionsHelper;


		/// <summary>
		/// Stores the mediator and builds the helper around this page.
		/// </summary>
		void  initMediator(RecoveryOptionsMediator mediator)
		{
			this.mediator = mediator;

			recoveryOptionsHelper = new RecoveryPageHelper(this, this, mediator, mediator);
		} //  initMediator

			
		/// <summary>
		/// Attached to all three Part radios, so it ignores source and reads all three states. Each
		/// if is independent. With none checked, nothing is sent and the time box keeps its enabled
		/// state. If more than one were checked at once, the later if wins, so Autosave (1)
		/// overrides Notify (2), which overrides Disable (0). The time box is disabled only for
		/// Disable.
		/// </summary>
		void  onAutosaveActionChanged_Part(object source, com.ms.wfc.core.Event @event)
		{
			if (PartDisableAutosaveRadio.getChecked())
			{
				mediator.setPartAutosaveAction(0);
				timeToAutosaveEdit_Part.setEnabled(false);
			}
			if (PartNotifyRadio.getChecked())
			{
				mediator.setPartAutosaveAction(2);
				timeToAutosaveEdit_Part.setEnabled(true);
			}
			if (PartAutosaveRadio.getChecked())
			{
				mediator.setPartAutosaveAction(1);
				timeToAutosaveEdit_Part.setEnabled(true);
			}	
		} // onAutosaveActionChanged_Part

			
		/// <summary>
		/// Reads the box as a java.lang.Integer and forwards it to the mediator after clamping. For
		/// example, 0 or -5 become 1, while 15 passes through unchanged.
		/// </summary>
		void  onTimeToAutosaveChanged_Part(object source, com.ms.wfc.core.Event @event)
		{
			int value_Renamed = ((java.lang.Integer) timeToAutosaveEdit_Part.getValue()).intValue();
			// This clamp applies on top of the box's setAllowZeroValues(false) and
			// setAllowNegativeValues(false), so this handler never sends a value below 1.
			if (value_Renamed < 1)
			{
				value_Renamed = 1;
				// Writes 1 back so the box shows what the mediator receives. If setValue raises
				// the value-changed event again, the nested call reads 1, skips this branch and
				// forwards 1, so it does not loop.
				timeToAutosaveEdit_Part.setValue(1);
			}

			mediator.setPartAutosaveTime(value_Renamed);
		} // onTimeToAutosaveChanged_Part

			
		/// <summary>
		/// Checks exactly one radio for codes 0, 2 and 1 and clears the other two explicitly rather
		/// than relying on radio grouping. Any other code changes nothing.
		/// </summary>
		void  setAutosaveAction_Part(int action)
		{
			switch (action)
			{
				case 0: 
					PartDisableAutosaveRadio.setChecked(true);
					PartNotifyRadio.setChecked(false);
					PartAutosaveRadio.setChecked(false);
					break;

				case 2: 
					PartDisableAutosaveRadio.setChecked(false);
					PartNotifyRadio.setChecked(true);
					PartAutosaveRadio.setChecked(false);
					break;

				case 1: 
					PartDisableAutosaveRadio.setChecked(false);
					PartNotifyRadio.setChecked(false);
					PartAutosaveRadio.setChecked(true);
					break;
			}
		} // setAutosaveAction_Part

			
		/// <summary>
		/// Passes the mediator's value to the box unchanged; the clamp to at least 1 happens only
		/// in onTimeToAutosaveChanged_Part.
		/// </summary>
		void  setTimeToAutosave_Part(int time)
		{
			timeToAutosaveEdit_Part.setValue(time);
		} // setTimeToAutosave_Part
			
		/// <summary>
		/// Same rules as the Part handler, applied to the Assembly radios: codes 0, 2, 1 in that if
		/// order, later wins, and the time box is disabled only for Disable.
		/// </summary>
		void  onAutosaveActionChanged_Assembly(object source, com.ms.wfc.core.Event @event)
		{
			if (AssemblyDisableAutosaveRadio.getChecked())
			{
				mediator.setAssemblyAutosaveAction(0);
				timeToAutosaveEdit_Assembly.setEnabled(false);
			}
			if (AssemblyNotifyRadio.getChecked())
			{
				mediator.setAssemblyAutosaveAction(2);
				timeToAutosaveEdit_Assembly.setEnabled(true);
			}
			if (AssemblyAutosaveRadio.getChecked())
			{
				mediator.setAssemblyAutosaveAction(1);
				timeToAutosaveEdit_Assembly.setEnabled(true);
			}
		} // onAutosaveActionChanged_Assembly

			
		/// <summary>
		/// Clamps Assembly times below 1 up to 1, both in the box and in the value sent to the
		/// mediator; for example, -3 is sent as 1.
		/// </summary>
		void  onTimeToAutosaveChanged_Assembly(object source, com.ms.wfc.core.Event @event)
		{
			int value_Renamed = ((java.lang.Integer) timeToAutosaveEdit_Assembly.getValue()).intValue();
			if (value_Renamed < 1)
			{
				value_Renamed = 1;
				timeToAutosaveEdit_Assembly.setValue(1);
			}

			mediator.setAssemblyAutosaveTime(value_Renamed);
		} // onTimeToAutosaveChanged_Assembly

			
		/// <summary>
		/// Maps 0, 2 and 1 to the Assembly Disable, Notify and Autosave radios; other codes leave
		/// all three untouched.
		/// </summary>
		void  setAutosaveAction_Assembly(int action)
		{
			switch (action)
			{
				case 0: 
					AssemblyDisableAutosaveRadio.setChecked(true);
					AssemblyNotifyRadio.setChecked(false);
					AssemblyAutosaveRadio.setChecked(false);
					break;

				case 2: 
					AssemblyDisableAutosaveRadio.setChecked(false);
					AssemblyNotifyRadio.setChecked(true);
					AssemblyAutosaveRadio.setChecked(false);
					break;

				case 1: 
					AssemblyDisableAutosaveRadio.setChecked(false);
					AssemblyNotifyRadio.setChecked(false);
					AssemblyAutosaveRadio.setChecked(true);
					break;
			}
		} // setAutosaveAction_Assembly

			
		/// <summary>
		/// No clamp on this path; values below 1 are corrected only when the user edits the box.
		/// </summary>
		void  setTimeToAutosave_Assembly(int time)
		{
			timeToAutosaveEdit_Assembly.setValue(time);
		} // setTimeToAutosave_Assembly
			
		/// <summary>
		/// Drawing counterpart of the Part handler. Because the source is ignored and all three
		/// radios are re-read, repeated calls for the same radio state send the same code.
		/// </summary>
		void  onAutosaveActionChanged_Drawing(object source, com.ms.wfc.core.Event @event)
		{
			if (DrawingDisableAutosaveRadio.getChecked())
			{
				mediator.setDrawingAutosaveAction(0);
				timeToAutosaveEdit_Drawing.setEnabled(false);
			}
			if (DrawingNotifyRadio.getChecked())
			{
				mediator.setDrawingAutosaveAction(2);
				timeToAutosaveEdit_Drawing.setEnabled(true);
			}
			if (DrawingAutosaveRadio.getChecked())
			{
				mediator.setDrawingAutosaveAction(1);
				timeToAutosaveEdit_Drawing.setEnabled(true);
			}
		} // onAutosaveActionChanged_Drawing

			
		/// <summary>
		/// Clamps Drawing times below 1 up to 1 and writes the corrected value back before
		/// forwarding it.
		/// </summary>
		void  onTimeToAutosaveChanged_Drawing(object source, com.ms.wfc.core.Event @event)
		{
			int value_Renamed = ((java.lang.Integer) timeToAutosaveEdit_Drawing.getValue()).intValue();
			if (value_Renamed < 1)
			{
				value_Renamed = 1;
				timeToAutosaveEdit_Drawing.setValue(1);
			}

			mediator.setDrawingAutosaveTime(value_Renamed);
		} // onTimeToAutosaveChanged_Drawing

			
		/// <summary>
		/// Sets all three Drawing radios on each known code so that exactly one ends up checked.
		/// </summary>
		void  setAutosaveAction_Drawing(int action)
		{
			switch (action)
			{
				case 0: 
					DrawingDisableAutosaveRadio.setChecked(true);
					DrawingNotifyRadio.setChecked(false);
					DrawingAutosaveRadio.setChecked(false);
					break;

				case 2: 
					DrawingDisableAutosaveRadio.setChecked(false);
					DrawingNotifyRadio.setChecked(true);
					DrawingAutosaveRadio.setChecked(false);
					break;

				case 1: 
					DrawingDisableAutosaveRadio.setChecked(false);
					DrawingNotifyRadio.setChecked(false);
					DrawingAutosaveRadio.setChecked(true);
					break;
			}
		} // setAutosaveAction_Drawing

			
		/// <summary>
		/// Writes the mediator's Drawing time as is.
		/// </summary>
		void  setTimeToAutosave_Drawing(int time)
		{
			timeToAutosaveEdit_Drawing.setValue(time);
		} // setTimeToAutosave_Drawing
			
		/// <summary>
		/// BOM counterpart of the Part handler, with the same code order and the same rule of
		/// disabling the time box only for the Disable radio.
		/// </summary>
		void  onAutosaveActionChanged_BOM(object source, com.ms.wfc.core.Event @event)
		{
			if (BOMDisableAutosaveRadio.getChecked())
			{
				mediator.setBOMAutosaveAction(0);
				timeToAutosaveEdit_BOM.setEnabled(false);
			}
			if (BOMNotifyRadio.getChecked())
			{
				mediator.setBOMAutosaveAction(2);
				timeToAutosaveEdit_BOM.setEnabled(true);
			}
			if (BOMAutosaveRadio.getChecked())
			{
				mediator.setBOMAutosaveAction(1);
				timeToAutosaveEdit_BOM.setEnabled(true);
			}
		} // onAutosaveActionChanged_BOM

			
		/// <summary>
		/// Clamps BOM times below 1 up to 1, so the mediator receives at least 1 from this handler.
		/// </summary>
		void  onTimeToAutosaveChanged_BOM(object source, com.ms.wfc.core.Event @event)
		{
			int value_Renamed = ((java.lang.Integer) timeToAutosaveEdit_BOM.getValue()).intValue();
			if (value_Renamed < 1)
			{
				value_Renamed = 1;
				timeToAutosaveEdit_BOM.setValue(1);
			}

			mediator.setBOMAutosaveTime(value_Renamed);
		} // onTimeToAutosaveChanged_BOM

			
		/// <summary>
		/// Maps 0, 2 and 1 to the BOM Disable, Notify and Autosave radios; other codes change
		/// nothing.
		/// </summary>
		void  setAutosaveAction_BOM(int action)
		{
			switch (action)
			{
				case 0: 
					BOMDisableAutosaveRadio.setChecked(true);
					BOMNotifyRadio.setChecked(false);
					BOMAutosaveRadio.setChecked(false);
					break;

				case 2: 
					BOMDisableAutosaveRadio.setChecked(false);
					BOMNotifyRadio.setChecked(true);
					BOMAutosaveRadio.setChecked(false);
					break;

				case 1: 
					BOMDisableAutosaveRadio.setChecked(false);
					BOMNotifyRadio.setChecked(false);
					BOMAutosaveRadio.setChecked(true);
					break;
			}
		} // setAutosaveAction_BOM

			
		/// <summary>
		/// Writes the mediator's BOM time without the handler's clamp.
		/// </summary>
		void  setTimeToAutosave_BOM(int time)
		{
			timeToAutosaveEdit_BOM.setValue(time);
		} // setTimeToAutosave_BOM
			
		/// <summary>
		/// Sets the size, position, tab order, localized text and event wiring for every control,
		/// then adds the controls to their containers. Each section's six controls go into its own
		/// group box, and the page receives the outer box plus the four section boxes as siblings.
		/// Visible text comes from LString lookups by key.
		/// </summary>
		void  initForm()
		{
			// The page is 415 by 358. The outer box at (8,8), sized 398 by 335, ends at (406,343),
			// leaving a 15 pixel margin at the bottom.
			this.setSize(new Point(415, 358));
			this.setText(LString.getLocalizedString("RECOVERY_OPTIONS_TAB_TITLE"));
         			
			RecoveryGroup.setControlID("RecoveryGroup");
			RecoveryGroup.setLocation(new Point(8, 8));
			RecoveryGroup.setSize(new Point(398, 335));
			RecoveryGroup.setTabIndex(0);
			RecoveryGroup.setTabStop(false);
			RecoveryGroup.setText(LString.getLocalizedString("RECOVERY_OPTIONS_GROUP_TITLE")); 
         			
			// Section boxes are 382 by 67 and stacked 75 pixels apart (y = 20, 95, 170, 245),
			// which leaves an 8 pixel gap. The last one ends at 312, inside the outer box's bottom
			// edge at 343.
			RecoveryGroup_Part.setControlID("RecoveryGroup_Part");
			RecoveryGroup_Part.setLocation(new Point(16, 20));
			RecoveryGroup_Part.setSize(new Point(382, 67));
			RecoveryGroup_Part.setTabIndex(0);
			RecoveryGroup_Part.setTabStop(false);
			RecoveryGroup_Part.setText(LString.getLocalizedString("RECOVERY_OPTIONS_PART_GROUP")); 
         			
			// The layout is the same inside every section: Disable on its own row at y 16, then
			// Notify at x 8 and Autosave at x 75 sharing the y 37 row with the time box.
			PartDisableAutosaveRadio.setControlID("PartDisableAutosaveRadio");
			PartDisableAutosaveRadio.setLocation(new Point(8, 16));
			PartDisableAutosaveRadio.setSize(new Point(180, 18));
			// Within each section, the radios take tab indexes 1 to 3 and the time box takes 4.
			// Labels use 0 with tab stops off, so focus skips them.
			PartDisableAutosaveRadio.setTabIndex(1);
			PartDisableAutosaveRadio.setTabStop(true);
			PartDisableAutosaveRadio.setText(LString.getLocalizedString("RECOVERY_OPTIONS_DISABLE_RADIO")); 
			PartDisableAutosaveRadio.setChecked(false); 
			// The handler is bound by method name as a string. Renaming an on* method means
			// changing the matching string here and in every other EventHandler built in this
			// method.
			PartDisableAutosaveRadio.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onAutosaveActionChanged_Part")); 
         			
			PartNotifyRadio.setControlID("PartNotifyRadio");
			PartNotifyRadio.setLocation(new Point(8, 37));
			PartNotifyRadio.setSize(new Point(60, 18));
			PartNotifyRadio.setTabIndex(2);
			PartNotifyRadio.setTabStop(true);
			PartNotifyRadio.setText(LString.getLocalizedString("RECOVERY_OPTIONS_NOTIFY_RADIO")); 
			PartNotifyRadio.setChecked(false); 
			PartNotifyRadio.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onAutosaveActionChanged_Part")); 
         			
			PartAutosaveRadio.setControlID("PartAutosaveRadio");
			PartAutosaveRadio.setLocation(new Point(75, 37));
			PartAutosaveRadio.setSize(new Point(135, 18));
			PartAutosaveRadio.setTabIndex(3);
			PartAutosaveRadio.setTabStop(true);
			PartAutosaveRadio.setText(LString.getLocalizedString("RECOVERY_OPTIONS_AUTOSAVE_RADIO")); 
			PartAutosaveRadio.setChecked(false); 
			PartAutosaveRadio.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onAutosaveActionChanged_Part")); 
			
			// The label, box and units label form one row. The label ends at 252, where the box
			// begins, and the box ends at 316, nine pixels before the units label at 325.
			timeToAutosaveLabel_Part.setControlID("timeToAutosaveLabel");
			timeToAutosaveLabel_Part.setLocation(new Point(212, 39));
			timeToAutosaveLabel_Part.setSize(new Point(40, 18));
			timeToAutosaveLabel_Part.setTabIndex(0);
			timeToAutosaveLabel_Part.setTabStop(false);
			timeToAutosaveLabel_Part.setText(LString.getLocalizedString("RECOVERY_OPTIONS_EVERY")); 
			timeToAutosaveLabel_Part.setTextAlign(17); 
         			
			timeToAutosaveEdit_Part.setControlID("timeToAutosaveEdit_Part");
			timeToAutosaveEdit_Part.setLocation(new Point(252, 37));
			timeToAutosaveEdit_Part.setSize(new Point(64, 20));
			timeToAutosaveEdit_Part.setTabIndex(4);
			timeToAutosaveEdit_Part.setTabStop(true);
			// These limits are set on the control itself; onTimeToAutosaveChanged_Part still
			// clamps to 1 on its own.
			timeToAutosaveEdit_Part.setAllowNegativeValues(false); 
			timeToAutosaveEdit_Part.setAllowZeroValues(false); 
			timeToAutosaveEdit_Part.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTimeToAutosaveChanged_Part")); 
         			
			timeUnitsLabel_Part.setControlID("timeUnitsLabel_Part");
			timeUnitsLabel_Part.setLocation(new Point(325, 39));
			timeUnitsLabel_Part.setSize(new Point(50, 18));
			timeUnitsLabel_Part.setTabIndex(0);
			timeUnitsLabel_Part.setTabStop(false);
			timeUnitsLabel_Part.setText(LString.getLocalizedString("RECOVERY_OPTIONS_MINUTE"));
			timeUnitsLabel_Part.setTextAlign(17); 
			
			// The Assembly, Drawing and BOM blocks repeat the Part block with their own controls,
			// handlers and vertical offsets; only the section box's y position and tab index
			// differ.
			RecoveryGroup_Assembly.setControlID("RecoveryGroup_Assembly");
			RecoveryGroup_Assembly.setLocation(new Point(16, 95));
			RecoveryGroup_Assembly.setSize(new Point(382, 67));
			RecoveryGroup_Assembly.setTabIndex(1);
			RecoveryGroup_Assembly.setTabStop(false);
			RecoveryGroup_Assembly.setText(LString.getLocalizedString("RECOVERY_OPTIONS_ASSEMBLY_GROUP")); 
         			
			AssemblyDisableAutosaveRadio.setControlID("AssemblyDisableAutosaveRadio");
			AssemblyDisableAutosaveRadio.setLocation(new Point(8, 16));
			AssemblyDisableAutosaveRadio.setSize(new Point(180, 18));
			AssemblyDisableAutosaveRadio.setTabIndex(1);
			AssemblyDisableAutosaveRadio.setTabStop(true);
			AssemblyDisableAutosaveRadio.setText(LString.getLocalizedString("RECOVERY_OPTIONS_DISABLE_RADIO")); 
			AssemblyDisableAutosaveRadio.setChecked(false); 
			AssemblyDisableAutosaveRadio.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onAutosaveActionChanged_Assembly")); 
         			
			AssemblyNotifyRadio.setControlID("AssemblyNotifyRadio");
			AssemblyNotifyRadio.setLocation(new Point(8, 37));
			AssemblyNotifyRadio.setSize(new Point(60, 18));
			AssemblyNotifyRadio.setTabIndex(2);
			AssemblyNotifyRadio.setTabStop(true);
			AssemblyNotifyRadio.setText(LString.getLocalizedString("RECOVERY_OPTIONS_NOTIFY_RADIO")); 
			AssemblyNotifyRadio.setChecked(false); 
			AssemblyNotifyRadio.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onAutosaveActionChanged_Assembly")); 
         			
			AssemblyAutosaveRadio.setControlID("AssemblyAutosaveRadio");
			AssemblyAutosaveRadio.setLocation(new Point(75, 37));
			AssemblyAutosaveRadio.setSize(new Point(135, 18));
			AssemblyAutosaveRadio.setTabIndex(3);
			AssemblyAutosaveRadio.setTabStop(true);
			AssemblyAutosaveRadio.setText(LString.getLocalizedString("RECOVERY_OPTIONS_AUTOSAVE_RADIO")); 
			AssemblyAutosaveRadio.setChecked(false); 
			AssemblyAutosaveRadio.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onAutosaveActionChanged_Assembly")); 
			
			timeToAutosaveLabel_Assembly.setControlID("timeToAutosaveLabel");
			timeToAutosaveLabel_Assembly.setLocation(new Point(212, 39));
			timeToAutosaveLabel_Assembly.setSize(new Point(40, 18));
			timeToAutosaveLabel_Assembly.setTabIndex(0);
			timeToAutosaveLabel_Assembly.setTabStop(false);
			timeToAutosaveLabel_Assembly.setText(LString.getLocalizedString("RECOVERY_OPTIONS_EVERY")); 
			timeToAutosaveLabel_Assembly.setTextAlign(17); 
         			
			timeToAutosaveEdit_Assembly.setControlID("timeToAutosaveEdit_Assembly");
			timeToAutosaveEdit_Assembly.setLocation(new Point(252, 37));
			timeToAutosaveEdit_Assembly.setSize(new Point(64, 20));
			timeToAutosaveEdit_Assembly.setTabIndex(4);
			timeToAutosaveEdit_Assembly.setAllowNegativeValues(false); 
			timeToAutosaveEdit_Assembly.setAllowZeroValues(false); 
			timeToAutosaveEdit_Assembly.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTimeToAutosaveChanged_Assembly")); 
         			
			timeUnitsLabel_Assembly.setControlID("timeUnitsLabel_Assembly");
			timeUnitsLabel_Assembly.setLocation(new Point(325, 39));
			timeUnitsLabel_Assembly.setSize(new Point(50, 18));
			timeUnitsLabel_Assembly.setTabIndex(0);
			timeUnitsLabel_Assembly.setTabStop(false);
			timeUnitsLabel_Assembly.setText(LString.getLocalizedString("RECOVERY_OPTIONS_MINUTE"));
			timeUnitsLabel_Assembly.setTextAlign(17); 
			
			RecoveryGroup_Drawing.setControlID("RecoveryGroup_Drawing");
			// The third section box sits 75 pixels below Assembly at y 170 and takes tab index 2
			// among the page's boxes.
			RecoveryGroup_Drawing.setLocation(new Point(16, 170));
			RecoveryGroup_Drawing.setSize(new Point(382, 67));
			RecoveryGroup_Drawing.setTabIndex(2);
			RecoveryGroup_Drawing.setTabStop(false);
			RecoveryGroup_Drawing.setText(LString.getLocalizedString("RECOVERY_OPTIONS_DRAWING_GROUP")); 
         			
			DrawingDisableAutosaveRadio.setControlID("DrawingDisableAutosaveRadio");
			DrawingDisableAutosaveRadio.setLocation(new Point(8, 16));
			DrawingDisableAutosaveRadio.setSize(new Point(180, 18));
			DrawingDisableAutosaveRadio.setTabIndex(1);
			DrawingDisableAutosaveRadio.setTabStop(true);
			DrawingDisableAutosaveRadio.setText(LString.getLocalizedString("RECOVERY_OPTIONS_DISABLE_RADIO")); 
			DrawingDisableAutosaveRadio.setChecked(false); 
			DrawingDisableAutosaveRadio.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onAutosaveActionChanged_Drawing")); 
         			
			DrawingNotifyRadio.setControlID("DrawingNotifyRadio");
			DrawingNotifyRadio.setLocation(new Point(8, 37));
			DrawingNotifyRadio.setSize(new Point(60, 18));
			DrawingNotifyRadio.setTabIndex(2);
			DrawingNotifyRadio.setTabStop(true);
			DrawingNotifyRadio.setText(LString.getLocalizedString("RECOVERY_OPTIONS_NOTIFY_RADIO")); 
			DrawingNotifyRadio.setChecked(false); 
			DrawingNotifyRadio.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onAutosaveActionChanged_Drawing")); 
         			
			DrawingAutosaveRadio.setControlID("DrawingAutosaveRadio");
			DrawingAutosaveRadio.setLocation(new Point(75, 37));
			DrawingAutosaveRadio.setSize(new Point(135, 18));
			DrawingAutosaveRadio.setTabIndex(3);
			DrawingAutosaveRadio.setTabStop(true);
			DrawingAutosaveRadio.setText(LString.getLocalizedString("RECOVERY_OPTIONS_AUTOSAVE_RADIO")); 
			DrawingAutosaveRadio.setChecked(false); 
			DrawingAutosaveRadio.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onAutosaveActionChanged_Drawing")); 
			
			timeToAutosaveLabel_Drawing.setControlID("timeToAutosaveLabel");
			timeToAutosaveLabel_Drawing.setLocation(new Point(212, 39));
			timeToAutosaveLabel_Drawing.setSize(new Point(40, 18));
			timeToAutosaveLabel_Drawing.setTabIndex(0);
			timeToAutosaveLabel_Drawing.setTabStop(false);
			timeToAutosaveLabel_Drawing.setText(LString.getLocalizedString("RECOVERY_OPTIONS_EVERY")); 
			timeToAutosaveLabel_Drawing.setTextAlign(17); 
         			
			timeToAutosaveEdit_Drawing.setControlID("timeToAutosaveEdit_Drawing");
			timeToAutosaveEdit_Drawing.setLocation(new Point(252, 37));
			timeToAutosaveEdit_Drawing.setSize(new Point(64, 20));
			timeToAutosaveEdit_Drawing.setTabIndex(4);
			timeToAutosaveEdit_Drawing.setTabStop(true);
			timeToAutosaveEdit_Drawing.setAllowNegativeValues(false); 
			timeToAutosaveEdit_Drawing.setAllowZeroValues(false); 
			timeToAutosaveEdit_Drawing.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTimeToAutosaveChanged_Drawing")); 
         			
			timeUnitsLabel_Drawing.setControlID("timeUnitsLabel_Drawing");
			timeUnitsLabel_Drawing.setLocation(new Point(325, 39));
			timeUnitsLabel_Drawing.setSize(new Point(50, 18));
			timeUnitsLabel_Drawing.setTabIndex(0);
			timeUnitsLabel_Drawing.setTabStop(false);
			timeUnitsLabel_Drawing.setText(LString.getLocalizedString("RECOVERY_OPTIONS_MINUTE"));
			timeUnitsLabel_Drawing.setTextAlign(17); 
			
			RecoveryGroup_BOM.setControlID("RecoveryGroup_BOM");
			// The last section box, at y 245, ends at 312, which keeps 31 pixels of the outer box
			// visible below it.
			RecoveryGroup_BOM.setLocation(new Point(16, 245));
			RecoveryGroup_BOM.setSize(new Point(382, 67));
			RecoveryGroup_BOM.setTabIndex(3);
			RecoveryGroup_BOM.setTabStop(false);
			RecoveryGroup_BOM.setText(LString.getLocalizedString("RECOVERY_OPTIONS_BOM_GROUP")); 
         			
			BOMDisableAutosaveRadio.setControlID("BOMDisableAutosaveRadio");
			BOMDisableAutosaveRadio.setLocation(new Point(8, 16));
			BOMDisableAutosaveRadio.setSize(new Point(180, 18));
			BOMDisableAutosaveRadio.setTabIndex(1);
			BOMDisableAutosaveRadio.setTabStop(true);
			BOMDisableAutosaveRadio.setText(LString.getLocalizedString("RECOVERY_OPTIONS_DISABLE_RADIO")); 
			BOMDisableAutosaveRadio.setChecked(false); 
			BOMDisableAutosaveRadio.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onAutosaveActionChanged_BOM")); 
         			
			BOMNotifyRadio.setControlID("BOMNotifyRadio");
			BOMNotifyRadio.setLocation(new Point(8, 37));
			BOMNotifyRadio.setSize(new Point(60, 18));
			BOMNotifyRadio.setTabIndex(2);
			BOMNotifyRadio.setTabStop(true);
			BOMNotifyRadio.setText(LString.getLocalizedString("RECOVERY_OPTIONS_NOTIFY_RADIO")); 
			BOMNotifyRadio.setChecked(false); 
			BOMNotifyRadio.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onAutosaveActionChanged_BOM")); 
         			
			BOMAutosaveRadio.setControlID("BOMAutosaveRadio");
			BOMAutosaveRadio.setLocation(new Point(75, 37));
			BOMAutosaveRadio.setSize(new Point(135, 18));
			BOMAutosaveRadio.setTabIndex(3);
			BOMAutosaveRadio.setTabStop(true);
			BOMAutosaveRadio.setText(LString.getLocalizedString("RECOVERY_OPTIONS_AUTOSAVE_RADIO")); 
			BOMAutosaveRadio.setChecked(false); 
			BOMAutosaveRadio.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onAutosaveActionChanged_BOM")); 
			
			timeToAutosaveLabel_BOM.setControlID("timeToAutosaveLabel");
			timeToAutosaveLabel_BOM.setLocation(new Point(212, 39));
			timeToAutosaveLabel_BOM.setSize(new Point(40, 18));
			timeToAutosaveLabel_BOM.setTabIndex(0);
			timeToAutosaveLabel_BOM.setTabStop(false);
			timeToAutosaveLabel_BOM.setText(LString.getLocalizedString("RECOVERY_OPTIONS_EVERY")); 
			timeToAutosaveLabel_BOM.setTextAlign(17); 
         			
			timeToAutosaveEdit_BOM.setControlID("timeToAutosaveEdit_BOM");
			timeToAutosaveEdit_BOM.setLocation(new Point(252, 37));
			timeToAutosaveEdit_BOM.setSize(new Point(64, 20));
			timeToAutosaveEdit_BOM.setTabIndex(4);
			timeToAutosaveEdit_BOM.setTabStop(true);
			timeToAutosaveEdit_BOM.setAllowNegativeValues(false); 
			timeToAutosaveEdit_BOM.setAllowZeroValues(false); 
			timeToAutosaveEdit_BOM.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTimeToAutosaveChanged_BOM")); 
         			
			timeUnitsLabel_BOM.setControlID("timeUnitsLabel_BOM");
			timeUnitsLabel_BOM.setLocation(new Point(325, 39));
			timeUnitsLabel_BOM.setSize(new Point(50, 18));
			timeUnitsLabel_BOM.setTabIndex(0);
			timeUnitsLabel_BOM.setTabStop(false);
			timeUnitsLabel_BOM.setText(LString.getLocalizedString("RECOVERY_OPTIONS_MINUTE"));
			timeUnitsLabel_BOM.setTextAlign(17);  
         	
			// Child locations set above are relative to the section box that receives them here,
			// which is why every section uses the same x and y values.
			RecoveryGroup_Part.setNewControls(new Control[]{PartDisableAutosaveRadio, PartNotifyRadio, PartAutosaveRadio, timeToAutosaveLabel_Part, timeUnitsLabel_Part, timeToAutosaveEdit_Part});
			RecoveryGroup_Assembly.setNewControls(new Control[]{AssemblyDisableAutosaveRadio, AssemblyNotifyRadio, AssemblyAutosaveRadio, timeToAutosaveLabel_Assembly, timeUnitsLabel_Assembly, timeToAutosaveEdit_Assembly});
			RecoveryGroup_Drawing.setNewControls(new Control[]{DrawingDisableAutosaveRadio, DrawingNotifyRadio, DrawingAutosaveRadio, timeToAutosaveLabel_Drawing, timeUnitsLabel_Drawing, timeToAutosaveEdit_Drawing});
			RecoveryGroup_BOM.setNewControls(new Control[]{BOMDisableAutosaveRadio, BOMNotifyRadio, BOMAutosaveRadio, timeToAutosaveLabel_BOM, timeUnitsLabel_BOM, timeToAutosaveEdit_BOM});

			// The outer box and the four section boxes are siblings on the page, with the outer
			// box listed first; the constructor's bringToFront calls then lift the section boxes
			// above it.
			this.setNewControls(new Control[]{RecoveryGroup, RecoveryGroup_Part, RecoveryGroup_Assembly, RecoveryGroup_Drawing, RecoveryGroup_BOM});
      }
      /// <summary>
      /// Every control is created by these initializers before the constructor body runs, so
      /// setContext and initForm can use them right away.
      /// </summary>
      private FlatGroupBox RecoveryGroup = new FlatGroupBox();
      private FlatGroupBox RecoveryGroup_Part = new FlatGroupBox();
      private FlatGroupBox RecoveryGroup_Assembly = new FlatGroupBox();
      private FlatGroupBox RecoveryGroup_Drawing = new FlatGroupBox();
      private FlatGroupBox RecoveryGroup_BOM = new FlatGroupBox();

      private FlatGroupBox autosaveActionGroup_Part = new FlatGroupBox();
      private FlatRadioButton PartDisableAutosaveRadio = new FlatRadioButton();
      private FlatRadioButton PartNotifyRadio = new FlatRadioButton();
      private FlatRadioButton PartAutosaveRadio = new FlatRadioButton();
      private FlatLabel timeToAutosaveLabel_Part = new FlatLabel();
      private IntegerEdit timeToAutosaveEdit_Part = new IntegerEdit();
      private FlatLabel timeUnitsLabel_Part = new FlatLabel();
      
      private FlatRadioButton AssemblyDisableAutosaveRadio = new FlatRadioButton();
      private FlatRadioButton AssemblyNotifyRadio = new FlatRadioButton();
      private FlatRadioButton AssemblyAutosaveRadio = new FlatRadioButton();
      private FlatLabel timeToAutosaveLabel_Assembly = new FlatLabel();
      private IntegerEdit timeToAutosaveEdit_Assembly = new IntegerEdit();
      private FlatLabel timeUnitsLabel_Assembly = new FlatLabel();

      private FlatRadioButton DrawingDisableAutosaveRadio = new FlatRadioButton();
      private FlatRadioButton DrawingNotifyRadio = new FlatRadioButton();
      private FlatRadioButton DrawingAutosaveRadio = new FlatRadioButton();
      private FlatLabel timeToAutosaveLabel_Drawing = new FlatLabel();
      private IntegerEdit timeToAutosaveEdit_Drawing = new IntegerEdit();
      private FlatLabel timeUnitsLabel_Drawing = new FlatLabel();
      
      private FlatRadioButton BOMDisableAutosaveRadio = new FlatRadioButton();
      private FlatRadioButton BOMNotifyRadio = new FlatRadioButton();
      private FlatRadioButton BOMAutosaveRadio = new FlatRadioButton();
      private FlatLabel timeToAutosaveLabel_BOM = new FlatLabel();
      private IntegerEdit timeToAutosaveEdit_BOM = new IntegerEdit();
      private FlatLabel timeUnitsLabel_BOM = new FlatLabel();
   }
}
