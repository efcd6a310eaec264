/*
 * Shows an import's conversion log as read-only text on a page. The constructor builds the single
 * edit control, fills it from the mediator's conversion log buffer, and then attaches a helper
 * that the mediator calls back. The helper refreshes the text only while the mediator reports the
 * file report as changed, and it never clears that flag itself.
 */
namespace com.renvonix.design.app
{
	using System;
	/// <summary>This page displays the conversion log of an import file operation
	/// </summary>
	public class ImportFileConversionLogPage : com.renvonix.ui.StandardPage
	{
		/// <summary>Create an ImportFileConversionLogPage page
		/// </summary>
		public ImportFileConversionLogPage(com.renvonix.design.client.ImportFileReportMediator importReportMediator)
		{
			this.setLocalizationMode(2);
			mediator = importReportMediator;
			initForm();
			initResources();
			initMediator();
			this.setLayout(0);
		}
		
		private void  initResources()
		{
			this.updateConversionLogDescription();
		}
		
		/// <summary>Initialize the mediator - set the page helper, and synchronize the page with the mediator
		/// </summary>
		private void  initMediator()
		{
			helper = new ImportFileConversionLogPage.ImportFileConversionLogPageHelper(this, this, mediator);
		}

		private void  updateConversionLogDescription()
		{
			// With the conversion log option off, the edit keeps whatever text it has, which is
			// empty right after initForm.
			if ( mediator.getImportFileOptions().getCreateConversionLog() == false )
			{
				return ;
			}
			java.lang.StringBuffer buff = mediator.getConversionLogBuffer();
			// A missing buffer shows a fixed, unlocalized message instead of leaving the edit
			// blank.
			if (buff != null)
			{
				System.String logText = System.Convert.ToString(buff);
				conversionLogDescriptionEdit.setText(logText);
			}
			else
			{
				conversionLogDescriptionEdit.setText("Conversion Log not Available");
			}
		}
		
		private void  initForm()
		{
			this.setSize(new com.ms.wfc.ui.Point(600, 180));
			this.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_CONVERSION_LOG"));
			conversionLogDescriptionEdit.setControlID("conversionLogDescriptionEdit");
			conversionLogDescriptionEdit.setLocation(new com.ms.wfc.ui.Point(16, 24));
			conversionLogDescriptionEdit.setSize(new com.ms.wfc.ui.Point(575, 150));
			conversionLogDescriptionEdit.setTabIndex(0);
			conversionLogDescriptionEdit.setText("");
			conversionLogDescriptionEdit.setMultiline(true);
			conversionLogDescriptionEdit.setReadOnly(true);
			conversionLogDescriptionEdit.setScrollBars(3);
			conversionLogDescriptionEdit.setFont(new com.ms.wfc.ui.Font("Lucida Console", 9f));
			this.setNewControls(new com.ms.wfc.ui.Control[]{conversionLogDescriptionEdit});
		}
		/// <summary>
		/// Supplies the import options, the changed-report flag and the log buffer, and is shared
		/// with the helper.
		/// </summary>
		private com.renvonix.design.client.ImportFileReportMediator mediator;
		private com.renvonix.ui.PageHelper helper;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
		private com.renvonix.ui.FlatRichEdit conversionLogDescriptionEdit = new com.renvonix.ui.FlatRichEdit();
		
		public class ImportFileConversionLogPageHelper : com.renvonix.ui.PageHelper
		{
			public override void  updatePageHelper(System.Object argument)
			{
				// The flag read here is cleared by ImportFileCheckBodyReportPage's refresh and not
				// here, so this page refreshes only if its helper is called while the flag is
				// still set.
				if (this.enclosing_instance.mediator.getFileReportChanged())
				{
					this.enclosing_instance.updateConversionLogDescription();
				}
			}

			public ImportFileConversionLogPageHelper(ImportFileConversionLogPage enclosingInstance, com.ms.wfc.ui.UserControl dummy0, com.renvonix.utils.Mediator dummy1) : base(dummy0, dummy1)
			{
				// Rejects a null page so that updatePageHelper can use enclosing_instance
				// directly.
				if (enclosingInstance == null)
					throw new System.NullReferenceException();
				else
					this.enclosing_instance = enclosingInstance;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private ImportFileConversionLogPage enclosing_instance;
		}
    }
}
