// standard imports
using System;
using com.renvonix.repository;
using com.renvonix.utils;
using com.fenvovio.jgl;

// custom imports
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
    /// <summary>
    /// Maps RepositoryVersionReference objects to rose entity attributes and back. exportObject
    /// writes the guid, version number, item reference, item type and repository details, leaving
    /// repository fields empty for temporary references. importObject reads them back, treats a
    /// missing repository guid as a file-system repository, and either rebuilds a full reference or
    /// asks the converter for a temporary version. Rebuilt references pass through updateVersion,
    /// which swaps them using a map parsed from the profile's "constituents" entries and cached per
    /// constituents object in profileConstituentMap.
    /// </summary>
    public sealed class RepositoryVersionReferenceSponsor : ConversionSponsor 
	{
		private const int REPOSITORY_TYPE_UNDEFINED = 0;
		private const int REPOSITORY_TYPE_FILE_SYSTEM = 1;

		public com.fenvovio.jgl.HashMap profileConstituentMap;
		private bool createSameRVRForSerializedRVR;

		public RepositoryVersionReferenceSponsor(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(RepositoryVersionReference)), "RepositoryVersionReference")
		{
			profileConstituentMap = new HashMap();
			createSameRVRForSerializedRVR = false;
		}

		public override void exportObject(RoseObject entity, Object source)
		{
			RepositoryVersionReference versionReference = (RepositoryVersionReference)source;
			try
			{
					// repId stays null for temporary references; each later use of it is guarded
					// by isTemporaryReference or a null check.
					RepositoryIdentifier repId = versionReference.isTemporaryReference() ? null : versionReference.getRepositoryIdentifier();
					entity.putString(versionReference.getGuid().ToString(), "guid");
					entity.putInteger(versionReference.getVersionNumber(), "versionNumber");
					entity.putString(versionReference.isTemporaryReference() ? "" : repId.name, "repositoryName");
					entity.putString(versionReference.getRelativeItemReference(), "itemReference");
					// The repository guid is written empty both for temporary references and for
					// file-system repositories; on import an empty guid is what selects the
					// file-system type.
					entity.putString((versionReference.isTemporaryReference() || repId.type == REPOSITORY_TYPE_FILE_SYSTEM) ? "" : repId.guid.ToString(), "repositoryGuid");
					entity.putString(!versionReference.isTemporaryReference() ? versionReference.getRepositoryIdentifier().v3Name : "", "v3RepositoryName");
					entity.putInteger(versionReference.getItemType(),"itemType");
					entity.putInteger(repId == null ? REPOSITORY_TYPE_UNDEFINED : repId.type, "repositoryType");

					RepositoryVersionReference originalReference = versionReference.getOriginalReference();
					if (originalReference != null)
					{
						entity.putString(originalReference.toArchivableString(), "originalReference");
					}
			}
			catch (RepositoryException ex)
			{
				// The exception is reported and not rethrown, so the entity keeps only the
				// attributes written before the failure.
				ApplicationContext.report(ex, false, false);
			}
		}

		public override Object importObject(RoseObject entity)
		{
			int type = entity.getInteger("repositoryType");
			String repositoryName = entity.getString("repositoryName");
			String repositoryGuid = entity.getString("repositoryGuid");
			// An empty guid overrides the stored type, so temporary and file-system exports both
			// come back as file system, and the guid is then replaced by the local file-system
			// repository's guid.
			if(repositoryGuid == null || repositoryGuid.Length == 0)
			{
				type = REPOSITORY_TYPE_FILE_SYSTEM;
			}
			if (type == REPOSITORY_TYPE_FILE_SYSTEM)
			{
				repositoryGuid = RepositoryProviderManager.getSingleton().getGuidForFileSytem().ToString();
			}
			String v3RepositoryName = entity.getString("v3RepositoryName");
			String itemReference = entity.getString("itemReference");
			String versionGuid = entity.getString("guid");
			int versionNumber = entity.getInteger("versionNumber");
			int itemType = entity.getInteger("itemType");
			// Unless this is a repository IO operation or createSameRVRForSerializedRVR is set,
			// the stored repository data is ignored and only the item reference is used to get a
			// temporary version.
			if (repositoryIOOperation() || createSameRVRForSerializedRVR)
			{
				RepositoryVersionReference versionReference = null;
				com.renvonix.utils.Guid vGuid = new com.renvonix.utils.Guid(versionGuid);
				if(repositoryGuid == null || repositoryGuid.Length <= 0)
                {
					versionReference = new RepositoryVersionReference(itemReference,vGuid,versionNumber);
				}
				else
                {
					com.renvonix.utils.Guid guid = repositoryGuid == null || repositoryGuid.Length <= 0? null: new com.renvonix.utils.Guid(repositoryGuid);
					RepositoryIdentifier repId = new RepositoryIdentifier(guid,repositoryName,v3RepositoryName,type);
					versionReference = new RepositoryVersionReference(repId,itemReference,vGuid,versionNumber);
				}
				versionReference.setItemType(itemType);
				String originalRefString = entity.getString("originalReference");
				if (originalRefString != null && originalRefString.Length > 0)
                {

					// The string is the one written by toArchivableString on export; its file
					// repository is updated before it is attached.
					RepositoryVersionReference originalRef = RepositoryVersionReference.fromString(originalRefString);
					originalRef.UpdateFileRepository();
					versionReference.setOriginalReference(originalRef);
				}
				return updateVersion(versionReference);
			}
			else
			{
				return getConverter().newTemporaryVersion(itemReference);
			}
		}

		/// <summary>
		/// On open, this method is asserted to be called to give this component a chance
		/// to update this reference, since it will not be in the new profile.
		/// </summary>
		public RepositoryVersionReference updateVersion(RepositoryVersionReference oldVersion)
		{
			HashMap subMap = null;
			Profile profile = getConverter().getProfile();
			if (profile != null)
			{
				Profile constituents = (Profile)profile.getValue("constituents");
				if (constituents != null)
                {
					// The sub-map is built and cached only when the constituents profile has at
					// least one key; an empty one caches nothing and is checked again on the next
					// call.
					if ((subMap = (HashMap)profileConstituentMap.get(constituents)) == null )
                    {
						java.util.Enumeration keys = constituents.getKeys();
						if (keys.hasMoreElements())
						{
							subMap = new HashMap();
							profileConstituentMap.put(constituents,subMap);
							while (keys.hasMoreElements())
							{
								String nextKey = (String)keys.nextElement();
								Object constituentValue = constituents.getValue(nextKey);
								// Each key and each non-empty string value is parsed as a
								// reference string, so key A with value B maps the reference for A
								// to the reference for B; other values are skipped.
								if (constituentValue is String && ((String)constituentValue).Length>0)
	                                subMap.put(RepositoryVersionReference.fromString(nextKey),RepositoryVersionReference.fromString((String)constituentValue));
							}
						}
					}
				}
			}
			// The HashMap lookup depends on RepositoryVersionReference equality, so oldVersion
			// matches when it equals a reference parsed from a constituents key.
			RepositoryVersionReference updatedVersion = (subMap == null) ? null : (RepositoryVersionReference)subMap.get(oldVersion);
			// The substitute keeps the old reference's original reference.
			if (updatedVersion != null && oldVersion.getOriginalReference() != null)
            {
				updatedVersion.setOriginalReference(oldVersion.getOriginalReference());
			}
			// With no profile, no constituents or no matching entry, the input reference is
			// returned unchanged.
			return (updatedVersion == null) ? oldVersion : updatedVersion;
		}
	}
}
