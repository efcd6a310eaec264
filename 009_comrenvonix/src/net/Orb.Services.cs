using com.renvonix.net.dom;
using com.renvonix.utils;

namespace com.renvonix.net
{
	/// <summary>
	/// The Orb's service half: creating the services named in the settings, finding bound objects
	/// by marker, and bringing objects into this process.
	/// </summary>
	public sealed partial class Orb
	{
		/// <summary>
		/// Creates the service of the named class, with its string parameters when it takes them,
		/// hands it the busy body context, binds it under the marker and then lets it finish its
		/// initialization, so services started earlier can already be looked up.
		/// </summary>
		public IRemote createService(IBusyBodyContextObject busyBodyContext, System.String className, System.String marker, System.String[] parameters)
		{
			try
			{
				System.Type type = java.lang.Class.ToType(java.lang.Class.forName(className));
				System.Reflection.ConstructorInfo withParameters = type.GetConstructor(new System.Type[] { typeof(System.String[]) });
				IRemote service = (IRemote)(withParameters != null
					? withParameters.Invoke(new object[] { parameters != null ? parameters : new System.String[0] })
					: System.Activator.CreateInstance(type));
				if (service is ServiceAdapter)
				{
					((ServiceAdapter)service).setBusyBodyContextObject(busyBodyContext);
				}
				bind(service, marker);
				if (service is ServiceAdapter)
				{
					((ServiceAdapter)service).initializeService();
				}
				return service;
			}
			catch (OrbException orbException)
			{
				throw orbException;
			}
			catch (System.Exception exception)
			{
				if (exception is System.Reflection.TargetInvocationException && exception.InnerException != null)
				{
					exception = exception.InnerException;
				}
				throw new OrbException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
			}
		}

		/// <summary>
		/// Connects on the caller's thread, as configured, and returns once connected; a failure is
		/// thrown to the caller.
		/// </summary>
		private void connectForeground()
		{
			connectInternal();
		}

		/// <summary>
		/// Takes the Orb offline, closing its Net; the caller then drops the singleton.
		/// </summary>
		private void destruct()
		{
			configureForOffline();
		}

		/// <summary>
		/// Finds the object bound under the marker: in this process when the peer end point is
		/// null or this process's own, otherwise through the Net at that peer. Gives null when
		/// nothing is bound there.
		/// </summary>
		public IRemote lookup(PeerEndPoint peerEndPoint, System.String marker)
		{
			Net net = connectState.getNet();
			if (peerEndPoint == null || peerEndPoint.Equals(selfPeerEndPoint))
			{
				IRemote local = (IRemote)localBoundObjectMap.get(marker);
				if (local != null || net == null)
				{
					return local;
				}
				peerEndPoint = net.getLocalPeerEndPoint();
			}
			if (net == null)
			{
				throw new OrbException("Not connected: " + peerEndPoint, false);
			}
			return net.lookupObject(peerEndPoint, marker);
		}

		/// <summary>
		/// Brings a remote object into this process; an object already here is left as it is.
		/// </summary>
		public void moveObjectLocal(IRemote remoteObject)
		{
			if (isLocalObject(remoteObject))
			{
				return;
			}
			Net net = connectState.getNet();
			if (net == null)
			{
				throw new OrbException("Not connected", false);
			}
			net.moveObjectLocal(remoteObject);
		}
	}
}
