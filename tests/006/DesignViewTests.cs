using com.renvonix.geometry;
using com.renvonix.ui.directX;
using Xunit;

namespace tests.p006
{
	/// <summary>
	/// VIEW > Top (ViewCommandFactory's OrientViewCommand) takes the named view from the part's
	/// CustomOrientationMediator and sets it on the canvas: the renderer's camera then has world +Y
	/// toward the viewer and the part's front (+Z) down. The 3D view's rotate (DesignListener.rotateScene → GeometryCanvas.rotateScene) turns the
	/// camera that the renderer keeps; the canvas reads the camera back from the renderer.
	/// </summary>
	public class DesignViewTests
	{
		[Fact]
		public void TheTopViewTurnsTheRenderersCameraToLookDownY()
		{
			tests.p017.ClientStart.Ensure();
			com.renvonix.client.ClientContext client = tests.p002.ClientRun.Ensure();
			com.renvonix.utils.Profile profile = new com.renvonix.utils.Profile();
			com.renvonix.engineering.UnitOptions.setPrototypeDefaults(profile);
			com.renvonix.design.client.DesignContext context = new com.renvonix.design.client.DesignContext();
			context.setRootSession(client.allocateDesignSessionFactory().newEmptyPartSession(client.getUserContext(), profile, "Part1", false, null), false);
			GeometryCanvas canvas = new GeometryCanvas();
			canvas.setSize(new com.ms.wfc.ui.Point(200, 150));
			canvas.getHandle();
			canvas.getTextSize("x");

			canvas.setSceneTransform((TransformXYZ)context.getCustomOrientationMediator().getOrientation("TOP").first);

			TransformXYZ camera = canvas.getCameraTransform();
			Assert.Equal(1, camera.transform(VectorXYZ.UNIT_NORMAL_Y).z, 9);
			Assert.Equal(-1, camera.transform(VectorXYZ.UNIT_NORMAL_Z).y, 9);
		}

		/// <summary>
		/// A redline's note (RedlineNotePage's text to the part's RedlineMediator) is written at the redline size;
		/// the part's annotation font, the default of every later note, keeps its size (before, the note's size
		/// was set on that font itself).
		/// </summary>
		[Fact]
		public void ARedlineNoteLeavesTheAnnotationFontItsSize()
		{
			com.renvonix.client.ClientContext client = tests.p002.ClientRun.Ensure();
			com.renvonix.utils.Profile profile = new com.renvonix.utils.Profile();
			com.renvonix.engineering.UnitOptions.setPrototypeDefaults(profile);
			com.renvonix.design.client.DesignContext context = new com.renvonix.design.client.DesignContext();
			context.setRootSession(client.allocateDesignSessionFactory().newEmptyPartSession(client.getUserContext(), profile, "Part1", false, null), false);
			float size = context.getAnnotationOptions().annotationFont.getSize();

			context.getRedlineMediator().setNoteText("Check");

			Assert.Equal(com.renvonix.engineering.client.RedlineMediator.REDLINE_FONT_SIZE, context.getRedlineMediator().getRedline().getText().getBundle().getFont().getSize());
			Assert.Equal(size, context.getAnnotationOptions().annotationFont.getSize());
		}

