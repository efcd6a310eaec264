/*
 * Runs a pick sequence that collects an axis line and then two matching entities for a symmetric
 * constraint. isValidSelection checks each new pick against how many entities are already held.
 * The first pick must be a primitive whose figure is a LineUV, the second a point or a primitive,
 * and the third must match the second in kind. updateHint reads the same collected sequence to
 * choose which InterestArea prompt is active. initHints registers the localized text for every
 * area, and canApply reports readiness once three entities are held.
 */
using java.lang;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.constraint;
using com.renvonix.executive;
using com.renvonix.client;
using com.renvonix.addon;
using com.renvonix.geometry;
using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.fenvovio.jgl;
using System;
using System.Windows.Forms;

namespace com.renvonix.engineering.app
{
	// Description: Apply symmetric constraints about a line.
	//
	// Sequence
	// - pick a line as the axis
	// - pick two entities
	// - if the first entity is a point then the second must be a point as well
	// - otherwise the two entities must have the same figure type
	//   e.g., line-line, spline-spline, arc-arc, etc
	public class SymmetricBlockConstraintsPlugin : Constraints2DPlugin
	{
		/// <summary>
		/// Each static InterestArea is a distinct object used only as a key: initHints maps it to a
		/// localized hint, and setCurrentInterestArea makes that hint active. Being static, these
		/// keys are shared by every instance of this plugin.
		/// </summary>
		private static readonly InterestArea PICK_FIRST = new InterestArea();
		private static readonly InterestArea PICK_POINT = new InterestArea();
		private static readonly InterestArea PICK_LINE = new InterestArea();
		private static readonly InterestArea PICK_CIRCLE = new InterestArea();
		private static readonly InterestArea PICK_CIRCULARARC = new InterestArea();
		private static readonly InterestArea PICK_ELLIPSE = new InterestArea();
		private static readonly InterestArea PICK_ELLIPTICALARC = new InterestArea();
		private static readonly InterestArea PICK_SPLINE = new InterestArea();
		private static readonly InterestArea PICK_BSPLINE = new InterestArea();
		private static readonly InterestArea PICK_AXIS = new InterestArea();
		public override bool reInitialize()
		{
			base.reInitialize();
			// After the base reset this selects the first-symmetric-item prompt, not the axis
			// prompt; updateHint later replaces it according to how many entities are collected.
			setCurrentInterestArea(PICK_FIRST);
			return true;
		}
		
		/* method public string getDefaultCursorID() */
		[JavaFlags(0x0/*ACC_NONE*/)]
		public override System.String getDefaultCursorID()
		{
			return "SYMMETRIC_CURSOR";
		}
		
		/* method protected boolean canApply() */
		[JavaFlags(0x4/*ACC_PROTECTED*/)]
		public override bool canApply()
		{
			bool returnBool;
			// Three entities are the axis plus the two symmetric items; fewer or more than three
			// makes the constraint inapplicable.
			if (getEntities().size() == 3)
			{
				returnBool = true;
			}
			else
			{
				returnBool = false;
			}
			return returnBool;
		}
		
		/* method protected int getConstraintType() */
		[JavaFlags(0x4/*ACC_PROTECTED*/)]
		public override int getConstraintType()
		{
			return 4096;
		}
		
		/* method protected void initialize(com.renvonix.client.BlockListener listener) */
		[JavaFlags(0x4/*ACC_PROTECTED*/)]
		public override void initialize(BlockListener listener)
		{
			initialize(listener, "ACTION_SymmetricBlockConstraintsPlugin");
		}
		
		/* method protected void initHints() */
		[JavaFlags(0x4/*ACC_PROTECTED*/)]
		public override void initHints()
		{
			base.initHints();
			BlockListener listener = getListener();
			// Each area gets its own prompt key; the key suffixes follow this mapping rather than
			// field order, so the BSpline area uses suffix 10 and the axis area suffix 9.
			listener.addHintString(SymmetricBlockConstraintsPlugin.PICK_FIRST, LString.getLocalizedString("DLG_SymmetricBlockConstraintsPlugin_1"));
			listener.addHintString(SymmetricBlockConstraintsPlugin.PICK_POINT, LString.getLocalizedString("DLG_SymmetricBlockConstraintsPlugin_2"));
			listener.addHintString(SymmetricBlockConstraintsPlugin.PICK_LINE, LString.getLocalizedString("DLG_SymmetricBlockConstraintsPlugin_3"));
			listener.addHintString(SymmetricBlockConstraintsPlugin.PICK_CIRCLE, LString.getLocalizedString("DLG_SymmetricBlockConstraintsPlugin_4"));
			listener.addHintString(SymmetricBlockConstraintsPlugin.PICK_CIRCULARARC, LString.getLocalizedString("DLG_SymmetricBlockConstraintsPlugin_5"));
			listener.addHintString(SymmetricBlockConstraintsPlugin.PICK_ELLIPSE, LString.getLocalizedString("DLG_SymmetricBlockConstraintsPlugin_6"));
			listener.addHintString(SymmetricBlockConstraintsPlugin.PICK_ELLIPTICALARC, LString.getLocalizedString("DLG_SymmetricBlockConstraintsPlugin_7"));
			listener.addHintString(SymmetricBlockConstraintsPlugin.PICK_SPLINE, LString.getLocalizedString("DLG_SymmetricBlockConstraintsPlugin_8"));
			listener.addHintString(SymmetricBlockConstraintsPlugin.PICK_BSPLINE, LString.getLocalizedString("DLG_SymmetricBlockConstraintsPlugin_10"));
			listener.addHintString(SymmetricBlockConstraintsPlugin.PICK_AXIS, LString.getLocalizedString("DLG_SymmetricBlockConstraintsPlugin_9"));
			// Selecting the axis area last makes the axis prompt active, matching the only pick
			// isValidSelection accepts on an empty collection.
			setCurrentInterestArea(SymmetricBlockConstraintsPlugin.PICK_AXIS);
		}
		
