/*
 * Nested helper types of the hole page that move values between the page's mediator and its edit
 * controls. Each connector's execute fetches one kind of hole from owner.mediator, makes it the
 * current hole with setCurrentHoleNoUpdate, reads its dimensions and writes them into that hole
 * kind's own edits, passing angles as radians. DepthDecorator sends a depth equation's reads and
 * writes to the boundary-condition mediator rather than to a hole. HolePageHelper handles page
 * updates: it cancels the dialog when the mediator is inactive, otherwise refreshes the page, and
 * then rechecks the OK state either way. Every type reaches the shared mediator and controls
 * through an owner reference to the enclosing page, set in its constructor.
 */
using System.ComponentModel;
using System.Windows.Forms;
using com.renvonix.parametrics;
using com.renvonix.utils;
using com.renvonix.ui;
using com.renvonix.geometry;
using com.renvonix.engineering.ui;

namespace com.renvonix.design.app
{
    public partial class HolePage : StandardPage
    {
        /// <summary>
        /// Pairs a hole with the panel that displays it. ToString returns the panel's text, so
        /// anything that renders an adapter through ToString shows that panel's caption rather than
        /// a type name.
        /// </summary>
        private class HoleAdapter
        {
            public HoleAdapter(HolePage enclosing, FlatPanel holePage, 
                Hole hole)
            {
                owner = enclosing;
                this.holePage = holePage;
                this.hole = hole;
            }
            /// <summary>
            /// Returns the hole given at construction; nothing in this class replaces it
            /// afterwards.
            /// </summary>
            public virtual Hole getHole()
            {
                Hole @return = hole;
                return @return;
            }
            /// <summary>
            /// Returns the panel given at construction, the same one whose text ToString reports.
            /// </summary>
            public virtual FlatPanel getHolePage()
            {
                FlatPanel @return = holePage;
                return @return;
            }
            public override string ToString()
            {
                string @return = holePage.getText();
                return @return;
            }

            /// <summary>
            /// Both fields are assigned only in the constructor, so an adapter stays tied to one
            /// panel and one hole for its whole life.
            /// </summary>
            private FlatPanel holePage;
            private Hole hole;
            [EditorBrowsable(EditorBrowsableState.Never)]
            private HolePage owner;
        }

        /// <summary>
        /// Binds a depth measurement edit to the depth held by the boundary-condition mediator, so
        /// the equation machinery in the base class reads and writes the depth there instead of on
        /// a hole object.
        /// </summary>
        public class DepthDecorator : EquationDecorator
        {
            /// <summary>
            /// Looks the depth up through owner.mediator on every call instead of caching it, so
            /// the result follows whatever the boundary-condition mediator holds at that moment.
            /// </summary>
            public override IParameter getParameter()
            {
                IParameter @return = owner.mediator.getBoundaryConditionMediator
                  ().getDepth();

                return @return;
            }
            /// <summary>
            /// The value is passed on as an untyped object; any conversion or checking is left to
            /// setDepth.
            /// </summary>
            public override void setParameterValue(object value)
            {
                owner.mediator.getBoundaryConditionMediator().setDepth
                  (value);
            }
            /// <summary>
            /// owner is assigned only after the base constructor returns. Any call to getParameter
            /// or setParameterValue made from inside the base constructor would therefore see a
            /// null owner and throw.
            /// </summary>
            public DepthDecorator(HolePage
                      enclosing_,
                      IEngineeringWorkspaceEditor dummy0,
                      MeasurementEdit dummy1)
                : base(dummy0, dummy1)
            {
                owner = enclosing_;
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            private HolePage owner;
        }

        public class HolePageHelper : PageHelper
        {
            /// <summary>
            /// The branch decides between closing and refreshing: an inactive mediator leads to
            /// processCancel on the dialog, and an active one to updateHolePage.
            /// </summary>
            public override void updatePageHelper(object argument)
            {
                if (!owner.mediator.isActive())
                {
                    processCancel(getDialog());
                }
                else
                {
                    owner.updateHolePage();
                }
                // Runs after both branches, so the OK state is re-evaluated after a cancel as well
                // as after a refresh.
                owner.helper.checkDialogOk();
            }
            /// <summary>
            /// As with DepthDecorator, owner is set after the base constructor has run, so it is
            /// still null during that constructor.
            /// </summary>
            public HolePageHelper(HolePage enclosing_, com.ms.wfc.ui.UserControl dummy0,
                      Mediator dummy1)
                : base(dummy0, dummy1)
            {
                owner = enclosing_;
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            private HolePage owner;
        }

