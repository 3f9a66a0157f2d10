using System;
using System.IO;

/// <summary>A record read from a reply, field by field.</summary>
public class BaseClassSerializer : Net.IRecord {
	public static int DeserializeInt(BinaryReader reader){
		return Net.PacketBody.readInt(reader);
	}

	public static BaseClassSerializer[] DeserializeSerial(BinaryReader reader, Type type){
		return Array.ConvertAll(Net.PacketBody.readRecords(reader, type), o => (BaseClassSerializer)o);
	}
}
