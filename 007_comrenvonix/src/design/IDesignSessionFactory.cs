/*
 * Declares the creators of design sessions on top of IEngineeringSessionFactory: empty part,
 * assembly and sub sessions, plus imported, replay, replicated, repository and light-part
 * sessions. Most take a UserContext and a parent IEngineeringSession. newSubSession starts from an
 * existing IDesignWorkspace instead, and newReplicatedSession from a collaboration moderator and a
 * version to copy.
 */
using System;
using com.renvonix;
using com.renvonix.admin;
using com.renvonix.design;
using com.renvonix.engineering;
using com.renvonix.net;
using com.renvonix.net.collaboration;
using com.renvonix.repository;
using com.renvonix.utils;
using JavaException = java.lang.Exception;

namespace com.renvonix.design
{
    public interface IDesignSessionFactory : IEngineeringSessionFactory
    {
        /// <summary>
        /// A const is copied into callers when they compile, so a change to this string reaches
        /// another assembly only after that assembly is rebuilt.
        /// </summary>
        const String DEFAULT_MARKER = "DesignSessionFactory";

        IDesignSession newEmptyAssemblySession(UserContext userContext, Profile userProfile, string defaultName, IEngineeringSession parentSession);
        IDesignSession newEmptyPartSession(UserContext userContext, Profile userProfile, string defaultName, bool isSheetMetal, IEngineeringSession parentSession);
        IDesignSession newEmptySubSession(UserContext userContext, IEngineeringSession parentSession);
        /// <summary>
        /// Besides returning the session, this factory can hand problems back through the Out
        /// argument and the caller-owned throwedException array, since writes to array elements are
        /// seen by the caller.
        /// </summary>
        IDesignSession newImportedSession(UserContext userContext, Profile userProfile, RemoteFile remoteFile, IEngineeringSession parentSession, ImportFileOperationOptions importFileOptions, Out @out, JavaException[] throwedException, IBusyBodyContextObject busyBodyKey);
        IDesignSession newReplaySession(UserContext userContext);
        IDesignSession newSubSession(IDesignWorkspace designWorkspace, IEngineeringSession parentSession);
        IDesignSession newReplicatedSession(ICollaborationModerator collaborationModerator, UserContext userContext, Profile userProfile, RepositoryVersionReference copyVersion);
        IDesignSession newRepositorySession(UserContext userContext, RepositoryVersionReference version, ISerializedWorkspace workspace, IEngineeringSession parentSession, IBusyBodyContextObject busyBodyKey);
        IDesignSession newLightPartSession(UserContext userContext, RepositoryVersionReference version, ISerializedWorkspace workspace, IEngineeringSession parentSession);
    }
}
