/*
 * Holds the pair of identifiers that name a source document and the item in it that drives a
 * parameter; it is serializable and can be duplicated through copy.
 */
using System;

using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

namespace com.renvonix.parametrics
{
	// ==============================================================================
	[Serializable]
	public class ExternalParameterDriver
	{
		/// <summary>
		/// Both fields are public and assignable, so callers can change them without going through
		/// the constructor.
		/// </summary>
		[JavaFlags(0)]
		public System.String sourceDocumentID;

		[JavaFlags(0)]
		public System.String sourceItemID;

		// ---------------------------------------------------------------------------
		public ExternalParameterDriver(System.String sourceDocumentID, System.String sourceItemID)
		{
			// The values are stored as given, with no checks, so either may be null.
			this.sourceDocumentID = sourceDocumentID;
			this.sourceItemID = sourceItemID;
		}

		// ---------------------------------------------------------------------------
		public virtual ExternalParameterDriver copy()
		{
			ExternalParameterDriver e;
			
			// The new driver holds the same two string references; since .NET strings are
			// immutable, later changes to either driver's fields do not affect the other.
			e = new ExternalParameterDriver(this.sourceDocumentID, this.sourceItemID);
			return e;
		}

		// ---------------------------------------------------------------------------
		public virtual System.String getSourceDocumentID()
		{
			System.String s;
			
			s = this.sourceDocumentID;
			return s;
		}

		// ---------------------------------------------------------------------------
		public virtual System.String getSourceItemID()
		{
			System.String s;
			
			s = this.sourceItemID;
			return s;
		}

		/// &#64;exception java.lang.CloneNotSupportedException 
		// ==============================================================================
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		// ==============================================================================
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	} // class ExternalParameterDriver

} // package com.renvonix.parametrics
