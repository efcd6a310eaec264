using System.IO;
using com.renvonix.admin;
using com.renvonix.client;
using com.renvonix.design;
using com.renvonix.design.client;
using com.renvonix.net;
using com.renvonix.repository;
using com.renvonix.repository.client;
using com.renvonix.utils;
using Xunit;

namespace tests.p002
{
	/// <summary>
	/// The client as Client.main starts it, behind the licence check: ClientContext.run returns at
	/// once without a licence, so the start goes on where run would (runInitialize, runIdentity
	/// offline, runLaunch). The host answers as a host without a window and, in prepareToRun,
	/// creates the local services as ApplicationHost.prepareToRun does.
	/// </summary>
	internal static class ClientRun
	{
		public static ClientContext Ensure()
		{
			lock (typeof(ClientRun))
			{
				if (!ClientContext.isClassInitialized())
				{
					tests.p017.ClientStart.Ensure();
					ClientContext.initializeClass(new OfflineHost(), new com.renvonix.admin.server.ServerAdminSurrogate(""));
					ClientContext client = ClientContext.getSingleton();
					client.run();
					Call(client, "runInitialize");
					while ((bool)Call(client, "runIdentity"))
					{
						Call(client, "runSignIn");
					}
					// The start loads the user's local repositories under a licence that lets the
					// user create them: the licence state is set for the start by the test alone.
					MayCreateRepositories(client, () => Call(client, "runLaunch"));
				}
				return ClientContext.getSingleton();
			}
		}

		/// <summary>
		/// Waits until the session's notifications have reached the client's contexts. The client's
		/// host has its UI thread take them before the next input (ApplicationHost sets
		/// UIThreadNegotiator's producer); this host sets none, so the session's agent runs them on
		/// its default negotiator, a RunnableQueue, beside the test's thread. Its waitUntilDone is
		/// the signal, as the agent's own flush(true) waits on its queue.
		/// </summary>
		public static void AwaitNotifications(object session)
		{
			Notifications(session).waitUntilDone();
		}

		/// <summary>
		/// The client's user profile with the design defaults, and then the drawing defaults when asked, as
		/// ClientShell.initializeDesignProfile and initializeDrawingProfile add them before an editor opens: the
		/// editors read their toolbars from it.
		/// </summary>
		public static Profile UserProfileWithDefaults(ClientContext client, bool drawing)
		{
			Profile user = client.getUserProfile();
			lock (client)
			{
				if (user.getValue(com.renvonix.design.app.IDesignProfileKeys.DESIGN_PROTOTYPE_PRESENT) == null)
					user.addPrototype(com.renvonix.design.app.DesignProfilePrototype.getSingleton());
				if (drawing && user.getValue(com.renvonix.drawing.app.IDrawingProfileKeys.DRAWING_PROTOTYPE_PRESENT) == null)
					user.addPrototype(com.renvonix.drawing.app.DrawingProfilePrototype.getSingleton());
			}
			return user;
		}

		/// <summary>
		/// Runs <paramref name="action"/> with a command center in place: an editor's views check the display device
		/// with it, and this client has not opened one. It is taken away again after, as later tests run with no
		/// command center up.
		/// </summary>
		public static void WithCommandCenter(System.Action action)
		{
			System.Reflection.FieldInfo center = typeof(com.renvonix.app.CommandCenter).GetField("singleton", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
			bool noCenter = com.renvonix.app.CommandCenter.getSingleton() == null;
			if (noCenter)
				center.SetValue(null, System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(com.renvonix.app.CommandCenter)));
			try
			{
				action();
			}
			finally
			{
				if (noCenter)
					center.SetValue(null, null);
			}
		}

		/// <summary>
		/// Runs one step of an editor (a mediator's activation, a value typed on its page, its OK) as
		/// the client's UI thread takes it: UIThreadNegotiator posts the notifications that the step
		/// raises to the thread's next message, so they reach the contexts after the step, never while
		/// it runs. The queue is held during the step, then waited for.
		/// </summary>
		public static void Step(object session, System.Action step)
		{
			RunnableQueue notifications = Notifications(session);
			notifications.waitUntilDone();
			notifications.enable(false);
			try
			{
				step();
			}
			finally
			{
				notifications.enable(true);
			}
			notifications.waitUntilDone();
		}

