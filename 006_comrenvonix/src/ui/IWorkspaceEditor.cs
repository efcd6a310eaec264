namespace com.renvonix.ui
{
	/// <summary>
	/// A browser that edits a workspace (IEngineeringWorkspaceEditor builds on it); the command
	/// shell lists its workspace browsers by this type.
	/// </summary>
	public interface IWorkspaceEditor
	{
	}
}
