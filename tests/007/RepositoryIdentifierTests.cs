using com.renvonix.repository;
using Guid = com.renvonix.utils.Guid;
using Xunit;

namespace tests.p007
{
	/// <summary>
	/// Repository identifiers and references are written into documents and profiles as text and
	/// read back; later parts find repositories and items by them.
	/// </summary>
	public class RepositoryIdentifierTests
	{
		private const string GUID = "{12345678-1234-1234-1234-123456789ABC}";

		[Fact]
		public void IdentifierTextReadsBackWithItsType()
		{
			RepositoryIdentifier file = new RepositoryIdentifier(new Guid(GUID), "C", "", RepositoryIdentifier.TYPE_FILE_SYSTEM);

			RepositoryIdentifier read = new RepositoryIdentifier(file.ToString());

			Assert.Equal(file.ToString(), read.ToString());
			Assert.Equal(RepositoryIdentifier.TYPE_FILE_SYSTEM, read.type);
			Assert.Equal("C", read.name);
		}

		[Fact]
		public void IdentifierTextWithoutTypeIsAStore()
		{
			RepositoryIdentifier read = new RepositoryIdentifier("<Repository Guid=\"" + GUID + "\" Name=\"Shared\" V3Name=\"Old\"/>");

			Assert.Equal(RepositoryIdentifier.TYPE_REPO_STORE, read.type);
			Assert.Equal("Old", read.v3Name);
			Assert.False(RepositoryIdentifier.isValidIdentifierString("<Repository Name=\"Shared\"/>"));
			Assert.False(RepositoryIdentifier.isValidIdentifierString("Shared"));
		}

		[Fact]
		public void StoresAreEqualByGuidAndFileSystemsAlsoByName()
		{
			Guid guid = new Guid(GUID);

			Assert.Equal(new RepositoryIdentifier(guid, "One"), new RepositoryIdentifier(guid, "Renamed"));
			Assert.Equal(new RepositoryIdentifier(guid, "c", "", RepositoryIdentifier.TYPE_FILE_SYSTEM), new RepositoryIdentifier(guid, "C", "", RepositoryIdentifier.TYPE_FILE_SYSTEM));
			Assert.NotEqual(new RepositoryIdentifier(guid, "C", "", RepositoryIdentifier.TYPE_FILE_SYSTEM), new RepositoryIdentifier(guid, "D", "", RepositoryIdentifier.TYPE_FILE_SYSTEM));
		}

		[Fact]
		public void ReferenceArchivedTextReadsBack()
		{
			RepositoryIdentifier store = new RepositoryIdentifier(new Guid(GUID), "Shared");
			RepositoryVersionReference reference = new RepositoryVersionReference(store, "/Parts/Bracket", new Guid("{87654321-4321-4321-4321-CBA987654321}"), 4);
			reference.setItemType(RepositoryReference.TYPE_PART);

			RepositoryVersionReference read = RepositoryVersionReference.fromString(reference.toArchivableString());

			Assert.Equal(reference.ToString(), read.ToString());
			Assert.Equal(reference.getGuid(), read.getGuid());
			Assert.Equal(RepositoryReference.TYPE_PART, read.getItemType());
			Assert.Equal(reference, read);
			Assert.Equal("Bracket", read.getItemName());
		}

		[Fact]
		public void ReferenceVersionMustBeDigits()
		{
			string identifier = new RepositoryIdentifier(new Guid(GUID), "Shared").ToString();

			Assert.Equal(3, new ReferenceParser(identifier + ":/Parts/doc?3").getVersionID());
			Assert.Throws<RepositoryException>(() => new ReferenceParser(identifier + ":/Parts/doc?x"));
			Assert.Throws<RepositoryException>(() => ReferenceParser.validateItemName("a/b"));
		}
	}
}
