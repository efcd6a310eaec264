using com.renvonix.executive.locale;
using com.renvonix.net;
using com.renvonix.utils;

namespace tests.p017
{
	/// <summary>
	/// What the client host has in place before a job reaches a session factory: the localized
	/// resources loaded (Localizer.loadResources) and a default progress item (ApplicationHost sets
	/// its RunningProgress with BusyBodyManager.setDefaultProgress), then the in-process services.
	/// </summary>
	internal static class ClientStart
	{
		private static bool started;

		public static void Ensure()
		{
			lock (typeof(ClientStart))
			{
				if (!started)
				{
					Localizer.loadResources();
					BusyBodyManager.setDefaultProgress(new QuietProgress());
					started = true;
				}
			}
			ClientServices.DesignSessionFactory();
		}

		public static object Lookup(string marker)
		{
			Ensure();
			return Orb.getSingleton().lookup((PeerEndPoint)null, marker);
		}

		/// <summary>Progress that shows nothing, as a host without a window would; a busy body may be kept under it.</summary>
		internal sealed class QuietProgress : BusyBodyItem, IBusyBodyContextObject
		{
			public override void onUpdate() { }
			public override void onSetProgressText(string text) { }
			public override void onSetSecondaryText(string text) { }
			public override void onStart() { }
			public override void onTerminate() { }
			public override void onAllowCancel(bool allowCancel) { }
			public override void onCancel() { }
			public override void onChangeDisplayAnimation(bool value) { }
		}
	}
}
