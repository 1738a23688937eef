using System;

namespace C1.PdfFont.OpenType
{
    /// <summary>
    /// A 'cmap' subtable: maps character codes to glyph ids.
    /// </summary>
    internal abstract class CMap
    {
        /// <summary>
        /// Reads the subtable at the reader's position. Returns null for a format other than 0, 4
        /// and 6.
        /// </summary>
        public static CMap CreateInstance(FontSourceReader reader)
        {
            ushort format = reader.GetUShort();
            CMap cmap;
            switch (format)
            {
            case 0:
                cmap = new CMapFormat0();
                break;
            case 4:
                cmap = new CMapFormat4();
                break;
            case 6:
                cmap = new CMapFormat6();
                break;
            default:
                return null;
            }

            // length, language
            ushort length = reader.GetUShort();
            reader.GetUShort();
            cmap.Parser(reader, length);
            return cmap;
        }

        /// <summary>Reads the rest of the subtable, after its format, length and language.</summary>
        protected abstract void Parser(FontSourceReader reader, ushort length);

        /// <summary>Gets the glyph of a character code; 0 (.notdef) when it is not mapped.</summary>
        public abstract ushort GetGlyphId(int code);

        /// <summary>
        /// The lowest code that maps to a glyph. Throws NotSupportedException when no code does.
        /// </summary>
        public abstract ushort FirstCode { get; }
    }

    /// <summary>Format 0: a glyph id byte for each of the 256 codes.</summary>
    internal class CMapFormat0 : CMap
    {
        private byte[] glyphIds;

        protected override void Parser(FontSourceReader reader, ushort length)
        {
            glyphIds = reader.GetByteArray(256);
        }

        public override ushort GetGlyphId(int code)
        {
            return code >= 0 && code < glyphIds.Length ? glyphIds[code] : (ushort)0;
        }

        public override ushort FirstCode
        {
            get
            {
                int code = Array.FindIndex(glyphIds, g => g != 0);
                if (code < 0)
                {
                    throw new NotSupportedException();
                }

                return (ushort)code;
            }
        }
    }

    /// <summary>Format 4: segments of consecutive codes, for the Unicode BMP.</summary>
    internal class CMapFormat4 : CMap
    {
        private ushort[] endCodes;
        private ushort[] startCodes;
        private short[] idDeltas;
        private ushort[] idRangeOffsets;
        private ushort[] glyphIdArray;

        protected override void Parser(FontSourceReader reader, ushort length)
        {
            int segCount = reader.GetUShort() / 2;
            // searchRange, entrySelector, rangeShift
            reader.Offset += 6;
            endCodes = new ushort[segCount];
            startCodes = new ushort[segCount];
            idDeltas = new short[segCount];
            idRangeOffsets = new ushort[segCount];
            for (int i = 0; i < segCount; i++)
            {
                endCodes[i] = reader.GetUShort();
            }

            reader.GetUShort(); // reservedPad
            for (int i = 0; i < segCount; i++)
            {
                startCodes[i] = reader.GetUShort();
            }

            for (int i = 0; i < segCount; i++)
            {
                idDeltas[i] = reader.GetShort();
            }

            for (int i = 0; i < segCount; i++)
            {
                idRangeOffsets[i] = reader.GetUShort();
            }

            // The glyph id array fills the rest of the subtable after its 16-byte header and the
            // four segment arrays.
            int count = Math.Max(0, (length - 16 - 8 * segCount) / 2);
            glyphIdArray = new ushort[count];
            for (int i = 0; i < count && !reader.IsEnd; i++)
            {
                glyphIdArray[i] = reader.GetUShort();
            }
        }

        public override ushort GetGlyphId(int code)
        {
            for (int i = 0; i < endCodes.Length; i++)
            {
                if (code <= endCodes[i])
                {
                    return code < startCodes[i] ? (ushort)0 : GetGlyphId(i, code);
                }
            }

            return 0;
        }

        private ushort GetGlyphId(int segment, int code)
        {
            if (idRangeOffsets[segment] == 0)
            {
                return (ushort)(code + idDeltas[segment]);
            }

            // idRangeOffset counts bytes from its own place in the idRangeOffset array.
            int index = idRangeOffsets[segment] / 2 + (code - startCodes[segment]) - (idRangeOffsets.Length - segment);
            if (index < 0 || index >= glyphIdArray.Length || glyphIdArray[index] == 0)
            {
                return 0;
            }

            return (ushort)(glyphIdArray[index] + idDeltas[segment]);
        }

        public override ushort FirstCode
        {
            get
            {
                for (int i = 0; i < endCodes.Length; i++)
                {
                    for (int code = startCodes[i]; code <= endCodes[i] && code < 0xFFFF; code++)
                    {
                        if (GetGlyphId(i, code) != 0)
                        {
                            return (ushort)code;
                        }
                    }
                }

                throw new NotSupportedException();
            }
        }
    }

    /// <summary>Format 6: a glyph id for each code of one range.</summary>
    internal class CMapFormat6 : CMap
    {
        private ushort firstCode;
        private ushort[] glyphIds;

        protected override void Parser(FontSourceReader reader, ushort length)
        {
            firstCode = reader.GetUShort();
            glyphIds = new ushort[reader.GetUShort()];
            for (int i = 0; i < glyphIds.Length; i++)
            {
                glyphIds[i] = reader.GetUShort();
            }
        }

        public override ushort GetGlyphId(int code)
        {
            int index = code - firstCode;
            return index >= 0 && index < glyphIds.Length ? glyphIds[index] : (ushort)0;
        }

        public override ushort FirstCode
        {
            get
            {
                int index = Array.FindIndex(glyphIds, g => g != 0);
                if (index < 0)
                {
                    throw new NotSupportedException();
                }

                return (ushort)(firstCode + index);
            }
        }
    }
}
