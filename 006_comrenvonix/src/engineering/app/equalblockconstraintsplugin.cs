using System;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.renvonix.executive.locale;
namespace com.renvonix.engineering.app
{
/** 
 * Summary description for EqualBlockConstraintsPlugin.
 */
public class EqualBlockConstraintsPlugin : Constraints2DPlugin
{
	/// <summary>
	/// Five distinct hint states; updateHint picks one from the selection count and whether the
	/// first pick is a line.
	/// </summary>
	private static readonly InterestArea PICK_FIRST = new InterestArea();
	private static readonly InterestArea PICK_SECOND_LINE = new InterestArea();
	private static readonly InterestArea PICK_SECOND_CIRCLEORARC = new InterestArea();
	private static readonly InterestArea PICK_NEXT_LINE = new InterestArea();
	private static readonly InterestArea PICK_NEXT_CIRCLEORARC = new InterestArea();

//=========================================================================
/** 
     * Reinitialize this plugin
     */
public override bool reInitialize()
{
	base.reInitialize();
	setCurrentInterestArea(PICK_FIRST);
	return true;
}
//=========================================================================
/** 
     * Return the name of a cursor resource.
     * @return the resource name for a cursor file
     */
public override String getDefaultCursorID()
{
	return "EQUAL_CURSOR";
}
//=========================================================================
/** 
     * If 2 objects have been selected, then this plugin should be able to apply.
     * @return True if the selected set is large enough.
     */
public override bool canApply()
{
	// With continuous picking the selection can grow beyond two, so any count of two or more is
	// enough to apply.
	if (getEntities().size() >= 2)
		return true;
	else
		return false;
}
//=========================================================================
/** 
     * Get the target entities for this constraint.
     * @return sequence of entities
     */
public override Sequence getConstrainingEntities()
{
	// Only the last two picks are constrained, so in continuous mode each new pick is made equal
	// to the one before it, e.g. picks A, B, C give the pair B, C.
	int size = getEntities().size();
	com.fenvovio.jgl.Array source = new com.fenvovio.jgl.Array();
	source.add(getEntities().at(size - 2));
	source.add(getEntities().at(size - 1));
	return source;
}
//=========================================================================
/** 
     * Get the constraint type for this plugin.
     * @return constraint type ID
     */
public override int getConstraintType()
{
	// The constraint type ID is returned as a fixed number and must match what the constraint
	// engine expects for this plugin.
	return 512;
}
//=========================================================================
/** 
     * Initialize this plugin.
     * @param listener interface to the GUI selection
     */
public override void initialize(BlockListener listener)
{
	base.initialize(listener, "ACTION_EqualBlockConstraintsPlugin");
}
//=========================================================================
/** 
     * Initialize the GUI hint strings appropriate for this plugin.
     */
public override void initHints()
{
	base.initHints();
	BlockListener listener = getListener();
	listener.addHintString(PICK_FIRST, LString.getLocalizedString("DLG_EqualBlockConstraintsPlugin_1"));
	listener.addHintString(PICK_SECOND_LINE, LString.getLocalizedString("DLG_EqualBlockConstraintsPlugin_2"));
	listener.addHintString(PICK_SECOND_CIRCLEORARC, LString.getLocalizedString("DLG_EqualBlockConstraintsPlugin_3"));
	listener.addHintString(PICK_NEXT_LINE, LString.getLocalizedString("DLG_EqualBlockConstraintsPlugin_4"));
	listener.addHintString(PICK_NEXT_CIRCLEORARC, LString.getLocalizedString("DLG_EqualBlockConstraintsPlugin_5"));
	setCurrentInterestArea(PICK_FIRST);
}
//=========================================================================
/** 
     * Indicates if the entity passed is a valid selection according to the
     * constraints plug-in.
     * @param entity the selected veiw figure.
     * @param collection all currently selected figures.
     * @return boolean true if selection is valid, false otherwise.
     */
public override bool isValidSelection(Object entity, Sequence collection)
{
	// Only block primitives whose figure is a line, circle or circular arc can take part.
	if (!(entity is IBlockPrimitive))
		return false;
	FigureUV fig = ((IBlockPrimitive)entity).getFigure();
	if (!((fig is LineUV)
		|| (fig is CircleUV)
		|| (fig is CircularArcUV)))
		return false;
	// The first pick fixes the family: after a line only lines are accepted, after a circle or arc
	// only circles or arcs, which may be mixed with each other.
	if (!collection.isEmpty())
	{
		FigureUV first = ((IBlockPrimitive)collection.at(0)).getFigure();
		FigureUV second = ((IBlockPrimitive)entity).getFigure();
		if (first is LineUV)
			return (second is LineUV);
		if (second is LineUV)
			return false;
	}
	return true;
}
//=========================================================================
/** 
     * Indicates if the plugin should use continuous pick mode.
     * @return boolean true if continuous mode should be used.
     */
public override bool mustUseContinuousMode()
{
	return true;
}
//=========================================================================
/** 
     * Update the hint to be displayed to the user.
     */
public override void updateHint()
{
	if (getEntities().size() == 0)
	{
		/* pick the first figure */
		setCurrentInterestArea(PICK_FIRST);
	}
	else
	{
		// The hint always follows the first figure, since it fixes which family the later picks
		// must belong to.
		FigureUV baseFigure = ((IBlockPrimitive)getEntities().at(0)).getFigure();
		
		// base is a line
		bool isLine = (baseFigure is LineUV);
		
		// Exactly one pick asks for the second figure; two or more switch to the continuous
		// next-figure hints.
		if (getEntities().size() == 1)
		{
			/* pick second figure according to the first one */
			if (isLine)
				setCurrentInterestArea(PICK_SECOND_LINE);
			else
				setCurrentInterestArea(PICK_SECOND_CIRCLEORARC);
		}
		else
		{
			/* continuous pick */
			if (isLine)
				setCurrentInterestArea(PICK_NEXT_LINE);
			else
				setCurrentInterestArea(PICK_NEXT_CIRCLEORARC);
		}
	}
}
}
}
