/*
 * Automation wrapper for a drawing session. It adds file export, the sheet selection filter and
 * drawing parameters on top of the shared session base. Each export first checks that the session
 * is valid. It then adds a missing extension, has the workspace write a temporary file with that
 * extension, and copies that file to the requested path. Failures are wrapped and passed to the
 * ExceptionMap handler. While the session is invalid, the accessors return null.
 */
namespace com.renvonix.automation
{
	using System;
	using com.renvonix.drawing.app;
	using com.renvonix.drawing.ui;
	using com.renvonix.engineering;
	using com.renvonix.engineering.ui;
	using com.renvonix.ui;
	using com.renvonix.utils;
	using com.ms.com;
	using com.ms.com.JCW;
	using com.ms.vjsharp.lang;
	using ValreVo;
	using com.renvonix.drawing;

	/**
	 * The Class RenvonixDrawingSession
	 */
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[com.ms.vjsharp.cor.JavaInterfaces("2;ValreVo/IADDrawingSession;com/renvonix/utils/IAdapter;")]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class RenvonixDrawingSession : RenvonixSession, IADDrawingSession, IAdapter
	{
		private RenvonixRoot root;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public RenvonixDrawingSession(RenvonixRoot root, IEngineeringSession session)
			: base(root, session)
		{
		}

		public virtual void ExportBOM(String filename)
		{
			// BOM export always throws a custom automation exception and does nothing else.
			throw ExceptionMap.getSingleton().getCustomException(-2147220729);
		}

		public virtual void ExportDWG(String targetFilename)
		{
			bool OverWrite = true;
			try
			{
				// When the session is invalid, no file is written and no error is raised.
				if (isSessionValid())
				{
					// The extension check ignores case: "plan.DWG" is kept as it is, while "plan"
					// becomes "plan.dwg".
					if (!targetFilename.ToLower().EndsWith("dwg", StringComparison.Ordinal))
					{
						targetFilename = targetFilename + ".dwg";
					}
					
					// The workspace writes to a temporary file, and only that finished file is
					// copied to the target path.
					String tempFile = getTempFileNameWithSameExtn(targetFilename, null, "export");
					((IDrawingSession) session).getWorkspace().exportToAutoCadFile(tempFile, 6, 0, true
						, null);
					// OverWrite is always true here and is passed as the copy's last argument.
					copyFile(tempFile, targetFilename, true, OverWrite);
				}
			}
			catch (Exception e)
			{
				java.lang.Throwable ex = ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(ex);
			}
		}

		public virtual void ExportDXF(String targetFilename)
		{
			bool OverWrite = true;
			try
			{
				if (isSessionValid())
				{
					if (!targetFilename.ToLower().EndsWith("dxf", StringComparison.Ordinal))
					{
						targetFilename = targetFilename + ".dxf";
					}
					
					// DXF export is the same as DWG export except for the third argument to
					// exportToAutoCadFile.
					String tempFile = getTempFileNameWithSameExtn(targetFilename, null, "export");
					((IDrawingSession) session).getWorkspace().exportToAutoCadFile(tempFile, 6, 1, true
						, null);
					copyFile(tempFile, targetFilename, true, OverWrite);
				}
			}
			catch (Exception e)
			{
				java.lang.Throwable ex = ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(ex);
			}
		}

		public virtual void ExportSTEP(String targetFilename)
		{
			bool OverWrite = true;
			try
			{
				if (isSessionValid())
				{
					if (!targetFilename.ToLower().EndsWith("stp", StringComparison.Ordinal))
					{
						targetFilename = targetFilename + ".stp";
					}
					
					// STEP export uses the workspace's saveToSTEP instead of the AutoCAD exporter.
					String tempFile = getTempFileNameWithSameExtn(targetFilename, null, "export");
					((IDrawingSession) session).getWorkspace().saveToSTEP(tempFile);
					copyFile(tempFile, targetFilename, true, OverWrite);
				}
			}
			catch (Exception e)
			{
				java.lang.Throwable ex = ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(ex);
			}
		}

		/// <summary>
		/// The name comes from the workspace and is null while the session is invalid.
		/// </summary>
		public override String get_Name()
		{
			String ret;
			if (this.isSessionValid())
			{
				ret = ((IDrawingSession) this.session).getWorkspace().getName();
			}
			else
			{
				ret = null;
			}
			return ret;
		}

		public override ValreVo.IADParameters get_Parameters()
		{
			try
			{
				// Each call builds a new parameters wrapper around the owned drawing's parameters.
				// It returns null when the session is invalid or the lookup fails.
				if (isSessionValid())
				{
					com.renvonix.drawing.IDrawing drawing = ((IDrawingSession) session).getWorkspace().
						getOwnedDrawing();
					return new RenvonixParameters((RenvonixRoot) get_Root(), this, drawing
						.getParameters());
				}
			}
			catch (Exception e)
			{
				java.lang.Throwable ex = ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(ex);
			}
			return null;
		}

		public override ValreVo.ADObjectSubType get_SessionType()
		{
			return ADObjectSubType.AD_DRAWING;
		}

		public virtual ValreVo.IADDrawingSelectionFilter get_SelectionFilter()
		{
			try
			{
				// Each call creates a new filter. That filter binds to whichever sheet viewer is
				// active at that moment.
				return new RenvonixDrawingSelectionFilter(this);
			}
			catch (Exception ex)
			{
				java.lang.Throwable e = ThrowableWrapper.wrapThrowable(ex);
				ExceptionMap.getSingleton().handleException(e);
			}
			
			return null;
		}

		/// <summary>
		/// Adapter source is the underlying engineering session, not a drawing object.
		/// </summary>
		public override System.Object getSource()
		{
			return getEngineeringSession();
		}

		public override System.String getText()
		{
			return null;
		}

		/// <summary>
		/// Keys are never resolved for drawing sessions; null is always returned.
		/// </summary>
		public override System.Object BindKeyToItem(ref System.Array pKey, ADObjectType objectType)
		{
			return null;
		}
		ValreVo.IADDrawingSelectionFilter ValreVo.IADDrawingSession.SelectionFilter { get { return get_SelectionFilter(); } }
		string ValreVo.IADSession.Name { get { return get_Name(); } }
		ValreVo.IADParameters ValreVo.IADSession.Parameters { get { return get_Parameters(); } }
		ValreVo.ADObjectSubType ValreVo.IADSession.SessionType { get { return get_SessionType(); } }
	}

}
