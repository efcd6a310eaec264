/*
 * Abstract replicatable drawing element that keeps a reference to the DrawingWorkspace it belongs
 * to. The constructor sets that reference and setWorkspace can replace it later. Cloning and
 * string conversion both go through ObjectImpl helpers.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.net.collaboration;

namespace com.renvonix.drawing.server {
 public abstract class DrawingComponent : ReplicatableObject {

  private DrawingWorkspace workspace;

  [JavaFlags(4)]
  public DrawingComponent(DrawingWorkspace workspace) {
   this.workspace = workspace;
  }

  public virtual void setWorkspace(DrawingWorkspace workspace) {
   this.workspace = workspace;
  }

  public virtual DrawingWorkspace getWorkspace() {
   return workspace;
  }

  [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
  [JavaFlags(0x408005)]
  override public Object MemberwiseClone() {
   ObjectImpl.clone(this);
   return base.MemberwiseClone();
  }

  [JavaFlags(0x408001)]
  override public String ToString() {
   return ObjectImpl.jloToString(this);
  }

 }

}
