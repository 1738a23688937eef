using System;
using System.Text;

namespace C1.PdfFont.OpenType
{
    class NameIndex : Index
    {
        string[] names;

        public NameIndex(long startOffset) : base(startOffset) { }

        string ReadName(FontSourceReader reader, ushort sid)
        {
            reader.Offset = this.Offsets[sid] + this.StartOffset;
            string name = reader.GetString(this.GetDataLength(sid));
            return name;
        }

        public string GetName(FontSourceReader reader, ushort sid)
        {
            if (names[sid] == null)
            {
                names[sid] = ReadName(reader, sid);
            }
            return names[sid];
        }

        public override void Parser(FontSourceReader reader)
        {
            base.Parser(reader);
            if (this.Count != 0)
            {
                names = new string[this.Count];
                
            }
        }
    }
}
