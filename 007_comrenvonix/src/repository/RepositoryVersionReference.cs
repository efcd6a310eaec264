using System;
using com.renvonix.utils;
using Guid = com.renvonix.utils.Guid;

namespace com.renvonix.repository {
	[Serializable]
	public class RepositoryVersionReference:RepositoryReference {
		private const long serialVersionUID = - 8206268327938052459L;

		// The version is written last, after the same delimiter as the fields before it.
		private static new string DELIMINATOR = RepositoryReference.DELIMINATOR;

		private readonly int versionNumber;
		private RepositoryVersionReference originalReference = null;
		
		
		/// <summary> Specify an identifier for a repository a specific item using both the
		/// relative item path and the item guid.  Use a version number of -1 to indicate
		/// the most recent (i.e. current) version.
		/// 
		/// This is a temporary reference that would be used to retrieve details about
		/// the item in a repository (like for an open or add item) and not a reference for
		/// adding IDataFiles or references into other documents.
		/// 
		/// </summary>
		/// <param name="identifier">RepositoryIdentifier of the ROOT folder of the Repository, if remote,
		/// the *INDEX* server location (NOT the business server)
		/// 
		/// </param>
		/// <param name="relativeItemReference">the itemReference, relative to the repository root folder. If
		/// this is a file item, the extension must be removed. Root folder path is "".
		/// This must be a fully qualified name (FQN). See the class ComponentReference
		/// for more details.
		/// 
		/// </param>
		/// <param name="itemGuid">the guid of the item pointed to
		/// 
		/// </param>
		/// <param name="versionNumber">the most current version
		/// 
		/// </param>
		///<summary>
		///     NOT USED FOR FOLDERS - JUST FILES - DOESNT HAVE Extension
		/// </summary>
		public RepositoryVersionReference(RepositoryIdentifier identifier, System.String relativeItemReference, Guid itemGuid, int versionNumber)
            : base(identifier, relativeItemReference, itemGuid)
        {
			this.versionNumber = versionNumber;
		}
		
		/// <summary> Specify an identifier for a repository a specific item using both the
		/// relative item path and the item guid.  Use a version number of -1 to indicate
		/// the most recent (i.e. current) version.
		/// 
		/// This is a temporary reference that would be used to retrieve details about
		/// the item in a repository (like for an open or add item) and not a reference for
		/// adding IDataFiles or references into other documents.
		/// </summary>
		/// <param name="itemReference">the FQN of the item in the repository. This must be a FQN
		/// (fully qualified name) reference that includes repository identifier,
		/// as well as the path.  See the ComponentReference class for details
		/// aboutIds
		/// 
		/// 
		/// </param>
        ///<param name="itemGuid">the guid of the item pointed to</param>
        ///<param name="versionNumber">the most current version</param>
        
        ///<summary>
        ///     NOT USED FOR FOLDERS - JUST FILES - DONT HAVE Extensions
        ///</summary>
        public RepositoryVersionReference(System.String itemReference, Guid itemGuid, int versionNumber)
            : base(itemReference, itemGuid) {
			this.versionNumber = versionNumber;
		}
		
		/// <summary>
		/// Passes a fixed access mask value to the base; the other constructors reuse it.
		/// </summary>
		public RepositoryVersionReference(System.String itemReference, Guid itemGuid, int versionNumber, int itemType) : base(itemReference, itemGuid, -2147483648L, itemType) {
			this.versionNumber = versionNumber;
		}
        
        public RepositoryVersionReference(RepositoryReference repoReference, int versionNumber) : this(repoReference.getItemReference(), repoReference.getGuid(), versionNumber, repoReference.getItemType())
        {
		}
		
		public RepositoryVersionReference(RepositoryReference repoReference, System.String pathRelativeToParent, int versionNumber) : this(repoReference, versionNumber) {
			// call so that utilities can have access
			setFolderPathRelativeToParent(pathRelativeToParent);
		}

        /// <summary>
        /// The access mask is set after construction, replacing the one the chained constructor
        /// passed to the base.
        /// </summary>
        public RepositoryVersionReference(RepositoryReference repoReference, int versionNumber, long accessMask)
            : this(repoReference.getItemReference(), repoReference.getGuid(), versionNumber, repoReference.getItemType()) {
            
            setAccessMask(accessMask);
		}
		
		/// <param name="itemIdentifierString">a full repository item identifier, such as what would be returned from
		/// toArchivableString ()
		/// 
		/// </param>
        private RepositoryVersionReference(System.String itemIdentifierString, int versionNumber)
            : base(itemIdentifierString)
        {
			this.versionNumber = versionNumber;
		}
		
		
		/// <summary>
		/// Reads back what toArchivableString writes: the item's archived form, then the version
		/// after the last delimiter.
		/// </summary>
		public static RepositoryVersionReference fromString(System.String archivedString)
		{
			int versionIndex = archivedString.LastIndexOf(DELIMINATOR);
			return new RepositoryVersionReference(archivedString.Substring(0, versionIndex), int.Parse(archivedString.Substring(versionIndex + DELIMINATOR.Length)));
		}

