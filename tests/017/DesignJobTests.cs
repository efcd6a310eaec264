using com.renvonix.design;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.topology;
using com.renvonix.utils;
using Xunit;

namespace tests.p017
{
	/// <summary>
	/// The part design job as the client's contexts drive it: a sketch session on the part's
	/// first plane (SketchContext.onPushContext), a rectangle (RectanglePlugin) committed
	/// (BlockDefinitionContext.commit), an extrude of it (ExtrudeSketchMediator through
	/// DesignStateMediator.applyNewOperation) and a regenerate; an assembly with a new part
	/// inserted; then the undo of those changes and a cut's error path.
	/// </summary>
	public class DesignJobTests
	{
		private static IDesignSession NewSketchedPart(Profile userProfile = null)
		{
			ClientStart.Ensure();
			IDesignSession session = ClientServices.DesignSessionFactory().newEmptyPartSession(ClientServices.User(), userProfile ?? new Profile(), "Part1", false, null);
			IDesign design = session.getWorkspace().getOwnedDesign();
			IDesignSketchSession sketchSession = session.newSketchSession(null, (IRemotePlaneProducerXYZ)design.getPlanes().front(), "Sketch1");
			((IBlockDefinitionSessionReplicated)sketchSession).addRectangle(sketchSession.newReferencePoint(new PointUV(0, 0)), sketchSession.newReferencePoint(new PointUV(0.02, 0.01)), true, false, new EntityHeaderProperties(0, null));
			sketchSession.commit();
			return session;
		}

		internal static IDesignSession NewExtrudedPart(Profile userProfile = null)
		{
			return NewExtrudedPart(BooleanOperator.UNION_OPERATOR, userProfile);
		}

		private static IDesignSession NewExtrudedPart(BooleanOperator @operator, Profile userProfile = null)
		{
			IDesignSession session = NewSketchedPart(userProfile);
			IDesign design = session.getWorkspace().getOwnedDesign();
			IDesignSketch sketch = (IDesignSketch)design.getSketches().front();
			IEngineeringSessionReplicated parameters = (IEngineeringSessionReplicated)session;
			IParameterTransaction transaction = parameters.openParameterTransaction();
			IBoundaryCondition depth = session.newBlindEndCondition(sketch.getSketchCentroidProducer(), sketch.getNormalProducer(), parameters.newDoubleParameter(null, new java.lang.Double(0.005)), false);
			ITopologyOperation extrude = session.getOperationFactory().newExtrudeSketchOperation(sketch, depth, null, null, null, false, 0, @operator);
			((IDesignSessionReplicated)session).newCurrentState(transaction, extrude, "Extrude1");
			return session;
		}

		[Fact]
		public void AnExtrudedRectangleIsABoxThatRegenerates()
		{
			IDesignSession session = NewExtrudedPart();
			IDesignPart part = (IDesignPart)session.getWorkspace().getOwnedDesign();
			Assert.Equal(6, part.getSolidBody().getFaces().size());

			((IDesignSessionReplicated)session).regenerateDesign(false);

			Assert.Equal(6, part.getSolidBody().getFaces().size());
			Assert.Equal(12, part.getSolidBody().getEdges().size());
		}

		/// <summary>A handle of 0 (the kernel reports no shell, lump, loop, face or coedge) gives no adapter from the factories that set its surface body.</summary>
		[Fact]
		public void NoEntityFromTheKernelGivesNoTopologyAdapter()
		{
			var part = new com.renvonix.acis.ACISPartAdapter(null);
			Assert.Null(com.renvonix.acis.ACISShellAdapter.newInstance(part, null, 0));
			Assert.Null(com.renvonix.acis.ACISLumpAdapter.newInstance(part, null, 0));
			Assert.Null(com.renvonix.acis.ACISLoopAdapter.newInstance(part, null, 0));
			Assert.Null(com.renvonix.acis.ACISFaceAdapter.newInstance(part, null, 0));
			Assert.Null(com.renvonix.acis.ACISCoEdgeAdapter.newInstance(part, null, 0));
		}

