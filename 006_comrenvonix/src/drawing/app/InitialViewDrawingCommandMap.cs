#region Using Directives

using com.renvonix.drawing.client;

#endregion

namespace com.renvonix.drawing.app
{
    /// <summary> 
    ///  This class contains all the menu commands for the appliation's Initial View
    /// </summary>
    public class InitialViewDrawingCommandMap : DrawingCommandMap
    {
        /// <summary>
        /// Adds no commands of its own; everything comes from DrawingCommandMap.
        /// </summary>
        public InitialViewDrawingCommandMap() { }
    }
}
