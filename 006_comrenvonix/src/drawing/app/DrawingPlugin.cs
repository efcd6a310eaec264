using System;
using com.renvonix.client;
using com.renvonix.drawing.client;
using com.renvonix.executive.locale;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.ui;
using com.renvonix.utils;
using Icon = com.ms.wfc.ui.Icon;

namespace com.renvonix.drawing.app
{
	/// <summary>
	/// Editor plugin for drawings. It supplies menus, shortcuts, popups and command maps read from
	/// the user profile under the drawing key prefix.
	/// </summary>
	public	class DrawingPlugin : EditorPlugin
	{
		
		private Profile menuShortcuts;
		private MenuCommandAdapter[] menus;
		private Object[] menuNameValuePairs;
		
		private Object[] canvasPopupMenuItems;
		private PopupMenu canvasPopupMenu;
		
		// popup menus
		private NameValuePair[] popupMenuPairs;
		private PopupMenu.Connector[] popupMenuConnectors;
		
		private CommandMap markupCommandMap;
		private CommandMap editCommandMap;
		private CommandMap viewCommandMap;
		private CommandMap initialViewCommandMap;
		
		/// <summary>
		/// Profile values are read once, here. The prefixed keys must already be in the profile,
		/// which DrawingModule ensures before construction. A missing key leaves its field null.
		/// </summary>
		public DrawingPlugin(Profile userProfile) : base()
		{
			menuNameValuePairs = (Object[])userProfile.getValue(IDrawingProfileKeys.DRAWING_PREFIX + "MAIN_MENU");
			menuShortcuts = (Profile)userProfile.getValue(IDrawingProfileKeys.DRAWING_PREFIX + "DEFAULT_SHORTCUTS");
			canvasPopupMenuItems = (Object[])userProfile.getValue(IDrawingProfileKeys.DRAWING_PREFIX + "CANVAS_POPUP_MENUS");
			popupMenuPairs = (NameValuePair[])userProfile.getValue(IDrawingProfileKeys.DRAWING_PREFIX + "POPUP_MENUS");
		} //DrawingPlugin
		
		/// <summary>
		/// Built on the first request with the builder passed then. Builders passed on later calls
		/// are ignored.
		/// </summary>
		public override PopupMenu getCanvasPopupMenu(IMenuBuilder builder)
		{
			if (canvasPopupMenu == null)
				canvasPopupMenu = builder.buildCanvasPopupMenu(canvasPopupMenuItems);
			return canvasPopupMenu;
		} //getCanvasPopupMenu
		
		/// <returns> the Drawing default edit command map 
		/// </returns>
		public override CommandMap getEditCommandMap()
		{
			
			// Without drawing rights the view map is returned in place of the edit map, and the
			// edit map is never created.
			if (ClientContext.getSingleton().mayUseDrawings())
			{
                if (editCommandMap == null)
                    editCommandMap = new EditDrawingCommandMap();
            }
			else
			{
				return getViewCommandMap();
			} // end of if (ClientContext.getSingleton().mayUseDrawings())
			return editCommandMap;
		} //getEditCommandMap
		
		public override Icon getIcon()
		{
			return (Icon) LImage.getLocalizedImage("DRAWINGDOC");
		} //getIcon
		
		/// <returns> the Drawing default initial view command map 
		/// </returns>
		public virtual CommandMap getInitialViewCommandMap()
		{
			if (initialViewCommandMap == null)
				initialViewCommandMap = new InitialViewDrawingCommandMap();
			return initialViewCommandMap;
		} //getInitialViewCommandMap

		public virtual CommandMap getMarkupCommandMap()
		{
			
			// Without drawing rights the view map is returned in place of the markup map, and the
			// markup map is never created.
			if (ClientContext.getSingleton().mayUseDrawings())
			{
                if (markupCommandMap == null)
                    markupCommandMap = new MarkupDrawingCommandMap();
            }
			else
			{
				return getViewCommandMap();
			} // end of if (ClientContext.getSingleton().mayUseDrawings())
			return markupCommandMap;
		} //getMarkupCommandMap
		
		/// <summary>
		/// Cached after the first build, as with the popup menus.
		/// </summary>
		public override MenuCommandAdapter[] getMenus(IMenuBuilder builder)
		{
			if (menus == null)
				menus = builder.buildMenus(menuNameValuePairs);
			return menus;
		} //getMenus
		
		public override Profile getMenuShortcuts()
		{
			return menuShortcuts;
		} //getMenuShortcuts
		
		public override PopupMenu.Connector[] getPopupConnectors(IMenuBuilder builder)
		{
			if (popupMenuConnectors == null)
				popupMenuConnectors = builder.buildConnectors(popupMenuPairs);
			return popupMenuConnectors;
		} //getPopupConnectors
		
		/// <returns> popupMenuPairs 
		/// </returns>
		public override NameValuePair[] getPopupNameValuePairs()
		{
			return popupMenuPairs;
		} //getPopupNameValuePairs
		
		/// <returns> the profile key prefix string for Drawing. Profile keys
		/// are loaded into the user profile starting with this string. 
		/// </returns>
		public override String getProfileKeyPrefix()
		{
			return IDrawingProfileKeys.DRAWING_PREFIX;
		} //getProfileKeyPrefix
		
		/// <returns> the {@link DrawingProfilePrototype}. 
		/// </returns>
		public override ProfilePrototype getProfilePrototype()
		{
			return DrawingProfilePrototype.getSingleton();
		} //getProfilePrototype
		
		/// <returns> 5, the drawing editor type 
		/// </returns>
		public override int getType()
		{
			// 5 identifies the drawing editor type.
			return 5;
		} //getType
		
		/// <returns> the Drawing default view command map 
		/// </returns>
		public override CommandMap getViewCommandMap()
		{
			if (viewCommandMap == null)
				viewCommandMap = new ViewDrawingCommandMap();
			return viewCommandMap;
		} //getViewCommandMap
		
		/// <returns> true 
		/// </returns>
		public override bool hasExplorerPopups()
		{
			return true;
		} //hasExplorerPopups
		
		/// <summary>
		/// Matches DrawingContext and any of its subclasses.
		/// </summary>
		public override bool isAssociatedPlugin(EngineeringContext context)
		{
			return context is DrawingContext;
		} //isAssociatedPlugin

		/// <summary>
		/// A type test only. Because getEditCommandMap can return the view map, this is false in
		/// that case.
		/// </summary>
		public override bool isEditCommandMap(CommandMap map)
		{
			return map is EditDrawingCommandMap;
		} //isEditCommandMap
		
		public override bool isMarkupCommandMap(CommandMap map)
		{
			return map is MarkupDrawingCommandMap;
		} //isMarkupCommandMap
        
        public override string getAdDiscoveryResource()
        {
            return "WorkspaceBannerURLDrawing";
        }
	} //DrawingPlugin
} //com.renvonix.drawing.app package
