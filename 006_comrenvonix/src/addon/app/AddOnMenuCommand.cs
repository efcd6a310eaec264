/*
 * Turns one add-on, or one entry of an add-on's menu description, into a menu command. With an
 * AddOnMenuInfo it queries the add-on's COM interface for enabled, checked and pressed state per
 * engineering session, and it starts the add-on's command for that menu ID. Without one it falls
 * back to the add-on's own name and plain invoke. isAvailable stores the queried state in
 * menuInfo.menuState, and isStateful reads that stored value.
 */
using com.renvonix.ui;
using com.renvonix.engineering.client;
using com.renvonix.addon.client;
using RenvonixAddOn;
using com.renvonix.design.app;
using com.ms.vjsharp.lang;
using System;
using com.renvonix.engineering;

namespace com.renvonix.addon.app
{
	
	public class AddOnMenuCommand:MenuCommand
	{
		private AddOn addOn;
		private AddOn.AddOnMenuInfo menuInfo;
		private StandardBrowser parent;
		private EngineeringContext context;
		
		public AddOnMenuCommand(AddOn addOn, StandardBrowser parent, EngineeringContext context):this(addOn, parent, context, null)
		{
		}
		
		public AddOnMenuCommand(AddOn addOn, StandardBrowser parent, EngineeringContext context, AddOn.AddOnMenuInfo menuInfo):base()
		{
			this.addOn = addOn;
			this.parent = parent;
			this.context = context;
			this.menuInfo = menuInfo;
		}
		
		
		/// <summary>
		/// Returns false in a design editor with no design loaded. Separators, missing menuInfo, a
		/// missing COM interface and a missing context all count as available. Otherwise the item
		/// is available unless the add-on reports ADDON_MIS_DISABLED, and any exception makes it
		/// unavailable.
		/// </summary>
		public override bool isAvailable()
		{
			if (parent is DesignEditor)
			{
				DesignEditor desEditor = (DesignEditor) parent;
				if (!desEditor.hasDesignLoaded())
				{
					return false;
				}
			}
			if (menuInfo != null && ("-" != menuInfo.menuText))
			{
				try
				{
					if (addOn.GetAddOnInterface()!=null && context!=null)
					{
						String sessionID = context.getEngineeringSession().getIdentifier().ToString();
						// The state is stored on menuInfo so that isStateful can use it later
						// without another COM call; isStateful only reflects it after isAvailable
						// has run.
						menuInfo.menuState = (int) addOn.GetAddOnInterface().MenuItemState(menuInfo.menuID, sessionID);
						return ((int) ADDONMenuItemState.ADDON_MIS_DISABLED != menuInfo.menuState);
					}
				}
				catch (System.Exception t)
				{
					java.lang.Throwable tempWrapper;
					tempWrapper = ThrowableWrapper.wrapThrowable(t);
					return false;
				}
			}
			return true;
		}
		
		
		public override bool isRequired()
		{
			bool tempBool;
			tempBool = true;
			return tempBool;
		}
		
		/// <summary>
		/// Reports a toggle item when the stored state is checked or down; without menuInfo the
		/// item is never stateful.
		/// </summary>
		public override bool isStateful()
		{
			bool tempBool;
			if (menuInfo != null)
			{
				if (((int) ADDONMenuItemState.ADDON_MIS_CHECKED == menuInfo.menuState) || ((int) ADDONMenuItemState.ADDON_MIS_DOWN == menuInfo.menuState))
				{
					tempBool = true;
				}
				else
				{
					tempBool = false;
				}
			}
			else
			{
				tempBool = false;
			}
			return tempBool;
		}
		
		/// <summary>
		/// Queries the add-on again rather than using the stored state, and counts only
		/// ADDON_MIS_CHECKED as active; a down item is stateful but not active.
		/// </summary>
		public override bool isActive()
		{
			if (isStateful())
			{
				String sessionId = null;
				if (context != null)
				{
					IEngineeringSession engSession = context.getEngineeringSession();
					sessionId = engSession.getIdentifier().ToString();
					int state = (int) addOn.GetAddOnInterface().MenuItemState(menuInfo.menuID, sessionId);
					if (((int) ADDONMenuItemState.ADDON_MIS_CHECKED == state))
					{
						return true;
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Uses the first non-empty trimmed value among menu text, friendly name and identifier.
		/// For example, a menu text of spaces trims to empty and a friendly name of " Tool " yields
		/// "Tool". The localized unnamed text is used only when the identifier is null; an empty
		/// identifier is returned as it is.
		/// </summary>
		public override System.String getMenuText()
		{
			String mnuName;
			if (menuInfo != null)
			{
				return menuInfo.menuText;
			}
			else
			{
				mnuName = addOn.getMenuText();
				if (mnuName!=null)
					mnuName = mnuName.Trim();
				if (mnuName == null || mnuName.Length <= 0)
				{
					mnuName = addOn.getFriendlyName();
					if (mnuName!=null)
						mnuName = mnuName.Trim();
					if (mnuName == null || mnuName.Length <= 0)
					{
						mnuName = addOn.getIdentifier();
						if (mnuName!=null)
							mnuName = mnuName.Trim();
						if (mnuName == null)
							mnuName = com.renvonix.executive.locale.LString.getLocalizedString("ADDON_UNNAMED");
					}
				}
				return(mnuName);
			}
		}
		
		/// <summary>
		/// Add-ons without a COM interface are run through invoke with the session, which is null
		/// when there is no context. The others get a command object through invokeAddOnCommand.
		/// </summary>
		public override void  execute()
		{
			AddOnMenuCommand thisCmd = this;
			com.renvonix.engineering.IEngineeringSession session1 = null;
			if (context != null)
			{
				session1 = context.getEngineeringSession();
			}
			if (addOn.GetAddOnInterface() == null)
			{
				addOn.invoke(parent, session1);
			}
			else
			{
				thisCmd.invokeAddOnCommand();
			}
		}
		
		private void  activateDefaultListener()
		{
			if (parent is DesignEditor)
			{
				DesignEditor designEditor = (DesignEditor) parent;
				designEditor.getActiveSceneViewer().activateDefaultListener();
			}
		}
		
		private void  invokeAddOnCommand()
		{
			try
			{
				IRenvonixAddOn addOnInterface = addOn.GetAddOnInterface();
				// An entry built without menuInfo asks the add-on for command ID 0.
				int cmdID = System.Convert.ToInt32(((this.menuInfo == null)?0:this.menuInfo.menuID));
				if (addOnInterface!=null)
				{
					String sessionID = context.getEngineeringSession().getIdentifier().ToString();
					// The returned object is handed to AddOnCommandSite, which takes over running
					// it; a null result means the add-on started no interactive command.
					IRenvonixAddOnCommand addOnCommand = (IRenvonixAddOnCommand) addOnInterface.InvokeCommand(cmdID, sessionID);
					if (addOnCommand!=null)
					{
						AddOnCommandSite.InvokeCommand(addOn, addOnCommand, parent);
					}
				}
			}
			catch (System.Exception t)
			{
				// Any failure in this path is only written to the console, and no command site is
				// created.
				System.Console.Out.WriteLine("### Exception occurred while invoking the AddOnCommand!");
			}
		}
	}
}
