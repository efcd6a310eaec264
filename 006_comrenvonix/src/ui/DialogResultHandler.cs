/*
 * Base callback for dialog results, with one empty method per button outcome, so a subclass
 * overrides only the outcomes it handles.
 */
namespace com.renvonix.ui
{
   public class DialogResultHandler
   {
      /// <summary>
      /// Each default does nothing, so a result without an override is silently ignored.
      /// </summary>
      public virtual void onYes()
      {
      }
      public virtual void onOk()
      {
      }
      public virtual void onNo()
      {
      }
      public virtual void onCancel()
      {
      }
      public virtual void onRetry()
      {
      }
      public virtual void onAbort()
      {
      }
      public virtual void onIgnore()
      {
      }
      public DialogResultHandler()
      {
      }
      [com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      public virtual object MemberwiseClone()
      {
         com.ms.vjsharp.lang.ObjectImpl.clone(this);
         return base.MemberwiseClone();
      }
      [com.ms.vjsharp.cor.JavaFlags(4227073)]
      public override string ToString()
      {
         return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
      }
   }
}