		/// <summary>
		/// A rectangle from its four corners (ThreePointRectanglePlugin through addRectangle): each edge
		/// runs from its own corner, also when the rectangle is turned; an elliptical arc whose start is
		/// its end is not made (newEllipticalArcPrimitive answers null, as a circular arc's does).
		/// </summary>
		[Fact]
		public void ARectangleFromFourCornersHasEachEdgeFromItsCorner()
		{
			ClientStart.Ensure();
			IDesignSession session = ClientServices.DesignSessionFactory().newEmptyPartSession(ClientServices.User(), new Profile(), "Part1", false, null);
			IDesignSketchSession sketchSession = session.newSketchSession(null, (IRemotePlaneProducerXYZ)session.getWorkspace().getOwnedDesign().getPlanes().front(), "Sketch1");
			IBlockDefinitionSessionReplicated sketch = (IBlockDefinitionSessionReplicated)sketchSession;
			PointUV[] corners = { new PointUV(0, 0), new PointUV(0.02, 0.02), new PointUV(0.01, 0.03), new PointUV(-0.01, 0.01) };

			com.fenvovio.jgl.Sequence edges = sketch.addRectangle(sketchSession.newReferencePoint(corners[0]), sketchSession.newReferencePoint(corners[1]), sketchSession.newReferencePoint(corners[2]), sketchSession.newReferencePoint(corners[3]), true, false, new EntityHeaderProperties(0, null));

			for (int i = 0; i < 4; i++)
			{
				Assert.Equal(corners[i], ((IBlockPrimitive)edges.at(i)).getFigure().getStart());
			}
			Assert.Null(sketch.newEllipticalArcPrimitive(sketchSession.newReferencePoint(new PointUV(0, 0)), sketchSession.newReferencePoint(new PointUV(0.02, 0)), sketchSession.newReferencePoint(new PointUV(0, 0.01)), sketchSession.newReferencePoint(new PointUV(0.02, 0)), sketchSession.newReferencePoint(new PointUV(0.02, 0)), true, true, false, new EntityHeaderProperties(0, null)));
		}

		[Fact]
		public void UndoingTheExtrudeTakesTheBodyAwayAndRedoBringsItBack()
		{
			IDesignSession session = NewExtrudedPart();
			IDesignPart part = (IDesignPart)session.getWorkspace().getOwnedDesign();

			session.undoChange();
			Assert.Null(part.getSolidBody());
			Assert.True(session.canRedo());

			session.redoChange();
			Assert.Equal(6, part.getSolidBody().getFaces().size());
		}

		[Fact]
		public void UndoingACommittedSketchRemovesItFromTheDesign()
		{
			IDesignSession session = NewSketchedPart();
			IDesign design = session.getWorkspace().getOwnedDesign();
			Assert.Equal(1, design.getSketches().size());

			session.undoChange();

			Assert.Equal(0, design.getSketches().size());
		}

		[Fact]
		public void ACutWithNothingToCutFromLeavesItsStateInError()
		{
			IDesignSession session = NewExtrudedPart(BooleanOperator.SUBTRACTION_OPERATOR);
			IDesignPart part = (IDesignPart)session.getWorkspace().getOwnedDesign();

			Assert.Null(part.getSolidBody());
			Assert.True(part.getCurrentState().hasErrors());
		}

		[Fact]
		public void APartInsertedIntoAnAssemblyIsOneOfItsInclusions()
		{
			ClientStart.Ensure();
			IDesignSession session = ClientServices.DesignSessionFactory().newEmptyAssemblySession(ClientServices.User(), new Profile(), "Assembly1", null);
			IDesignAssembly assembly = (IDesignAssembly)session.getWorkspace().getOwnedDesign();

			IDesignInclusion inclusion = ((IDesignSessionReplicated)session).newEmptyPartInclusion(new Profile(), "Part1", TransformXYZ.IDENTITY_TRANSFORM);
			((IDesignSessionReplicated)session).regenerateDesign(true);

			Assert.Equal(1, assembly.countInclusions());
			Assert.IsAssignableFrom<IDesignPart>(inclusion.getIncludedDesign());

			session.undoChange();

			Assert.Equal(0, assembly.countInclusions());
		}

		/// <summary>
		/// LAYERS on a part (ConfigurationPage through the part's session): the session lists the part's
		/// default layer, and a layer added as the page adds it is listed after it and is current (the
		/// session had no configuration context: the page did not open).
		/// </summary>
		[Fact]
		public void APartsLayersListTheDefaultAndANewCurrentLayer()
		{
			IDesignSession session = NewSketchedPart();
			Assert.Equal(1, session.getConfigurations().size());

			((IEngineeringSessionReplicated)session).newCurrentConfiguration("Layer1", false, false, 0xff, null, "");

			Assert.Equal(2, session.getConfigurations().size());
			Assert.Equal("Layer1", session.getCurrentConfiguration().getName());
		}

		/// <summary>
		/// The solver's 3D calculator (DCMCalculatorXYZ, as EngineeringSessionFactory installs it): an axis
		/// along x and a line crossing it at x = 2 meet in one point.
		/// </summary>
		[Fact]
		public void AnAxisAndALineCrossingItMeetInOnePoint()
		{
			EngineStart.Ensure();
			AxisXYZ axis = new AxisXYZ(new PointXYZ(0, 0, 0), new VectorXYZ(1, 0, 0));
			LineXYZ line = new LineXYZ(new PointXYZ(2, -1, 0), new PointXYZ(2, 1, 0));

			com.fenvovio.jgl.Sequence points = new com.renvonix.dcm.DCMCalculatorXYZ().findIntersectionPoints(axis, line).getIntersections();

			Assert.Equal(1, points.size());
			Assert.Equal(2.0, ((PointXYZ)points.front()).x, 9);
		}

