/*
 * Describes one stored credential: target name, user name, alias, comment, type, persistence,
 * last-written time and two flag bits. It is built either from a raw native record read byte by
 * byte from an integer address, or from a _CREDENTIAL object whose fields are copied. In both
 * cases the two flag bits are tested against CredentialManager masks and kept as booleans. Getters
 * return the stored values, and ToString lists them one per line.
 */
namespace com.renvonix.os {
    using System;

	public class Credential 
{

	private bool promptNow;
	private bool userNameTarget;
	private string targetName;
	private string comment;
	private java.util.Date dateLastWritten;
	private int persistence;
	private com.renvonix.os.CredentialAttribute[] attributes;
	private string targetAlias;
	private string userName;
	private int type;


    /// <summary>
    /// Reads the record at handle using fixed offsets that assume 4-byte pointers: each string
    /// field is read as a 4-byte address and turned into text by ptrToString. Diagnostic values are
    /// printed to standard output as they are read.
    /// </summary>
    public Credential(int handle)
	{
		int vFlags;
		int ptr;
		long time;

		vFlags = com.ms.dll.DllLib.read4(handle, 0);
		java.lang.System.@out.println(new java.lang.StringBuffer().append("flags = ").append(vFlags).ToString());
		// Any set bit under the mask makes the field true, whatever other bits vFlags holds.
		this.userNameTarget = ((vFlags & com.renvonix.os.CredentialManager.CRED_FLAGS_USERNAME_TARGET) == 0)? false : true;
		this.promptNow = ((vFlags & com.renvonix.os.CredentialManager.CRED_FLAGS_PROMPT_NOW) == 0)? false : true;

		int vType = com.ms.dll.DllLib.read4(handle, 4);
		java.lang.System.@out.println(new java.lang.StringBuffer().append("type = ").append(vType).ToString());

		ptr = com.ms.dll.DllLib.read4(handle, 8);
		targetName = com.ms.dll.DllLib.ptrToString(ptr);

		ptr = com.ms.dll.DllLib.read4(handle, 12);
		comment = com.ms.dll.DllLib.ptrToString(ptr);

		// The 8-byte value at offset 16 counts 100ns units since 1601. It is converted to
		// milliseconds since 1970, which the Date constructor expects.
		time = com.ms.dll.DllLib.read8(handle, 16);
		// Worked example: a raw value of 116444736000000000 divides to 11644473600000, which gives
		// 0, the 1970 epoch.
		dateLastWritten = new java.util.Date(time / 10000L - 11644473600000L);

		int vBlobSize = com.ms.dll.DllLib.read4(handle, 24);
		java.lang.System.@out.println(new java.lang.StringBuffer().append("credBlobSize = ").append(vBlobSize).ToString());

		int xOffset1 = 28;
		int vUnknown1 = com.ms.dll.DllLib.read4(handle, xOffset1);
		// The attribute count sits 8 bytes past offset 28, at 36.
		int vAttribCount = com.ms.dll.DllLib.read4(handle, xOffset1 + 8);
		java.lang.System.@out.println(new java.lang.StringBuffer().append("attributeCount = ").append(vAttribCount).ToString());

		// Worked example: 28 + 16 = 44, so the alias pointer is read at 44 and the user name
		// pointer at 48.
		int xOffset2 = xOffset1 + 16;

		ptr = com.ms.dll.DllLib.read4(handle, xOffset2);
		targetAlias = com.ms.dll.DllLib.ptrToString(ptr);

		ptr = com.ms.dll.DllLib.read4(handle, xOffset2 + 4);
		userName = com.ms.dll.DllLib.ptrToString(ptr);
	}


    public Credential(com.renvonix.os._CREDENTIAL credential)
	{
		targetName = credential.TargetName;
		type = credential.Type;
		targetAlias = credential.TargetAlias;
		persistence = credential.Persist;
		comment = credential.Comment;

		com.ms.win32.SYSTEMTIME sysTime = new com.ms.win32.SYSTEMTIME();
		// The native file time is converted to SYSTEMTIME fields, then into a Time, and on to a
		// Date by TimeHelper.
		com.ms.win32.Kernel32.FileTimeToSystemTime(credential.LastWritten, sysTime);
		com.ms.wfc.app.Time t = new com.ms.wfc.app.Time(sysTime);
		dateLastWritten = com.renvonix.utils.TimeHelper.timeToDate(t);

		userNameTarget = ((credential.Flags & com.renvonix.os.CredentialManager.CRED_FLAGS_USERNAME_TARGET) == 0)? false : true;
		promptNow = ((credential.Flags & com.renvonix.os.CredentialManager.CRED_FLAGS_PROMPT_NOW) == 0)? false : true;
		userName = credential.UserName;
	}


	virtual public string getTargetName()
    {
		return targetName;
    }

	virtual public int getType()
	{
		return type;
	}


	virtual public string getComment()
	{
		return comment;
	}

	virtual public void setComment(string comment)
	{
		this.comment = comment;
	}

	virtual public java.util.Date getDateLastWritten()
	{
		return dateLastWritten;
	}

	virtual public int getPersistence()
	{
		return persistence;
	}

	virtual public com.renvonix.os.CredentialAttribute[] getAttributes()
	{
		return attributes;
	}

	virtual public string getTargetAlias()
	{
		return targetAlias;
	}

	virtual public void setTargetAlias()
	{
		targetAlias = targetAlias;
	}

	virtual public string getUserName()
	{
		return userName;
	}

	virtual public void setUserName(string userName)
	{
		this.userName = userName;
	}



    public override string ToString()
    {
		// Eight labelled lines joined by CRLF with no trailing break; persistence and attributes
		// are not printed.
		return
	    	new java.lang.StringBuffer().append("Target Name:     ").append(targetName).append("\r\n").
			     append("UserName:        ").append(userName).append("\r\n").
			     append("Type:            ").append(type).append("\r\n").
			     append("Comment:         ").append(comment).append("\r\n").
			     append("DateLastWritten: ").append(dateLastWritten).append("\r\n").
			     append("TargetAlias:     ").append(targetAlias).append("\r\n").
			     append("PromptNow:       ").append(promptNow).append("\r\n").
			     append("UserNameTarget:  ").append(userNameTarget).ToString();
	}

	[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	[com.ms.vjsharp.cor.JavaFlags(4227077)]
	virtual public System.Object MemberwiseClone()
    {
		com.ms.vjsharp.lang.ObjectImpl.clone(this);
		return base.MemberwiseClone();
	}

	}
}
