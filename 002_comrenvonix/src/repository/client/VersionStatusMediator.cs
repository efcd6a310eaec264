/*
 * Tracks the version state of a tree of repository references: one VersionStatus per child/parent
 * pair, held in a shared list and rooted at a root status set by initialize. checkAllStatus folds
 * that list into three flags (outdated, not found, temporary), and the query methods read those
 * flags. updateAllInstances walks the constituent tree down from the root, reading a
 * ConstituentMap cache first and the repository second, and moves each instance of a chosen item
 * to its latest version. commitPendingChanges applies each status through the update function and
 * stores the "Alert on Newer Version" choice in the general options profile under a key picked by
 * the workspace type.
 */
using System;
using com.fenvovio.jgl;
using com.renvonix.utils;
using com.renvonix.client;
using com.renvonix.admin;
using com.renvonix.executive.locale;

namespace com.renvonix.repository.client
{

	public class VersionStatusMediator : com.renvonix.utils.Mediator
	{
		public readonly  UserContext userContext;

		/// <summary>
		/// Live list of tracked statuses: getStatusList returns this same object, so entries that
		/// callers or updateAllInstances add show up in later scans by checkAllStatus and
		/// commitPendingChanges.
		/// </summary>
		private  Sequence statuses = new com.fenvovio.jgl.Array();
		private  bool initializing = true;

		private  IVersionUpdateFunction updateFunction;

		private  bool updateRequired;
		private  bool anyOutdated;
		private  bool anyNotFound;
		private  bool anyToBeSaved;

		private  bool autoUpdateRequired = false;

		private VersionStatus rootVersionStatus;

		/// <summary>
		/// Workspace type from the constructor. The values 2, 4 and 64 each select one profile key,
		/// and any other value leaves the profile untouched.
		/// </summary>
		private  java.lang.Integer secureObjectType;
		/// <summary>
		/// The Mediator base gets null. initializing is cleared before the constructor returns, so
		/// setUpdateRequired always recomputes the flags and calls noteChanges afterwards.
		/// </summary>
		public VersionStatusMediator( UserContext userContext, IVersionUpdateFunction updateFunction, java.lang.Integer workspaceType) : base(null)
		{
			initializing = true;
			this.updateFunction = updateFunction;

			initializing = false;
			this.userContext = userContext;
			this.secureObjectType = workspaceType;

			updateCancelled = false;

		}

		/// <summary>
		/// Recomputes the flags before reading them. areAnyOutdated and areAnyToBeSaved only return
		/// the values left by the most recent checkAllStatus call.
		/// </summary>
		virtual public bool areAnyNotFound()
		{
			checkAllStatus();
			 bool temp =  anyNotFound;

			return temp;
		}
		virtual public bool areAnyOutdated()
		{
			 bool temp =  anyOutdated;

			return temp;
		}
		virtual public bool areAnyToBeSaved()
		{
			 bool temp =  anyToBeSaved;

			return temp;
		}
		/// <summary>
		/// Becomes false after cancelPendingChanges and stays false until initialize resets
		/// updateCancelled.
		/// </summary>
		public override bool canCommit()
		{
			 bool temp =  !updateCancelled;

			return temp;
		}
		/// <summary>
		/// Leaves the flags as they are; they change only on the next checkAllStatus, for example
		/// through setUpdateRequired.
		/// </summary>
		virtual public  void  chooseAllLatestVersions()
		{
			 ForwardIterator iterator = statuses.start();
			while (!iterator.atEnd())
			{
				((VersionStatus)iterator.nextElement()).chooseLatestVersion();
			}
		}
		/// <summary>
		/// Alerts only when both minor versions are present and the current one is strictly newer.
		/// For example, referenced 3 and current 4 triggers the update function, 4 and 4 does
		/// nothing, and a null update function also does nothing.
		/// </summary>
		virtual public  void  compareMinorVersionsAndAlert(RepositoryVersionReference parentRvr, RepositoryVersionReference childRvr, java.lang.Integer referencedMinorVersion, java.lang.Integer currentMinorVersion)
		{
			if (referencedMinorVersion != null && currentMinorVersion != null && currentMinorVersion.intValue() > referencedMinorVersion.intValue() && updateFunction != null)
			{
				updateFunction.executeForConstituentChange(parentRvr,childRvr);
			}
		}
		/// <summary>
		/// Linear scan that returns the first status whose original equals the child and whose
		/// parent equals the parent, or null when none matches.
		/// </summary>
		virtual public  VersionStatus findVersionStatus(RepositoryVersionReference childRvr, RepositoryVersionReference parentRvr)
		{
			 ForwardIterator iterator = statuses.start();
			while (!iterator.atEnd())
			{
				 VersionStatus status = (VersionStatus)iterator.nextElement();
				if (status.getOriginal().Equals(childRvr) && status.getParentReference().Equals(parentRvr))
				{
					 VersionStatus tempRet =  status;

					return tempRet;
				}
			}
			 VersionStatus tempRet_2 =  null;

			return tempRet_2;
		}
		virtual public ConstituentMap getConstituentMap()
		{
			 ConstituentMap temp =  constituentMap;

			return temp;
		}
		virtual public Sequence getStatusList()
		{
			 Sequence tempRet =  statuses;

			return tempRet;
		}


