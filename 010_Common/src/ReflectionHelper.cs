/*
 * Reflection-based helpers gathered as static and extension methods. They read member names
 * through expression trees and XML serialization attributes, walk dotted property paths over types
 * or live objects, XML-serialize and convert values, look up callers on the stack, summarize
 * IDataErrorInfo validation and copy property values between objects. Most methods stand alone,
 * but the validation helpers build on one another: ThrowOnErrors uses HasErrors then GetErrors,
 * ToErrorsString and CheckValid reuse GetErrors and HasErrors, and the expression overload of
 * GetXmlName delegates to the MemberInfo overload. The caller lookups count stack frames, so
 * NoInlining on each helper keeps its own frame on the stack.
 */
#region usings

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Xml.Serialization;
using Common.Properties;
using JetBrains.Annotations;

#endregion

namespace Common
{
    /// <summary>
    /// Holds no fields, so every method depends only on its arguments, reflection metadata and, for
    /// the caller lookups, the current call stack.
    /// </summary>
    public static class ReflectionHelper
    {
        /// <summary>
        /// Null maps to 0 instead of throwing; any other object returns its own GetHashCode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetHashCodeSafe(this object obj)
        {
            if (obj == null)
                return 0;

            return obj.GetHashCode();
        }

        /// <summary>
        /// The loop has no early exit, so its running time does not depend on where the first
        /// differing byte lies. A length mismatch is folded in by XOR-ing the lengths: a={1,2} and
        /// b={1,2,3} give 2^3=1, so the result is false even though the shared prefix matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SlowEquals(byte[] a, byte[] b)
        {
            if (a == null)
                throw new ArgumentNullException("a");

            if (b == null)
                throw new ArgumentNullException("b");

            var diff = (uint) a.Length ^ (uint) b.Length;
            for (var i = 0; i < a.Length && i < b.Length; i++)
                diff |= (uint) (a[i] ^ b[i]);

            return diff == 0;
        }

        /// <summary>
        /// Returns true only for Nullable&lt;TEnum&gt;; a plain enum gives false because
        /// GetUnderlyingType returns null for non-Nullable types.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsNullableEnum(this Type type)
        {
            if (type == null)
                throw new ArgumentNullException("type");

            var u = Nullable.GetUnderlyingType(type);
            return u != null && u.IsEnum;
        }

