/*
 * Every value becomes a two-element JSON array of its assembly-qualified type name and its JSON
 * form; for example, 3 becomes ["System.Int32, ...", 3]. Reading resolves the name, checks it with
 * IsAllowed, then converts the second element to that type. The shared serializer's resolver gives
 * each object-valued dictionary an item converter that wraps every value the same way. Nested
 * values therefore keep their types, and each is checked again when read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace Pegasus.Common.Utilities
{
    /// <summary>
    /// Converts values to and from bytes as JSON. A value held as an object (the value itself and the values
    /// of a Dictionary&lt;string, object&gt;) is written beside its type name, so it reads back as the same type.
    /// Only the allowed types are read back: simple values, arrays, lists and dictionaries of them, and this library's types.
    /// </summary>
    public static class SerializationExtensions
    {
        private static readonly JsonSerializer Serializer = JsonSerializer.Create(new JsonSerializerSettings
        {
            ContractResolver = new TypedValueResolver()
        });

        /// <summary>
        /// The open generic definitions match any List or Dictionary whose type arguments also pass
        /// IsAllowed; object is listed so object-valued dictionaries pass.
        /// </summary>
        private static readonly Type[] AllowedTypes =
        {
            typeof(object), typeof(string), typeof(decimal), typeof(Guid), typeof(DateTime), typeof(DateTimeOffset),
            typeof(TimeSpan), typeof(List<>), typeof(Dictionary<,>)
        };

        public static byte[] SerializeToBytes(this object value)
        {
            return Encoding.UTF8.GetBytes(ToTypedToken(value).ToString(Formatting.None));
        }

        /// <summary>
        /// Throws InvalidCastException when the stored type is not T, and a JsonReaderException
        /// when the bytes are not a JSON array.
        /// </summary>
        public static T DeserializeFromBytes<T>(this byte[] data)
        {
            return (T)FromTypedToken(JArray.Parse(Encoding.UTF8.GetString(data)));
        }

        public static Dictionary<string, object> DeserializeDictionaryFromBytes(this byte[] data)
        {
            return data.DeserializeFromBytes<Dictionary<string, object>>();
        }

        private static JArray ToTypedToken(object value)
        {
            return new JArray(value.GetType().AssemblyQualifiedName, JToken.FromObject(value, Serializer));
        }

        private static object FromTypedToken(JArray token)
        {
            // Passing true makes an unknown type name throw instead of returning null.
            var type = Type.GetType((string)token[0], true);
            if (!IsAllowed(type))
            {
                throw new JsonSerializationException($"Type {type} is not allowed in stored data.");
            }
            return token[1].ToObject(type, Serializer);
        }

        /// <summary>
        /// For example, double[] passes through its primitive element, and Dictionary&lt;string,
        /// object&gt; passes because the definition and both arguments are listed. System.Version
        /// fails every test.
        /// </summary>
        private static bool IsAllowed(Type type)
        {
            if (type.IsArray)
            {
                return IsAllowed(type.GetElementType());
            }
            if (type.IsGenericType)
            {
                return AllowedTypes.Contains(type.GetGenericTypeDefinition()) && type.GetGenericArguments().All(IsAllowed);
            }
            return type.IsPrimitive || type.IsEnum || AllowedTypes.Contains(type) || type.Assembly == typeof(SerializationExtensions).Assembly;
        }

        private class TypedValueResolver : DefaultContractResolver
        {
            protected override JsonDictionaryContract CreateDictionaryContract(Type objectType)
            {
                var contract = base.CreateDictionaryContract(objectType);
                // Dictionaries with a fixed value type, such as Dictionary<string, double>, keep
                // plain values, since their type is known when they are read.
                if (contract.DictionaryValueType == typeof(object))
                {
                    contract.ItemConverter = new TypedValueConverter();
                }
                return contract;
            }
        }

        private class TypedValueConverter : JsonConverter
        {
            /// <summary>
            /// This is always true because the converter is attached only as an item converter and
            /// is never matched by type.
            /// </summary>
            public override bool CanConvert(Type objectType)
            {
                return true;
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                ToTypedToken(value).WriteTo(writer);
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                var token = JToken.Load(reader);
                // A null token maps back to null instead of failing the cast to JArray.
                return token.Type == JTokenType.Null ? null : FromTypedToken((JArray)token);
            }
        }
    }
}
