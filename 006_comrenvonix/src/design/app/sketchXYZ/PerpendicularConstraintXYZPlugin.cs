/*
 * Provides the interactive tool that applies a perpendicular constraint between exactly two picked
 * entities. On initialize it registers ReferencePointSelectionConnector for reference points, so a
 * picked point can be replaced by a B-spline figure primitive related to it.
 * getSubstituteSelection finds that primitive by gathering the picked point and any other
 * reference points picked at the same screen location, then searching the primitives related to
 * each. terminate restores a plain SelectionConnector, so the substitution only applies while this
 * tool is active. Rollover and selection checks limit what can be picked, and updateHint switches
 * between two prompts.
 */
using System;

using com.renvonix.design.client;
using com.renvonix.design.client.sketchXYZ;
using com.renvonix.design.sketchXYZ;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.topology;
using com.renvonix.utils;
using com.fenvovio.jgl;
namespace com.renvonix.design.app.sketchXYZ
{
	public class PerpendicularConstraintXYZPlugin : ConstraintXYZPlugin
	{
		private static readonly InterestArea PICK_FIRST;
		private static readonly InterestArea PICK_SECOND;

		public override bool reInitialize()
		{
			base.reInitialize();
			this.setCurrentInterestArea(PerpendicularConstraintXYZPlugin.PICK_FIRST);
			return true;
		}

		public override string getDefaultCursorID()
		{
			return "PERPENDICULAR_CURSOR";
		}