		/// <summary> Get remote file reference.  Usefull for build file create. 
		/// 
		/// </summary>
		/// <param name="filePath">example:
		/// be\shared\Emerging TPs\Renvonix->Repository\Root->Repository->Catalogs->common_metric_fasteners->___Screw, Hex Head.__part
		/// 
		/// </param>
		/// <param name="inputType">REMINDER:
		/// IDataFile.PART or IDataFile.PARTASSM or IDataFile.ASM or IDataFile.DRAW;
		/// 
		/// </param>
		/// <param name="inputGuid">guid of DataFile object (not a thumbnail).  NOTE, if thumbnail has no guid,
		/// guid is set to Guid.EMPTY_GUID.
		/// 
		/// </param>
		/// <param name="versionNumber">version number (0 and up) or -1 for latest version
		/// 
		/// </param>
		/// <returns> 
		/// 
		/// </returns>
		public static RepositoryVersionReference getRvrFromFilePath(System.String filePath, Guid inputGuid, int versionNumber, int inputType) {
			RepositoryReference inputRef = null;
			
			System.String repoId = null;
			System.String itemRef = null;
			
			// cross-network
			if (com.ms.vjsharp.lang.StringImpl.startsWith(filePath, "\\\\"))
			{
				filePath = filePath.Replace('\\', '/');
				// The path must contain a slash after the server name, or the index is -1 and
				// Substring throws.
				int secSlashIndex = com.ms.vjsharp.lang.StringImpl.indexOf(filePath, "/", 2);
				repoId = filePath.Substring(0, (secSlashIndex) - (0));
								
				itemRef = filePath.Substring(secSlashIndex);
				// Only the last '.' is removed, so dots earlier in folder or file names are kept.
				int index = itemRef.LastIndexOf(".");
				
				if (index != - 1)
					itemRef = itemRef.Substring(0, index);
				
				inputRef = newFileReference(repoId, itemRef, null, inputGuid, versionNumber);
                inputRef.setItemType(inputType);
			}
			else
			{
				// Local path: everything before the first ':' is the repository id. Without a ':'
				// the index is -1 and Substring throws.
				filePath = filePath.Replace('\\', '/');
				int firstSlashIndex = com.ms.vjsharp.lang.StringImpl.indexOf(filePath, ":");
				repoId = filePath.Substring(0, (firstSlashIndex) - (0));
				
				// The item reference keeps its leading '/', just as in the UNC branch.
				itemRef = filePath.Substring(firstSlashIndex + 1);
				int index = itemRef.LastIndexOf(".");
				
				if (index != - 1)
					itemRef = itemRef.Substring(0, index);
				
				inputRef = newFileReference(repoId, itemRef, null, inputGuid, versionNumber);
                inputRef.setItemType(inputType);
			}
			
			return (RepositoryVersionReference) inputRef;
		}


		/// <summary>
		/// A reference to a file item of the file system repository with the given id (a drive or
		/// a server share); the path relative to the parent folder is set when one is given.
		/// </summary>
		private static RepositoryVersionReference newFileReference(System.String repositoryId, System.String itemReference, System.String pathRelativeToParent, Guid itemGuid, int versionNumber)
		{
			RepositoryVersionReference reference = new RepositoryVersionReference(RepositoryIdentifier.newFileRepositoryIdentifier(repositoryId), itemReference, itemGuid, versionNumber);
			if (pathRelativeToParent != null)
				reference.setFolderPathRelativeToParent(pathRelativeToParent);
			return reference;
		}

        public virtual System.String getName()
        {
			return this.toDisplayString();
		}
		
		
		/// <summary> Determine if the references are the same, including the repository
		/// identifier.  This compares the objects semantically by checking the
		/// fields of the parameter as to when the appear in the overloaded method.
		/// </summary>
		/// <returns> 
		/// </returns>
        public  override bool Equals(Object that) {
			return this.equals(that, true);
		}
		
		
		/// <summary> Determine if the references are the same, optionally checking the
		/// repository identifier.  This method compares the objects semantically by
		/// checking the fields of the parameter as to when the appear in the overloaded method.
		/// </summary>
		/// <returns> 
		/// </returns>
		public virtual bool equals(Object that, bool checkForRepositoryIdentifier) {
			if (!(that is RepositoryVersionReference))
				return false;
			
			RepositoryVersionReference other = (RepositoryVersionReference) that;
			
			// If either side is temporary, the looser rule applies to both, so a -1 reference
			// equals every version of the same item path.
			if (isTemporaryReference() || other.isTemporaryReference())
				return (String.Equals(other.getItemReference(), this.getItemReference()) && other.getGuid().Equals(this.getGuid()));
			
			bool sameRepositoryIdentifier = true;
			
			// only check if flag is true	
			try {
				if (checkForRepositoryIdentifier)
				    sameRepositoryIdentifier = other.getRepositoryIdentifier().Equals(this.getRepositoryIdentifier());
			}
			catch (RepositoryException repoException) {
			    java.lang.System.@out.println("Exception in RepositoryVersionReference.equals () - " + repoException.Message);
			}
		
			return (sameRepositoryIdentifier && other.versionNumber == this.versionNumber && other.getGuid().Equals(this.getGuid()));
		}
		
