/*
 * Lets the user pick the general log level with four radio buttons and switch three extended
 * logging categories on or off with check boxes. The constructor reads the current level and the
 * extended bitmask from the ApplicationContext singleton to set the controls. Only after that does
 * it attach the change handlers, so this initial setup does not write the settings back. Each
 * handler that applies a change also adds the runtime property LogWindow=enabled through the
 * Configurator singleton. A radio handler sets the level, and a check box handler updates one bit
 * of the extended mask.
 */
using System;
namespace com.renvonix.ui
{
	/// <version>  $Id$
	/// </version>
	public class LoggingControlPage:StandardPage
	{
		private readonly FlatGroupBox generalGroup;
		private readonly FlatGroupBox extendedGroup;
		private readonly FlatRadioButton advisoryButton;
		private readonly FlatRadioButton traceButton;
		private readonly FlatRadioButton debugButton;
		private readonly FlatRadioButton verboseButton;
		private readonly FlatCheckBox profilingCheck;
		private readonly FlatCheckBox replicationCheck;
		private readonly FlatCheckBox repositoryCheck;
		public LoggingControlPage():base()
		{
            generalGroup = new FlatGroupBox();
            extendedGroup = new FlatGroupBox();
            advisoryButton = new FlatRadioButton();
            traceButton = new FlatRadioButton();
            debugButton = new FlatRadioButton();
            verboseButton = new FlatRadioButton();
            profilingCheck = new FlatCheckBox();
            replicationCheck = new FlatCheckBox();
            repositoryCheck = new FlatCheckBox();
			setLocalizationMode(2);
			initForm();
			
			//---------------------------------------------------------------
			// set initial state of the radio buttons
			int logLevel = com.renvonix.utils.ApplicationContext.getSingleton().getLogLevel();
			// Any level other than trace, debug or verbose, including an unknown one, checks the
			// advisory button.
			switch (logLevel)
			{
				
				case com.renvonix.utils.ApplicationContext.LOG_LEVEL_TRACE: 
					traceButton.setChecked(true);
					break;
				
				case com.renvonix.utils.ApplicationContext.LOG_LEVEL_DEBUG: 
					debugButton.setChecked(true);
					break;
				
				case com.renvonix.utils.ApplicationContext.LOG_LEVEL_VERBOSE: 
					verboseButton.setChecked(true);
					break;
				
				default:
					advisoryButton.setChecked(true);
					break;
				
			}
			//---------------------------------------------------------------
			// set initial state of the extended logging check boxes
			int extended = com.renvonix.utils.ApplicationContext.getSingleton().getExtendedLogging();
			// The extended setting is a bitmask, and each check box tests its own bit. For
			// example, a mask of PROFILING | REPOSITORY checks profiling and repository and leaves
			// replication clear.
			if ((extended & com.renvonix.utils.LogEvent.PROFILING) != 0)
			{
				profilingCheck.setChecked(true);
			}
			if ((extended & com.renvonix.utils.LogEvent.REPLICATION) != 0)
			{
				replicationCheck.setChecked(true);
			}
			if ((extended & com.renvonix.utils.LogEvent.REPOSITORY) != 0)
			{
				repositoryCheck.setChecked(true);
			}
			
			//---------------------------------------------------------------
			// establish event handlers for radio buttons
			advisoryButton.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onAdvisory"));
			// Attached after the initial state is set. Attaching them earlier would make those
			// setChecked calls run the handlers and write the same values back to the application
			// context.
			traceButton.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onTrace"));
			debugButton.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onDebug"));
			verboseButton.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onVerbose"));
			profilingCheck.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onProfiling"));
			replicationCheck.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onReplication"));
			repositoryCheck.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onRepository"));
			setLayout(0);
		}
		
