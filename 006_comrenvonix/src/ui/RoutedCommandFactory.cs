/*
 * Hands out menu commands bound to one StandardBrowser for copy, cut, paste, paste into a sketch,
 * select all, undo and redo. The clipboard commands work through the browser's edit alerter. Copy,
 * cut and paste hand the work to the browser's current GeometryListener instead when that listener
 * declines the default handling. Clipboard data moves through the ClipboardManager singleton. Undo
 * and redo go to the change alerter, and undo first lets an active DesignMediator take over. Copy,
 * cut and paste cast the browser to EngineeringBrowser when built, so they need that type.
 */
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using System;

namespace com.renvonix.ui
{
	
	using ClipboardManager = com.renvonix.engineering.client.ClipboardManager;
	using IBlockClipboardWorkspace = com.renvonix.engineering.IBlockClipboardWorkspace;
	using Alerter = com.renvonix.utils.Alerter;
	using Mediator = com.renvonix.utils.Mediator;
	using StandardChangeAlerter = com.renvonix.utils.StandardChangeAlerter;
	using StandardEditAlerter = com.renvonix.utils.StandardEditAlerter;
	using com.renvonix.design.app;
	using com.renvonix.design.client;
	using com.renvonix.drawing.app;
	using java.util;
	public class RoutedCommandFactory
	{
	
		/// <returns> MenuCommand
		/// </returns>
		public static MenuCommand newCopy(StandardBrowser editor)
		{
			return new CopyCommand(editor);
		}
		
		/// <returns> MenuCommand
		/// </returns>
		public static MenuCommand newCut(StandardBrowser editor)
		{
			return new CutCommand(editor);
		}
		
		/// <returns> MenuCommand
		/// </returns>
		public static MenuCommand newPaste(StandardBrowser editor)
		{
			return new PasteCommand(editor);
		}
		
		/// <returns> MenuCommand
		/// </returns>
		public static MenuCommand newPasteStamper(StandardBrowser editor)
		{
			return new PasteStamperCommand(editor);
		}
		
		/// <returns> MenuCommand
		/// </returns>
		public static MenuCommand newRedo(StandardBrowser editor)
		{
			return new RedoCommand(editor);
		}
		
		/// <returns> MenuCommand
		/// </returns>
		public static MenuCommand newSelectAll(StandardBrowser editor)
		{
			return new SelectAllCommand(editor);
		}
		
		/// <returns> MenuCommand
		/// </returns>
		public static MenuCommand newUndo(StandardBrowser editor)
		{
			return new UndoCommand(editor);
		}
		
		/// <returns> String
		/// </returns>
		private static string getPreferredFormat(StandardEditAlerter alerter)
		{
			string[] formats = ClipboardManager.getSingleton().getPostedFormats();
			for (int i = 0; i < formats.Length; i ++)
			{
				if (alerter.canPaste(formats[i]))
					return formats[i];
			}
			return null;
		}
		
		
		
		public RoutedCommandFactory()
		{
		}
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			// The result of ObjectImpl.clone is not used; the returned object is the shallow copy
			// from base.MemberwiseClone.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		[InnerAttribute]
		[JavaFlags(0x20)]
		public class CopyCommand : MenuCommand
		{
			private com.renvonix.utils.StandardEditAlerter alerter;
			private com.renvonix.ui.directX.GeometryListener listener;
			[JavaFlags(0x10)]
			public readonly StandardBrowser _editor;
			public override void  execute()
			{
				com.fenvovio.jgl.Pair data;
				// A null listener or one that accepts the default copy leaves the work to the
				// alerter; otherwise the listener supplies the data, called with false where
				// CutCommand passes true.
				if (listener == null || listener.canUseDefaultCopy())
					data = alerter.copy();
				else
					data = listener.getCopyData(false);
				ClipboardManager.getSingleton().postData(data);
				alerter.noteChanges();
			}
			public override bool isAvailable()
			{
				// Uses the same listener test as execute, so the enabled state matches the path
				// execute will take.
				return listener == null || listener.canUseDefaultCopy() ? alerter.canCutOrCopy() : listener.canCopy();
			}
			public override Alerter getAlerter()
			{
				return alerter;
			}
			public CopyCommand(StandardBrowser __ref)
			{
				_editor = __ref;
				alerter = _editor.getEditAlerter();
				// The listener is read once here, so the command keeps using it even if the
				// browser's current listener changes later.
				listener = ((com.renvonix.engineering.app.EngineeringBrowser) _editor).getCurrentListener();
			}
		}
		[InnerAttribute]
		[JavaFlags(0x20)]
		public class CutCommand : MenuCommand
		{
			private com.renvonix.utils.StandardEditAlerter alerter;
			private com.renvonix.ui.directX.GeometryListener listener;
			[JavaFlags(0x10)]
			public readonly StandardBrowser _editor;

			public override void  execute()
			{
				com.fenvovio.jgl.Pair data;
				// Same routing as copy, but the alerter cuts and the listener is asked with true.
				if (listener == null || listener.canUseDefaultCopy())
					data = alerter.cut();
				else
					data = listener.getCopyData(true);
				ClipboardManager.getSingleton().postData(data);
				alerter.noteChanges();
			}
			public override bool isAvailable()
			{
				return listener == null || listener.canUseDefaultCopy() ? alerter.canCutOrCopy() : listener.canCut();
			}
			public override Alerter getAlerter()
			{
				return alerter;
			}
			public CutCommand(StandardBrowser __ref)
			{
				_editor = __ref;
				alerter = _editor.getEditAlerter();
				listener = ((com.renvonix.engineering.app.EngineeringBrowser) _editor).getCurrentListener();
			}
		}
		[InnerAttribute]
		[JavaFlags(0x20)]
		public class PasteCommand : MenuCommand
		{
			private com.renvonix.utils.StandardEditAlerter alerter;
			private com.renvonix.ui.directX.GeometryListener listener;
			[JavaFlags(0x10)]
			public readonly StandardBrowser _editor;

