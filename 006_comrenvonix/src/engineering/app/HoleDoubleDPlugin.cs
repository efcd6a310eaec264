/*
 * Declares a sealed SketchPatternPlugin subtype with an empty body, so all of its behaviour comes
 * from the base class.
 */
using System.Windows.Forms;
using com.renvonix.engineering;
using com.renvonix.engineering.app;
using com.renvonix.engineering.client;
using com.renvonix.parametrics;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.client;

namespace com.renvonix.engineering.app
{
  public sealed class HoleDoubleDPlugin : SketchPatternPlugin
  {
  }
}		
