using com.renvonix.geometry;

using com.fenvovio.jgl;
using System;

namespace com.renvonix.design {
/**
* Internal class to support common elements of the CounterDrilledHole
* and ExtrudedCounterDrilledHole classes.
*
* <p>
*
* @version	$Revision: 4 $
*/
public abstract class CommonCounterDrilledHole : SteppedHole {

   /**
    * Counter Drill Depth
    */
   private double counterDrillDepth;

   /**
    * Counter Drill Diameter
    */
   private double counterDrillDiameter;
    
   /**
    * Counter Drill Angle (int).
    */
   private AngleUV counterDrillAngle;
    

   /**
    * Default Console Ready Constructor.
    * <p> A basic definition for a circular hole.
    *
    * @param	counterDrillDiameter  the C Bore Diameter
    * @param	counterDrillDepth     the C Bore Depth
    * @param	counterDrillAngle 		the counter drill angle
    * @param	diameter       		the diameter
    * @param	boundaryCondition 	the boundary Condition
    */
   public CommonCounterDrilledHole(double counterDrillDiameter, 
                                    double counterDrillDepth, 
                                    AngleUV counterDrillAngle,
                                    double diameter,
                                    IBoundaryCondition boundaryCondition) 
                                    : base(diameter, boundaryCondition) {
      this.counterDrillAngle = counterDrillAngle;
      this.counterDrillDiameter = counterDrillDiameter;
      this.counterDrillDepth = counterDrillDepth;
   }
    
   /**
    * Returns the counter drill angle.
    *
    * @return the counter drill angle
    */
   public virtual AngleUV getCounterDrillAngle() {
      return (counterDrillAngle);
   }

   /**
    * Returns the counter drill diameter.
    *
    * @return the counter drill diameter
    */
   public virtual double getCounterDrillDiameter() {
      return (counterDrillDiameter);
   }

   /**
    * Returns the counter sink diameter.
    *
    * @return the counter sink diameter.
    */
   public override double getCounterDiameter() {
      return (getCounterDrillDiameter());
   }

   /**
    * Retrieve an ordered sequence of hole Steps for this instance.
    *
    * @return  Sequence of HoleStep 
    */
   public override Sequence getHoleSteps() {
      Sequence holeSteps = new com.fenvovio.jgl.Array();
      holeSteps.add(getShaftHoleStep());
      holeSteps.add(getBaseBlindHoleStep(counterDrillDiameter, 
                                                    counterDrillDepth));
      // The drill tip step comes last, after the shaft and the flat counterdrill step, so callers
      // can rely on this order.
      holeSteps.add(getDrillTipHoleStep(counterDrillDepth, 
                                                counterDrillDiameter,
                                                counterDrillAngle));
      return (holeSteps);
   }


   /**
    * Returns the ShaftStartDepth.
    *
    * @return	the ShaftStartDepth
    */
   public override double getShaftStartDepth() {
      // Half the diameter difference is the radial step from shaft wall to counterdrill wall; e.g.
      // 10 and 6 give 2.
      double short_radius = ((counterDrillDiameter - getDiameter()) / 2.0);
      // Axial length of the cone over that step; with a tangent of 1 a step of 2 gives 2. A
      // zero-tangent angle divides by zero.
      double short_delta = (short_radius / counterDrillAngle.getTangent());
      // Shaft starts below the surface by the depth, less the cone length; depth 5 with delta 2
      // gives -3.
      double shaftstart = (-counterDrillDepth + short_delta);
      return (shaftstart);
   }

   /**
    * Sets the counterdrill angle.
    *
    * @param angle The desired angle
    */
   public virtual void setCounterDrillAngle(AngleUV angle) {
      counterDrillAngle = angle;
   }

   /**
    * Sets the new counterdrill diameter.
    *<p>
    * Must be greater than or equal to Diameter.
    * Must be small enough for angle to fit.
    * @param counterDrillDiameter The desired counterdrill diameter
    */
   public virtual void setCounterDrillDiameter(double counterDrillDiameter) {
      this.counterDrillDiameter = counterDrillDiameter;
   }

   /**
    * Returns the CounterDrillDepth.
    *
    * @return	the CounterDrillDepth
    */
   public virtual double getCounterDrillDepth() {
      return (counterDrillDepth);
   }

   /**
    * Sets the counterdrill depth.
    *
    * @param counterDrillDepth The desired counterdrill depth.
    */
   public virtual void setCounterDrillDepth(double counterDrillDepth) {
      this.counterDrillDepth = counterDrillDepth;
   }

   /**
    * Updates the holeSteps with the new scaleFactor.
    *
    * <p> This additional method is done to maintain Symmetry
    * breaking in the setters.
    * @param	scaleFactor	the scaleFactor to be applied
    */
   public override void updateHoleSteps(ScaleFactor scaleFactor) {
      // Depth and diameter scale by the same magnitude, so the ratio between them and the angle
      // stay unchanged.
      setCounterDrillDepth(counterDrillDepth * scaleFactor.magnitude);
      setCounterDrillDiameter(counterDrillDiameter * scaleFactor.magnitude);
   }

   /**
    * Returns if this hole's attributes are valid, and are supported by
    * this type of hole.  Also returns true when this hole is not backed
    * by a PartLink, and can not be validated.
    *
    * @return	true if valid
    */
   public override bool isValid() {
      // The angle must stay under 180 degrees for the cone to close, and the counterdrill may not
      // be narrower than the shaft.
      return ((counterDrillAngle.getDegrees() < 180.0)
              && (counterDrillDiameter >= getDiameter()));
   }
}
}
