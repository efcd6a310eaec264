/*
 * Holds a fixed lookup table that maps a pair of figure-type and parameter codes to a sequence of
 * integer codes. The table is built once, when the class is first used, and
 * getConflictingConstraints answers queries against it. A query that matches no pair gets an empty
 * sequence.
 */
namespace com.renvonix.engineering.app {
    
    using java.lang;
    using com.fenvovio.jgl;

    public class ConflictingInferredConstraints {
        
        /// <summary>
        /// Keys are Pair objects of two Integers; the table is written only during static
        /// initialization and only read after that.
        /// </summary>
        private static readonly com.fenvovio.jgl.HashMap conflictingConstraintsMap = new com.fenvovio.jgl.HashMap();
        
        /// <summary>
        /// Figure-type codes, compared by value against the first element of each key.
        /// </summary>
        private static readonly Integer LINE = new Integer(0);
        
        private static readonly Integer CIRCLE = new Integer(1);
        
        private static readonly Integer ARC_CENTER_START_END = new Integer(2);
        
        private static readonly Integer ARC_START_END_RADIUS = new Integer(3);
        
        private static readonly Integer ARC_TANGENT_START_END = new Integer(4);
        
        /// <summary>
        /// Parameter codes share numeric values with the figure codes (LINE_LENGTH and LINE are
        /// both 0), so they stay distinct only by their position in the key Pair.
        /// </summary>
        private static readonly Integer LINE_LENGTH = new Integer(0);
        
        private static readonly Integer LINE_ANGLE = new Integer(1);
        
        private static readonly Integer CIRCLE_DIAMETER = new Integer(2);
        
        private static readonly Integer ARC_RADIUS = new Integer(3);
        
        private static readonly Integer ARC_INCLUDED_ANGLE = new Integer(4);

        // The class's static initializer (lost from the J# build) fills the table.
        static ConflictingInferredConstraints() {
            initializeConflictingConstraints();
        }
        
        /// <summary>
        /// Stores six entries, keyed by the (figure, parameter) values (0,0), (0,1), (1,2), (2,0),
        /// (3,3) and (4,3). Each sequence is tied to its key only by the Pair passed to add, not by
        /// its local variable name.
        /// </summary>
        private static void initializeConflictingConstraints() {
            Sequence conflictingCircleConstraints = new com.fenvovio.jgl.Array();
            conflictingCircleConstraints.add(new Integer(512));
            ConflictingInferredConstraints.conflictingConstraintsMap.add(new Pair(ConflictingInferredConstraints.LINE, LINE_LENGTH), conflictingCircleConstraints);
            Sequence conflictingArcConstraints = new com.fenvovio.jgl.Array();
            conflictingArcConstraints.add(new Integer(4));
            conflictingArcConstraints.add(new Integer(128));
            conflictingArcConstraints.add(new Integer(64));
            conflictingArcConstraints.add(new Integer(16384));
            conflictingArcConstraints.add(new Integer(256));
            ConflictingInferredConstraints.conflictingConstraintsMap.add(new Pair(ConflictingInferredConstraints.LINE, LINE_ANGLE), conflictingArcConstraints);
            Sequence conflictingLineConstraints = new com.fenvovio.jgl.Array();
            conflictingLineConstraints.add(new Integer(512));
            conflictingLineConstraints.add(new Integer(256));
            conflictingLineConstraints.add(new Integer(8));
            ConflictingInferredConstraints.conflictingConstraintsMap.add(new Pair(ConflictingInferredConstraints.CIRCLE, CIRCLE_DIAMETER), conflictingLineConstraints);
            Sequence circleConflictingLineConstraints = new com.fenvovio.jgl.Array();
            circleConflictingLineConstraints.add(new Integer(512));
            circleConflictingLineConstraints.add(new Integer(8));
            ConflictingInferredConstraints.conflictingConstraintsMap.add(new Pair(ConflictingInferredConstraints.ARC_CENTER_START_END, LINE_LENGTH), circleConflictingLineConstraints);
            Sequence sESRFArcConflictingArcConstraints = new com.fenvovio.jgl.Array();
            sESRFArcConflictingArcConstraints.add(new Integer(512));
            sESRFArcConflictingArcConstraints.add(new Integer(256));
            sESRFArcConflictingArcConstraints.add(new Integer(8));
            sESRFArcConflictingArcConstraints.add(new Integer(32));
            sESRFArcConflictingArcConstraints.add(new Integer(16384));
            ConflictingInferredConstraints.conflictingConstraintsMap.add(new Pair(ConflictingInferredConstraints.ARC_START_END_RADIUS, ARC_RADIUS), sESRFArcConflictingArcConstraints);
            Sequence tESRFArcConflictingArcConstraints = new com.fenvovio.jgl.Array();
            tESRFArcConflictingArcConstraints.add(new Integer(512));
            tESRFArcConflictingArcConstraints.add(new Integer(8));
            ConflictingInferredConstraints.conflictingConstraintsMap.add(new Pair(ConflictingInferredConstraints.ARC_TANGENT_START_END, ARC_RADIUS), tESRFArcConflictingArcConstraints);
        }
        
        /// <summary>
        /// Walks every entry and compares both parts of each key with Equals, so an Integer
        /// argument matches by value, not by reference. For example, (CIRCLE, CIRCLE_DIAMETER),
        /// which is (1,2), returns the three-element sequence 512, 256, 8, while (1,0) matches
        /// nothing and returns the empty Array created first.
        /// </summary>
        public static Sequence getConflictingConstraints(Integer figureType, Integer parameter) {
            Sequence retval = new com.fenvovio.jgl.Array();
            HashMapIterator iter = ConflictingInferredConstraints.conflictingConstraintsMap.begin();
            
            while (!(iter.atEnd())) {
                Pair pairKey = ((Pair)iter.key());
                
                if (pairKey.first.Equals(figureType) && pairKey.second.Equals(parameter)) {
                    retval = (Sequence)iter.value();
                    break;
                }
                
                iter.advance();
            }
            
            return retval;
        }
        
        public ConflictingInferredConstraints() {
        }
        
        /// <summary>
        /// Runs ObjectImpl.clone on this object and discards its result; the copy returned is the
        /// shallow one from base.MemberwiseClone.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            object clone = base.MemberwiseClone();
            
            return clone;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() {
            string retval = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            
            return retval;
        }
    }
}
