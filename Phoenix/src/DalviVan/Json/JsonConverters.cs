/*
 * Json.NET converters that write Unity vectors, colors, Vector2int32 and arrays or lists of Rect,
 * Color and Vector2int32 as JSON objects with one named property per component. Every converter
 * has the same shape: CanConvert picks one exact type (or, for the collection converters, an exact
 * array type and its matching List type), WriteJson emits the object or array token by token, and
 * CanRead returns false so reading is left to the serializer's default handling. The converters
 * hold no state, so one instance can serve any number of serializer calls.
 */
using Newtonsoft.Json;
using UnityEngine;
using System;
using System.Collections.Generic;
using Object = System.Object;

namespace DalviVan.Json
{
    /// <summary>
    /// Writes a Vector2 as {"x":..,"y":..}. Reading goes back through the serializer's normal path
    /// instead of a custom parser.
    /// </summary>
    public class JsonVector2Converter : JsonConverter
    {
        public JsonVector2Converter()
        {
        }

        public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer)
        {
            // A direct cast, so a value of any other type throws an InvalidCastException.
            Vector2 v = (Vector2)value;
            // Start and end object calls must stay paired around the properties; each property
            // name is followed by exactly one value, written through serializer.Serialize so the
            // serializer's own float settings apply.
            writer.WriteStartObject();
            writer.WritePropertyName("x"); serializer.Serialize(writer, v.x);
            writer.WritePropertyName("y"); serializer.Serialize(writer, v.y);
            writer.WriteEndObject();
        }

        public override Object ReadJson(JsonReader reader, Type objectType, Object existingValue, JsonSerializer serializer)
        {
            // Json.NET checks CanRead before choosing a converter for reading, so this method is
            // not reached while CanRead returns false.
            return serializer.Deserialize(reader, objectType);
        }

        /// <summary>
        /// Returning false leaves deserialization to the serializer's normal member mapping, which
        /// is why the property names written above match the member names.
        /// </summary>
        public override bool CanRead { get { return false; } }

