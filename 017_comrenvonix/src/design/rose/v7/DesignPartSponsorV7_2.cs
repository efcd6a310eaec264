/*
 * Imports a DesignPart's colors and then tries to restore its solid topology. The target is the
 * current state if it has topology, otherwise the nearest earlier state that does. Restoration is
 * skipped entirely when shouldRegen reports that a regeneration is needed. Three sources are tried
 * in turn: a light workspace's configuration-0 topology context, then a stream in the workspace
 * root storage, and finally the record's solidBody and topologyTable entities. The storage stream
 * is IMPORT_DATA for an import-file state and SAB_DATA otherwise, and it is restored via a
 * temporary .sab file. If the entities also give no body, the design is force-regenerated.
 */
using System;
using System.Runtime.InteropServices;
using java.util;
using com.renvonix.design;
using com.renvonix.design.server;
using com.renvonix.design.ops;
using com.renvonix.design.light;
using com.renvonix.rose;
using com.renvonix.utils;
using com.renvonix.engineering;
using com.renvonix.geometry;
using System.IO;
using com.fenvovio.jgl;
using com.renvonix.os;
using com.renvonix.topology.server;
using Array = com.fenvovio.jgl.Array;
using Integer = java.lang.Integer;
using IStream = System.Runtime.InteropServices.ComTypes.IStream;

namespace com.renvonix.design.rose.v7{
 public sealed class DesignPartSponsorV7_2 : DesignSponsorV7_2 {

   public DesignPartSponsorV7_2(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(DesignPart)), "DesignPart") {
   }

   public override void exportDesign(RoseObject entity, Design source){
   }


   /// <summary>
   /// A state can carry restorable topology only if it is valid, defines neither a sketch nor
   /// reference geometry, and is not suppressed.
   /// </summary>
   private bool isAppliableStateWithTopology(DesignPartState candidateState) 
   {
    
       if (!DesignSponsorV7_2.isStateValid(candidateState))
       {
           return false;
       }

       if (candidateState.definesSketch())
       {
           return false;
       }
    
       if (candidateState.definesRefGeometry())
       {
           return false;
       }
    
       if (candidateState.isSuppressed())
       {
           return false;
       }
    
       return true;
   }

   /// <summary>
   /// Walks backwards from the state just before currentState and returns the first one that passes
   /// isAppliableStateWithTopology. For example, with states 0 to 4, current state 4, and states 3
   /// and 2 being sketches, state 1 is returned if it qualifies. Returns null when no earlier state
   /// qualifies.
   /// </summary>
   private DesignPartState getLastAppliedStateWithTopology(DesignPart designPart, DesignPartState currentState)
   {
       Sequence allStates = designPart.getAllStates();
       int currentIndex = designPart.findStateIndex(currentState);
       
       for (int i = currentIndex - 1; i >= 0; i--)
       {
           DesignPartState candidateState = (DesignPartState)allStates.at(i);
           if (this.isAppliableStateWithTopology(candidateState))
           {
               return candidateState;
           }
       }
       
       return null;
   }


