/*
 * Binds a bill-of-materials table session to an engineering workspace context. The constructor
 * registers the context for tracing and builds the base context, but no session exists until
 * setSession is called. setSession stores the session and caches its owned table, then makes the
 * session the root engineering session. If the current version is a restore item, it refreshes the
 * table and restores autosaved versions. It then copies distance settings from the user profile
 * into the workspace properties. Remote change notifications pass through updateContext to the
 * base context, the change alerter and autosave, in that order.
 */
using System.Runtime.CompilerServices;
using com.renvonix.automation;
using com.renvonix.client;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.net;
using com.renvonix.repository;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using java;
using java.awt;
using java.lang;
using java.util;

namespace com.renvonix.BOM.client
{
	public class BOMContext : EngineeringContext
	{
		/// <summary>
		/// Null until setSession runs; getSession, getTable and setupWorkspaceProperties all read
		/// through it.
		/// </summary>
		private IBOMTableSession bomSession;

		/// <summary>
		/// Cached by setSession and read only by isTableInverted.
		/// </summary>
		private IBOMTable table;

		public BOMContext() : this(null)
		{
		}

		/// <summary>
		/// The workspace name given to the base is also the prefix of the user-profile keys read in
		/// setupWorkspaceProperties.
		/// </summary>
		public BOMContext(IThreadBroker updateThreadBroker) : base(updateThreadBroker, "Bill of Materials Workspace")
		{
			ApplicationContext.addTraceableObject(this);
			this.makeBaseContext();
		}

		public override int getCurrentEntityLayerId()
		{
			return 0;
		}

		public override int getCurrentDimensionEntityLayerId()
		{
			return -4;
		}

		/// <summary>
		/// Returns null, so this context exposes no entity layers.
		/// </summary>
		public override Sequence getEntityLayers()
		{
			return null;
		}

		public override string getPropertyKey()
		{
			return null;
		}

		/// <summary>
		/// Left empty, so the format passed in is not changed.
		/// </summary>
		public override void prepareDistanceMeasurementFormat(MeasurementFormat format)
		{
		}

		/// <summary>
		/// Uses the cached table, so it fails if setSession has not run yet.
		/// </summary>
		public virtual bool isTableInverted()
		{
			return this.table.isInverted();
		}

		/// <summary>
		/// Unlike isTableInverted, this looks up the owned table through the session on each call.
		/// </summary>
		public virtual IBOMTable getTable()
		{
			return this.bomSession.getBOMTableWorkspace().getOwnedBOMTable();
		}

		public virtual IBOMTableSession getSession()
		{
			return this.bomSession;
		}

		public virtual void setSession(IBOMTableSession bomSession)
		{
			this.bomSession = bomSession;
			this.table = bomSession.getBOMTableWorkspace().getOwnedBOMTable();
			// The table is cached before this call, and properties are set up only after it, so
			// they apply to the session that is now root.
			this.setRootEngineeringSession(bomSession, true);
			RepositoryVersionReference currentVersion = bomSession.getCurrentVersion();
			// For a restore item, the table is refreshed with the user context before autosave
			// restores all versions into the session.
			if (currentVersion.IsRestoreItem())
			{
                bomSession.updateTable(bomSession.getUserContext());
				this.autosaveContext.restoreAllVersions(bomSession, true);
			}
			this.setupWorkspaceProperties();
		}

		[JavaFlags(0x4)]
		public override void updateContext(IRemoteObservable observable, object argument)
		{
			// Base handling runs first, then local change tracking, the alert check and autosave,
			// each seeing the same argument.
			base.updateContext(observable, argument);
			this.noteChanges();
			base.getChangeAlerter().check();
			this.autosaveContext.updateContext(argument);
		}

		private void setupWorkspaceProperties()
		{
			IBOMTableWorkspace pWorkspace = this.getSession().getBOMTableWorkspace();
			Profile profile = ClientContext.getSingleton().getUserProfile();
			Profile profile2 = pWorkspace.getProperties();
			// Reads the user-profile key "Bill of Materials Workspace\Distance Units" and stores
			// it under the plain key "Distance Units" in the workspace properties.
			profile2.setValue("Distance Units", profile.getValue(new StringBuffer().append("Bill of Materials Workspace").append('\\').append("Distance Units").ToString()));
			profile2.setValue("Distance Format", profile.getValue(new StringBuffer().append("Bill of Materials Workspace").append('\\').append("Distance Format").ToString()));
            // Pushes the filled profile to the engineering session before updateProperties
            // refreshes this context.
            this.getEngineeringSession().setWorkspaceProperties(profile2);
			this.updateProperties();
		}
	}
}
