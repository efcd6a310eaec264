/*
 * Runs a file import from a menu and, when the import returns warnings, lists them on a
 * SimpleListBoxPage. The import fills an Out holder and a one-slot string array; a non-empty
 * Sequence in the holder becomes the list contents and the array's string becomes the page title,
 * both carried by the nested PropertyAdapter. Whether the command is offered depends on the
 * current design and the collaboration state.
 */
namespace com.renvonix.design.app
{
	using System;
	using com.renvonix.collaboration.ui;
	using com.renvonix.net.collaboration;
	using com.renvonix.ui;
	using com.ms.win32;
	using com.ms.wfc.ui;
	public class ImportFileCommand : MenuCommand
	{
		private DesignEditor editor;

		public ImportFileCommand(DesignEditor editor)
		{
			this.editor = editor;
		}

		public override void execute()
		{
			// As for dropped files: the import's warnings, when there are any, are listed on a page.
			string[] warningMessage = new string[1];
			com.renvonix.net.Out @out = new com.renvonix.net.Out();
			// Results are read back from the arguments after the call: warningMessage[0] as the
			// page title and the Out holder's argument as the warnings.
			com.renvonix.engineering.app.ImportFileHelper.importFile(editor, @out, warningMessage);
			com.fenvovio.jgl.Sequence warnings = @out.getArgument() as com.fenvovio.jgl.Sequence;
			// An argument that is null, is not a Sequence, or is an empty Sequence shows no page.
			if (warnings != null && warnings.size() >= 1)
			{
				new com.renvonix.design.app.SimpleListBoxPage(editor, new PropertyAdapter(this, warnings, warningMessage[0])).showPage();
			}
		}
		/// <summary>
		/// A part design is always available. An assembly needs a loaded design and, while a
		/// collaboration context exists, also needs the baton.
		/// </summary>
		public override bool isAvailable()
		{
			bool isAssy = editor.getCurrentDesign().isAssembly();
			if (isAssy && !editor.hasDesignLoaded())
			{
				return false;
			}
			CollaborationContext colContext = editor.getCollaborationContext();
			if (colContext != null && isAssy)
			{
				return colContext.isBatonHolder();
			}
			return true;
		}

		/// <summary>
		/// Feeds a fixed list of message IDs and a title to the list page; it always returns null
		/// for errors and for the source.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/ui/IPropertyAdapter;")]
		[com.ms.vjsharp.cor.JavaFlags(33)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class PropertyAdapter : com.renvonix.ui.IPropertyAdapter
		{
			private System.String titleString;
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.fenvovio.jgl.Sequence strings;
			
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private ImportFileCommand enclosing_instance;
			
			public PropertyAdapter(ImportFileCommand enclosingInstance, com.fenvovio.jgl.Sequence strings)
			{
				if (enclosingInstance == null)
					throw new System.NullReferenceException();
				else
					this.enclosing_instance = enclosingInstance;
				this.strings = strings;
				this.titleString = "Messages ";
			}
			
			public PropertyAdapter(ImportFileCommand enclosingInstance, com.fenvovio.jgl.Sequence strings, System.String newTitle)
			{
				if (enclosingInstance == null)
					throw new System.NullReferenceException();
				else
					this.enclosing_instance = enclosingInstance;
				this.strings = strings;
				this.titleString = newTitle;
			}
			
			public virtual com.renvonix.utils.ErrorState[] getErrors()
			{
				return null;
			}
			
			public virtual System.String[] getProperties()
			{
				// Each entry is looked up as a localization key and kept as given when the lookup
				// returns null. A two-entry sequence gives a two-element array in the same order.
				System.String[] result = new System.String[strings.size()];
				for (int i = 0; i < strings.size(); i++)
				{
					System.String strID = (System.String) strings.at(i);
					System.String localized = com.renvonix.executive.locale.LString.getLocalizedString(strID);
					result[i] = (localized != null?localized:strID);
				}
				return result;
			}
			
			public virtual System.Object getSource()
			{
				return null;
			}
			
			public virtual System.String getText()
			{
				return this.titleString;
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
