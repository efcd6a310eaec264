/*
 * Base class for objects that save to and load from an XML file. saveToFile runs the subclass's
 * serialize, whose startCollection, addTerminatedTag and endCollection calls build a tree of
 * Collection and Tag nodes, then converts that tree to an XmlDocument and writes it tab-indented.
 * loadFromFile parses the file and runs deserialize, which walks a stack of Cursor objects with
 * moveToRoot, iterateChildren, moveToNextChild and moveToParent and reads values with getAttribute
 * and getText. The cursor stack exists only while loadFromFile runs, so those calls return null or
 * false at other times.
 */
using System;

using java.io;
using com.renvonix.utils;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using java.util;
using System.Collections;
using System.Xml;
using com.ms.vjsharp.lang;
namespace com.renvonix.utils
{
	public abstract class XMLSerializable
	{	public class Cursor
		{	public readonly System.Xml.XmlElement element;
			/// <summary>
			/// Child-scan state set by iterateChildren: the tag to match, the parent's child nodes
			/// and the index at which moveToNextChild resumes, counted over all child nodes.
			/// </summary>
			public System.String childTag;
			public System.Xml.XmlNodeList childCollection;
			public int childIndex;
			
			public Cursor(System.Xml.XmlElement element) {
				this.element = element;
			}
		}
		
		public class Attribute
		{	public readonly System.String name;
		    public readonly System.String value;
			
            public Attribute(System.String name, System.String value) {
		        this.name = name;
		        this.value = value;
		    }
		}

		/// <summary>
		/// A node of the write-side tree; parent lets endCollection climb back up.
		/// </summary>
		class Collection
		{	public readonly Collection parent;
			public readonly System.String name;
			public readonly Attribute[] attributes;
			
			public readonly com.fenvovio.jgl.Array collections = new com.fenvovio.jgl.Array();
			public readonly com.fenvovio.jgl.Array tags = new com.fenvovio.jgl.Array();
			
			public Collection(Collection parent, System.String name, Attribute[] attributes) {
				this.parent = parent;
				this.name = name;
				this.attributes = attributes;
			}
			
			/// <summary>
			/// Writes attributes, then every nested collection, then every tag, so output groups
			/// children by kind: startCollection("a"), addTerminatedTag("t"), startCollection("b")
			/// writes b before t inside a.
			/// </summary>
			public virtual void addToParent(System.Xml.XmlDocument document, System.Xml.XmlNode parentElement) {
				System.Xml.XmlNode element = document.CreateNode(System.Xml.XmlNodeType.Element, name, null);
				parentElement.AppendChild(element);
				
				for (int i = 0; attributes != null && i < attributes.Length; i++) {
					Attribute attribute = attributes[i];
					
					System.Xml.XmlAttribute a = document.CreateAttribute(attribute.name);
					a.Value = attribute.value;
					element.Attributes.Append(a);
				}
				
				for (int i = 0; i < collections.size(); i++) {
					Collection collection = (Collection) collections.at(i);
					collection.addToParent(document, element);
				}
				
				for (int i = 0; i < tags.size(); i++) {
					Tag tag = (Tag) tags.at(i);
					tag.addToParent(document, element);
				}
			}
		}
		
		class Tag
		{	public readonly System.String name;
		    public readonly System.String elementText;
		    public readonly Attribute[] attributes;
			
            public Tag(System.String name, System.String elementText, Attribute[] attributes) {
		        this.name = name;
		        this.elementText = elementText;
		        this.attributes = attributes;
		    }
			
			public virtual void addToParent(System.Xml.XmlDocument document, System.Xml.XmlNode parentElement) {
				System.Xml.XmlNode element = document.CreateNode(System.Xml.XmlNodeType.Element, name, null);
				parentElement.AppendChild(element);
				
				for (int i = 0; attributes != null && i < attributes.Length; i++) {
					Attribute attribute = attributes[i];
					
					System.Xml.XmlAttribute a = document.CreateAttribute(attribute.name);
					a.Value = attribute.value;
					element.Attributes.Append(a);
				}
				
				if (elementText != null) {
					element.AppendChild(document.CreateTextNode(elementText));
				}
			}
		}
		
		/// <summary>
		/// Write-side state: the innermost open collection, which is null at top level, and the
		/// top-level collections.
		/// </summary>
		private Collection currentCollection;
		private com.fenvovio.jgl.Array rootCollections;
		
		private System.Xml.XmlDocument document;
		private com.fenvovio.jgl.Stack cursorStack;
		
		/// <exception cref="Exception">
		/// </exception>
		public abstract void  deserialize();
        public abstract void  serialize();

