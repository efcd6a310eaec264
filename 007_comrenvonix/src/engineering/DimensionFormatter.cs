/*
 * Base for classes that lay out a group of dimensions. It stores one base producer and a Sequence
 * of dependent producers, and each subclass does the actual work in formatDimensions. Both
 * references may be null and are stored as given.
 */
using System;
using com.fenvovio.jgl;

namespace com.renvonix.engineering
{
[Serializable]
public abstract class DimensionFormatter
{
 private IDimensionProducer baseDimensionProducer;
 private Sequence dependentDimensionProducers;

 public abstract void formatDimensions();

 public DimensionFormatter()
 {
  baseDimensionProducer=null;
  dependentDimensionProducers=null;
 }

 public DimensionFormatter(IDimensionProducer baseDimensionProducer,Sequence dependentDimensionProducers)
 {
  this.baseDimensionProducer=null;
  this.dependentDimensionProducers=null;

  this.baseDimensionProducer=baseDimensionProducer;
  this.dependentDimensionProducers=dependentDimensionProducers;
 }

 public virtual IDimensionProducer getBaseDimensionProducer()
 {
  return baseDimensionProducer;
 }

 public virtual Sequence getDependentDimensionProducers()
 {
  return dependentDimensionProducers;
 }

 public virtual void setBaseDimensionProducer(IDimensionProducer baseDimensionProducer)
 {
  this.baseDimensionProducer=baseDimensionProducer;
 }

 public virtual void setDependentDimensionProducers(Sequence dependentDimensionProducers)
 {
  this.dependentDimensionProducers=dependentDimensionProducers;
 }

 /// <summary>
 /// Shallow copy: the clone shares the same producer and Sequence objects with the original.
 /// </summary>
 public virtual object MemberwiseClone()
 {
  com.ms.vjsharp.lang.ObjectImpl.clone(this);
  return base.MemberwiseClone();
 }

 public override String ToString()
 {
  return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
 }
} //EOC
} //EON