		/* method protected boolean isValidSelection(java.lang.Object entity, com.fenvovio.jgl.Sequence collection) */
		[JavaFlags(0x4/*ACC_PROTECTED*/)]
		public override bool isValidSelection(System.Object entity, Sequence collection)
		{
			// the axis must be a line
			bool returnBool;
			if (collection.isEmpty())
			{
				// Example: a circle as the first pick is rejected because its figure is not a
				// LineUV, and a reference point fails the IBlockPrimitive test before getFigure is
				// ever called.
				returnBool = (entity is IBlockPrimitive && ((IBlockPrimitive)entity).getFigure() is LineUV);
			}
			else
			{
				// A point or a block primitive is accepted as the first symmetric item; the kind it
				// sets limits what the second pick may be.
				if (collection.size() == 1)
				{
					returnBool = entity is IReferencePointUV || isNodePrimitive(entity) || entity is IBlockPrimitive;
				}
				else
				{
					// Index 0 holds the axis, so index 1 is the first symmetric item; this branch
					// also runs when more than two entities are held and still compares against
					// index 1.
					System.Object first = collection.at(1);
					// the second entity must match the first one in node type or figure type
					bool entityIsNode = entity is IReferencePointUV || isNodePrimitive(entity);
					bool firstIsNode = first is IReferencePointUV || isNodePrimitive(first);
					// Any point pairs with any point, so a reference point can be matched with a
					// node primitive and the reverse.
					if (firstIsNode)
					{
						returnBool = entityIsNode;
					}
					else if (entityIsNode)
					{
						returnBool = false;
					}
					else if (!(entity is IBlockPrimitive))
					{
						returnBool = false;
					}
					else
					{
						FigureUV figure = ((IBlockPrimitive)entity).getFigure();
						// The cast holds because a first item that is not a node could only pass
						// the single-entity check as an IBlockPrimitive.
						FigureUV firstFigure = ((IBlockPrimitive)first).getFigure();
						// GetType compares exact runtime classes, so a CircleUV paired with a
						// CircularArcUV is rejected, as is a subclass paired with its base class.
						returnBool = figure.GetType() == firstFigure.GetType();
					}
				}
			}
			return returnBool;
		}
		
		// update the action hint
		[JavaFlags(0x4/*ACC_PROTECTED*/)]
		public override void updateHint()
		{
			Sequence entities = getEntities();
			// With no entities the axis is awaited; with one, the first symmetric item.
			if (entities.size() == 0)
			{
				setCurrentInterestArea(SymmetricBlockConstraintsPlugin.PICK_AXIS);
			}
			else
			{
				if (entities.size() == 1)
				{
					setCurrentInterestArea(SymmetricBlockConstraintsPlugin.PICK_FIRST);
				}
				else
				{
					// Index 1 is the first symmetric item, so its kind picks the prompt for the
					// matching second item; once more entities are held, this same prompt stays.
					System.Object secondEntity = getEntities().at(1);
					if (secondEntity is IBlockPrimitive)
					{
						FigureUV figure = ((IBlockPrimitive)secondEntity).getFigure();
						// Only the figure kinds tested here set a prompt; a figure of any other
						// kind leaves the current interest area unchanged.
						if (figure is NodeUV)
						{
							setCurrentInterestArea(SymmetricBlockConstraintsPlugin.PICK_POINT);
						}
						else
						{
							if (figure is LineUV)
							{
								setCurrentInterestArea(SymmetricBlockConstraintsPlugin.PICK_LINE);
							}
							else
							{
								if (figure is CircleUV)
								{
									setCurrentInterestArea(SymmetricBlockConstraintsPlugin.PICK_CIRCLE);
								}
								else
								{
									if (figure is CircularArcUV)
									{
										setCurrentInterestArea(SymmetricBlockConstraintsPlugin.PICK_CIRCULARARC);
									}
									else
									{
										if (figure is EllipseUV)
										{
											setCurrentInterestArea(SymmetricBlockConstraintsPlugin.PICK_ELLIPSE);
										}
										else
										{
											if (figure is EllipticalArcUV)
											{
												setCurrentInterestArea(SymmetricBlockConstraintsPlugin.PICK_ELLIPTICALARC);
											}
											else
											{
												if (figure is SplineUV)
												{
													setCurrentInterestArea(SymmetricBlockConstraintsPlugin.PICK_SPLINE);
												}
												else
												{
													if (figure is BSplineCurveUV)
													{
														setCurrentInterestArea(SymmetricBlockConstraintsPlugin.PICK_BSPLINE);
													}
												}
											}
										}
									}
								}
							}
						}
					}
					else
					{
						// Any other non-primitive entity leaves the current interest area as it
						// was.
						if (secondEntity is IReferencePointUV)
						{
							setCurrentInterestArea(SymmetricBlockConstraintsPlugin.PICK_POINT);
						}
					}
				}
			}
		}
	}
}
