using com.renvonix.rose;

namespace com.renvonix.design.rose
{
    /// <summary>
    /// Common part of the STEP application protocol converters (AP203, AP214).
    /// </summary>
    public abstract class APConverter : STEPConverter
    {
        public APConverter(com.renvonix.engineering.server.EngineeringSession session) : base(session)
        {
        }

        /// <summary>Shape representation per workspace, then per configuration.</summary>
        public com.fenvovio.jgl.HashMap workspaceShapeRepMap = new com.fenvovio.jgl.HashMap();
        /// <summary>Product definition exported for each shape representation.</summary>
        public com.fenvovio.jgl.HashMap shapeRepProductMap = new com.fenvovio.jgl.HashMap();

        private int count = 1;

        public abstract com.renvonix.design.StepPDM.Product getCMProduct(RoseObject product);

        /// <summary>
        /// Sets a name such as "name_1", then "name_2" on the next call.
        /// </summary>
        protected void addName(RoseObject roseObject)
        {
            roseObject.putString("name_" + count, "name");
            count++;
        }

        /// <summary>
        /// Lets a protocol that writes shape definition representations remember one per workspace
        /// and configuration; AP203 writes none.
        /// </summary>
        public virtual void registerWorkspaceShapeDefRep(com.renvonix.design.server.DesignWorkspace workspace, RoseObject shapeDefRep, com.renvonix.design.server.DesignConfiguration configuration)
        {
        }

        /// <summary>Registering the same workspace and configuration again replaces the earlier rep.</summary>
        public virtual void addToWorkspaceShapeRepMap(com.renvonix.design.server.DesignWorkspace workspace, RoseObject shapeRep, com.renvonix.design.server.DesignConfiguration configuration)
        {
            com.fenvovio.jgl.HashMap configMap = (com.fenvovio.jgl.HashMap) workspaceShapeRepMap.get(workspace);
            if (configMap == null)
            {
                configMap = new com.fenvovio.jgl.HashMap();
                workspaceShapeRepMap.put(workspace, configMap);
            }
            configMap.put(configuration, shapeRep);
        }

        /// <summary>Null when the workspace or the configuration has nothing registered.</summary>
        public virtual RoseObject getShapeRepForWorkspace(com.renvonix.design.server.DesignWorkspace workspace, com.renvonix.design.server.DesignConfiguration configuration)
        {
            com.fenvovio.jgl.HashMap configMap = (com.fenvovio.jgl.HashMap) workspaceShapeRepMap.get(workspace);
            return configMap == null ? null : (RoseObject) configMap.get(configuration);
        }
    }
}
