using System;

using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

namespace com.renvonix.parametrics
{
	// ==============================================================================
	/// <summary> A serializable data holder class to store the values read from the data store
	/// and the extrnal driver which is associated with the data store and value.
	/// 
	/// </summary>
	[Serializable]
	public class DrivenParameterDataHolder
	{
		/// <summary>
		/// Pairs a value read from the data store with the external driver tied to that store and
		/// value; either one may be null.
		/// </summary>
		private System.Object parameterValue;
		private ExternalParameterDriver externalDriver;

		// ---------------------------------------------------------------------------
		public DrivenParameterDataHolder(System.Object parameterValue, ExternalParameterDriver externalDriver)
		{
			// Both references are kept as given, so callers share the same value and driver
			// objects with this holder.
			this.parameterValue = parameterValue;
			this.externalDriver = externalDriver;
		}

		// ---------------------------------------------------------------------------
		public virtual System.Object getParameterValue()
		{
			/// <summary> Gets the value read from the data store for the parameter.
			/// 
			/// </summary>
			System.Object v;
			
			v = this.parameterValue;
			return v;
		}

		// ---------------------------------------------------------------------------
		public virtual ExternalParameterDriver getExternalDriver()
		{
			/// <summary> Gets the external driver.
			/// 
			/// </summary>
			ExternalParameterDriver e;
			
			e = this.externalDriver;
			return e;
		}

		/// &#64;exception java.lang.CloneNotSupportedException 
		// ==============================================================================
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			// The clone is shallow, so the value and the driver are shared with the original.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		// ==============================================================================
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	} // class DrivenParameterDataHolder

} // package com.renvonix.parametrics
