// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
namespace MFilesAPI
{
	/// <summary>What a new-object metadata card asks for.</summary>
	public class ObjectCreationInfo
	{
		internal int objectType;
		internal bool singleFileDocument;
		internal bool disableObjectCreation;
		internal string metadataCardTitle;
		internal TypedValue title;

		public void SetObjectType(int objectType, bool allowChange)
		{
			this.objectType = objectType;
		}

		public void SetSingleFileDocument(bool singleFile, bool allowChange)
		{
			singleFileDocument = singleFile;
		}

		public void SetDisableObjectCreation(bool disable)
		{
			disableObjectCreation = disable;
		}

		public void SetMetadataCardTitle(string title)
		{
			metadataCardTitle = title;
		}

		public void SetTitle(TypedValue title, bool allowChange)
		{
			this.title = title;
		}
	}
}
