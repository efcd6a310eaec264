using UserContext = com.renvonix.admin.UserContext;
using Profile = com.renvonix.utils.Profile;
using Out = com.renvonix.net.Out;
using Guid = com.renvonix.utils.Guid;
using ISerializedWorkspace = com.renvonix.utils.ISerializedWorkspace;
using SerializedWorkspace = com.renvonix.utils.SerializedWorkspace;
using IBusyBodyContextObject = com.renvonix.utils.IBusyBodyContextObject;
using IRemote = com.renvonix.net.IRemote;
using Orb = com.renvonix.net.Orb;
using RemoteFile = com.renvonix.net.RemoteFile;
using ICollaborationModerator = com.renvonix.net.collaboration.ICollaborationModerator;
using IReplicatingSession = com.renvonix.net.collaboration.IReplicatingSession;
using IRepository = com.renvonix.repository.IRepository;
using RepositoryVersionReference = com.renvonix.repository.RepositoryVersionReference;
using RepositoryProviderManager = com.renvonix.repository.RepositoryProviderManager;
using IEngineeringSession = com.renvonix.engineering.IEngineeringSession;
using EngineeringSession = com.renvonix.engineering.server.EngineeringSession;
using EngineeringSessionFactory = com.renvonix.engineering.server.EngineeringSessionFactory;

namespace com.renvonix.BOM.server
{
/**
* This is a factory implementation class that provides all of the facilities to
*  create new BOM Table sessions, replicated sessions, sessions that will be
*  read from a document store, etc.
*/
public class BOMTableSessionFactory : EngineeringSessionFactory, IBOMTableSessionFactory
{
  /*
    -------------------------------------------------------------------------
    ---- Construction =
    -------------------------------------------------------------------------
  */

  /**
  Constructs a broker instance.  This constructor is invoked by the factory implementing
  classes.
  @param parameters A set of parameters that are unique to server side sessions that
    are passed to the server at startup.
  @exception System.Exception A general exception thrown when something goes wrong.
  */
  public BOMTableSessionFactory(string[] parameters) : base(parameters)
  {
  }

  /*
    -------------------------------------------------------------------------
    ---- IBOMTableSessionFactory Implementation =
    -------------------------------------------------------------------------
  */

  /**
  Method implementation for the IBOMTableSessionFactory API.
  Creates a new BOMTableSession for the specific version of the BOMTable.
  @param userContext The UserContext.
  @param version A reference to the version of the BOMTable to be loaded into
    this session as its source version.
  @param workspace Contains a local guid to the root assembly's workspace from
    which the BOM Table may reference.
  @param busyBodyKey Context for the busybody busy indicator
  @param parentSession If this session is not the root session, this references its
     ancestor IEngineeringSession.
  @return A new BOMTable Session performing at the level requested.
  @exception System.Exception This could be a variety of things, notable
  reasons are: invalid file name, directory or version reference is provided,
  or a corrupted document.
  */

  public virtual IBOMTableSession newBOMTableSessionForDesign(UserContext userContext,
         RepositoryVersionReference version,
         ISerializedWorkspace workspace, IBusyBodyContextObject busyBodyKey, IEngineeringSession parentSession)
  {
        // The workspace arrives as a remote reference; it must be moved local before it can be
        // narrowed to the concrete SerializedWorkspace on the next line.
        Orb.getSingleton().moveObjectLocal(workspace);
    SerializedWorkspace serializedWorkspace = (SerializedWorkspace) Orb.getSingleton().narrow(workspace);
    // The trailing 2 is the replication flags value passed to every repository-backed session
    // here; replay sessions use 1 and replicated sessions use 0.
    BOMTableSession session = BOMTableSession.newInstance(this, userContext, parentSession, 2);
    // Registered with the factory before initialization, unlike newRepositorySession, which
    // registers only after the workspace has loaded.
    addSession(session);
    session.getSessionBroker().setBusyBodyContext(busyBodyKey);

                // A child session takes its temporary version from the parent so both share one
                // version space; a root session mints its own.
                RepositoryVersionReference newVersion=null;
                if(parentSession!=null)
                {
                              newVersion=((EngineeringSession)parentSession).newTemporaryVersion("BOM Table");
                }else
                {
                              newVersion=session.newTemporaryVersion("BOM Table");
                }

    // newVersion is the version the session will write to, while version is only the source it is
    // read from.
    session.initializeBOMSessionForSource(newVersion, version, serializedWorkspace);

    return session;
  }

