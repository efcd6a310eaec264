/*
 * Abstract base for design listeners. Its constructor passes the viewer and action text resource
 * ID to DesignListener and adds no state of its own.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.design.ui
{
	
	public abstract class TopologyListener : DesignListener
	{
		
		public TopologyListener(DesignSceneViewer viewer, bool activateTopologySelection, System.String actionTextResourceID) : base(viewer, actionTextResourceID)
		{
		} //TopologyListener
	} //TopologyListener
} //com.renvonix.design.ui
