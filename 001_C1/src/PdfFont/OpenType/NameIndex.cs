/*
 * Reads names from an index lazily. Parser reads the index and, when it has entries, allocates one
 * cache slot per entry; GetName fills a slot on first request and reuses it afterwards.
 */
using System;
using System.Text;

namespace C1.PdfFont.OpenType
{
    class NameIndex : Index
    {
        string[] names;

        public NameIndex(long startOffset) : base(startOffset) { }

        string ReadName(FontSourceReader reader, ushort index)
        {
            // Moves the shared reader to the entry's data, so a GetName call for an uncached entry
            // changes the caller's reader position.
            reader.Offset = this.Offsets[index] + this.StartOffset;
            return reader.GetString(this.GetDataLength(index));
        }

        public string GetName(FontSourceReader reader, ushort index)
        {
            if (names[index] == null)
            {
                names[index] = ReadName(reader, index);
            }
            return names[index];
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
