/*
 * Pairs a design sketch with one of its items. SketchBlockPoint holds a reference point, and
 * SketchBlockPrimitive holds a block primitive. Both fields are readonly and are set once by the
 * constructor without validation. FilletXYZMediator's rollover check rejects any
 * SketchBlockPrimitive.
 */
namespace com.renvonix.design.client.sketchXYZ {
    using System;
    using java.util;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.fenvovio.jgl;
    using com.renvonix.constraint;
    using com.renvonix.design.client;
    using com.renvonix.design.sketchXYZ;
    using com.renvonix.engineering;
    using com.renvonix.geometry;
    using com.renvonix.parametrics;
    using com.fenvovio.jgl.predicates;
    using com.renvonix.engineering.client;
    using com.renvonix.utils;
    
    
    /// <summary>
    /// Immutable pairing of a sketch and one of its reference points. Either argument may be null,
    /// since the constructor does not check them.
    /// </summary>
    public class SketchBlockPoint {
        
        public readonly IDesignSketch sketch;
        
        public readonly IReferencePointUV blockPoint;
        
        public SketchBlockPoint(IDesignSketch sketch, IReferencePointUV blockPoint) {
            this.sketch = sketch;
            this.blockPoint = blockPoint;
        }
        
        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual Object MemberwiseClone() {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [JavaFlags(4227073)]
        public override string ToString() {
            return ObjectImpl.jloToString(this);
        }
    }
    
    /// <summary>
    /// Immutable pairing of a sketch and one of its block primitives. The fillet tool's rollover
    /// filter excludes objects of this type.
    /// </summary>
    public class SketchBlockPrimitive {
        
        public readonly IDesignSketch sketch;
        
        public readonly IBlockPrimitive primitive;
        
        public SketchBlockPrimitive(IDesignSketch sketch, IBlockPrimitive primitive) {
            this.sketch = sketch;
            this.primitive = primitive;
        }
        
        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual Object MemberwiseClone() {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [JavaFlags(4227073)]
        public override string ToString() {
            return ObjectImpl.jloToString(this);
        }
    }
}