		/// <exception cref="Exception">
		/// </exception>
		public virtual void  loadFromFile(java.io.File file) {
			System.IO.FileStream fileInputStream = new System.IO.FileStream(file.getAbsolutePath(), System.IO.FileMode.Open, System.IO.FileAccess.Read);
			System.Xml.XmlTextReader xMLr = null;
			try {
				xMLr = new System.Xml.XmlTextReader(fileInputStream);
				// With no resolver, external DTDs and entities named in the file are not fetched
				// during Load.
				xMLr.XmlResolver = null;
				document = new System.Xml.XmlDocument();
				document.Load(xMLr);
				xMLr.Close();
				
				// The stack starts empty, so deserialize must call moveToRoot before any read
				// returns data.
				cursorStack = new com.fenvovio.jgl.Stack();
				deserialize();
			}
				finally {
				FileHelper.closeStream(fileInputStream);
				// These are cleared even when deserialize throws, so later navigation calls return
				// null or false.
				document = null;
				if (cursorStack != null) {
					cursorStack.clear();
					cursorStack = null;
				}
				
				xMLr = null;
			}
		}
		
		/// <exception cref="Exception">
		/// </exception>
		public virtual void  saveToFile(java.io.File file) {
			System.IO.FileStream fileOutputStream = null;
			System.Xml.XmlTextWriter xMLw = null;
			try {
				rootCollections = new com.fenvovio.jgl.Array();
				currentCollection = null;
				// The tree is built before the file is opened, so if serialize throws, an existing
				// file is not truncated by FileMode.Create.
				serialize();
				
				fileOutputStream = new System.IO.FileStream(file.getAbsolutePath(), System.IO.FileMode.Create, System.IO.FileAccess.Write);
				xMLw = new System.Xml.XmlTextWriter(fileOutputStream, System.Text.Encoding.GetEncoding("UCS-2"));
				document = new System.Xml.XmlDocument();
				
				// Use the document object to generate the xml.
				
				for (int i = 0; i < rootCollections.size(); i++) {
					Collection collection = (Collection) rootCollections.at(i);
					// Each root is appended straight to the document, so serialize should open
					// exactly one top-level collection; XmlDocument throws on a second document
					// element.
					collection.addToParent(document, document);
				}
				
				xMLw.Formatting = System.Xml.Formatting.Indented;
				xMLw.IndentChar = '\t';
				
				document.Save(xMLw);
			}
			finally {
				FileHelper.closeStream(xMLw);
				FileHelper.closeStream(fileOutputStream);
				
				if (rootCollections != null) {
					rootCollections.clear();
					rootCollections = null;
				}
			}
		}

		/// <summary>
		/// Searches every cursor on the stack, matching by name without regard to case, and looks
		/// at the cursor's element and its direct element children only. An element can be added
		/// twice: with the stack root then item, searching "item" matches item both as the root's
		/// child and as a cursor.
		/// </summary>
		public virtual com.fenvovio.jgl.Array getElementsByTagName(System.String strTagName) {
			
			if (cursorStack == null || cursorStack.isEmpty()) {
				return null;
			}
			java.util.Enumeration cursors = cursorStack.elements();
			com.fenvovio.jgl.Array elements = new com.fenvovio.jgl.Array();
			while (cursors.hasMoreElements()) {
				
				Cursor cursor = (Cursor) cursors.nextElement();
				
				System.Xml.XmlElement element = cursor.element;
				System.String name = (element == null) ? null : element.Name;
				
				
				if (name != null && name.Equals(strTagName, StringComparison.OrdinalIgnoreCase)) {
					elements.add(element);
				}
				
				System.Collections.IEnumerator nodes = element.ChildNodes.GetEnumerator();
				while (nodes.MoveNext()) {
					System.Object o = nodes.Current;
					if (o is System.Xml.XmlElement) {
						System.Xml.XmlElement childElement = ((System.Xml.XmlElement) o);
						
						System.String childName = (childElement == null) ? null : childElement.Name;
						if (childName != null && childName.Equals(strTagName, StringComparison.OrdinalIgnoreCase)) {
							elements.add(childElement);
						}
					}
				}
			}
			return (com.fenvovio.jgl.Array) elements.MemberwiseClone();
		}

		/// <summary>
		/// Requires an open collection; at top level currentCollection is null and this throws.
		/// </summary>
		public void  addTerminatedTag(System.String name, Attribute[] attributes) {
			currentCollection.tags.add(new Tag(name, null, attributes));
		}
		
		public void  addTerminatedTag(System.String name, System.String elementText, Attribute[] attributes) {
			currentCollection.tags.add(new Tag(name, elementText, attributes));
		}
		
