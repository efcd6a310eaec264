/*
 * Holds a saved dialog location and size, plus a checksum of the monitor setup they were recorded
 * under, in a form the XML serializer can write. The point and rectangle constructors also store
 * the given values as standard dialog defaults in the user profile when the client context is
 * initialized.
 */
using System;
using com.renvonix.client;
using com.renvonix.utils;
using com.renvonix.xml;
using com.ms.wfc.app;
using com.ms.wfc.ui;
using java.lang;

namespace com.renvonix.ui
{
   [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/xml/IXmlSerializable;"), Serializable]
   public class DialogPosition : IXmlSerializable
   {
      const long serialVersionUID = 7685098838293715791L;
      private int x;
      private int y;
      private int width;
      private int height;
      private int checksum;
      /// <summary>
      /// Sets only the location, so width and height stay 0. With a null point or an uninitialized
      /// ClientContext nothing is stored and the position stays at 0,0, but the checksum is still
      /// computed. A missing user profile skips only the profile write.
      /// </summary>
      public DialogPosition(com.ms.wfc.ui.Point topLeft)
      {
         x = 0;
         y = 0;
         width = 0;
         height = 0;
         checksum = 0;
         if (topLeft != null && ClientContext.isClassInitialized() != false)
         {
            Profile b = ClientContext.getSingleton().getUserProfile();
            if (b != null)
            {
               b.setValue("standardDialogLocationX", new Integer(topLeft.x));
               b.setValue("standardDialogLocationY", new Integer(topLeft.y));
            }
            x = topLeft.x;
            y = topLeft.y;
         }
         checksum = currentConfigurationCheckSum();
      }
      /// <summary>
      /// Size counterpart of the point constructor: width and height are recorded, and x and y stay
      /// 0.
      /// </summary>
      public DialogPosition(com.ms.wfc.ui.Rectangle clientSize)
      {
         x = 0;
         y = 0;
         width = 0;
         height = 0;
         checksum = 0;
         if (clientSize != null && ClientContext.isClassInitialized() != false)
         {
            Profile b = ClientContext.getSingleton().getUserProfile();
            if (b != null)
            {
               b.setValue("standardDialogSizeWidth", new Integer(clientSize.width));
               b.setValue("standardDialogSizeHeight", new Integer(clientSize.height));
            }
            width = clientSize.width;
            height = clientSize.height;
         }
         checksum = currentConfigurationCheckSum();
      }
      /// <summary>
      /// Leaves every field at 0, including the checksum, which the other constructors fill from
      /// the current display.
      /// </summary>
      public DialogPosition()
      {
         x = 0;
         y = 0;
         width = 0;
         height = 0;
         checksum = 0;
      }
      /// <summary>
      /// Adds the monitor count, 1 if all monitors share a display format, and the primary
      /// monitor's maximized window size and screen size. For example, one monitor with the same
      /// format, maximized 1920x1040 and screen 1920x1080, gives 1+1+1920+1040+1920+1080 = 5962.
      /// Because it is a sum, different setups can produce equal values.
      /// </summary>
      public static int currentConfigurationCheckSum()
      {
         com.ms.wfc.ui.Point b = SystemInformation.getPrimaryMonitorMaximizedWindowSize();
         com.ms.wfc.ui.Point c = SystemInformation.getPrimaryMonitorSize();
         return SystemInformation.getMonitorCount() + (!SystemInformation.getMonitorsSameDisplayFormat() ? 0 : 1) + b.x + b.y + c.x + c.y;
      }
      public virtual int X
      {
         get
         {
            return x;
         }
         set
         {
            x = value;
         }
      }
      public virtual int Y
      {
         get
         {
            return y;
         }
         set
         {
            y = value;
         }
      }
      public virtual int Width
      {
         get
         {
            return width;
         }
         set
         {
            width = value;
         }
      }
      public virtual int Height
      {
         get
         {
            return height;
         }
         set
         {
            height = value;
         }
      }
      /// <summary>
      /// The properties and the getX-style methods read and write the same fields, so either form
      /// may be used.
      /// </summary>
      public virtual int Checksum
      {
         get
         {
            return checksum;
         }
         set
         {
            checksum = value;
         }
      }
      public virtual void onXmlSerializedClassRegistration()
      {
      }
      public virtual int getCheckSum()
      {
         return checksum;
      }
      public virtual int getX()
      {
         return x;
      }
      public virtual int getY()
      {
         return y;
      }
      public virtual int getWidth()
      {
         return width;
      }
      public virtual int getHeight()
      {
         return height;
      }
      public virtual void setX(int x)
      {
         this.x = x;
      }
      public virtual void setY(int y)
      {
         this.y = y;
      }
      public virtual void setWidth(int width)
      {
         this.width = width;
      }
      public virtual void setHeight(int height)
      {
         this.height = height;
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