  /**
  Method implementation for the IBOMTableSessionFactory API.
  Creates a new BOMTableSession for the specific version of the BOMTable and imports the serialized
  workspace to create the new version.
  @param userContext The UserContext.
  @param workspace Contains a guid to the root assembly's workspace from
    which the BOM Table may reference and a serialized object, if this object does not exist it
    will be imported into a new BOMTableSessionFactory
  @param busyBodyKey Context for the busybody busy indicator
  @param templateVersion A reference to the Template Version.
  @param parentSession If this session is not the root session, this references its
     ancestor IEngineeringSession.
  @return A new BOMTable Session performing at the level requested.
  @exception System.Exception This could be a variety of things, notable
  reasons are: invalid file name, directory or version reference is provided,
  or a corrupted document.
  */

  public virtual IBOMTableSession newBOMTableSessionForDesignWithTemplate(UserContext userContext,
         ISerializedWorkspace workspace, IBusyBodyContextObject busyBodyKey, RepositoryVersionReference templateVersion, IEngineeringSession parentSession)
  {
    // Same load path as an ordinary repository session, but with the template flag set so the
    // version is read as a template rather than as the design itself.
    IBOMTableSession result=newRepositorySession(userContext, templateVersion, workspace,
                                                 parentSession, busyBodyKey, true);
    return result;
  }

  /*
    -------------------------------------------------------------------------
    ---- IBOMTableSessionFactory Implementation =
    -------------------------------------------------------------------------
  */
  /**
  Loads a design from an Renvonix Design Repository.
  @param userContext The UserContext.
  @param version A reference to the repository item to be loaded.
  @param parentSession If this session is not the root session, this references its
     ancestor IEngineeringSession.
  @param busyBodyKey Context for the busybody busy indicator
  @return A new BOMTable session read from the repository.
  @exception System.Exception A general exception opening a design file.
  */
  public virtual IBOMTableSession newRepositorySession(UserContext userContext,
         RepositoryVersionReference version, ISerializedWorkspace workspace, IEngineeringSession parentSession, IBusyBodyContextObject busyBodyKey)
  {
    // Delegates with template set to false, so the source version is loaded as the design itself.
    return newRepositorySession(userContext, version, workspace, parentSession, busyBodyKey, false);
  }

  /*
    -------------------------------------------------------------------------
    ---- IBOMTableSessionFactory Implementation =
    -------------------------------------------------------------------------
    */
  /**
  Loads a design from an Renvonix Design Repository.
  @param userContext The UserContext.
  @param version A reference to the repository item to be loaded.
  @param parentSession If this session is not the root session, this references its
     ancestor IEngineeringSession.
  @param busyBodyKey Context for the busybody busy indicator
  @param template Determines whether the version is loaded as a template.
  @return A new BOMTable session read from the repository.
  @exception System.Exception A general exception opening a design file.
  */
  public virtual IBOMTableSession newRepositorySession(UserContext userContext,RepositoryVersionReference version, ISerializedWorkspace workspace, IEngineeringSession parentSession, IBusyBodyContextObject busyBodyKey, bool template)
  {
    // Move local, then narrow; the cast fails if the object is still a remote reference.
    Orb.getSingleton().moveObjectLocal(workspace);
    SerializedWorkspace serializedWorkspace = (SerializedWorkspace) Orb.getSingleton().narrow(workspace);

    BOMTableSession session = BOMTableSession.newInstance(this, userContext, parentSession, 2);
    // Loading status is set on the root session, which may be an ancestor, so the whole session
    // tree reports loading while this workspace is read.
    session.getRootSession().setSessionLoadingStatus(true);
    // Template mode only brackets initializeRepositoryWorkspace; it is reset to false straight
    // after, so later loads by this session are not treated as templates.
    session.loadTemplate(template);
    session.initializeRepositoryWorkspace(version, serializedWorkspace);
    session.loadTemplate(false);
    // Added only after a successful load, so an exception during initialization leaves no
    // half-built session registered.
    addSession(session);
    session.getSessionBroker().setBusyBodyContext(busyBodyKey);

    return session;
  }

/**
    Same as standard new session but initializes an empty BOM Table.
    */
public virtual IBOMTableSession newEmptyBOMTableSession(UserContext userContext, string defaultName)
{
    BOMTableSession session = BOMTableSession.newInstance(this, userContext, null, 2);
    addSession(session);
    // The version reference uses a fresh Guid and version number -1, giving a table that has no
    // stored version yet.
    session.initializeEmptyBOMTable(defaultName, new RepositoryVersionReference("BOM Table", new Guid(), -1));
    // Marked dirty so the new, never-saved table is treated as having unsaved changes.
    session.makeDirty();
    return session;
  }

