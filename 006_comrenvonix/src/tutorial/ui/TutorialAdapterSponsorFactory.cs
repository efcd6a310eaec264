using System;
using com.ms.vjsharp;

namespace com.renvonix.tutorial.ui
{
	using com.renvonix.executive.locale;
	using com.renvonix.tutorial.client;
	using com.renvonix.ui;
	using com.renvonix.utils;
	using Array = com.fenvovio.jgl.Array;
	using Container = com.fenvovio.jgl.Container;
	using Sequence = com.fenvovio.jgl.Sequence;
	
	/// <summary>Expedites the construction of tutorial adapters.  Adapters are used as TreeNode models as well as 
	/// get detailed information about tutorials and tutorial folders.
	/// </summary>
	public sealed class TutorialAdapterSponsorFactory
	{
		public static Sequence newRootAdapters(AdapterSelector selector)
		{
			Sequence rootAdapters = new Array();
			for (java.util.Enumeration folderEnum = TutorialContext.getSingleton().getTutorialFolders().elements(); folderEnum.hasMoreElements(); )
			{
				TutorialFolder folder = (TutorialFolder) folderEnum.nextElement();
				TutorialFolderWrapper folderWrapper = new TutorialFolderWrapper(folder);
				
				// Selector interface is used to find adapters, which are used
				// as models for ui elements in the Active Folder space of the active session.
				IAdapter folderAdapter = selector.findAdapter(folderWrapper);
				// A fresh adapter is made only for folders the selector has not seen; a known
				// adapter is kept so tree nodes built on it stay valid.
				if (folderAdapter == null)
				{
					rootAdapters.add(selector.newInstance(folderWrapper));
				}
				else
				{
					TutorialFolderWrapper cachedFolderWrapper = (TutorialFolderWrapper) folderAdapter.getSource();
					// The cached wrapper takes the newly loaded folder, so the reused adapter
					// shows current data.
					cachedFolderWrapper.replaceFolder(folder);
					rootAdapters.add(folderAdapter);
				}
			} // end for each folder
			return rootAdapters;
		} // end newRootAdapters()

		
		/// <summary>All Factory sponsors for document adapters are registered with the selector passed.
		/// Note that sponsors can be removed and added after a session object is instantiated.
		/// </summary>
		public static void  registerAllSponsors(AdapterSelector selector)
		{
			// Register Sponsors for all adapters
			selector.registerSponsor(newTutorialFolderWrapperSponsor(selector));
			// Both sponsors must be registered before newRootAdapters or getSubSources ask the
			// selector for adapters.
			selector.registerSponsor(newTutorialWrapperSponsor(selector));
		} // end registerAllSponsors()
		
		
		/// <summary> Provides an interface to new adapter factories so that users of this 
		/// service will not be concerned of the creation of the associated concrete adapters 
		/// </summary>
		private class TutorialFolderWrapperAdapter:TreeAdapter
		{
			/// <summary>
			/// The same folder icon is used for the open and closed states.
			/// </summary>
			public TutorialFolderWrapperAdapter(AdapterSelector selector, System.Object source):base(selector, source, null, LInteger.getLocalizedInteger("TUTORIAL_FOLDER_ICON"), LInteger.getLocalizedInteger("TUTORIAL_FOLDER_ICON"), false, false)
			{
			} // end TutorialFolderWrapperAdapter()
			
			public override Container getSubSources()
			{
				try
				{
					AdapterSelector selector = getSelector();
					Sequence subSources = new com.fenvovio.jgl.Array();
					
					TutorialFolderWrapper wrapper = (TutorialFolderWrapper) getSource();
					TutorialFolder folder = wrapper.getTutorialFolder();
					for (java.util.Enumeration tutorialEnum = folder.getTutorials().elements(); tutorialEnum.hasMoreElements(); )
					{
						Tutorial tutorial = (Tutorial) tutorialEnum.nextElement();
						TutorialWrapper tutorialWrapper = new TutorialWrapper(tutorial);
						
						// Manage the adapter lifetime explicitly.
						// an adapter object for the same wrapper document object cannot be in selector twice.
						IAdapter adapter = selector.findAdapter(tutorialWrapper);
						// Any old adapter is removed first, since the selector must not hold two
						// adapters for the same wrapper; this rebuilds tutorial adapters on every
						// expansion.
						if (adapter != null)
						{
							selector.removeAdapter(adapter);
						}
						
						selector.newAdapter(tutorialWrapper);
						subSources.add(tutorialWrapper);
					} // for each tutorial
					return subSources;
				}
				catch (System.Exception e)
				{
					java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					ApplicationContext.report(throwable, true, false);
				}
				// After an error is reported the node gets null sub-sources rather than a partial
				// list.
				return null;
			}
			
			/// <summary>Returns the source folder name as text.  It will be a string of the
			/// name of the folder, followed by some statistics if available.
			/// </summary>
			public override System.String getText()
			{
				TutorialFolderWrapper folderWrapper = (TutorialFolderWrapper) getSource();
				TutorialFolder folder = folderWrapper.getTutorialFolder();
				
				int[] newCount = new int[1];
				int[] outdatedCount = new int[1];
				bool statisticsAvailable = folder.getStatistics(outdatedCount, newCount);
				
				System.String folderText = "";
				// Example: 2 new and 1 outdated gives "Name [2 <new>, 1 <outdated>]"; with no
				// statistics the text is the name alone, and with both counts zero it ends in "
				// []".
				if (statisticsAvailable)
				{
					folderText = " [";
					bool hasOutdated = (outdatedCount[0] > 0);
					bool hasNew = (newCount[0] > 0);
					if (hasNew)
					{
						folderText = folderText + newCount[0] + LString.getLocalizedString("RENVONIX_NEW");
					}
					if (hasOutdated)
					{
						if (hasNew)
						{
							folderText = folderText + ", ";
						}
						folderText = folderText + outdatedCount[0] + LString.getLocalizedString("RENVONIX_OUTDATED");
					}
					folderText = folderText + "]";
				}
				return folder.getName() + folderText;
			}
			
