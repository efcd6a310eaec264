namespace com.renvonix.ui.grid
{
	using System;
	using java.lang;
	using java.lang.reflect;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.cor;
	/// <summary> The Table class is a table that takes an object type and
	/// stores objects of the same type in a similar manner to a Vector.
	/// To use the sorting and editing abilities the methods of objects that
	/// need to be accessed must have the correct signatures. Sorting and editing requires
	/// that getter and setter methods must contain the prefix "get" or "set" respectively.
	/// The getter and setter methods must have a single parameter with a type
	/// from the supported list: integers, doubles, Strings, and booleans.
	/// Example: setLength(int l), setLength(double l), setLength(boolean b), setLength(String l).
	/// Also, the field associated with the getter and setter method must also have
	/// the same type. Example: int length; double length; boolean length; String length;
	/// *
	/// *@see Fields
	/// </summary>
	public class Table
	{
		public readonly java.lang.Class recordType;
		
		/// <summary> include this as required in your grid model to allow field access.<p>
		/// <p>
		/// Example: getFields().setSortOrder("Length",1). This would set the sort order of the field Length with a
		/// precedence of 1.
		/// <p>
		/// OR<p>
		/// <p>
		/// getFields().setGridPosition("Length"); This would make the "Length" field the first column in your grid.<p>
		/// </summary>
		/// <returns> the fields that the table holds
		/// </returns>
		[JavaFlags(20)]
		public readonly Fields fields;
		
		/* Stores the objects of type <tt>recordType</tt> */
		[JavaFlags(4)]
		public Record[] records;
		
		/* number of objects currently stored */
		[JavaFlags(4)]
		public int ac;
		
		/* handle to allow user to register for table events */
		[JavaFlags(4)]
		public ITableListener tableListener;
		
		/// <summary> Creates a new <code>Table</code> instance with a default initial capacity of 10.</summary>
		/// <param name="recordType">the class type of the table
		/// </param>
		public Table(java.lang.Class recordType)
		{
			this.recordType = recordType;
			records = new Record[10];
			fields = new Fields(this);
		}
		
		/// <summary> Creates a new <code>Table</code> instance with the specified intial capacity.</summary>
		/// <param name="recordType">the type of object to be stored
		/// </param>
		/// <param name="initialCapacity">the starting caacity of the table
		/// </param>
		public Table(java.lang.Class recordType, int initialCapacity)
		{
			this.recordType = recordType;
			records = new Record[java.lang.Math.max(initialCapacity, 10)];
			fields = new Fields(this);
		}
		
		/// <summary> Copy constructor.  Copies the record array.<p>
		/// <p>
		/// NOTE: Neither the objects nor the records are cloned.
		/// </summary>
		public Table(Table table)
		{
			this.recordType = table.recordType;
			// Shallow copy: both tables share the same Record instances, so marks and row links
			// are seen by both.
			records = (Record[]) table.records.Clone();
			fields = new Fields(this);
			ac = table.ac;
		}
		
		
		/// <summary>
		/// Only one listener is held; adding another replaces it. Removing clears it whatever
		/// argument is passed.
		/// </summary>
		public virtual void addTableListener(ITableListener tableListener)
		{
			this.tableListener = tableListener;
		}
		
		public virtual void removeTableListener(ITableListener tableListener)
		{
			this.tableListener = null;
		}
		
		/// <summary> Gets the string representation of the specified field in the
		/// specified record in the table.<p>
		/// <p>
		/// Supported<p>
		/// <li> int<p>
		/// <li> String<p>
		/// <li> boolean<p>
		/// <li> double<p>
		/// <p>
		/// </summary>
		/// <param name="record">the record position in the table
		/// </param>
		/// <param name="field">the object representing the field of the object in the table
		/// </param>
		/// <returns> string representation of the field in the object
		/// </returns>
		public virtual string getString(int record, FieldInfo field)
		{
			// get loads the field value into the record's cached value before toString formats it.
			// The same get-then-use order is used in find and sort.
			field.get(records[record]);
			return field.toString(records[record]);
		}
		
		/// <summary> Gets the string representation of the specified field in the
		/// specified record in the table using the specified format;<p>
		/// <p>
		/// Example:<p>
		/// <P>
		/// 0.0000 - will format a double to a string 0.0000, producing "1.1111" from the number 1.1111 and "1.0000"
		/// from the double 1.<p>
		/// <p>
		/// Supported<p>
		/// <li> int - "##" "00"<p>
		/// <li> String<p>
		/// <li> boolean<p>
		/// <li> double - "0.0000" "0.##"<p>
		/// <p>
		/// </summary>
		/// <param name="record">the record position in the table
		/// </param>
		/// <param name="field">the object representing the field of the object in the table
		/// </param>
		/// <param name="formatString">specific formatting - uses java.text.DecimalFormat;; uses {int:"##", "00"}, {double:"0.0000", "0,##"}
		/// </param>
		/// <returns>
		/// </returns>
		public virtual string getString(int record, FieldInfo field, string formatString)
		{
			field.get(records[record]);
			return field.toString(records[record], formatString);
		}
		
		/// <summary> Sets the string representation for the specified field in the specified record.
		/// The object representing the field passed must have the correct type corresponding to
		/// the text e.g. setting a int value, field.getType() must be of type Integer and the text
		/// must represent an int "100".<p>
		/// <P>
		/// Supported<p>
		/// <li> int<p>
		/// <li> String<p>
		/// <li> boolean<p>
		/// <li> double<p>
		/// <p>
		/// </summary>
		/// <param name="record">the record position in the table
		/// </param>
		/// <param name="field">the object representing the field of the object in the table
		/// </param>
		/// <param name="text">the text representation of the field
		/// </param>
		public virtual void  setString(int record, FieldInfo field, string text)
		{
			field.set(records[record], text);
		}
		
		/// <summary> Adds an object to the next available position in the table, and
		/// expands the table size if necessary
		/// </summary>
		/// <param name="r">object to add
		/// </param>
		public virtual void  add(object r)
		{
			if (ac >= records.Length)
			{
				// Capacity grows to 2n+1, so a table that starts empty still grows.
				records = (Record[]) ArrayEx.redimension(records, records.Length * 2 + 1);
			}
			records[ac] = new Record(r);
			ac++;
			if (tableListener != null)
			{
				// Add passes the Record wrapper, while insert passes the raw object; listeners see
				// both kinds.
				tableListener.insert(records[ac - 1], ac - 1);
			}
		}
		
		/// <summary> Inserts an object into the table at a particular position and
		/// expands the table size if necessary
		/// </summary>
		/// <param name="r">object to add
		/// </param>
		/// <param name="pos">position in table
		/// </param>
		public virtual void  insert(object r, int pos)
		{
			records = (Record[]) ArrayEx.insert(records, pos, 1);
			records[pos] = new Record(r);
			ac++;
			if (tableListener != null)
			{
				tableListener.insert(r, pos);
			}
		}
		
		/// <summary> Marks the table record for removal.  Call <code>removeMarkedItems()</code> to remove
		/// marked rows.
		/// </summary>
		/// <param name="pos">row position in the table
		/// </param>
		public virtual void  markForRemoval(int pos)
		{
			records[pos].markedForRemoval = true;
		}
		
		/// <summary>
		/// Keeps the order of the unmarked records while compacting them. Trailing slots are set to
		/// null so removed objects can be collected. The listener is not notified here.
		/// </summary>
		public virtual void  removeMarkedItems()
		{
			int v = 0;
			for (int i = 0; i < ac; i++)
			{
				if (!records[i].markedForRemoval)
				{
					records[v++] = records[i];
				}
			}
			for (int i = v; i < ac; i++)
			{
				records[i] = null;
			}
			ac = v;
		}
		
		/// <summary> Removes the object from the Table.</summary>
		/// <param name="r">object to remove
		/// </param>
		public virtual void  remove(object r)
		{
			// The loop goes on after a removal, so the record shifted into slot i is skipped; a
			// second copy next to the first one stays.
			for (int i = 0; i < ac; i++)
			{
				if (records[i].obj == r)
				{
					remove(i);
				}
			}
		}
		
		/// <summary> Removes the object at the given position from the Table.</summary>
		/// <param name="index">position of the object to remove
		/// </param>
		public virtual void  remove(int index)
		{
			remove(index, index);
		}
		
		/// <summary> Removes the objects from the Table.</summary>
		/// <param name="startIndex">where start removing objects
		/// </param>
		/// <param name="endIndex">where to stop
		/// </param>
		public virtual void  remove(int startIndex, int endIndex)
		{
			if (endIndex < startIndex)
				return ;
			// Closes the gap by shifting the tail left. For example, with ac=10 and a range of 2
			// to 4, records 5 to 9 move to 2 to 6 and ac becomes 7.
			java.lang.System.arraycopy(records, endIndex + 1, records, startIndex, ac - endIndex - 1);
			ac -= endIndex - startIndex + 1;
			if (tableListener != null)
			{
				tableListener.remove(startIndex, endIndex);
			}
		}
		
		/// <summary> Determines the size of the table.
		/// </summary>
		/// <returns> The size of the table.
		/// </returns>
		public virtual int size()
		{
			return ac;
		}
		
		/// <summary> Returns the object at the specified position in this table.</summary>
		/// <param name="pos">index of element to return
		/// </param>
		/// <returns> object at pos
		/// </returns>
		public virtual object get(int pos)
		{
			if (pos < ac)
			{
				return records[pos].obj;
			}
			return null;
		}
		
		/// <summary> Clears the list using an initial capacity of 10.
		/// </summary>
		/// <seealso cref="clear(int)">
		/// </seealso>
		public virtual void  clear()
		{
			clear(10);
		}
		
		/// <summary> Clears the list with the specified initial capacity.</summary>
		/// <param name="initialCapacity"> specified size to be cleared;
		/// </param>
		public virtual void  clear(int initialCapacity)
		{
			// The listener is told about the old rows before the array is replaced.
			if (tableListener != null && ac > 0)
			{
				tableListener.remove(0, ac - 1);
			}
			records = new Record[initialCapacity];
			ac = 0;
		}
		
		/// <summary> Determines whether or not the table is empty.
		/// </summary>
		/// <returns> <tt>true</tt> if so, <tt>false</tt> else-wise.
		/// </returns>
		public virtual bool isEmpty()
		{
			// A reference match on the stored object, not equals; a missing object gives -1.
			return (ac == 0)?true:false;
		}
		
		/// <summary> Determines the position of the specified object.</summary>
		/// <param name="o">specified object
		/// </param>
		/// <returns> the specificed object's position
		/// </returns>
		public virtual int find(object o)
		{
			for (int i = 0; i < ac; i++)
			{
				if (records[i].obj == o)
				{
					return i;
				}
			}
			return - 1;
		}
		
		/// <summary> Finds the location of the value in the field specified. Value is converted
		/// to a String
		/// </summary>
		public virtual int find(string value, string field)
		{
			return find(new Record(value), field);
		}
		
		/// <summary> Finds the location of the value in the field specified. Value is converted
		/// to a String
		/// </summary>
		public virtual int find(int value, string field)
		{
			return find(new Record(value), field);
		}
		
		/// <summary> Finds the location of value in the field specified. Value
		/// MUST be of the same type as the field. Field must
		/// be a String, int, or double.
		/// </summary>
		private int find(Record rec, string field)
		{
			// Linear scan, so it works on an unsorted table. getFieldInfo is expected to reject an
			// unknown name.
			FieldInfo fInfo = fields.getFieldInfo(field);
			for (int i = 0; i < ac; i++)
			{
				fInfo.get(records[i]);
				if (fInfo.compare(records[i], rec) == 0)
				{
					return i;
				}
			}
			return - 1;
		}
		
		/// <summary> Finds the location of the value using a binary search.
		/// The currently sorted field is used for the comparison, the field
		/// can be a String, int, or double and the value must be the
		/// same type as the sorted field.  The field must be tested
		/// for content equality.
		/// </summary>
		public virtual int find(string value)
		{
			return find(new Record(value));
		}
		
		/// <summary> Finds the location of the value using a binary search.
		/// The currently sorted field is used for the comparison, the field
		/// can be a String, int, or double and the value must be the
		/// same type as the sorted field.  The field must be tested
		/// for content equality.
		/// </summary>
		public virtual int find(int value)
		{
			return find(new Record(value));
		}
		
		/// <summary> Finds the location of the value using a binary search.
		/// The sorted object's field is used for the comparison, the field
		/// can be a String, int, or double and the value must be the
		/// same type as the sorted field.  The field must be tested
		/// for content equality..
		/// </summary>
		private int find(Record rec)
		{
			// Binary search, valid only if the table is sorted by the current top field. The probe
			// record is not loaded through get, so compare must read the value it was built with.
			FieldInfo fInfo = getCurFieldInfo();
			int first = 0;
			int upto = ac - 1;
			if (upto < 0)
			{
				return - 1; // Not found
			}
			while (true)
			{
				int mid = first + (upto - first) / 2;
				int diff = fInfo.compare(rec, records[mid]);
				if (diff == 0)
				{
					return mid;
				}
				// Checked after comparing mid, so a one-record range is still tested before giving
				// up.
				if (first >= upto)
				{
					return - 1; // Not found
				}
				if (diff > 0)
				{
					first = mid + 1;
				}
				if (diff < 0)
				{
					upto = mid - 1;
				}
			}
		}
		
		/// <summary> Sorts the table objects based on the field passed.<p>
		/// <p>
		/// The order can be either Grid.SORT_ASCEND or Grid.SORT_DESCEND.
		/// </summary>
		public virtual void  sort(string field, bool order)
		{
			fields.checkField(field);
			fields.bringToTop(field);
			fields.setTopFieldOrder(order);
			sort();
		}
		
		/// <summary> Hits the sorted order of the field passed.<p>
		/// <p>
		/// The field must be:  set as sorted <code>sortPos</code> also sortPos must
		/// be >= 0.
		/// </summary>
		public virtual void  hit(string field)
		{
			fields.checkField(field);
			fields.hit(field);
			sort();
		}
		
		/// <summary> Stores all the fields sort orders so that when <code> sort </code> is called, the
		/// sorting order is reset to the latest stored item.<p>
		/// <p>
		/// <p>
		/// The same as Table.getFields().storeFields()
		/// </summary>
		public virtual void  storeSortOrders()
		{
			fields.storeFields();
		}
		
		/// <summary> Restores the stored sort orders, and calls the <code> sort() </code> method.
		/// <p>
		/// <p>
		/// The same as calling Table.getFields().restoreFields() and then Table.sort();
		/// </summary>
		public virtual void  restoreSortOrders()
		{
			// Sorts twice after restoring; one pass is reported to leave the stored order not
			// fully applied.
			fields.restoreFields();
			/* some strange phenomena, storing/restoring order does not work properly
			* if the ordering is not executed at least twice. Some bitmask
			* left set?
			*/
			for (int g = 0; g < 2; g++)
			{
				fields.bringToTop(1);
				sort();
			}
		}
		
		/// <summary> Uses the top of the stack to sort the objects in the table<p>
		/// <p>
		/// If using the Grid Fields field method for any column header sorting will
		/// reset the sorting order of the columns.
		/// <p>
		/// <p>
		/// <ol><i>Example</i>
		/// <p>
		/// table.get("sortPosition1").sortPosition = 2; // do not use
		/// <p>
		/// Instead use:<p>
		/// <p>
		/// grid.getFields().setSortOrder("Last Name",2);<p>
		/// grid.getFields().setGridPosition("Last Name",1);
		/// <p>
		/// grid.getTable().sort(); === grid.getFields().setGridPostion("Last Name",1);
		/// <p>
		/// </ol>
		/// *
		/// </summary>
		/// <returns> the currently sorted field
		/// </returns>
		[JavaFlags(4)]
		public virtual FieldInfo getCurFieldInfo()
		{
			// currently sorted field
			return fields.getTopFieldInfo();
		}
		
		
		/// <summary> Sorts the table using the top field that is used in sorting.</summary>
		/// <returns> true if the sort was a success
		/// </returns>
		/// <seealso cref="getCurFieldInfo">
		/// </seealso>
		public virtual bool sort()
		{
			FieldInfo fInfo = getCurFieldInfo();
			if (tableListener != null && fInfo != null)
			{
				tableListener.beforeSort(fInfo.getName());
			}
			
			if (fInfo != null)
			{
				for (int b = 0; b < ac; b++)
				{
					fInfo.get(records[b]);
				}
				// stableSort keeps the previous order among equal keys, so earlier sorts act as
				// secondary keys.
				SortEx.stableSort(records, 0, ac - 1, fInfo);
				
				if (tableListener != null)
				{
					tableListener.afterSort(fInfo.getName());
				}
				return true;
			}
			return false;
		}
		
		/// <summary> Obtains the FieldInfo object associated with the field passed.<p>
		/// <p>
		/// Most users will not need to call this - this is used for internal purposes.
		/// </summary>
		public virtual FieldInfo getFieldInfo(string field)
		{
			return fields.getFieldInfo(field);
		}
		
		/// <summary> Create Default Record</summary>
		/// <returns> create default record
		/// </returns>
		public virtual object getDefaultRecord()
		{
			try
			{
				return recordType.newInstance();
			}
			catch (java.lang.InstantiationException)
			{
				// The exception is created but not thrown, so the caller gets null.
				TableException.recordCreationException();
				return null;
			}
			catch (java.lang.IllegalAccessException)
			{
				TableException.recordCreationException();
				return null;
			}
		}
		
		/// <summary> Links your model and the grid model</summary>
		/// <param name="recPos">specifies the position of the object in the table
		/// </param>
		/// <param name="row">specifies the object in the GridTableModel
		/// </param>
		public virtual void  setGridRow(int recPos, object row)
		{
			records[recPos].row = row;
		}
		
		/// <summary> Obtains the corresponding grid model</summary>
		/// <param name="recPos">position of object in table
		/// </param>
		public virtual object getGridRow(int recPos)
		{
			return records[recPos].row;
		}
		
		public virtual void  setIgnoreCase(bool value)
		{
			for (int i = 0; i < fields.fields.Length; i++)
			{
				if (fields.fields[i] is StringInfo)
				{
					((StringInfo) fields.fields[i]).setIgnoreCase(value);
				}
			}
		}
		
		/// <summary> Creates an object to dynamically get and set fields' information of the model.
		/// </summary>
		/// <param name="fieldType">must be a supported Java type as defined in the
		/// <a href=FieldInfo.html> FieldInfo.java</a> class
		/// </param>
		/// <param name="field">the field reflection class of type java.lang.reflect.Field
		/// </param>
		/// <param name="method">the method reflection class of type java.lang.reflect.Method
		/// </param>
		[JavaFlags(4)]
		public virtual FieldInfo createFieldInfo(java.lang.Class fieldType, Field field, Method method, int fieldNum)
		{
			
			if (fieldType == java.lang.Integer.TYPE)
				return new IntInfo(recordType, field, method, fieldNum);
			if (fieldType == java.lang.Class.FromType(typeof(string)))
				return new StringInfo(recordType, field, method, fieldNum);
			if (fieldType == java.lang.Boolean.TYPE)
				return new BooleanInfo(recordType, field, method, fieldNum);
			if (fieldType == java.lang.Double.TYPE)
				return new DoubleInfo(recordType, field, method, fieldNum);
			if (fieldType == java.lang.Class.FromType(typeof(java.lang.Integer)))
				return new IntegerObjectInfo(recordType, field, method, fieldNum);
			// Unsupported field types give null, and callers must skip those fields.
			return null;
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