			public override void  execute()
			{
				// The format comes from the listener only when it declines default copy. Who
				// receives the data is decided separately by canUseDefaultPaste, so a listener
				// that keeps default copy but declines default paste gets data in the alerter's
				// preferred format.
				string format = listener == null || listener.canUseDefaultCopy() ? getPreferredFormat(alerter) : listener.getPasteFormat();
				if (format != null)
				{
					object data = ClipboardManager.getSingleton().getPostedData(format);
					// A missing format or no data posted under it makes execute do nothing.
					if (data != null)
					{
						if (listener != null && !listener.canUseDefaultPaste())
							listener.pasteObjects(format,data);
						else
							alerter.paste(data);
					}
				}
			}
			public override bool isAvailable()
			{
				// Available when a listener that declines default copy can paste, or otherwise
				// when some posted format suits the alerter.
				return listener != null && !listener.canUseDefaultCopy() ? listener.canPaste() : getPreferredFormat(alerter) != null;
			}
			public override Alerter getAlerter()
			{
				return alerter;
			}
			public PasteCommand(StandardBrowser __ref)
			{
				_editor = __ref;
				alerter = _editor.getEditAlerter();
				listener = ((com.renvonix.engineering.app.EngineeringBrowser) _editor).getCurrentListener();
			}
		}
		[InnerAttribute]
		[JavaFlags(0x20)]
		public class PasteStamperCommand : MenuCommand
		{
			private com.renvonix.utils.StandardEditAlerter alerter;
			[JavaFlags(0x10)]
			public readonly StandardBrowser _editor;

			public override void  execute()
			{
				// The format is always chosen by the alerter here, whatever listener the browser
				// has; the listener is looked up only once data is found.
				string format = getPreferredFormat(alerter);
				if (format != null)
				{
					object data = ClipboardManager.getSingleton().getPostedData(format);
					if (data != null)
					{
						com.renvonix.engineering.app.EngineeringBrowser editor = (com.renvonix.engineering.app.EngineeringBrowser) _editor;
						directX.GeometryListener listener = editor.getCurrentListener();
						// A DrawingViewListener takes the data directly. Otherwise, with a block
						// listener present, the data must be an IBlockClipboardWorkspace, and the
						// sketch paste plugin starts only when it has entities to paste.
						if (listener is DrawingViewListener)
							listener.pasteObjects(format,data);
						else
						{
							if (editor.getBlockListener() != null)
							{
								IBlockClipboardWorkspace workspace = (IBlockClipboardWorkspace) data;
								if (workspace.hasEntitiesToPaste())
									editor.activateSketchPastePlugin(workspace);
							}
							else
								alerter.paste(data);
						}
					}
				}
			}
			public override bool isAvailable()
			{
				return getPreferredFormat(alerter) != null;
			}

			public override Alerter getAlerter()
			{
				return alerter;
			}
			public PasteStamperCommand(StandardBrowser __ref)
			{
				_editor = __ref;
				alerter = _editor.getEditAlerter();
			}
		}
		[InnerAttribute]
		[JavaFlags(0x20)]
		public class RedoCommand : MenuCommand
		{
			private com.renvonix.utils.StandardChangeAlerter alerter;
			[JavaFlags(0x10)]
			public readonly StandardBrowser _editor;

			public override void  execute()
			{
				alerter.redo();
			}
			public override bool isAvailable()
			{
				return alerter.canRedo();
			}
			public override Alerter getAlerter()
			{
				return alerter;
			}
			public RedoCommand(StandardBrowser __ref)
			{
				_editor = __ref;
				alerter = _editor.getChangeAlerter();
			}
		}
		[InnerAttribute]
		[JavaFlags(0x20)]
		public class SelectAllCommand : MenuCommand
		{
			[JavaFlags(0x10)]
			public readonly StandardBrowser _editor;
			public override void  execute()
			{
				// execute does nothing when canSelectAll is false, even if it is called without
				// checking availability first.
				if (isAvailable())
					_editor.selectAll();
			}

			public override bool isAvailable()
			{
				return _editor.canSelectAll();
			}

			public override Alerter getAlerter()
			{
				// The change alerter is fetched from the browser on each call rather than stored.
				return _editor.getChangeAlerter();
			}

			public SelectAllCommand(StandardBrowser __ref)
			{
				_editor = __ref;
			}
		}
		[InnerAttribute]
		[JavaFlags(0x20)]
		public class UndoCommand : MenuCommand
		{
			private com.renvonix.utils.StandardChangeAlerter alerter;
			[JavaFlags(0x10)]
			public readonly StandardBrowser _editor;

			public override void  execute()
			{
				// Only a DesignEditor whose context has an active mediator that returns true from
				// overrideUndo skips the alerter's undo; every other browser goes straight to
				// alerter.undo.
				if (_editor is DesignEditor)
				{
					DesignContext context = ((DesignEditor) _editor).getContext();
					DesignMediator mediator = context.getCurrentMediator();
					if (mediator != null && mediator.isActive() && mediator.overrideUndo())
						return ;
				}
				alerter.undo();
			}
			public override bool isAvailable()
			{
				// Availability depends only on the alerter, so the command can be enabled even
				// when a mediator will take over the undo.
				return alerter.canUndo();
			}
			public override Alerter getAlerter()
			{
				return alerter;
			}
			public UndoCommand(StandardBrowser __ref)
			{
				_editor = __ref;
				alerter = _editor.getChangeAlerter();
			}
		}
	}
}
