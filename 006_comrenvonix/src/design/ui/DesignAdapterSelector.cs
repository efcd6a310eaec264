/*
 * Creates tree adapters for design objects and keeps the edge, face and vertex labels of parts and
 * surface instances current. When newInstance makes an adapter for an edge, face or vertex
 * instance, it relabels that whole kind of topology on the owning surface instance or part. It
 * does this through a PartUpdater or SurfaceInstanceUpdater, created on first use and kept in two
 * hash maps keyed by the part or surface instance. Each updater remembers, per kind, the solid
 * body, time stamp and names it last labelled with. It relabels only when one of these has
 * changed. Vertex relabelling also tells the viewer's scene builder to refresh when a viewer has
 * been set.
 */
using System;
namespace com.renvonix.design.ui
{
	
	using DesignContext = com.renvonix.design.client.DesignContext;
	using DesignInstance = com.renvonix.design.client.DesignInstance;
	using EngineeringContext = com.renvonix.engineering.client.EngineeringContext;
	using EngineeringAdapterSelector = com.renvonix.engineering.ui.EngineeringAdapterSelector;
	using LString = com.renvonix.executive.locale.LString;
	using LInteger = com.renvonix.executive.locale.LInteger;
	using ISolidBody = com.renvonix.topology.ISolidBody;
	using TreeAdapter = com.renvonix.ui.TreeAdapter;
	using com.renvonix.utils;
	using Array = com.fenvovio.jgl.Array;
	using Container = com.fenvovio.jgl.Container;
	using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
	using HashMap = com.fenvovio.jgl.HashMap;
	using Sequence = com.fenvovio.jgl.Sequence;
	using EditorBrowsableAttribute = System.ComponentModel.EditorBrowsableAttribute;
	using EditorBrowsableState = System.ComponentModel.EditorBrowsableState;
	public class DesignAdapterSelector : EngineeringAdapterSelector
	{
		
