// Stand-in for the ROSE STEP engine's COM interop library (ROSEUTILSLib), written for this project: keeps designs in memory, each holding instances with named attributes and aggregates with indexed items; a saved design is found again by its file name while the process runs, until it is emptied, and saveDesign writes it to its file in the exchange structure of ISO 10303-21 (header, then one #n=ENTITY(...) record an instance, aggregates inline), each parameter written with its attribute name (name:value) since the stand-in knows no schema's attribute order; a file of that form that is not in memory is read back by findDesign (and useDesign).
using System.Collections.Generic;

namespace ROSEUTILSLib
{
	public class ROSEInterfaceClass : IROSEInterface
	{
		private class Design
		{
			public string filename;
			public string schemaName;
			public string format;
			public readonly List<int> instances = new List<int>();
		}

		private class Instance
		{
			public string entityName;
			public bool aggregate;
			public readonly Dictionary<string, object> attributes = new Dictionary<string, object>();
			public readonly List<object> items = new List<object>();
		}

		/// <summary>An attribute or item that refers to another instance.</summary>
		private struct Reference
		{
			public int instance;
		}

		private static readonly Dictionary<string, int> savedDesigns = new Dictionary<string, int>();
		private static readonly Dictionary<int, Design> designs = new Dictionary<int, Design>();
		private static readonly Dictionary<int, Instance> instances = new Dictionary<int, Instance>();
		private static int lastHandle;

		private static int newHandle()
		{
			return System.Threading.Interlocked.Increment(ref lastHandle);
		}

		private static string key(string filename)
		{
			return (filename ?? "").ToLowerInvariant();
		}

		private static Instance find(int instance)
		{
			Instance found;
			instances.TryGetValue(instance, out found);
			return found;
		}

		private static object named(int instance, string attributeName)
		{
			Instance found = find(instance);
			object value;
			return found != null && attributeName != null && found.attributes.TryGetValue(attributeName, out value) ? value : null;
		}

		private static object indexed(int aggregate, int index)
		{
			Instance found = find(aggregate);
			return found != null && index >= 0 && index < found.items.Count ? found.items[index] : null;
		}

		private static int referenced(object value, ref string entityName)
		{
			if (!(value is Reference))
			{
				return 0;
			}
			int instance = ((Reference) value).instance;
			if (isUnsetSelect(instance))
			{
				return 0;
			}
			entityName = getEntityNameOf(instance);
			return instance;
		}

		/// <summary>
		/// A select (union) with no branch set in a saved or read design: an instance holding nothing, of a type whose
		/// other instances in the design hold their select branch ("_" and the chosen type). A STEP file has no value
		/// for it ($), so it reads back as none. A design still being written holds selects whose branch is set later.
		/// </summary>
		private static bool isUnsetSelect(int instance)
		{
			Instance found = find(instance);
			if (found == null || found.aggregate || found.attributes.Count > 0)
			{
				return false;
			}
			foreach (KeyValuePair<int, Design> design in designs)
			{
				if (design.Value.instances.Contains(instance))
				{
					// A handle belongs to the one design that created it.
					return savedDesigns.ContainsValue(design.Key) && holdsSelectBranch(design.Value, found.entityName);
				}
			}
			return false;
		}

