/*
 * Supplies the point variant of sketch geometry specification by returning the shared singleton
 * point info-holder factory from the base class's factory hook.
 */
namespace com.renvonix.engineering.client {
    
    
    public class SketchPointSpecificationMediator : SketchGeometrySpecificationMediator {
        
        public SketchPointSpecificationMediator(BlockDefinitionContext context) : 
                base(context) {
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override com.renvonix.design.client.GeometryInfoHolderFactory getGeometryInfoHolderFactory() {
            return com.renvonix.design.client.PointInfoHolderFactory.getSingleton();
        }
    }
}
