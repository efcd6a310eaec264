    /*
     * Empty class: only a no-argument constructor, no fields or methods.
     */
    namespace com.renvonix.drawing.server
    {

        public class Value
        {
            public Value()
            {
            }
        }
    }
