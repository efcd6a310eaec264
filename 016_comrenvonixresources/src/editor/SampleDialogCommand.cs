/*
 * Menu command that, each time it executes, opens the sample dialog for the string editor passed
 * in at construction.
 */
using java.awt;
using java.lang;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.ms.wfc.util;
using com.ms.wfc.html;
using com.ms.wfc.data;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.executive;



namespace com.renvonix.resources.editor
{
	public class SampleDialogCommand :  com.renvonix.ui.MenuCommand
	{
		private readonly StringEditor editor;
		
		public SampleDialogCommand(StringEditor editor):base()
		{
			this.editor = editor;
		}

		public override void execute()
		{
			SampleDialog.display(editor);
		}
	}
}
