// Stand-in for the ACIS geometry kernel's COM interop library (ACISUTILSLib), written for this project: what the stand-in keeps of the bodies it makes (the faces of each body, the edges of each face), so that a body handed back to the kernel still has its faces and edges, and how a saved file holds them; no geometry is kept.
using System.Collections.Generic;

namespace ACISUTILSLib
{
	internal static class Bodies
	{
		internal static readonly Dictionary<int, List<int>> faces = new Dictionary<int, List<int>>();
		internal static readonly Dictionary<int, List<int>> edges = new Dictionary<int, List<int>>();

		internal static int newEntity(Dictionary<int, List<int>> parts, List<int> children)
		{
			int entity = Handles.newHandle();
			parts[entity] = children;
			return entity;
		}

		/// <summary>The edges of a face, or of all faces of a body (each once).</summary>
		internal static List<int> edgesOf(int entity)
		{
			List<int> result = new List<int>();
			List<int> children;
			if (edges.TryGetValue(entity, out children))
				result.AddRange(children);
			else if (faces.TryGetValue(entity, out children))
				foreach (int face in children)
					foreach (int edge in edgesOf(face))
						if (!result.Contains(edge))
							result.Add(edge);
			return result;
		}

		internal static bool isEdge(int entity)
		{
			foreach (List<int> children in edges.Values)
				if (children.Contains(entity))
					return true;
			return false;
		}

		/// <summary>The planar body swept in place (as the kernel sweeps a sheet body): each face, its copy at the far end, and a side face for each edge.</summary>
		internal static int sweep(int planarBody)
		{
			List<int> swept = new List<int>();
			List<int> planarFaces;
			if (!faces.TryGetValue(planarBody, out planarFaces))
				return 0;
			foreach (int face in planarFaces)
			{
				List<int> bottom = edgesOf(face), top = new List<int>(), sides = new List<int>();
				foreach (int edge in bottom)
				{
					top.Add(Handles.newHandle());
					sides.Add(Handles.newHandle());
				}
				swept.Add(newEntity(edges, bottom));
				swept.Add(newEntity(edges, top));
				for (int i = 0; i < bottom.Count; i++)
					swept.Add(newEntity(edges, new List<int> { bottom[i], top[i], sides[i], sides[(i + 1) % sides.Count] }));
			}
			faces[planarBody] = swept;
			return planarBody;
		}

		/// <summary>How a saved file holds an entity: a body as "body " and its faces (';' between), each face as its edges (',' between); any other entity as its handle.</summary>
		internal static string describe(int entity)
		{
			List<int> bodyFaces;
			if (!faces.TryGetValue(entity, out bodyFaces))
				return entity.ToString();
			return "body " + string.Join(";", bodyFaces.ConvertAll(face => string.Join(",", edgesOf(face))));
		}

		/// <summary>The entity a line of describe stands for: a new body with new faces and edges (an edge shared by faces stays shared), or the handle itself.</summary>
		internal static int rebuild(string line)
		{
			if (!line.StartsWith("body "))
				return int.Parse(line);
			Dictionary<string, int> newEdges = new Dictionary<string, int>();
			List<int> bodyFaces = new List<int>();
			string described = line.Substring(5);
			foreach (string face in described.Length == 0 ? new string[0] : described.Split(';'))
			{
				List<int> faceEdges = new List<int>();
				foreach (string edge in face.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries))
				{
					if (!newEdges.ContainsKey(edge))
						newEdges[edge] = Handles.newHandle();
					faceEdges.Add(newEdges[edge]);
				}
				bodyFaces.Add(newEntity(edges, faceEdges));
			}
			return newEntity(faces, bodyFaces);
		}
	}
}
