/*
 * Fixed string keys that name search criteria: creation, modification, access and check-out time
 * ranges, item size bounds and item name, plus a wildcard search string.
 */
using System;

using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

namespace com.renvonix.repository
{
	// ==============================================================================
	/// <summary> Constants to be used by SearchTab, SearchPanel and RepositorySearch.
	/// Different panels will be created depending on the searchType.
	/// 
	/// </summary>
	public class RenvonixSearchConstants
	{
		/// <summary>
		/// Time criteria come in FROM and TO pairs, and each of these keys has its own name as its
		/// value; being public const, the values are compiled into the calling code, so changing
		/// one means rebuilding every user.
		/// </summary>
		public const System.String ITEM_CREATION_TIME_FROM = "ITEM_CREATION_TIME_FROM";
		public const System.String ITEM_CREATION_TIME_TO = "ITEM_CREATION_TIME_TO";
		public const System.String ITEM_LAST_MODIFIED_TIME_FROM = "ITEM_LAST_MODIFIED_TIME_FROM";
		public const System.String ITEM_LAST_MODIFIED_TIME_TO = "ITEM_LAST_MODIFIED_TIME_TO";
		public const System.String ITEM_LAST_ACCESSED_TIME_FROM = "ITEM_LAST_ACCESSED_TIME_FROM";
		public const System.String ITEM_LAST_ACCESSED_TIME_TO = "ITEM_LAST_ACCESSED_TIME_TO";
		public const System.String ITEM_CHECKED_OUT_TIME_FROM = "ITEM_CHECKED_OUT_TIME_FROM";
		public const System.String ITEM_CHECKED_OUT_TIME_TO = "ITEM_CHECKED_OUT_TIME_TO";
		/// <summary>
		/// The only key whose value differs from its constant's name, so code matching on the
		/// string must use the value, not the name.
		/// </summary>
		public const System.String ITEM_NAME = "__ItemName";
		public const System.String ITEM_SIZE_LESS_THAN = "ITEM_SIZE_LESS_THAN";
		public const System.String ITEM_SIZE_GREATER_THAN_EQUAL_TO = "ITEM_SIZE_GREATER_THAN_EQUAL_TO";
		public const System.String WILD_CARD_SEARCH_STRING = "*";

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
	} // class RenvonixSearchConstants

} // package com.renvonix.repository