		public override bool canApply()
		{
			bool result;
			// Exactly two entities are required; a third pick makes canApply false.
			if (this.getEntities().size() == 2)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public override int getConstraintType()
		{
			return 32;
		}

		public override int getSelectionFilter()
		{
			return base.getSelectionFilter() | 32 | 131458;
		}

		public override object getSubstituteSelection(object selectedObject)
		{
			object result;
			// Anything that is not a reference point gets no substitute.
			if (selectedObject is IReferencePointXYZ)
			{
				IReferencePointXYZ iReferencePointXYZ = (IReferencePointXYZ)selectedObject;
				// The picked point goes into the list first, so its own related primitives are
				// searched before those of other points.
				Sequence sequence = new com.fenvovio.jgl.Array(1, iReferencePointXYZ);
				SketchXYZListener listener = this.getListener();
				com.ms.wfc.ui.Point screenPoint = listener.getScreenPoint(iReferencePointXYZ.getPoint());
				// Collects other reference points picked at the same screen location; the Equals
				// check keeps the original point from being added twice.
				java.util.Enumeration enumerator = listener.getSceneBuilder().findPickDataAtLocation(screenPoint.x, screenPoint.y).elements();
				while (enumerator.hasMoreElements())
				{
					object current = enumerator.nextElement();
					if (current is IReferencePointXYZ && !iReferencePointXYZ.Equals(current))
					{
						sequence.add(current);
					}
				}
				// Returns the first related primitive whose figure is a BSplineCurveXYZ, checking
				// points in list order and stopping at the first match.
				ForwardIterator forwardIterator = sequence.start();
				while (!forwardIterator.atEnd())
				{
					IReferencePointXYZ referencePoint = (IReferencePointXYZ)forwardIterator.nextElement();
					Sequence primitivesRelatedTo = this.getSession().findPrimitivesRelatedTo(referencePoint);
					ForwardIterator forwardIterator2 = primitivesRelatedTo.start();
					while (!forwardIterator2.atEnd())
					{
						IFigurePrimitiveXYZ iFigurePrimitiveXYZ = (IFigurePrimitiveXYZ)forwardIterator2.nextElement();
						if (iFigurePrimitiveXYZ.getFigure() is BSplineCurveXYZ)
						{
							result = iFigurePrimitiveXYZ;
							return result;
						}
					}
				}
			}
			// Null tells the connector to route the original reference point unchanged.
			result = null;
			return result;
		}

		public override void initialize(SketchXYZListener listener)
		{
			base.initialize(listener, "ACTION_PerpendicularBlockConstraintsPlugin");
            // Replaces the reference-point connector for the selection context; terminate must put
            // back a plain connector, or substitution would continue after this tool ends.
            this.getContext().registerSelectionConnector(java.lang.Class.FromType(typeof(IReferencePointXYZ)), new PerpendicularConstraintXYZPlugin.ReferencePointSelectionConnector(this, this.getContext().getCurrentSelection(), false));
		}

		public override void initHints()
		{
			base.initHints();
			SketchXYZListener listener = this.getListener();
			listener.addHintString(PerpendicularConstraintXYZPlugin.PICK_FIRST, LString.getLocalizedString("DLG_PerpendicularBlockConstraintsPlugin_1"));
			listener.addHintString(PerpendicularConstraintXYZPlugin.PICK_SECOND, LString.getLocalizedString("DLG_PerpendicularBlockConstraintsPlugin_2"));
			this.setCurrentInterestArea(PerpendicularConstraintXYZPlugin.PICK_FIRST);
		}

		public override bool isValidRollover(object entity)
		{
			bool result;
			// Beyond the parallel tool's checks, this also rejects circular-arc figure primitives
			// and closed edges.
			if (entity is IFigurePrimitiveXYZ && (((IFigurePrimitiveXYZ)entity).getFigure() is BSplineCurveXYZ || ((IFigurePrimitiveXYZ)entity).getFigure() is CircularArcXYZ))
			{
				result = false;
			}
			else if (entity is PointInstance || entity is VertexInstance)
			{
				result = false;
			}
			else if (entity is EdgeInstance && (((EdgeInstance)entity).getEdge().isClosed() || !((EdgeInstance)entity).getEdge().isStraight()))
			{
				result = false;
			}
			else if (entity is FaceInstance && (((FaceInstance)entity).getFace().isConical() || ((FaceInstance)entity).getFace().isCylindrical() || ((FaceInstance)entity).getFace().isSpherical()))
			{
				result = false;
			}
			else if (entity is SketchBlockPrimitive)
			{
				FigureUV figure2 = ((SketchBlockPrimitive)entity).primitive.getFigure();
				if (figure2 is CircularArcUV || figure2 is BSplineCurveUV || figure2.isClosed())
				{
					result = false;
				}
				else
				{
					result = base.isValidRollover(entity);
				}
			}
			else
			{
				result = base.isValidRollover(entity);
			}
			return result;
		}

		public override bool isValidSelection(object entity, Sequence collection)
		{
			bool result;
			// Accepts every figure primitive except those whose figure is a SplineXYZ; the
			// collection argument is not used.
			if (entity is IFigurePrimitiveXYZ && !(((IFigurePrimitiveXYZ)entity).getFigure() is SplineXYZ))
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public override void terminate()
		{
            // The plain connector is restored before base cleanup runs.
            this.getContext().registerSelectionConnector(java.lang.Class.FromType(typeof(IReferencePointXYZ)), new SelectionConnector(this.getContext().getCurrentSelection(), false));
			base.terminate();
		}

		public override void updateHint()
		{
			// No picks shows PICK_FIRST; any other count shows PICK_SECOND.
			if (this.getEntities().isEmpty())
			{
				this.setCurrentInterestArea(PerpendicularConstraintXYZPlugin.PICK_FIRST);
				return;
			}
			this.setCurrentInterestArea(PerpendicularConstraintXYZPlugin.PICK_SECOND);
		}

		static PerpendicularConstraintXYZPlugin()
		{
			PerpendicularConstraintXYZPlugin.PICK_FIRST = new InterestArea();
			PerpendicularConstraintXYZPlugin.PICK_SECOND = new InterestArea();
		}

		public PerpendicularConstraintXYZPlugin()
		{
		}

		/// <summary>
		/// Routes reference-point selections through the plugin's substitute lookup before passing
		/// them on.
		/// </summary>
		public class ReferencePointSelectionConnector : SelectionConnector
		{
			public override void routeSelect(Selection selection, object instance, bool clearFirst)
			{
				IReferencePointXYZ iReferencePointXYZ = (IReferencePointXYZ)instance;
				object substituteSelection = this.plugin.getSubstituteSelection(iReferencePointXYZ);
				// Falls back to the picked point when getSubstituteSelection returns null.
				object instance2 = (substituteSelection == null) ? iReferencePointXYZ : substituteSelection;
				base.routeSelect(selection, instance2, clearFirst);
				// The helper point is updated with the same instance that was routed, so it
				// follows the substitute when one was chosen.
				this.plugin.getContext().updateHelperPoint(selection, instance2, clearFirst);
			}

			/// <summary>
			/// Keeps the owning plugin for the lookup; the selection and flag pass to the base
			/// connector unchanged.
			/// </summary>
			public ReferencePointSelectionConnector(PerpendicularConstraintXYZPlugin perpendicularConstraintXYZPlugin, Selection dummy0, bool dummy1) : base(dummy0, dummy1)
			{
				this.plugin = perpendicularConstraintXYZPlugin;
			}
			private PerpendicularConstraintXYZPlugin plugin;
		}
	}
}
