using System;
using System.IO;

/// <summary>Reads one record from a reply.</summary>
public class ResponseHandle {
	public static object GetObjectAtBigDataOption(BinaryReader reader, Type type){
		return Net.PacketBody.read(reader, type);
	}
}
