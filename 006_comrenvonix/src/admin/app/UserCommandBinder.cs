/*
 * Hooks a command consumer to a new UserCommandProducer built from the shell and the popup command
 * IDs.
 */
using System;
using com.renvonix.admin.ui;
using com.renvonix.admin.client;
using com.renvonix.client;
using com.renvonix.ui;
using com.renvonix.executive.locale;
using com.renvonix.utils;

using com.renvonix.app;

namespace com.renvonix.admin.app
{
	public class UserCommandBinder : IUserCommandBinder
	{
		public readonly ClientShell shell;
		public readonly System.String[] popupCommandIDs;
		public UserCommandBinder(ClientShell shell, System.String[] popupCommandIDs)
		{
			this.shell = shell;
			this.popupCommandIDs = popupCommandIDs;
		}
		public virtual void bind(IUserCommandConsumer consumer)
		{
			// Each call makes a fresh producer; with a null shell, the busy-body context passed is
			// null too.
			consumer.setProducer(new UserCommandProducer(shell, consumer, popupCommandIDs, shell == null?null:shell.getBusyBodyContextObject()));
		}
	}
}