        /// <summary>
        /// Expects a lambda such as () =&gt; obj.Prop; any other body, for example a method call or
        /// a conversion node, fails the MemberExpression cast and throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetPropertyName<T>(Expression<Func<T>> selectorExpression)
        {
            if (selectorExpression == null)
                throw new ArgumentNullException("selectorExpression");

            var memberExpression = selectorExpression.Body as MemberExpression;
            if (memberExpression == null)
                throw new ArgumentException(Resources.SelectorBodyExpectedMemberInfo);

            return memberExpression.Member.Name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetXmlName<T>(Expression<Func<T>> selectorExpression)
        {
            if (selectorExpression == null)
                throw new ArgumentNullException("selectorExpression");

            var memberExpression = selectorExpression.Body as MemberExpression;
            if (memberExpression == null)
                throw new ArgumentException(Resources.SelectorBodyExpectedMemberInfo);

            return GetXmlName(memberExpression.Member, true);
        }

        /// <summary>
        /// Attribute kinds are checked in a fixed order (XmlAttribute, XmlElement, XmlArray,
        /// XmlRoot), and only the first instance of the first kind found is used. Inherited
        /// attributes count. When none is present, throwException chooses between an
        /// ArgumentException and null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetXmlName(MemberInfo memberInfo, bool throwException)
        {
            if (memberInfo == null)
                throw new ArgumentNullException("memberInfo");

            var attributes = memberInfo.GetCustomAttributes(typeof (XmlAttributeAttribute), true);
            if (attributes.Length > 0)
                return NameOrMemberName(((XmlAttributeAttribute) attributes[0]).AttributeName, memberInfo);

            attributes = memberInfo.GetCustomAttributes(typeof (XmlElementAttribute), true);
            if (attributes.Length > 0)
                return NameOrMemberName(((XmlElementAttribute) attributes[0]).ElementName, memberInfo);

            attributes = memberInfo.GetCustomAttributes(typeof (XmlArrayAttribute), true);
            if (attributes.Length > 0)
                return NameOrMemberName(((XmlArrayAttribute) attributes[0]).ElementName, memberInfo);

            attributes = memberInfo.GetCustomAttributes(typeof (XmlRootAttribute), true);
            if (attributes.Length > 0)
                return NameOrMemberName(((XmlRootAttribute) attributes[0]).ElementName, memberInfo);

            if (throwException)
                throw new ArgumentException(string.Format(Resources.XmlNameFor, memberInfo.Name));

            return null;
        }

        private static string NameOrMemberName(string name, MemberInfo memberInfo)
        {
            // An attribute without an explicit name makes the serializer use the member name.
            return string.IsNullOrEmpty(name) ? memberInfo.Name : name;
        }

        /// <summary>
        /// Splitting drops empty segments, so "A..B" behaves like "A.B". skipRoot ignores the first
        /// segment, for paths that begin with the root's own name: root Order with
        /// "Order.Customer.Name" resolves Customer, then Name. The walk follows declared property
        /// types, not runtime types. If no segment remains, root itself is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Type GetTypeFromPath(Type root, string path, bool skipRoot)
        {
            if (string.IsNullOrWhiteSpace(path))
                throw new ArgumentNullOrWhiteSpaceException("path");

            var parts = path.Split(new[] {@"."}, StringSplitOptions.RemoveEmptyEntries);

            var result = root;
            for (var i = skipRoot ? 1 : 0; i < parts.Length; i++)
            {
                if (result == null)
                    return null;

                var part = parts[i];
                var property = result.GetProperty(part);
                if (property == null)
                    return null;

                result = property.PropertyType;
            }

            return result;
        }

        /// <summary>
        /// Unlike GetTypeFromPath, each step uses the runtime type of the current value, so
        /// properties that exist only on a derived type still resolve. The first segment names a
        /// property of instance itself. A null intermediate value and a missing property both yield
        /// null, indistinguishable from a property whose value is null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetValueFromPath(object instance, string path)
        {
            if (string.IsNullOrWhiteSpace(path))
                throw new ArgumentNullOrWhiteSpaceException("path");

            if (instance == null)
                return null;

            var parts = path.Split(new[] {@"."}, StringSplitOptions.RemoveEmptyEntries);

            object result = instance;
            for (var i = 0; i < parts.Length; i++)
            {
                if (result == null)
                    return null;

                var part = parts[i];
                var property = result.GetType().GetProperty(part);
                if (property == null)
                    return null;

                result = property.GetValue(result, null);
            }

            return result;
        }

        /// <summary>
        /// Activator creates a boxed zero-initialized value: int gives 0. For a Nullable&lt;T&gt;
        /// type the boxed result is null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetDefaultValue(Type type)
        {
            if (type == null)
                throw new ArgumentNullException("type");

            if (type.IsValueType)
                return Activator.CreateInstance(type);

            return null;
        }

        /// <summary>
        /// Public members are matched too, not just non-public ones. Pass null as instance for a
        /// static method. An overloaded name makes GetMethod throw AmbiguousMatchException, and
        /// exceptions thrown by the target arrive wrapped in TargetInvocationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object InvokeNotPublicMethod(Type type, object instance, string methodName, params object[] args)
        {
            if (type == null)
                throw new ArgumentNullException("type");

            var method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);

            if (method == null)
                throw new ArgumentException(string.Format(Resources.MethodNotFound, methodName, type), methodName);

            return method.Invoke(instance, args);
        }

        /// <summary>
        /// The serializer is built for the compile-time T, not toSerialize.GetType(). Because a
        /// StringWriter reports UTF-16, the XML declaration names utf-16.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string SerializeObject<T>(this T toSerialize)
        {
            if (toSerialize == null)
                throw new ArgumentNullException("toSerialize");

            var xmlSerializer = new XmlSerializer(typeof (T));

            using (var textWriter = new StringWriter())
            {
                xmlSerializer.Serialize(textWriter, toSerialize);
                return textWriter.ToString();
            }
        }

        /// <summary>
        /// Counterpart of SerializeObject for the same T. Malformed XML surfaces as
        /// InvalidOperationException from the serializer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T DeserializeObject<T>(string serializedString)
        {
            if (serializedString == null)
                throw new ArgumentNullException("serializedString");

            var xmlSerializer = new XmlSerializer(typeof (T));

            using (var textReader = new StringReader(serializedString))
                return (T) xmlSerializer.Deserialize(textReader);
        }

        /// <summary>
        /// Strings implement IEnumerable over their characters, so they are excluded explicitly;
        /// null also gives false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsNonStringEnumerable(Type type)
        {
            if (type == null || type == typeof (string))
                return false;

            return typeof (IEnumerable).IsAssignableFrom(type);
        }

        /// <summary>
        /// Measures the length of the BinaryFormatter output, which includes type metadata, not the
        /// object's in-memory footprint. The object graph must be serializable, or Serialize
        /// throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long GetSize(object value)
        {
            if (value == null)
                throw new ArgumentNullException("value");

            var memoryStream = new MemoryStream();
            var binaryFormatter = new BinaryFormatter();
            binaryFormatter.Serialize(memoryStream, value);
            return memoryStream.Length;
        }

