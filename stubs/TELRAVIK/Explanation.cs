// Stand-in for the maker's framework (namespace TELRAVIK): the Explanation attribute, which names
// enums, enum values and classes in Chinese for display. Written from the library's own calls.
using System;
using System.Reflection;

namespace TELRAVIK
{
    /// <summary>
    /// A display name and text attached to a type or an enum value.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class Explanation : Attribute
    {
        private readonly string name;
        private readonly string text;

        /// <summary>Used as an attribute: the text is also the name.</summary>
        public Explanation(string text) : this(text, text, null, null)
        {
        }

        public Explanation(string name, string text, object image, object tag)
        {
            this.name = name;
            this.text = text;
        }

        public string Name
        {
            get { return name; }
        }

        public string Text
        {
            get { return text; }
        }

        /// <summary>The type's own [Explanation], or null when it has none.</summary>
        public static Explanation GetTypeExplanation(Type type)
        {
            return (Explanation)Attribute.GetCustomAttribute(type, typeof(Explanation), false);
        }

        /// <summary>The [Explanation] of an enum value, or null when it has none.</summary>
        public static Explanation GetEnumValueExplanation(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString(), BindingFlags.Public | BindingFlags.Static);
            return field == null ? null : (Explanation)Attribute.GetCustomAttribute(field, typeof(Explanation), false);
        }

        public override string ToString()
        {
            return text;
        }
    }
}
