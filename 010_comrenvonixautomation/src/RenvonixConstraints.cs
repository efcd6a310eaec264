using System.Runtime.InteropServices;
using System.ComponentModel.Design;
using com.ms.vjsharp;
using com.fenvovio.jgl;
using java.util;
using java.lang;
using System.Windows.Forms;
using com.renvonix;
using com.renvonix.io;
using com.renvonix.solids;
using com.renvonix.solids.objectModel;
using com.renvonix.assembly.objectModel;
using com.renvonix.automation;
using com.renvonix.automation.context;
using com.renvonix.automation.data;
using com.renvonix.automation.data.io;
using com.renvonix.automation.data.io.library;
using com.renvonix.automation.ServerServices;
using com.renvonix.utils;
using com.renvonix.net;
using com.renvonix.rendering;
using com.renvonix.units;
using com.renvonix.acisserver;
using com.renvonix.constraints;
using com.renvonix.constraints.codes;
using com.renvonix.modeeps;
using com.renvonix.core;
using com.renvonix.database;
using com.renvonix.parametrics;
using com.renvonix.design;
using com.renvonix.design.stp;
using com.renvonix.design.sketch;
using com.renvonix.design.sketchXYZ;
using com.renvonix.design.exceptions;
using com.renvonix.api;
using ValreVo;
using com.renvonix.interfaces;
using com.renvonix.mathengine;
using com.renvonix.licensing;
using com.renvonix.obnofen;
using com.renvonix.obnofen.exception;

namespace com.renvonix.automation
{
	/// <summary>
	/// COM wrapper for a tangent-inside assembly constraint; the offset is the shared constraint
	/// parameter from the base class.
	/// </summary>
	[ComVisible(true), ClassInterface(ClassInterfaceType.None)]
	public class RenvonixTangentInsideConstraint : RenvonixAssemblyConstraint, ValreVo.IADTangentInsideConstraint
	{
		public RenvonixTangentInsideConstraint(RenvonixRoot root, RenvonixAssemblySession session, IDesignMating dsnMating) : 
			base(root, session, dsnMating)
		{
		}

		public virtual IADParameter get_Offset()
		{
			IADParameter returnValue = getParameter();
			return returnValue;
		}
	}

	/// <summary>
	/// COM wrapper for a tangent-outside assembly constraint, shaped like the inside variant and
	/// differing only in the COM interface it exposes.
	/// </summary>
	[ComVisible(true), ClassInterface(ClassInterfaceType.None)]
	public class RenvonixTangentOutsideConstraint : RenvonixAssemblyConstraint, ValreVo.IADTangentOutsideConstraint
	{
		public RenvonixTangentOutsideConstraint(RenvonixRoot root, RenvonixAssemblySession session, IDesignMating dsnMating) : 
			base(root, session, dsnMating)
		{
		}

		public virtual IADParameter get_Offset()
		{
			IADParameter returnValue = getParameter();
			return returnValue;
		}
	}
}
