/*
 * Presents a sequence of design configurations from one session as a COM-visible collection that
 * can be indexed, enumerated and extended. Stored items are engine configuration objects; each one
 * is turned into its automation wrapper through the session when read, so callers see wrapper
 * objects rather than engine objects. Index and name lookups and the count depend on the session
 * still being valid, and creating a configuration goes through the engineering session before the
 * new item is fetched back by id.
 */
using System;
using System.Collections;
using com.renvonix.client;
using com.renvonix.design;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.ms.vjsharp.lang;

namespace com.renvonix.automation {

  [System.Runtime.InteropServices.ComVisible(true)]
  [JavaInterfaces("3;com/ms/com/IUnknown;ValreVo/IADConfigurations;com/ms/vjsharp/com/ICOMAccessable;")]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  public class RenvonixConfigurations : com.ms.com.IUnknown, ValreVo.IADConfigurations, com.ms.vjsharp.com.ICOMAccessable
  {
    private com.renvonix.automation.RenvonixSession session;

    /// <summary>
    /// Holds IDesignConfiguration items; every read path casts them to that interface before asking
    /// the session for a wrapper.
    /// </summary>
    private com.fenvovio.jgl.Sequence configurations;
    
    [JavaFlags(0)]
    public RenvonixConfigurations(RenvonixSession session, com.fenvovio.jgl.Sequence configurations)
    {
      this.session = session;
      this.configurations = configurations;
    }

    public virtual com.ms.com.IUnknown get_NewEnum()
    {
      // Returns the EnumVariant snapshot directly as the COM enumeration object.
      return getAutoEnum();
    }

    public virtual System.Collections.IEnumerator GetEnumerator()
    {
      // Unlike getAutoEnum there is no try block here, so a failed cast or wrapper lookup
      // propagates to the caller.
      System.Collections.ArrayList arrayList = new System.Collections.ArrayList(configurations.size());
      java.util.Enumeration enum_ = configurations.elements();
      while (enum_.hasMoreElements())
      {
        object configuration = session.getAutomationWrapper((IDesignConfiguration)enum_.nextElement());
        arrayList.Add(configuration);
      }
      return arrayList.GetEnumerator();
    }

    public virtual ValreVo.IADConfiguration Item(object vIndex)
    {
      int i = -1;
      System.Type t = vIndex.GetType();
      // With an invalid session no index is examined and null is returned.
      if(session.isSessionValid())
      {
        switch(System.Type.GetTypeCode(t))
        {
          case System.TypeCode.Int16:
            i = (short) vIndex;
            // Shares the Int32 bounds check; the type test there avoids unboxing a boxed short as
            // int, which would throw, so a short 1 sets i to 1 and is accepted when at least two
            // configurations exist.
            goto case System.TypeCode.Int32;
          
          case System.TypeCode.Int32:
            if(System.Type.GetTypeCode(t).Equals(System.TypeCode.Int32))
            {
              i = (int) vIndex;
            }
            if(i < 0 || i >= configurations.size())
            {
              throw ExceptionMap.getSingleton().getCustomException(-2147220986);
            }
            else
            {
              try
              {
                IDesignConfiguration configuration = (IDesignConfiguration) configurations.at(i);
                return (RenvonixConfiguration)session.getAutomationWrapper(configuration);
              }
              catch(System.Exception e_)
              {
                java.lang.Throwable t_ = ThrowableWrapper.wrapThrowable(e_);
                ExceptionMap.getSingleton().handleException(t_);
              }
            }
            break;
          
          case System.TypeCode.String:
            // Name lookup is a linear scan that returns the first configuration whose name
            // compares equal, so with duplicate names later ones are never reached; no match
            // breaks out and returns null.
            string name = (string)vIndex;
           try
           {
             java.util.Enumeration enum_ = configurations.elements();
             while(enum_.hasMoreElements())
             {
               IDesignConfiguration designConfiguration = (IDesignConfiguration)enum_.nextElement();
               int res = StringImpl.compareTo(name, designConfiguration.getName());
               if(res == 0)
               {
                 return (RenvonixConfiguration)session.getAutomationWrapper(designConfiguration);
               }
             }
           }
           catch(System.Exception e)
           {
             java.lang.Throwable t_ = ThrowableWrapper.wrapThrowable(e);
             ExceptionMap.getSingleton().handleException(t_);
           }
            break;
          
          default:
            throw ExceptionMap.getSingleton().getCustomException(-2147220987);
        }
      }
      return null;
    }

    public virtual ValreVo.IADConfiguration AddConfiguration(string name, bool lockOption)
    {
      // Permission is checked before the name, so without permission a null name reports the
      // permission error.
      if(ClientContext.getSingleton().mayUseDesignConfigurations() == false)
      {
        throw ExceptionMap.getSingleton().getCustomException(-2147220705);
      }
      IDesignConfiguration designConfiguration = null;
      if(name == null)
      {
        throw ExceptionMap.getSingleton().getCustomException(-2147024809);
      }
      try
      {
        IDesignSession designSession = (IDesignSession)session.getEngineeringSession();
        // Lock stays 0 unless lockOption is true; then a part session uses 3225 and an assembly
        // session 3326, while any other session type keeps 0.
        int Lock = 0;
        
        if(session is RenvonixPartSession)
        {
          if(lockOption == true)
          {
            Lock = 3225;
          }
        }
        else if(session is RenvonixAssemblySession)
        {
          if(lockOption == true)
          {
            Lock = 3326;
          }
        }
        
        java.lang.Integer configId = designSession.newDesignConfiguration(name, null, 2, Lock, false, 0, false, null);
        // The engine returns only an id, so the new configuration is looked up in the workspace's
        // owned design; if that lookup finds nothing the method returns null.
        designConfiguration = designSession.getWorkspace().getOwnedDesign().getConfigurationById(configId);
        if(designConfiguration != null)
        {
          return (ValreVo.IADConfiguration)session.getAutomationWrapper(designConfiguration);
        }
      }
      catch(System.Exception e_)
      {
        java.lang.Throwable t_ = ThrowableWrapper.wrapThrowable(e_);
        ExceptionMap.getSingleton().handleException(t_);
      }
      return null;
    }

    public virtual int get_Count()
    {
      int count = 0;
      if(session.isSessionValid())
      {
        count = this.configurations.size();
      }
      else
      {
        // -1 marks an invalid session; a caller looping from 0 to Count - 1 then does no
        // iterations.
        count = -1;
      }
      return count;
    }

    public virtual ValreVo.DIEnum get_Enum()
    {
      return getAutoEnum();
    }

    private com.renvonix.automation.EnumVariant getAutoEnum()
    {
      try
      {
        com.fenvovio.jgl.Array configList = new com.fenvovio.jgl.Array();
        java.util.Enumeration enum_ = configurations.elements();
        while (enum_.hasMoreElements())
        {
          // Builds a fresh list on each call; one failing item sends the exception to the map and
          // no partial list is returned.
          object config = session.getAutomationWrapper((IDesignConfiguration)enum_.nextElement());
          configList.add(config);
        }
        return new EnumVariant(configList);
      }
      catch(System.Exception e_)
      {
        java.lang.Throwable t_ = ThrowableWrapper.wrapThrowable(e_);
        ExceptionMap.getSingleton().handleException(t_);
      }
      return null;
    }

    [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [JavaFlags(4227077)]
    public virtual object MemberwiseClone()
    {
      ObjectImpl.clone(this);
      return base.MemberwiseClone();
    }

    [JavaFlags(4227073)]
    public override string ToString()
    {
      return ObjectImpl.jloToString(this);
    }

    [JavaFlags(32898)]
    [NonSerialized]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    private object _ncw_obj;

    [JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual object getNETCallableWrapper()
    {
      // Created on first request and reused by every later call.
      if (_ncw_obj == null)
      {
        _ncw_obj = new RenvonixConfigurations_NCW(this);
      }
      return _ncw_obj;
    }

      int ValreVo.IADConfigurations.Count { get { return get_Count(); } }
      ValreVo.DIEnum ValreVo.IADConfigurations.Enum { get { return get_Enum(); } }
  }
}
