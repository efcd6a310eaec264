/*
 * Declares a remote contact point with two operations: sending a set of files to a user, and
 * asking, with comments, that an assistee be moved between assistant groups, which returns a
 * string. sendFile takes the files as SendFileInfo pairs plus a receiver callback and returns a
 * sender callback. Both callbacks are remote interfaces themselves. Two status strings, Complete
 * and Cancel, are published as constants.
 */
namespace com.renvonix.app{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/net/IRemote;")][com.ms.vjsharp.cor.JavaInterface()]
	public interface IPointOfContact:com.renvonix.net.IRemote
	{
		const string SEND_FILE_COMPLETE="Complete";
		const string SEND_FILE_CANCEL="Cancel";
		/// <summary>
		/// The caller supplies the receiver callback and gets the sender callback back, so each
		/// side holds a handle to the other.
		/// </summary>
		IPointOfContact.ISendFileSenderCallback  sendFile(com.renvonix.admin.BoundUser sender,string reason,IPointOfContact.SendFileInfo[] sendFileInfos,IPointOfContact.ISendFileReceiverCallback receiverCallback);
		string  requestAssisteeTransfer(com.renvonix.admin.RenvonixAssistant fromAssistantGroup,com.renvonix.admin.BoundUser fromAssistant,com.renvonix.admin.RenvonixAssistant toAssistantGroup,com.renvonix.admin.BoundUser assistee,string requestComments);
		/// <summary>
		/// A serializable pair of a file name and a RemoteFile. Both fields are readonly and are
		/// set once in the constructor, replacing their null initial values.
		/// </summary>
		[System.Serializable][com.ms.vjsharp.cor.JavaFlags(41)]
		public class SendFileInfo
		{
			private const  long serialVersionUID=1L;
			public readonly string fileName=null;
			public readonly com.renvonix.net.RemoteFile remoteFile=null;
			public SendFileInfo(string fileName,com.renvonix.net.RemoteFile remoteFile):base()
			{
				this.fileName=fileName;
				this.remoteFile=remoteFile;
				return ;
			}
			/// <summary>
			/// Hides Object.MemberwiseClone with a public virtual method. ObjectImpl.clone runs
			/// first and its result is discarded; the copy returned is the shallow one from base.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(1545)][com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/net/IRemote;")][com.ms.vjsharp.cor.JavaInterface()]
		public interface ISendFileReceiverCallback:com.renvonix.net.IRemote
		{
			/// <summary>
			/// Receives the current file name, its size and the amount transferred so far, and
			/// returns a bool to the caller.
			/// </summary>
			bool  onTransferUpdate(string currentFileName,long fileSize,long transferedSize);
		}
		[com.ms.vjsharp.cor.JavaFlags(1545)][com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/net/IRemote;")][com.ms.vjsharp.cor.JavaInterface()]
		public interface ISendFileSenderCallback:com.renvonix.net.IRemote
		{
			void  cancel();
			string  waitUntilComplete();
		}
	}
}
