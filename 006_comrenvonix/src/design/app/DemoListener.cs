/*
 * Runs a demo mode in which a drag starts a rendering thread and a click or a cancelled drag stops
 * it. Chord moves, drag rotations and rollover updates run while holding the rendering thread
 * object's monitor, so they are serialized with any other code that locks that same object.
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
using System.Threading;
using com.ms.win32;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
namespace com.renvonix.design.app
{
	public sealed class DemoListener : TopologyListener
	{
		public DemoListener(DesignSceneViewer viewer) : base(viewer, true, null)
		{
			{
				activate();
			}
		}
		
		[JavaFlags(4)]
		public override void  cancelDragging()
		{
			stopRendering();
		}
		
		[JavaFlags(4)]
		public override void  executeClickCommand(int currentX, int currentY)
		{
			if (getRenderingThread() != null)
			{
				stopRendering();
			}
		}
		
		[JavaFlags(4)]
		public override void  startDragging(int currentX, int currentY)
		{
			updateRollover(currentX, currentY);
			// A thread is started only if none exists or the previous one has finished, so
			// repeated drags never run two at once.
			if (getRenderingThread() == null || !getRenderingThread().isAlive())
			{
				startRendering();
			}
		}
		
		[JavaFlags(4)]
		protected override void  updateChordLocation(int currentX, int currentY)
		{
			System.Object renderingThread = getRenderingThread();
			Monitor.Enter(renderingThread);

			try
			{
				moveScene(currentX, currentY);

			}
			finally
			{
				Monitor.Exit(renderingThread);
			}
		}
		
		[JavaFlags(4)]
		public override void  updateDragLocation(int currentX, int currentY)
		{
			System.Object renderingThread = getRenderingThread();
			Monitor.Enter(renderingThread);

			try
			{
				rotateScene(currentX, currentY);

			}
			finally
			{
				Monitor.Exit(renderingThread);
			}
		}
		
		[JavaFlags(4)]
		public override void  updateMoveLocation(int currentX, int currentY)
		{
			System.Object renderingThread = getRenderingThread();
			// With no rendering thread there is no object to lock, so the rollover is updated
			// directly.
			if (renderingThread == null)
			{
				updateRollover(currentX, currentY);
				return;
			}
			Monitor.Enter(renderingThread);

			try
			{
				updateRollover(currentX, currentY);

			}
			finally
			{
				Monitor.Exit(renderingThread);
			}
		}
	}
}
