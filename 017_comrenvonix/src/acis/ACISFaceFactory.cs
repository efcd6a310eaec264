using System;
using com.renvonix.utils;
using com.renvonix.topology;
using com.renvonix.geometry;
using com.renvonix.topology.server;
using com.renvonix.executive.locale;

namespace com.renvonix.acis
{
	/// <summary>
	/// Builds planar composite faces in the kernel from sketch figures and wraps the resulting
	/// handle in a face adapter bound to the transaction's part.
	/// </summary>
	public sealed class ACISFaceFactory : com.renvonix.topology.server.FaceFactory
	{
	    /// <summary>
	    /// Registers the kernel's implementation when the class is first used (forceClassInitialization).
	    /// </summary>
	    static ACISFaceFactory()
	    {
	        com.renvonix.topology.server.FaceFactory.initializeClass(new ACISFaceFactory());
	    }

	    /// <summary> Constructs an ACISFaceFactory for creating instances of ACISFaceAdapter.
	    /// </summary>
	    private ACISFaceFactory()
	    {
	        // Factories are fetched once here; only the edge factory is used below.
	        edgeFactory = EdgeFactory.getSingleton();
	        wireFactory = WireFactory.getSingleton();
	    }

	    /// <summary> Creates a new face by making a new planar composite face.
	    /// 
	    /// </summary>
	    /// <returns> newly created instance
	    /// </returns>
	    /// <throws>  TopologyException </throws>
	    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
	    override public Face newSolidInstance(TopologyTransaction transaction, PlaneXYZ plane, FigureUV figure)
	    {
	        try
	        {
	            int handle = newCompositeSolidFace(transaction, plane, figure);
	            // A zero handle means the kernel built no face from the outline; the message is
	            // prefixed with the figure's runtime type.
	            if (handle == 0)
	            {
	                throw new ACISException(figure.GetType() + LString.getLocalizedString("SERVER__NO_FACE"), false);
	            }
	            return ACISFaceAdapter.newInstance((ACISPartAdapter) transaction.getContext(), handle);
	        }
	        catch (Exception e)
	        {
	            throw new ACISException(e);
	        }
	    }

	    /// <summary> Creates a new planar composite face from the edges of the figure.
	    /// 
	    /// </summary>
	    /// <returns> handle of the newly created face
	    /// </returns>
	    /// <throws>  TopologyException </throws>
	    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
	    private int newCompositeSolidFace(TopologyTransaction transaction, PlaneXYZ plane, FigureUV figure)
	    {
	        ACISEntityListAdapter edgeList = (ACISEntityListAdapter) edgeFactory.newCollection(transaction, plane, figure);
            // The entity list adapter's hash code is passed as the kernel handle of the edge list,
            // so this relies on the adapter's GetHashCode returning its kernel handle.
            int acisFace = getAcisContext().makePlanarCompositeFace(edgeList.GetHashCode());
	        return acisFace;
	    }

	    private static ACISUTILSLib.IACISContext getAcisContext()
	    {
	        return ACISPackage.getSingleton().getContext();
	    }
        public static void forceClassInitialization()
        {
        }
		
		/// <summary> Edge factory </summary>
		private EdgeFactory edgeFactory;
		
		/// <summary> Wire factory </summary>
		private WireFactory wireFactory;
	}
}
