/*
 * Defers a web command until the client is online. The constructor stores the command and event,
 * warns the user when the ClientContext singleton reports offline, and registers the wrapper as
 * its observer. On each notification, update checks the online state again; once online, it
 * unregisters and hands an ExecuteCommandFunction to a UIThreadBroker, which calls the stored
 * command with the stored event. A wrapper built while already online does not run the command at
 * once; it waits for the next notification.
 */
using System;
using com.ms.vjsharp.cor;
using System.ComponentModel;
using com.renvonix.ui;
using com.renvonix.executive.locale;
using com.renvonix.client;
using com.renvonix.utils;
using com.renvonix.web.ui;
using com.fenvovio.jgl;
namespace com.renvonix.web.app
{
	[JavaInterfaces("1;com/renvonix/utils/IExtendedObserver;")]
	public partial class OfflineWebCommandWrapper : IExtendedObserver
	{
		/// <summary>
		/// The command and event are read later by ExecuteCommandFunction through this wrapper, so
		/// they must stay set until it runs.
		/// </summary>
		private WebCommand command;
		private WebControlEvent @event;

		public OfflineWebCommandWrapper(WebCommand command, WebControlEvent @event)
		{
			OfflineWebCommandWrapper _this = this;
			this.command = command;
			this.@event = @event;
			// With a null command or event the wrapper never registers, so it never runs anything.
			if (command != null && @event != null)
			{
				 // When readFromRegistry
				 // reports offline, the user is told the command must wait, but the observer is
				 // registered either way.
				 bool workingOffline = _this.readFromRegistry();
				if (workingOffline)
				{
					// The command's getText value goes into the message, and the WebCommand base
					// class returns null for it.
					String message = LString.getLocalizedString("RENVONIX_YOU_NEED_TO", command.getText());
					FlatMessageBox.show(message, LString.getLocalizedString("WORKING_OFFLINE"), com.ms.wfc.ui.MessageBox.ICONINFORMATION);
				}
				// The singleton keeps a reference to this wrapper until update removes it.
				ClientContext.getSingleton().addObserver(this);
			}
		}

		/// <summary>Whether the client works offline now; the command then waits until it is online.</summary>
		private bool readFromRegistry()
		{
			return !ClientContext.getSingleton().isOnline();
		}

		public virtual void update(ExtendedObservable observable, Object @object)
		{
			// wantUpdate accepts every notification, so this check is the only filter, and nothing
			// happens while offline.
			if (ClientContext.getSingleton().isOnline())
			{
				// Unregistering before running means a later notification cannot run the same
				// command a second time.
				ClientContext.getSingleton().deleteObserver(this);
				UIThreadBroker broker = new UIThreadBroker();
				// The broker is given null arguments, which ExecuteCommandFunction ignores.
				broker.execute(null, new ExecuteCommandFunction(this), null, null);
			}
		}

		public virtual Boolean wantUpdate(ExtendedObservable observable, Object @object)
		{
			return true;
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		[InnerAttribute]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
		public class ExecuteCommandFunction : BinaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private OfflineWebCommandWrapper wrapper;

			/// <summary>
			/// Both arguments are ignored; the result is always null.
			/// </summary>
			public virtual Object execute(Object dummy1, Object dummy2)
			{
				wrapper.command.execute(wrapper.@event);
				return null;
			}

			public ExecuteCommandFunction(OfflineWebCommandWrapper wrapper)
			{
				this.wrapper = wrapper;
				if (wrapper == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(wrapper);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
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
}
