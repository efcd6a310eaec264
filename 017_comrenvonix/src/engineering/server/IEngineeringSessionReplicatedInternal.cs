/*
 * Declares the replicated engineering-session internals. These set or clear the dirty state,
 * create sub-sessions from a repository version or a workspace, and create temporary versions by
 * name. Undo, redo, reset, cut, delete and paste are also covered.
 */
using com.renvonix.repository;
using com.renvonix.net.collaboration;
using com.renvonix.net;

using System;

namespace com.renvonix.engineering.server
{
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/net/collaboration/IReplicatedMethods;")]
	public interface IEngineeringSessionReplicatedInternal
		: com.renvonix.net.collaboration.IReplicatedMethods
	{
		void clearDirtyInternal();
		void makeDirtyInternal();
		
		/// <summary>
		/// The configuration ID is a boxed java.lang.Integer. The bool flag selects whether the
		/// design session is reloaded.
		/// </summary>
		void newSubSessionForVersion(RepositoryVersionReference version, java.lang.Integer subSessionConfigID, bool reloadDesignSession);
		
		void newSubSessionForWorkspace(IEngineeringWorkspace workspace);
		
		RepositoryVersionReference newTemporaryVersion(System.String name);

		// Session editing and control methods
		void redoChangeInternal();
		void resetChangesInternal();
		void undoChangeInternal();
		System.Object cutObjects(System.String format, com.fenvovio.jgl.Container collection);
		void deleteObjects(com.fenvovio.jgl.Container collection);
		void pasteObject(System.Object @object);
	}
}