		/// <summary>
		/// SELECT_COLOR's colour picker (ColorPickerPage, as DesignCommandFactory's MemberColorCommand makes it): an
		/// opacity typed into its edit moves its trackbar and is the picker's opacity, a reflectivity above the
		/// trackbar's 100 is taken as 100 (the edits' handlers, bound by name, were missing: the picker did not open).
		/// </summary>
		[Fact]
		public void TheColourPickerTakesATypedOpacityAndClampsATypedReflectivity()
		{
			tests.p017.ClientStart.Ensure();
			com.ms.wfc.ui.Color red = com.ms.wfc.ui.Color.RED;
			com.renvonix.ui.ColorPickerPage page = new com.renvonix.ui.ColorPickerPage(com.renvonix.utils.ColorScheme.getDefaultScheme(), com.renvonix.ui.ColorPickerPage.LAYOUT_MEMBER, null, true, true, red, red, 100, 75, red, red, 100, 75);
			System.Reflection.BindingFlags field = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
			com.ms.wfc.ui.Control opacity = (com.ms.wfc.ui.Control)typeof(com.renvonix.ui.ColorPickerPage).GetField("opacityEdit", field).GetValue(page);
			com.ms.wfc.ui.Control reflectivity = (com.ms.wfc.ui.Control)typeof(com.renvonix.ui.ColorPickerPage).GetField("reflectEdit", field).GetValue(page);
			opacity.setText("40");
			opacity.onLeave(com.ms.wfc.core.Event.EMPTY);
			reflectivity.setText("150%");
			reflectivity.onLeave(com.ms.wfc.core.Event.EMPTY);

			Assert.Equal(40, page.getOverrideOpacity());
			Assert.Equal("40%", opacity.getText());
			Assert.Equal(100, page.getOverrideReflectivity());
		}

		[Fact]
		public void RotatingTheSceneTurnsTheRenderersCamera()
		{
			tests.p017.ClientStart.Ensure();
			GeometryCanvas canvas = new GeometryCanvas();
			canvas.setSize(new com.ms.wfc.ui.Point(200, 150));
			canvas.getHandle();
			canvas.getTextSize("x");
			canvas.setSceneTransform(TransformXYZ.IDENTITY_TRANSFORM);

			canvas.rotateScene(new AxisXYZ(new PointXYZ(0, 0, 0), VectorXYZ.UNIT_NORMAL_Z), System.Math.PI / 2);

			TransformXYZ camera = canvas.getCameraTransform();
			Assert.Equal(0, camera.m00, 9);
			Assert.Equal(1, camera.m01, 9);
		}

		/// <summary>
		/// A selection highlighted again and again (FramedObserver.updateSelectionObserver) takes its pooled substitute
		/// frame off the set frame and puts it back each time: the set frame's emptying (removeAllChildren) took the
		/// children off by removing them, and the removed pooled frame then stayed on, added again at each highlight.
		/// </summary>
		[Fact]
		public void AHighlightedSelectionPutsItsSubstituteFrameBackOnce()
		{
			tests.p017.ClientStart.Ensure();
			GeometryCanvas canvas = new GeometryCanvas();
			canvas.getHandle();
			FrameAdapter highlight = canvas.getRoot().newChild();
			SubstitutingObserver observer = new SubstitutingObserver(canvas, canvas.getRoot().newChild());
			observer.setPrimarySetFrame(highlight);
			com.renvonix.utils.Selection selection = new com.renvonix.utils.Selection();
			selection.add("view");

			for (int i = 0; i < 3; i++)
			{
				observer.updateSelectionObserver(selection, null);
			}

			Assert.Equal(1, highlight.countChildren());
		}

		/// <summary>
		/// A failed renderer call caught as the J# runtime's ComFailException (GeometryCanvas.handleException shows the
		/// DirectXException's message) gives that exception's message (it stopped at a NullReferenceException).
		/// </summary>
		[Fact]
		public void ARendererErrorCaughtAsAComFailureGivesItsMessage()
		{
			Assert.Equal("device lost", new DirectXException(new com.ms.com.ComFailException(unchecked((int)0x88760868), "device lost")).getMessage());
		}

		/// <summary>As a drawing's highlight substitutes a view's extents frame for the view.</summary>
		private sealed class SubstitutingObserver : FramedObserver
		{
			private readonly FrameAdapter substitute;

			public SubstitutingObserver(GeometryCanvas canvas, FrameAdapter substitute) : base(canvas, 2, 0)
			{
				this.substitute = substitute;
			}

			public override com.fenvovio.jgl.Sequence getPrimarySubstitutes(object original)
			{
				return new com.fenvovio.jgl.Array(1, new com.fenvovio.jgl.Pair(substitute, TransformXYZ.IDENTITY_TRANSFORM));
			}
		}
	}
}
