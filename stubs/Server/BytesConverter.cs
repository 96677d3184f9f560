// Part of the match-server stand-in: a byte array in JSON is its text, or an array of numbers; it is printed as
// its text up to its trailing zeros, or in hex where it holds other control bytes.
using System;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class BytesConverter : JsonConverter
{
    public override bool CanConvert(Type objectType)
    {
        return objectType == typeof(byte[]);
    }

    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
    {
        JToken token = JToken.Load(reader);
        return token.Type == JTokenType.String ? Encoding.UTF8.GetBytes((string)token) : token.ToObject<byte[]>();
    }

    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
        byte[] bytes = (byte[])value;
        int length = Array.FindLastIndex(bytes, b => b != 0) + 1;
        bool text = Array.FindIndex(bytes, 0, length, b => b < 0x20) < 0;
        writer.WriteValue(text ? Encoding.UTF8.GetString(bytes, 0, length) : BitConverter.ToString(bytes, 0, length).Replace("-", ""));
    }
}
