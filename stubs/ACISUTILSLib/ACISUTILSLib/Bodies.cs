// Stand-in for the ACIS geometry kernel's COM interop library (ACISUTILSLib), written for this project: what the stand-in keeps of the bodies it makes (the faces of each body, the edges of each face), so that a body handed back to the kernel still has its faces and edges, the three points an edge was made through (start, middle, end), a vertex at its start and one at its end, and the plane they span for a face, the persistent IDs that a restore keeps, and how a saved file holds them; no curves or surfaces are kept.
using System.Collections.Generic;

namespace ACISUTILSLib
{
	internal static class Bodies
	{
		internal static readonly Dictionary<int, List<int>> faces = new Dictionary<int, List<int>>();
		internal static readonly Dictionary<int, List<int>> edges = new Dictionary<int, List<int>>();
		internal static readonly Dictionary<int, double[]> points = new Dictionary<int, double[]>();
		internal static readonly Dictionary<int, int> persistentIDs = new Dictionary<int, int>();
		internal static readonly Dictionary<int, List<int>> vertices = new Dictionary<int, List<int>>();
		internal static readonly Dictionary<int, double[]> vertexPoints = new Dictionary<int, double[]>();

		/// <summary>The vertices of an edge whose points are kept: its start and its end (made once, at those points); of a face or a body, its edges' vertices, one to a point; none for another entity.</summary>
		internal static List<int> verticesOf(int entity)
		{
			double[] through;
			if (!vertices.ContainsKey(entity) && points.TryGetValue(entity, out through))
			{
				vertices[entity] = new List<int> { Handles.newHandle(), Handles.newHandle() };
				vertexPoints[vertices[entity][0]] = new double[] { through[0], through[1], through[2] };
				vertexPoints[vertices[entity][1]] = new double[] { through[6], through[7], through[8] };
			}
			if (vertices.ContainsKey(entity))
				return vertices[entity];
			List<int> result = new List<int>();
			foreach (int edge in edgesOf(entity))
				foreach (int vertex in verticesOf(edge))
					if (!result.Exists(other => length(minus(vertexPoints[other], vertexPoints[vertex])) < 1E-09))
						result.Add(vertex);
			return result;
		}

		/// <summary>A point placed by a transform as the kernel takes it: twelve values, the 3x3 rotation and scale by rows, then the translation.</summary>
		internal static double[] transformed(double[] point, double[] transform)
		{
			double[] result = new double[3];
			for (int i = 0; i < 3; i++)
				result[i] = point[0] * transform[i] + point[1] * transform[3 + i] + point[2] * transform[6 + i] + transform[9 + i];
			return result;
		}

		/// <summary>The persistent ID of an entity: the one a saved file gave it on a restore, else its handle.</summary>
		internal static int persistentID(int entity)
		{
			int id;
			return persistentIDs.TryGetValue(entity, out id) ? id : entity;
		}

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

