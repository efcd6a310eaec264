/*
 * Holds the shared settings and services that network components read: the thread pool, clock,
 * control flags, connect timeout, proxy credentials, status handler and performance counter, all
 * fixed at construction. The local peer endpoint is the only mutable piece. A domain server gets
 * it in the constructor, and any other process must call setDomainProcessEndPoint once before
 * getLocalPeerEndPoint can succeed. Message logging is static, so every instance shares one log
 * file, which the constructor opens when a registry value asks for it; onTerminated stops the
 * clock.
 */
using System;
using System.Runtime.CompilerServices;

using com.renvonix.utils;
using com.ms.wfc.app;

namespace com.renvonix.net.core
{

/**
 * NetContext.cs
 *
 * The state type for multithreaded APIs with asynchronous completion.
 */
public sealed class NetContext : NetComponent
{
	/// <summary>
	/// Shared by all instances and guarded by the type-wide lock of the two synchronized static
	/// methods; printer stays null until enableMessageLogging succeeds, which keeps log a no-op
	/// until then.
	/// </summary>
	static java.text.SimpleDateFormat formatter;
	static java.io.PrintWriter printer;

	public readonly int instanceId;
	public readonly ProcessEndPoint contactProcessEndPoint;
	public readonly bool isDomainServer;
	public readonly ThreadPool threadPool;
	public readonly NetClock clock;
	public readonly int controlFlags;
	public readonly int connectTimeout;
	public readonly string proxyUserName;
	public readonly string proxyPassword;
	public readonly PerformanceCounter performanceCounter;
	public readonly IStandardStatusHandler connectStatusHandler;