        /// <summary>
        /// Only these six exact types count: byte, ushort, uint, ulong, sbyte and every Nullable
        /// form return false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsNumericType(this Type type)
        {
            if (type == null)
                throw new ArgumentNullException("type");

            return (type == typeof (short) || type == typeof (int) || type == typeof (long) || type == typeof (float) || type == typeof (double) || type == typeof (decimal));
        }

        /// <summary>
        /// Conversion goes through the TypeConverter registered for T; a type without a specific
        /// converter gets the base TypeConverter, which throws NotSupportedException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T CreateObjectFromString<T>(string value)
        {
            if (value == null)
                throw new ArgumentNullException("value");

            return (T) TypeDescriptor.GetConverter(typeof (T)).ConvertFromString(value);
        }

        /// <summary>
        /// An empty call IsAnyNull() returns false; a single null argument binds as the array
        /// itself and throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsAnyNull(params object[] objects)
        {
            if (objects == null)
                throw new ArgumentNullException("objects");

            return objects.Any(o => o == null);
        }

        /// <summary>
        /// Both null and DBNull map to default(TRes): 0 for int, null for int?. Convert.ChangeType
        /// cannot target Nullable&lt;T&gt;, so the underlying type is used instead: "42" with TRes
        /// int? converts to a boxed int 42, which then unboxes into int?. InvariantCulture makes
        /// "1.5" parse with a dot whatever the thread culture.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TRes ConvertTo<TRes>(this object obj)
        {
            if (obj == null || obj is DBNull)
                return default(TRes);

            if (obj is TRes)
                return (TRes) obj;

            var type = typeof (TRes);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof (Nullable<>))
                type = type.GetGenericArguments()[0];

            return (TRes) Convert.ChangeType(obj, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Unlike GetXmlName, inherited attributes are ignored here, and only the first match is
        /// returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TAttribute GetAttribute<TAttribute>(this MemberInfo obj) where TAttribute : Attribute
        {
            if (obj == null)
                throw new ArgumentNullException("obj");

            var attributes = obj.GetCustomAttributes(typeof (TAttribute), false);
            if (attributes.Length > 0)
                return attributes[0] as TAttribute;

            return null;
        }

        /// <summary>
        /// Null and non-Nullable types pass through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Type RemoveNullable(this Type type)
        {
            if (type != null && type.IsGenericType && type.GetGenericTypeDefinition() == typeof (Nullable<>))
                return type.GetGenericArguments()[0];

            return type;
        }

        /// <summary>
        /// Returns the caller of the method that calls this overload. The value 2 absorbs this
        /// overload's own extra frame, so the answer matches what GetCallerMethod(1) would give if
        /// called directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MethodBase GetCallerMethod()
        {
            return GetCallerMethod(2);
        }

        /// <summary>
        /// Frame 0 is this method and frame 1 its direct caller, so ago counts back from the direct
        /// caller. If Y calls this and X called Y, ago=0 gives Y and ago=1 gives X.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MethodBase GetCallerMethod(int ago)
        {
            if (ago < 0)
                throw new ArgumentException(Resources.RangeShouldBePositiveValue);

            // GetFrame returns null when the index is beyond the stack depth, so a too-large ago
            // yields null instead of throwing.
            return new StackTrace().GetFrame(1 + ago)?.GetMethod();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCaller()
        {
            return GetCaller(2);
        }

        /// <summary>
        /// Counts frames the same way as GetCallerMethod and formats the method as the short type
        /// name plus the method name, e.g. "OrderService.Save", without a namespace.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCaller(int ago)
        {
            if (ago < 0)
                throw new ArgumentException(Resources.RangeShouldBePositiveValue);

            var frame = new StackTrace().GetFrame(1 + ago);
            if (frame == null)
                return null;

            var method = frame.GetMethod();
            return string.Join(@".", method.ReflectedType.Name, method.Name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsStatic(this PropertyInfo property)
        {
            if (property == null)
                throw new ArgumentNullException("property");

            var getMethod = property.GetGetMethod();
            var setMethod = property.GetSetMethod();
            // && binds tighter than ||, so this reads (readable with a static getter) || (writable
            // with a static setter). GetGetMethod and GetSetMethod return only public accessors,
            // so a property with only non-public accessors yields false.
            return property.CanRead && (getMethod != null && getMethod.IsStatic) || property.CanWrite && (setMethod != null && setMethod.IsStatic);
        }

        /// <summary>
        /// The message starts with the object's type and lists one error per line. HasErrors and
        /// GetErrors each query the indexer, so every property is validated twice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ThrowOnErrors(this IDataErrorInfo obj, [InvokerParameterName] string paramName = null)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");

            if (!HasErrors(obj))
                return;

            var sb = new StringBuilder();
            sb.AppendLine(string.Format(Resources.IsNotValid, obj.GetType()));

            foreach (var error in GetErrors(obj))
                sb.AppendLine(error);

            throw new ArgumentNotValidException(sb.ToString(), paramName);
        }

        /// <summary>
        /// Asks the IDataErrorInfo indexer about each public instance property by name; any
        /// non-empty string counts as an error. The type-level Error message is not consulted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasErrors(this IDataErrorInfo obj)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");

            return obj.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public).Any(item => !string.IsNullOrEmpty(obj[item.Name]));
        }

        /// <summary>
        /// Returns only the messages, without property names, in GetProperties order, which
        /// reflection does not guarantee. Duplicate messages are kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string[] GetErrors(this IDataErrorInfo obj)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");

            return obj.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public).Select(item => obj[item.Name]).Where(error => !string.IsNullOrEmpty(error)).ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToErrorsString(this IDataErrorInfo obj)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");