		public virtual RepositoryReference getRepositoryItemReference() {
            RepositoryReference thatReference =
                new RepositoryReference(this.getItemReference(), 
                                        this.getGuid(), 
                                        this.getAccessMask(), 
                                        this.getItemType());
            
			return thatReference;
		}
		
		public virtual int getVersionNumber() {
			return this.versionNumber;
		}
		
		/// <summary>
		/// Equals already requires the same guid and version. For file references the item path
		/// must match as well, so a moved file no longer counts as the same item.
		/// </summary>
		public virtual bool isSameItem(Object that) {
			bool isSame = this.Equals(that);
			
			if (isSame && isFileReference())			
			{
				String thisItem = this.getItemReference();
				// The cast cannot fail, because Equals returned true only for a
				// RepositoryVersionReference.
				String thatItem = ((RepositoryVersionReference)that).getItemReference();
				
				return String.Equals(thisItem, thatItem);
			}
			else
				return isSame;
		}
		
		
		/// <summary>
		/// Compares guid and repository identifier and ignores version and path. If the identifier
		/// lookup throws, only the guid decides.
		/// </summary>
		public virtual bool isEquivalentRepoIdentifiers(Object that) {
			if (!(that is RepositoryVersionReference))
				return false;
			
			RepositoryVersionReference other = (RepositoryVersionReference) that;
			
			bool sameRepositoryIdentifier = true;
			
			try {
				sameRepositoryIdentifier = other.getRepositoryIdentifier().Equals(this.getRepositoryIdentifier());
				
			}
			catch (RepositoryException) {
			}
		
			return (other.getGuid().Equals(this.getGuid()) && sameRepositoryIdentifier);
		}
		
		/// <summary> Comparison of file metadata - does not use the identifier as file moves
		/// could cause it to throw off - useful for autowave
		/// 
		/// </summary>
		/// <param name="that">
		/// </param>
		/// <returns>
		/// </returns>
		public virtual bool isEquivalentFileVersion(RepositoryVersionReference that) {
			// Uses the display string instead of the repository identifier. Both sides must be
			// file references, otherwise the result is false.
			if (isFileReference() && that.isFileReference()) {
				String thisFileRef = this.toDisplayString();
				String thatFileRef = that.toDisplayString();
				
				bool sameFileRef = String.Equals(thisFileRef, thatFileRef);
				return sameFileRef && that.versionNumber == this.versionNumber && that.getGuid().Equals(this.getGuid());
			}
			
			return false;
		}
		
		
		public override int GetHashCode() {
			// Adds the version to the base hash, so versions 3 and 4 of the same item hash to
			// different values.
			return base.GetHashCode() + this.versionNumber;
		}
		
		/// <summary>
		/// Version -1 marks the current-version, temporary form.
		/// </summary>
		public override bool isTemporaryReference() {
			return this.versionNumber == - 1;
		}
		
		/// <summary>
		/// A non-null original marks this reference as restored; IsRestoreItem depends on it.
		/// </summary>
		public virtual void  setOriginalReference(RepositoryVersionReference originalReference) {
			this.originalReference = originalReference;
		}
		
		/// <summary>
		/// Brings a file reference read back from an archive up to date: its repository is
		/// resolved again, which rewrites an old or unnormalized reference into the current form.
		/// </summary>
		public virtual void  UpdateFileRepository() {
			if (isFileReference() && !isTemporaryReference()) {
				getRepositoryIdentifier();
			}
		}
		public virtual RepositoryVersionReference getOriginalReference() {
			return this.originalReference;
		}
		
		public virtual bool IsRestoreItem() {
			return originalReference != null;
		}

        public override String toArchivableString()
        {
			// Appends the version after the base archive form, so the version is always the last
			// field.
			return base.toArchivableString() + DELIMINATOR + versionNumber;
		}
		
		public override void debugDump(System.String prefix) {
			if (prefix == null)
				prefix = "";
			
			base.debugDump(prefix);
			prefix = prefix + "   ";
			
			System.Console.Out.WriteLine(prefix + "versionNumber = " + this.versionNumber);

        }
    }
}
