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
    /// Derives straight from Throwable with no message or resource ID, unlike the other user
    /// exceptions here.
    /// </summary>
    public class UserCannotChangePasswordException:java.lang.Throwable
    {

		/// <exception cref="CloneNotSupportedException">
		/// </exception>
		public override object MemberwiseClone() {
			// The Java clone check runs first; the copy is shallow, so any state held by the base
			// Throwable is shared.
			ObjectImpl.clone(this);
			object tempObject;
			tempObject = base.MemberwiseClone();
			return tempObject;
		} //--Clone
    }
}
