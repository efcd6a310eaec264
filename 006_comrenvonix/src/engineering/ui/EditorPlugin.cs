/*
 * Abstract base for an editor plugin. Each subclass supplies, for one kind of editor, the menus,
 * popup menus and connectors, command maps, shortcuts, icon, profile settings and type. Through
 * isAssociatedPlugin it also says whether it serves a given EngineeringContext. Two members have
 * defaults that subclasses may override.
 */
using System;

using com.renvonix.engineering.client;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.ui;
using com.ms.vjsharp.cor;

namespace com.renvonix.engineering.ui
{
    public abstract class EditorPlugin
    {
        public abstract PopupMenu getCanvasPopupMenu(IMenuBuilder builder);

        public abstract CommandMap getEditCommandMap();

        public abstract MenuCommandAdapter[] getMenus(IMenuBuilder builder);

        public abstract Profile getMenuShortcuts();

        public abstract Icon getIcon();

        public abstract PopupMenu.Connector[] getPopupConnectors(IMenuBuilder builder);

        public abstract NameValuePair[] getPopupNameValuePairs();

        public abstract string getProfileKeyPrefix();

        public abstract ProfilePrototype getProfilePrototype();

        public abstract int getType();

        public abstract CommandMap getViewCommandMap();

        public abstract bool hasExplorerPopups();

        /// <summary>
        /// EditorPluginFactory.getPlugin picks the first plugin that returns true here.
        /// </summary>
        public abstract bool isAssociatedPlugin(EngineeringContext context);

        public abstract bool isEditCommandMap(CommandMap map);

        /// <summary>
        /// By default, no command map counts as a markup map.
        /// </summary>
        public virtual bool isMarkupCommandMap(CommandMap map)
        {
            return false;
        }

        /// <summary>
        /// By default there is no resource, so null is returned.
        /// </summary>
        public virtual string getAdDiscoveryResource()
        {
            return null;
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public virtual Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }

}
