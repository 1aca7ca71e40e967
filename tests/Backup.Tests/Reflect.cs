using System;
using System.Linq;
using System.Reflection;

namespace Backup.Tests
{
    /// <summary>The tests reach the windows' private fields and handlers by name, as their designers wire them.</summary>
    static class Reflect
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>The field of owner, declared on type (by default owner's own type).</summary>
        public static T Field<T>(object owner, string name, Type type = null)
        {
            return (T)(type ?? owner.GetType()).GetField(name, Members).GetValue(owner);
        }

        /// <summary>Calls the method of owner that has this name and as many parameters as args.</summary>
        public static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethods(Members).Single(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(owner, args);
        }
    }
}
