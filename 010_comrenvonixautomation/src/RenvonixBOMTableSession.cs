/*
 * Wraps an engineering BOM table session as an IADBOMTableSession COM object on top of
 * RenvonixSession, which supplies the session field and helpers such as isSessionValid, temp-file
 * naming and copyFile. Live work casts that inherited session to IBOMTableSession and goes through
 * its BOM table workspace: ExportBOM writes a CSV, get_Name reads the workspace name, and
 * get_Parameters walks from the workspace to the owning design's parameters. Errors caught in try
 * blocks are wrapped and passed to the ExceptionMap singleton rather than rethrown here. The table
 * layout getters throw a ComFailException, and the NET callable wrapper is built once and cached.
 */
#region Using directives

using System;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.ms.wfc.html;
using System.ComponentModel;
using System.Runtime.InteropServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.com;
#endregion

namespace com.renvonix.automation
{
	/// <summary>
	///    Represents a
	///    BOM Table Session
	///    .
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	[JavaInterfacesAttribute("4;com/ms/com/IUnknown;ValreVo/IADBOMTableSession;com/renvonix/utils/IAdapter;com/ms/vjsharp/com/ICOMAccessable;")]
	public class RenvonixBOMTableSession : RenvonixSession, com.ms.com.IUnknown, ValreVo.IADBOMTableSession, com.renvonix.utils.IAdapter, com.ms.vjsharp.com.ICOMAccessable
	{

		private RenvonixRoot root;

		/// <summary>
		/// Cache for the wrapper returned by getNETCallableWrapper; null until the first call, and
		/// non-serialized so a serialized copy starts without it.
		/// </summary>
		[NonSerializedAttribute()]
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		[JavaFlags(32898)]
		private object _ncw_obj = null;

		/// <summary>
		/// Hands both arguments to RenvonixSession; the session field used by the methods below is
		/// the inherited one.
		/// </summary>
		[JavaFlags(0)]
		public RenvonixBOMTableSession(RenvonixRoot root, com.renvonix.engineering.IEngineeringSession session)
			: base(root, session)
		{
		}

		/// <summary>
		///    Export BOM Table to a CSV
		///    .
		/// </summary>
		public virtual void ExportBOM(string targetFilename, bool includeHiddenRows)
		{
			// Fixed to true, so copyFile is always asked to replace an existing target file.
			bool overWrite = true;
			try
			{
				// If isSessionValid returns false, nothing is exported and this method raises no
				// error.
				if (isSessionValid())
				{
					// The test is case-insensitive and checks only the last three characters, so
					// "bom.CSV" and "bomcsv" are kept as given while "bom.txt" becomes
					// "bom.txt.csv".
					if (!StringImpl.endsWith(StringImpl.toLowerCase(targetFilename), "csv"))
					{
						targetFilename = (new java.lang.StringBuffer(targetFilename)).append(".csv").ToString();
					}
					// The engine writes to a temporary file with the same extension, named by the
					// inherited helper, and only copyFile writes to the caller's path.
					string tempFileName = getTempFileNameWithSameExtn(targetFilename, null, "export");
					((com.renvonix.BOM.IBOMTableSession)session).getBOMTableWorkspace().exportToCSVFile(tempFileName, includeHiddenRows);
					copyFile(tempFileName, targetFilename, true, overWrite);
				}
			}
			catch (Exception throwable)
			{
				// Any exception, including a failed cast of session, is wrapped as a Java
				// Throwable and given to the ExceptionMap singleton; whether the caller then sees
				// an error depends on handleException.
				java.lang.Throwable throwable1 = ThrowableWrapper.wrapThrowable(throwable);
				ExceptionMap.getSingleton().handleException(throwable1);
			}
		}

		/// <summary>
		///    Export BOM Table in STEP format
		///    .
		///    
		///    
		///    <b>This function is not yet implemented</b>
		/// </summary>
		public virtual void ExportSTEP(string filename)
		{
			// Throws the ExceptionMap custom exception for this code without looking at the
			// session or the filename.
			throw ExceptionMap.getSingleton().getCustomException(-2147220729);
		}

		public virtual ValreVo.ADBOMTableStyle get_Style()
		{
			// This getter and the others down to get_IsBottomUpDisplay each throw a
			// ComFailException with the same code, and so do the interface properties that forward
			// to them.
			throw new ComFailException(-2147467263);
		}

		public virtual int get_ColumnCount()
		{
			throw new ComFailException(-2147467263);
		}

		public virtual int get_RowCount()
		{
			throw new ComFailException(-2147467263);
		}

		/// <summary>
		/// The onlyVisibleOnes flag is not read before the throw; Rows below behaves the same way.
		/// </summary>
		public virtual ValreVo.IADBOMColumns Columns(bool onlyVisibleOnes)
		{
			throw new ComFailException(-2147467263);
		}

		public virtual ValreVo.IADBOMRows Rows(bool onlyVisibleOnes)
		{
			throw new ComFailException(-2147467263);
		}