        /// <summary>
        /// Fills the counterbored-drilled edits: hole diameter, counterbore diameter, counterbore
        /// depth and one angle.
        /// </summary>
        public class CounterBoredDrilledHoleConnector : IRouteConnector
        {
            public virtual void execute(object instance, object argument
              )
            {
                CounterBoredDrilledHole counterBoredDrilledHole =
                  owner.mediator.
                  getCounterBoredDrilledHole();
                // Makes this hole the mediator's current hole before any edit is written, so the
                // current hole and the values shown come from the same object.
                owner.mediator.
                  setCurrentHoleNoUpdate(counterBoredDrilledHole);
                double diameter = counterBoredDrilledHole.getDiameter();
                double counterboreDiameter = counterBoredDrilledHole.getCBoreDiameter
                  ();
                double counterboreDepth = counterBoredDrilledHole.getCBoreDepth();
                AngleUV angle = counterBoredDrilledHole.getAngle();
                owner.cBoredDrilledDiameter1Edit.setValue(diameter);
                owner.cBoredDrilledDiameter2Edit.setValue(counterboreDiameter);
                owner.cBoredDrilledDepth2Edit.setValue(counterboreDepth);
                // The edit takes a plain number, so the AngleUV is converted with getRadians; a 90
                // degree angle, for example, is written as about 1.5708.
                owner.cBoredDrilledEdit.setValue(
                  angle.getRadians());
            }

            public CounterBoredDrilledHoleConnector(HolePage enclosing_)
            {
                owner = enclosing_;
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            private HolePage owner;
        }

        /// <summary>
        /// Like the counterbored-drilled connector, but with a counterdrill instead of a
        /// counterbore and two separate angles.
        /// </summary>
        public class CounterDrilledDrilledHoleConnector : IRouteConnector
        {
            public virtual void execute(object instance, object argument
              )
            {
                CounterDrilledDrilledHole counterDrilledDrilledHole =
                  owner.mediator
                  .getCounterDrilledDrilledHole();
                owner.mediator.
                  setCurrentHoleNoUpdate(counterDrilledDrilledHole);
                double diameter = counterDrilledDrilledHole.getDiameter();
                double counterDrillDiameter = counterDrilledDrilledHole.
                  getCounterDrillDiameter();
                double counterDrillDepth = counterDrilledDrilledHole.
                  getCounterDrillDepth();
                AngleUV drillAngle = counterDrilledDrilledHole.
                  getDrillAngle();
                AngleUV counterDrillAngle = counterDrilledDrilledHole.
                  getCounterDrillAngle();
                owner.cDrilledDrilledDiameter1Edit.setValue(diameter);
                owner.cDrilledDrilledDiameter2Edit.setValue(counterDrillDiameter);
                owner.cDrilledDrilledDepth2Edit.setValue(counterDrillDepth);
                // The drill angle goes to the first angle edit and the counterdrill angle to the
                // second; both pass through getRadians, so a 118 degree drill angle appears as
                // about 2.0595.
                owner.cDrilledDrilled1AngleEdit.setValue(
                  drillAngle.getRadians());
                owner.cDrilledDrilled2AngleEdit.setValue(
                  counterDrillAngle.getRadians());
            }
            public CounterDrilledDrilledHoleConnector(HolePage enclosing_)
            {
                owner = enclosing_;
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            private HolePage owner;
        }

