/*
 * Default design-scene listener that activates itself when constructed and lets parts be dragged
 * except while an assembly exploded view session exists.
 */
using System;
using com.renvonix.design.client;
using com.renvonix.design.ui;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.renvonix.ui.directX;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.win32;
using com.ms.vjsharp.cor;
namespace com.renvonix.design.app
{
	public sealed class DefaultDesignListener : PartInstanceListener
	{
		public DefaultDesignListener(DesignSceneViewer viewer) : base(viewer, null)
		{
			{
				activate();
			}
		}
		
		[JavaFlags(4)]
		public override System.Boolean  isPartDragging()
		{
			// True only when getAssemblyExplodedViewSession() returns null.
			return !(getContext().getAssemblyExplodedViewSession() != null) ? true : false;
		}
	}
}