		/// <summary>
		/// Caches, separately for the edges, faces and vertices of one part, the solid body, time
		/// stamp and part name last used for labelling. Each method returns the relabelled
		/// sequence, or null when nothing was relabelled or the part has none of that kind.
		/// </summary>
		private class PartUpdater
		{
			public PartUpdater(DesignAdapterSelector enclosing, com.renvonix.design.client.PartInstance part)
			{
				this.enclosing = enclosing;
				this.part = part;
			}
			public virtual Container updateEdgeAdapters()
			{
				part.updateEdges();
				
				ISolidBody solidBody = part.getSolidBody();
				int timeStamp = part.getTimeStamp();
				// partName is null for the root part, so for the root only the body and time stamp
				// can trigger relabelling. The label also carries no part prefix: if EDGE_LABEL
				// localizes to "Edge", root edges become "Edge<1>", while a part shown as
				// "Bracket" gets "Bracket:Edge<1>".
				System.String partName = part.isRoot()?null:enclosing.getAdapter(part).getText();
				System.String label = part.isRoot()?LString.getLocalizedString("EDGE_LABEL"):enclosing.getAdapter(part).getText() + ":" + LString.getLocalizedString("EDGE_LABEL");
				
				Sequence sequence = new Array();
				
				if (solidBody != null)
				{
					// test to see if we've updated with this solid body:
					if (!solidBody.Equals(edgesSolidBody) || edgesTimeStamp != timeStamp || (partName != null && !partName.Equals(edgesPartName)))
					{
						// record last update for future comparison:
						edgesSolidBody = solidBody;
						edgesTimeStamp = timeStamp;
						edgesPartName = partName;
						
						sequence = part.getEdges();
						enclosing.assignIndexedTextLabels(sequence, label);
					}
				}
				// An empty sequence is returned as null, whether the cause is no body, no change
				// since the last call, or a part with no edges.
				return (sequence.isEmpty()?null:sequence);
			}
			public virtual Container updateFaceAdapters()
			{
				part.updateFaces();
				
				ISolidBody solidBody = part.getSolidBody();
				int timeStamp = part.getTimeStamp();
				System.String partName = part.isRoot()?null:enclosing.getAdapter(part).getText();
				System.String label = part.isRoot()?LString.getLocalizedString("FACE_LABEL"):enclosing.getAdapter(part).getText() + ":" + LString.getLocalizedString("FACE_LABEL");
				
				Sequence sequence = new Array();
				
				if (solidBody != null)
				{
					// test to see if we've updated with this solid body:
					if (!solidBody.Equals(facesSolidBody) || facesTimeStamp != timeStamp || (partName != null && !partName.Equals(facesPartName)))
					{
						// record last update for future comparison:
						facesSolidBody = solidBody;
						facesTimeStamp = timeStamp;
						facesPartName = partName;
						
						sequence = part.getFaces();
						enclosing.assignIndexedTextLabels(sequence, label);
					}
				}
				// Returns null on no body, no change or no faces, in the same way as
				// updateEdgeAdapters.
				return (sequence.isEmpty()?null:sequence);
			}
			public virtual Container updateVertexAdapters()
			{
				ISolidBody solidBody = part.getSolidBody();
				Sequence sequence = new Array();
				
				System.String label = part.isRoot()?LString.getLocalizedString("VERTEX_LABEL"):enclosing.getAdapter(part).getText() + ":" + LString.getLocalizedString("VERTEX_LABEL");
				
				if (solidBody != null)
				{
					// Unlike edges and faces, vertices are refreshed only when the part has a
					// solid body, and the time stamp and name are read after that refresh.
					part.updateVertices();
					
					int timeStamp = part.getTimeStamp();
					System.String partName = part.isRoot()?null:enclosing.getAdapter(part).getText();
					
					// test to see if we've updated with this solid body:
					if (!solidBody.Equals(verticesSolidBody) || verticesTimeStamp != timeStamp || (partName != null && !partName.Equals(verticesPartName)))
					{
						// record last update for future comparison:
						verticesSolidBody = solidBody;
						verticesTimeStamp = timeStamp;
						verticesPartName = partName;
						
						sequence = part.getVertices();
						enclosing.assignIndexedTextLabels(sequence, label);
						// The scene builder is told to refresh vertices only after a real relabel,
						// and only if setViewer supplied a viewer.
						if (enclosing.viewer != null)
							enclosing.viewer.getDesignSceneBuilder().updateVertices();
					}
				}
				return (sequence.isEmpty()?null:sequence);
			}
			[EditorBrowsable(EditorBrowsableState.Never)]
			private DesignAdapterSelector enclosing;
			private com.renvonix.design.client.PartInstance part;
			private ISolidBody edgesSolidBody;
			private ISolidBody facesSolidBody;
			private ISolidBody verticesSolidBody;
			private int edgesTimeStamp;
			private int facesTimeStamp;
			private int verticesTimeStamp;
			private System.String edgesPartName;
			private System.String facesPartName;
			private System.String verticesPartName;
		}
		/// <summary>
		/// Does the same change tracking for one surface instance, adding the surface's own text
		/// both to the labels and to the change test. Here the time stamp comes from the solid body
		/// (0 when there is none). A change returns the sequence even when it is empty, while no
		/// change returns null.
		/// </summary>
		private class SurfaceInstanceUpdater
		{
			public SurfaceInstanceUpdater(DesignAdapterSelector enclosing, com.renvonix.design.client.SurfaceInstance surfaceInstance)
			{
				this.enclosing = enclosing;
				this.surfaceInstance = surfaceInstance;
				// The owning part is captured once at construction, but its adapter text is read
				// again on each call, so renaming the part alters later labels.
				part = surfaceInstance.getPart();
			}
			public virtual Container updateEdgeAdapters()
			{
				surfaceInstance.updateEdges();
				
				ISolidBody solidBody = surfaceInstance.getSolidBody();
				int timeStamp = solidBody != null ? solidBody.getTimeStamp() : 0;
				System.String partName = part.isRoot()?null:enclosing.getAdapter(part).getText();
				System.String surfaceName = surfaceInstance.getText();
				// For a part shown as "Bracket" and a surface named "Surf1", edges are labelled
				// "Bracket:Surf1:" plus the localized edge label, followed by "<1>", "<2>" and so
				// on. For the root part the "Bracket:" prefix is dropped.
				System.String label = part.isRoot()?surfaceName + ":" + LString.getLocalizedString("EDGE_LABEL"):enclosing.getAdapter(part).getText() + ":" + surfaceName + ":" + LString.getLocalizedString("EDGE_LABEL");
				
				if (solidBody != null)
				{
					// test to see if we've updated with this solid body:
					if (!solidBody.Equals(edgesSolidBody) || edgesTimeStamp != timeStamp || ((surfaceName != null && !surfaceName.Equals(edgesSurfaceName)) || (partName != null && !partName.Equals(edgesPartName))))
					{
						// record last update for future comparison:
						edgesSolidBody = solidBody;
						edgesTimeStamp = timeStamp;
						edgesPartName = partName;
						edgesSurfaceName = surfaceName;

						Sequence sequence = surfaceInstance.getEdges();
						// The localized icon index is passed on, so every surface edge adapter
						// also gets this standard icon, unlike part edges.
						int iconIndex = LInteger.getLocalizedInteger("FEATURE_ICON_SURFACE_EDGE");
						enclosing.assignIndexedTextLabels(sequence, label, iconIndex);
						// Returns the sequence even when it is empty, whereas PartUpdater turns an
						// empty sequence into null.
						return sequence;
					}
				}
				return null;
			}
			public virtual Container updateFaceAdapters()
			{
				surfaceInstance.updateFaces();
				
				ISolidBody solidBody = surfaceInstance.getSolidBody();
				int timeStamp = solidBody != null ? solidBody.getTimeStamp() : 0;
				System.String partName = part.isRoot()?null:enclosing.getAdapter(part).getText();
				System.String surfaceName = surfaceInstance.getText();
				System.String label = part.isRoot()?surfaceName + ":" + LString.getLocalizedString("FACE_LABEL"):enclosing.getAdapter(part).getText() + ":" + surfaceName + ":" + LString.getLocalizedString("FACE_LABEL");
				
				if (solidBody != null)
				{
					// test to see if we've updated with this solid body:
					if (!solidBody.Equals(facesSolidBody) || facesTimeStamp != timeStamp || ((surfaceName != null && !surfaceName.Equals(facesSurfaceName)) || (partName != null && !partName.Equals(facesPartName))))
					{
						// record last update for future comparison:
						facesSolidBody = solidBody;
						facesTimeStamp = timeStamp;
						facesPartName = partName;
						facesSurfaceName = surfaceName;
						
						Sequence sequence = surfaceInstance.getFaces();
						int iconIndex = LInteger.getLocalizedInteger("FEATURE_ICON_SURFACE_FACE");
						enclosing.assignIndexedTextLabels(sequence, label, iconIndex);
						return sequence;
					}
				}
				return null;
			}
			public virtual Container updateVertexAdapters()
			{
				// Unlike PartUpdater, surface vertices are refreshed before the body is checked,
				// so this runs even when there is no solid body.
				surfaceInstance.updateVertices();
				
				ISolidBody solidBody = surfaceInstance.getSolidBody();
				int timeStamp = solidBody != null ? solidBody.getTimeStamp() : 0;
				System.String partName = part.isRoot()?null:enclosing.getAdapter(part).getText();
				System.String surfaceName = surfaceInstance.getText();
				System.String label = part.isRoot()?surfaceName + ":" + LString.getLocalizedString("VERTEX_LABEL"):enclosing.getAdapter(part).getText() + ":" + surfaceName + ":" + LString.getLocalizedString("VERTEX_LABEL");
				
				if (solidBody != null)
				{
					// test to see if we've updated with this solid body:
					if (!solidBody.Equals(verticesSolidBody) || verticesTimeStamp != timeStamp || ((surfaceName != null && !surfaceName.Equals(verticesSurfaceName)) || (partName != null && !partName.Equals(verticesPartName))))
					{
						// record last update for future comparison:
						verticesSolidBody = solidBody;
						verticesTimeStamp = timeStamp;
						verticesPartName = partName;
						verticesSurfaceName = surfaceName;
						
						Sequence sequence = surfaceInstance.getVertices();
						int iconIndex = LInteger.getLocalizedInteger("FEATURE_ICON_SURFACE_VERTEX");
						enclosing.assignIndexedTextLabels(sequence, label, iconIndex);
						if (enclosing.viewer != null)
							enclosing.viewer.getDesignSceneBuilder().updateSurfaceInstanceVertices(surfaceInstance);
						return sequence;
					}
				}
				return null;
			}
			[EditorBrowsable(EditorBrowsableState.Never)]
			private DesignAdapterSelector enclosing;
			private com.renvonix.design.client.PartInstance part;
			private com.renvonix.design.client.SurfaceInstance surfaceInstance;
			private ISolidBody edgesSolidBody;
			private ISolidBody facesSolidBody;
			private ISolidBody verticesSolidBody;
			private int edgesTimeStamp;
			private int facesTimeStamp;
			private int verticesTimeStamp;
			private System.String edgesPartName;
			private System.String facesPartName;
			private System.String verticesPartName;
			private System.String edgesSurfaceName;
			private System.String facesSurfaceName;
			private System.String verticesSurfaceName;
		}
		
