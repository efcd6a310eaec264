using com.renvonix.client;
using com.renvonix.constraint;
using com.renvonix.design;
using com.renvonix.design.client;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.utils;
using Xunit;

namespace tests.p006
{
	/// <summary>
	/// SKETCH_DRAG_CIRCLE then SKETCH_QUICK_DIMENSION on the circle, as the sketch session takes them
	/// (CirclePlugin's newCirclePrimitive, QuickDimensionPlugin.CircularContext's diametric
	/// dimension, DimensionWindow's modifyDimensionValue through ConstraintContextUV to the DCM); the
	/// values the code refuses: a zero diameter (the solver's status, BlockDefinitionSession answers 1,
	/// ERR_SKETCH_EVALUATION) and an empty box (MeasurementEdit keeps its value); the sketch's
	/// continuous lines are shown (LineStyle.getIsVisible asks the pattern).
	/// </summary>
	public class SketchCircleDimensionTests
	{
		private static IBlockDimension CircleWithDiameter(out IBlockDefinitionSessionReplicated sketch)
		{
			ClientContext client = tests.p002.ClientRun.Ensure();
			Profile profile = new Profile();
			UnitOptions.setPrototypeDefaults(profile);
			IDesignSession session = client.allocateDesignSessionFactory().newEmptyPartSession(client.getUserContext(), profile, "Part1", false, null);
			new DesignContext().setRootSession(session, false);
			IDesign design = session.getWorkspace().getOwnedDesign();
			IDesignSketchSession sketchSession = session.newSketchSession(null, (IRemotePlaneProducerXYZ)design.getPlanes().front(), "Sketch1");
			sketch = (IBlockDefinitionSessionReplicated)sketchSession;
			IBlockPrimitive circle = sketch.newCirclePrimitive(sketchSession.newReferencePoint(new PointUV(0.01, 0.01)), 0.005, true, false, new EntityHeaderProperties(0, null));
			IReferenceCircleUV refCircle = (IReferenceCircleUV)circle.getPrimaryReferenceFigure();
			DimensionStyle style = new DimensionStyle(null, "Default");
			Measurement measurement = new Measurement(0.0, new MeasurementFormat(), new Tolerance(style, false));
			DimensionAnnotation annotation = new DimensionAnnotation(style, null, new EntityHeaderProperties(0, null), measurement, new TextBundle(style.dimTextFont));
			CircularDimensionUV diameter = CircularDimensionUV.newCircularDiametricDimension(style, annotation, new EntityHeaderProperties(0, null), refCircle.getCenter(), refCircle.getRadius(), new PointUV(0.02, 0.02));
			return sketch.newCircularDimension(diameter, refCircle, circle.findNearestReferencePoint(refCircle.getCenter()), true);
		}

		[Fact]
		public void ACirclesDiameterDimensionTakesANewDrivingValue()
		{
			IBlockDefinitionSessionReplicated sketch;
			IBlockDimension dimension = CircleWithDiameter(out sketch);
			Assert.Equal(0.01, ((com.renvonix.parametrics.IDoubleParameter)dimension.getParameter()).getDoubleValue(), 9);

			Assert.Equal(0, sketch.modifyDimensionValue(dimension, new java.lang.Double(0.02)));

			Assert.Equal(0.02, ((com.renvonix.parametrics.IDoubleParameter)dimension.getParameter()).getDoubleValue(), 9);
		}

		[Fact]
		public void AZeroDiameterIsRefusedAndTheDimensionKeepsItsValue()
		{
			IBlockDefinitionSessionReplicated sketch;
			IBlockDimension dimension = CircleWithDiameter(out sketch);

			Assert.Equal(1, sketch.modifyDimensionValue(dimension, new java.lang.Double(0.0)));

			Assert.Equal(0.01, ((com.renvonix.parametrics.IDoubleParameter)dimension.getParameter()).getDoubleValue(), 9);
		}

		[Fact]
		public void AnEmptyValueBoxKeepsTheValueItHadAndShowsItInvalid()
		{
			tests.p017.ClientStart.Ensure();
			com.renvonix.engineering.ui.DistanceEdit edit = new com.renvonix.engineering.ui.DistanceEdit();
			edit.setValue(new java.lang.Double(0.01));

			edit.getEditor().setText("");
			edit.commitCurrentValue();

			Assert.Equal(0.01, ((java.lang.Double)edit.getValue()).doubleValue(), 9);
			Assert.False(edit.valueIsValid());
		}

		[Fact]
		public void AValueBoxWithItsSpinnerIsSearchedForTheFocusAsTheEquationGridPaintsItsCells()
		{
			tests.p017.ClientStart.Ensure();
			com.renvonix.engineering.ui.DistanceEdit edit = new com.renvonix.engineering.ui.DistanceEdit();

			Assert.False(com.renvonix.ui.grid.ControlEx.containsFocus(edit));
		}

		[Fact]
		public void TheContinuousLinePatternIsShownAndTheDashedOnesAreNotContinuous()
		{
			LineManager lines = new LineManager();

			Assert.True(lines.getPatternById(LinePattern.CONTINUOUS_STRING).getIsVisible());
			Assert.True(lines.getPatternById(LinePattern.CONTINUOUS_STRING).getIsContinuous());
			Assert.False(lines.getPatternById("DASHED").getIsContinuous());
		}
	}
}
