/*
 * Parallel constraint tool that collects block primitives whose figure is a line, ellipse or
 * elliptical arc, in continuous mode. Once two or more are picked it can apply, always
 * constraining the last two picked. The hint moves from first to second to next pick as the count
 * grows.
 */
using System;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.engineering.client;
using com.renvonix.drawing.app;
using com.renvonix.app;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.app
{
	
	public class ParallelBlockConstraintsPlugin : Constraints2DPlugin
	{

		private static readonly InterestArea PICK_FIRST = new InterestArea();
		private static readonly InterestArea PICK_SECOND = new InterestArea();
		private static readonly InterestArea PICK_NEXT = new InterestArea();
		
		public override bool reInitialize()
		{
			base.reInitialize();
			setCurrentInterestArea(PICK_FIRST);
			return true;
		}
		
		public override string getDefaultCursorID()
		{
			return "PARALLEL_CURSOR";
		}
		
		public override bool canApply()
		{
			return (getEntities().size() >= 2) ? true : false;
		}
		
		public override Sequence getConstrainingEntities()
		{
			// Only the two most recent picks are used; with picks A, B and C, the constrained pair
			// is B and C.
			int count = getEntities().size();
			Sequence constrainingEntities = new com.fenvovio.jgl.Array();
			constrainingEntities.add(getEntities().at(count - 2));
			constrainingEntities.add(getEntities().at(count - 1));
			return constrainingEntities;
		}
		
		public override int getConstraintType()
		{
			return 128;
		}
		
		public override void initialize(BlockListener listener)
		{
			base.initialize(listener, "ACTION_ParallelBlockConstraintsPlugin");
		}
		
		public override void initHints()
		{
			base.initHints();
			BlockListener listener = getListener();
			listener.addHintString(PICK_FIRST, LString.getLocalizedString("DLG_ParallelBlockConstraintsPlugin_1"));
			listener.addHintString(PICK_SECOND, LString.getLocalizedString("DLG_ParallelBlockConstraintsPlugin_2"));
			listener.addHintString(PICK_NEXT, LString.getLocalizedString("DLG_ParallelBlockConstraintsPlugin_3"));
			setCurrentInterestArea(PICK_FIRST);
		}
		
		public override bool isValidSelection(Object entity, Sequence collection)
		{
			if (entity is IBlockPrimitive)
			{
				FigureUV figureUV = ((IBlockPrimitive)entity).getFigure();
				if (figureUV is LineUV || figureUV is EllipseUV || figureUV is EllipticalArcUV)
					return true;
			}
			return false;
		}
		
		public override bool mustUseContinuousMode()
		{
			return true;
		}
		
		public override void updateHint()
		{
			// The hint tracks the pick count: none asks for the first entity, one asks for the
			// second, and two or more ask for the next.
			switch (getEntities().size())
			{
				
				case 0: 
					setCurrentInterestArea(PICK_FIRST);
					break;
				
				case 1: 
					setCurrentInterestArea(PICK_SECOND);
					break;
				
				default: 
					setCurrentInterestArea(PICK_NEXT);
					break;
				
			}
		}
	}
}
