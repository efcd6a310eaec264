/*
 * Switches the sketch's B-spline modification plugin into one fixed mode and reflects that mode in
 * the command's active state. execute saves any primitive the active plugin already holds and lets
 * the base command run. It then sets the plugin's mode, opens the modification page in mode 2, and
 * selects the saved primitive again; in mode 4 it also removes that primitive's knots at once.
 */
using System.Windows.Forms;
using com.renvonix.constraint;
using com.renvonix.utils;
using com.renvonix.ui;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.fenvovio.jgl;
namespace com.renvonix.engineering.app{
/// <summary>
/// modificationMode is pushed into the plugin on each execute and compared in isActive, so several
/// commands can share one plugin type and differ only by this value.
/// </summary>
public class BSplineModificationPluginCommand : SketchPluginCommand{private EngineeringBrowser engineeringBrowser;private int modificationMode;public BSplineModificationPluginCommand(EngineeringBrowser engineeringBrowser,int modificationMode):base(engineeringBrowser,java.lang.Class.FromType(typeof(BSplineModificationPlugin)))
{this.engineeringBrowser = engineeringBrowser;this.modificationMode = modificationMode;}public override void execute(object argument){IBlockPrimitive selectedPrimitive=null;// For the remove knot command, pull the selected B-spline now.
// Afterward, clear the selection so another can be chosen.
if(engineeringBrowser.isSketching()){BlockListener listener=(BlockListener)engineeringBrowser.getViewer().getCurrentListener();BlockDefinitionPlugin plugin=listener.getActivePlugin();if(plugin is BSplineModificationPlugin){selectedPrimitive=((BSplineModificationPlugin)plugin).getSelectedPrimitive();}}base.execute(argument);if(engineeringBrowser.isSketching()){BlockListener listener=(BlockListener)engineeringBrowser.getViewer().getCurrentListener();BSplineModificationPlugin plugin=(BSplineModificationPlugin)listener.getActivePlugin();plugin.setModificationMode(modificationMode);if(2==plugin.getModificationMode()){// show a dialog
// The cast above expects base.execute to have left a BSplineModificationPlugin active. After knot
// removal the selection is cleared so the next pick starts empty. isActive is true only when the
// base is active and the modes match, e.g. a mode 4 command reads inactive while the plugin is in
// mode 2.
BSplineModificationPage.show(engineeringBrowser,listener,engineeringBrowser.getBlockDefinitionContext());}if(selectedPrimitive!=null){engineeringBrowser.getBlockDefinitionContext().select(selectedPrimitive);if(4==plugin.getModificationMode()){ plugin.executeRemoveKnots(selectedPrimitive);listener.getContext().clearSelection();}}}}public override int getMinPrimitiveCount(){int retVal=1;return retVal;}public sealed override bool isActive(){bool retVal;if(base.isActive()){BlockListener listener=(BlockListener)engineeringBrowser.getViewer().getCurrentListener();BSplineModificationPlugin plugin=(BSplineModificationPlugin)listener.getActivePlugin();retVal=modificationMode==plugin.getModificationMode();}else{retVal=false;}return retVal;}}}
