/*
 * Defines setting keys for drawing display, each paired with the default value used when that
 * setting is absent.
 */
using System;

namespace com.renvonix.drawing {
  public class DrawingDisplayConstants {
    public const String DISPLAY_OPTIMIZATION_KEY = "Display_Optimize";
    public const String ENABLE_FHL_KEY = "Enable_FHL";
    public const String SHOW_REFERENCE_NODES_KEY = "Show Reference Nodes";    

    public const bool DEFAULT_DISPLAY_OPTIMIZATION = true;
    public const bool DEFAULT_ENABLE_FHL = false;
    public const bool DEFAULT_SHOW_REFERENCE_NODES = true;
  }
}
