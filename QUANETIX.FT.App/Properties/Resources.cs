using System.Drawing;
using System.IO;

namespace QUANETIX.FT.App.Properties
{
    /// <summary>
    /// The main window's images. The original artwork is not part of the source: each is a blank
    /// placeholder of the size the buttons and menu items use.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap 客服 => Blank(28, 28);
        internal static Bitmap 操作 => Blank(28, 28);
        internal static Bitmap 门户 => Blank(28, 28);
        internal static Bitmap 招标 => Blank(16, 16);
        internal static Bitmap 投标 => Blank(16, 16);
        internal static Bitmap 工程量清单 => Blank(16, 16);

        /// <summary>A blank 16×16 icon, written as an .ico file in memory.</summary>
        internal static Icon logo
        {
            get
            {
                const int size = 16, pixels = size * size * 4, mask = size * 4;
                var stream = new MemoryStream();
                var writer = new BinaryWriter(stream);
                writer.Write((short)0); writer.Write((short)1); writer.Write((short)1);
                writer.Write((byte)size); writer.Write((byte)size); writer.Write((short)0);
                writer.Write((short)1); writer.Write((short)32); writer.Write(40 + pixels + mask); writer.Write(22);
                writer.Write(40); writer.Write(size); writer.Write(size * 2); writer.Write((short)1); writer.Write((short)32);
                writer.Write(new byte[24]);
                writer.Write(new byte[pixels + mask]);
                stream.Position = 0;
                return new Icon(stream);
            }
        }

        private static Bitmap Blank(int width, int height) => new Bitmap(width, height);
    }
}