        public override bool CanConvert(Type objectType)
        {
            // An exact type comparison, so only Vector2 itself is claimed; any other type passed
            // in is handled elsewhere.
            return objectType.Equals(typeof(Vector2));
        }
    }

    public class JsonVector3Converter : JsonConverter
    {
        public JsonVector3Converter()
        {
        }

        public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer)
        {
            // Same layout as the Vector2 converter plus z; with default settings (1, 2, 3) becomes
            // {"x":1.0,"y":2.0,"z":3.0}.
            Vector3 v = (Vector3)value;
            writer.WriteStartObject();
            writer.WritePropertyName("x"); serializer.Serialize(writer, v.x);
            writer.WritePropertyName("y"); serializer.Serialize(writer, v.y);
            writer.WritePropertyName("z"); serializer.Serialize(writer, v.z);
            writer.WriteEndObject();
        }

        public override Object ReadJson(JsonReader reader, Type objectType, Object existingValue, JsonSerializer serializer)
        {
            return serializer.Deserialize(reader, objectType);
        }

        public override bool CanRead { get { return false; } }

        public override bool CanConvert(Type objectType)
        {
            return objectType.Equals(typeof(Vector3));
        }
    }

    public class JsonVector4Converter : JsonConverter
    {
        public JsonVector4Converter()
        {
        }

        public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer)
        {
            // Components are written in x, y, z, w order, each as its own property.
            Vector4 v = (Vector4)value;
            writer.WriteStartObject();
            writer.WritePropertyName("x"); serializer.Serialize(writer, v.x);
            writer.WritePropertyName("y"); serializer.Serialize(writer, v.y);
            writer.WritePropertyName("z"); serializer.Serialize(writer, v.z);
            writer.WritePropertyName("w"); serializer.Serialize(writer, v.w);
            writer.WriteEndObject();
        }

        public override Object ReadJson(JsonReader reader, Type objectType, Object existingValue, JsonSerializer serializer)
        {
            return serializer.Deserialize(reader, objectType);
        }

        public override bool CanRead { get { return false; } }

        public override bool CanConvert(Type objectType)
        {
            return objectType.Equals(typeof(Vector4));
        }
    }

    public class JsonRectArrayConverter : JsonConverter
    {
        public JsonRectArrayConverter()
        {
        }

        /// <summary>
        /// Accepts Rect[] or List&lt;Rect&gt;, matching CanConvert; any other value makes the 'as'
        /// cast null and ToArray throws.
        /// </summary>
        public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer)
        {
            // The null start is always replaced by one of the two branches below.
            Rect[] rects = null;
            if (value is Rect[])
            {
                // An array is used as is; a List is copied by ToArray before writing.
                rects = (Rect[])value;
            }
            else
            {
                rects = (value as List<Rect>).ToArray();
            }

            // An empty array or list writes [] with no element objects.
            writer.WriteStartArray();
            for (int i = 0; i < rects.Length; ++i)
            {
                // xMin to yMax are read from the Rect, so a Rect at (1, 2) with width 3 and height
                // 4 is written as xMin 1, yMin 2, xMax 4, yMax 6.
                Rect r = rects[i];
                writer.WriteStartObject();
                // Written as min/max corners rather than position and size.
                writer.WritePropertyName("xMin");   serializer.Serialize(writer, r.xMin);
                writer.WritePropertyName("yMin");   serializer.Serialize(writer, r.yMin);
                writer.WritePropertyName("xMax");   serializer.Serialize(writer, r.xMax);
                writer.WritePropertyName("yMax");   serializer.Serialize(writer, r.yMax);
                writer.WriteEndObject();
            }
            writer.WriteEndArray();
        }

        public override Object ReadJson(JsonReader reader, Type objectType, Object existingValue, JsonSerializer serializer)
        {
            return serializer.Deserialize(reader, objectType);
        }

        public override bool CanRead { get { return false; } }

        public override bool CanConvert(Type objectType)
        {
            // Only these two exact types are accepted, matching the two branches in WriteJson;
            // other collections of Rect are not claimed.
            return (objectType.Equals(typeof(Rect[])) || objectType.Equals(typeof(List<Rect>)));
        }
    }

    public class JsonColorConverter : JsonConverter
    {
        public JsonColorConverter()
        {
        }

        public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer)
        {
            // Channels are the Color's float fields, written in r, g, b, a order; Color32 or other
            // color types are not matched by CanConvert.
            Color c = (Color)value;
            writer.WriteStartObject();
            writer.WritePropertyName("r"); serializer.Serialize(writer, c.r);
            writer.WritePropertyName("g"); serializer.Serialize(writer, c.g);
            writer.WritePropertyName("b"); serializer.Serialize(writer, c.b);
            writer.WritePropertyName("a"); serializer.Serialize(writer, c.a);
            writer.WriteEndObject();
        }

        public override Object ReadJson(JsonReader reader, Type objectType, Object existingValue, JsonSerializer serializer)
        {
            return serializer.Deserialize(reader, objectType);
        }

        public override bool CanRead { get { return false; } }

        public override bool CanConvert(Type objectType)
        {
            return objectType.Equals(typeof(Color));
        }
    }

    /// <summary>
    /// Same array/list handling as the Rect converter; every element is written as an r/g/b/a
    /// object.
    /// </summary>
    public class JsonColorArrayConverter : JsonConverter
    {
        public JsonColorArrayConverter()
        {
        }

        public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer)
        {
            Color[] colors = null;
            if (value is Color[])
            {
                // Arrays are written directly; anything else is taken as a List and copied to an
                // array first.
                colors = (Color[])value;
            }
            else
            {
                colors = (value as List<Color>).ToArray();
            }

            writer.WriteStartArray();
            // Each element becomes its own object, so n colors produce an array of n objects.
            for (int i = 0; i < colors.Length; ++i)
            {
                Color c = colors[i];
                writer.WriteStartObject();
                writer.WritePropertyName("r"); serializer.Serialize(writer, c.r);
                writer.WritePropertyName("g"); serializer.Serialize(writer, c.g);
                writer.WritePropertyName("b"); serializer.Serialize(writer, c.b);
                writer.WritePropertyName("a"); serializer.Serialize(writer, c.a);
                writer.WriteEndObject();
            }
            writer.WriteEndArray();
        }

        public override Object ReadJson(JsonReader reader, Type objectType, Object existingValue, JsonSerializer serializer)
        {
            return serializer.Deserialize(reader, objectType);
        }

        public override bool CanRead { get { return false; } }

        public override bool CanConvert(Type objectType)
        {
            // Exact types only, the same pair that WriteJson's two branches handle.
            return (objectType.Equals(typeof(Color[])) || objectType.Equals(typeof(List<Color>)));
        }
    }

    /// <summary>
    /// Writes only the x and y members of Vector2int32.
    /// </summary>
    public class JsonVector2int32Converter : JsonConverter
    {
        public JsonVector2int32Converter()
        {
        }

        public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer)
        {
            // A direct cast, so a value of any other type throws an InvalidCastException.
            Vector2int32 v = (Vector2int32)value;
            writer.WriteStartObject();
            writer.WritePropertyName("x"); serializer.Serialize(writer, v.x);
            writer.WritePropertyName("y"); serializer.Serialize(writer, v.y);
            writer.WriteEndObject();
        }

        public override Object ReadJson(JsonReader reader, Type objectType, Object existingValue, JsonSerializer serializer)
        {
            return serializer.Deserialize(reader, objectType);
        }

        public override bool CanRead { get { return false; } }

        public override bool CanConvert(Type objectType)
        {
            // Only the exact Vector2int32 type is claimed; its arrays and lists go to the array
            // converter below.
            return objectType.Equals(typeof(Vector2int32));
        }
    }

    public class JsonVector2int32ArrayConverter : JsonConverter
    {
        public JsonVector2int32ArrayConverter()
        {
        }

        public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer)
        {
            // As with the Rect and Color converters, an array is used directly and a List is
            // copied with ToArray.
            Vector2int32[] vectors = null;
            if (value is Vector2int32[])
            {
                vectors = (Vector2int32[])value;
            }
            else
            {
                vectors = (value as List<Vector2int32>).ToArray();
            }

            writer.WriteStartArray();
            for (int i = 0; i < vectors.Length; ++i)
            {
                Vector2int32 v = vectors[i];
                // Each element is written with the same x and y layout as the single-value
                // Vector2int32 converter.
                writer.WriteStartObject();
                writer.WritePropertyName("x"); serializer.Serialize(writer, v.x);
                writer.WritePropertyName("y"); serializer.Serialize(writer, v.y);
                writer.WriteEndObject();
            }
            writer.WriteEndArray();
        }

        public override Object ReadJson(JsonReader reader, Type objectType, Object existingValue, JsonSerializer serializer)
        {
            return serializer.Deserialize(reader, objectType);
        }

        public override bool CanRead { get { return false; } }

        public override bool CanConvert(Type objectType)
        {
            // Accepts the array and List forms only, which are the two cases WriteJson knows how
            // to unpack.
            return (objectType.Equals(typeof(Vector2int32[])) || objectType.Equals(typeof(List<Vector2int32>)));
        }
    }
}