		public virtual double get_HeaderRowHeight()
		{
			throw new ComFailException(-2147467263);
		}

		public virtual ValreVo.IADDataFont get_HeaderFont()
		{
			throw new ComFailException(-2147467263);
		}

		public virtual int get_HeaderFontColor()
		{
			throw new ComFailException(-2147467263);
		}

		public virtual ValreVo.IADDataFont get_DataFont()
		{
			throw new ComFailException(-2147467263);
		}

		public virtual int get_DataFontColor()
		{
			throw new ComFailException(-2147467263);
		}

		public virtual string Value(int rowIndex, int columnIndex)
		{
			throw new ComFailException(-2147467263);
		}

		public virtual bool get_IsBottomUpDisplay()
		{
			throw new ComFailException(-2147467263);
		}

		public override string get_Name()
		{
			// A null session raises the ExceptionMap custom exception for this code before the
			// cast, so the workspace lookup never runs on null.
			if (session == null)
			{
				throw ExceptionMap.getSingleton().getCustomException(-2147220979);
			}
			// There is no try block here, so an exception from the cast or the workspace call
			// reaches the caller unwrapped, unlike in ExportBOM.
			return ((com.renvonix.BOM.IBOMTableSession)session).getBOMTableWorkspace().getName();
		}

		public override ValreVo.IADParameters get_Parameters()
		{
			com.renvonix.design.IDesign design = null;
			try
			{
				// The chain goes from the BOM table workspace to its owned BOM table, then to that
				// table's design workspace and the design it owns, so the parameters returned
				// belong to the design.
				design = ((com.renvonix.BOM.IBOMTableSession)session).getBOMTableWorkspace().getOwnedBOMTable().getDesignWorkspace().getOwnedDesign();
				return new RenvonixParameters((RenvonixRoot)get_Root(), this, design.getParameters());
			}
			catch (Exception throwable)
			{
				java.lang.Throwable throwable1 = ThrowableWrapper.wrapThrowable(throwable);
				ExceptionMap.getSingleton().handleException(throwable1);
			}
			// Reached only when the chain or the RenvonixParameters constructor throws and
			// handleException returns normally; the COM caller then gets null.
			return null;
		}

		public override ValreVo.ADObjectSubType get_SessionType()
		{
			if (session == null)
			{
				throw ExceptionMap.getSingleton().getCustomException(-2147220979);
			}

            // The subtype is constant once the null check passes and does not depend on the
            // engineering session.
            ValreVo.ADObjectSubType ADPart = ValreVo.ADObjectSubType.ADSession_BOMTable;
			return ADPart;
		}

		public override object getSource()
		{
			// The IAdapter source is the engineering session from the base class, not the BOM
			// workspace.
			return getEngineeringSession();
		}

		public override string getText()
		{
			return null;
		}

		/// <summary>
		/// Returns null for every key and object type, so no item is bound through this session.
		/// </summary>
		public override object BindKeyToItem(ref Array pKey, ValreVo.ADObjectType objectType)
		{
			return null;
		}

		[JavaFlags(32769)]
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public override object getNETCallableWrapper()
		{
			// Built on the first call and reused afterwards, so all callers get the same wrapper
			// instance for this session.
			if (_ncw_obj == null)
			{
				_ncw_obj = new RenvonixBOMTableSession_NCW(this);
			}
			return _ncw_obj;
		}
		/// <summary>
		/// The IADBOMTableSession properties forward to the throwing getters above, while the three
		/// IADSession ones reach the overridden get_Name, get_Parameters and get_SessionType.
		/// </summary>
		int ValreVo.IADBOMTableSession.ColumnCount { get { return get_ColumnCount(); } }
		ValreVo.IADDataFont ValreVo.IADBOMTableSession.DataFont { get { return get_DataFont(); } }
		int ValreVo.IADBOMTableSession.DataFontColor { get { return get_DataFontColor(); } }
		ValreVo.IADDataFont ValreVo.IADBOMTableSession.HeaderFont { get { return get_HeaderFont(); } }
		int ValreVo.IADBOMTableSession.HeaderFontColor { get { return get_HeaderFontColor(); } }
		double ValreVo.IADBOMTableSession.HeaderRowHeight { get { return get_HeaderRowHeight(); } }
		bool ValreVo.IADBOMTableSession.IsBottomUpDisplay { get { return get_IsBottomUpDisplay(); } }
		int ValreVo.IADBOMTableSession.RowCount { get { return get_RowCount(); } }
		ValreVo.ADBOMTableStyle ValreVo.IADBOMTableSession.Style { get { return get_Style(); } }
		string ValreVo.IADSession.Name { get { return get_Name(); } }
		ValreVo.IADParameters ValreVo.IADSession.Parameters { get { return get_Parameters(); } }
		ValreVo.ADObjectSubType ValreVo.IADSession.SessionType { get { return get_SessionType(); } }
	}
}