		/// <summary>
		/// Maps each PartInstance to its PartUpdater. Nothing in this class removes entries, so an
		/// updater's cached state lasts as long as the selector.
		/// </summary>
		private HashMap partUpdateMap;
		/// <summary>
		/// Maps each SurfaceInstance to its SurfaceInstanceUpdater, filled lazily in the same way
		/// as partUpdateMap.
		/// </summary>
		private HashMap surfaceUpdateMap;

        /// <summary>
        /// Read by the vertex updaters to refresh the scene; stays null until setViewer is called,
        /// and while null no scene refresh happens.
        /// </summary>
        private DesignSceneViewer viewer;
		private DesignContext context;
		
		
		public virtual void  assignIndexedTextLabels(Sequence objects, System.String textPrefix)
		{
			// -1 means the labels are set and the icons are left unchanged.
			assignIndexedTextLabels(objects, textPrefix, - 1);
		}
		/// <summary>
		/// Gets each element's TreeAdapter through forceAdapter and names it prefix plus
		/// "&lt;index&gt;", with index starting at 1 in iteration order. For example, prefix
		/// "P:Face" over three faces gives "P:Face&lt;1&gt;", "P:Face&lt;2&gt;" and
		/// "P:Face&lt;3&gt;". Any imageIndex other than -1 also sets the standard icon on each
		/// adapter.
		/// </summary>
		public virtual void  assignIndexedTextLabels(Sequence objects, System.String textPrefix, int imageIndex)
		{
			ForwardIterator iter = objects.start();
			int index = 1;
			while (!iter.atEnd())
			{
                TreeAdapter adapter = (TreeAdapter)forceAdapter(iter.nextElement());
				adapter.setText(textPrefix + "<" + index + ">");
				if (imageIndex != - 1)
				{
					adapter.setStandardIconIndex(imageIndex);
				}
				index++;
			}
		}
		
		
		/// <summary>
		/// Returns one adapter per element in container order, in a new Array sized to
		/// container.size().
		/// </summary>
		public virtual Sequence forceAdapters(Container container)
		{
			Sequence sequence = new Array(container.size());
			
			ForwardIterator iter = container.start();
			while (!iter.atEnd())
			{
                com.renvonix.utils.IAdapter adapter;
                adapter = forceAdapter(iter.nextElement());
				sequence.add(adapter);
			}
			
			return sequence;
		}
		/// <summary>
		/// Builds the adapter through the base selector first. For topology instances it then
		/// relabels the matching kind on the owner. The update results are discarded, and the new
		/// adapter is returned either way.
		/// </summary>
		public override System.Object newInstance(System.Object source)
		{
			System.Object adapter = base.newInstance(source);
			if (source is com.renvonix.design.client.TopologyInstance)
			{
				com.renvonix.design.client.TopologyInstance instance = (com.renvonix.design.client.TopologyInstance) source;
				
				// The owner is cast to PartInstance only on the branch with no surface, where it
				// is handed to the part updater.
				DesignInstance part = instance.getPart();
				if (source is com.renvonix.design.client.EdgeInstance)
				{
					com.renvonix.design.client.SurfaceInstance surfaceInstance;
					// A null surface means the edge belongs directly to the part, so the part
					// updater is used; otherwise the surface's own updater is used.
					if ((surfaceInstance = ((com.renvonix.design.client.EdgeInstance) source).getSurface()) == null)
						updateEdgeAdapters((com.renvonix.design.client.PartInstance) part);
					else
						updateSurfaceInstanceEdgeAdapters(surfaceInstance);
				}
				else if (source is com.renvonix.design.client.FaceInstance)
				{
					com.renvonix.design.client.SurfaceInstance surfaceInstance;
					if ((surfaceInstance = ((com.renvonix.design.client.FaceInstance) source).getSurface()) == null)
						updateFaceAdapters((com.renvonix.design.client.PartInstance) part);
					else
						updateSurfaceInstanceFaceAdapters(surfaceInstance);
				}
				else if (source is com.renvonix.design.client.VertexInstance)
				{
					com.renvonix.design.client.SurfaceInstance surfaceInstance;
					if ((surfaceInstance = ((com.renvonix.design.client.VertexInstance) source).getSurface()) == null)
						updateVertexAdapters((com.renvonix.design.client.PartInstance) part);
					else
						updateSurfaceInstanceVertexAdapters(surfaceInstance);
				}
			}
			
			return adapter;
		}