		/// <summary>
		/// The order matters: the cancel flag is reset, then the root is stored, then the flags are
		/// recomputed, then the alert preference is reloaded from the profile.
		/// </summary>
		virtual public  void  initialize(VersionStatus rootVersion)
		{
			updateCancelled = false;
			rootVersionStatus = rootVersion;
			checkAllStatus();
			checkAutoUpdate();
		}
		/// <summary>
		/// True when any of the three flags from the last checkAllStatus is set. An empty status
		/// list gives false.
		/// </summary>
		virtual public  bool isSaveMayBeNeccessary()
		{
			 System.Int32 tempRet;

			if (!anyNotFound && !anyOutdated && !anyToBeSaved)
			{
				tempRet = 0;	
			}
			else
			{
				tempRet = 1;	
			}
			 bool temp =  tempRet != 0;

			return temp;
		}
		virtual public  bool isUpdateRequired()
		{
			 bool temp =  updateRequired;

			return temp;
		}
		virtual public  bool isAutoUpdateChecked()
		{
			 bool temp =  autoUpdateRequired;

			return temp;
		}
		/// <summary>
		/// Needs initialize to have run first, since rootVersionStatus is null until then.
		/// </summary>
		virtual public  bool isRootCurrent()
		{
			 bool temp =  !rootVersionStatus.isOutdated();

			return temp;
		}


