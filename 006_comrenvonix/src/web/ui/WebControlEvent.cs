/*
 * Carries one link value, plus the provider that gives commands access to the browser, to a
 * WebCommand. WebPageControl builds one for each "key=value" pair in a clicked URL, with the value
 * as the event object.
 */
using System;
using com.ms.vjsharp.cor;
using System.Diagnostics.CodeAnalysis;
using com.ms.wfc.core;
namespace com.renvonix.web.ui
{
	public class WebControlEvent : Event
	{
		/// <summary>
		/// These are the keys that may appear before "=" in a link query. Matching is
		/// case-insensitive because both sides are lowercased.
		/// </summary>
		public const String HANDLER_HELP = "help_file";
		public const String HANDLER_STEP_FILE = "step_file";
		public const String HANDLER_SEND_MESSAGE = "send_message";
		public const String HANDLER_LEAD_CHAT = "lead_chat_session";
		public const String HANDLER_VIEW_USER_INFO = "view_user_information";
		public const String HANDLER_ADD_TO_CONTACTS = "add_to_contacts";
		public const String HANDLER_ACTIVATE_HOME_TAB = "activate_home_tab";
		public const String HANDLER_OPEN_MSG_CENTER = "open_message_center";
		public const String HANDLER_OPEN_REPOSITORY = "open_repository";
		public const String HANDLER_OPEN_TEAM_MANAGER = "open_team_manager";
		private Object @object;
		private IWebCommandInfoProvider infoProvider;

		/// <summary>
		/// This leaves the provider null, so commands that call getInfoProvider().getBrowser()
		/// cannot use an event built here.
		/// </summary>
		public WebControlEvent(Object @object) : this(@object, null)
		{
		}

		public WebControlEvent(Object @object, IWebCommandInfoProvider infoProvider)
		{
			this.@object = @object;
			this.infoProvider = infoProvider;
		}

		/// <summary>
		/// For link events this is the text after the first "=" of the pair, already URL-decoded.
		/// </summary>
		public virtual Object getEventObject()
		{
			return @object;
		}

		public virtual IWebCommandInfoProvider getInfoProvider()
		{
			return infoProvider;
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
