/*
 * Two predicates nested in SheetInhabitant score a parent and child repository version reference
 * pair and return 0 or 1. One returns 0 when the drawing reports either reference as an obsolete
 * version. The other returns 0 for one stored parent version paired with either of two stored
 * child versions. Neither keeps state beyond what its constructor receives.
 */
using com.ms.vjsharp.cor;using com.ms.vjsharp.lang;

namespace com.renvonix.drawing.server
{
	[com.ms.vjsharp.cor.JavaInterfaces
	 ("2;com/renvonix/drawing/ISheetInhabitant;com/renvonix/geometry/IPlaneProducerXYZ;")]
	public abstract partial class SheetInhabitant:DraftingComponent, ISheetInhabitant, com.renvonix.geometry.IPlaneProducerXYZ
	{
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class ObsoleteVersionCheckPredicate:VersionCheckPredicate
		{
			public override int execute(com.renvonix.repository.RepositoryVersionReference parentReference, com.renvonix.repository.RepositoryVersionReference childReference)
			{
				int result;
				// Both references are tested directly rather than through any replacing reference,
				// and either one being obsolete is enough for 0.
				if (session.isObsoleteVersion(parentReference) || session.isObsoleteVersion(childReference))
				{
					result = 0;
				}
				else
				{
					result = 1;
				}
				return result;
			}
			public ObsoleteVersionCheckPredicate(SheetInhabitant enclosingInstance, Drawing session):base(enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				this.session = session;
			}
			
			private SheetInhabitant enclosingInstance;
			private Drawing session;
		}
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class VersionCheckPredicateImpl:VersionCheckPredicate
		{
			public override int execute(com.renvonix.repository.RepositoryVersionReference parentReference, com.renvonix.repository.RepositoryVersionReference childReference)
			{
				// Both comparisons pass false as the second argument of equals. For example, a
				// parent equal to referenceVersion with a child equal to textVersion gives 0. The
				// same parent with any other child gives 1, and so does any other parent, whatever
				// the child.
				if (parentReference.equals(referenceVersion, false))
				{
					if (childReference.equals(arrowVersion, false) || childReference.equals(textVersion, false))
					{
						return 0;
					}
				}
				return 1;
			}
			public VersionCheckPredicateImpl(SheetInhabitant enclosingInstance, com.renvonix.repository.RepositoryVersionReference referenceVersion, com.renvonix.repository.RepositoryVersionReference arrowVersion, com.renvonix.repository.RepositoryVersionReference textVersion):base(enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				this.referenceVersion = referenceVersion;
				this.arrowVersion = arrowVersion;
				this.textVersion = textVersion;
			}
			
			private SheetInhabitant enclosingInstance;
			private com.renvonix.repository.RepositoryVersionReference referenceVersion;
			private com.renvonix.repository.RepositoryVersionReference arrowVersion;
			/// <summary>
			/// The three versions are set once in the constructor and compared on every execute
			/// call.
			/// </summary>
			private com.renvonix.repository.RepositoryVersionReference textVersion;
		}
	}
}
