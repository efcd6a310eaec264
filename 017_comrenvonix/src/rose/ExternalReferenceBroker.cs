/*
 * Resolves external file references in a STEP model to design workspaces.
 * buildDocumentFileExternalReferenceMap runs first and maps each referring document to an
 * ExternalFile under the root directory. getWorkspace then reads each file once and caches its
 * workspace by file name. Names not relative to the root, and files that give no workspace, are
 * recorded as localized messages that getImportFailedFileNames hands out.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.renvonix.engineering.server;
using com.renvonix.utils;
using com.renvonix.executive.locale;
using com.renvonix.os;
using com.renvonix.executive;
namespace com.renvonix.rose
{
	
	public class ExternalReferenceBroker
	{
        private STEPConverter rootConverter;
		private EngineeringSession rootSession;
		private Profile userProfile;
		private System.String rootDirectoryPath;
		private HashMap documentFileExternalReferenceMap;
		private HashMap fileNameWorkspaceMap;
		/// <summary>
		/// Stays null until the first failure is recorded.
		/// </summary>
		private HashSet importFailedFiles;

        public ExternalReferenceBroker(STEPConverter converter, EngineeringSession rootSession)
		{
			// The root directory is the temp path until setRootDirectoryPath changes it.
			rootDirectoryPath = OSAdapter.getSingleton().getTempPath();
			documentFileExternalReferenceMap = new HashMap();
			// File-name keys are compared with a predicate that ignores case.
			fileNameWorkspaceMap = new HashMap(new FileNameEqualityPredicate(this));
			rootConverter = converter;
			this.rootSession = rootSession;
		}

		/// <summary>
		/// Each applied_external_identification_assignment gives one entry: the document is the
		/// first item's selected union member, and the file name is the source's source_id. The
		/// converter must be an AP214Converter; when it is the root converter, mapBuilt is called
		/// after the loop.
		/// </summary>
		public virtual void buildDocumentFileExternalReferenceMap(STEPConverter converter)
		{
            RoseDesign roseDesign = converter.getRoseDesign();
            RoseAggregate externalReferences = roseDesign.findAggregate("applied_external_identification_assignment");
            if (externalReferences != null)
            {
                for (int i = 0; i < externalReferences.getCount(); i++)
                {
                    RoseObject reference = externalReferences.getObject(i);
                    RoseObject item = reference.getAggregate("items").getObject(0);
                    RoseObject document = item.getObject(item.getAttribute());
                    RoseObject source = reference.getObject("source");
                    RoseObject sourceID = source.getObject("source_id");
                    System.String filename = sourceID.getString(sourceID.getAttribute());
                    if (!isRelativeToRoot(filename))
                    {
                        addFileName(filename);
                        continue;
                    }
                    // The root path is prefixed as is, with no separator added, so it must end in
                    // one. For example, root /work/ and name parts/a.stp give /work/parts/a.stp.
                    filename = new System.Text.StringBuilder().Append(rootDirectoryPath).Append(filename).ToString();
                    ExternalFile file = new ExternalFile(filename, this);
                    documentFileExternalReferenceMap.put(document, file);
                }
            }
            if (((com.renvonix.design.rose.AP214Converter)converter).rootConverter())
                ((com.renvonix.design.rose.AP214Converter)converter).mapBuilt();
		}
		
		/// <summary>
		/// Returns null when nothing has failed; otherwise it returns a copy of the recorded
		/// messages in the set's order.
		/// </summary>
		public virtual Sequence getImportFailedFileNames()
		{
			com.fenvovio.jgl.Array names = null;
			if (importFailedFiles != null)
			{
				names = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.algorithms.Copying.copy(importFailedFiles, names);
			}
			return names;
		}

        /// <summary>
        /// The workspace of the external file that the item refers to, read once per file name;
        /// null when the item refers to no external file.
        /// </summary>
        public virtual com.renvonix.design.server.DesignWorkspace getWorkspace(RoseObject referringItem)
        {
            ExternalReference file = (ExternalReference) documentFileExternalReferenceMap.get(referringItem);
            if (file == null)
            {
                return null;
            }
            com.renvonix.design.server.DesignWorkspace workspace = (com.renvonix.design.server.DesignWorkspace) fileNameWorkspaceMap.get(file.getFileName());
            if (workspace == null)
            {
                // A file that gives no workspace is recorded as failed but not cached, so a later
                // call for the same name tries again. userProfile is whatever setUserProfile last
                // set.
                workspace = (com.renvonix.design.server.DesignWorkspace) file.getWorkspace(userProfile, null);
                if (workspace == null)
                {
                    addFileName(file.getFileName());
                }
                else
                {
                    fileNameWorkspaceMap.put(file.getFileName(), workspace);
                }
            }
            return workspace;
        }

        public virtual EngineeringSession getRootSession()
		{
			return rootSession;
		}

        public virtual void setUserProfile(Profile userProfile)
		{
			this.userProfile = userProfile;
		}

		public virtual void setRootDirectoryPath(System.String rootDirectoryPath)
		{
			this.rootDirectoryPath = rootDirectoryPath;
		}

		/// <summary>
		/// Returns false for names with a colon, a leading slash or backslash, or any segment made
		/// only of dots and spaces other than '.', such as '..'. So sub/a.stp and a//b.stp pass,
		/// while ../a.stp and C:\a.stp fail. A null name counts as relative.
		/// </summary>
		private static bool isRelativeToRoot(System.String fileName)
		{
			if (fileName == null)
				return true;
			if (fileName.IndexOf(':') >= 0 || fileName.StartsWith("/") || fileName.StartsWith("\\"))
				return false;
			foreach (System.String segment in fileName.Split('/', '\\'))
			{
				if (segment.Length > 0 && segment != "." && segment.TrimEnd(' ', '.').Length == 0)
					return false;
			}
			return true;
		}

		private void  addFileName(System.String fileName)
		{
			if (importFailedFiles == null)
			{
				importFailedFiles = new HashSet();
			}
			// The set holds the localized message built from the name, so a name that fails twice
			// is kept once.
			importFailedFiles.add(LString.getLocalizedString("SERVER_UNABLE_TO_FIND_6_0", fileName));
		}
		
		[JavaFlags(0x408005)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		        
        [JavaFlags(0x408001)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		[JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;")]
		[JavaFlags(0x20)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class FileNameEqualityPredicate : BinaryPredicate
		{
			/// <summary>
			/// Both arguments must be strings; the comparison ignores case.
			/// </summary>
			public virtual bool execute(System.Object first, System.Object second)
			{
				return com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase((System.String) first, (System.String) second);
			}
			
			[JavaFlags(0x408005)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		    
            [JavaFlags(0x408001)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			
			[JavaFlags(0x8002)]
			private ExternalReferenceBroker broker;
			public FileNameEqualityPredicate(ExternalReferenceBroker broker)
			{
				this.broker = broker;
				if (broker == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(broker);
			}
		}
	}
}
