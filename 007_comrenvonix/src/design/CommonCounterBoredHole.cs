using com.renvonix.geometry;
using com.fenvovio.jgl;
using java.io;
using java.lang;
using System;
namespace com.renvonix.design {
/**
* Internal class to support common elements of the CounterBoredHole
* and ExtrudedCounterBoredHole classes.
*
* <p>
*
* @version	$Revision: 4 $
*/
public abstract class CommonCounterBoredHole : SteppedHole {

   /**
    * Counter Bore Ratio
    */
   private double cBoreDepth;

   /**
    * CounterBore hole diameter
    */
   private double cBoreDiameter;

   /**
    * Default Console Ready Constructor.
    * <p> A basic definition for a circular hole.
    *
    * @param	cBoreDiameter  the C Bore Diameter
    * @param	cBoreDepth     the C Bore Depth
    * @param	diameter       the diameter
    * @param	boundaryCondition the boundary Condition
    */
   public CommonCounterBoredHole(double cBoreDiameter, 
                                  double cBoreDepth, 
                                   double diameter, 
                                   IBoundaryCondition boundaryCondition) 
                                  : base(diameter, boundaryCondition) {
      this.cBoreDiameter = cBoreDiameter;
      this.cBoreDepth = cBoreDepth;
   }

   /**
    * Returns an ordered list of standard callout type tokens for
    * this instance.
    *
    * <p>Adds cbore depth to base list.
    *
    * @return	Sequence of Integer
    */
   public override Sequence getAvailableCalloutStructure() {
      Sequence superSequence = base.getAvailableCalloutStructure();
      // Appended after the base tokens so the base ordering stays intact.
      superSequence.add(new Integer(5));
      superSequence.add(new Integer(11));
      return (superSequence);
   }

   /**
    * Returns the counter bore diameter.
    *
    * @return the counter bore diamter
    */
   public virtual double getCBoreDiameter() {
      return (cBoreDiameter);
   }

   /**
    * Returns the counter sink diameter.
    *
    * @return the counter sink diameter.
    */
   public override double getCounterDiameter() {
      return (getCBoreDiameter());
   }

   /**
    * Creates a default StructureArray for this hole.
    *
    * <p>Members are ordered and space delimited.
    * @return Sequence of Integers
    */
   public override Sequence getDefaultCalloutStructure(int numberOfHoles) {
      Sequence structureArray = base.getDefaultCalloutStructure(numberOfHoles);
      // The counterbore line starts after a carriage return so it prints below the base callout.
      addCarriageReturnToStructure(structureArray);
      this.addCBoreDataToStructure(structureArray);
      return (structureArray);
   }

   /**
    * Retrieve an ordered sequence of hole Steps for this instance.
    *
    * @return Sequence of HoleStep 
    */
   public override Sequence getHoleSteps() {
      Sequence holeSteps = new com.fenvovio.jgl.Array();
      holeSteps.add(getShaftHoleStep());
      // Shaft step first, counterbore step second; consumers read steps in this order.
      holeSteps.add(getBaseBlindHoleStep(cBoreDiameter, cBoreDepth));
      return (holeSteps);
   }

   /**
    * Sets the new counterbore diameter.
    *<p>
    * Must be greater than or equal to Diameter.
    *
    * @param cBoreDiameter The desired counterbore diameter
    */
   public virtual void setCBoreDiameter(double cBoreDiameter) {
      this.cBoreDiameter = cBoreDiameter;
   }

   /**
    * Returns the CBoreDepth.
    *
    * @return	the CBoreDepth
    */
   public override double getCBoreDepth() {
      return (cBoreDepth);
   }

   /**
    * Returns the ShaftStartDepth.
    *
    * @return	the ShaftStartDepth
    */
   public override double getShaftStartDepth() {
      // Negative because the shaft begins below the counterbore floor; depth 3 gives -3.
      return (-cBoreDepth);
   }

   /**
    * Sets the new cBoreDepth.
    *
    * @param cBoreDepth The desired counterbored depth.
    */
   public virtual void setCBoreDepth(double cBoreDepth) {
      this.cBoreDepth = cBoreDepth;
   }

   /**
    * Updates the holeSteps with the new scaleFactor
    * this additional method is done to Internal HoleStep array to conserve Symmetry
    * breaking in the setter.
    *
    * @param	scaleFactor	the scaleFactor to be applied
    */
   public override void updateHoleSteps(ScaleFactor scaleFactor) {
      // Both dimensions scale by the same magnitude so the bore keeps its proportions; e.g. factor
      // 2 turns 10 by 3 into 20 by 6.
      setCBoreDiameter(cBoreDiameter * scaleFactor.magnitude);
      setCBoreDepth(cBoreDepth * scaleFactor.magnitude);
   }

   /**
    * Returns if this hole's attributes are valid, and are supported by
    * this type of hole.  Also returns true when this hole is not backed
    * by a PartLink, and can not be validated.
    *
    * @return	true if valid
    */
   public override bool isValid() {
      // Equal diameters pass; a counterbore narrower than the shaft is invalid. Setters do not
      // enforce this.
      return (cBoreDiameter >= getDiameter());
   }

   /**
    * Adds CBORE DATA to the Structure.
    * @param structureArray The sequence of calloutPrimitive Integers
    */
   private void addCBoreDataToStructure(Sequence structureArray) {
      structureArray.add(new Integer(2002));
      structureArray.add(new Integer(2008));
      structureArray.add(new Integer(5));
      structureArray.add(new Integer(2011));
      structureArray.add(new Integer(2007));
      structureArray.add(new Integer(2011));
      structureArray.add(new Integer(11));
   }
}
}