            return TextHelper.JoinWithNewLine(GetErrors(obj));
        }

        /// <summary>
        /// Returns an array of pairs rather than a dictionary, keeping each failing property's name
        /// next to its message, filtered like GetErrors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static KeyValuePair<string, string>[] GetErrorsDictionary(this IDataErrorInfo obj)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");

            return obj.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public).Select(item => new KeyValuePair<string, string>(item.Name, obj[item.Name])).Where(pair => !string.IsNullOrEmpty(pair.Value)).ToArray();
        }

        /// <summary>
        /// Unlike ThrowOnErrors, the exception carries a generic message and no per-property
        /// details.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckValid(this IDataErrorInfo obj)
        {
            if (obj == null)
                throw new ArgumentNullException();

            if (obj.HasErrors())
                throw new ArgumentException(Resources.InvalidArgument);
        }

        /// <summary>
        /// Properties come from typeof(T), so members declared only on a more derived runtime type
        /// are not copied. The copy is shallow: reference-typed values end up shared between from
        /// and to.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CopyValues<T>(T from, T to) where T : class
        {
            if (from == null)
                throw new ArgumentNullException(nameof(from));

            if (to == null)
                throw new ArgumentNullException(nameof(to));

            foreach (var item in typeof (T).GetProperties())
            {
                var setter = item.GetSetMethod();
                if (setter == null)
                    continue;

                if (!setter.IsPublic)
                    continue;

                var value = item.GetValue(from);
                item.SetValue(to, value);
            }
        }

        /// <summary>
        /// Both objects must have exactly the same runtime type, and that type's properties are
        /// used, so derived members are included, unlike CopyValues&lt;T&gt;.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CopyValuesNonGeneric(object from, object to)
        {
            if (from == null)
                throw new ArgumentNullException(nameof(from));

            if (to == null)
                throw new ArgumentNullException(nameof(to));

            if (from.GetType() != to.GetType())
                throw new ArgumentException($"{nameof(from)}.{nameof(from.GetType)}() != {nameof(to)}.{nameof(to.GetType)}()");

            foreach (var item in from.GetType().GetProperties())
            {
                var setter = item.GetSetMethod();
                if (setter == null)
                    continue;

                if (!setter.IsPublic)
                    continue;

                var value = item.GetValue(from);
                item.SetValue(to, value);
            }
        }

        /// <summary>
        /// IsSubclassOf is false for interfaces, so interfaces are checked separately, and only
        /// those the type actually implements count. GetInterfaces returns closed types, so
        /// List&lt;int&gt; against typeof(IList&lt;&gt;) gives false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Implements(this Type type, Type implementingType)
        {
            if (type == null)
                throw new ArgumentNullException("type");

            if (implementingType == null)
                throw new ArgumentNullException("implementingType");

            return type == implementingType || type.IsSubclassOf(implementingType) || type.GetInterfaces().Contains(implementingType);
        }

        /// <summary>
        /// Follows a chain such as e =&gt; e.InnerException, starting with item itself; a null
        /// start gives an empty array. func must eventually return null, or a chain that loops back
        /// grows the list without end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T[] GetAllRecursive<T>(T item, Func<T, T> func) where T : class
        {
            if (func == null)
                throw new ArgumentNullException("func");

            var list = new List<T>();
            while (item != null)
            {
                list.Add(item);
                item = func(item);
            }

            return list.ToArray();
        }
    }
}
