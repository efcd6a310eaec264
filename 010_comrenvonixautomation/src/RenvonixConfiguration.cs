/*
 * Wraps one design configuration object for the automation layer, reading its name and lock flags
 * and writing new locks back through the engineering session. The source object is cast to the
 * configuration interfaces on demand, and the session's concrete type decides whether lock changes
 * go through the part or the assembly modification call.
 */
using System;
using com.renvonix.client;
using com.renvonix.design;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.automation {
  [System.Runtime.InteropServices.ComVisible(true)]
  [JavaInterfaces("4;com/ms/com/IUnknown;ValreVo/IADConfiguration;com/renvonix/utils/IAdapter;com/ms/vjsharp/com/ICOMAccessable;")]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  public class RenvonixConfiguration : com.ms.com.IUnknown, ValreVo.IADConfiguration, IAdapter, com.ms.vjsharp.com.ICOMAccessable
  {
    private com.renvonix.automation.ObnoFenSession session;

    /// <summary>
    /// Held as a plain object and cast to IDesignConfiguration, or to its part or assembly form, in
    /// each method that reads it.
    /// </summary>
    private object source;

    public RenvonixConfiguration(ObnoFenSession session, object source)
    {
      this.session = session;
      this.source = source;
    }

    public virtual object getSource()
    {
      return source;
    }

    public virtual string getText()
    {
      return null;
    }

    public virtual ValreVo.ADObjectType get_Type()
    {
      return ValreVo.ADObjectType.CONFIGURATION;
    }

    public virtual ValreVo.IADDesignSession get_DesignSession()
    {
      return session;
    }

    public virtual string get_Name()
    {
      if(source != null)
      {
        IDesignConfiguration designConfiguration = (IDesignConfiguration)source;
        return (designConfiguration.getName());
      }
      // A null source gives a custom exception instead of a null name.
      throw ExceptionMap.getSingleton().getCustomException(-2147418113);
    }
  
    public virtual ValreVo.ADConfigurationLockType get_Locks()
    {
      int locks = 0;
      if(source != null)
      {
        IDesignConfiguration designConfiguration = (IDesignConfiguration) source;
        locks = designConfiguration.getCustomLocks();
      }
      else
      {
        throw ExceptionMap.getSingleton().getCustomException(-2147418113);
      }
      // The engine's custom lock bits are passed through unchanged as the enum value, with no
      // mapping.
      return (ValreVo.ADConfigurationLockType)locks;
    }

    public virtual void set_Locks(ValreVo.ADConfigurationLockType locks)
    {
      // The permission check sits outside the try block, so a refusal is thrown directly instead
      // of going through the exception map.
      if(ClientContext.getSingleton().mayUseDesignConfigurations() == false)
      {
        throw ExceptionMap.getSingleton().getCustomException(-2147220705);
      }
      try
      {
        IDesignSession designSession = (IDesignSession)session.getEngineeringSession();
        // Part sessions are tested first; a session of neither type falls through both branches
        // and the locks stay unchanged without any error.
        if(session is RenvonixPartSession)
        {
          IDesignPartConfiguration configuration = (IDesignPartConfiguration)source;
          // The current name and default color are passed back as they are, so only the lock value
          // changes.
          designSession.modifyDesignPartConfiguration(configuration, configuration.getName(), (int)locks, configuration.getDefaultColor(), false);
        }
        else if(session is RenvonixAssemblySession)
        {
          IDesignAssemblyConfiguration configuration = (IDesignAssemblyConfiguration) source;
          designSession.modifyDesignAssemblyConfiguration(configuration, configuration.getName(), (int)locks, configuration.getDefaultColor(), false);
        }
      }
      catch(System.Exception e_)
      {
        java.lang.Throwable t_ = ThrowableWrapper.wrapThrowable(e_);
        ExceptionMap.getSingleton().handleException(t_);
      }
    }

    [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [JavaFlags(4227077)]
    public virtual object MemberwiseClone()
    {
      // Returns a shallow copy that shares the same session and source objects; the result of
      // ObjectImpl.clone is not used.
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
      if (_ncw_obj == null)
      {
        _ncw_obj = new RenvonixConfiguration_NCW(this);
      }
      return _ncw_obj;
    }

      /// <summary>
      /// Interface properties forward to the get_ and set_ methods, so COM property access and
      /// direct calls run the same code.
      /// </summary>
      ValreVo.IADDesignSession ValreVo.IADConfiguration.DesignSession { get { return get_DesignSession(); } }
      ValreVo.ADConfigurationLockType ValreVo.IADConfiguration.Locks { get { return get_Locks(); } set { set_Locks(value); } }
      string ValreVo.IADConfiguration.Name { get { return get_Name(); } }
      ValreVo.ADObjectType ValreVo.IADConfiguration.Type { get { return get_Type(); } }
  }
}
