/*
 * Declares how drawing sessions are obtained. Every factory method returns an IDrawingSession and
 * takes a UserContext. They differ in source: an empty session from a template, scale and sheet
 * size; an import from a RemoteFile; a replay session; a replicated session tied to a
 * collaboration moderator; or a repository session built from a version and a serialized
 * workspace. The interface extends IEngineeringSessionFactory and adds the DEFAULT_MARKER string
 * and getAcadUnit.
 */
namespace com.renvonix.drawing
{
	public interface IDrawingSessionFactory
	        : com.renvonix.engineering.IEngineeringSessionFactory
	{
	    // Constants
	    public const string DEFAULT_MARKER = "DrawingSessionFactory";

	    // Methods
	    IDrawingSession newEmptyDrawingSession(
	    		com.renvonix.admin.UserContext userContext,
	    		com.renvonix.utils.Profile userProfile,
				string defaultName,
				com.renvonix.repository.RepositoryVersionReference template,
				double scaleNumerator,
				double scaleDenominator,
				com.renvonix.geometry.ExtentUV sheetSize);

	    IDrawingSession newImportedSession(
	    		com.renvonix.admin.UserContext userContext,
	    		com.renvonix.utils.Profile userProfile,
	    		com.renvonix.net.RemoteFile remoteFile,
	    		com.renvonix.net.Out @out,
	    		com.renvonix.utils.IBusyBodyContextObject busyBodyKey);

	    IDrawingSession newImportedSession(
	    		com.renvonix.admin.UserContext userContext,
	    		com.renvonix.utils.Profile userProfile,
	    		com.renvonix.net.RemoteFile remoteFile,
	    		com.renvonix.net.Out @out,
				com.renvonix.engineering.ImportFileOperationOptions importFileOptions,
	    		com.renvonix.utils.IBusyBodyContextObject busyBodyKey);

		IDrawingSession newReplaySession(
				com.renvonix.admin.UserContext userContext);

	    IDrawingSession newReplicatedSession(
	    	com.renvonix.net.collaboration.ICollaborationModerator collaborationModerator,
	    	com.renvonix.admin.UserContext userContext,
	    	com.renvonix.utils.Profile userProfile,
	    	com.renvonix.repository.RepositoryVersionReference copyVersion);

	    /// <summary>
	    /// The workspace parameter is an ISerializedWorkspace, the type
	    /// IDrawingSession.newSerializedWorkspace returns.
	    /// </summary>
	    IDrawingSession newRepositorySession(
	    		com.renvonix.admin.UserContext userContext,
	    		com.renvonix.repository.RepositoryVersionReference version,
				com.renvonix.utils.ISerializedWorkspace workspace,
	    		com.renvonix.utils.IBusyBodyContextObject busyBodyKey);

		/// <summary>
		/// This maps a file name string to an int. Which values it returns is not fixed by the
		/// signature.
		/// </summary>
		int getAcadUnit(string fileName);
	}
}