        /// <summary>
        /// Stored here and only handed back by getContext; no other method in this class reads it.
        /// </summary>
        public virtual void  setContext(DesignContext context)
		{
			this.context = context;
		}
		public virtual DesignContext getContext()
		{
			return context;
		}
		public virtual void  setViewer(DesignSceneViewer viewer)
		{
			this.viewer = viewer;
		}
		public virtual DesignSceneViewer getViewer()
		{
			return viewer;
		}
		
		/// <summary>
		/// The part entry points delegate to the part's cached updater, so repeated calls for an
		/// unchanged part return null without relabelling.
		/// </summary>
		public virtual Container updateEdgeAdapters(com.renvonix.design.client.PartInstance part)
		{
			return getUpdater(part).updateEdgeAdapters();
		}
		public virtual Container updateFaceAdapters(com.renvonix.design.client.PartInstance part)
		{
			return getUpdater(part).updateFaceAdapters();
		}
		public virtual Container updateVertexAdapters(com.renvonix.design.client.PartInstance part)
		{
			return getUpdater(part).updateVertexAdapters();
		}
		/// <summary>
		/// Updates edges, faces and then vertices of one surface instance, ignoring the returned
		/// sequences.
		/// </summary>
		public virtual void  updateSurfaceInstanceAdapters(com.renvonix.design.client.SurfaceInstance surfaceinstance)
		{
			updateSurfaceInstanceEdgeAdapters(surfaceinstance);
			updateSurfaceInstanceFaceAdapters(surfaceinstance);
			updateSurfaceInstanceVertexAdapters(surfaceinstance);
		}
		public virtual Container updateSurfaceInstanceEdgeAdapters(com.renvonix.design.client.SurfaceInstance surfaceinstance)
		{
			return getSurfaceInstanceUpdater(surfaceinstance).updateEdgeAdapters();
		}
		public virtual Container updateSurfaceInstanceFaceAdapters(com.renvonix.design.client.SurfaceInstance surfaceinstance)
		{
			return getSurfaceInstanceUpdater(surfaceinstance).updateFaceAdapters();
		}
		public virtual Container updateSurfaceInstanceVertexAdapters(com.renvonix.design.client.SurfaceInstance surfaceinstance)
		{
			return getSurfaceInstanceUpdater(surfaceinstance).updateVertexAdapters();
		}
		