	private PeerEndPoint localPeerEndPoint;

/**
 * NetContext constructor.
 */
public NetContext(ThreadPool threadPool, bool isDomainServer,
	ProcessEndPoint contactProcessEndPoint, int controlFlags,
	int connectTimeout, string proxyUserName, string proxyPassword,
	IStandardStatusHandler connectStatusHandler)
	: base(threadPool)
{
	// A domain server always uses instance id 0; other processes get a fresh id that
	// setDomainProcessEndPoint later puts into their peer endpoint.
	instanceId = isDomainServer ? 0 : PeerEndPoint.createInstanceId();
	this.contactProcessEndPoint = contactProcessEndPoint;
	this.isDomainServer = isDomainServer;
	this.threadPool = threadPool;
	clock = new NetClock(threadPool);
	this.controlFlags = controlFlags;
	this.connectTimeout = connectTimeout;
	this.proxyUserName = proxyUserName;
	this.proxyPassword = proxyPassword;
	// Putting in a do-nothing handler lets the rest of the code call the handler without checking
	// for null.
	this.connectStatusHandler = connectStatusHandler != null ? connectStatusHandler : new NullStatusHandler();
	performanceCounter = new PerformanceCounter(isDomainServer, contactProcessEndPoint);

	if (isDomainServer)
	{
		// A domain server's peer endpoint needs only its own process endpoint, so it is known at
		// once, and a later setDomainProcessEndPoint call would throw.
		localPeerEndPoint = new PeerEndPoint(contactProcessEndPoint);
	}

	// Reading the log setting is best effort: a missing key, a non-integer value or any other
	// failure is swallowed, so logging setup never makes construction fail.
	try
	{
		RegistryKey key = Registry.CURRENT_USER.getSubKey("Software\\Renvonix, Inc.\\Renvonix Design");
		if (key != null)
		{
			object value = key.getValue("NetLog");
			if (value != null)
			{
				int mask = ((java.lang.Integer)value).intValue();
				// Bit 1 of the mask with orb mode 1 opens the client log, and bit 2 with mode 2
				// opens the server log. The else means at most one opens: with mask 3 in mode 2,
				// the first test fails on the mode and the server log opens.
				if ((mask & 1) == 1 && Orb.getSingleton().getMode() == 1)
				{
					enableMessageLogging("c:\\ClientNet.log");
					log("***** Start Client Session *******************************************");
				}
				else if ((mask & 2) == 2 && Orb.getSingleton().getMode() == 2)
				{
					enableMessageLogging("c:\\ServerNet.log");
					log("***** Start Server Session *******************************************");
				}
			}
		}
	}
	catch (Exception)
	{
	}
}

[MethodImpl(MethodImplOptions.Synchronized)]
public static void enableMessageLogging(string logFilePath)
{
	try
	{
		formatter = new java.text.SimpleDateFormat("hh:mm:ss.SSS");
		formatter.setTimeZone(java.util.TimeZone.getDefault());
		// Calling this again replaces the writer, so later lines go to the newest file.
		printer = new java.io.PrintWriter(new java.io.FileWriter(logFilePath));
	}
	catch (Exception)
	{
	}
}

[MethodImpl(MethodImplOptions.Synchronized)]
public static void log(string logMessage)
{
	try
	{
		if (printer != null)
		{
			// Each line is the local time to the millisecond, two spaces, then the message;
			// flushing after every line keeps the file current if the process ends abruptly.
			string timestamp = formatter.format(new java.util.Date());
			printer.println(timestamp + "  " + logMessage);
			printer.flush();
		}
	}
	catch (Exception)
	{
	}
}

/**
 * getLocalPeerEndPoint method.
 */
public PeerEndPoint getLocalPeerEndPoint()
{
	// Throws rather than returning null while a non-domain-server context is still waiting for
	// setDomainProcessEndPoint.
	if (localPeerEndPoint == null)
	{
		throw new NetException("NetContext.getLocalPeerEndPoint: localPeerEndPoint unknown at this time", false);
	}
	return localPeerEndPoint;
}

/**
 * getProperties method.
 */
public override void getProperties(PropertyTree propertyTree)
{
	if (localPeerEndPoint != null)
	{
		propertyTree.setProperty("Local PeerEndPoint", localPeerEndPoint.ToString());
	}
}

/**
 * setDomainProcessEndPoint method.
 */
public void setDomainProcessEndPoint(ProcessEndPoint domainProcessEndPoint)
{
	if (localPeerEndPoint != null)
	{
		throw new NetException("NetContext.getLocalPeerEndPoint: localPeerEndPoint has already been set", false);
	}
	// Combines the contact process endpoint, the domain's process endpoint and this context's
	// instance id; the check above allows this only once.
	localPeerEndPoint = new PeerEndPoint(contactProcessEndPoint, domainProcessEndPoint, instanceId);
}

/**
 * onTerminated method.
 */
public override void onTerminated(TerminatedEvent terminatedEvent)
{
	clock.terminate();
}

/// <summary>
/// Ignores every setting and answers every query with zero or false; only wait does real work.
/// </summary>
private class NullStatusHandler : IStandardStatusHandler
{
	public virtual int CancelOneShot { set {} }
	public virtual int DefaultOneShot { set {} }
	public virtual bool Active { set {} }
	public virtual int Handle { get {return 0;} }
	public virtual bool OneShot1Set { get {return false;} }
	public virtual bool OneShot2Set { get {return false;} }
	public virtual bool OneShot3Set { get {return false;} }
	public virtual string OneShot1Text { set {} }
	public virtual string OneShot2Text { set {} }
	public virtual string OneShot3Text { set {} }
	public virtual int Progress1Maximum { set {} }
	public virtual int Progress1Minimum { set {} }
	public virtual string Progress1Text { set {} }
	public virtual int Progress1Value { set {} }
	public virtual string Status1Text { set {} }

	public virtual void addSubstitution(string token, string substitute) {}
	public virtual void clearAll() {}
	public virtual void noteStateChanging(bool isChanging) {}
	public virtual void resetOneShots() {}

	/// <summary>
	/// Polls once a second until the provider reports done or the application is terminating, so a
	/// caller blocks here even with no status display; an interrupted sleep is ignored and the loop
	/// just checks again.
	/// </summary>
	public virtual void wait(IStandardStatusHandler.IWaitUntilProvider waitUntilProvider)
	{
		while (!waitUntilProvider.isDone() && !ApplicationContext.isTerminating())
		{
			try
			{
				java.lang.Thread.sleep(1000L);
			}
			catch (Exception)
			{
			}
		}
	}
}
}

}
