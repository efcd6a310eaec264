/*
 * Scene viewer for drawing dialogs. It keeps its own design context, wires each added canvas to
 * create-handle and focus handlers by method name, and offers no adapter selector. It resets the
 * view to an identity transform before fitting the scene.
 */
using com.renvonix.design.client;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.ms.wfc.core;

namespace com.renvonix.design.ui
{
	public class DesignSceneViewerForDrawingDialog : DesignSceneViewer
	{
		private DesignContext designContext;

		public DesignSceneViewerForDrawingDialog(DesignContext designContext, GeometryCanvas canvas) : base(canvas)
		{
			this.designContext = designContext;
			// The passed canvas is made active here so that setInitialView can reach it through
			// getActiveCanvas.
			getListenerContext().setActiveCanvas(canvas);
		}

		public override void addCanvas(GeometryCanvas canvas)
		{
			canvas.addOnCreateHandle(new EventHandler(this, "onCreateHandleForCanvas"));
			canvas.addOnGotFocus(new EventHandler(this, "onCanvasGotFocus"));
		}

		public override bool isForDrawings()
		{
			return true;
		}

		public virtual void overridePartMesh(PartInstance part , DataMeshHolder overrideMesh)
		{
			getDesignSceneBuilder().setMeshDataForPart( part , overrideMesh );
		}

		public override void setInitialView()
		{
			GeometryCanvas canvas = getActiveCanvas();
			
			// Rendering stays suspended until both the transform reset and the zoom are applied.
			canvas.suspendRender();
			canvas.setSceneTransform( com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM );
			zoomToFit();
			canvas.resumeRender();
		}

		public override AdapterSelector getAdapterSelector()
		{
			return null;
		}

		public override DesignContext getContext()
		{
			return designContext;
		}

		public override void updateDesignContext(DesignSceneBuilder sceneBuilder , DesignInstance design , IBusyBodyContextObject key , bool rebuildScene, bool refineMeshes)
		{
			// The second argument is always true, whatever the caller passes.
			sceneBuilder.updateDesignContext( design , true , key , rebuildScene, refineMeshes );
		}
	}
}
