/*
 * A toolbar button that takes its caption from a MenuCommandAdapter's menu text and returns that
 * adapter's menu item as its menu.
 */
using System;
namespace com.renvonix.ui
{
	
	/// <version>  1.0
	/// </version>
	public class MenuButton:com.ms.wfc.ui.ToolBarButton
	{
		private MenuCommandAdapter adapter;
		public MenuButton(MenuCommandAdapter adapter)
		{
			this.adapter = adapter;
			setText(adapter.getMenuText());
			setStyle(4);
		}
		
		virtual public MenuCommandAdapter getAdapter()
		{
			return this.adapter;
		}
		
		virtual public com.ms.wfc.ui.Menu getMenu()
		{
			return adapter.getMenuItem();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		override public System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
