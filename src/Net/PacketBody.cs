/*
 * Turns packet bodies into values and back with BinaryReader and BinaryWriter. Primitives use
 * their fixed little-endian sizes and strings use the writer's length prefix. Arrays, lists and
 * byte arrays are an int count followed by the items, and a record is a presence flag followed by
 * its public instance fields. read and write use the same reflected field order, so anything
 * written here reads back in the same shape.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Net {
    /// <summary>
    /// Reads packet bodies: ints, strings, arrays and records. A record is a flag that says whether it is
    /// there (a field may be absent: null), then its fields in the order they are declared; write puts values
    /// down in the same form.
    /// </summary>
    public sealed class PacketBody {
        public static int readInt(BinaryReader reader) {
            return reader.ReadInt32();
        }

        public static string readString(BinaryReader reader) {
            return reader.ReadString();
        }

        public static int[] readInts(BinaryReader reader) {
            var values = new int[reader.ReadInt32()];
            for (var i = 0; i < values.Length; i++) values[i] = reader.ReadInt32();
            return values;
        }

        public static string[] readStrings(BinaryReader reader) {
            var values = new string[reader.ReadInt32()];
            for (var i = 0; i < values.Length; i++) values[i] = reader.ReadString();
            return values;
        }

        /// <summary>A whole body that is one int array.</summary>
        public static int[] readInts(byte[] body) {
            return readInts(new BinaryReader(new MemoryStream(body)));
        }

        /// <summary>An array of records of the type: a count, then each record.</summary>
        public static IRecord[] readRecords(BinaryReader reader, Type type) {
            // Each element goes through read with the record type, so each carries its own
            // presence flag and can come back null.
            var values = new IRecord[reader.ReadInt32()];
            for (var i = 0; i < values.Length; i++) values[i] = (IRecord)read(reader, type);
            return values;
        }

        /// <summary>A whole body that is one array of records.</summary>
        public static IRecord[] readRecords(byte[] body, Type type) {
            return readRecords(new BinaryReader(new MemoryStream(body)), type);
        }

        public static object read(byte[] body, Type type) {
            return read(new BinaryReader(new MemoryStream(body)), type);
        }

        /// <summary>One value of the type: a record is read field by field.</summary>
        public static object read(BinaryReader reader, Type type) {
            if (type == typeof(int)) return reader.ReadInt32();
            if (type == typeof(string)) return reader.ReadString();
            if (type == typeof(long)) return reader.ReadInt64();
            if (type == typeof(short)) return reader.ReadInt16();
            if (type == typeof(byte)) return reader.ReadByte();
            if (type == typeof(bool)) return reader.ReadBoolean();
            if (type == typeof(float)) return reader.ReadSingle();
            if (type == typeof(double)) return reader.ReadDouble();
            // Enums travel as a 32-bit int and are rebuilt with Enum.ToObject, whatever their
            // underlying type.
            if (type.IsEnum) return Enum.ToObject(type, reader.ReadInt32());
            // byte[] must be tested before IsArray. It takes its bytes in one block after the
            // count, which is the same form the writer produces.
            if (type == typeof(byte[])) return reader.ReadBytes(reader.ReadInt32());
            if (type.IsArray) {
                var items = Array.CreateInstance(type.GetElementType(), reader.ReadInt32());
                for (var i = 0; i < items.Length; i++) items.SetValue(read(reader, type.GetElementType()), i);
                return items;
            }
            // A list that is not an array is created with its parameterless constructor and filled
            // with items of its first generic argument, as for MatchData.listTurns.
            if (typeof(IList).IsAssignableFrom(type)) {
                var list = (IList)Activator.CreateInstance(type);
                var count = reader.ReadInt32();
                for (var i = 0; i < count; i++) list.Add(read(reader, type.GetGenericArguments()[0]));
                return list;
            }
            // Any other type is treated as a record. A false flag yields null, and none of its
            // fields are read.
            if (!reader.ReadBoolean()) return null;
            var record = Activator.CreateInstance(type, true);
            // Fields are read recursively, so a nested record such as MatchData.player1 has its
            // own flag. Properties and non-public fields are not on the wire, so Card's aliases
            // and its private of field are skipped.
            foreach (var field in fields(type)) field.SetValue(record, read(reader, field.FieldType));
            return record;
        }

        static FieldInfo[] fields(Type type) {
            // Ordering by metadata token gives read and write one shared order. Adding, removing
            // or reordering public fields in a record therefore changes its layout on both sides.
            return type.GetFields(BindingFlags.Public | BindingFlags.Instance).OrderBy(f => f.MetadataToken).ToArray();
        }

        /// <summary>The values in the form the read methods take them back.</summary>
        public static byte[] write(params object[] values) {
            var body = new MemoryStream();
            var writer = new BinaryWriter(body);
            // A null argument is written as an empty string because no type can be taken from it.
            // For example, write(5, "ab") gives four bytes for 5, then a one-byte length of 2 and
            // the two characters: seven bytes in all.
            foreach (var value in values) write(writer, value, value == null ? typeof(string) : value.GetType());
            return body.ToArray();
        }

        static void write(BinaryWriter writer, object value, Type type) {
            if (type == typeof(int)) writer.Write((int)value);
            else if (type == typeof(string)) writer.Write((string)value ?? string.Empty);
            else if (type == typeof(long)) writer.Write((long)value);
            else if (type == typeof(short)) writer.Write((short)value);
            else if (type == typeof(byte)) writer.Write((byte)value);
            else if (type == typeof(bool)) writer.Write((bool)value);
            else if (type == typeof(float)) writer.Write((float)value);
            else if (type == typeof(double)) writer.Write((double)value);
            else if (type.IsEnum) writer.Write(Convert.ToInt32(value));
            else if (type == typeof(byte[])) {
                // A null byte array is written with count 0 and reads back as an empty array, not
                // null. The same holds for a null list below.
                var bytes = (byte[])value ?? new byte[0];
                writer.Write(bytes.Length);
                writer.Write(bytes);
            } else if (typeof(IList).IsAssignableFrom(type)) {
                var items = (IList)value ?? new object[0];
                // Arrays also reach this branch because they implement IList. Writing the count
                // and then each element matches both the reader's array branch and its list
                // branch.
                var element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                writer.Write(items.Count);
                foreach (var item in items) write(writer, item, element);
            } else {
                writer.Write(value != null);
                if (value != null) foreach (var field in fields(type)) write(writer, field.GetValue(value), field.FieldType);
            }
        }
    }
}
