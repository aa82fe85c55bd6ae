// Stand-in for the outside WUP/JCE serialization library: own code written from the project's
// callers. A tagged binary codec: every field is written as (tag, kind, length, payload), so a
// reader finds a field by its tag and falls back to the given default when it is absent.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Wup.Jce
{
    public abstract class JceStruct
    {
        public virtual void WriteTo(JceOutputStream _os) { }
        public virtual void ReadFrom(JceInputStream _is) { }
        public virtual void Display(StringBuilder _os, int _level) { }
    }

    internal enum JceKind : byte { Int = 1, String = 2, Bytes = 3, List = 4, Map = 5, Struct = 6, Double = 7 }

    public class JceOutputStream
    {
        private readonly MemoryStream _ms = new MemoryStream();

        /// <summary>Writes nothing for null, so a null field reads back as its default.</summary>
        public void Write(object value, int tag)
        {
            if (value == null)
            {
                return;
            }
            var (kind, payload) = Encode(value);
            // The head is a 4-byte tag, a kind byte and a 4-byte length, written before the
            // payload. The real Jce stream differs: it packs tag and type into a head byte and
            // sizes numbers by value. Bytes from this stub therefore cannot be exchanged with it.
            var head = new BinaryWriter(_ms);
            head.Write(tag);
            head.Write((byte)kind);
            head.Write(payload.Length);
            head.Write(payload);
        }

        public byte[] toByteArray() => _ms.ToArray();

        private static (JceKind, byte[]) Encode(object value)
        {
            switch (value)
            {
                case bool b: return (JceKind.Int, BitConverter.GetBytes(b ? 1L : 0L));
                case float or double: return (JceKind.Double, BitConverter.GetBytes(Convert.ToDouble(value)));
                case string s: return (JceKind.String, Encoding.UTF8.GetBytes(s));
                case byte[] bytes: return (JceKind.Bytes, bytes);
                case List<byte> byteList: return (JceKind.Bytes, byteList.ToArray());
                case JceStruct st:
                    {
                        var os = new JceOutputStream();
                        st.WriteTo(os);
                        return (JceKind.Struct, os.toByteArray());
                    }
                case IDictionary map:
                    {
                        var os = new JceOutputStream();
                        os.Write(map.Count, 0);
                        foreach (DictionaryEntry e in map)
                        {
                            os.Write(e.Key, 1);
                            os.Write(e.Value, 2);
                        }
                        return (JceKind.Map, os.toByteArray());
                    }
                case IEnumerable list:
                    {
                        var os = new JceOutputStream();
                        var items = new List<object>();
                        foreach (var item in list)
                        {
                            items.Add(item);
                        }
                        os.Write(items.Count, 0);
                        foreach (var item in items)
                        {
                            os.Write(item, 1);
                        }
                        return (JceKind.List, os.toByteArray());
                    }
                default:
                    if (value is Enum || value is IConvertible)
                    {
                        return (JceKind.Int, BitConverter.GetBytes(Convert.ToInt64(value)));
                    }
                    throw new NotSupportedException($"Jce cannot write {value.GetType()}");
            }
        }
    }

    public class JceInputStream
    {
        private readonly List<(int Tag, JceKind Kind, byte[] Payload)> _fields = new List<(int, JceKind, byte[])>();

        public JceInputStream(byte[] data)
        {
            var reader = new BinaryReader(new MemoryStream(data ?? new byte[0]));
            while (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                int tag = reader.ReadInt32();
                var kind = (JceKind)reader.ReadByte();
                int length = reader.ReadInt32();
                var payload = reader.ReadBytes(length);
                if (payload.Length != length)
                {
                    throw new EndOfStreamException("Jce field is cut short");
                }
                _fields.Add((tag, kind, payload));
            }
        }

        /// <summary>
        /// Reads the field with this tag as a T; an absent field gives back value, or throws when
        /// isRequire is set.
        /// </summary>
        public T Read<T>(T value, int tag, bool isRequire)
        {
            int index = _fields.FindIndex(f => f.Tag == tag);
            if (index < 0)
            {
                if (isRequire)
                {
                    throw new InvalidDataException($"Jce field {tag} is required");
                }
                return value;
            }
            var type = value != null && !(value is IConvertible) ? value.GetType() : typeof(T);
            return (T)Decode(type, _fields[index].Kind, _fields[index].Payload);
        }

        private static object Decode(Type type, JceKind kind, byte[] payload)
        {
            switch (kind)
            {
                case JceKind.Int:
                    {
                        long v = BitConverter.ToInt64(payload, 0);
                        if (type == typeof(bool)) return v != 0;
                        if (type.IsEnum) return Enum.ToObject(type, v);
                        return Convert.ChangeType(v, type == typeof(object) ? typeof(long) : type);
                    }
                case JceKind.Double:
                    return Convert.ChangeType(BitConverter.ToDouble(payload, 0), type == typeof(object) ? typeof(double) : type);
                case JceKind.String:
                    return Encoding.UTF8.GetString(payload);
                case JceKind.Bytes:
                    return type == typeof(byte[]) ? payload : new List<byte>(payload);
                case JceKind.Struct:
                    {
                        var st = (JceStruct)Activator.CreateInstance(type);
                        st.ReadFrom(new JceInputStream(payload));
                        return st;
                    }
                case JceKind.List:
                    {
                        var inner = new JceInputStream(payload);
                        var itemType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                        var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));
                        foreach (var f in inner._fields)
                        {
                            if (f.Tag == 1) list.Add(Decode(itemType, f.Kind, f.Payload));
                        }
                        if (!type.IsArray) return list;
                        var array = Array.CreateInstance(itemType, list.Count);
                        list.CopyTo(array, 0);
                        return array;
                    }
                case JceKind.Map:
                    {
                        var inner = new JceInputStream(payload);
                        var args = type.GetGenericArguments();
                        var map = (IDictionary)Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(args));
                        object key = null;
                        foreach (var f in inner._fields)
                        {
                            if (f.Tag == 1) key = Decode(args[0], f.Kind, f.Payload);
                            else if (f.Tag == 2) map[key] = Decode(args[1], f.Kind, f.Payload);
                        }
                        return map;
                    }
                default:
                    throw new InvalidDataException($"Unknown Jce field kind {kind}");
            }
        }
    }

    /// <summary>
    /// Writes a struct as indented "name: value" lines.
    /// </summary>
    public class JceDisplayer
    {
        private readonly StringBuilder _sb;
        private readonly int _level;

        public JceDisplayer(StringBuilder sb, int level)
        {
            _sb = sb;
            _level = level;
        }

        public JceDisplayer Display(object value, string fieldName)
        {
            _sb.Append(' ', _level * 4).Append(fieldName).Append(": ");
            switch (value)
            {
                case null: _sb.AppendLine("null"); break;
                case string s: _sb.AppendLine(s); break;
                case JceStruct st:
                    _sb.AppendLine("{");
                    st.Display(_sb, _level + 1);
                    _sb.Append(' ', _level * 4).AppendLine("}");
                    break;
                case IEnumerable items:
                    var parts = new List<string>();
                    foreach (var item in items) parts.Add(item is DictionaryEntry e ? $"{e.Key}={e.Value}" : Convert.ToString(item));
                    _sb.AppendLine("[" + string.Join(", ", parts) + "]");
                    break;
                default: _sb.AppendLine(Convert.ToString(value)); break;
            }
            return this;
        }
    }
}
