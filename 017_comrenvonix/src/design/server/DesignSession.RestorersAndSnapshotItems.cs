/*
 * Holds the design session's nested undo helpers. The restorers bring back earlier state when
 * restore() is called, and the two change items swap whole assembly snapshots on undo and redo.
 * PointRemovalRestorer and ParameterAssociationRestorer combine several restoration steps into one
 * call. RestorationFailureInterceptor sends a failing restorer's exception to the session instead
 * of letting it escape. Each snapshot item holds a Sequence that starts empty and is filled on the
 * first apply. Every type except NoChangeRestorer keeps a reference to the owning DesignSession.
 */
namespace com.renvonix.design.server
{
	using System;

	using com.renvonix.engineering.server;
	using com.renvonix.parametrics.server;
	using com.renvonix.utils;
	using com.fenvovio.jgl;

	public partial class DesignSession : EngineeringSession, IDesignSessionServerOnly
	{
		public partial class NoChangeRestorer : Restorer
		{
			/// <summary>
			/// Stands for a change that holds nothing to bring back.
			/// </summary>
			public override void  restore()
			{
			}

			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Runs the wrapped restorer; a failure goes to the session's exception handling.
		/// </summary>
		public class RestorationFailureInterceptor : Restorer
		{
			/// <summary>
			/// Session whose handleException receives any exception thrown by the wrapped restorer.
			/// </summary>
			private readonly DesignSession session;
			private readonly Restorer restorer;
			public override void  restore()
			{
				// Because System.Exception is caught here, restore() returns normally after a
				// failure and its caller sees no exception.
				try
				{
					restorer.restore();
				}
				catch (System.Exception e)
				{
					// wrapThrowable converts the caught exception into the form that
					// handleException takes.
					session.handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
				}
			}
			public RestorationFailureInterceptor(DesignSession session, Restorer restorer)
			{
				this.session = session;
				this.restorer = restorer;
			}
		}

		/// <summary>
		/// Bundles up to four restorers, and any of them may be null and is then skipped.
		/// </summary>
		public class PointRemovalRestorer : Restorer
		{
			private DesignSession enclosingInstance;
			public readonly Restorer broker;
			public readonly Restorer workspaceH;
			public readonly Restorer simpleGeometry;
			public readonly Restorer dataTrack;
			public override void  restore()
			{
				if (broker != null)
					broker.restore();
				// updateCurrentState runs only when a workspace restorer is present, right after
				// it and before the geometry and data-track restorers.
				if (workspaceH != null)
				{
					workspaceH.restore();
					enclosingInstance.updateCurrentState();
				}
				if (simpleGeometry != null)
					simpleGeometry.restore();
				if (dataTrack != null)
					dataTrack.restore();
			}
			public PointRemovalRestorer(DesignSession enclosingInstance, Restorer broker, Restorer workspaceH, Restorer simpleGeometry, Restorer dataTrack)
			{
				this.enclosingInstance = enclosingInstance;
				this.broker = broker;
				this.workspaceH = workspaceH;
				this.simpleGeometry = simpleGeometry;
				this.dataTrack = dataTrack;
			}
			/// <summary>
			/// Exposes the inherited shallow copy publicly, so the copy shares the same four
			/// restorer references.
			/// </summary>
			public new System.Object MemberwiseClone()
			{
				return base.MemberwiseClone();
			}
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// restore() gives every parameter in ownedObjects back to refGeom as owner, then runs each
		/// restorer in pendingModelPresentationMatching in sequence order.
		/// </summary>
		public class ParameterAssociationRestorer : Restorer
		{
			private DesignSession enclosingInstance;
			public readonly DesignReferenceGeometry refGeom;
			public readonly Sequence ownedObjects;
			public readonly com.fenvovio.jgl.Array pendingModelPresentationMatching;

			public override void  restore()
			{
				// Every element must be a Parameter, or the cast throws. An empty sequence changes
				// no owners.
				ForwardIterator e = ownedObjects.start();
				while (!e.atEnd())
				{
					((Parameter)e.nextElement()).setOwner(refGeom);
				}
				// This loop runs after ownership is reset, so these restorers start with the
				// parameters already owned by refGeom.
				ForwardIterator i = pendingModelPresentationMatching.start();
				while (!i.atEnd())
				{
					((Restorer)i.nextElement()).restore();
				}
			}
			public ParameterAssociationRestorer(DesignSession enclosingInstance, Sequence ownedObjects, DesignReferenceGeometry refGeom, com.fenvovio.jgl.Array pendingModelPresentationMatching)
			{
				this.enclosingInstance = enclosingInstance;
				this.ownedObjects = ownedObjects;
				this.refGeom = refGeom;
				this.pendingModelPresentationMatching = pendingModelPresentationMatching;
			}
			public new System.Object MemberwiseClone()
			{
				return base.MemberwiseClone();
			}
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Undo half of a snapshot pair. The first apply records prev, and unapply restores it.
		/// </summary>
		public class AssemblySnapshotBeforeChangeItem : ChangeItem
		{
			private DesignSession enclosingInstance;
			public readonly Sequence prev;
			public Sequence snapshot;

			public override System.Object implementApply()
			{
				// The constructor sets snapshot to an empty Array, so only the first apply stores
				// prev and later applies keep it. If prev is itself empty, snapshot stays empty
				// and unapply does nothing.
				if (snapshot.isEmpty())
					snapshot = prev;
				return null;
			}
			public override System.Object implementUnapply()
			{
				// An empty snapshot means there is nothing to roll back, so restoreSnapshot is
				// skipped.
				if (!snapshot.isEmpty())
					enclosingInstance.restoreSnapshot(snapshot);
				return null;
			}
			public AssemblySnapshotBeforeChangeItem(DesignSession enclosingInstance, Sequence prev)
			{
				this.enclosingInstance = enclosingInstance;
				this.prev = prev;
				this.snapshot = new com.fenvovio.jgl.Array();
			}

			public new System.Object MemberwiseClone()
			{
				return base.MemberwiseClone();
			}
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Redo counterpart of AssemblySnapshotBeforeChangeItem: the first apply records the next snapshot, and later applies
		/// restore it; unapply does nothing.
		/// </summary>
		public class AssemblySnapshotAfterChangeItem : ChangeItem
		{
			private DesignSession enclosingInstance;
			public readonly Sequence next;
			public Sequence snapshot;
			public override System.Object implementApply()
			{
				// For example, a first apply with a non-empty next stores it and restores nothing,
				// and a second apply finds snapshot non-empty and calls restoreSnapshot(next). An
				// empty next leaves snapshot empty, so every apply stores it again and none
				// restores.
				if (snapshot.isEmpty())
					snapshot = next;
				else
					enclosingInstance.restoreSnapshot(snapshot);
				return null;
			}
			public override System.Object implementUnapply()
			{
				return null;
			}
			public AssemblySnapshotAfterChangeItem(DesignSession enclosingInstance, Sequence next)
			{
				this.enclosingInstance = enclosingInstance;
				this.next = next;
				this.snapshot = new com.fenvovio.jgl.Array();
			}
			public new System.Object MemberwiseClone()
			{
				return base.MemberwiseClone();
			}
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

	} //end of root
} //end of namespace com.renvonix.design.server
