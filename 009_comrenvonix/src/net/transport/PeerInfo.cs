/*
 * Holds one peer's connection state: how it is reached, the status of the forward and reverse
 * connection tests, and a preferred first protocol read from and saved to the current user's
 * registry. Every accessor is synchronized on the instance, so the two-argument setters act as
 * compare-and-set: they return the prior value and replace it only when it equals the expected
 * one. The first-try protocol is read lazily and falls back to the stream protocol.
 */
using com.renvonix.utils;
using System.Runtime.CompilerServices;
using com.ms.wfc.app;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.win32;
using System;
using com.ms.vjsharp.cor;
using com.ms.wfc.ui;

namespace com.renvonix.net.transport
{
	public sealed class PeerInfo
	{
		/// <summary>
		/// Holds one of the CONNECT_TYPE_ values and starts as unknown.
		/// </summary>
		sbyte connectType;
		[JavaFlags(24)]
		public const sbyte CONNECT_TYPE_UNKNOWN = 0;
		[JavaFlags(24)]
		public const sbyte CONNECT_TYPE_DIRECT = 1;
		[JavaFlags(24)]
		public const sbyte CONNECT_TYPE_ROUTED = 2;
		[JavaFlags(24)]
		public const sbyte TEST_NOT_PERFORMED = 0;
		[JavaFlags(24)]
		public const sbyte TEST_IN_PROGRESS = 1;
		[JavaFlags(24)]
		public const sbyte TEST_PASSED = 2;
		[JavaFlags(24)]
		public const sbyte TEST_FAILED = 3;
		/// <summary>
		/// Both test statuses hold one of the TEST_ values and start at not performed.
		/// </summary>
		sbyte connectTestStatus;
		sbyte reverseConnectTestStatus;
		/// <summary>
		/// Null until getFirstTryProtocol first runs; after that it is never null, because that
		/// method falls back to the stream protocol.
		/// </summary>
		string firstTryProtocol;
		private const string VALUE_FIRST_TRY_PROTOCOL = "FirstTryProtocol";
		
		[JavaFlags(32)]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public sbyte getConnectTestStatus()
		{
				return this.connectTestStatus;
		}
		
		[JavaFlags(32)]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public sbyte getConnectType()
		{
				return this.connectType;
		}
		
		[JavaFlags(32)]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public string getFirstTryProtocol()
		{
			
			// Only the first call reads the registry, and later calls return the cached value even
			// if setFirstTryProtocol has since written a new one.
			if (this.firstTryProtocol == null)
			{
				
				try
				{
						ApplicationContext.getSingleton();
						RegistryKey registryKey = ApplicationContext.getRenvonixRegistryKeyFromCurrentUser(false);
						
						if (registryKey != null)
						{
								string string_Renamed = (string) registryKey.getValue("FirstTryProtocol");
								// The value is checked after trimming, and a bad registry entry is
								// ignored so the default below applies.
								if (string_Renamed != null && Protocols.isValidProtocol(StringImpl.trim(string_Renamed)))
									this.firstTryProtocol = string_Renamed;
						}
					}
					catch (Exception exception)
					{
						// Registry errors are logged rather than thrown, so the caller still gets
						// the default.
						ApplicationContext.getSingleton();
						ApplicationContext.debug("PeerInfo.getFirstTryProtocol: " + ThrowableWrapper.wrapThrowable(exception));
				}
				
				// Reached on a missing key, a missing or invalid value, or an exception.
				if (this.firstTryProtocol == null)
					this.firstTryProtocol = Protocols.STREAM;
			}
			
			return this.firstTryProtocol;
		}
		
		[JavaFlags(32)]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public sbyte getReverseConnectTestStatus()
		{
				return this.reverseConnectTestStatus;
		}
		
		[JavaFlags(32)]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void setConnectTestStatus(sbyte toThis)
		{
				this.connectTestStatus = toThis;
		}
		
		[JavaFlags(32)]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void setConnectType(sbyte toThis)
		{
				this.connectType = toThis;
		}
		
		[JavaFlags(32)]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public sbyte setConnectType(sbyte toThis, sbyte ifIsThis)
		{
				// Example: with connectType 0, setConnectType(1, 0) stores 1 and returns 0. A
				// second identical call sees 1, changes nothing and returns 1. A caller therefore
				// knows it made the change only when the result equals ifIsThis.
				sbyte result = this.connectType;
				if (this.connectType == ifIsThis)
					this.connectType = toThis;
				return result;
		}
		
		[JavaFlags(32)]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public sbyte setConnectTestStatus(sbyte toThis, sbyte ifIsThis)
		{
				sbyte result = this.connectTestStatus;
				if (this.connectTestStatus == ifIsThis)
					this.connectTestStatus = toThis;
				return result;
		}
		
		[JavaFlags(32)]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void setFirstTryProtocol(string protocol)
		{
			
			try
			{
					// An invalid protocol is dropped silently and nothing is written.
					if (Protocols.isValidProtocol(protocol))
					{
						ApplicationContext.getSingleton();
						RegistryKey registryKey = ApplicationContext.getRenvonixRegistryKeyFromCurrentUser(false);
						
						if (registryKey != null)
						{
							// Only the stored value changes; the cached field that
							// getFirstTryProtocol returns stays as it was in this instance.
							registryKey.setValue("FirstTryProtocol", protocol);
							registryKey.close();
						}
					}
				}
				catch (Exception exception)
				{
					ApplicationContext.getSingleton();
					ApplicationContext.debug("PeerInfo.setFirstTryProtocol: " + ThrowableWrapper.wrapThrowable(exception));
			}
		}
		
		[JavaFlags(32)]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void setReverseConnectTestStatus(sbyte toThis)
		{
				this.reverseConnectTestStatus = toThis;
		}
		
		[JavaFlags(32)]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public sbyte setReverseConnectTestStatus(sbyte toThis, sbyte ifIsThis)
		{
				sbyte result = this.reverseConnectTestStatus;
				if (this.reverseConnectTestStatus == ifIsThis)
					this.reverseConnectTestStatus = toThis;
				return result;
		}
		
		public PeerInfo()
		{
				this.connectType = CONNECT_TYPE_UNKNOWN;
				this.connectTestStatus = TEST_NOT_PERFORMED;
				this.reverseConnectTestStatus = TEST_NOT_PERFORMED;
		}
		
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public object MemberwiseClone()
		{
				
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override string ToString()
		{
				return ObjectImpl.jloToString(this);
		}
	}
}
