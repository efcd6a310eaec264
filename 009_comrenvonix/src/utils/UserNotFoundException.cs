using System;

using java.io;
using com.renvonix.utils;
using com.renvonix.addin;
using com.renvonix.bridgeserver;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.executive.MemberOf2;
using com.renvonix.executive.test;
using com.renvonix.executive.translation;
using com.renvonix.executive.xchg;
using com.renvonix.geometry;
using com.renvonix.math;
using com.renvonix.ontology;
using com.renvonix.opengl;
using com.renvonix.querybuilder2;
using com.renvonix.rationalmodel;
using com.renvonix.rationalmodel.document;
using com.renvonix.rationalmodel.user;
using com.renvonix.rationalmodel.user.api;
using com.renvonix.server2.blackboard;
using com.renvonix.server2.mts;
using com.renvonix.sketch;
using com.renvonix.sketch.engine;
using com.renvonix.solver;
using com.renvonix.steel;
using com.renvonix.tessellator;
using com.renvonix.tessellator.local;
using com.renvonix.tools;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.html;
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
		    /// <summary>
		    /// The User built from the name that was looked up; set by a constructor taking a User.
		    /// </summary>
		    public readonly User user;

		    /// <summary>
		    /// The name is parsed as "domain\\name" by the single-string User constructor, so its
		    /// case is kept as given.
		    /// </summary>
		    public UserNotFoundException(System.String userName):this(new User(userName)) { }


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
