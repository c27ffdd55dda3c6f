// Stand-in for COM interop between Excel and the add-in: makes the workbook classes implement the
// add-in's interop interfaces. C# in this assembly may not name the interop types the add-in embeds
// (_Worksheet, Font, the Xl enums, the event delegate: error CS1748), so each class is given, at run
// time, a subclass that implements the interface by calling its public member of the same name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using Microsoft.Office.Interop.Excel;

namespace ExcelStandIn
{
    internal static class Bridge
    {
        private static readonly ModuleBuilder Module = AppDomain.CurrentDomain
            .DefineDynamicAssembly(new AssemblyName("ExcelInterop"), AssemblyBuilderAccess.Run).DefineDynamicModule("ExcelInterop");
        private static readonly Dictionary<Type, Type> Built = new Dictionary<Type, Type>();

        /// <summary>The add-in's interop type of that name, e.g. "Font" or "XlCalculation".</summary>
        public static Type Interop(string name)
        {
            return typeof(Range).Assembly.GetType("Microsoft.Office.Interop.Excel." + name, true);
        }

        /// <summary>A new T (which needs a protected parameterless constructor) that implements the interface.</summary>
        public static T New<T>(Type face)
        {
            Type type;
            lock (Built)
            {
                if (!Built.TryGetValue(typeof(T), out type))
                    Built[typeof(T)] = type = Build(typeof(T), face);
            }
            return (T)Activator.CreateInstance(type);
        }

        /// <summary>Each interface method calls the public method with its name and parameter count,
        /// boxing enum arguments and casting the result back.</summary>
        private static Type Build(Type impl, Type face)
        {
            TypeBuilder tb = Module.DefineType(impl.Name + "Interop", TypeAttributes.Public | TypeAttributes.Sealed, impl, new[] { face });
            tb.DefineDefaultConstructor(MethodAttributes.Public);
            foreach (MethodInfo im in face.GetInterfaces().Append(face).SelectMany(i => i.GetMethods()))
            {
                Type[] ps = im.GetParameters().Select(p => p.ParameterType).ToArray();
                MethodInfo target = impl.GetMethods().Single(m => m.Name == im.Name && m.GetParameters().Length == ps.Length);
                MethodBuilder mb = tb.DefineMethod(im.DeclaringType.Name + "." + im.Name,
                    MethodAttributes.Private | MethodAttributes.Virtual | MethodAttributes.Final | MethodAttributes.HideBySig | MethodAttributes.NewSlot,
                    im.ReturnType, ps);
                ILGenerator il = mb.GetILGenerator();
                il.Emit(OpCodes.Ldarg_0);
                for (int i = 0; i < ps.Length; i++)
                {
                    il.Emit(OpCodes.Ldarg_S, (byte)(i + 1));
                    if (ps[i].IsValueType && !target.GetParameters()[i].ParameterType.IsValueType)
                        il.Emit(OpCodes.Box, ps[i]);
                }
                il.Emit(OpCodes.Callvirt, target);
                if (im.ReturnType == typeof(void))
                {
                    if (target.ReturnType != typeof(void)) il.Emit(OpCodes.Pop);
                }
                else if (target.ReturnType == typeof(void))
                    il.Emit(OpCodes.Ldnull);
                else if (target.ReturnType != im.ReturnType)
                    il.Emit(im.ReturnType.IsValueType ? OpCodes.Unbox_Any : OpCodes.Castclass, im.ReturnType);
                il.Emit(OpCodes.Ret);
                tb.DefineMethodOverride(mb, im);
            }
            return tb.CreateType();
        }
    }
}
