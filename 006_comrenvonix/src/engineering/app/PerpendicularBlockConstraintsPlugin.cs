/*
 * Places a perpendicular constraint between two picked block entities. Its two interest areas
 * switch the on-screen hint from the first pick to the second as entities are collected, and
 * canApply allows applying once exactly two are held. While the plugin is active, it registers a
 * selection connector for reference points that swaps a clicked point for a related B-spline
 * primitive. terminate swaps that connector back for a plain one. getConstraintType returns one
 * code when both picks are line figures and another otherwise.
 */
using System;
using com.renvonix.engineering.client;
using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.utils;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
using EngineeringSession = com.renvonix.engineering.server.EngineeringSession;

namespace com.renvonix.engineering.app
{
	/// <summary>
	/// Place a Perpendicular Constraint between two Entities
	/// </summary>
	public class PerpendicularBlockConstraintsPlugin : Constraints2DPlugin
	{
		/// <summary>
		/// Shared static instances serve as keys: initHints attaches a localized hint to each, and
		/// updateHint picks which one is current.
		/// </summary>
		private static readonly InterestArea PICK_FIRST = new InterestArea();
		private static readonly InterestArea PICK_SECOND = new InterestArea();

		public override bool reInitialize()
		{
			base.reInitialize();
			// After the base reset, the prompt goes back to the first pick.
			setCurrentInterestArea(PICK_FIRST);
			return ( true );
		}

        [JavaFlags(0)]
		public override string getDefaultCursorID()
		{
			return "PERPENDICULAR_CURSOR";
		}

        [JavaFlags(0x4)]
		public override bool canApply()
		{
			// True just for exactly two entities; one or three gives false.
			return (getEntities().size() == 2 ? true : false);
		}
	
        [JavaFlags(0x4)]
        public override int getConstraintType()
        {
            Sequence entities = getEntities();

            // Both figures must be LineUV for 64; a line paired with any other figure, or a count
            // other than two, gives 0x4000.
            if (entities.size() == 2
                && ((IBlockPrimitive)entities.front()).getFigure() is LineUV
                && ((IBlockPrimitive)entities.back()).getFigure() is LineUV)
            {
                return ( 64 );
            }
            return ( 0x4000 );
        }

        // override the method so that clicking on a reference point selects the related spline curve
        [JavaFlags(0x4)]
        public override object getSubstituteSelection(object selectedObject)
        {
            if (selectedObject is IReferencePointUV)
            {
                IReferencePointUV referencePointUV = (IReferencePointUV)selectedObject;

                BlockListener listener = getListener();
               
                // The sequence starts with the clicked point, so it is searched first, before any
                // other reference points at the same spot.
                Sequence sequence = new com.fenvovio.jgl.Array(1, referencePointUV);
                // The UV point is mapped through the display plane to XYZ and then to screen
                // pixels, so the pick lookup finds everything drawn at that location.
                com.ms.wfc.ui.Point screenPoint = listener.getScreenPoint(getContext().getDisplayPlane().mapUVtoXYZ(referencePointUV.getPoint()));
                java.util.Enumeration enumeration = listener.getSceneBuilder().findPickDataAtLocation(screenPoint.x, screenPoint.y).elements();
                while (enumeration.hasMoreElements())
                {
                    object nextElement = enumeration.nextElement();
                    // The clicked point is skipped here because it is already first in the
                    // sequence.
                    if (nextElement is IReferencePointUV && !referencePointUV.Equals(nextElement))
                    {
                        sequence.add(nextElement);
                    }
                }
                ForwardIterator iter = sequence.start();
                
                // Points are scanned in sequence order, and the first related primitive whose
                // figure is a BSplineCurveUV is returned; if no point has one, the method returns
                // null.
                while (!iter.atEnd())
                {
                    IReferencePointUV referencePointUV2 = (IReferencePointUV)iter.nextElement();
                    IBlockDefinitionSession engineeringSession = getSession();
                    Sequence sequence2 = engineeringSession.findPrimitivesRelatedTo(referencePointUV2);
                    ForwardIterator iter2 = sequence2.start();
                    while (!iter2.atEnd())
                    {
                        IBlockPrimitive blockPrimitive = (IBlockPrimitive)iter2.nextElement();
                        if (blockPrimitive.getFigure() is BSplineCurveUV)
                        {
                            return (blockPrimitive);
                        }
                    }
                }
            }
            return (null);
        }

        // override EngineeringPlugIn to provide custom routeConnector for IReferencePointUV class as some selections need modification (substitute selection) 
        [JavaFlags(0x4)]
		public override void initialize(BlockListener listener)
		{
			base.initialize(listener, "ACTION_PerpendicularBlockConstraintsPlugin");
            // The connector is keyed by the IReferencePointUV class, so reference-point clicks go
            // through the substitution while this plugin is initialized.
            getContext().registerSelectionConnector(java.lang.Class.FromType(typeof(IReferencePointUV)), new ReferencePointSelectionConnector(this, getContext().getCurrentSelection(), false));
		}

        public class ReferencePointSelectionConnector : SelectionConnector
        {
            private PerpendicularBlockConstraintsPlugin plugin;

            public ReferencePointSelectionConnector(PerpendicularBlockConstraintsPlugin plugin, Selection selection, bool flag) : base(selection, flag)
            {
                this.plugin = plugin;
            }

            [JavaFlags(0x4)]
            public override void routeSelect(Selection selection, object instance, bool clearFirst)
            {
                IReferencePointUV referencePointUV = (IReferencePointUV)instance;
                object substituteSelection = plugin.getSubstituteSelection(referencePointUV);
                // When no spline is found, the raw reference point is selected instead.
                object obj = (substituteSelection != null ? substituteSelection : referencePointUV);
                base.routeSelect(selection, obj, clearFirst);
                // The helper point is updated with the same object that was routed, so both stay
                // consistent.
                plugin.getContext().updateHelperPoint(selection, obj, clearFirst);
            }
        }

        [JavaFlags(0x4)]
        public override void initHints()
        {
            base.initHints();
            BlockListener listener = getListener();
            listener.addHintString(PICK_FIRST, LString.getLocalizedString("DLG_PerpendicularBlockConstraintsPlugin_1"));
            listener.addHintString(PICK_SECOND, LString.getLocalizedString("DLG_PerpendicularBlockConstraintsPlugin_2"));
            setCurrentInterestArea(PICK_FIRST);
        }

        [JavaFlags(0x4)]
		public override bool isValidSelection(object entity, Sequence collection)
		{
			// Accepts block primitives whose figure is not a SplineUV; anything else, such as a
			// bare reference point, is refused.
			return ((entity is IBlockPrimitive && !(((IBlockPrimitive)entity).getFigure() is SplineUV)) ? true : false);
		}

        [JavaFlags(0x4)]
		public override void terminate()
		{
            // A plain connector is registered in place of the substituting one, so reference-point
            // clicks route normally after this plugin ends.
            getContext().registerSelectionConnector(java.lang.Class.FromType(typeof(IReferencePointUV)), new SelectionConnector(getContext().getCurrentSelection(), false));
			base.terminate();
		}

        [JavaFlags(0x4)]
		public override void updateHint()
		{
			// With no entities yet the first prompt shows; once one or more are held, the second
			// does.
			if (getEntities().isEmpty())
			{
				setCurrentInterestArea(PICK_FIRST);
			}
			else
			{
				setCurrentInterestArea(PICK_SECOND);
			}
		}
    }
}
