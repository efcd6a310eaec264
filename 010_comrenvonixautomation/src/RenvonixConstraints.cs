/*
 * Exposes assembly mating constraints of the tangent-inside and tangent-outside kinds as
 * COM-visible automation objects. Each class hands its root, session and mating to the base
 * constraint and reports its offset as whatever parameter the base getParameter returns, both
 * through a public get_Offset and through the explicit interface Offset property that calls it.
 */
using System.Runtime.InteropServices;
using System.ComponentModel.Design;
using com.ms.vjsharp;
using com.fenvovio.jgl;
using java.util;
using java.lang;
using System.Windows.Forms;
using com.renvonix;
using com.renvonix.automation;
using com.renvonix.utils;
using com.renvonix.net;
using com.renvonix.database;
using com.renvonix.parametrics;
using com.renvonix.design;
using com.renvonix.design.sketchXYZ;
using ValreVo;

namespace com.renvonix.automation
{
	[ComVisible(true), ClassInterface(ClassInterfaceType.None)]
	public class RenvonixTangentInsideConstraint : RenvonixAssemblyConstraint, ValreVo.IADTangentInsideConstraint
	{
		public RenvonixTangentInsideConstraint(RenvonixRoot root, RenvonixAssemblySession session, IDesignMating dsnMating) : 
			base(root, session, dsnMating)
		{
		}

		/// <summary>
		/// Overriding this virtual method also changes what the COM Offset property returns, since
		/// that property only forwards here.
		/// </summary>
		public virtual IADParameter get_Offset()
		{
			return getParameter();
		}
		ValreVo.IADParameter ValreVo.IADTangentInsideConstraint.Offset { get { return get_Offset(); } }
	}

	[ComVisible(true), ClassInterface(ClassInterfaceType.None)]
	public class RenvonixTangentOutsideConstraint : RenvonixAssemblyConstraint, ValreVo.IADTangentOutsideConstraint
	{
		public RenvonixTangentOutsideConstraint(RenvonixRoot root, RenvonixAssemblySession session, IDesignMating dsnMating) : 
			base(root, session, dsnMating)
		{
		}

		public virtual IADParameter get_Offset()
		{
			return getParameter();
		}
		ValreVo.IADParameter ValreVo.IADTangentOutsideConstraint.Offset { get { return get_Offset(); } }
	}
}