		private static RunnableQueue Notifications(object session)
		{
			object agent = ((com.renvonix.net.collaboration.ReplicatingSession)Orb.getSingleton().narrow((IRemote)session)).getCollaborationSessionAgent();
			return (RunnableQueue)typeof(com.renvonix.net.collaboration.CollaborationSessionAgent).GetField("threadNegotiator", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(agent);
		}

		private static object Call(ClientContext client, string method)
		{
			try
			{
				return typeof(ClientContext).GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(client, null);
			}
			catch (System.Reflection.TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		/// <summary>Runs <paramref name="action"/> with the client's licence state letting the user create repositories.</summary>
		public static void MayCreateRepositories(ClientContext client, System.Action action)
		{
			System.Reflection.FieldInfo features = typeof(ClientContext).GetField("featureEnabler", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			object licence = features.GetValue(client);
			features.SetValue(client, new RepositoryFeatures());
			try
			{
				action();
			}
			finally
			{
				features.SetValue(client, licence);
			}
		}

		private sealed class RepositoryFeatures : com.renvonix.admin.LicenseFeatureAdapter
		{
			public override bool getMayCreateRepositories() { return true; }
		}

		private sealed class OfflineHost : IApplicationHost
		{
			public void alert(ClientAlert alert) { }
			public string changePassword() { return null; }
			public bool enableAutoSignIn() { return false; }
			public void enableConnectStatus(bool enable) { }
			public bool enableHttpUI() { return false; }
			public com.fenvovio.jgl.Sequence getCurrentUserIdentities() { return new com.fenvovio.jgl.Array(); }
			public string getUserPassword(BoundUser user) { return null; }
			public void initialize() { }
			public bool isRunningAutomation() { return true; }
			public bool haveValidStartUserName() { return false; }
			public void locateRepositories() { }
			public void noteGoingOffline() { }
			public void noteInitializationComplete() { }
			public void noteLocalRepositoryLoadFailure(com.fenvovio.jgl.Sequence repositoryNames) { }
			public void noteStateChange(object argument) { }
			public void prepareToRun() { tests.p017.ClientServices.DesignSessionFactory(); }
			public bool queryCanGoOffline() { return true; }
			public int queryChooseIdentity(com.fenvovio.jgl.Sequence identities, UserAndPassword[] userIdentityOut) { return IApplicationHost.RESULT_OFFLINE; }
			public bool queryConfirmAddedToAnothersContacts(BoundUser user, string fullName, bool[] blockContactOut, bool[] addToContactsOut) { return false; }
			public bool queryEndExistingSession() { return false; }
			public com.fenvovio.jgl.Sequence queryKeepUnregisteredRepositories(com.fenvovio.jgl.Sequence repositoryInfos) { return repositoryInfos; }
			public int querySignIn(User[] user, string[] passwordOut, com.renvonix.security.AuthenticationFailure previousAttempt, bool[] resetPasswordOut, ClientState clientState) { return IApplicationHost.RESULT_OFFLINE; }
			public int querySignInFailed(java.lang.Throwable exception, ClientState clientState) { return IApplicationHost.RESULT_OFFLINE; }
			public bool queryWantToStartOffline() { return true; }
			public void refreshTitle() { }
			public void run() { }
			public IBusyBodyContextObject setStatus(int statusCode) { return null; }
			public void setTopUser(BoundUser user) { }
			public void storeIdentity(UserAndPassword identity) { }
			public void terminate() { }
		}
	}

	/// <summary>
	/// The jobs of the client's contexts, each through the context that the editors use.
	/// </summary>
	public class ClientJobTests
	{
		[Fact]
		public void APartOpensThroughTheDesignContextOfflineBehindTheLicenceCheck()
		{
			ClientContext client = ClientRun.Ensure();
			Assert.True(client.getUserContext().getUser().isDefaultUser());
			Profile profile = new Profile();
			com.renvonix.engineering.UnitOptions.setPrototypeDefaults(profile);

			IDesignSession session = client.allocateDesignSessionFactory().newEmptyPartSession(client.getUserContext(), profile, "Part1", false, null);
			DesignContext context = new DesignContext();
			context.setRootSession(session, false);

			Assert.IsType<PartInstance>(context.getCurrentDesign());
		}

		[Fact]
		public void A3DSketchCommittedInThePartIsUndoneAndRedone()
		{
			ClientContext client = ClientRun.Ensure();
			Profile profile = new Profile();
			com.renvonix.engineering.UnitOptions.setPrototypeDefaults(profile);
			IDesignSession session = client.allocateDesignSessionFactory().newEmptyPartSession(client.getUserContext(), profile, "Part2", false, null);
			new DesignContext().setRootSession(session, false);
			com.renvonix.engineering.server.EngineeringSession server = (com.renvonix.engineering.server.EngineeringSession)Orb.getSingleton().narrow((IRemote)session);

			session.newSketchXYZSession("Sketch3D", true);
			Assert.NotNull(session.commitSketchXYZSession(true));
			Assert.True(server.canUndo());
			server.undoChange();
			Assert.True(server.canRedo());
			server.redoChange();

			Assert.False(server.canRedo());
		}

		[Fact]
		public void TransactionsOpenAtAResetOfTheChangesCloseAndCancelQuietly()
		{
			com.renvonix.utils.ChangeContext changes = new com.renvonix.utils.ChangeContext();
			com.renvonix.utils.ChangeTransaction outer = changes.openTransaction();
			com.renvonix.utils.ChangeTransaction inner = changes.openTransaction();
			changes.reset();

			inner.cancel();
			outer.close();
			Assert.Equal(0, changes.countTransactions());
			Assert.False(outer.isActive());
		}

		[Fact]
		public void ASketchOpenedAgainForEditingIsRecordedAsModified()
		{
			ClientContext client = ClientRun.Ensure();
			Profile profile = new Profile();
			com.renvonix.engineering.UnitOptions.setPrototypeDefaults(profile);
			IDesignSession session = client.allocateDesignSessionFactory().newEmptyPartSession(client.getUserContext(), profile, "Part4", false, null);
			DesignContext context = new DesignContext();
			context.setRootSession(session, false);
			IDesign design = session.getWorkspace().getOwnedDesign();
			session.newSketchSession(null, (com.renvonix.geometry.IRemotePlaneProducerXYZ)design.getPlanes().front(), "Sketch1");
			IDesignSketch sketch = session.commitSketchSession(true, true);
			DesignContext.ChangeRecorder recorder = new DesignContext.ChangeRecorder(context);

			// the note of DesignSession.modifySketchSession, as DesignContext.updateContext hands it on
			recorder.record(sketch, ObservationNote.newModifyNote(sketch, design, IDesignSession.BEGINSKETCHMODE));

			Assert.True(recorder.hasChanges());
		}

		/// <summary>CHECK_BODY on a new part, which has no body yet: the check finds no problem (before, it stopped at a NullReferenceException).</summary>
		[Fact]
		public void TheBodyCheckOfANewPartFindsNoProblem()
		{
			ClientContext client = ClientRun.Ensure();
			Profile profile = new Profile();
			com.renvonix.engineering.UnitOptions.setPrototypeDefaults(profile);
			IDesignSession session = client.allocateDesignSessionFactory().newEmptyPartSession(client.getUserContext(), profile, "Part5", false, null);
			DesignContext context = new DesignContext();
			context.setRootSession(session, false);
			CheckBodyMediator check = context.getCheckBodyMediator();
			ClientRun.Step(session, check.activate);

			ClientRun.Step(session, check.apply);

			Assert.True(check.getProblemTopologyObjects().isEmpty());
			ClientRun.Step(session, check.cancel);
		}

		[Fact]
		public void TheStartMakesTheUsersRegistryAndLoadsItsDefaultRepository()
		{
			ClientContext client = ClientRun.Ensure();
			RepositoryContext repositories = RepositoryContext.getSingleton();
			repositories.onClientInitialized();

			Assert.True(repositories.getRepositoryRegistryFileForCurrentUser().exists());
			com.fenvovio.jgl.Sequence active = repositories.getActiveRepositories(true);
			bool listed = false;
			for (int i = 0; i < active.size(); i++)
			{
				listed |= ((DesignRepositoryThumbnail)active.at(i)).getIdentifier().name == client.getUserContext().getUser().getNonLocalizedUserName();
			}
			Assert.True(listed);
		}

		[Fact]
		public void TheLoadOfThreeRepositoriesShowsItsProgress()
		{
			ClientContext client = ClientRun.Ensure();
			RepositoryContext repositories = RepositoryContext.getSingleton();
			java.io.File file = repositories.getRepositoryRegistryFileForCurrentUser();
			byte[] listed = File.ReadAllBytes(file.getAbsolutePath());
			// Three repositories whose folders are gone: counted in the load's progress, not opened.
			RepositoryRegistry registry = new RepositoryRegistry();
			for (int i = 0; i < 3; i++)
			{
				registry.add(new LocalRepositoryInfo(new RepositoryIdentifier(new Guid(), "gone" + i, ""), Path.Combine(Path.GetTempPath(), "p002-gone-" + System.Guid.NewGuid().ToString("N"))));
			}
			registry.saveToFile(file);
			tests.p017.ClientStart.QuietProgress progress = new tests.p017.ClientStart.QuietProgress();
			BusyBodyManager.add(progress, progress);
			try
			{
				ClientRun.MayCreateRepositories(client, () => Assert.Equal(0, repositories.loadLocalRepositories((IRepositoryService)Orb.getSingleton().lookup((PeerEndPoint)null, "RepositoryService"), progress).size()));
			}
			finally
			{
				BusyBodyManager.remove(progress);
				File.WriteAllBytes(file.getAbsolutePath(), listed);
			}
		}

		[Fact]
		public void AFileDepositedInALocalRepositoryIsWithdrawnAsItWasPut()
		{
			ClientContext client = ClientRun.Ensure();
			RepositoryContext.initializeClass();
			RepositoryContext repositories = RepositoryContext.getSingleton();
			string location = Path.Combine(Path.GetTempPath(), "p002-repos-" + System.Guid.NewGuid().ToString("N"));
			string name = "p002-" + System.Guid.NewGuid().ToString("N");
			repositories.createLocalRepository(name, location);
			repositories.onClientInitialized();
			DesignRepositoryThumbnail thumbnail = null;
			com.fenvovio.jgl.Sequence active = repositories.getActiveRepositories(true);
			for (int i = 0; i < active.size(); i++)
			{
				if (((DesignRepositoryThumbnail)active.at(i)).getIdentifier().name == name)
				{
					thumbnail = (DesignRepositoryThumbnail)active.at(i);
				}
			}
			IRepository repository = thumbnail.getDesignRepository();
			string root = repositories.getReferenceTemplate(repository);
			ReferenceParser parser = new ReferenceParser(root);
			parser.setItemName("bolt");
			string file = Path.Combine(location, "bolt.txt");
			File.WriteAllText(file, "M6 bolt");
			Profile properties = new Profile();
			properties.setValue("secureObjectType", new java.lang.Integer(com.renvonix.admin.secureObjects.SecureObjectTypes.DESIGN));

			ItemThumbnail item = repository.createItem(client.getUserContext(), parser.getReference(), new SerializedWorkspace(new java.io.File(file), properties), "deposit");
			repositories.addItem(root, item);
			ISerializedWorkspace withdrawn = repositories.getCurrentWorkspace(item.getRepositoryReference(), false);
			Orb.getSingleton().moveObjectLocal(withdrawn);
			SerializedWorkspace local = (SerializedWorkspace)Orb.getSingleton().narrow(withdrawn);

			Assert.Equal("bolt", item.getName());
			Assert.Equal("M6 bolt", File.ReadAllText(local.getStorageFile().getAbsolutePath()));
		}
	}
}
