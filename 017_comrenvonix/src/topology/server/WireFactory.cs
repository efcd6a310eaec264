/*
 * Abstract factory for Wire objects, reached through a static singleton: initializeClass stores a
 * concrete factory and getSingleton returns it, so getSingleton returns null until initializeClass
 * has run. Each newInstance overload builds a Wire within a TopologyTransaction from different
 * input: plane and figure, edge container, path, plane and point, or a single point. Each overload
 * may throw TopologyException.
 */
#pragma warning disable 1591

namespace com.renvonix.topology.server {


using System;
// Referenced classes of package com.renvonix.topology.server:
//            Wire

public abstract class WireFactory
{

    public WireFactory()
    {
    }

    public static WireFactory getSingleton()
    {
        return singleton;
    }

    public static void initializeClass( WireFactory singleton )
    {
        WireFactory.singleton = singleton;
    }

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
    public abstract Wire newInstance(TopologyTransaction transaction, com.renvonix.geometry.PlaneXYZ plane, com.renvonix.geometry.FigureUV figure);

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
    public abstract Wire newInstance(TopologyTransaction transaction, TopologyContainer edgeContainer);

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
    public abstract Wire newInstance(TopologyTransaction transaction, com.renvonix.geometry.FigureXYZ path);

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
    public abstract Wire newInstance(TopologyTransaction transaction, com.renvonix.geometry.PlaneXYZ planexyz, com.renvonix.geometry.PointUV pointuv);

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
    public abstract Wire newInstance(TopologyTransaction transaction, com.renvonix.geometry.PointXYZ pointXYZ);

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    public virtual Object MemberwiseClone()
    {
        // Calls ObjectImpl.clone first, which declares CloneNotSupportedException, and only then
        // makes the shallow copy.
        com.ms.vjsharp.lang.ObjectImpl.clone( this );
        return base.MemberwiseClone();
    }

    public override String ToString()
    {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString( this );
    }

    /// <summary>
    /// The field is public, so it can also be assigned directly without going through
    /// initializeClass.
    /// </summary>
    public static WireFactory singleton;
}

}
