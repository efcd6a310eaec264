/*
 * Defines an exception for a missing user, with a literal message built from the User's text form
 * and the User kept in a public read-only field.
 */
using System;

using java.io;
using com.renvonix.utils;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using java.util;
using com.ms.vjsharp.lang;
namespace com.renvonix.utils
{
	/// <summary>
	/// Thrown when a user isn't found.
	/// @version 20001215
	/// </summary>
	public partial class UserNotFoundException:LException
	{
		    public readonly User user;

		    /// <summary>
		    /// The name is parsed by User's one-argument constructor, so "CORP\Bob" gives domain
		    /// "CORP", name "bob" and the message "User not found: CORP\bob".
		    /// </summary>
		    public UserNotFoundException(System.String userName):this(new User(userName)) { }

		    public UserNotFoundException(User user):base("User not found: " + user, false) { this.user = user; }


		/// <exception cref="CloneNotSupportedException">
		/// </exception>
		public override object MemberwiseClone() {
			ObjectImpl.clone(this);
			object tempObject;
			tempObject = base.MemberwiseClone();
			return tempObject;
		} //--Clone
	} //--UserNotFoundException
}
