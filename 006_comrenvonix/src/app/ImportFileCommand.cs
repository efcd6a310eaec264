/*
 * Menu command that imports a file into the given CommandCenter and, when the import yields
 * warnings, opens a list page for them. PropertyAdapter feeds that page: it gives the warning keys
 * as localized strings plus a title, and reports no errors and no source. The command is always
 * available.
 */
namespace com.renvonix.app{
	public class ImportFileCommand:com.renvonix.ui.MenuCommand
	{
		private CommandCenter editor;
		public ImportFileCommand(CommandCenter editor):base()
			{
			this.editor=editor;
			return ;
		}
		public override void execute()
		{
			// As for dropped files: the import's warnings, when there are any, are listed on a page.
			string[] warningMessage = new string[1];
			com.renvonix.net.Out @out = new com.renvonix.net.Out();
			com.renvonix.engineering.app.ImportFileHelper.importFile(editor, @out, warningMessage);
			// The as cast gives null when the argument is absent or not a Sequence, so no page
			// opens in that case, nor when the sequence is empty.
			com.fenvovio.jgl.Sequence warnings = @out.getArgument() as com.fenvovio.jgl.Sequence;
			if (warnings != null && warnings.size() >= 1)
			{
				new com.renvonix.design.app.SimpleListBoxPage(editor, new PropertyAdapter(warnings, warningMessage[0])).showPage();
			}
		}
		public override bool isAvailable()
		{
			bool available=true;
			return available;
		}
		[com.ms.vjsharp.cor.JavaFlags(41)][com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/ui/IPropertyAdapter;")]
		public class PropertyAdapter:com.renvonix.ui.IPropertyAdapter
		{
			/// <summary>
			/// Read on every getProperties call. It must be non-null there and hold strings, since
			/// each element is cast to string.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.fenvovio.jgl.Sequence strings=null;
			private string titleString;
			/// <summary>
			/// Without a title argument, the title is the localized RENVONIX_MESSAGES_1 string.
			/// </summary>
			public PropertyAdapter(com.fenvovio.jgl.Sequence strings):base()
			{
				this.strings=strings;
				this.titleString= com.ms.vjsharp.lang.StringImpl.createString(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_MESSAGES_1"));
				return ;
			}
			public PropertyAdapter(com.fenvovio.jgl.Sequence strings,string newTitle):base()
			{
				this.strings=strings;
				this.titleString=newTitle;
				return ;
			}
			/// <summary>
			/// Both this and getSource return null, so no errors and no source object are reported.
			/// </summary>
			public virtual com.renvonix.utils.ErrorState[] getErrors()
			{
				return null;
			}
			/// <summary>
			/// Builds an array of the same length, localizing each key and falling back to the key
			/// itself when the lookup gives null. For example, keys A and B, where only A localizes
			/// to Alpha, give Alpha and B.
			/// </summary>
			public virtual string[] getProperties()
			{
				string[] stringList= new string[this.strings.size()];
				for(int i=0;i<this.strings.size();i++)
					{
					string stringKey= (string)this.strings.at(i);
					string localizedStr=com.renvonix.executive.locale.LString.getLocalizedString(stringKey);
					stringList[i]= (localizedStr == null) ? stringKey : localizedStr;
					}
				return stringList;
			}
			public virtual object getSource()
			{
				return null;
			}
			public virtual string getText()
			{
				return (string)this.titleString;
			}
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
