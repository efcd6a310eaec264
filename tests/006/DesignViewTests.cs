using com.renvonix.geometry;
using com.renvonix.ui.directX;
using Xunit;

namespace tests.p006
{
	/// <summary>
	/// The 3D view's rotate (DesignListener.rotateScene → GeometryCanvas.rotateScene) turns the
	/// camera that the renderer keeps; the canvas reads the camera back from the renderer.
	/// </summary>
	public class DesignViewTests
	{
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
	}
}