		private void  initForm()
		{
			setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_LOGGING_CONTROL"));
			setAutoScaleBaseSize(new com.ms.wfc.ui.Point(5, 13));
			setClientSize(new com.ms.wfc.ui.Point(295, 120));
			
			//
			// generalGroup
			//
			generalGroup.setLocation(new com.ms.wfc.ui.Point(8, 8));
			generalGroup.setSize(new com.ms.wfc.ui.Point(144, 96));
			generalGroup.setTabIndex(0);
			generalGroup.setTabStop(false);
			generalGroup.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_GENERAL_LOG_LEVEL"));
			
			//
			// extendedGroup
			//
			extendedGroup.setLocation(new com.ms.wfc.ui.Point(160, 8));
			extendedGroup.setSize(new com.ms.wfc.ui.Point(128, 96));
			extendedGroup.setTabIndex(1);
			extendedGroup.setTabStop(false);
			extendedGroup.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_EXTENDED_LOGGING"));
			
			//
			// advisoryButton
			//
			advisoryButton.setLocation(new com.ms.wfc.ui.Point(16, 20));
			advisoryButton.setSize(new com.ms.wfc.ui.Point(120, 16));
			advisoryButton.setTabIndex(0);
			advisoryButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_NONE_ADVISORY"));
			
			//
			//traceButton
			//
			traceButton.setLocation(new com.ms.wfc.ui.Point(16, 37));
			traceButton.setSize(new com.ms.wfc.ui.Point(120, 16));
			traceButton.setTabIndex(1);
			traceButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_TRACE"));
			
			//
			//debugButton
			//
			debugButton.setLocation(new com.ms.wfc.ui.Point(16, 54));
			debugButton.setSize(new com.ms.wfc.ui.Point(120, 16));
			debugButton.setTabIndex(2);
			debugButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_DEBUG"));
			
			//
			//verboseButton
			//
			verboseButton.setLocation(new com.ms.wfc.ui.Point(16, 71));
			verboseButton.setSize(new com.ms.wfc.ui.Point(120, 16));
			verboseButton.setTabIndex(3);
			verboseButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_VERBOSE"));
			
			//
			// profilingCheck
			//
			profilingCheck.setLocation(new com.ms.wfc.ui.Point(16, 20));
			profilingCheck.setSize(new com.ms.wfc.ui.Point(104, 16));
			profilingCheck.setTabIndex(0);
			profilingCheck.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_PROFILING"));
			
			//
			// replicationCheck
			//
			replicationCheck.setLocation(new com.ms.wfc.ui.Point(16, 38));
			replicationCheck.setSize(new com.ms.wfc.ui.Point(104, 16));
			replicationCheck.setTabIndex(1);
			replicationCheck.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_REPLICATI"));
			
			//
			// repositoryCheck
			//
			repositoryCheck.setLocation(new com.ms.wfc.ui.Point(16, 56));
			repositoryCheck.setSize(new com.ms.wfc.ui.Point(104, 16));
			repositoryCheck.setTabIndex(2);
			repositoryCheck.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_REPOSITOR"));
			// The buttons and check boxes are children of the group boxes, so their locations are
			// relative to their group. This is also why the tab indexes start at 0 again in each
			// group.
			this.setNewControls(new com.ms.wfc.ui.Control[] { generalGroup, extendedGroup });
			generalGroup.setNewControls(new com.ms.wfc.ui.Control[] { advisoryButton, traceButton, debugButton, verboseButton });
			extendedGroup.setNewControls(new com.ms.wfc.ui.Control[] { profilingCheck, replicationCheck, repositoryCheck });
		}
		
