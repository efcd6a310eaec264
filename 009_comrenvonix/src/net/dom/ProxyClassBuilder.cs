using System;
using System.Reflection;
using System.Reflection.Emit;

namespace com.renvonix.net.dom
{
	/// <summary>
	/// Makes, once per remote class, the proxy class that ProcessProxy creates for an object of
	/// that class in another process: a Proxy implementing each remote interface (one extending
	/// IRemote) of the class, with the (DistributedObjectManager, ObjectReference) constructor.
	/// Each of its methods hands its name, parameter classes and arguments to Proxy.invokeMethod.
	/// </summary>
	public sealed class ProxyClassBuilder
	{
		private static readonly ModuleBuilder module = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("RemoteProxies"), AssemblyBuilderAccess.Run).DefineDynamicModule("RemoteProxies");

		private static readonly System.Collections.Generic.Dictionary<Type, java.lang.Class> proxyClasses = new System.Collections.Generic.Dictionary<Type, java.lang.Class>();

		public static java.lang.Class getProxyClass(java.lang.Class remoteClass)
		{
			Type remoteType = java.lang.Class.ToType(remoteClass);
			lock (proxyClasses)
			{
				java.lang.Class proxyClass;
				if (!proxyClasses.TryGetValue(remoteType, out proxyClass))
				{
					proxyClasses[remoteType] = proxyClass = java.lang.Class.FromType(build(remoteType));
				}
				return proxyClass;
			}
		}

		/// <summary>
		/// What each proxy method runs: the call goes out through the proxy, and its result comes
		/// back as the method's return type.
		/// </summary>
		public static object invoke(Proxy proxy, MethodInfo method, object[] arguments)
		{
			ParameterInfo[] parameters = method.GetParameters();
			java.lang.Class[] argumentClasses = new java.lang.Class[parameters.Length];
			for (int i = 0; i < parameters.Length; i++)
			{
				argumentClasses[i] = java.lang.Class.FromType(parameters[i].ParameterType);
			}
			object result = proxy.invokeMethod(method.Name, argumentClasses, arguments);
			return (method.ReturnType == typeof(void)) ? null : java.lang.reflect.Method.fromJava(result, method.ReturnType);
		}

		private static Type build(Type remoteType)
		{
			System.Collections.Generic.List<Type> interfaces = new System.Collections.Generic.List<Type>();
			foreach (Type type in remoteType.GetInterfaces())
			{
				if (type.IsVisible && typeof(IRemote).IsAssignableFrom(type))
				{
					interfaces.Add(type);
				}
			}
			TypeBuilder typeBuilder = module.DefineType(remoteType.FullName + "$Proxy", TypeAttributes.Public | TypeAttributes.Sealed, typeof(Proxy), interfaces.ToArray());
			ILGenerator il = typeBuilder.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, new Type[] { typeof(DistributedObjectManager), typeof(ObjectReference) }).GetILGenerator();
			il.Emit(OpCodes.Ldarg_0);
			il.Emit(OpCodes.Ldarg_1);
			il.Emit(OpCodes.Ldfld, typeof(com.renvonix.net.core.NetSubComponent).GetField("context"));
			il.Emit(OpCodes.Ldarg_2);
			il.Emit(OpCodes.Call, typeof(Proxy).GetConstructor(new Type[] { typeof(com.renvonix.net.core.NetContext), typeof(ObjectReference) }));
			il.Emit(OpCodes.Ret);
			FieldBuilder methodsField = typeBuilder.DefineField("methods", typeof(MethodInfo[]), FieldAttributes.Public | FieldAttributes.Static);
			System.Collections.Generic.List<MethodInfo> methods = new System.Collections.Generic.List<MethodInfo>();
			foreach (Type type in interfaces)
			{
				foreach (MethodInfo method in type.GetMethods())
				{
					ParameterInfo[] parameters = method.GetParameters();
					Type[] parameterTypes = new Type[parameters.Length];
					for (int i = 0; i < parameters.Length; i++)
					{
						parameterTypes[i] = parameters[i].ParameterType;
					}
					MethodBuilder methodBuilder = typeBuilder.DefineMethod(type.FullName + "." + method.Name, MethodAttributes.Private | MethodAttributes.Virtual | MethodAttributes.Final | MethodAttributes.HideBySig | MethodAttributes.NewSlot, method.ReturnType, parameterTypes);
					il = methodBuilder.GetILGenerator();
					il.Emit(OpCodes.Ldarg_0);
					il.Emit(OpCodes.Ldsfld, methodsField);
					il.Emit(OpCodes.Ldc_I4, methods.Count);
					il.Emit(OpCodes.Ldelem_Ref);
					il.Emit(OpCodes.Ldc_I4, parameterTypes.Length);
					il.Emit(OpCodes.Newarr, typeof(object));
					for (int i = 0; i < parameterTypes.Length; i++)
					{
						il.Emit(OpCodes.Dup);
						il.Emit(OpCodes.Ldc_I4, i);
						il.Emit(OpCodes.Ldarg, i + 1);
						if (parameterTypes[i].IsValueType)
						{
							il.Emit(OpCodes.Box, parameterTypes[i]);
						}
						il.Emit(OpCodes.Stelem_Ref);
					}
					il.Emit(OpCodes.Call, typeof(ProxyClassBuilder).GetMethod("invoke"));
					if (method.ReturnType == typeof(void))
					{
						il.Emit(OpCodes.Pop);
					}
					else
					{
						il.Emit(OpCodes.Unbox_Any, method.ReturnType);
					}
					il.Emit(OpCodes.Ret);
					typeBuilder.DefineMethodOverride(methodBuilder, method);
					methods.Add(method);
				}
			}
			Type proxyType = typeBuilder.CreateType();
			proxyType.GetField("methods").SetValue(null, methods.ToArray());
			return proxyType;
		}
	}
}
