/*
 * Static helpers for XML serialization: file-level serialize and deserialize for IXmlSerializable
 * objects, class registration, and value wrapping for wrapper properties.
 */
using System;
using com.ms.vjsharp.lang;
using System.IO;
using java.util;
using java.io;
using System.Xml.Serialization;
using com.fenvovio.jgl;

namespace com.renvonix.xml
{
	public class XmlSerialization
	{
		///<exception cref="java.io.IOException"/>
		public static IXmlSerializable deserializeObjectFromFile( java.lang.Class xmlSerializableClass, System.String fileName)
		{
			return null;
		}

		public static void registerXmlSerializableClass( java.lang.Class xmlSerializableClass )
		{

		}

		///<exception cref="java.io.IOException"/>
		public static void serializeObjectToFile( IXmlSerializable @object, System.String fileName)
		{

		}

		/// <summary>
		/// PairXmlWrapper's setters pass every incoming XML value through this before storing it.
		/// </summary>
		public static Object unwrapObject( Object @object )
		{
			return null;
		}

		/// <summary>
		/// PairXmlWrapper's getters pass every stored value through this before the serializer sees
		/// it.
		/// </summary>
		public static Object wrapObject( Object @object )
		{
			return null;
		}
	}
}
