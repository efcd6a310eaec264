/*
 * Holds the block instances that make up a drawing's bill of materials, along with the design,
 * placement origin, scale and template used with them. Records are kept in insertion order, and
 * removal depends on the Sequence's `remove` matching the given instance.
 */
using System;
using com.renvonix.design;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.drawing {
  public class DrawingBillOfMaterials {
    /// <summary>
    /// Starts empty in the constructor, and `getRecords` returns this same live sequence rather
    /// than a copy.
    /// </summary>
    private Sequence BOMrecords;
    private PointUV origin;
    private IDesign design;
    private IDrawingSheet startsheet;
    private double scale;
    private IBlockDefinition template;
    	
    public DrawingBillOfMaterials(IDesign design) {
      BOMrecords = new Array();
      this.design = design;
     }
 
    public virtual void addRecord(IBlockInstance record) {
      BOMrecords.add(record);
    }
	
    public virtual IDesign getDesign() {
      return design;
    }
	
    public virtual PointUV getOrigin() {
      return origin;
    }
	
    public virtual Sequence getRecords() {
      return BOMrecords;
    }
	
    public virtual double getScale() {
      return scale;
    }
	
    public virtual IDrawingSheet getSheet() {
      return startsheet;
    }
	
    public virtual IBlockDefinition getTemplate() {
      return template;
    }
	
    public virtual void removeRecord(IBlockInstance record) {
      BOMrecords.remove(record);
    }
	
    public virtual void setDesign(IDesign design) {
      this.design = design;
    }
	
    public virtual void setOrigin(PointUV origin) {
      this.origin = origin;
    }
	
    public virtual void setTemplate(IBlockDefinition template) {
      this.template = template;
    }
	
    public virtual void setScale(double scale) {
      this.scale = scale;
    }
  }
}
