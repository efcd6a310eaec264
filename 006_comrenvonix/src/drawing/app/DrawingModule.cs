using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.engineering.app;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.drawing.client;

namespace com.renvonix.drawing.app
{
	/// <summary>
	/// Module that registers the drawing editor with the application.
	/// </summary>
	[JavaInterfaces("1;com/renvonix/engineering/ui/IApplicationModule;")]
	public class DrawingModule : IApplicationModule
	{
		/// <returns> a new DrawingPlugin 
		/// </returns>
		public virtual EditorPlugin getEditorPlugin(Profile userProfile)
		{
			// The prototype is added before the plugin is built, because the DrawingPlugin
			// constructor reads its menu, shortcut and popup keys from this profile.
			addProfilePrototype(userProfile);
			return new DrawingPlugin(userProfile);
		} //getEditorPlugin
		
		/// <returns> null 
		/// </returns>
		public virtual MenuCommandAdapter getFileNewMenuAdapter()
		{
			// Drawings offer no File New entry through this module.
			return null;
		} //getFileNewMenuAdapter
		
		/// <returns> null 
		/// </returns>
		public virtual ToolbarCommandAdapter getNewToolbarAdapter()
		{
			// Drawings offer no new-document toolbar button through this module.
			return null;
		} //getNewToolbarAdapter
		
		public virtual void  addProfilePrototype(Profile userProfile)
		{
			// The presence key keeps the prototype from being added twice when this method runs
			// again on the same profile.
			if (userProfile.getValue(IDrawingProfileKeys.DRAWING_PROTOTYPE_PRESENT) == null)
				userProfile.addPrototype(DrawingProfilePrototype.getSingleton());
		} //addProfilePrototype
		
		/// <returns> 3
		/// </returns>
		public virtual int getOrdinal()
		{
			return 3;
		} //getOrdinal

        ///
        /// Creates a memberwise clone of this object.
        ///

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        } //MemberwiseClone

        ///
        /// Converts this instance to a string.
        ///

        [JavaFlags(4227073)]
        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        } //ToString
    } // end of class DrawingModule   
} // end of namespace com.renvonix.drawing.app
