/*
 * Offers an insert-surface menu command and the scene listener it starts. execute creates an
 * InsertSurfaceListener on the editor's active scene viewer. That listener takes the
 * insert-surface mediator from the viewer's context, passes it to the PreviewTopologyListener base
 * and activates itself. isAvailable requires the advanced part modeling permission, and for
 * assemblies also a loaded design and, when collaborating, the baton. The nested PropertyAdapter
 * supplies a results dialog with a title and localized message lines.
 */
#define GenDebugOut1
#define GenDebugOut2
using System;
using System.Windows.Forms;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.data;
using com.ms.wfc.io;
using com.ms.com;
using java.util;

using com.renvonix.engineering.app;
using com.renvonix.utils;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.net.dom;
using com.renvonix.net;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.client;
using com.renvonix.executive.locale;
using com.fenvovio.jgl;

using com.renvonix.collaboration.ui;
using com.renvonix.net.collaboration;
using com.renvonix.design.ui;
using com.renvonix.design.client;

namespace com.renvonix.design.app
{
	/// <summary> Command listener for insertSurface</summary>
	public class InsertSurfaceCommand:com.renvonix.ui.MenuCommand
	{
		private DesignEditor editor;		
		
		public InsertSurfaceCommand(DesignEditor editor)
		{
			this.editor = editor;
		}
		
		/// <summary>
		/// Starts the insert-surface listener, which activates itself, on the editor's scene viewer.
		/// </summary>
		public override void execute()
		{
			new InsertSurfaceListener(editor.getActiveSceneViewer());
		}
		
		
		/// <summary>
		/// For example, an assembly that is loaded under collaboration by a user who does not hold
		/// the baton returns false.
		/// </summary>
		public override bool isAvailable()
		{
			if (!ClientContext.getSingleton().mayUseAdvancedPartModeling())
			{
				return false;
			}
			
			bool currentDesignIsAssembly = this.editor.getCurrentDesign().isAssembly();
			if (currentDesignIsAssembly && !this.editor.hasDesignLoaded())
			{
				return false;
			}
			
			CollaborationContext ctx = editor.getCollaborationContext();
			// The collaboration check applies only to assemblies; a part design is available here
			// whether or not the baton is held.
			if (ctx != null && currentDesignIsAssembly == true)
			{
				return (ctx.isBatonHolder());
			}
			return true;
		}

		/// <summary>
		/// This only provide information to the dialog box that show the insertSurface results.
		/// </summary>
		public class PropertyAdapter : IPropertyAdapter
		{
			
			private String titleString;
			public Sequence strings;
			
			public PropertyAdapter(InsertSurfaceCommand enclosing, Sequence strings)
			{
				this.strings = strings;
				// The default title is the localized heading followed by one space.
				titleString = "" + LString.getLocalizedString("RENVONIX_INSERTSURFACECOMMAND_MESSAGES") + " ";
			}
			
			public PropertyAdapter(InsertSurfaceCommand enclosing, Sequence strings, String newTitle)
			{
				this.strings = strings;
				titleString = newTitle;
			}

			public ErrorState[] getErrors()
			{
				return null;
			}

			public String[] getProperties()
			{
				// Each entry is treated as a string ID; when lookup gives null, the ID itself is
				// shown, so an untranslated ID "X" appears as "X".
				String[] props = new String[strings.size()];
				for (int i = 0; i < strings.size(); i++)
				{
                    String strID = ((String)strings.at(i));
					String localS = LString.getLocalizedString(strID);
					props[i] = (localS == null)?strID:localS;
				}
				return props;
			}
			
			public System.Object getSource()
			{
				return null;
			}
			
			public String getText()
			{
				return titleString;
			}
		}
	}
	
	/// <summary> Mouse listener for inserting surface</summary>
	public class InsertSurfaceListener:PreviewTopologyListener
	{
		private com.renvonix.design.client.InsertSurfaceMediator mediator;
		
		/// <summary>
		/// Gets the mediator from the viewer's context so callers only need the viewer.
		/// </summary>
		public InsertSurfaceListener(DesignSceneViewer viewer)
            : this(viewer, viewer.getContext().getInsertSurfaceMediator())
		{
		}
		
		private InsertSurfaceListener(DesignSceneViewer viewer, InsertSurfaceMediator mediator)
            : base(viewer, mediator, "ACTION_InsertSurfaceListener")
		{
			this.mediator = mediator;
			// Activation happens inside the constructor, so execute keeps no reference to the new
			// listener.
			this.activate();
		}
		
		public override void  onActivate()
		{
			base.onActivate();
		}
		
		public override void  onDeactivate()
		{
			base.onDeactivate();
		}

        /// <summary>
        /// These three overrides have empty bodies and do not call the base class, so the base
        /// preview steps for these calls do not run.
        /// </summary>
        public override void initPreview(FrameAdapter previewBaseFrame)
        {
        }

        public override void updatePreview(FrameAdapter previewBaseFrame)
        {
        }

        public override void erasePreview(FrameAdapter previewBaseFrame)
        {
        }
	}
}
