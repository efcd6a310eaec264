using System.IO;
using com.renvonix.admin.server;
using com.renvonix.messaging;
using Xunit;

namespace tests.p017
{
	/// <summary>
	/// The server's mailbox storage (MailboxManager's FileMessageRepository).
	/// </summary>
	public class MailboxStorageTests
	{
		/// <summary>A repository over fresh mail, users and domains folders under a new temp root.</summary>
		private static FileMessageRepository NewRepository(out string root)
		{
			root = Path.Combine(Path.GetTempPath(), "p017-mail-" + System.Guid.NewGuid().ToString("N"));
			java.io.File[] dirs = { new java.io.File(Path.Combine(root, "mail")), new java.io.File(Path.Combine(root, "users")), new java.io.File(Path.Combine(root, "domains")) };
			foreach (java.io.File dir in dirs) dir.mkdirs();
			return new FileMessageRepository(dirs[0], dirs[1], dirs[2]);
		}

		[Fact]
		public void AReferenceIntoAMailboxNotMadeIsRefusedAndAStoredMessageIsReadThroughItsReference()
		{
			FileMessageRepository repository = NewRepository(out _);
			Message message = new Message(repository.nextMessageId(), 0, 0, new com.renvonix.admin.BoundUser("a@p017"), null, "text", null, "subject", null);
			repository.insertMessage(message, 0);
			IMessageRepository.MailboxNotFoundException refused = Assert.Throws<IMessageRepository.MailboxNotFoundException>(() => repository.insertMessageReferenceInMailbox("a@p017", "Sent Items", message.getMessageId()));
			Assert.True(refused.getMessage().Contains("\"Sent Items\" does not exist"), refused.getMessage());
			repository.insertMailbox("a@p017", "Mailbox", "Sent Items");
			repository.insertMessageReferenceInMailbox("a@p017", "Sent Items", message.getMessageId());
			long[] references = repository.readMessageReferencesInMailbox("a@p017", "Sent Items");
			Assert.Equal(new long[] { message.getMessageId() }, references);
			Assert.Equal("subject", repository.readMessage(references[0]).getSubject());
			Assert.NotNull(repository.readMailboxesForUser("a@p017", null).findMailbox("Sent Items"));
		}

		/// <summary>A domain with no folder under the domains root is not found: nothing is stored in
		/// it, and a domain whose folder stands there keeps its references.</summary>
		[Fact]
		public void AReferenceIntoADomainNotSetUpIsRefused()
		{
			string root;
			FileMessageRepository repository = NewRepository(out root);
			Assert.Throws<IMessageRepository.DomainNotFoundException>(() => repository.insertMessageReferenceInDomain("nowhere.example", 1));
			Assert.Throws<IMessageRepository.DomainNotFoundException>(() => repository.readMessageReferencesInDomain("nowhere.example"));
			Assert.False(Directory.Exists(Path.Combine(root, "domains", "nowhere.example")));
			Directory.CreateDirectory(Path.Combine(root, "domains", "p017.example"));
			repository.insertMessageReferenceInDomain("p017.example", 1);
			Assert.Equal(new long[] { 1 }, repository.readMessageReferencesInDomain("p017.example"));
		}

		/// <summary>A file in a message (a RemoteFile attachment) is stored with its bytes: it reads
		/// back after the sender's copy is gone.</summary>
		[Fact]
		public void AStoredMessageKeepsTheBytesOfItsFile()
		{
			tests.p017.EngineStart.Ensure();
			string root;
			FileMessageRepository repository = NewRepository(out root);
			string source = Path.Combine(root, "drawing.txt");
			File.WriteAllText(source, "the file's bytes");
			Message message = new Message(repository.nextMessageId(), 0, 0, new com.renvonix.admin.BoundUser("a@p017"), null, "text", null, "subject", null);
			com.renvonix.net.RemoteFile file = new com.renvonix.net.RemoteFile(new java.io.File(source));
			message.addAttachment(file);
			repository.insertMessage(message, 0);
			file.getFile().delete();
			File.Delete(source);
			com.renvonix.net.RemoteFile read = (com.renvonix.net.RemoteFile)repository.readMessage(message.getMessageId()).getAttachments().at(0);
			Assert.Equal("the file's bytes", File.ReadAllText(read.getFile().getAbsolutePath()));
			Assert.Equal(16, read.getSize());
		}

		/// <summary>A message referenced twice in one mailbox (two copies) keeps one reference when one
		/// is deleted, as MailboxManager.deleteMessage takes one reference and one count away.</summary>
		[Fact]
		public void DeletingOneOfTwoReferencesToAMessageInAMailboxKeepsTheOther()
		{
			FileMessageRepository repository = NewRepository(out _);
			Message message = new Message(repository.nextMessageId(), 0, 0, new com.renvonix.admin.BoundUser("a@p017"), null, "text", null, "subject", null);
			repository.insertMessage(message, 0);
			repository.insertMailbox("a@p017", "Mailbox", "Inbox");
			repository.insertMessageReferenceInMailbox("a@p017", "Inbox", message.getMessageId());
			repository.insertMessageReferenceInMailbox("a@p017", "Inbox", message.getMessageId());
			repository.deleteMessageReferenceInMailbox("a@p017", "Inbox", message.getMessageId());
			Assert.Equal(new long[] { message.getMessageId() }, repository.readMessageReferencesInMailbox("a@p017", "Inbox"));
		}
	}
}