		/// <summary>
		/// Depth-first walk with an explicit stack, starting at the root. Every instance in the
		/// tree whose item reference matches the item of oldStatus's actual reference is switched
		/// to its latest version and added to the status list.
		/// </summary>
		virtual public  void  updateAllInstances(VersionStatus oldStatus)
		{
			 Stack stack = new Stack();
			try
			{
				stack.push(rootVersionStatus);
				while (!stack.isEmpty())
				{
					VersionStatus status = (VersionStatus) stack.pop();
					RepositoryVersionReference actualReference = null;
					if (status != null)
						actualReference = status.getActual();
					if (actualReference != null)
					{
						RepositoryIdentifier id = actualReference.getRepositoryIdentifier();
						IRepository repo = RepositoryContext.getSingleton().getRepository(id);
						// The cached entry decides how to proceed: an Integer means this node's
						// children are skipped, a Sequence is used as the children, and anything
						// else makes the code fetch the children from the repository.
						System.Object test = constituentMap.getConstituents(actualReference);
						if (!(test is java.lang.Integer))
						{
							Sequence includes = (test is Sequence ? (Sequence) test : null);
							if (includes == null)
							{
								includes = repo.getConstituents(userContext, actualReference);
							}
							ForwardIterator cit = includes.start();
							while (!cit.atEnd())
							{
								RepositoryVersionReference cRef = null;
								NameValuePair nameValue = null;            
								System.String constituentID = null;
								System.Object elem = cit.nextElement();
								if (elem is RepositoryVersionReference)
								{
									cRef = (RepositoryVersionReference) elem;
								}
								else if (elem is NameValuePair)
								{
									nameValue = (NameValuePair) elem;
									// An empty value falls back to the name. For example, name "X"
									// with value "" parses "X", while a non-empty value is parsed
									// instead of the name.
									constituentID = (System.String)(((System.String) nameValue.getValue()).Length <= 0 ? nameValue.getName() : nameValue.getValue());
									cRef = RepositoryVersionReference.fromString(constituentID);
								}                
								// An already tracked status for this child/parent pair is reused.
								// Otherwise a new one gets its current version from the map, or
								// from the repository when the map has none.
								VersionStatus cStatus = findVersionStatus(cRef, actualReference);
								if (cStatus == null)
								{
									RepositoryVersionReference current = constituentMap.getCurrentVersion(cRef);
									if (current == null)
										current = repo.getCurrentRepositoryReference(userContext, cRef);
									cStatus = new VersionStatus(this, cRef, actualReference, current);
								}
								
								if (cRef.getRepositoryItemReference().Equals(oldStatus.getActual().getRepositoryItemReference()))
								{
									cStatus.chooseLatestVersion();
									getStatusList().add(cStatus);
								}
								// Every child is pushed whether or not it matched, so the whole
								// tree below the root is visited.
								stack.push(cStatus);
							}
						}
					}
				}
			}
			catch (RepositoryException ex)
			{
				// A repository failure ends the walk at that point. Statuses already switched and
				// added stay switched and added.
				ex.printStackTrace();
			}
		}
		virtual public  void  setAutoUpdate( bool autoUpdateRequired)
		{
			this.autoUpdateRequired = autoUpdateRequired;
		}
		virtual public  void  setConstituentMap(ConstituentMap constituentMap)
		{
			this.constituentMap = constituentMap;
		}
		virtual public VersionStatus getRootVersionStatus()
		{
			 VersionStatus tempRet =  rootVersionStatus;

			return tempRet;
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		virtual public  void  setUpdateRequired()
		{
			updateRequired = true;
			if (!initializing)
			{
				checkAllStatus();
				noteChanges();
			}
		}
		/// <summary>
		/// Must be set through setConstituentMap before updateAllInstances runs, because that
		/// method reads it unconditionally.
		/// </summary>
		private  ConstituentMap constituentMap;

		private  bool updateCancelled;

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override  void  commitPendingChanges()
		{
			 // Every tracked status is applied through the same update function before the
			 // preference is saved.
			 ForwardIterator iterator = statuses.start();
			while (!iterator.atEnd())
			{
				((VersionStatus)iterator.nextElement()).update(updateFunction);
			}
			 Profile profile = (Profile) com.renvonix.client.ClientContext.getSingleton().getUserProfile().getValue(com.renvonix.client.IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY);
			if (profile != null && secureObjectType != null)
			{
				// Each workspace type writes its own key, so the alert choice is kept separately
				// for each type.
				if (secureObjectType.intValue() == 2)
				{
					profile.setValue("Alert on Newer Version",new java.lang.Boolean(autoUpdateRequired));
				}
				else if (secureObjectType.intValue() == 4)
				{
					profile.setValue("Alert on Newer Version For Drawings",new java.lang.Boolean(autoUpdateRequired));
				}
				else if (secureObjectType.intValue() == 64)
				{
					profile.setValue("Alert on Newer Version For BOM",new java.lang.Boolean(autoUpdateRequired));
				}
			}
			// Only updateRequired is cleared here; updateCancelled and the status list are left
			// unchanged.
			updateRequired = false;
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override  void  cancelPendingChanges()
		{
			base.cancelPendingChanges();
			updateCancelled = true;
		}

		/// <summary>
		/// All three flags are reset, then OR-ed over the list, so an empty list leaves all of them
		/// false.
		/// </summary>
		private  void  checkAllStatus()
		{
			anyOutdated = false;
			anyNotFound = false;
			anyToBeSaved = false;
			 ForwardIterator iterator = statuses.start();
			while (!iterator.atEnd())
			{
				 VersionStatus status = (VersionStatus)iterator.nextElement();
				anyOutdated |= status.isOutdated();
				 bool temp =  anyNotFound;

				 System.Int32 tempRet;

				// A status code of 5 or 1 counts as not found; any other code adds nothing to
				// anyNotFound.
				if (status.getStatus() != 5 && status.getStatus() != 1)
				{
					tempRet = 0;	
				}
				else
				{
					tempRet = 1;	
				}
				 bool temp2 =  temp || tempRet != 0;

				anyNotFound = temp2;
				// A temporary original reference means the item has not been stored yet.
				anyToBeSaved |= status.getOriginal().isTemporaryReference();
			}
		}
		/// <summary>
		/// Reads the counterpart of the keys written by commitPendingChanges. When the profile or
		/// workspace type is missing the flag becomes false, but an unmatched type keeps the
		/// earlier value.
		/// </summary>
		private  void  checkAutoUpdate()
		{
			 Profile profile = (Profile) com.renvonix.client.ClientContext.getSingleton().getUserProfile().getValue(com.renvonix.client.IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY);
			if (profile != null && secureObjectType != null)
			{
				if (secureObjectType.intValue() == 2)
				{
					// Comparing against TRUE makes a missing, null or non-Boolean profile value
					// count as false.
					autoUpdateRequired = (java.lang.Boolean.TRUE).Equals(profile.getValue("Alert on Newer Version"));
				}
				else if (secureObjectType.intValue() == 4)
				{
					autoUpdateRequired = (java.lang.Boolean.TRUE).Equals(profile.getValue("Alert on Newer Version For Drawings"));
				}
				else if (secureObjectType.intValue() == 64)
				{
					autoUpdateRequired = (java.lang.Boolean.TRUE).Equals(profile.getValue("Alert on Newer Version For BOM"));
				}
			}
			else
			{
				autoUpdateRequired = false;
			}
		}

		/// <summary>
		/// Traverses down the constituent tree in order to determine if there are
		/// any outdated constituents
		/// </summary>
		/// <param name="versionStatus"></param>
		/// <returns> false if there are no outdated (newer) constituents</returns>
		private  bool isRecursivelyUpdatable(VersionStatus versionStatus)
		{
			 Stack stack = new Stack();
			try
			{
				stack.push(versionStatus);
				while (!stack.isEmpty())
				{
					VersionStatus status = (VersionStatus) stack.pop();
					// The starting status is tested too, and the search stops at the first
					// outdated one.
					if (status.isOutdated())
					{
						return true;
					}
					RepositoryVersionReference actualReference = status.getActual();
					if (actualReference != null)
					{
						RepositoryIdentifier id = actualReference.getRepositoryIdentifier();
						// Children always come from the repository here, found through
						// RepositoryProviderManager, with no ConstituentMap lookup.
						IRepository repo = RepositoryProviderManager.getSingleton().getRepository(userContext, id);
						Sequence constituents = repo.getConstituents(userContext, actualReference);
						ForwardIterator cit = constituents.start();
						while (!cit.atEnd())
						{

							// Each constituent element is cast to NameValuePair, unlike
							// updateAllInstances, which also accepts RepositoryVersionReference
							// elements.
							NameValuePair nameValue = (NameValuePair)cit.nextElement();

							System.String constituentID = (System.String)(((System.String) nameValue.getValue()).Length <= 0 ? nameValue.getName() : nameValue.getValue());


							RepositoryVersionReference cRef = RepositoryVersionReference.fromString(constituentID);
							VersionStatus cStatus = findVersionStatus(cRef, actualReference);
							if (cStatus == null)
							{
								// Constituents not yet tracked get a temporary status built
								// without a current version, and it is not added to the status
								// list.
								cStatus = new VersionStatus(this, cRef, actualReference);
							}
							stack.push(cStatus);
						}
					}
				}
			}
			catch (RepositoryException)
			{
			}
			// Reached when the tree holds no outdated status, or when a RepositoryException
			// stopped the search.
			return false;
		}

	}
}