        /// <summary>
        /// The counterbored form has no angle, so only two diameters and a depth are copied.
        /// </summary>
        public class CounterBoredHoleConnector : IRouteConnector
        {
            public virtual void execute(object instance, object argument
              )
            {
                CounterBoredHole counterBoredHole = owner.mediator.
                  getCounterBoredHole();
                owner.mediator.
                  setCurrentHoleNoUpdate(counterBoredHole);
                double diameter = counterBoredHole.getDiameter();
                double counterboreDiameter = counterBoredHole.getCBoreDiameter();
                double counterboreDepth = counterBoredHole.getCBoreDepth();
                // Diameter1 takes the hole's own diameter and Diameter2 the counterbore diameter,
                // matching the order used by the other connectors.
                owner.counterBoredDiameter1Edit.setValue(diameter);
                owner.counterBoredDiameter2Edit.setValue(counterboreDiameter);
                owner.counterBoredDepth2Edit.setValue(counterboreDepth);
            }
            public CounterBoredHoleConnector(HolePage enclosing_)
            {
                owner = enclosing_;
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            private HolePage owner;
        }

        /// <summary>
        /// Counterdrilled form: diameter, counterdrill diameter and depth, plus one counterdrill
        /// angle written in radians.
        /// </summary>
        public class CounterDrilledHoleConnector : IRouteConnector
        {
            public virtual void execute(object instance, object argument
              )
            {
                CounterDrilledHole counterDrilledHole = owner.mediator.
                  getCounterDrilledHole();
                owner.mediator.
                  setCurrentHoleNoUpdate(counterDrilledHole);
                double diameter = counterDrilledHole.getDiameter();
                double counterDrillDiameter = counterDrilledHole.getCounterDrillDiameter
                  ();
                double counterDrillDepth = counterDrilledHole.getCounterDrillDepth()
                  ;
                AngleUV counterDrillAngle = counterDrilledHole.
                  getCounterDrillAngle();
                owner.counterDrilledDiameter1Edit.setValue(diameter);
                owner.counterDrilledDiameter2Edit.setValue(counterDrillDiameter);
                owner.counterDrilledDepth2Edit.setValue(counterDrillDepth);
                owner.counterDrilledAngleEdit.setValue(
                  counterDrillAngle.getRadians());
            }
            public CounterDrilledHoleConnector(HolePage enclosing_)
            {
                owner = enclosing_;
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            private HolePage owner;
        }

        /// <summary>
        /// Countersunk form: two diameters and one angle, with no depth edit filled.
        /// </summary>
        public class CounterSunkHoleConnector : IRouteConnector
        {
            public virtual void execute(object instance, object argument
              )
            {
                CounterSunkHole counterSunkHole = owner.mediator.
                  getCounterSunkHole();
                owner.mediator.
                  setCurrentHoleNoUpdate(counterSunkHole);
                double diameter = counterSunkHole.getDiameter();
                double counterSinkDiameter = counterSunkHole.getCounterSinkDiameter();
                AngleUV counterSinkAngle = counterSunkHole.
                  getCounterSinkAngle();
                owner.counterSunkDiameter1Edit.setValue(diameter);
                owner.counterSunkDiameter2Edit.setValue(counterSinkDiameter);
                // The countersink angle is converted with getRadians like every other angle on
                // this page, so this edit also holds radians.
                owner.counterSunkAngleEdit.setValue(
                  counterSinkAngle.getRadians());
            }
            public CounterSunkHoleConnector(HolePage enclosing_)
            {
                owner = enclosing_;
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            private HolePage owner;
        }

        /// <summary>
        /// Like the countersunk connector, with an extra angle from getAngle that goes to the first
        /// angle edit, ahead of the countersink angle.
        /// </summary>
        public class CounterSunkDrilledHoleConnector : IRouteConnector
        {
            public virtual void execute(object instance, object argument
              )
            {
                CounterSunkDrilledHole counterSunkDrilledHole =
                  owner.mediator.
                  getCounterSunkDrilledHole();
                owner.mediator.
                  setCurrentHoleNoUpdate(counterSunkDrilledHole);
                double diameter = counterSunkDrilledHole.getDiameter();
                double counterSinkDiameter = counterSunkDrilledHole.
                  getCounterSinkDiameter();
                AngleUV angle = counterSunkDrilledHole.getAngle();
                AngleUV counterSinkAngle = counterSunkDrilledHole.
                  getCounterSinkAngle();
                owner.cSunkDrilledDiameter1Edit.setValue(diameter);
                owner.cSunkDrilledDiameter2Edit.setValue(counterSinkDiameter);
                owner.cSunkDrilled1AngleEdit.setValue(
                  angle.getRadians());
                owner.cSunkDrilled2AngleEdit.setValue(
                  counterSinkAngle.getRadians());
            }
            public CounterSunkDrilledHoleConnector(HolePage enclosing_)
            {
                owner = enclosing_;
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            private HolePage owner;
        }

