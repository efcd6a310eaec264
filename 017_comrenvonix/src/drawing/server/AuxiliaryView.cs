/*
 * Declares the auxiliary drawing view, which adds no state or behaviour of its own. Its
 * constructor passes every argument, in the same order, to AlignedView, and the class is sealed,
 * so it cannot be specialised further.
 */
using com.renvonix.geometry;
using com.renvonix.engineering;
using com.renvonix.net.collaboration;
using com.ms.vjsharp.cor;

namespace com.renvonix.drawing.server 
{
	[ JavaInterfaces( "1;com/renvonix/drawing/IAuxiliaryView;" ) ]
	public sealed class AuxiliaryView : AlignedView , IAuxiliaryView 
	{
	    public AuxiliaryView(DrawingView previousView, DetailingOptions detailingOptions,
	        TransformXYZ transform, PointUV viewOrigin, IPlaneProducerXYZ viewPlane, int activeConfigurationID, string viewTitle,
		    bool showHiddenLines, bool showTangentEdges, bool showWithPerspective, bool showViewTitle,bool showExploded,
		    bool showAsFlatPattern, bool showScale) 
		    : base(previousView, detailingOptions, 
		            transform, viewOrigin, viewPlane, activeConfigurationID, viewTitle,
		            showHiddenLines, showTangentEdges, showWithPerspective, showViewTitle, showExploded, showAsFlatPattern, showScale) {    
	    }
	}
}
