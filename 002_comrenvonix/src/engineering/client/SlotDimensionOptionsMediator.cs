/*
 * Holds a slot dimension style and, on commit, hands it to the context; setting the style notes
 * changes, but the context sees nothing until commitPendingChanges.
 */
namespace com.renvonix.engineering.client {
    
    
    public class SlotDimensionOptionsMediator : BlockDefinitionMediator {
        
        private int slotDimensionStyle;
        
        public SlotDimensionOptionsMediator(BlockDefinitionContext context) : 
                base(context) {
            this.slotDimensionStyle = 3;
        }
        
        /// <summary>
        /// Any style value is accepted, so commit is never blocked.
        /// </summary>
        public override bool canCommit() {
            return true;
        }
        
        public virtual int getSlotDimensionStyle() {
            return this.slotDimensionStyle;
        }
        
        public virtual void setSlotDimensionStyle(int slotDimensionStyle) {
            this.slotDimensionStyle = slotDimensionStyle;
            this.noteChanges();
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void cancelPendingChanges() {
            base.cancelPendingChanges();
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void commitPendingChanges() {
            // Only the context is updated; the base commit is not called.
            this.getContext().setSlotDimensionStyle(this.slotDimensionStyle);
        }
    }
}
