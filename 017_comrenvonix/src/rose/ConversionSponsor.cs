/*
 * Base for per-entity converters between STEP objects and program objects. Subclasses supply
 * importObject and exportObject, and most other members hand work to the STEPConverter given at
 * construction. Each instance also holds import and export flags and an optional dirty-check
 * function. Helper methods make parameter names from one counter shared by all instances.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using com.renvonix.design.rose;
namespace com.renvonix.rose
{
	
	public abstract class ConversionSponsor
	{
		/// <summary>
		/// Static, so A, D and N names from every sponsor share one sequence. On a fresh counter,
		/// newAngleName then newDoubleName give A1 and D2.
		/// </summary>
		private static int parameterIndex;
		private STEPConverter converter;
		private System.String entityName;
		private java.lang.Class sponsorClass;
		private bool importFlag;
		private bool exportFlag;
		private ConverterBroker converterBroker;
		private UnaryFunction makeDirtyFunction;
		
		[JavaFlags(1028)]
		public abstract void  exportObject(RoseObject entity, System.Object source);
		
		[JavaFlags(1028)]
		public abstract System.Object importObject(RoseObject entity);
		
		public ConversionSponsor(STEPConverter converter, java.lang.Class sponsorClass, System.String entityName)
		{
			importFlag = false;
			exportFlag = false;
			makeDirtyFunction = null;
			this.converter = converter;
			this.entityName = entityName;
			this.sponsorClass = sponsorClass;
		}
		
		/// <summary>
		/// The broker is fetched once, and only when the converter is a DesignWorkspaceConverter;
		/// for any other converter the call does nothing.
		/// </summary>
		public virtual void  export203Data(com.renvonix.design.server.DesignAssembly assembly)
		{

			if (converterBroker == null && converter is com.renvonix.design.rose.DesignWorkspaceConverter)
				converterBroker = ((com.renvonix.design.rose.DesignWorkspaceConverter)converter).getNewConverterBroker();
			if (converterBroker != null)
				converterBroker.export203Data(assembly);
		}
		
		[JavaFlags(0x11)]
		public System.String getEntityName()
		{
			return entityName;
		}
		
		[JavaFlags(0x11)]
		public bool getExportFlag()
		{
			return exportFlag;
		}
		
		[JavaFlags(0x11)]
		public RoseObject getExportObject(System.Object source)
		{
			return converter.getExportObject(source);
		}
		
		[JavaFlags(0x11)]
		public void  getImportAggregate(RoseAggregate aggregate, Container container)
		{
			converter.getImportAggregate(aggregate, container);
		}
		
		[JavaFlags(0x11)]
		public bool getImportFlag()
		{
			return importFlag;
		}
		
		public virtual void forceAssociation(RoseObject entity, System.Object target)
		{
			converter.forceAssociation(entity, target);
		}
		
		[JavaFlags(0x11)]
		public System.Object getImportObject(RoseObject source)
		{
			return converter.getImportObject(source);
		}
		
		[JavaFlags(0x11)]
		public ConversionSponsor getConversionSponsor(System.String entityName)
		{
			return converter.getCurrentConversionSponsor(entityName);
		}
		
		public virtual java.lang.Class getSponsorClass()
		{
			return sponsorClass;
		}
		
		[JavaFlags(0x11)]
		public RoseAggregate newExportAggregate(System.String typeName, Sequence sources)
		{
			return converter.newExportAggregate(typeName, sources);
		}
		
		[JavaFlags(0x11)]
		public RoseAggregate newExportAggregate(System.String typeName, Sequence sources, AggregateFunction function)
		{
			return converter.newExportAggregate(typeName, sources, function);
		}
		
		[JavaFlags(0x11)]
		public RoseObject newExportUnion(System.String typeName)
		{
			// A union is made as an export object with no source.
			return converter.newExportObject(typeName, null);
		}
		
		public virtual bool repositoryIOOperation()
		{
			return converter.repositoryIOOperation();
		}
		
		[JavaFlags(0x11)]
		public void  setExportFlag(bool flag)
		{
			exportFlag = flag;
		}
		
		[JavaFlags(0x11)]
		public void  setImportFlag(bool flag)
		{
			importFlag = flag;
		}
		
		[JavaFlags(0x04)]
		public virtual STEPConverter getConverter()
		{
			return converter;
		}
		
		[JavaFlags(0x04)]
		public virtual void  doForceAssociation(RoseObject source, System.Object target)
		{
		}
		
		[JavaFlags(0x04)]
		public virtual System.Object makeObject(RoseObject source)
		{
			return null;
		}
		
		[JavaFlags(0x04)]
		/// <summary>
		/// Colours of files before version 9 carry no opacity byte; such a colour is made opaque.
		/// Zero, meaning unset, stays zero.
		/// </summary>
		public virtual int processColor(int color)
		{
			// For example, 0x00336699 has a zero top byte and becomes 0xFF336699, while 0x80336699
			// already has one and is returned unchanged.
			return (color == 0 || (color & unchecked((int) 0xff000000)) != 0) ? color : (color | unchecked((int) 0xff000000));
		}

		public virtual System.String newAngleName()
		{
			return new System.Text.StringBuilder().Append("A").Append(++parameterIndex).ToString();
		}
		
		[JavaFlags(0x04)]
		public virtual System.String newDoubleName()
		{
			return new System.Text.StringBuilder().Append("D").Append(++parameterIndex).ToString();
		}
		
		[JavaFlags(0x04)]
		public virtual System.String newIntegerName()
		{
			return new System.Text.StringBuilder().Append("N").Append(++parameterIndex).ToString();
		}
		
		[JavaFlags(0x04)]
		public virtual void  registerCheckForDirtyFunction(UnaryFunction makeDirtyFunction)
		{
			this.makeDirtyFunction = makeDirtyFunction;
		}
		
		[JavaFlags(0x04)]
		public virtual bool checkDirty(System.Object instance)
		{
			// With no function registered an instance is never dirty; otherwise the function's
			// result must be a java.lang.Boolean.
			return (makeDirtyFunction != null)?((java.lang.Boolean) makeDirtyFunction.execute(instance)).booleanValue():false;
		}
		
		[JavaFlags(0x408005)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(0x408001)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
