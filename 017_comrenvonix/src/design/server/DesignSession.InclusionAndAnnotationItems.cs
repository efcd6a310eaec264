using System;
using System.ComponentModel;

using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

using com.fenvovio.jgl;

using java.lang;
using java.net;
namespace com.renvonix.design.server
{
	public partial class DesignSession : com.renvonix.engineering.server.EngineeringSession, IDesignSessionServerOnly
	{
		/// <summary>
		/// Exception for a failed insert that also carries the IUserException marker interface;
		/// messageOrResourceID and isResourceID go unchanged to the LException base constructor.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(34)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/executive/IUserException;")]
		private class InsertionException : com.renvonix.executive.locale.LException, com.renvonix.executive.IUserException
		{
			/// <summary>
			/// Enclosing session; every nested type below keeps one in the same way and reaches the
			/// design, its configuration context and the session's implement methods through it.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DesignSession designSession;
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public InsertionException(DesignSession session, System.String messageOrResourceID, bool isResourceID) : base(messageOrResourceID, isResourceID)
			{
				// A null session is rejected with java.lang.NullPointerException after the field
				// is set; every nested type's constructor repeats this check, so none of them can
				// be built without a session.
				this.designSession = session;
				if (session == null)
				{
					throw new java.lang.NullPointerException();
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override System.Object MemberwiseClone()
			{
				System.Object javaThisCloned = com.ms.vjsharp.lang.ObjectImpl.clone( this);
				return base.MemberwiseClone();
			}
		}
		
		/// <summary>
		/// Undoable insertion of a repository version as an inclusion of the design. implementNew
		/// creates the inclusion through the session from version, configID and transformMatrix,
		/// then tells the configuration context about it and keeps the Restorer it returns;
		/// implementRemove and implementRestore remove or re-add that same inclusion object and
		/// then replay the configuration Restorer.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(34)]
		[com.ms.vjsharp.cor.InnerAttribute]
		private class VersionInclusionItem : com.renvonix.utils.StandardNewItem
		{
			/// <summary>
			/// Null until implementNew runs, so getDesignInclusion returns null before the item is
			/// first applied; remove and restore work on this same object rather than creating a
			/// new one.
			/// </summary>
			private DesignInclusion inclusion;
			private com.renvonix.engineering.IEngineeringSession rootSession;
			private IDesignWorkspace workspace;
			private com.renvonix.repository.RepositoryReference thisReference;
			private com.renvonix.repository.RepositoryVersionReference version;
			private java.lang.Integer configID;
			private com.renvonix.geometry.TransformXYZ transformMatrix;
			/// <summary>
			/// Taken from onNewDesignInclusion in implementNew; implementRemove and
			/// implementRestore call restore on it, so they depend on implementNew having run
			/// first.
			/// </summary>
			private com.renvonix.utils.Restorer configurationRestorer;
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignSession designSession;
			
			/// <summary>
			/// Only session is checked; the other arguments are stored as given, and version,
			/// configID and transformMatrix are the ones later passed to
			/// implementNewVersionInclusion.
			/// </summary>
			public VersionInclusionItem(DesignSession session, com.renvonix.engineering.IEngineeringSession rootSession, IDesignWorkspace workspace, com.renvonix.repository.RepositoryReference thisReference, com.renvonix.repository.RepositoryVersionReference version, java.lang.Integer configID, com.renvonix.geometry.TransformXYZ transformMatrix)
			{
				this.designSession = session;
				if (session == null)
				{
					throw new java.lang.NullPointerException();
				}
				this.rootSession = rootSession;
				this.workspace = workspace;
				this.thisReference = thisReference;
				this.version = version;
				this.configID = configID;
				this.transformMatrix = transformMatrix;
			}
			
			public virtual DesignInclusion getDesignInclusion()
			{
				return inclusion;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			public override void implementNew()
			{
				// The inclusion must exist before onNewDesignInclusion can receive it, which is
				// why the configuration context is notified second.
				inclusion = designSession.implementNewVersionInclusion(version, configID, transformMatrix);
				configurationRestorer = designSession.design.getConfigurationContext().onNewDesignInclusion(inclusion);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override com.renvonix.utils.Restorer implementRemove()
			{
				// The session removes the inclusion first and its Restorer is what this method
				// returns; the configuration Restorer is replayed here rather than returned, so
				// the caller only holds the session's part.
				com.renvonix.utils.Restorer res = designSession.implementRemoveInclusion(inclusion);
				configurationRestorer.restore();
				return res;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override void implementRestore(com.renvonix.utils.Restorer inclusionRestorer)
			{
				// The Restorer passed in goes to the session together with the original inclusion,
				// and afterwards the same configurationRestorer used during removal is replayed
				// again.
				designSession.implementRestoreInclusion(inclusion, inclusionRestorer);
				configurationRestorer.restore();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				System.Object javaThisCloned = com.ms.vjsharp.lang.ObjectImpl.clone( this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString( this);
			}
		}
		/// <summary>
		/// Undoable addition of an annotation. The session creates it and hands back an
		/// AnnotationHolder, which is kept because removal works on the holder, not on the
		/// Annotation itself.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class NewAnnotationItem : com.renvonix.utils.StandardNewItem
		{
			/// <summary>
			/// Null until implementNew runs; implementRemove passes whatever it holds straight to
			/// implementRemoveAnnotation.
			/// </summary>
			private com.renvonix.engineering.server.AnnotationHolder annotationHolder;
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignSession designSession;
			/// <summary>
			/// Fixed at construction; implementNew passes it to implementNewAnnotation and it is
			/// not read anywhere else in this item.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.engineering.Annotation annotation;
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override void implementNew()
			{
				this.annotationHolder = designSession.implementNewAnnotation(annotation);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override com.renvonix.utils.Restorer implementRemove()
			{
				com.renvonix.utils.Restorer localResults = designSession.implementRemoveAnnotation(annotationHolder);
				
				return localResults;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override void implementRestore(com.renvonix.utils.Restorer restorer)
			{
				// State is put back first and only then is an add note posted to the observation
				// context for the holder under the design, so observers hear of the annotation
				// once it exists again.
				restorer.restore();
				this.designSession.getObservationContext().newAddNote(annotationHolder, this.designSession.design);
			}
			
			public NewAnnotationItem(DesignSession session, com.renvonix.engineering.Annotation annotation)
			{
				this.designSession = session;
				if (session == null)
				{
					throw new java.lang.NullPointerException();
				}
				this.annotation = annotation;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				System.Object javaThisCloned = com.ms.vjsharp.lang.ObjectImpl.clone( this);
				System.Object localResultsCloned = base.MemberwiseClone();
				
				return localResultsCloned;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				System.String localResultsString = com.ms.vjsharp.lang.ObjectImpl.jloToString( this);
				
				return localResultsString;
			}
		}
		/// <summary>
		/// Same pattern as NewAnnotationItem for a redline: the RedlineHolder returned by
		/// implementNewRedline is kept for implementRemoveRedline, and restore replays the Restorer
		/// before posting an add note for the holder.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class NewRedlineItem : com.renvonix.utils.StandardNewItem
		{
			/// <summary>
			/// Null until implementNew sets it from implementNewRedline.
			/// </summary>
			private com.renvonix.engineering.server.RedlineHolder redlineHolder;
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignSession designSession;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.engineering.Redline redline;
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override void implementNew()
			{
				this.redlineHolder = designSession.implementNewRedline(redline);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override com.renvonix.utils.Restorer implementRemove()
			{
				com.renvonix.utils.Restorer localResults = designSession.implementRemoveRedline(redlineHolder);
				
				return localResults;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override void implementRestore(com.renvonix.utils.Restorer restorer)
			{
				// Restore before announcing, in the same order as the annotation items.
				restorer.restore();
				this.designSession.getObservationContext().newAddNote(redlineHolder, this.designSession.design);
			}
			
			public NewRedlineItem(DesignSession session, com.renvonix.engineering.Redline redline)
			{
				this.designSession = session;
				if (session == null)
				{
					throw new java.lang.NullPointerException();
				}
				this.redline = redline;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				System.Object javaThisCloned = com.ms.vjsharp.lang.ObjectImpl.clone( this);
				System.Object localResultsCloned = base.MemberwiseClone();
				
				return localResultsCloned;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				System.String localResultsString = com.ms.vjsharp.lang.ObjectImpl.jloToString( this);
				
				return localResultsString;
			}
		}
		/// <summary>
		/// Inverse of NewAnnotationItem for an annotation that already exists: the holder is given
		/// at construction, implementRemove removes it through the session, and implementRestore
		/// replays the returned Restorer and posts an add note. There is no implementNew override
		/// here.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class RemoveAnnotationItem : com.renvonix.utils.StandardRemoveItem
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DesignSession designSession;
			/// <summary>
			/// Set once in the constructor and used by both removal and restore; the item never
			/// replaces it.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.engineering.server.AnnotationHolder annotationHolder;
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override com.renvonix.utils.Restorer implementRemove()
			{
				com.renvonix.utils.Restorer localResults = designSession.implementRemoveAnnotation(annotationHolder);
				
				return localResults;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override void implementRestore(com.renvonix.utils.Restorer restorer)
			{
				// The holder must be back in the design before the add note about it is posted.
				restorer.restore();
				this.designSession.getObservationContext().newAddNote(annotationHolder, this.designSession.design);
			}
			
			public RemoveAnnotationItem(DesignSession session, com.renvonix.engineering.server.AnnotationHolder annotationHolder)
			{
				this.designSession = session;
				if (session == null)
				{
					throw new java.lang.NullPointerException();
				}
				this.annotationHolder = annotationHolder;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				System.Object javaThisCloned = com.ms.vjsharp.lang.ObjectImpl.clone( this);
				System.Object localResultsCloned = base.MemberwiseClone();
				
				return localResultsCloned;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				System.String localResultsString = com.ms.vjsharp.lang.ObjectImpl.jloToString( this);
				
				return localResultsString;
			}
		}
		/// <summary>
		/// Redline counterpart of RemoveAnnotationItem, with the RedlineHolder supplied by the
		/// caller instead of created by the item.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class RemoveRedlineItem : com.renvonix.utils.StandardRemoveItem
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignSession designSession;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.engineering.server.RedlineHolder redlineHolder;
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override com.renvonix.utils.Restorer implementRemove()
			{
				com.renvonix.utils.Restorer localResults = designSession.implementRemoveRedline(redlineHolder);
				
				return localResults;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override void implementRestore(com.renvonix.utils.Restorer restorer)
			{
				// Replays the session's Restorer, then reports the redline as added again under
				// the design.
				restorer.restore();
				this.designSession.getObservationContext().newAddNote(redlineHolder, this.designSession.design);
			}
			
			public RemoveRedlineItem(DesignSession session, com.renvonix.engineering.server.RedlineHolder redlineHolder)
			{
				this.designSession = session;
				if (session == null)
				{
					throw new java.lang.NullPointerException();
				}
				this.redlineHolder = redlineHolder;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				System.Object javaThisCloned = com.ms.vjsharp.lang.ObjectImpl.clone( this);
				System.Object localResultsCloned = base.MemberwiseClone();
				
				return localResultsCloned;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				System.String localResultsString = com.ms.vjsharp.lang.ObjectImpl.jloToString( this);
				
				return localResultsString;
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;")]
		[com.ms.vjsharp.cor.InnerAttribute]
		public partial class InclusionPathPredicate : com.fenvovio.jgl.UnaryPredicate
		{
			/// <summary>
			/// Filled by execute during a walk over inclusions: each inclusion whose version is the
			/// same item as reference is appended in the order visited, starting from the empty
			/// Array made in the constructor. If the walk stops on false, the last element is the
			/// inclusion whose assembly's current version matched version; execute only ever
			/// appends.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.fenvovio.jgl.Sequence inclusionPath;
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignSession designSession;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.repository.RepositoryReference reference;
			/// <summary>
			/// Compared with the current version of each matched inclusion's assembly workspace,
			/// not with the inclusion's own version.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.repository.RepositoryVersionReference version;
			
			/// <summary>
			/// reference and version stay fixed for the predicate's life; each new instance starts
			/// with an empty path.
			/// </summary>
			public InclusionPathPredicate(DesignSession session, com.renvonix.repository.RepositoryReference reference, com.renvonix.repository.RepositoryVersionReference version)
			{
				this.designSession = session;
				if (session == null)
				{
					throw new java.lang.NullPointerException();
				}
				this.reference = reference;
				this.version = version;
				this.inclusionPath = new com.fenvovio.jgl.Array();
			}

			/// <summary>
			/// For the inclusions of the design being edited (reference), collected in inclusionPath,
			/// the version may not be inserted when it is the assembly that holds that inclusion,
			/// which would then include itself; false stops the walk and refuses the insert.
			/// </summary>
			public virtual bool execute(object @object)
			{
				// The cast means the walk must pass only DesignInclusion objects; anything else
				// throws InvalidCastException.
				DesignInclusion inclusion = (DesignInclusion) @object;
				com.renvonix.repository.RepositoryVersionReference included = inclusion.getVersion();
				// Inclusions with no version or with a version of another item are skipped and the
				// walk goes on. Example: an inclusion of part P while reference is assembly A
				// gives true and nothing is added.
				if (included == null || !included.isSameItem(reference))
				{
					return true;
				}
				inclusionPath.add(inclusion);
				// Example: inclusion X of reference A sits in an assembly whose workspace's
				// current version is the same item as version B; X is appended and false is
				// returned. If that current version is another item, X is appended and true is
				// returned, so the path can hold several matches before any stop.
				return !inclusion.getAssemblyLocal().getWorkspace().getCurrentVersion().isSameItem(version);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				object javaThisCloned = com.ms.vjsharp.lang.ObjectImpl.clone(this);
				object localResultsCloned = base.MemberwiseClone();
				
				return localResultsCloned;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				System.String localResultsString = com.ms.vjsharp.lang.ObjectImpl.jloToString( this);
				
				return localResultsString;
			}
		}
		/// <summary>
		/// Undoable parameter change. The first apply only refreshes the table's owners with
		/// parameter changes ignored; after any unapply, later applies replay the change context
		/// instead. Both directions then refresh the session's recording parameter owners and
		/// report the transaction to the session.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class ParameterChangeItem : com.renvonix.utils.ChangeItem
		{
			/// <summary>
			/// Null at first; each apply and unapply passes the current value to
			/// updateRecordingParameterOwners and stores the result, so every call gets the
			/// restorers left by the call before.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.fenvovio.jgl.Sequence previousRestorers;
			/// <summary>
			/// False until the first implementUnapply and never reset, so every apply after an undo
			/// redoes the change context.
			/// </summary>
			private bool mustRedo;
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignSession designSession;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.utils.ChangeContext parameterChangeContext;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.parametrics.server.ParameterTable parameterTable;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.parametrics.server.ParameterTransaction parameterTransaction;
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			public override object implementApply()
			{
				// Trace: apply with mustRedo false updates owners under IGNORE_PARAMETER_CHANGES;
				// unapply undoes and sets mustRedo; a second apply calls redo and then updates
				// owners with the status left as it is.
				if (this.mustRedo)
				{
					parameterChangeContext.redo();
					parameterTable.updateOwners();
				}
				else
				{
					// Status is IGNORE_PARAMETER_CHANGES only while owners are updated and is put
					// back to DO_PARAMETER_CHANGES right after; this branch does not touch the
					// change context.
					this.designSession.design.getConfigurationContext().setParameterChangeStatus(DesignConfigurationContext.IGNORE_PARAMETER_CHANGES);
					parameterTable.updateOwners();
					this.designSession.design.getConfigurationContext().setParameterChangeStatus(DesignConfigurationContext.DO_PARAMETER_CHANGES);
				}
				// Runs on both branches, after the owners are up to date.
				previousRestorers = this.designSession.updateRecordingParameterOwners(previousRestorers);
				this.designSession.updateParameterChanges(parameterTransaction);
				
				return null;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			public override object implementUnapply()
			{
				// Set before undoing so that the next implementApply takes the redo branch.
				this.mustRedo = true;
				// Undo and owner update run with status UNDO_PARAMETER_CHANGES, then the status
				// returns to DO_PARAMETER_CHANGES before the recording owners and transaction are
				// refreshed, the same tail as implementApply.
				this.designSession.design.getConfigurationContext().setParameterChangeStatus(DesignConfigurationContext.UNDO_PARAMETER_CHANGES);
				parameterChangeContext.undo();
				parameterTable.updateOwners();
				this.designSession.design.getConfigurationContext().setParameterChangeStatus(DesignConfigurationContext.DO_PARAMETER_CHANGES);
				previousRestorers = this.designSession.updateRecordingParameterOwners(previousRestorers);
				this.designSession.updateParameterChanges(parameterTransaction);
				
				return null;
			}
			
			/// <summary>
			/// Only session is checked; the change context, table and transaction are stored as
			/// given and read on every apply and unapply.
			/// </summary>
			public ParameterChangeItem(DesignSession session, com.renvonix.utils.ChangeContext parameterChangeContext, com.renvonix.parametrics.server.ParameterTable parameterTable, com.renvonix.parametrics.server.ParameterTransaction parameterTransaction)
			{
				this.designSession = session;
				if (session == null)
				{
					throw new java.lang.NullPointerException();
				}
				this.parameterChangeContext = parameterChangeContext;
				this.parameterTable = parameterTable;
				this.parameterTransaction = parameterTransaction;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				System.Object javaThisCloned = com.ms.vjsharp.lang.ObjectImpl.clone( this);
				System.Object localResultsCloned = base.MemberwiseClone();
				
				return localResultsCloned;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				System.String localResultsString = com.ms.vjsharp.lang.ObjectImpl.jloToString( this);
				
				return localResultsString;
			}
		}
		/// <summary>
		/// Undoable addition of a section view that also becomes the current one. implementNew
		/// takes the configuration Restorer before anything changes, clears the current view, adds
		/// and selects the new one, has the session implement it and posts an add note. Removal
		/// drops it, replays the configuration Restorer and reselects previousSectionView; restore
		/// replays both Restorers and reselects sectionView.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class NewSectionViewItem : com.renvonix.utils.StandardNewItem
		{
			/// <summary>
			/// Set in implementNew and replayed on both removal and restore, so those two need
			/// implementNew to have run.
			/// </summary>
			private com.renvonix.utils.Restorer configurationRestorer;
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignSession designSession;
			/// <summary>
			/// The view that was current before this item; only removal switches back to it.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DesignSectionView previousSectionView;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DesignSectionView sectionView;
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override void implementNew()
			{
				// onSectionViewChanging is called while the old view is still current, before
				// clearCurrentSectionView and addSectionView change anything.
				this.configurationRestorer = this.designSession.design.getConfigurationContext().onSectionViewChanging(sectionView);
				this.designSession.clearCurrentSectionView();
				this.designSession.design.addSectionView(sectionView);
				this.designSession.design.setCurrentSectionView(sectionView);
				this.designSession.implementDesignSectionView(sectionView);
				this.designSession.getObservationContext().newAddNote(sectionView, this.designSession.design);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override com.renvonix.utils.Restorer implementRemove()
			{
				// The view is removed first and its Restorer returned; configuration and the
				// previous current view are put back after it.
				com.renvonix.utils.Restorer localResults = this.designSession.implementRemoveDesignSectionView(sectionView);
				configurationRestorer.restore();
				this.designSession.implementSetOldSectionView(previousSectionView);
				
				return localResults;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override void implementRestore(com.renvonix.utils.Restorer restorer)
			{
				// The Restorer first brings the view back, then configuration is replayed, then
				// sectionView is made current again through implementSetOldSectionView, and
				// finally observers are told.
				restorer.restore();
				configurationRestorer.restore();
				this.designSession.implementSetOldSectionView(sectionView);
				this.designSession.getObservationContext().newAddNote(sectionView, this.designSession.design);
			}
			
			/// <summary>
			/// Argument order is sectionView then previousSectionView, the reverse of the field
			/// declarations.
			/// </summary>
			public NewSectionViewItem(DesignSession session, DesignSectionView sectionView, DesignSectionView previousSectionView)
			{
				this.designSession = session;
				if (session == null)
				{
					throw new java.lang.NullPointerException();
				}
				this.sectionView = sectionView;
				this.previousSectionView = previousSectionView;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				System.Object javaThisCloned = com.ms.vjsharp.lang.ObjectImpl.clone( this);
				System.Object localResultsCloned = base.MemberwiseClone();
				
				return localResultsCloned;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				System.String localResultsString = com.ms.vjsharp.lang.ObjectImpl.jloToString( this);
				
				return localResultsString;
			}
		}
		/// <summary>
		/// Undoable edit of a section view's plane producer, reversed flag and members, with an
		/// optional parameter change context. Each direction wraps its three setter calls between
		/// unapplyViewingParameters and reapplyViewingParameters, passing the Sequence from the
		/// first into the second. A null parameterChangeContext means the edit has no parameter
		/// part.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class ModifySectionViewItem : com.renvonix.utils.ChangeItem
		{
			/// <summary>
			/// False until implementUnapply runs with a non-null context, so the first
			/// implementApply leaves parameters alone and only later applies redo them.
			/// </summary>
			private bool reApplyParameterChanges;
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignSession designSession;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool newReversed;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.fenvovio.jgl.Sequence newMembers;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.utils.ChangeContext parameterChangeContext;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly IOffsetPlaneProducer newPlaneProducer;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool oldReversed;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.fenvovio.jgl.Sequence oldMembers;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly IOffsetPlaneProducer oldPlaneProducer;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DesignSectionView sectionView;
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			public override object implementApply()
			{
				if (this.reApplyParameterChanges)
				{
					parameterChangeContext.redo();
					this.designSession.design.getParameterTable().updateOwners();
				}
				// Viewing parameters are taken off before the view changes and put back after,
				// using the Sequence returned here. Example: newReversed true and oldReversed
				// false make apply set true and unapply set false.
				com.fenvovio.jgl.Sequence localResults = this.designSession.unapplyViewingParameters();
				sectionView.setPlaneProducer(newPlaneProducer);
				sectionView.setReversed(newReversed);
				sectionView.setMembers(newMembers);
				this.designSession.reapplyViewingParameters(localResults);
				
				return null;
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementUnapply()
			{
				// Recorded on every unapply, so a null context keeps it false and apply never
				// calls redo on null.
				this.reApplyParameterChanges = (parameterChangeContext != null);
				
                if (parameterChangeContext != null)
                {
                    // Parameters are undone before the view is switched back, under
                    // UNDO_PARAMETER_CHANGES, with the status reset to DO_PARAMETER_CHANGES before
                    // the viewing parameters are touched.
                    this.designSession.design.getConfigurationContext().setParameterChangeStatus(DesignConfigurationContext.UNDO_PARAMETER_CHANGES);
                    parameterChangeContext.undo();
                    this.designSession.design.getParameterTable().updateOwners();
                    this.designSession.design.getConfigurationContext().setParameterChangeStatus(DesignConfigurationContext.DO_PARAMETER_CHANGES);
                }
                
                com.fenvovio.jgl.Sequence localResults = this.designSession.unapplyViewingParameters();
				sectionView.setPlaneProducer(oldPlaneProducer);
				sectionView.setReversed(oldReversed);
				sectionView.setMembers(oldMembers);
				this.designSession.reapplyViewingParameters(localResults);
				
				return null;
			}
			
			/// <summary>
			/// Arguments come as the new triple (producer, reversed, members) and then the old
			/// triple in the same order; parameterChangeContext may be null.
			/// </summary>
			public ModifySectionViewItem(DesignSession session, com.renvonix.utils.ChangeContext parameterChangeContext, DesignSectionView sectionView, IOffsetPlaneProducer newPlaneProducer, bool newReversed, com.fenvovio.jgl.Sequence newMembers, IOffsetPlaneProducer oldPlaneProducer, bool oldReversed, com.fenvovio.jgl.Sequence oldMembers)
			{
				this.designSession = session;
				if (session == null)
				{
					throw new java.lang.NullPointerException();
				}
				this.parameterChangeContext = parameterChangeContext;
				this.sectionView = sectionView;
				this.newPlaneProducer = newPlaneProducer;
				this.newReversed = newReversed;
				this.newMembers = newMembers;
				this.oldPlaneProducer = oldPlaneProducer;
				this.oldReversed = oldReversed;
				this.oldMembers = oldMembers;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				System.Object javaThisCloned = com.ms.vjsharp.lang.ObjectImpl.clone( this);
				System.Object localResultsCloned = base.MemberwiseClone();
				
				return localResultsCloned;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				System.String localResultsString = com.ms.vjsharp.lang.ObjectImpl.jloToString( this);
				
				return localResultsString;
			}
		}
		/// <summary>
		/// Undoable change of an inclusion's fixed flag: apply sets it to isFixed and unapply sets
		/// the opposite.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class FixInclusionItem : com.renvonix.utils.ChangeItem
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DesignSession designSession;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool isFixed;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DesignInclusion inclusion;
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementApply()
			{
				this.designSession.implementFixInclusion(inclusion, isFixed);
				
				return null;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementUnapply()
			{
				// isFixed XOR true is the negation of isFixed. Example: isFixed true gives false
				// on unapply and isFixed false gives true, so unapply takes the inclusion to have
				// been in the opposite state before apply.
				bool flag = true;
				this.designSession.implementFixInclusion(inclusion, isFixed ^ flag);
				
				return null;
			}
			
			public FixInclusionItem(DesignSession session, DesignInclusion inclusion, bool isFixed)
			{
				this.designSession = session;
				if (session == null)
				{
					throw new java.lang.NullPointerException();
				}
				this.inclusion = inclusion;
				this.isFixed = isFixed;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				System.Object javaThisCloned = com.ms.vjsharp.lang.ObjectImpl.clone( this);
				System.Object localResultsCloned = base.MemberwiseClone();
				
				return localResultsCloned;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				System.String localResultsString = com.ms.vjsharp.lang.ObjectImpl.jloToString( this);
				
				return localResultsString;
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;java/lang/Runnable;")]
		[com.ms.vjsharp.cor.InnerAttribute]
		public partial class DeferredSessionTask : java.lang.Runnable
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignSession designSession;
			/// <summary>
			/// The four fields are passed to loadLightPartBodiesInternal in constructor order,
			/// firstFlag, secondFlag, value, thirdFlag, not in the order they are declared here.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly java.lang.Integer value;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool thirdFlag;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool firstFlag;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool secondFlag;
			
			/// <summary>
			/// Arguments are only stored; nothing is loaded until run is called by whoever receives
			/// this Runnable.
			/// </summary>
			public DeferredSessionTask(DesignSession session, bool firstFlag, bool secondFlag, java.lang.Integer value, bool thirdFlag)
			{
				this.designSession = session;
				if (session == null)
				{
					throw new java.lang.NullPointerException();
				}
				this.firstFlag = firstFlag;
				this.secondFlag = secondFlag;
				this.value = value;
				this.thirdFlag = thirdFlag;
			}

			/// <summary>
			/// Loads the light part bodies later with the arguments given at construction:
			/// load full workspace, regenerate, configuration ID, for drawings.
			/// </summary>
			public virtual void run()
			{
				designSession.loadLightPartBodiesInternal(firstFlag, secondFlag, value, thirdFlag);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				System.Object javaThisCloned = com.ms.vjsharp.lang.ObjectImpl.clone( this);
				System.Object localResultsCloned = base.MemberwiseClone();
				
				return localResultsCloned;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				System.String localResultsString = com.ms.vjsharp.lang.ObjectImpl.jloToString( this);
				
				return localResultsString;
			}
		}
		/// <summary>
		/// Undoable change of the design's current state to a new operation and name. Apply
		/// optionally redoes parameter changes, sets the new operation and name, moves geometry
		/// associations and constraints from old to new and then handles the configuration context;
		/// unapply does the mirror image and replays the configuration Restorer.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class ModifyStateItem : com.renvonix.utils.ChangeItem
		{
			private bool reApplyParameterChanges;
			/// <summary>
			/// Null until the first implementApply, which gets it from onModifyDesignState; later
			/// applies replay it instead of calling onModifyDesignState again, and implementUnapply
			/// replays it without a check, so unapply expects an apply to have happened.
			/// </summary>
			private com.renvonix.utils.Restorer configurationRestorer;
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignSession designSession;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly System.String newStateName;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.ops.DesignOperation newOperation;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly System.String oldStateName;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.ops.DesignOperation oldOperation;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.utils.ChangeContext parameterChangeContext;
			/// <summary>
			/// Passed unchanged to implementModifyCurrentState in both directions; only the
			/// operation and name swap.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool stateFlag;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DesignState designState;
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementApply()
			{
				if (this.reApplyParameterChanges)
				{
					parameterChangeContext.redo();
					this.designSession.design.getParameterTable().updateOwners();
				}
				// The state is switched first and geometry association and constraints are updated
				// after, with the operations given as (from, to): (old, new) here and (new, old)
				// in unapply.
				this.designSession.implementModifyCurrentState(newOperation, newStateName, stateFlag);
				this.designSession.updateGeometryAssociationAndConstraints(oldOperation, newOperation);
				
				// First apply: configurationRestorer is null, so the context is notified and its
				// Restorer kept. Apply after unapply: the kept Restorer is replayed.
				if (configurationRestorer != null)
					configurationRestorer.restore();
				else
					configurationRestorer = this.designSession.design.getConfigurationContext().onModifyDesignState(designState);
				
				return null;
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementUnapply()
			{
				// A null context keeps the flag false, so the next apply skips the redo.
				this.reApplyParameterChanges = (parameterChangeContext != null);
				if (reApplyParameterChanges)
				{
					this.designSession.design.getConfigurationContext().setParameterChangeStatus(DesignConfigurationContext.UNDO_PARAMETER_CHANGES);
					parameterChangeContext.undo();
					this.designSession.design.getParameterTable().updateOwners();
					this.designSession.design.getConfigurationContext().setParameterChangeStatus(DesignConfigurationContext.DO_PARAMETER_CHANGES);
				}
				this.designSession.implementModifyCurrentState(oldOperation, oldStateName, stateFlag);
				this.designSession.updateGeometryAssociationAndConstraints(newOperation, oldOperation);
				// Replayed only after the state and geometry are back on the old operation.
				configurationRestorer.restore();
				
				return null;
			}
			
			/// <summary>
			/// Argument order is context, newOperation, newStateName, stateFlag, oldOperation,
			/// designState, oldStateName: the old name comes last, after designState, unlike the
			/// new pair, so callers must match this order exactly.
			/// </summary>
			public ModifyStateItem(DesignSession session, com.renvonix.utils.ChangeContext parameterChangeContext, com.renvonix.design.ops.DesignOperation newOperation, System.String newStateName, bool stateFlag, com.renvonix.design.ops.DesignOperation oldOperation, DesignState designState, System.String oldStateName)
			{
				this.designSession = session;
				if (session == null)
				{
					throw new java.lang.NullPointerException();
				}
				this.parameterChangeContext = parameterChangeContext;
				this.newOperation = newOperation;
				this.newStateName = newStateName;
				this.stateFlag = stateFlag;
				this.oldOperation = oldOperation;
				this.designState = designState;
				this.oldStateName = oldStateName;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				System.Object javaThisCloned = com.ms.vjsharp.lang.ObjectImpl.clone( this);
				System.Object localResultsCloned = base.MemberwiseClone();
				
				return localResultsCloned;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				System.String localResultsString = com.ms.vjsharp.lang.ObjectImpl.jloToString( this);
				
				return localResultsString;
			}
		}
	}
}