		/// <summary>
		/// Gets the part's updater or creates it. Lookup goes through the HashMap, so the same
		/// PartInstance key always reuses the same cached state.
		/// </summary>
		private PartUpdater getUpdater(com.renvonix.design.client.PartInstance part)
		{
			PartUpdater updater = (PartUpdater) partUpdateMap.get(part);
			if (updater == null)
			{
				partUpdateMap.add(part, (updater = new PartUpdater(this, part)));
			}
			return updater;
		}
		/// <summary>
		/// Gets the surface instance's updater or creates it, in the same way as getUpdater, using
		/// surfaceUpdateMap.
		/// </summary>
		private SurfaceInstanceUpdater getSurfaceInstanceUpdater(com.renvonix.design.client.SurfaceInstance surfaceinstance)
		{
			SurfaceInstanceUpdater updater = (SurfaceInstanceUpdater) surfaceUpdateMap.get(surfaceinstance);
			if (updater == null)
			{
				surfaceUpdateMap.add(surfaceinstance, (updater = new SurfaceInstanceUpdater(this, surfaceinstance)));
			}
			return updater;
		}
		/// <summary>
		/// Creates both maps so the update methods can be used at once. The viewer and context stay
		/// null until their setters are called.
		/// </summary>
		public DesignAdapterSelector()
		{
			partUpdateMap = new HashMap();
			surfaceUpdateMap = new HashMap();
		}
	}
}