        /// <summary>
        /// The simplest connector: it makes the simple hole current and copies a single diameter.
        /// </summary>
        public class SimpleHoleConnector : IRouteConnector
        {
            public virtual void execute(object instance, object argument
              )
            {
                SimpleHole simpleHole = owner.mediator.getSimpleHole();
                owner.mediator.setCurrentHoleNoUpdate(simpleHole);
                double diameter = simpleHole.getDiameter();
                owner.simpleDiameterEdit.setValue(diameter);
            }
            public SimpleHoleConnector(HolePage enclosing_)
            {
                owner = enclosing_;
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            private HolePage owner;
        }

        /// <summary>
        /// Adds an angle to the simple case, written to its edit in radians.
        /// </summary>
        public class SimpleDrilledHoleConnector : IRouteConnector
        {
            public virtual void execute(object instance, object argument
              )
            {
                SimpleDrilledHole simpleDrilledHole = owner.mediator.
                  getSimpleDrilledHole();
                owner.mediator.
                  setCurrentHoleNoUpdate(simpleDrilledHole);
                double diameter = simpleDrilledHole.getDiameter();
                AngleUV angle = simpleDrilledHole.getAngle();
                owner.simpleDrilledDiameterEdit.setValue(diameter);
                owner.simpleDrilledAngleEdit.setValue(
                  angle.getRadians());
            }
            public SimpleDrilledHoleConnector(HolePage enclosing_)
            {
                owner = enclosing_;
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            private HolePage owner;
        }

        /// <summary>
        /// For tapered holes getDiameter supplies the minor diameter, and the major diameter comes
        /// from a separate getter; no angle is copied.
        /// </summary>
        public class TaperedHoleConnector : IRouteConnector
        {
            public virtual void execute(object instance, object argument
              )
            {
                TaperedHole taperedHole = owner.mediator.getTaperedHole();
                owner.mediator.
                  setCurrentHoleNoUpdate(taperedHole);
                double minorDiameter = taperedHole.getDiameter();
                double majorDiameter = taperedHole.getMajorDiameter();
                // The minor and major values go to separate edits; nothing here checks their
                // order, so whatever the hole reports is shown as is.
                owner.taperedMinorDiameterEdit.setValue(minorDiameter);
                owner.taperedMajorDiameterEdit.setValue(majorDiameter);
            }
            public TaperedHoleConnector(HolePage enclosing_)
            {
                owner = enclosing_;
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            private HolePage owner;
        }

        /// <summary>
        /// Tapered form with a drill angle: minor and major diameters, then the drill angle in
        /// radians.
        /// </summary>
        public class TaperedDrilledHoleConnector : IRouteConnector
        {
            public virtual void execute(object instance, object argument
              )
            {
                TaperedDrilledHole taperedDrilledHole = owner.mediator.
                  getTaperedDrilledHole();
                
                owner.mediator.
                  setCurrentHoleNoUpdate(taperedDrilledHole);
                
                double minorDiameter = taperedDrilledHole.getDiameter();
                double majorDiameter = taperedDrilledHole.getMajorDiameter();
                
                // getDrillAngle is used here, as in the counterdrilled-drilled connector, rather
                // than the getAngle used by the simple-drilled, counterbored-drilled and
                // countersunk-drilled connectors.
                AngleUV drillAngle = taperedDrilledHole.getDrillAngle();
                owner.taperedDrilledMinorDiameterEdit.setValue(minorDiameter);
                owner.taperedDrilledMajorDiameterEdit.setValue(majorDiameter);
                owner.taperedDrilledAngleEdit.setValue(
                  drillAngle.getRadians());
            }
            /// <summary>
            /// The connector constructors only store the page. execute reads owner.mediator on
            /// every call, so it always uses the mediator the page holds when the connector runs.
            /// </summary>
            public TaperedDrilledHoleConnector(HolePage enclosing_)
            {
                owner = enclosing_;
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            private HolePage owner;
        }
    }
}
