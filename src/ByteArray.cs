/*
 * Collects bytes in an in-memory stream through a binary writer, and returns a copy of everything
 * written so far as a new array.
 */
using UnityEngine;
using System.IO;

public class ByteArray {
	private MemoryStream stream = null;
	private BinaryWriter writer = null;

	public ByteArray() {
		stream = new MemoryStream();
		writer = new BinaryWriter(stream);
	}

	public void writeByte(byte value) {
		writer.Write(value);
	}
    
	public byte[] GetAllBytes() {
        
		byte[] buf = new byte[stream.Length];
		// Rewinds so Read copies from the first byte; reading the whole length leaves the position
		// at the end, so later writes still append.
		stream.Position = 0;
		stream.Read(buf, 0, buf.Length);
		return buf;
	}
}// class ByteArray
