/*
 * Keeps entity converters keyed by their integer type and finds one for each direction of
 * conversion. Import looks up a converter by the DWG entity's type code. Export walks the source
 * object's class chain against each converter's sponsor classes. Any miss returns the
 * NullConverter singleton rather than null. DwgConverter holds one shared instance of this
 * manager.
 */
using System;

using java.lang;
using java.util;
using com.ms.vjsharp.lang;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.net;
using com.renvonix.net.dom;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.dwg{
	public class DwgConverterManager
	{
		/// <summary>
		/// Constructed with true, which lets JGL's OrderedMap keep more than one pair per key. Keys
		/// are Integer type codes held in sorted order.
		/// </summary>
		private OrderedMap converterMap;
		
		public virtual void  addEntityConverter(EntityConverter converter)
		{
			converterMap.add(new Integer(converter.type), converter);
		}
		
		/// <summary>
		/// A null entity or a type of -1 skips the lookup. For example, an entity of type 8 with
		/// nothing registered under 8 gets the NullConverter.
		/// </summary>
		public virtual EntityConverter getEntityConverter(DwgEntity entity)
		{
			if (entity != null && entity.getType() != - 1)
			{
				object temp_object_38 = converterMap.get(new Integer(entity.getType()));
				EntityConverter entityConverter = (EntityConverter)temp_object_38;
				if (entityConverter != null)
					return entityConverter;
			}
			return NullConverter.getSingleton();
		}
		/// <summary>
		/// Converters are tried in key order, and each sponsor class is compared with the source's
		/// class and then each superclass up to the root. The first match wins, so a lower-keyed
		/// converter that sponsors a base class beats a higher-keyed one that sponsors the exact
		/// class. Only getSuperclass links are followed, so interface sponsors never match.
		/// </summary>
		public virtual EntityConverter getConverterForExport(object source)
		{
			ForwardIterator iterationSource = converterMap.start();
			while (!iterationSource.atEnd())
			{
				Pair pair = (Pair)iterationSource.nextElement();
				EntityConverter entityConverter = (EntityConverter)pair.second;
				foreach (Class sponsorClass in entityConverter.getSponsorClasses())
				{
					for (Class klass = ObjectImpl.getClass(source); klass != null; klass = klass.getSuperclass())
					{
						if (klass == sponsorClass)
							return entityConverter;
					}
				}
			}
			return NullConverter.getSingleton();
		}
		
		public virtual void  removeAllConverters()
		{
			converterMap.clear();
		}
		
		public DwgConverterManager()
		{
			converterMap = new OrderedMap(true);
		}
		/// <summary>
		/// Traces a label for the entity's type code. Codes outside the switch leave the label
		/// null.
		/// </summary>
		private void  printEntityTypeString(DwgEntity entity)
		{
			string entityTypeString = null;
			switch (entity.getType())
			{
				
				case 1:  {
					entityTypeString = "Line Converter";
					break;
											}
				case 3:  {
					entityTypeString = "Circle Converter";
					break;
											  }
				case 5:  {
					entityTypeString = "Line Converter";
					break;
											 }
				case 6:  {
					entityTypeString = "Spline Converter";
					break;
											  }
				case 8:  {
					entityTypeString = "Arc Converter";
					break;
										   }
				case 14:  {
					entityTypeString = "Insert Converter";
					break;
											  }
				case 23:  {
					entityTypeString = "Dimension Converter";
					break;
												 }
			}
			ApplicationContext.trace(new StringBuffer().append(entityTypeString).append("supported").ToString());
		}
	}
}
