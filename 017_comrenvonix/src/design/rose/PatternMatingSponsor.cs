/*
 * Converts PatternMating as a name plus a link to its component pattern operation. Import rebuilds
 * the operation first, then attaches the mating to the assembly owned by the workspace being
 * imported. Finally it decodes the name with that workspace's codepage.
 */
using com.renvonix.rose;
using com.renvonix.design.ops;
using com.renvonix.design.server;

namespace com.renvonix.design.rose
{
   public sealed class PatternMatingSponsor : ConversionSponsor
   {

      public PatternMatingSponsor(STEPConverter converter)
         : base(converter, java.lang.Class.FromType(typeof(PatternMating)), "PatternMating")
      {
      } //PatternMatingSponsor 


      public override void exportObject(RoseObject entity, object source)
      {
         PatternMating patternMating = (PatternMating) source;
         
         entity.putString(patternMating.getName(), "name");
         
         // The operation is written by its own sponsor, so only a reference is stored here.
         entity.putObject(getExportObject(patternMating.getOperation()), "operation");
      } //exportObject 


      public override object importObject(RoseObject entity)
      {
         ComponentPatternOperation operation = (ComponentPatternOperation) getImportObject(entity.getObject("operation"));

         DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
         DesignWorkspace workspace = designWorkspaceSponsor.getCurrentImportWorkspace();

         // The current import workspace's owned design must be a DesignAssembly.
         PatternMating patterned = new PatternMating((DesignAssembly) workspace.getOwnedDesignLocal(), operation);
         // The name string is decoded with the codepage from getWorkspaceCodepage.
         patterned.setName(entity.getString("name", getWorkspaceCodepage()));
         
         return patterned;
      } //importObject 


      /// <summary>
      /// Asks the sponsor of the converter's root object for its codepage; if that sponsor is not
      /// an EngineeringWorkspaceSponsor, 0 is returned.
      /// </summary>
      public int getWorkspaceCodepage()
      {
         string rootObject = getConverter().getRootObject();
         ConversionSponsor sponsor = getConversionSponsor(rootObject);

         int result;

         if ((sponsor is EngineeringWorkspaceSponsor) == true)
         {
            result = ((EngineeringWorkspaceSponsor) sponsor).getWorkspaceCodepage();
         }
         else
         {
            result = 0;
         }
         return result;
      } //getWorkspaceCodepage 

   } //PatternMatingSponsor 
}
