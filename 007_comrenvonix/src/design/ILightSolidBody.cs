namespace com.renvonix.design
{
   /// <summary>
   /// This interface is used to check for mappings in ILightPartWorkspaceInterfaces
   /// </summary>
   
	 [com.ms.vjsharp.cor.JavaInterface]
	 [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/topology/ISolidBody;")]
	 public interface ILightSolidBody:renvonix.topology.ISolidBody
	 {

		 //Given ane existing(sourcetopology) object, gives its corresponding mapping in this body.
		 renvonix.topology.ITopologyObject getMappedLightTopology(renvonix.topology.ITopologyObject sourceTopology);

		 //Checks if topology's been loaded.
		 void setLoadedTopology();

		 //Check if mesh is already prepared.
		 void prepareMeshFactory();

   }
}
