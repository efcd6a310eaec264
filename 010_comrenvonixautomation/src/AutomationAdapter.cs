/*
 * Gives automation clients a host adapter that has no browser: page-related queries return fixed
 * negative answers, and page loads are reported as errors. Its only per-instance state is the user
 * ID and password from the constructor, which getCookie packs into a delimited string.
 */
using System;

using ValreVo;

using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.automation
{

public class AutomationAdapter
{
	public AutomationAdapter(System.String userID, System.String passwd)
	{
		
		this.userID = userID;
		this.passwd = passwd;
	}
	
	
	public virtual bool canLoadPages()
	{
		return false;
	}
	
	public virtual System.String getActionID()
	{
		return null;
	}
	
	/// <summary>
	/// Shared by all instances. No code in this class assigns it, so getBrowserName returns null.
	/// </summary>
	private static System.String browserName;
	
	public virtual System.String getBrowserName()
	{
		return AutomationAdapter.browserName;
	}
	
	public virtual int getBrowserHandle()
	{
		return 0;
	}
	
	public virtual System.String getCallerID()
	{
		return "";
	}
	
	private System.String userID;
	private System.String passwd;
	
	public virtual System.String getCookie()
	{
		// The value is built as beginUID|, user ID, |endUID, beginPWD|, password, |endPWD. For
		// user u and password p the result is beginUID|u|endUIDbeginPWD|p|endPWD, and a null ID or
		// password becomes an empty segment.
		System.String beginUID = com.ms.vjsharp.lang.StringImpl.createString("beginUID|");
		System.String endUID = com.ms.vjsharp.lang.StringImpl.createString("|endUID");
		System.String beginPWD = com.ms.vjsharp.lang.StringImpl.createString("beginPWD|");
		System.String endPWD = com.ms.vjsharp.lang.StringImpl.createString("|endPWD");
		return beginUID + userID + endUID + beginPWD + passwd + endPWD;
	}
	
	public virtual bool inBrowser()
	{
		return false;
	}
	
	public virtual bool isBrowserClosed()
	{
		return false;
	}
	
	public virtual void  loadNewPage(System.String location, System.String callerID, bool newWindow)
	{
		// Both overloads ignore their arguments and report through ErrorHandling.errorFound rather
		// than loading anything.
		ErrorHandling.errorFound("Automation adapter cannot load pages");
	}
	
	public virtual void  loadNewPage(System.String location)
	{
		ErrorHandling.errorFound("Application cannot load pages");
	}
	
	public virtual void  setTitle(System.String title)
	{
	}
	
	/// <exclude />
	[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	public virtual System.Object MemberwiseClone()
	{
		ObjectImpl.clone(this);
		return base.MemberwiseClone();
	}
	
	/// <exclude />
	public override System.String ToString()
	{
		return ObjectImpl.jloToString(this);
	}
} // end of class

}
