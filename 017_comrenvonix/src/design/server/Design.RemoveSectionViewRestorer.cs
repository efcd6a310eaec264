/*
 * Undo record for Design.removeSectionView: it keeps the removed section view and the list
 * position it came from, and restore puts it back at that position through insertSectionView. For
 * example, removing V from [A, V, B] stores index 1; restoring into [A, B] gives [A, V, B] again.
 */
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.CompilerServices;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix;
using com.renvonix.drawing;
using com.renvonix.os;
using com.renvonix.repository;
using com.renvonix.database;
using com.renvonix.design.ops;
using com.renvonix.net;
using com.renvonix.design;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using com.renvonix.design.StepPDM;
using com.renvonix.design.server.sketchXYZ;
namespace com.renvonix.design.server
{
	public abstract partial class Design
	{
		public class RemoveSectionViewRestorer : com.renvonix.utils.Restorer
		{
			private Design design;
			public readonly int index;
			public readonly DesignSectionView sectionView;

			public override void restore()
			{
				design.insertSectionView(index, sectionView);
			}

			public RemoveSectionViewRestorer(Design design, int index, DesignSectionView sectionView)
			{
				this.design = design;
				this.index = index;
				this.sectionView = sectionView;
			}
		}
	}
}
