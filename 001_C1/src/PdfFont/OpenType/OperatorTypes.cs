/*
 * Two enums that map font operators to integer codes. OperatorType covers font dictionary entries
 * and CharStringOperatorType covers glyph outline commands. The two code spaces are independent,
 * so the same number names different operators in each.
 */
using System;
using System.Text;

namespace C1.PdfFont.OpenType
{
    /// <summary>
    /// Codes for dictionary operators. The small values and the two high ranges starting at 0x78
    /// and 0x4C4 are kept apart, so no two entries collide except at zero.
    /// </summary>
    internal enum OperatorType
    {
        /// <summary>
        /// Unkonwn and Version both have the value 0. A parsed 0 compares equal to both, and
        /// Enum.ToString may print either name.
        /// </summary>
        Unkonwn = 0,

        Version = 0,
        Notice = 1,
        FullName = 2,
        FamilyName = 3,
        Weight = 4,
        FontBBox = 5,
        UniqueID = 13,
        XUID = 14,
        Charset = 15,
        Encoding = 16,
        CharStrings = 17,
        Private = 18,
        Subrs = 19,
        DefaultWidthX = 20,
        NominalWidthX = 21,

        /// <summary>
        /// These values leave a gap above NominalWidthX (21), so a code between 22 and 0x77 matches
        /// no member.
        /// </summary>
        Copyright = 0x78,
        IsFixedPitch = 0x79,
        ItalicAngle = 0x7A,
        UnderlinePosition = 0x7B,
        UnderlineThickness = 0x7C,
        PaintType = 0x7D,
        CharstringType = 0x7E,
        FontMatrix = 0x7F,
        StrokeWidth = 0x80,

        SyntheticBase = 0x4C4,
        PostScript = 0x4C5,
        BaseFontName = 0x4C6,
        BaseFontBlend = 0x4C7,
        ROS = 0x4CE,
        CIDFontVersion = 0x4CF,
        CIDFontRevision = 0x4D0,
        CIDFontType = 0x4D1,
        CIDCount = 0x4D2,
        UIDBase = 0x4D3,
        FDArray = 0x4D4,
        FDSelect = 0x4D5,
        FontName = 0x4D6,
    }

    /// <summary>
    /// Codes for outline commands. The value 1 here is Hstem, while in OperatorType it is Notice,
    /// so each code must be checked against the right enum.
    /// </summary>
    internal enum CharStringOperatorType
    {
        Unkonwn = 0,

        Hstem = 1,
        Vstem = 3,
        VMoveTo = 4,
        RLineTo = 5,
        HLineTo = 6,
        VLineTo = 7,
        RRCurveTo = 8,
        CallSubr = 10,
        Return = 11,
        Hsbw = 13,
        EndChar = 14,
        Hstemhm = 18,
        HintMask = 19,
        CntrMask = 20,
        RMoveTo = 21,
        HMoveTo = 22,
        Vstemhm = 23,
        RCurveLine = 24,
        RLineCurve = 25,
        VVCurveTo = 26,
        HHCurveTo = 27,
        CallGSubr = 29,
        VHCurveTo = 30,
        HVCurveTo = 31,
        /// <summary>
        /// Sbw and the values from Div upward lie outside the single-byte range used by the other
        /// commands.
        /// </summary>
        Sbw = 0x7F,

        Div = 0x4BC,
        Hflex = 0x4D2,
        Flex = 0x4D3,
        Hflex1 = 0x4D4,
        Flex1 = 0x4D5,
    }
}
