/*
 * Reflection helpers that list a type's instance fields across its inheritance chain and build a
 * readable type name. Both methods recurse: one up through base types, the other into generic
 * arguments and declaring types.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;



namespace UnityHeapEx
{
    public static class TypeEx
    {
        /// <summary>
        /// Yields base-type fields first, from the root type down; each type gives only the fields
        /// it declares, so every field is listed once.
        /// </summary>
        public static IEnumerable<FieldInfo> EnumerateAllFields(this Type type)
        {
            var baseType = type.BaseType;
            if (baseType != null)
            {
                foreach (var fieldInfo in baseType.EnumerateAllFields())
                    yield return fieldInfo;
            }

            foreach (var fieldInfo in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                yield return fieldInfo;
        }

        public static string GetFormattedName(this Type type)
        {
            string name = type.Name;

            // Angle brackets in a type name become parentheses. Generic arguments are added only
            // for closed generic types, so List<int> gives "List`1(Int32)".
            name = name.Replace("<", "(").Replace(">", ")");

            if (type.IsGenericType && !type.ContainsGenericParameters)
            {
                name = name + "(" + string.Join(", ", type.GetGenericArguments().Select(GetFormattedName).ToArray()) + ")";
            }

            if (type.IsNested)
            {
                // A nested type is prefixed with its declaring type's formatted name, giving names
                // such as "Outer.Inner".
                name = type.DeclaringType.GetFormattedName() + "." + name;
            }

            return name;
        }
    }
}
