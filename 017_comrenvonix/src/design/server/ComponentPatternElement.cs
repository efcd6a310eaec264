/*
 * Pairs a pattern element with an optional design inclusion and a deleted flag. The transform is
 * read from and written to that inclusion. When no inclusion is set, reads give the identity and
 * writes are ignored.
 */
using System;

using com.renvonix;
using com.renvonix.design;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.parametrics;

namespace com.renvonix.design.server
{
 /// <summary>
 /// Serializable class definition for object 'ComponentPatternElement' with
 /// interface 'com.renvonix.design.IComponentPatternElement'.
 /// </summary>
 [Serializable]
public class ComponentPatternElement : IComponentPatternElement
{
  private DesignInclusion inclusion;
  private bool isDeleted = false;
  /// <summary>
  /// The default constructor leaves no inclusion and marks the element not deleted, so getTransform
  /// gives the identity until setInclusion is called.
  /// </summary>
  public ComponentPatternElement() : this (null, false )  { }

  public ComponentPatternElement(DesignInclusion inclusion) : this (inclusion, false) { } 

  public ComponentPatternElement(DesignInclusion inclusion, bool isDeleted)
  {
    this.inclusion = inclusion;
    this.isDeleted = isDeleted;
  }

  public virtual bool getDeleted()
  {
    return isDeleted;
  }

  public virtual IDesignInclusion getInclusion()
  {
        return inclusion;
  }

  public virtual DesignInclusion getInclusionLocal()
  {
        return inclusion;
  }

  public virtual com.renvonix.geometry.TransformXYZ getTransform()
  {
        com.renvonix.geometry.TransformXYZ result;
        if (inclusion != null)
        {
            result = inclusion.getTransform();
        }
        else
        {
            result = TransformXYZ.IDENTITY_TRANSFORM;
        }
        return result;
  }

  public virtual void setDeleted(bool deleted)
  {
    isDeleted = deleted;
  }

  public virtual void setInclusion(DesignInclusion newInclusion)
  {
    this.inclusion = newInclusion;
  }

  public virtual void setTransform(TransformXYZ newTransform)
  {
    if (inclusion != null)
    {
        // The transform is stored on the inclusion, not on this element, so without an inclusion
        // the call does nothing.
        inclusion.setTransform(newTransform);
    }
  }
}
}
