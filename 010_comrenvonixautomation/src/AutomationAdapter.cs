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
		bool canLoadPages = false;
		return canLoadPages;
	}
	
	public virtual System.String getActionID()
	{
		System.String actionID = null;
		return actionID;
	}
	
	private static System.String browserName;
	
	public virtual System.String getBrowserName()
	{
		System.String browserName = AutomationAdapter.browserName;
		return browserName;
	}
	
	public virtual int getBrowserHandle()
	{
		int browserHandle = 0;
		return browserHandle;
	}
	
	public virtual System.String getCallerID()
	{
		System.String callerID = "";
		return callerID;
	}
	
	private System.String userID;
	private System.String passwd;
	
	public virtual System.String getCookie()
	{
		System.String beginUID = com.ms.vjsharp.lang.StringImpl.createString("beginUID|");
		System.String endUID = com.ms.vjsharp.lang.StringImpl.createString("|endUID");
		System.String beginPWD = com.ms.vjsharp.lang.StringImpl.createString("beginPWD|");
		System.String endPWD = com.ms.vjsharp.lang.StringImpl.createString("|endPWD");
		System.String cookies = beginUID + userID + endUID + beginPWD + passwd + endPWD;
		return cookies;
	}
	
	public virtual bool inBrowser()
	{
		bool inBrowser = false;
		return inBrowser;
	}
	
	public virtual bool isBrowserClosed()
	{
		bool isBrowserClosed = false;
		return isBrowserClosed;
	}
	
	public virtual void  loadNewPage(System.String location, System.String callerID, bool newWindow)
	{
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
		System.Object clone = base.MemberwiseClone();
		return clone;
	}
	
	/// <exclude />
	public override System.String ToString()
	{
		System.String jlo_toString = ObjectImpl.jloToString(this);
		return jlo_toString;
	}
} // end of class

}