		private static bool holdsSelectBranch(Design design, string entityName)
		{
			foreach (int other in design.instances)
			{
				Instance each = find(other);
				if (each != null && string.Equals(each.entityName, entityName, System.StringComparison.OrdinalIgnoreCase))
				{
					foreach (string attribute in each.attributes.Keys)
					{
						if (attribute.StartsWith("_"))
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		private static string getEntityNameOf(int instance)
		{
			Instance found = find(instance);
			return found != null ? found.entityName : null;
		}

		private int create(int design, string entityName)
		{
			Design owner;
			if (!designs.TryGetValue(design, out owner))
			{
				return 0;
			}
			int handle = newHandle();
			Instance instance = new Instance();
			instance.entityName = entityName;
			instances[handle] = instance;
			owner.instances.Add(handle);
			return handle;
		}

		private static void put(int instance, string attributeName, object value)
		{
			Instance found = find(instance);
			if (found != null && attributeName != null)
			{
				found.attributes[attributeName] = value;
			}
		}

		private static void add(int aggregate, object value)
		{
			Instance found = find(aggregate);
			if (found != null)
			{
				found.items.Add(value);
			}
		}

		public virtual void initialize(string homeDirectoryPath, string roamingProductDataPath, string aadServerPath, int options) { }
		public virtual void initializeErrorReporter(int enable) { }
		public virtual void initializeSTACIS(int design) { }
		public virtual void resetTranslationLog() { }
		public virtual object getTranslationLog() { return null; }

		public virtual int findDesign(string filename)
		{
			int design;
			if (!savedDesigns.TryGetValue(key(filename), out design) && System.IO.File.Exists(filename))
			{
				design = read(filename);
				if (design != 0)
				{
					savedDesigns[key(filename)] = design;
				}
			}
			return design;
		}

		public virtual int newDesign(string filename, string schemaName)
		{
			int handle = newHandle();
			Design design = new Design();
			design.filename = filename;
			design.schemaName = schemaName;
			designs[handle] = design;
			return handle;
		}

		public virtual int useDesign(string filename, string schemaName)
		{
			int design = findDesign(filename);
			return design != 0 ? design : newDesign(filename, schemaName);
		}

		/// <summary>
		/// A design read back from a file that saveDesign wrote (0 for a file of another form):
		/// each #n=ENTITY(name:value,...) record an instance, each inline list an aggregate.
		/// </summary>
		private int read(string filename)
		{
			string text = System.IO.File.ReadAllText(filename);
			int start = text.IndexOf("\nDATA;");
			if (start < 0)
			{
				return 0;
			}
			int schemaStart = text.IndexOf("FILE_SCHEMA(('");
			string schema = schemaStart < 0 ? null : text.Substring(schemaStart + 14, text.IndexOf('\'', schemaStart + 14) - schemaStart - 14);
			int design = newDesign(filename, schema);
			try
			{
				readRecords(design, text, start);
			}
			catch (System.Exception)
			{
				// Not a file in the form saveDesign writes (e.g. positional parameters): none is found, as for an
				// unreadable file.
				emptyYourself(design);
				designs.Remove(design);
				return 0;
			}
			return design;
		}

		private void readRecords(int design, string text, int start)
		{
			Dictionary<int, int> numbers = new Dictionary<int, int>();
			List<int> records = new List<int>();
			for (int i = text.IndexOf('#', start); i >= 0 && i < text.Length; i = next(text, i))
			{
				int equals = text.IndexOf('=', i);
				int open = text.IndexOf('(', equals);
				numbers[int.Parse(text.Substring(i + 1, equals - i - 1))] = create(design, text.Substring(equals + 1, open - equals - 1));
				records.Add(open);
			}
			int record = 0;
			foreach (KeyValuePair<int, int> number in numbers)
			{
				int i = records[record++] + 1;
				while (text[i] != ')')
				{
					int colon = text.IndexOf(':', i);
					string attribute = text.Substring(i, colon - i);
					foreach (char c in attribute)
					{
						if (!char.IsLetterOrDigit(c) && c != '_')
						{
							throw new System.FormatException("Not a name:value parameter: " + attribute);
						}
					}
					i = colon + 1;
					put(number.Value, attribute, value(design, text, ref i, numbers));
					if (text[i] == ',')
					{
						i++;
					}
				}
			}
		}

		/// <summary>Where the record after the one at i starts: past its closing ");" outside strings.</summary>
		private static int next(string text, int i)
		{
			bool quoted = false;
			for (; i < text.Length; i++)
			{
				if (text[i] == '\'')
				{
					quoted = !quoted;
				}
				else if (!quoted && text[i] == ';')
				{
					int hash = text.IndexOf('#', i);
					int end = text.IndexOf("ENDSEC;", i);
					return hash >= 0 && (end < 0 || hash < end) ? hash : -1;
				}
			}
			return -1;
		}

		/// <summary>The value at i, as format writes it; i is left after it.</summary>
		private object value(int design, string text, ref int i, Dictionary<int, int> numbers)
		{
			char c = text[i];
			if (c == '\'')
			{
				System.Text.StringBuilder content = new System.Text.StringBuilder();
				for (i++; !(text[i] == '\'' && (i + 1 >= text.Length || text[i + 1] != '\'')); i++)
				{
					if ((text[i] == '\'' || text[i] == '\\') && text[i + 1] == text[i])
					{
						i++;
					}
					content.Append(text[i]);
				}
				i++;
				return content.ToString();
			}
			if (c == '(')
			{
				int aggregate = newAggregate(design, null);
				for (i++; text[i] != ')'; )
				{
					add(aggregate, value(design, text, ref i, numbers));
					if (text[i] == ',')
					{
						i++;
					}
				}
				i++;
				Reference list;
				list.instance = aggregate;
				return list;
			}
			int end = i;
			while (end < text.Length && text[end] != ',' && text[end] != ')')
			{
				end++;
			}
			string token = text.Substring(i, end - i);
			i = end;
			if (token == "$")
			{
				return null;
			}
			if (token == ".T." || token == ".F.")
			{
				return token == ".T.";
			}
			if (c == '#')
			{
				Reference reference;
				numbers.TryGetValue(int.Parse(token.Substring(1)), out reference.instance);
				return reference;
			}
			if (token.IndexOfAny(new char[] { '.', 'E', 'e' }) >= 0)
			{
				return double.Parse(token, System.Globalization.CultureInfo.InvariantCulture);
			}
			return int.Parse(token, System.Globalization.CultureInfo.InvariantCulture);
		}

		public virtual void saveDesign(int design)
		{
			Design saved;
			if (designs.TryGetValue(design, out saved))
			{
				savedDesigns[key(saved.filename)] = design;
				write(saved);
			}
		}

		private static void write(Design design)
		{
			Dictionary<int, int> numbers = new Dictionary<int, int>();
			foreach (int instance in design.instances)
			{
				if (!find(instance).aggregate)
				{
					numbers[instance] = numbers.Count + 1;
				}
			}
			System.Text.StringBuilder text = new System.Text.StringBuilder();
			text.Append("ISO-10303-21;\nHEADER;\nFILE_DESCRIPTION((''),'2;1');\n");
			text.Append("FILE_NAME(" + quote(System.IO.Path.GetFileName(design.filename)) + "," + quote(System.DateTime.UtcNow.ToString("s")) + ",(''),(''),'','','');\n");
			text.Append("FILE_SCHEMA((" + quote((design.schemaName ?? "").ToUpperInvariant()) + "));\nENDSEC;\nDATA;\n");
			foreach (KeyValuePair<int, int> number in numbers)
			{
				Instance instance = find(number.Key);
				List<string> parameters = new List<string>();
				foreach (KeyValuePair<string, object> attribute in instance.attributes)
				{
					parameters.Add(attribute.Key + ":" + format(attribute.Value, numbers));
				}
				text.Append("#" + number.Value + "=" + (instance.entityName ?? "").ToUpperInvariant() + "(" + string.Join(",", parameters) + ");\n");
			}
			text.Append("ENDSEC;\nEND-ISO-10303-21;\n");
			System.IO.File.WriteAllText(design.filename, text.ToString());
		}

		private static string quote(string text)
		{
			return "'" + (text ?? "").Replace("\\", "\\\\").Replace("'", "''") + "'";
		}

		private static string format(object value, Dictionary<int, int> numbers)
		{
			if (value is Reference)
			{
				int target = ((Reference) value).instance;
				Instance found = find(target);
				if (found != null && found.aggregate)
				{
					return "(" + string.Join(",", found.items.ConvertAll(item => format(item, numbers))) + ")";
				}
				int number;
				return numbers.TryGetValue(target, out number) ? "#" + number : "$";
			}
			if (value is string)
				return quote((string) value);
			if (value is bool)
				return (bool) value ? ".T." : ".F.";
			if (value is double)
			{
				string number = ((double) value).ToString("R", System.Globalization.CultureInfo.InvariantCulture);
				return number.Contains(".") || number.Contains("E") ? number : number + ".";
			}
			return value == null ? "$" : System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
		}

		public virtual void emptyYourself(int design)
		{
			Design owner;
			if (designs.TryGetValue(design, out owner))
			{
				foreach (int instance in owner.instances)
				{
					instances.Remove(instance);
				}
				owner.instances.Clear();
			}
			// An emptied design is no longer found by its file name: the next findDesign reads the file
			// again (the program reuses its temp file names, e.g. tempSTPFile0.stp, for each open).
			foreach (string name in new List<string>(savedDesigns.Keys))
			{
				if (savedDesigns[name] == design)
				{
					savedDesigns.Remove(name);
				}
			}
		}

		public virtual void setFormat(int design, string formatName)
		{
			Design owner;
			if (designs.TryGetValue(design, out owner))
			{
				owner.format = formatName;
			}
		}

		/// <summary>An aggregate of the schema names of the design.</summary>
		public virtual int identifyFile(int design)
		{
			int aggregate = newAggregate(design, "SchemasAggregate");
			Design owner;
			if (aggregate != 0 && designs.TryGetValue(design, out owner) && owner.schemaName != null)
			{
				add(aggregate, owner.schemaName);
			}
			return aggregate;
		}

		public virtual int getSchemaCount(int aggregate)
		{
			Instance found = find(aggregate);
			return found != null ? found.items.Count : 0;
		}

		public virtual string getIndexedSchemaName(int aggregate, int index) { return indexed(aggregate, index) as string; }

		public virtual int newInstance(int design, string entityName) { return create(design, entityName); }
		public virtual int newAggregate(int design, string aggregateName) { int aggregate = create(design, aggregateName); if (aggregate != 0) find(aggregate).aggregate = true; return aggregate; }

		/// <summary>The first instance of the entity in the design.</summary>
		public virtual int findObject(int design, string entityName)
		{
			Design owner;
			if (designs.TryGetValue(design, out owner))
			{
				foreach (int instance in owner.instances)
				{
					if (string.Equals(getEntityNameOf(instance), entityName, System.StringComparison.OrdinalIgnoreCase))
					{
						return instance;
					}
				}
			}
			return 0;
		}

		/// <summary>A new aggregate of all the instances of the entity in the design.</summary>
		public virtual int findAggregate(int design, string entityName)
		{
			List<int> matches = new List<int>();
			Design owner;
			if (designs.TryGetValue(design, out owner))
			{
				foreach (int instance in owner.instances)
				{
					if (string.Equals(getEntityNameOf(instance), entityName, System.StringComparison.OrdinalIgnoreCase))
					{
						matches.Add(instance);
					}
				}
			}
			int aggregate = newAggregate(design, "SetOf" + entityName);
			foreach (int instance in matches)
			{
				Reference reference;
				reference.instance = instance;
				add(aggregate, reference);
			}
			return aggregate;
		}

		/// <summary>No kernel entity is translated to STEP here, so none is found.</summary>
		public virtual int findtopologyObject(int topologyHandle) { return 0; }

		public virtual string getEntityName(int design, int instance) { return getEntityNameOf(instance); }
		/// <summary>The attribute set on a union (select) instance, as callers read it: x.getObject(x.getAttribute()); an instance with none gives none.</summary>
		public virtual string getAttribute(int design, int instance)
		{
			Instance found = find(instance);
			if (found == null)
			{
				return null;
			}
			foreach (string attribute in found.attributes.Keys)
			{
				return attribute;
			}
			return null;
		}

		public virtual void addBoolean(int design, int aggregate, bool value) { add(aggregate, value); }
		public virtual void addDouble(int design, int aggregate, double value) { add(aggregate, value); }
		public virtual void addInteger(int design, int aggregate, int value) { add(aggregate, value); }
		public virtual void addString(int design, int aggregate, string value) { add(aggregate, value); }

		public virtual void addObject(int design, int aggregate, int instance)
		{
			Reference reference;
			reference.instance = instance;
			add(aggregate, reference);
		}

		public virtual int getIndexCount(int design, int aggregate)
		{
			Instance found = find(aggregate);
			return found != null ? found.items.Count : 0;
		}

		public virtual bool getIndexedBoolean(int design, int aggregate, int index) { object value = indexed(aggregate, index); return value is bool && (bool) value; }
		public virtual double getIndexedDouble(int design, int aggregate, int index) { object value = indexed(aggregate, index); return value is double ? (double) value : 0.0; }
		public virtual int getIndexedInteger(int design, int aggregate, int index) { object value = indexed(aggregate, index); return value is int ? (int) value : 0; }
		public virtual string getIndexedString(int design, int aggregate, int index) { return indexed(aggregate, index) as string; }
		public virtual int getIndexedObject(int design, int aggregate, int index, ref string entityName) { return referenced(indexed(aggregate, index), ref entityName); }

		public virtual void putBoolean(int design, int instance, bool value, string attributeName) { put(instance, attributeName, value); }
		public virtual void putDouble(int design, int instance, double value, string attributeName) { put(instance, attributeName, value); }
		public virtual void putInteger(int design, int instance, int value, string attributeName) { put(instance, attributeName, value); }
		/// <summary>A null string comes over COM as a null BSTR, which is the empty string: it is kept, and read back, as "".</summary>
		public virtual void putString(int design, int instance, string value, string attributeName) { put(instance, attributeName, value ?? ""); }

		public virtual void putObject(int design, int instance, int value, string attributeName)
		{
			Reference reference;
			reference.instance = value;
			put(instance, attributeName, reference);
		}

		public virtual bool getNamedBoolean(int design, int instance, string attributeName) { object value = named(instance, attributeName); return value is bool && (bool) value; }
		public virtual double getNamedDouble(int design, int instance, string attributeName) { object value = named(instance, attributeName); return value is double ? (double) value : 0.0; }
		public virtual int getNamedInteger(int design, int instance, string attributeName) { object value = named(instance, attributeName); return value is int ? (int) value : 0; }
		public virtual string getNamedString(int design, int instance, string attributeName) { return named(instance, attributeName) as string; }
		public virtual int getNamedObject(int design, int instance, string attributeName, ref string entityName) { return referenced(named(instance, attributeName), ref entityName); }

		/// <summary>The centroid is kept as a cartesian point instance with x, y and z.</summary>
		public virtual void setCentroid(int design, int shapeDefinitionRepresentation, double x, double y, double z)
		{
			int point = create(design, "cartesian_point");
			put(point, "x", x);
			put(point, "y", y);
			put(point, "z", z);
			putObject(design, shapeDefinitionRepresentation, point, "centroid");
		}

		public virtual void setSurfaceArea(int design, int shapeDefinitionRepresentation, double surfaceArea) { put(shapeDefinitionRepresentation, "surface_area", surfaceArea); }
		public virtual void setVolume(int design, int shapeDefinitionRepresentation, double volume) { put(shapeDefinitionRepresentation, "volume", volume); }

		public virtual void setUnits(int shapeRepresentation, int lengthUnit, int angleUnits)
		{
			put(shapeRepresentation, "length_unit", lengthUnit);
			put(shapeRepresentation, "angle_unit", angleUnits);
		}

		public virtual int retrieveCentroid(int design, int shapeDefinitionRepresentation)
		{
			string entityName = null;
			return referenced(named(shapeDefinitionRepresentation, "centroid"), ref entityName);
		}

		public virtual double retrieveSurfaceArea(int design, int shapeDefinitionRepresentation) { return getNamedDouble(design, shapeDefinitionRepresentation, "surface_area"); }
		public virtual double retrieveVolume(int design, int shapeDefinitionRepresentation) { return getNamedDouble(design, shapeDefinitionRepresentation, "volume"); }
	}
}