		/// <summary>The planar body swept in place (as the kernel sweeps a sheet body) along the vector: each face, its copy at the far end (its edges' points moved by the vector), and a side face for each edge (between the side edges swept from its start and from the next edge's start).</summary>
		internal static int sweep(int planarBody, double x, double y, double z)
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
					double[] through;
					if (points.TryGetValue(edge, out through))
						points[top[top.Count - 1]] = new double[] { through[0] + x, through[1] + y, through[2] + z, through[3] + x, through[4] + y, through[5] + z, through[6] + x, through[7] + y, through[8] + z };
					sides.Add(Handles.newHandle());
					if (through != null)
						points[sides[sides.Count - 1]] = new double[] { through[0], through[1], through[2], through[0] + x / 2, through[1] + y / 2, through[2] + z / 2, through[0] + x, through[1] + y, through[2] + z };
				}
				swept.Add(newEntity(edges, bottom));
				swept.Add(newEntity(edges, top));
				for (int i = 0; i < bottom.Count; i++)
					swept.Add(newEntity(edges, new List<int> { bottom[i], top[i], sides[i], sides[(i + 1) % sides.Count] }));
			}
			faces[planarBody] = swept;
			return planarBody;
		}

		/// <summary>The plane of a face whose edges' points all lie in one plane: its root point, its normal (turned away from the middle of its body's points, as a solid's face faces out) and a unit vector in it, each as x, y, z; null for another face.</summary>
		internal static double[] plane(int face)
		{
			List<double[]> at = pointsOf(face);
			if (at.Count < 3)
				return null;
			double[] root = at[0], first = null, normal = null;
			foreach (double[] point in at)
			{
				double[] d = minus(point, root);
				if (first == null && length(d) > 1E-09)
					first = scale(d, 1 / length(d));
				else if (first != null && normal == null && length(cross(first, d)) > 1E-09 * length(d))
					normal = scale(cross(first, d), 1 / length(cross(first, d)));
			}
			if (normal == null)
				return null;
			foreach (double[] point in at)
				if (System.Math.Abs(dot(minus(point, root), normal)) > 1E-09 * (1 + length(minus(point, root))))
					return null;
			foreach (KeyValuePair<int, List<int>> body in faces)
				if (body.Value.Contains(face))
				{
					double[] middle = new double[3];
					List<double[]> all = new List<double[]>();
					foreach (int other in body.Value)
						all.AddRange(pointsOf(other));
					foreach (double[] point in all)
						middle = new double[] { middle[0] + point[0] / all.Count, middle[1] + point[1] / all.Count, middle[2] + point[2] / all.Count };
					if (dot(minus(root, middle), normal) < 0)
						normal = scale(normal, -1);
					break;
				}
			return new double[] { root[0], root[1], root[2], normal[0], normal[1], normal[2], first[0], first[1], first[2] };
		}

		/// <summary>The points of a face's edges (each edge's start, middle and end, where the stand-in keeps them).</summary>
		private static List<double[]> pointsOf(int face)
		{
			List<double[]> result = new List<double[]>();
			List<int> faceEdges;
			double[] through;
			if (edges.TryGetValue(face, out faceEdges))
				foreach (int edge in faceEdges)
					if (points.TryGetValue(edge, out through))
						for (int i = 0; i < 9; i += 3)
							result.Add(new double[] { through[i], through[i + 1], through[i + 2] });
			return result;
		}

		internal static double[] minus(double[] a, double[] b)
		{
			return new double[] { a[0] - b[0], a[1] - b[1], a[2] - b[2] };
		}

		private static double[] scale(double[] a, double factor)
		{
			return new double[] { a[0] * factor, a[1] * factor, a[2] * factor };
		}

		private static double dot(double[] a, double[] b)
		{
			return a[0] * b[0] + a[1] * b[1] + a[2] * b[2];
		}

		private static double[] cross(double[] a, double[] b)
		{
			return new double[] { a[1] * b[2] - a[2] * b[1], a[2] * b[0] - a[0] * b[2], a[0] * b[1] - a[1] * b[0] };
		}

		internal static double length(double[] a)
		{
			return System.Math.Sqrt(dot(a, a));
		}

		/// <summary>How a saved file holds an entity: a body as "body " and its faces (';' between), each face as its persistent ID, '/' and its edges (',' between), an edge as its persistent ID and the nine coordinates of its points where kept (' ' between); any other entity as its handle.</summary>
		internal static string describe(int entity)
		{
			List<int> bodyFaces;
			if (!faces.TryGetValue(entity, out bodyFaces))
				return entity.ToString();
			return "body " + string.Join(";", bodyFaces.ConvertAll(face => persistentID(face) + "/" + string.Join(",", edgesOf(face).ConvertAll(edge => points.ContainsKey(edge) ? persistentID(edge) + " " + string.Join(" ", System.Array.ConvertAll(points[edge], c => c.ToString("R", System.Globalization.CultureInfo.InvariantCulture))) : persistentID(edge).ToString()))));
		}

		/// <summary>The entity a line of describe stands for: a new body with new faces and edges keeping their persistent IDs (an edge shared by faces stays shared), or the handle itself.</summary>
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
				foreach (string edge in face.Substring(face.IndexOf('/') + 1).Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries))
				{
					string[] parts = edge.Split(' ');
					if (!newEdges.ContainsKey(parts[0]))
						persistentIDs[newEdges[parts[0]] = Handles.newHandle()] = int.Parse(parts[0]);
					if (parts.Length == 10)
						points[newEdges[parts[0]]] = System.Array.ConvertAll(edge.Substring(parts[0].Length + 1).Split(' '), c => double.Parse(c, System.Globalization.CultureInfo.InvariantCulture));
					faceEdges.Add(newEdges[parts[0]]);
				}
				bodyFaces.Add(newEntity(edges, faceEdges));
				if (face.IndexOf('/') > 0)
					persistentIDs[bodyFaces[bodyFaces.Count - 1]] = int.Parse(face.Substring(0, face.IndexOf('/')));
			}
			return newEntity(faces, bodyFaces);
		}
	}
}
