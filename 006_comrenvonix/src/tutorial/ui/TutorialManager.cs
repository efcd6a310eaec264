namespace com.renvonix.tutorial.ui
{
	using com.renvonix.ui;
	using com.renvonix.utils;
	using com.renvonix.tutorial.client;

	/// <summary>
	/// Keeps the tutorials that are open in HTML Help windows, by tutorial file, each with the
	/// HelpWindowOwner that passes the tutorial's commands to the browser that opened it. The
	/// HTML Help engine is not here (TUTORIALUTILSLib is its stand-in), so an open tutorial is its
	/// owner window and its entry here.
	/// </summary>
	public class TutorialManager
	{
		private static TutorialManager singleton;

		/// <summary>Tutorial file path to the browser that opened it and its HelpWindowOwner.</summary>
		private readonly com.fenvovio.jgl.HashMap openTutorials = new com.fenvovio.jgl.HashMap();

		private bool launchingDefaultWorkspace;

		private bool seenOptions;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static TutorialManager getSingleton()
		{
			if (singleton == null)
			{
				singleton = new TutorialManager();
			}
			return singleton;
		}

		private static string getTutorialPath(Tutorial tutorial)
		{
			return ApplicationContext.getTutorialDirectoryPath() + java.io.File.separator + tutorial.getFileName();
		}

		/// <summary>Opens the tutorial for the browser; a tutorial already open stays as it is.</summary>
		public virtual void openTutorial(StandardBrowser browser, Tutorial tutorial)
		{
			string path = getTutorialPath(tutorial);
			if (!isTutorialOpen(path))
			{
				openTutorials.put(path, new com.fenvovio.jgl.Pair(browser, new HelpWindowOwner(browser)));
			}
		}

		public virtual bool isTutorialOpen(string tutorialPath)
		{
			return openTutorials.get(tutorialPath) != null;
		}

		/// <summary>Closes the tutorial windows whose browser has closed.</summary>
		public virtual void closeOrphanTutorialWindows()
		{
			com.fenvovio.jgl.Array orphans = new com.fenvovio.jgl.Array();
			java.util.Enumeration keys = openTutorials.keys();
			while (keys.hasMoreElements())
			{
				object path = keys.nextElement();
				com.fenvovio.jgl.Pair entry = (com.fenvovio.jgl.Pair)openTutorials.get(path);
				StandardBrowser browser = (StandardBrowser)entry.first;
				if (browser.isClosing() || !browser.getVisible())
				{
					((HelpWindowOwner)entry.second).close();
					orphans.add(path);
				}
			}
			for (int i = 0; i < orphans.size(); i++)
			{
				openTutorials.remove(orphans.at(i));
			}
		}

		/// <summary>Whether the start-up default workspace is being launched (set by the one who launches it).</summary>
		public virtual bool isLaunchingDefaultWorkspace()
		{
			return launchingDefaultWorkspace;
		}

		public virtual void setLaunchingDefaultWorkspace(bool launching)
		{
			launchingDefaultWorkspace = launching;
		}

		/// <summary>Whether the tutorial options have been offered in this session.</summary>
		public virtual bool hasSeenOptions()
		{
			return seenOptions;
		}

		public virtual void setSeenOptions(bool seen)
		{
			seenOptions = seen;
		}
	}
}
