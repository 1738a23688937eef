using System;
using System.Collections.Generic;
using System.IO;
using C1.PdfFont;
using C1.PdfImport;
using Xunit;
using PlatformID = C1.PdfFont.OpenType.PlatformID;

// How embedded fonts name their glyphs: TrueType cmap subtables, CFF charsets and encodings, embedded CMaps.
// The fonts were made with fontTools; the expected values are what fontTools reads back.
public class TextFontTests
{
    static byte[] Font(string name) => File.ReadAllBytes(ParseTests.Text(name));

    // cmaps.ttf: (3,1) format 4 with a glyph id array segment (A..E), a delta segment (a..z), a negative
    // delta (U+20AC) and one that wraps (U+F000); (1,0) format 0; (3,0) format 6 with a hole at F022;
    // (3,10) format 12, which is not read.
    [Fact]
    public void TrueTypeCmapSubtablesMapCodesToGlyphs()
    {
        var cmaps = new OpenTypeSourceParser(Font("cmaps.ttf")).Cmap;
        var unicode = cmaps.GetCMap(PlatformID.Windows, 1);
        Assert.Equal(new ushort[] { 30, 27, 33, 29, 31, 0 }, Glyphs(unicode, 0x41, 0x42, 0x43, 0x44, 0x45, 0x46));
        Assert.Equal(new ushort[] { 0, 1, 26, 0, 40, 39, 0 }, Glyphs(unicode, 0x60, 0x61, 0x7A, 0x7B, 0x20AC, 0xF000, 0xFFFF));
        Assert.Equal(0x41, unicode.FirstCode);

        var mac = cmaps.GetCMap(PlatformID.Macintosh, 0);
        Assert.Equal(new ushort[] { 30, 1, 40, 0 }, Glyphs(mac, 0x41, 0x61, 0xDB, 0x42));
        Assert.Equal(0x41, mac.FirstCode);

        var symbol = cmaps.GetCMap(PlatformID.Windows, 0);
        Assert.Equal(new ushort[] { 0, 34, 35, 0, 36, 0 }, Glyphs(symbol, 0xF01F, 0xF020, 0xF021, 0xF022, 0xF023, 0xF024));
        Assert.Equal(0xF020, symbol.FirstCode);

        Assert.Null(cmaps.GetCMap(PlatformID.Windows, 10));
    }

    // type0-embedded-cmap.pdf, third line: a Type0 font whose /Encoding is an embedded CMap (codes <0041>-<005A>
    // to CIDs 100-125) and whose /ToUnicode misses the codes shown; each code gives its CID, as with Identity-H
    [Fact]
    public void AnEmbeddedCMapGivesTheCidOfACodeWithoutToUnicode()
    {
        using (var parser = new PdfParser())
        {
            parser.Parse(ParseTests.Text("type0-embedded-cmap.pdf"));
            Assert.Equal("de", parser.Pages[0].PageText.Split(new[] { Environment.NewLine }, StringSplitOptions.None)[2]);
        }
    }

    static ushort[] Glyphs(C1.PdfFont.OpenType.CMap cmap, params int[] codes) => Array.ConvertAll(codes, c => cmap.GetGlyphId(c));

    // charset0.cff: charset format 0 with two custom strings (a.sc, Euro), encoding format 0;
    // charset1.cff: format 1 (A..Z and a..e), encoding format 1; charset2.cff: format 2 (the 300 standard
    // strings from space on, each glyph id its SID), StandardEncoding.
    [Theory]
    [InlineData("charset0.cff", "space=1 A=2 zcaron=3 a.sc=4 Euro=5 quoteright=6 B=0", "32=space 65=A 158=zcaron 97=a.sc 128=Euro 39=quoteright 66=")]
    [InlineData("charset1.cff", "A=1 B=2 Z=26 a=27 e=31 f=0", "65=A 90=Z 97=a 101=e 102=")]
    [InlineData("charset2.cff", "space=1 A=34 daggerdbl=113 colonmonetary=300 Semibold=0", "65=A 39=quoteright 179=daggerdbl 225=AE 128=")]
    public void CffCharsetsAndEncodingsNameTheGlyphs(string file, string glyphs, string codes)
    {
        var font = new CFFTypeSourceParser(Font(file));
        foreach (var glyph in glyphs.Split(' '))
        {
            var parts = glyph.Split('=');
            Assert.Equal(ushort.Parse(parts[1]), font.GetGlyphId(parts[0]));
        }
        foreach (var code in codes.Split(' '))
        {
            var parts = code.Split('=');
            Assert.Equal(parts[1] == "" ? null : parts[1], font.GetGlyphName(ushort.Parse(parts[0])));
        }
    }

