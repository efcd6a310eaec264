/*
 * Defines an exception that derives directly from java.lang.Throwable and adds no fields. It has
 * only the implicit parameterless constructor, so it carries no message, and its clone override
 * returns a shallow copy.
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
    public class UserCannotChangePasswordException:java.lang.Throwable
    {

		/// <exception cref="CloneNotSupportedException">
		/// </exception>
		public override object MemberwiseClone() {
			ObjectImpl.clone(this);
			object tempObject;
			tempObject = base.MemberwiseClone();
			return tempObject;
		} //--Clone
    }
}
