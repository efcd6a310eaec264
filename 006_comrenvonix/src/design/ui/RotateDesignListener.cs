/*
 * Rotates the view while the pointer is dragged; clicks and popup commands are ignored, and
 * movement is disabled at construction. At drag start, remedial rendering is turned off and the
 * scene builder's rotation object is saved in currentRotation. A pivot is then chosen from the
 * entity under the pointer and set before the first rotation. Drag updates keep rotating the
 * scene. Drag end puts the saved rotation object back, clears the saved copy, updates silhouettes
 * and turns remedial rendering back on.
 */
using System.Drawing;
using System.Windows.Forms;

using java.awt;
using java.util;
using java.io;
using java.net;
using com.ms.vjsharp.cor;

using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.ms.wfc.app;
using com.renvonix.ui;
using com.renvonix.design.app;

using com.renvonix.design.app;
using com.renvonix.design.client;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.repository;
using com.renvonix.topology;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.design.ui 
{
	public sealed class RotateDesignListener : DesignListener 
{
		// FIELDS
		[JavaFlags(4)]
		public object currentRotation;

		// CONSTRUCTORS
		public RotateDesignListener(DesignSceneViewer viewer) : base(
			viewer, "ACTION_RotateDesignListener")
{
			this.currentRotation = null;
			this.activate();
			this.disableMovement();
		}

		// METHODS
		public override bool isStackable() 
{
			return true;
		}

		[JavaFlags(4)]
		public override bool executePopupMenuCommand(int currentX, int currentY) 
{
			return false;
		}

		[JavaFlags(4)]
		public override void executeClickCommand(int currentX, int currentY) 
{
		}

		[JavaFlags(4)]
		public override com.ms.wfc.ui.Cursor getCurrentCursor() 
{
			com.ms.wfc.ui.Cursor cursor = (com.ms.wfc.ui.Cursor)(object)LImage.getLocalizedImage(
				"ROTATE_CURSOR");
			return cursor;
		}

		[JavaFlags(4)]
		public override void startDragging(int currentX, int currentY) 
{
			this.getActiveCanvas().enableRemedialRendering(false);
			this.startRotatingView(currentX, currentY);
			this.rotateScene(currentX, currentY);
		}

		[JavaFlags(4)]
		public override void stopDragging(int currentX, int currentY) 
{
			this.stopRotatingView();
			this.getViewer().getDesignSceneBuilder().updateSilhouettes(
				true);
			this.getActiveCanvas().enableRemedialRendering(true);
		}

		[JavaFlags(4)]
		public override void updateDragLocation(int currentX, int currentY
			) 
{
			this.rotateScene(currentX, currentY);
		}

		[JavaFlags(4)]
		public override void startRotatingView(int currentX, int currentY
			) 
{
			// It is saved only when nothing is held, so a second start without a stop cannot
			// overwrite the original with a temporary pivot.
			if (this.currentRotation == null) 
{
				this.currentRotation = this.getSceneBuilder(
					).getRotationObject();
			}
			object newRotationObject = this.currentRotation;
			TransformXYZ transform = this.getContext().getCurrentDesign(
				).getTransform();
			com.ms.wfc.ui.Point p = this.getLastLocation();
			// The rollover is refreshed at the last pointer location, so the pivot matches what
			// was under the cursor.
			this.updateRollover(p.x, p.y);
			object geometry = this.getContext().getRollover(
				);
			// A part pivots on the centroid of its solid body's extents, moved by the current
			// design's transform.
			if (geometry is PartInstance) 
{
				newRotationObject = transform.transform(((PartInstance)geometry
					).getSolidBody().getExtents().getCentroid());
			}
			else if (geometry is FaceInstance) 
{
				FaceInstance face = (FaceInstance)geometry;
				IFace part = face.getFace();
				// A face with a symmetry axis pivots on that axis in its member's frame, using the
				// identity when there is no member. Without an axis, it uses the last picked
				// point.
				if (part.hasSymmetryAxis()) 
{
					TransformXYZ t = face.getMember() == 
						null ? TransformXYZ.IDENTITY_TRANSFORM :
                        face.getMember().getTransform(
						);
					newRotationObject = t.transform(part
                        .getSymmetryAxis());
				}
				else 
{
					newRotationObject = this.getSceneBuilder(
						).getLastPickedPoint();
				}
			}
			else if (geometry is EdgeInstance) 
{
				EdgeInstance edge = (EdgeInstance)geometry;
				IEdge part = edge.getEdge();
				// This follows the same rule as faces: the symmetry axis in the member frame if
				// there is one, otherwise the last picked point.
				if (part.hasSymmetryAxis()) 
{
					TransformXYZ t = edge.getMember() == 
						null ? TransformXYZ.IDENTITY_TRANSFORM :
                        edge.getMember().getTransform(
						);
					newRotationObject = t.transform(part
                        .getSymmetryAxis());
				}
				else 
{
					newRotationObject = this.getSceneBuilder(
						).getLastPickedPoint();
				}
			}
			else if (geometry is VertexInstance) 
{
				VertexInstance vertex = (VertexInstance)geometry;
				TransformXYZ t = vertex.getMember() == 
					null ? TransformXYZ.IDENTITY_TRANSFORM :
                    vertex.getMember().getTransform();
				newRotationObject = t.transform(vertex.getPoint());
			}
			else if (geometry is AxisInstance) 
{
				AxisInstance axis = (AxisInstance)geometry;
				newRotationObject = transform.transform(axis.getAxis(
					));
			}
			// When the rollover matches none of the kinds above, the saved rotation object stays
			// the pivot.
			this.getSceneBuilder().setRotationObject(newRotationObject);
		}

		[JavaFlags(4)]
		public override void stopRotatingView() 
{
			// The pre-drag rotation object is restored, so the pivot choice lasts only for this
			// drag.
			this.getSceneBuilder().setRotationObject(this.currentRotation
				);
			this.currentRotation = null;
		}
	}
}