   public override void importDesign(RoseObject entity, Design design){
     int color = entity.getInteger("color");
     int fixedColor = processColor(color);
     int reflectivity = entity.getInteger("reflectivity");

     ((DesignPart) design).setPreservePreV91Flanges(true);

     System.Console.Out.WriteLine(" Enter DesignPartSponsorV7_2.importDesign()");
     Integer defaultEdgeColor = IEngineeringWorkspace.DEFAULT_EDGE_COLOR;
     // Always show the edge opacity based on the part color
     defaultEdgeColor = new Integer(ColorScheme.setColorIntOpacity(defaultEdgeColor.intValue(), fixedColor));

     DesignConfiguration activeConfig = (DesignConfiguration) design.getActiveConfiguration();
     // Colors are set before the regeneration check, so they are applied even when topology
     // restoration is skipped.
     activeConfig.setColorProperties(design, new Integer(fixedColor), defaultEdgeColor, new Integer(reflectivity), new java.lang.Boolean(false), new java.lang.Boolean(false));

     System.Console.Out.WriteLine("  Got default edge color from profile = " 
                                  + defaultEdgeColor);

     // if any of the restorations fail the design is defective anyway and needs to be rebuilt
     
     if (shouldRegen() == true)
       return;

     SolidBody solidBody = null;
     IStorage storage = null;
     IStream shapefile = null;
     String sabFilePath = null;
     DesignPartState state = (DesignPartState) design.getCurrentState();
   
     // stateToRestore can be null. The light-workspace path and the final fallback both check it
     // before using it.
     DesignPartState stateToRestore = (this.isAppliableStateWithTopology(state)) ? state : this.getLastAppliedStateWithTopology((DesignPart) design, state);

     TopologyContext topologyContext = null;

  
     // In the light-workspace path, only configuration 0's topology context is used, and it is
     // installed on the design's workspace even when it holds no bodies. If it does hold a body,
     // the first body is set on the state, the state is reapplied against the active topology
     // state, and the import ends here.
     if ( (getConverter().getTargetSession() is DesignSession) && 
          (((DesignSession)getConverter().getTargetSession()).getWorkspaceLocal() is LightPartWorkspace)) 
       {
       
         LightPartWorkspace lightWorkspace = 
           (LightPartWorkspace) ((DesignSession)getConverter().getTargetSession()).getWorkspaceLocal();
       
         bool hasContext = lightWorkspace.hasTopologyContextForConfiguration(new Integer(0));
         
         if (hasContext) {
           topologyContext = lightWorkspace.getTopologyContextForConfiguration(new Integer(0), false);
           design.getWorkspace().setTopologyContext(topologyContext);
           TopologyContainer contentsLight = topologyContext.getAll();
           
           int lightNumberOfContents = contentsLight.countContents();
           if (lightNumberOfContents > 0 && stateToRestore != null){
             solidBody = (SolidBody) contentsLight.get(0);
   
             stateToRestore.setSolidBody(null, solidBody);
             stateToRestore.reApply(lightWorkspace.getActiveTopologyState());
             return;
           }
         }
       }         
       
     
     // Every later restore step uses the design workspace's own topology context.
     topologyContext = design.getWorkspace().getTopologyContext();
     
     
     try {
       storage = getConverter().getWorkspaceRootStorage();
       // Without a root storage, the stream path is skipped entirely and solidBody stays null,
       // which leads to the entity fallback.
       if (storage != null) {
         // if we are importing this state from a file then restore from the file
         try {
           Sequence states = design.getStates();
           ForwardIterator stateItr = states.start();
           while (!stateItr.atEnd()) {
             DesignState currentState = (DesignState) stateItr.nextElement();
             IDesignOperation operation = currentState.getOperation();
             // IMPORT_DATA is opened only when an ImportFileOperation's state has the same id as
             // stateToRestore.
             if (operation is ImportFileOperation && operation.getState().getStateID() == stateToRestore.getStateID()) {
               storage.OpenStream("IMPORT_DATA", IntPtr.Zero, Convert.ToUInt32(STGM.READ | STGM.SHARE_EXCLUSIVE), 0, ref shapefile);
               break;
             }
           }
         } catch (System.Exception) {
             // ignored, the stored solid data is tried next
         }
         if (shapefile == null) {
           storage.OpenStream("SAB_DATA", IntPtr.Zero, Convert.ToUInt32(STGM.READ | STGM.SHARE_EXCLUSIVE), 0, ref shapefile);
         }
         
         if (shapefile != null) {
           // The stream is copied to a temporary .sab file and released at once. It is then nulled
           // so the finally block does not release it a second time.
           sabFilePath = OSAdapter.getSingleton().getTempFileName(null, "DP", ".sab");
           FileHelper.copyIStreamToFile(shapefile, sabFilePath);
           Marshal.ReleaseComObject(shapefile);
           shapefile = null;
           Sequence newStateIDs = new Array();
           // Only stateToRestore's id is passed in. The first topology state returned is the one
           // the state is reapplied against.
           newStateIDs.add(new Integer(stateToRestore.getStateID()));
           Sequence restoredStates = topologyContext.restoreFromFile(sabFilePath, false, false, newStateIDs, true);
         
           // reapply the state from this .sat file
           TopologyContainer contents = topologyContext.getAll();
           int numberOfContents = contents.countContents();
           // If the restored file holds no bodies, the state is still reapplied, but solidBody
           // stays null, so the entity fallback below also runs.
           if (numberOfContents > 0){
             solidBody = (SolidBody) contents.get(0);
             stateToRestore.setSolidBody(null, solidBody);
           } 
           stateToRestore.reApply((TopologyState) restoredStates.elements().nextElement());
         }
       }
     }
     catch(System.Exception e){
       // An error is logged only once a temporary path exists. An earlier failure, such as opening
       // SAB_DATA, is swallowed without a message and the entity fallback runs.
       if (sabFilePath != null){
         System.Console.Out.WriteLine("FAILURE RESTORING SAB - " + e.Message);
         ApplicationContext.logException(new java.lang.Exception("FAILURE RESTORING SAB - " + e.Message));
       }
     }
     finally {
       // The temporary file is deleted and any stream still open is released, whether or not the
       // restore succeeded.
       if (sabFilePath != null){
         java.io.File f = new java.io.File(sabFilePath);
         if (f.exists()) {
           f.delete();
         }
       }

       if (shapefile != null) {
         Marshal.ReleaseComObject(shapefile);
         shapefile = null;
       }
     }

     // This fallback runs whenever none of the earlier paths produced a body.
     if (solidBody == null){
   
       // try rose and acis serialization
       RoseObject solidBodyRoseObj = entity.getObject("solidBody");
       RoseObject topologyTableRoseObj = entity.getObject("topologyTable");
       
       if (solidBodyRoseObj != null) 
         solidBody = RoseAcisBodyTranslator.stepBrepToBody(solidBodyRoseObj, design.getWorkspace().getTopologyContext());
       
       TopologyTable topologyTable = (TopologyTable) getImportObject(topologyTableRoseObj);
       bool regenRequired = true;
       // The body is installed on the part only if the topology table imports and successfully
       // applies its persistent attributes. Otherwise regenRequired stays true.
       if (solidBody != null && topologyTable != null && topologyTable.applyPersistantAttributes(solidBody)){
         regenRequired = false;
         ((DesignPart) design).setSolidBody(solidBody);
       }

       // The check uses the part's own body. The transaction is opened for the state's id and
       // version, and regenRequired is passed to its close.
       if (((DesignPart) design).getSolidBodyLocal() != null && stateToRestore != null){
         TopologyTransaction transaction = topologyContext.openTransaction(stateToRestore.getStateID(), stateToRestore.getVersion());
           stateToRestore.setSolidBody(transaction, solidBody);
         stateToRestore.reApply(transaction.close(regenRequired));
       }
       else{
         // this could happen if the topology table read fails...just force a regen
         // to be safe
         design.forceRegeneration();
         // Regeneration runs with a null argument right after being forced.
         design.regenerate(null);
       }
     }
   }
 }
}
