/*
 * Adds a name to a drawing component so that it satisfies INameHolder; the name can be read and
 * replaced freely.
 */
using System;
using java.lang;
using Boolean = System.Boolean;
using com.ms.vjsharp.cor;
using com.renvonix.utils;
using com.renvonix.repository;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.design;
using String = System.String;

namespace com.renvonix.drawing.server
{
	[JavaInterfaces("1;com/renvonix/utils/INameHolder;")]
	public abstract class NamedDrawingComponent : DrawingComponent, com.renvonix.utils.INameHolder
	{

		/// <summary>
		/// Null until setName is called; any string is accepted, including null.
		/// </summary>
		private String name;

		public NamedDrawingComponent(com.renvonix.drawing.server.DrawingWorkspace workspace) : base(workspace)
		{
		}

		public virtual String getName()
		{
			return name;
		}

		public virtual void setName(String name)
		{
			this.name = name;
		}
	}
}
