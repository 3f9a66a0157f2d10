using System.IO;

namespace Net {
    /// <summary>
    /// One packet between the game and its server: its type, the session it belongs to, the hero it
    /// is addressed to, and a body that PacketBody reads. On the socket each packet is a frame: the length
    /// of the rest, then type, session id, hero id, hero name and the body.
    /// </summary>
    public sealed class Packet {
        public sealed class Route {
            public int heroId;
            public string heroName = string.Empty;
        }

        public int type;
        public int sessionId;
        public Route to = new Route();
        byte[] body;

        public Packet(int type, byte[] body) {
            this.type = type;
            this.body = body ?? new byte[0];
        }

        /// <summary>A packet whose body holds the values in order, written as PacketBody reads them.</summary>
        public Packet(int type, params object[] values) : this(type, PacketBody.write(values)) {
        }

        public byte[] getBody() {
            return body;
        }

        public void write(Stream stream) {
            var frame = new MemoryStream();
            var writer = new BinaryWriter(frame);
            writer.Write(type);
            writer.Write(sessionId);
            writer.Write(to.heroId);
            writer.Write(to.heroName ?? string.Empty);
            writer.Write(body);
            var length = new BinaryWriter(stream);
            length.Write((int)frame.Length);
            length.Write(frame.ToArray());
            length.Flush();
        }

        /// <summary>The next packet on the stream, or null once it has ended.</summary>
        public static Packet read(Stream stream) {
            BinaryReader reader;
            try {
                reader = new BinaryReader(stream);
            } catch (System.ArgumentException) {
                // A connection closed from this side has ended too: its stream can no longer be read.
                return null;
            }
            byte[] frame;
            try {
                var length = reader.ReadInt32();
                frame = reader.ReadBytes(length);
                if (frame.Length < length) return null;
            } catch (EndOfStreamException) {
                return null;
            }
            var body = new BinaryReader(new MemoryStream(frame));
            var type = body.ReadInt32();
            var pack = new Packet(type, new byte[0]) { sessionId = body.ReadInt32() };
            pack.to.heroId = body.ReadInt32();
            pack.to.heroName = body.ReadString();
            pack.body = body.ReadBytes(frame.Length - (int)body.BaseStream.Position);
            return pack;
        }
    }
}
