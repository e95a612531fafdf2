using System;
using System.IO;

namespace QUANETIX.BT.Common
{
    /// <summary>
    /// Reads a file in pieces of PieceSize bytes; piece i is the i-th slice, the last one shorter.
    /// </summary>
    public class FileSplit
    {
        private readonly string _path;

        public FileSplit(string path)
        {
            _path = path;
            FileSize = new FileInfo(path).Length;
            PieceSize = FileSize;
        }

        public long FileSize { get; }

        public long PieceSize { get; set; }

        public int PieceCount => PieceSize <= 0 ? 0 : (int)((FileSize + PieceSize - 1) / PieceSize);

        public byte[] getPiece(int index)
        {
            var start = index * PieceSize;
            var buffer = new byte[Math.Max(0, Math.Min(PieceSize, FileSize - start))];
            using (var stream = File.OpenRead(_path))
            {
                stream.Position = start;
                var read = 0;
                while (read < buffer.Length)
                {
                    var n = stream.Read(buffer, read, buffer.Length - read);
                    if (n == 0) break;
                    read += n;
                }
            }
            return buffer;
        }
    }
}
