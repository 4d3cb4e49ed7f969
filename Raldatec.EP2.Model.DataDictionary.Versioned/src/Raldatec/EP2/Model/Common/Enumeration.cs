/*
 * Base for class-based enumerations in which each value carries an integer Id and a Name, and
 * subclasses expose their values as public static fields. Equality, ordering and ToString build on
 * these two properties, and GetAll finds the values through reflection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Raldatec.EP2.Model.Common
{
    public abstract class Enumeration : IComparable
    {
        public string Name { get; }

        public int Id { get; }

        protected Enumeration()
        { }

        protected Enumeration(int id, string name)
        {
            Id = id;

            Name = name;
        }

        /// <summary>
        /// Gets the string representation for an Enumeration (= Name)
        /// </summary>
        /// <returns>String</returns>
        public override string ToString() => Name;

        /// <summary>
        /// Reads each public static field declared on T itself, not inherited ones, and yields only
        /// those holding a T, skipping other static fields. A new T is created for each field just
        /// to pass to GetValue.
        /// </summary>
        public static IEnumerable<T> GetAll<T>() where T : Enumeration, new()
        {
            var type = typeof(T);

            var fields = (type.GetTypeInfo()).GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);

            foreach (var info in fields)
            {
                var instance = new T();
                if (info.GetValue(instance) is T locatedValue)
                {
                    yield return locatedValue;
                }
            }

        }
        /// <summary>
        /// Two values are equal only when their runtime types match and their Ids match; Name takes
        /// no part.
        /// </summary>
        public override bool Equals(object obj)
        {
            var otherValue = obj as Enumeration;

            if (otherValue == null)
            {
                return false;
            }


            var typeMatches = GetType().Equals(obj.GetType());

            var valueMatches = Id.Equals(otherValue.Id);

            return typeMatches && valueMatches;
        }

        /// <summary>
        /// Orders by Id; other must be an Enumeration, or the cast throws.
        /// </summary>
        public int CompareTo(object other)
        {
            return Id.CompareTo(((Enumeration)other).Id);
        }
        public override int GetHashCode()
        {
            return (unchecked(1460282102 * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Name)) * -1521134295 + Id.GetHashCode();
        }
    }
}