    // A PDF encoding names the glyph an embedded CFF font is searched for (as Type1 does); charset2.cff holds
    // the standard strings, so daggerdbl is glyph 113 and tilde glyph 127.
    [Fact]
    public void PdfEncodingNamesFindTheGlyphsOfACffFont()
    {
        var font = new CFFTypeSourceParser(Font("charset2.cff"));
        Assert.Equal(113, font.GetGlyphId(new WinAnsiEncoding().names[135]));
        Assert.Equal(113, font.GetGlyphId(new StandardEncoding().names[179]));
        Assert.Equal(127, font.GetGlyphId(new WinAnsiEncoding().names[152]));
        Assert.Equal(127, font.GetGlyphId(new StandardEncoding().names[196]));
    }

    // Type 2 charstrings after "0 0 rmoveto": hflex, hflex1 and flex1 (along x, then along y) end level with
    // their start; lead byte 255 starts a 16.16 fixed number (100.0, then 50.75, which the path rounds to 51).
    [Theory]
    [InlineData("10 20 5 10 10 20 10 hflex", 80, 0)]
    [InlineData("10 3 20 4 10 10 20 -2 10 hflex1", 80, 0)]
    [InlineData("10 3 20 4 10 0 10 0 20 -2 15 flex1", 85, 0)]
    [InlineData("3 10 4 20 0 10 0 10 -2 20 15 flex1", 0, 85)]
    [InlineData("ff00640000 ff0032c000 rmoveto", 100, 51)]
    public void CharstringsEndWhereTheirOperatorsSay(string program, double x, double y)
    {
        var operators = new Dictionary<string, byte[]>
        {
            { "rmoveto", new byte[] { 21 } }, { "endchar", new byte[] { 14 } },
            { "hflex", new byte[] { 12, 34 } }, { "hflex1", new byte[] { 12, 36 } }, { "flex1", new byte[] { 12, 37 } },
        };
        var bytes = new List<byte>();
        foreach (var token in ("0 0 rmoveto " + program + " endchar").Split(' '))
        {
            int number;
            if (int.TryParse(token, out number))
                bytes.Add((byte)(number + 139));
            else if (operators.ContainsKey(token))
                bytes.AddRange(operators[token]);
            else
                for (int i = 0; i < token.Length; i += 2)
                    bytes.Add(Convert.ToByte(token.Substring(i, 2), 16));
        }
        var charString = new C1.PdfFont.OpenType.CharString(null, null, null);
        charString.Parser(bytes.ToArray());
        Assert.Equal(new[] { x, y }, new[] { charString.CurrentPoint.X, charString.CurrentPoint.Y });
    }

    // A decimal written and read little-endian (the writer and reader made without the big-endian flag) has
    // BinaryWriter's 16 bytes.
    [Fact]
    public void LittleEndianWriterAndReaderKeepADecimal()
    {
        var expected = new MemoryStream();
        new BinaryWriter(expected).Write(-12345.678m);
        var written = new MemoryStream();
        new CSJ2K.Util.EndianBinaryWriter(written).Write(-12345.678m);
        Assert.Equal(expected.ToArray(), written.ToArray());
        Assert.Equal(-12345.678m, new CSJ2K.Util.EndianBinaryReader(new MemoryStream(expected.ToArray())).ReadDecimal());
    }
}