		/// <summary>
		/// A 3D spline through two points with a start slope (DCM3BSplineData, as DCM3Solver sends it
		/// to the solver): the two points take the chord-direction slopes at both ends, four entries.
		/// </summary>
		[Fact]
		public void TwoSplinePointsWithAStartSlopeGetBothEndSlopes()
		{
			com.renvonix.dcm.DCM3BSplineData data = com.renvonix.dcm.DCM3BSplineData.fromInterpolatedCoordinates(new double[] { 0, 0, 0, 1, 0, 0 }, 3, new VectorXYZ(0, 1, 0), null);

			Assert.Equal(4, data.ipNumber);
			Assert.Equal(new int[] { 2, 0, 0, 2 }, data.ipTypes);
		}

		/// <summary>
		/// A 2D line as the sketch solver reads its ends (ApplicationLineUV.getStart and getEnd):
		/// the start is the line's start point and the end its end point.
		/// </summary>
		[Fact]
		public void ASketchLineGivesTheSolverItsOwnStartAndEnd()
		{
			com.renvonix.dcm.ApplicationLineUV line = new com.renvonix.dcm.ApplicationLineUV(null, new LineUV(new PointUV(1, 2), new PointUV(4, 6)));
			double[] u = new double[1], v = new double[1], d = new double[1];

			line.getEnd(u, v, d, d, d, d);
			Assert.Equal(new[] { 4.0, 6.0 }, new[] { u[0], v[0] });
			line.getStart(u, v, d, d, d, d);
			Assert.Equal(new[] { 1.0, 2.0 }, new[] { u[0], v[0] });
		}

		/// <summary>
		/// A 2D ellipse whose major axis lies along v (ApplicationEllipseUV.evaluator, as the solver
		/// evaluates it): t = 0 gives the end of the major axis, with the tangent along -u.
		/// </summary>
		[Fact]
		public void ATurnedSketchEllipseIsEvaluatedAlongItsMajorAxis()
		{
			com.renvonix.dcm.ApplicationEllipseUV ellipse = new com.renvonix.dcm.ApplicationEllipseUV(null, null, new EllipseUV(new PointUV(0, 0), new PointUV(0, 2), new PointUV(-1, 0)));
			double[] u = new double[1], v = new double[1], u1 = new double[1], v1 = new double[1], d = new double[1];

			Assert.True(ellipse.evaluator(0, u, v, u1, v1, d, d));

			Assert.Equal(0.0, u[0], 9);
			Assert.Equal(2.0, v[0], 9);
			Assert.Equal(-2 * System.Math.PI, u1[0], 9);
			Assert.Equal(0.0, v1[0], 9);
		}

		/// <summary>
		/// A sketch elliptical arc whose major axis lies along v starts at the end of that axis.
		/// </summary>
		[Fact]
		public void ATurnedSketchEllipticalArcStartsOnItsMajorAxis()
		{
			com.renvonix.dcm.ApplicationEllipticalArcUV arc = new com.renvonix.dcm.ApplicationEllipticalArcUV(null, new EllipticalArcUV(new PointUV(0, 0), new PointUV(0, 2), new PointUV(-1, 0), new PointUV(0, 2), new PointUV(-1, 0), true));
			double[] u = new double[1], v = new double[1], d = new double[1];

			Assert.True(arc.evaluator(0, u, v, d, d, d, d));

			Assert.Equal(0.0, u[0], 9);
			Assert.Equal(2.0, v[0], 9);
		}

		/// <summary>
		/// A part inserted into an assembly and taken out again (the undo of its insert, through
		/// DesignAssembly.removeInclusion) is no longer found by its guid.
		/// </summary>
		[Fact]
		public void AnInclusionTakenOutIsNoLongerFoundByItsGuid()
		{
			ClientStart.Ensure();
			IDesignSession session = ClientServices.DesignSessionFactory().newEmptyAssemblySession(ClientServices.User(), new Profile(), "Assembly1", null);
			IDesignAssembly assembly = (IDesignAssembly)session.getWorkspace().getOwnedDesign();
			IDesignInclusion inclusion = ((IDesignSessionReplicated)session).newEmptyPartInclusion(new Profile(), "Part1", TransformXYZ.IDENTITY_TRANSFORM);

			session.undoChange();

			Assert.Null(assembly.findInclusion(inclusion.getGuid()));
		}

