/*
 * Holds picture primitives in insertion order and draws them through the context.
 */
namespace com.renvonix.drawing.cgm {
    public class CgmPrimList : java.util.Vector,
        Visibility {
        public CgmPrimList(int initialCapacity)
            : base(initialCapacity) {
        }

        public CgmPrimList(int initialCapacity, int capacityIncrement)
            : base(initialCapacity, capacityIncrement) {
        }

        /// <summary>
        /// Drawing holds the list's lock. Only primitives with visibility above 1 are drawn, and
        /// new primitives start at 3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void render(CgmContext cgm) {
            int count = size();
            for (int i = 0; i < count; i++) {
                CgmPrimitive p = (CgmPrimitive)elementAt(i);
                int vis = p.visibility;
                if (vis > 1)
                    p.draw(cgm);
            }
        }
    }
}
