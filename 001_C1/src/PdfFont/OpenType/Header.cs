/*
 * Reads the CFF header at offset 0: version major and minor, header size and offset size, in that
 * order.
 */
using System;

namespace C1.PdfFont.OpenType
{
    class Header : CFF
    {
        Version Version { get; set; }

        public byte HeaderSize { get; private set; }

        byte OffSize { get; set; }

        public Header()
            : base(0)
        {

        }
        public override void Parser(FontSourceReader reader)
        {
            ushort major = reader.GetCard8();
            ushort minor = reader.GetCard8();
            Version = new Version(major, minor);
            HeaderSize = reader.GetCard8();
            OffSize = reader.GetOffSize();
        }
    }
}
