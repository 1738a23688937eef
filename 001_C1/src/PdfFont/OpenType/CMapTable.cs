using System.Collections.Generic;

namespace C1.PdfFont.OpenType
{
    /// <summary>
    /// The 'cmap' table: the character-to-glyph subtables, one per platform and encoding.
    /// </summary>
    internal class CMapTable : TableMember
    {
        private TableRecord tableRecord;
        private Dictionary<uint, CMap> cmaps = new Dictionary<uint, CMap>();

        /// <summary>Creates the table for its record in the table directory.</summary>
        public CMapTable(TableRecord tableRecord)
        {
            this.tableRecord = tableRecord;
        }

        /// <summary>
        /// Reads the encoding records at the reader's position and the subtables they point to
        /// (formats 0, 4 and 6; others are left out).
        /// </summary>
        public override void Parser(FontSourceReader reader)
        {
            reader.GetUShort(); // version
            ushort numTables = reader.GetUShort();
            uint[] keys = new uint[numTables];
            uint[] offsets = new uint[numTables];
            for (int i = 0; i < numTables; i++)
            {
                ushort platformId = reader.GetUShort();
                ushort encodingId = reader.GetUShort();
                keys[i] = Key((PlatformID)platformId, encodingId);
                offsets[i] = reader.GetULong();
            }

            // Several records may share a subtable.
            Dictionary<uint, CMap> byOffset = new Dictionary<uint, CMap>();
            for (int i = 0; i < numTables; i++)
            {
                CMap cmap;
                if (!byOffset.TryGetValue(offsets[i], out cmap))
                {
                    reader.Offset = tableRecord.Offset + offsets[i];
                    cmap = CMap.CreateInstance(reader);
                    byOffset[offsets[i]] = cmap;
                }

                if (cmap != null && !cmaps.ContainsKey(keys[i]))
                {
                    cmaps[keys[i]] = cmap;
                }
            }
        }

        /// <summary>
        /// Gets the subtable of a platform and encoding, such as (Windows, 1) for Unicode BMP,
        /// (Windows, 0) for symbol fonts and (Macintosh, 0) for Mac Roman; null when the font has
        /// none in a supported format.
        /// </summary>
        public CMap GetCMap(PlatformID platformId, ushort encodingId)
        {
            CMap cmap;
            cmaps.TryGetValue(Key(platformId, encodingId), out cmap);
            return cmap;
        }

        private static uint Key(PlatformID platformId, ushort encodingId)
        {
            return ((uint)platformId << 16) | encodingId;
        }
    }
}