  /**
  Loads an import file.
  @param userContext The UserContext.
  @param userProfile The profile.
  @param remoteFile The remote file requested.
  @param out A class passed back to clients that will not improperly close their
  streams.
  @return Always null, importing is not supported.
  */
  public virtual object newImportedSession(UserContext userContext, Profile userProfile, RemoteFile remoteFile, Out @out)
  {
    return null;
  }

  /**
  Loads a Replay Session.
  @param userContext The UserContext.
  @return A new BOMTable session.
  */
  public virtual object newReplaySession(UserContext userContext)
  {
    // Flags value 1 differs from the 2 used for design sessions.
    BOMTableSession session = BOMTableSession.newInstance(this, userContext, null, 1);
    addSession(session);
    return session;
  }

  /**
  Method implementation for the DesignSessionFactory API.
  Creates a new session to be part of a replicated design.  It will never
  make changes itself, only conform to the changes made to a connected session,
  from which it receives "replicated changes" to conform back to the level of
  this partner session.
  @param collaborationModerator The collaboration moderator implementation.
  @param userContext The UserContext.
  @param userProfile The profile.
  @param copyVersion If a non null value, the session should be initialized from the
    document designated by the version reference.
  @return A new BOMTable session, specific to the factory's environment.
  @exception System.Exception This could be a variety of things, notable
  reasons are: invalid file name, directory or version reference is provided,
  or a corrupted document.
  */
  public virtual IBOMTableSession newReplicatedSession(ICollaborationModerator collaborationModerator,
      UserContext userContext, Profile userProfile, RepositoryVersionReference copyVersion)
  {
    /*
    newReplicatedSession is called when starting a new session, for replicated
    sessions we don't lazy load.
    */
    BOMTableSession session = BOMTableSession.newInstance(this, userContext, null, 0);

    // With no copyVersion the session starts empty and waits for replicated changes.
    if (copyVersion != null)
    {
      IRepository repository = RepositoryProviderManager.getSingleton().
          getRepository(userContext, copyVersion.getRepositoryIdentifier());
      ISerializedWorkspace serializedWorkspace =
          repository.getItemVersionWorkspace(userContext, copyVersion, copyVersion.getVersionNumber(), false);
      // The repository hands back a remote workspace; it is made local before narrowing, as in the
      // other factories.
      Orb.getSingleton().moveObjectLocal(serializedWorkspace);
      session.setReplicationCopy((SerializedWorkspace) Orb.getSingleton().narrow(serializedWorkspace));

    }
   return session;
  }

  /**
  Method implementation for the IBOMTableSessionFactory API.
  Creates a new BOMTableSession as a sub session of the parent session.
  @param workspace The Workspace.
  @param parentSession The parent engineering session.
  @return A new BOMTableSession.
  @exception System.Exception This could be a variety of things, notable
  reasons are: invalid file name, directory or version reference is provided,
  or a corrupted document.
  */
  public virtual IBOMTableSession newSubSession(IBOMTableWorkspace workspace, IEngineeringSession parentSession)
  {
    // The child inherits the parent's user context and replication flags; the parent must
    // implement IReplicatingSession or this cast throws.
    BOMTableSession session = BOMTableSession.newInstance(this, parentSession.getUserContext(), parentSession,
                                                          parentSession.getReplicationFlags());
    // With a null workspace the session is returned unregistered and without a workspace.
    if(workspace!=null)
    {
      session.setBOMTableWorkspace((BOMTableWorkspace)workspace);
      session.makeDirty();
      addSession(session);
    }
    return session;
  }
}
}
