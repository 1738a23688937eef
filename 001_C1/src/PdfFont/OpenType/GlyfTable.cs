using System.Collections.Generic;

namespace C1.PdfFont.OpenType
{
    /// <summary>
    /// The 'glyf' table: TrueType glyph outlines, found through the 'loca' offsets.
    /// </summary>
    internal class GlyfTable
    {
        // Composite glyphs may nest; a font that refers to itself must not loop forever.
        private const int MaxComponentDepth = 16;

        private LocaTable loca;
        private TableRecord table;
        private FontSourceReader reader;

        /// <summary>Creates the table over the font's shared reader.</summary>
        /// <param name="loca">glyph offsets</param>
        /// <param name="table">the 'glyf' table record</param>
        /// <param name="reader">reader of the whole font</param>
        public GlyfTable(LocaTable loca, TableRecord table, FontSourceReader reader)
        {
            this.loca = loca;
            this.table = table;
            this.reader = reader;
        }

        /// <summary>
        /// Reads a glyph. Returns null for a glyph without outline (such as a space) or out of
        /// range.
        /// </summary>
        public Glyf GetGlyf(ushort gid)
        {
            return GetGlyf(gid, 0);
        }

        private Glyf GetGlyf(ushort gid, int depth)
        {
            if (depth > MaxComponentDepth || gid + 1 >= loca.Offsets.Length || loca.Offsets[gid] >= loca.Offsets[gid + 1])
            {
                return null;
            }

            reader.Offset = table.Offset + loca.Offsets[gid];
            Glyf glyf = new Glyf();
            short numberOfContours = reader.GetShort();
            // xMin, yMin, xMax, yMax
            reader.Offset += 8;
            if (numberOfContours >= 0)
            {
                ReadSimpleGlyph(glyf, numberOfContours);
            }
            else
            {
                ReadCompositeGlyph(glyf, depth);
            }

            return glyf;
        }

        private void ReadSimpleGlyph(Glyf glyf, int numberOfContours)
        {
            ushort[] endPtsOfContours = new ushort[numberOfContours];
            for (int i = 0; i < numberOfContours; i++)
            {
                endPtsOfContours[i] = reader.GetUShort();
            }

            int numPoints = numberOfContours == 0 ? 0 : endPtsOfContours[numberOfContours - 1] + 1;
            ushort instructionLength = reader.GetUShort();
            reader.Offset += instructionLength;

            // Flag bit 3 (REPEAT_FLAG): the next byte tells how many more times the flag repeats.
            byte[] flags = new byte[numPoints];
            for (int i = 0; i < numPoints;)
            {
                byte flag = reader.GetByte();
                flags[i++] = flag;
                if (BitParser.GetBit(flag, 3))
                {
                    int repeat = reader.GetByte();
                    while (repeat-- > 0 && i < numPoints)
                    {
                        flags[i++] = flag;
                    }
                }
            }

            int[] xs = ReadCoordinates(flags, 1, 4);
            int[] ys = ReadCoordinates(flags, 2, 5);

            int start = 0;
            for (int c = 0; c < numberOfContours; c++)
            {
                List<GlyfPoint> contour = new List<GlyfPoint>();
                for (int i = start; i <= endPtsOfContours[c] && i < numPoints; i++)
                {
                    // Flag bit 0 (ON_CURVE_POINT)
                    contour.Add(new GlyfPoint(xs[i], ys[i], BitParser.GetBit(flags[i], 0)));
                }

                start = endPtsOfContours[c] + 1;
                glyf.Contours.Add(contour);
            }
        }

        /// <summary>
        /// Reads the x or y coordinates, each a delta from the previous point. With the short bit
        /// set the delta is one byte and the same bit gives its sign (set: positive); without it
        /// the same bit means "unchanged" and otherwise a signed 16-bit delta follows.
        /// </summary>
        private int[] ReadCoordinates(byte[] flags, byte shortBit, byte sameBit)
        {
            int[] coordinates = new int[flags.Length];
            int value = 0;
            for (int i = 0; i < flags.Length; i++)
            {
                if (BitParser.GetBit(flags[i], shortBit))
                {
                    int delta = reader.GetByte();
                    value += BitParser.GetBit(flags[i], sameBit) ? delta : -delta;
                }
                else if (!BitParser.GetBit(flags[i], sameBit))
                {
                    value += reader.GetShort();
                }

                coordinates[i] = value;
            }

            return coordinates;
        }

        private void ReadCompositeGlyph(Glyf glyf, int depth)
        {
            ushort flags;
            do
            {
                flags = reader.GetUShort();
                ushort glyphIndex = reader.GetUShort();
                bool argsAreXYValues = BitParser.GetBit(flags, 1);
                int arg1, arg2;
                if (BitParser.GetBit(flags, 0))
                {
                    // ARG_1_AND_2_ARE_WORDS
                    arg1 = reader.GetShort();
                    arg2 = reader.GetShort();
                }
                else if (argsAreXYValues)
                {
                    arg1 = (sbyte)reader.GetByte();
                    arg2 = (sbyte)reader.GetByte();
                }
                else
                {
                    arg1 = reader.GetByte();
                    arg2 = reader.GetByte();
                }

                // The component's transform [a b c d]: WE_HAVE_A_SCALE, WE_HAVE_AN_X_AND_Y_SCALE
                // or WE_HAVE_A_TWO_BY_TWO, each in F2Dot14.
                double a = 1, b = 0, c = 0, d = 1;
                if (BitParser.GetBit(flags, 3))
                {
                    a = d = reader.GetF2Dot14();
                }
                else if (BitParser.GetBit(flags, 6))
                {
                    a = reader.GetF2Dot14();
                    d = reader.GetF2Dot14();
                }
                else if (BitParser.GetBit(flags, 7))
                {
                    a = reader.GetF2Dot14();
                    b = reader.GetF2Dot14();
                    c = reader.GetF2Dot14();
                    d = reader.GetF2Dot14();
                }

                long next = reader.Offset;
                Glyf component = GetGlyf(glyphIndex, depth + 1);
                reader.Offset = next;
                if (component != null)
                {
                    glyf.AddComponent(component, a, b, c, d, arg1, arg2, argsAreXYValues);
                }
            }
            // MORE_COMPONENTS
            while (BitParser.GetBit(flags, 5));
        }
    }
}
