/*
 * Saves and restores the viewer's camera and rotation object as workspace properties of the root
 * session. Each value is wrapped in a one-element NameValuePair array with an empty name, and the
 * restore methods read element 0 back out, so both sides must keep that shape.
 */
using com.renvonix.collaboration;
using com.renvonix.design.client;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.design.ui
{
	public class DesignSerializeHelper
	{
		public static void saveCurrentView(DesignContext context , DesignSceneViewer viewer )
		{
			ViewPoint viewPoint = viewer.getViewPoint();
			
			// The transform goes into first and the extents into second, and setCurrentView casts
			// them back in that order.
			Pair orientationPair = new Pair( viewPoint.transform , viewPoint.extents );
			
			Profile workspaceProfile = new Profile();
			workspaceProfile.setValue( "viewOrientation" , new NameValuePair[] { new NameValuePair( "" , orientationPair )} );
			// The flag is stored as a boxed Java Boolean, and setCurrentView compares it with
			// Boolean.TRUE, so a missing value reads as not perspective.
			workspaceProfile.setValue( "viewMode" , new java.lang.Boolean(viewPoint.isPerspective) );
			
			context.getRootSession().setWorkspaceProperties( workspaceProfile );
		}

		public static void saveCurrentRotationObject(DesignContext context , DesignSceneViewer viewer )
		{
			object rotationObject = viewer.getDesignSceneBuilder().getRotationObject();
			Profile workspaceProfile = new Profile();
			workspaceProfile.setValue( "viewRotation" , new NameValuePair[] { new NameValuePair( "" , rotationObject)} );
			
			context.getRootSession().setWorkspaceProperties( workspaceProfile );
		}

		public static void setCurrentView(DesignContext context , DesignSceneViewer viewer )
		{
			NameValuePair[] orientationNVPs = null;
			
			object orientationObject = context.getWorkspaceProperty( "viewOrientation" );
			if (orientationObject != null)
			{
				orientationNVPs = (NameValuePair[]) orientationObject;
				
				Pair orientationPair = (Pair) orientationNVPs[ 0 ].getValue();
				
				TransformXYZ transformXYZ = (TransformXYZ) orientationPair.first;
				ExtentUV sizeXY = (ExtentUV) orientationPair.second;
				
				// A saved view needs an invertible transform and extents of positive width and
				// height. One that fails these checks is ignored and, unlike a missing one, does
				// not lead to zoomToFit.
				if ( transformXYZ != null && transformXYZ.invert() != null && sizeXY.getWidth() > 0 && sizeXY.getHeight() > 0)
				{
					object modeObject = context.getWorkspaceProperty( "viewMode" );
					bool isPerspective = java.lang.Boolean.TRUE.Equals( modeObject );
					viewer.setViewPoint( new ViewPoint(isPerspective , transformXYZ , sizeXY) , true);
				}
			}
			else
				viewer.zoomToFit();
		}
		
		public static void setCurrentRotation(DesignContext context , DesignSceneViewer viewer )
		{
			NameValuePair[] rotationNVPs = null;
			
			object rotationObject = context.getWorkspaceProperty( "viewRotation" );
			
			// The type test also covers a missing property, and in that case the rotation object
			// is left unchanged.
			if (rotationObject is NameValuePair[]) 
			{
				rotationNVPs = (NameValuePair[]) rotationObject;
				viewer.getDesignSceneBuilder().setRotationObject(rotationNVPs[0].getValue());
			}
		}
	}
}