		public virtual void  endCollection() {
			// Ending a top-level collection makes currentCollection null, so one more
			// endCollection throws.
			currentCollection = currentCollection.parent;
		}

		public virtual System.String getAttribute(System.String name) {
			if (cursorStack == null || cursorStack.isEmpty()) {
				return null;
			}
			
			Cursor cursor = (Cursor) cursorStack.top();
			// Reads only the current element; GetAttribute gives a missing attribute as an empty
			// string, not null.
			return cursor.element.GetAttribute(name);
		}

		public System.String getText() {
			if (cursorStack == null || cursorStack.isEmpty()) {
				return null;
			}
			
			Cursor cursor = (Cursor) cursorStack.top();
			return cursor.element.InnerText;
		}
		
		/// <summary>
		/// Only resets the current cursor's scan to the start for tagName; moveToNextChild does the
		/// descent.
		/// </summary>
		public virtual bool iterateChildren(System.String tagName) {
			if (cursorStack == null || cursorStack.isEmpty()) {
				return false;
			}
			
			Cursor cursor = (Cursor) cursorStack.top();
			cursor.childCollection = cursor.element.ChildNodes;
			cursor.childTag = tagName;
			cursor.childIndex = 0;
			return true;
		}

		/// <summary>
		/// Each success pushes the child as the current element. The caller loops
		/// iterateChildren(tag), then while moveToNextChild() reads values and calls moveToParent()
		/// to return to the cursor holding the resume index.
		/// </summary>
		public virtual bool moveToNextChild() {
			if (cursorStack == null || cursorStack.isEmpty()) {
				return false;
			}
			
			Cursor cursor = (Cursor) cursorStack.top();
			System.Xml.XmlNodeList collection = null;
			collection = cursor.childCollection;
			if (collection == null) {
				return false;
			}
			
			System.Xml.XmlNode node = null;
			
			System.Collections.IEnumerator nodes = collection.GetEnumerator();
			int ii = 0;
			while (nodes.MoveNext()) {
				node = (System.Xml.XmlNode) nodes.Current;
				if (node != null) {
					if ((node.Name).Equals(cursor.childTag)) {
						// Takes the first case-sensitive match at or after childIndex. For
						// children a, b, a and tag a, the first call finds index 0, the second
						// finds 2, and the third finds nothing and returns false.
						if ((ii == 0 && cursor.childIndex == 0) || (ii > 0 && ii >= cursor.childIndex)) {
							cursor.childIndex = ii;
							break;
						}
						else {
							node = null;
						}
					}
					else {
						node = null;
					}
				}
				ii++;
			}
			ii = 0;
			
			// Moving past the found index makes the next call resume after it; when nothing
			// matched, node is null and false is returned.
			cursor.childIndex = cursor.childIndex + 1;
			System.Xml.XmlElement element = null;
			if (node != null && node.NodeType.Equals(System.Xml.XmlNodeType.Element)) {
				element = (System.Xml.XmlElement) node;
			}
			
			if (element == null) {
				return false;
			}
			cursorStack.push(new Cursor(element));
			return true;
		}

		public virtual bool moveToParent() {
			if (cursorStack == null || cursorStack.isEmpty()) {
				return false;
			}
			
			// Popping the root leaves the stack empty, and reads then return null until moveToRoot
			// runs again.
			cursorStack.pop();
			return true;
		}
		
		public virtual bool moveToRoot(System.String tagName) {
			if (cursorStack == null || document == null || document.DocumentElement == null) {
				return false;
			}
			cursorStack.clear();
			cursorStack.push(new Cursor(document.DocumentElement));
			return true;
		}

		public virtual void  startCollection(System.String name) {
			startCollection(name, null);
		}
		
		/// <summary>
		/// The new collection records the open one as its parent and becomes current, so start and
		/// end calls must pair up.
		/// </summary>
		public virtual void  startCollection(System.String name, Attribute[] attributes) {
			Collection collection = new Collection(currentCollection, name, attributes);
			if (currentCollection == null) {
				rootCollections.add(collection);
			}
			else {
				currentCollection.collections.add(collection);
			}
			
			currentCollection = collection;
		}

        public XMLSerializable()
        {
        }

		/// <exception cref="CloneNotSupportedException">
		/// </exception>
		public virtual object MemberwiseClone() {
			ObjectImpl.clone(this);
			object tempObject;
			tempObject = base.MemberwiseClone();
			return tempObject;
		} //--Clone
		
		public override System.String ToString() {
			return ObjectImpl.jloToString(this);
		} //--ToString
		
	} //--XMLSerializable
}
