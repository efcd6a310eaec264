using com.renvonix.geometry;
using com.fenvovio.jgl;
using System;

namespace com.renvonix.design {
/**
* Tools for bounds checking simple parameters before commiting.
*
* <p>
*
* @version	$Revision: 5 $
*/
public class BoundsChecker {

   /// <summary>
   /// Upper bound shared by every double check; all comparisons against it are strict.
   /// </summary>
   private const double MAX_DOUBLE_VALUE = 10000000;//10 000 000
   private const double MIN_DOUBLE_VALUE = 0.01;
   /// <summary>
   /// Distances are signed, so the lower bound mirrors the upper one: above -10 000 000 and below
   /// 10 000 000.
   /// </summary>
   private const double MIN_DISTANCE_VALUE = (0 - MAX_DOUBLE_VALUE);
   private const double MIN_OFFSET_VALUE = 0.0;
   private const double MIN_RADIUS_VALUE = 0.00001;
    
   private const int MIN_COUNT_VALUE = 0;
   private const int MIN_COUNTFROMONE_VALUE = 1;
   private const int MIN_INTEGER_VALUE = Int32.MinValue;
   private const int MAX_INTEGER_VALUE = Int32.MaxValue;
    
   /**
    * Returns true if the AngleUV is within bounds
    *
    * @param	value	the value
    *
    * @return	the boolean
    */
   public static bool checkAngle(AngleUV value) {
      return (true);
   }

   /**
    * Returns true if the AngleUV is within bounds
    *
    * @param	value	the value
    *
    * @return	the boolean
    */
   public static bool checkAngleFromZero(AngleUV value) {
      // Zero radians is accepted; only negative angles fail.
      return (value.getRadians() >= 0.0);
   }

   /**
    * Returns true if the java.lang.Integer is within bounds
    *
    * @param	value	the value
    *
    * @return	the boolean
    */
   public static bool checkCount(java.lang.Integer value) {
      // Int32.MaxValue itself is rejected by the strict upper test, so the top accepted count is
      // one less.
      return ((value.intValue() >= MIN_COUNT_VALUE) 
              && (value.intValue() < MAX_INTEGER_VALUE));
   }

   /**
    * Returns true if the java.lang.Integer is within bounds
    *
    * @param	value	the value
    *
    * @return	the boolean
    */
   public static bool checkCountFromOne(java.lang.Integer value) {
      return ((value.intValue() >= MIN_COUNTFROMONE_VALUE) 
              && (value.intValue() < MAX_INTEGER_VALUE));
   }

   /**
    * Returns true if the java.lang.Double is within bounds
    *
    * @param	value	the value
    *
    * @return	the boolean
    */
   public static bool checkDistance(java.lang.Double value) {
      return ((value.doubleValue() > MIN_DISTANCE_VALUE) 
              && (value.doubleValue() < MAX_DOUBLE_VALUE));
   }

   /**
    * Returns true if the java.lang.Double is within bounds
    *
    * @param	value	the value
    *
    * @return	the boolean
    */
   public static bool checkDistanceFromZero(java.lang.Double value) {
      // Zero is accepted here, unlike checkDistancePositiveNonZero.
      return ((value.doubleValue() >= 0.0) 
              && (value.doubleValue() < MAX_DOUBLE_VALUE));
   }

    
   /**
    * Returns true if the java.lang.Double is within bounds
    *
    * @param	value	the value
    *
    * @return	the boolean
    */
   public static bool checkDistancePositiveNonZero(java.lang.Double value) {
      return ((value.doubleValue() > 0.0) 
              && (value.doubleValue() < MAX_DOUBLE_VALUE));
   }

    
   /**
    * Returns true if the java.lang.Double is within bounds
    *
    * @param	value	the value
    *
    * @return	the boolean
    */
   public static bool checkDouble(java.lang.Double value) {
      // Both ends exclusive: 0.01 and 10 000 000 fail, 0.02 passes.
      return ((value.doubleValue() < MAX_DOUBLE_VALUE) 
              && (value.doubleValue() > MIN_DOUBLE_VALUE));
   }

    
   /**
    * Returns true if the java.lang.intValue() is within bounds
    *
    * @param	value	the value
    *
    * @return	the boolean
    */
   public static bool checkInteger(java.lang.Integer value) {
      // Every int but Int32.MaxValue passes.
      return ((value.intValue() < MAX_INTEGER_VALUE) 
              && (value.intValue() >= MIN_INTEGER_VALUE));
   }
    
   /**
    * Returns true if the java.lang.intValue() is within bounds
    *
    * @param	value	the value
    *
    * @return	the boolean
    */
   public static bool checkRadius(java.lang.Double value) {
      // Radius must exceed 0.00001, so zero and tiny radii are rejected.
      return ((value.doubleValue() > MIN_RADIUS_VALUE) 
              && (value.doubleValue() < MAX_DOUBLE_VALUE));
   }

   /**
    * Returns true if the java.lang.Double is within bounds
    *
    * @param	value	the value
    *
    * @return	the boolean
    */
   public static bool checkOffset(java.lang.Double value) {
      return (true);
   }

}
}
