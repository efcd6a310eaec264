/*
 * Defines an exception for a user that already exists, built on LException from a message resource
 * key and the User.
 */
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
	/// Thrown when a user already exists.
	/// @version 20001215
	/// </summary>
	public class UserExistsException:LException
	{
		    public readonly User user;

		    /// <summary>
		    /// The same User goes to the base constructor and into the public field, so handlers
		    /// can read which account exists without parsing the message.
		    /// </summary>
		    public UserExistsException(User user):base("CORE_THE_USER_ALREADY_EXISTS", user) { this.user = user; }


		/// <exception cref="CloneNotSupportedException">
		/// </exception>
		public override object MemberwiseClone() {
			ObjectImpl.clone(this);
			object tempObject;
			tempObject = base.MemberwiseClone();
			return tempObject;
		} //--Clone
	} //--UserExistsException
}
