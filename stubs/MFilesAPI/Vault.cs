// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace MFilesAPI
{
	/// <summary>
	/// A vault: objects with properties and versions, value lists, and the objects' files in the
	/// vault's folder, named "title (ID n).ext" as the M-Files view shows them.
	/// </summary>
	public class Vault : IVaultPropertyDefOperations, IVaultValueListItemOperations, IVaultObjectSearchOperations
	{
		internal readonly string folder;
		internal readonly Dictionary<int, VaultObject> objects = new Dictionary<int, VaultObject>();
		private readonly Dictionary<int, List<ValueListItem>> valueLists = new Dictionary<int, List<ValueListItem>>();
		private int nextObjectId = 1;
		private int nextItemId = 1;

		public readonly VaultObjectOperations ObjectOperations;
		public readonly VaultObjectFileOperations ObjectFileOperations;
		public readonly VaultObjectPropertyOperations ObjectPropertyOperations;

		internal Vault(string folder)
		{
			this.folder = folder;
			ObjectOperations = new VaultObjectOperations(this);
			ObjectFileOperations = new VaultObjectFileOperations(this);
			ObjectPropertyOperations = new VaultObjectPropertyOperations(this);
			// Files left in the folder by an earlier run come back as checked-in documents.
			Regex pattern = new Regex(@"^(.*) \(ID (\d+)\)(\.[^.]*)?$");
			foreach (string path in Directory.GetFiles(folder))
			{
				Match match = pattern.Match(Path.GetFileName(path));
				if (!match.Success)
					continue;
				VaultObject found = newObject(0, int.Parse(match.Groups[2].Value));
				found.properties.set(textValue((int) MFBuiltInPropertyDefs.MFBuiltInPropertyDefName, match.Groups[1].Value));
				found.files.Add(path);
			}
		}

		public IVaultPropertyDefOperations PropertyDefOperations
		{
			get { return this; }
		}

		public IVaultValueListItemOperations ValueListItemOperations
		{
			get { return this; }
		}

		public IVaultObjectSearchOperations ObjectSearchOperations
		{
			get { return this; }
		}

		public PropertyDef GetPropertyDef(int propertyDef)
		{
			PropertyDef result = new PropertyDef();
			result.ID = propertyDef;
			result.ValueList = propertyDef;
			result.Name = propertyDef == (int) MFBuiltInPropertyDefs.MFBuiltInPropertyDefName ? "Name or title"
				: propertyDef == (int) MFBuiltInPropertyDefs.MFBuiltInPropertyDefClass ? "Class"
				: "Property " + propertyDef;
			return result;
		}

		/// <summary>
		/// Finds the items whose name (property 2 of an item) equals every condition's value,
		/// ignoring case.
		/// </summary>
		public ValueListItemSearchResults SearchForValueListItems(int valueList, SearchConditions conditions, bool updateFromServer, MFExternalDBRefreshType refreshType)
		{
			List<ValueListItem> found = new List<ValueListItem>();
			foreach (ValueListItem item in list(valueList))
			{
				bool matches = true;
				foreach (SearchCondition condition in conditions.items)
					matches &= string.Equals(item.Name, condition.TypedValue.DisplayValue, StringComparison.OrdinalIgnoreCase);
				if (matches)
					found.Add(item);
			}
			return new ValueListItemSearchResults(found);
		}

		public ValueListItem AddValueListItem(int valueList, ValueListItem item, bool administrative)
		{
			ValueListItem added = new ValueListItemClass();
			added.ID = nextItemId++;
			added.Name = item.Name;
			added.ValueListID = valueList;
			list(valueList).Add(added);
			return added;
		}

		/// <summary>
		/// Finds the objects that meet every condition: a status test compares the deleted flag,
		/// any other condition compares a property's shown value, ignoring case.
		/// </summary>
		public ObjectSearchResults SearchForObjectsByConditions(SearchConditions conditions, MFSearchFlags flags, bool sortResults)
		{
			List<ObjectVersion> found = new List<ObjectVersion>();
			foreach (VaultObject candidate in objects.Values)
			{
				bool matches = true;
				foreach (SearchCondition condition in conditions.items)
				{
					if (condition.Expression.TestsStatus)
						matches &= candidate.deleted == Convert.ToBoolean(condition.TypedValue.raw);
					else
					{
						PropertyValue value = candidate.properties.SearchForProperty(condition.Expression.DataPropertyValuePropertyDef);
						matches &= value != null && string.Equals(value.TypedValue.DisplayValue, condition.TypedValue.DisplayValue, StringComparison.OrdinalIgnoreCase);
					}
				}
				if (matches)
					found.Add(candidate.objectVersion());
			}
			ObjectSearchResults results = new ObjectSearchResults();
			results.ObjectVersions = new ObjectVersions(found);
			return results;
		}

		internal VaultObject newObject(int type, int id)
		{
			VaultObject created = new VaultObject();
			created.type = type;
			created.id = id == 0 ? nextObjectId : id;
			nextObjectId = Math.Max(nextObjectId, created.id + 1);
			objects[created.id] = created;
			return created;
		}

		internal VaultObject find(int id)
		{
			VaultObject found;
			if (!objects.TryGetValue(id, out found))
				throw new COMException("Not found: object " + id + " in vault " + Path.GetFileName(folder));
			return found;
		}

		internal static PropertyValue textValue(int propertyDef, string text)
		{
			PropertyValue value = new PropertyValueClass();
			value.PropertyDef = propertyDef;
			value.TypedValue.SetValue(MFDataType.MFDatatypeText, text);
			return value;
		}

		internal static int toInt(object value)
		{
			return int.Parse(Convert.ToString(value));
		}

		private List<ValueListItem> list(int valueList)
		{
			List<ValueListItem> items;
			if (!valueLists.TryGetValue(valueList, out items))
				valueLists[valueList] = items = new List<ValueListItem>();
			return items;
		}
	}
}