		/// <summary>
		/// EXPLODED VIEW: parts moved together, one of them inserted while the view is edited and so
		/// not yet in it, move the part the view holds by the vector and pass the new one by.
		/// Restoring them puts the moved part back, and undoing the restore moves it out again.
		/// </summary>
		[Fact]
		public void MovingPartsInAnExplodedViewPassesByAPartNotInTheView()
		{
			ClientStart.Ensure();
			IDesignSession session = ClientServices.DesignSessionFactory().newEmptyAssemblySession(ClientServices.User(), new Profile(), "Assembly1", null);
			IDesignSessionReplicated replicated = (IDesignSessionReplicated)session;
			IDesignMember held = (IDesignMember)replicated.newEmptyPartInclusion(new Profile(), "Part1", TransformXYZ.IDENTITY_TRANSFORM).getMembers().front();
			IAssemblyExplodedView view = replicated.newAssemblyExplodedView("View1", null);
			replicated.editAssemblyExplodedView(view, false);
			IDesignMember added = (IDesignMember)replicated.newEmptyPartInclusion(new Profile(), "Part2", TransformXYZ.IDENTITY_TRANSFORM).getMembers().front();

			session.getCurrentAssemblyExplodedViewSession().moveMember(new com.fenvovio.jgl.Array(new object[] { added, held }), new VectorXYZ(0.01, 0, 0));

			Assert.Equal(0.01, view.getTransform(held).transform(new PointXYZ(0, 0, 0)).x, 9);
			Assert.Null(view.getMemberInfoHolder(added));

			session.getCurrentAssemblyExplodedViewSession().restoreParts(new com.fenvovio.jgl.Array(new object[] { added, held }));
			Assert.Equal(0, view.getTransform(held).transform(new PointXYZ(0, 0, 0)).x, 9);
			session.undoChange();
			Assert.Equal(0.01, view.getTransform(held).transform(new PointXYZ(0, 0, 0)).x, 9);
		}

		/// <summary>
		/// A variable-radius fillet copied as a pattern step copies it (FilletOperation.copyTransform):
		/// the fillet's start and end radii stay its own, the copy gets radii of its own.
		/// </summary>
		[Fact]
		public void ACopiedVariableFilletKeepsItsOwnRadii()
		{
			IDesignSession session = NewExtrudedPart();
			IDesignPart part = (IDesignPart)session.getWorkspace().getOwnedDesign();
			IEngineeringSessionReplicated parameters = (IEngineeringSessionReplicated)session;
			com.fenvovio.jgl.Array edges = new com.fenvovio.jgl.Array(), starts = new com.fenvovio.jgl.Array(), ends = new com.fenvovio.jgl.Array();
			edges.add(part.getSolidBody().getEdges().at(0));
			starts.add(parameters.newDoubleParameter(null, new java.lang.Double(0.001)));
			ends.add(parameters.newDoubleParameter(null, new java.lang.Double(0.002)));
			com.renvonix.design.ops.FilletOperation fillet = (com.renvonix.design.ops.FilletOperation)session.getOperationFactory().newFilletOperation(edges, starts, ends, false);

			com.renvonix.design.ops.FilletOperation copy = (com.renvonix.design.ops.FilletOperation)fillet.copyTransform(TransformXYZ.IDENTITY_TRANSFORM);

			Assert.Same(fillet, ((com.renvonix.parametrics.server.Parameter)starts.at(0)).getOwner());
			Assert.Same(fillet, ((com.renvonix.parametrics.server.Parameter)ends.at(0)).getOwner());
			Assert.Same(copy, ((com.renvonix.parametrics.server.Parameter)copy.getStartRadiuses().at(0)).getOwner());
		}

		/// <summary>
		/// 3D SKETCH from a file of single points (SketchFromFileMediator, creation type 1): the nodes
		/// are put on the layer the mediator passes, not on the session's default layer.
		/// </summary>
		[Fact]
		public void NodesSketchedFromFilePointsAreOnTheGivenLayer()
		{
			IDesignSession session = NewSketchedPart();
			com.renvonix.design.sketchXYZ.ISketchXYZSessionReplicated sketch = (com.renvonix.design.sketchXYZ.ISketchXYZSessionReplicated)session.newSketchXYZSession("Sketch3D", true);
			com.fenvovio.jgl.Array points = new com.fenvovio.jgl.Array();
			points.add(new PointXYZ(0.01, 0.02, 0.03));

			com.fenvovio.jgl.Sequence nodes = sketch.newFigurePrimitivesFromPoints(points, 1, true, false, new EntityHeaderProperties(EntityLayer.DASHED_ID, null));

			Assert.Equal(EntityLayer.DASHED_ID, ((com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ)nodes.front()).getHeaderProperties().getLayerID());
		}
	}
}
