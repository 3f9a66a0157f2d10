using System;
using System.IO;

/// <summary>A record read from a reply, field by field.</summary>
public class BaseClassSerializer : A.ei {
	public static int DeserializeInt(BinaryReader reader){
		return A.eh.izh(reader);
	}

	public static BaseClassSerializer[] DeserializeSerial(BinaryReader reader, Type type){
		return Array.ConvertAll(A.eh.izc(reader, type), o => (BaseClassSerializer)o);
	}
}
