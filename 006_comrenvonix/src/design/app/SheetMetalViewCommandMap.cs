/*
 * Registers one command, EDIT_ROOT_ASSEMBLY, on top of the inherited view command map. Its handler
 * is EditRootAssemblyFunction, a unary function. It treats its argument as the DesignEditor and
 * returns the command that DesignCommandFactory builds for editing the root assembly.
 */
using com.ms.vjsharp.lang;
using com.renvonix.design.client;
using com.fenvovio.jgl;

namespace com.renvonix.design.app{
public class SheetMetalViewCommandMap:
ViewCommandMap
{
 public SheetMetalViewCommandMap(){
  base.addCommand("EDIT_ROOT_ASSEMBLY",new
  com.renvonix.design.app.SheetMetalViewCommandMap.EditRootAssemblyFunction(this));
  
 }
 [com.ms.vjsharp.cor.InnerAttribute]
 [com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
 [com.ms.vjsharp.cor.JavaFlags(32)]
 public class EditRootAssemblyFunction:
 UnaryFunction
 {
  [System.ComponentModel.EditorBrowsable(
    System.ComponentModel.EditorBrowsableState.Never)]
  [com.ms.vjsharp.cor.JavaFlags(32770)]
  private com.renvonix.design.app.SheetMetalViewCommandMap map;
  /// <summary>
  /// The argument must be a DesignEditor, and any other type throws InvalidCastException at the
  /// cast. The factory's command is only returned here, not run.
  /// </summary>
  public virtual object execute(object @object){
   object command=com.renvonix.design.app.DesignCommandFactory.
   newEditRootAssembly((com.renvonix.design.app.DesignEditor)@object);
   return command;
   
  }
  public EditRootAssemblyFunction(com.renvonix.design.app.SheetMetalViewCommandMap
  map){
   this.map=map;
   if (map==null){
    ObjectImpl.getClass(map);
    
   }
  }
  
  [com.ms.vjsharp.cor.JavaThrownExceptions(
    "1;java/lang/CloneNotSupportedException;")]
  [com.ms.vjsharp.cor.JavaFlags(4227077)]
  public virtual object MemberwiseClone(){
   ObjectImpl.clone(this);
   return base.MemberwiseClone();
   
  }
  [com.ms.vjsharp.cor.JavaFlags(4227073)]
  public override string ToString(){
   string @string=ObjectImpl.jloToString(this);
   return @string;
   
  }
  
 }
 
}
}