		/// <summary>
		/// Runs whenever the checked state changes, so the guard acts only when this button becomes
		/// checked, not when it is cleared.
		/// </summary>
		private void  onAdvisory(System.Object sender, com.ms.wfc.core.Event event_Renamed)
		{
			if (advisoryButton.getChecked())
			{
				com.renvonix.utils.Configurator.getSingleton().addRuntimeProperty("LogWindow", "enabled");
				com.renvonix.utils.ApplicationContext.getSingleton().setLogLevel(com.renvonix.utils.ApplicationContext.LOG_LEVEL_ADVISORY);
			}
		}
		private void  onDebug(System.Object sender, com.ms.wfc.core.Event event_Renamed)
		{
			if (debugButton.getChecked())
			{
				com.renvonix.utils.Configurator.getSingleton().addRuntimeProperty("LogWindow", "enabled");
				com.renvonix.utils.ApplicationContext.getSingleton().setLogLevel(com.renvonix.utils.ApplicationContext.LOG_LEVEL_DEBUG);
			}
		}
		/// <summary>
		/// Reads, changes and writes back the whole mask, so the other categories keep their bits.
		/// For example, with REPLICATION already set, checking profiling gives REPLICATION |
		/// PROFILING, and unchecking it clears only the PROFILING bit.
		/// </summary>
		private void  onProfiling(System.Object sender, com.ms.wfc.core.Event event_Renamed)
		{
			com.renvonix.utils.Configurator.getSingleton().addRuntimeProperty("LogWindow", "enabled");
			int extendedLogging = com.renvonix.utils.ApplicationContext.getSingleton().getExtendedLogging();
			if (profilingCheck.getChecked())
			{
				extendedLogging |= com.renvonix.utils.LogEvent.PROFILING;
			}
			else
			{
				extendedLogging &= ~com.renvonix.utils.LogEvent.PROFILING;
			}
			com.renvonix.utils.ApplicationContext.getSingleton().setExtendedLogging(extendedLogging);
		}
		/// <summary>
		/// Same pattern as onAdvisory, applied to the trace level.
		/// </summary>
		private void  onTrace(System.Object sender, com.ms.wfc.core.Event event_Renamed)
		{
			if (traceButton.getChecked())
			{
				com.renvonix.utils.Configurator.getSingleton().addRuntimeProperty("LogWindow", "enabled");
				com.renvonix.utils.ApplicationContext.getSingleton().setLogLevel(com.renvonix.utils.ApplicationContext.LOG_LEVEL_TRACE);
			}
		}
		private void  onVerbose(System.Object sender, com.ms.wfc.core.Event event_Renamed)
		{
			if (verboseButton.getChecked())
			{
				com.renvonix.utils.Configurator.getSingleton().addRuntimeProperty("LogWindow", "enabled");
				com.renvonix.utils.ApplicationContext.getSingleton().setLogLevel(com.renvonix.utils.ApplicationContext.LOG_LEVEL_VERBOSE);
			}
		}
		/// <summary>
		/// Same read, change and write of the mask as onProfiling, applied to the REPLICATION bit.
		/// </summary>
		private void  onReplication(System.Object sender, com.ms.wfc.core.Event event_Renamed)
		{
			com.renvonix.utils.Configurator.getSingleton().addRuntimeProperty("LogWindow", "enabled");
			int extendedLogging = com.renvonix.utils.ApplicationContext.getSingleton().getExtendedLogging();
			if (replicationCheck.getChecked())
			{
				extendedLogging |= com.renvonix.utils.LogEvent.REPLICATION;
			}
			else
			{
				extendedLogging &= ~com.renvonix.utils.LogEvent.REPLICATION;
			}
			com.renvonix.utils.ApplicationContext.getSingleton().setExtendedLogging(extendedLogging);
		}
		private void  onRepository(System.Object sender, com.ms.wfc.core.Event event_Renamed)
		{
			com.renvonix.utils.Configurator.getSingleton().addRuntimeProperty("LogWindow", "enabled");
			int extendedLogging = com.renvonix.utils.ApplicationContext.getSingleton().getExtendedLogging();
			if (repositoryCheck.getChecked())
			{
				extendedLogging |= com.renvonix.utils.LogEvent.REPOSITORY;
			}
			else
			{
				extendedLogging &= ~com.renvonix.utils.LogEvent.REPOSITORY;
			}
			com.renvonix.utils.ApplicationContext.getSingleton().setExtendedLogging(extendedLogging);
		}
	}
}