			/// <summary> Returns true if the tutorial folder has any tutorials in it.
			/// </summary>
			public override bool hasDescendants(AdaptedTreeNode parentNode)
			{
				return (((TutorialFolderWrapper) getSource()).getTutorialFolder().getTutorialCount() > 0);
			}
		} // end class TutorialFolderWrapperAdapter
		
		
		/// <summary> Provides an interface to new adapter factories so that users of this 
		/// service will not be concerned of the creation of the associated concrete adapters 
		/// </summary>
		private class TutorialWrapperAdapter:TreeAdapter
		{
			/// <summary>
			/// The icon is chosen once at construction, so a later change of download state is not
			/// reflected in the icon while getText already shows it.
			/// </summary>
			public TutorialWrapperAdapter(AdapterSelector selector, System.Object source):base(selector, source, null, getTutorialIconIndex((TutorialWrapper) source), getTutorialIconIndex((TutorialWrapper) source), false, true)
			{
			}
			
			public override Container getSubSources()
			{
				return null;
			}
			
			/// <summary>Returns the tutorial title as text, followed by its download, availability
			/// or outdated status if any.
			/// </summary>
			public override System.String getText()
			{
				TutorialWrapper wrapper = (TutorialWrapper) getSource();
				Tutorial tutorial = wrapper.getTutorial();
				
				System.String suffix = "";
				// Order of precedence: downloading, then not available, then outdated; only the
				// first match is shown.
				if (tutorial.isDownloading())
				{
					suffix = LString.getLocalizedString("RENVONIX_DOWNLOADI");
				}
				else if (!tutorial.isAvailable())
				{
					suffix = LString.getLocalizedString("RENVONIX_NEW_1");
				}
				else if (tutorial.isOutdated())
				{
					suffix = LString.getLocalizedString("RENVONIX_OUTDATED_1");
				}
				
				return tutorial.getTitle() + suffix;
			}
			
			/// <summary> A tutorial has no descendants.
			/// </summary>
			public override bool hasDescendants(AdaptedTreeNode parentNode)
			{
				return false;
			}
		} // end class TutorialWrapperAdapter
		
		
		/// <summary>Creates the sponsor that builds adapters for tutorial folder wrappers.
		/// </summary>
		private static FactorySponsor newTutorialFolderWrapperSponsor(AdapterSelector selector)
		{
			return new TutorialFolderWrapperSponsor(java.lang.Class.FromType(typeof(TutorialFolderWrapper)), selector);
		} // end newTutorialFolderWrapperSponsor()
		private static FactorySponsor newTutorialWrapperSponsor(AdapterSelector selector)
		{
			return new TutorialWrapperSponsor(java.lang.Class.FromType(typeof(TutorialWrapper)), selector);
		}

		private static int getTutorialIconIndex(TutorialWrapper wrapper)
		{
			Tutorial tutorial = wrapper.getTutorial();
			int retVal;
			// Checks in the same order as TutorialWrapperAdapter.getText so icon and text agree.
			if (tutorial.isDownloading())
			{
				retVal = LInteger.getLocalizedInteger("TUTORIAL_DOWNLOADING_ICON");
			}
			else if (!tutorial.isAvailable())
			{
				retVal = LInteger.getLocalizedInteger("TUTORIAL_UNAVAIBLE_ICON");
			}
			else if (tutorial.isOutdated())
			{
				retVal = LInteger.getLocalizedInteger("TUTORIAL_OUTDATED_ICON");
			}
			else if (tutorial.isAvailable())
			{
				retVal = LInteger.getLocalizedInteger("TUTORIAL_AVAILABLE_ICON");
			}
			else
			{
				// Reached only if isAvailable answers differently between the two calls.
				retVal = LInteger.getLocalizedInteger("TUTORIAL_UNKNOWN_ICON");
			}
			return retVal;
		}

		public class TutorialFolderWrapperSponsor : FactorySponsor
		{
			public readonly AdapterSelector selector;

            public override object newInstance(object source)
            {
                return new TutorialAdapterSponsorFactory.TutorialFolderWrapperAdapter(this.selector, source);
            }

            public TutorialFolderWrapperSponsor(java.lang.Class sourceClass, com.renvonix.utils.AdapterSelector selector)
                : base(sourceClass)
            {
                this.selector = selector;
            }
		}

		public class TutorialWrapperSponsor : FactorySponsor
		{
			public readonly AdapterSelector selector;

            public override object newInstance(object source)
            {
                return new TutorialAdapterSponsorFactory.TutorialWrapperAdapter(this.selector, source);
            }

            public TutorialWrapperSponsor(java.lang.Class sourceClass, com.renvonix.utils.AdapterSelector selector)
                : base(sourceClass)
            {
                this.selector = selector;
            }
		}
	} // end class TutorialAdapterSponsorFactory
}
