/*
 * Two predicates nested in BOMTable judge a parent and child repository version reference pair and
 * return 0 or 1 from execute. The obsolete check asks the session which reference replaces the
 * pair and returns 0 when that reference is an obsolete version. The changed check returns 0 when
 * the session reports a constituent change, or when the replacing reference names a different item
 * from the child. Otherwise it returns 1. Each predicate reads only the session handed to its
 * constructor.
 */
using com.ms.vjsharp.cor;using com.ms.vjsharp.lang;

namespace com.renvonix.BOM.server
{
	[com.ms.vjsharp.cor.JavaInterfaces
	 ("3;com/renvonix/BOM/IBOMTable;com/renvonix/BOM/server/IBOMTableEdit;com/renvonix/BOM/IBOMTableConstants;")]
	public partial class BOMTable:com.renvonix.net.collaboration.ReplicatableObject, IBOMTable, IBOMTableEdit, IBOMTableConstants
	{
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class ObsoleteVersionCheckPredicate:VersionCheckPredicate
		{
			public override int execute(com.renvonix.repository.RepositoryVersionReference parentReference, com.renvonix.repository.RepositoryVersionReference childReference)
			{
				// Obsolescence is tested on the replacing reference that the session returns, not
				// on the parent or child passed in.
				com.renvonix.repository.RepositoryVersionReference replacedReference = session.getReplacedReference(parentReference, childReference);
				int result;
				if (session.isObsoleteVersion(replacedReference))
				{
					result = 0;
				}
				else
				{
					result = 1;
				}
				return result;
			}
			public ObsoleteVersionCheckPredicate(BOMTable enclosingInstance, com.renvonix.engineering.IEngineeringSession session):base(enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				this.session = session;
			}
			
			private BOMTable enclosingInstance;
			private com.renvonix.engineering.IEngineeringSession session;
		}
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class ChangedVersionCheckPredicate:VersionCheckPredicate
		{
			public override int execute(com.renvonix.repository.RepositoryVersionReference parentReference, com.renvonix.repository.RepositoryVersionReference childReference)
			{
				// The session takes the child first here but the parent first in
				// getReplacedReference below, so keep each argument order as written.
				bool constituentChange = session.getConstituentChange(childReference, parentReference);
				com.renvonix.repository.RepositoryVersionReference replacedReference = session.getReplacedReference(parentReference, childReference);
				int result;
				// Either signal alone gives 0. Only a pair with no constituent change, whose
				// replacing reference still names the child's item, gives 1.
				if (constituentChange || !(replacedReference.isSameItem(childReference)))
				{
					result = 0;
				}
				else
				{
					result = 1;
				}
				return result;
			}
			public ChangedVersionCheckPredicate(BOMTable enclosingInstance, com.renvonix.engineering.server.EngineeringSession session):base(enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				this.session = session;
			}
			
			private BOMTable enclosingInstance;
			/// <summary>
			/// Unlike the obsolete check, which holds the IEngineeringSession interface, this
			/// predicate holds the concrete server EngineeringSession.
			/// </summary>
			private com.renvonix.engineering.server.EngineeringSession session;
			
		}
	}
}
