using System;
using System.Drawing;

namespace C1.Win.C1Ssrs.RplReader.Recs
{
    #region enums
#pragma warning disable 1591

    /// <summary>
    /// RplBinaryReader enum types.
    /// </summary>
    public enum TypeCode : byte      // these values must match the RplBinaryReader.WriteType codes exactly
    {
        Boolean = 3,
        Char = 4,
        Byte = 6,
        Int16 = 7,
        Int32 = 9,
        Int64 = 11,
        Single = 12,
        Double = 13,
        Decimal = 14,
        DateTime = 15,
        String = 17,
        String2 = 18,			// alternative code for string to test decode (only used in test code)
    }

    /// <summary>
    /// Style types.
    /// </summary>
    public enum FontWeight : byte
    {
        Normal = 0,
        Thin = 1,
        ExtraLight = 2,
        Light = 3,
        Medium = 4,
        SemiBold = 5,
        Bold = 6,
        ExtraBold = 7,
        Heavy = 8,
    }

    /// <summary>
    /// Report item state types.
    /// </summary>
    [Flags]
    public enum ItemState : byte
    {
        None = 0,
        OmitTop = 0x01,
        OmitBottom = 0x02,
        OmitLeft = 0x04,
        OmitRight = 0x08,
        HasToggle = 0x10,
        ToggleCollapse = 0x20,
        SpanPages = 0x40,           // indicates whether the text can span multiple pages
        Reserved = 0x80,
    }

    /// <summary>
    /// Sort types.
    /// </summary>
    public enum SortType : byte
    {
        None = 0,
        Ascending = 1,
        Descending = 2
    }

    /// <summary>
    /// Image raw format types.
    /// </summary>
    public enum ImageRawFormat : byte
    {
        BMP = 0,
        JPEG = 1,
        GIF = 2,
        PNG = 3,
    }

    /// <summary>
    /// Slant types.
    /// </summary>
    public enum SlantType : byte
    {
        LeftBottomToRightTop = 0,
        LeftTopToRightBottom = 1,
    }

    /// <summary>
    /// Border style.
    /// </summary>
    public enum BorderStyle : byte
    {
        None = 0,
        Dotted = 1,
        Dashed = 2,
        Solid = 3,
        Double = 4
    }

    public enum BackgroundRepeatType : byte
    {
        Repeat = 0,
        Clip = 1,
        RepeatX = 2,
        RepeatY = 3,
    }

    /// <summary>
    /// Table collection flags.
    /// </summary>
    [Flags]
    public enum TablixMemberState : byte
    {
        None = 0,
        HasToggle = 1,
        ToggleCollapse = 2,
        InnerMost = 4,
    }

    /// <summary>
    /// Table collection static flags.
    /// </summary>
    [Flags]
    public enum TablixMemberDefState : byte
    {
        None = 0,
        Column = 1,
        Static = 2,
        StaticHeadersTree = 4,
        // no group definition, it's a static header for a matrix column
    }

    /// <summary>
    /// Report page context row flags.
    /// </summary>
    [Flags]
    public enum RowFlags : byte
    {
        None = 0,
        FixedRows = 1,
        SharedLayoutRow = 2,
        UseSharedLayoutRow = 3,  // this is really 2 bits: 10 and 11 both indicate using shared layout
    }

    /// <summary>
    /// Creation delegate for RPL recordss.
    /// </summary>
    public delegate RplRec CreateRplRec();

    public enum TextDecoration : byte
    {
        None = 0,
        Underline = 1,
        Overline = 2,
        LineThrough = 3,
    }

    public enum TextAlign : byte
    {
        General = 0,
        Left = 1,
        Center = 2,
        Right = 3,
    }

    public enum RplFontStyle : byte
    {
        Normal = 0,
        Italic = 1,
    }

    public enum VerticalAlign : byte
    {
        Top = 0,
        Middle = 1,
        Bottom = 2,
    }

    public enum Direction : byte
    {
        LTR = 0,
        RTL = 1,
    }
    public enum UnicodeBiDi : byte
    {
        Normal = 0,
        Embed = 1,
        BiDiOverride = 2,
    }
    public enum WritingMode : byte
    {
        Horizontal = 0,
        Vertical = 1,
        Rotate270 = 2,
    }

    public enum CalendarType : byte
    {
        Gregorian = 0,
        GregorianArabic = 1,
        GregorianMiddleEastFrench = 2,
        GregorianTransliteratedEnglish = 3,
        GregorianTransliteratedFrench = 4,
        GregorianUSEnglish = 5,
        Hebrew = 6,
        Hijri = 7,
        Japanese = 8,
        Korean = 9,
        Julian = 10,
        Taiwan = 11,
        ThaiBuddist = 12,
    }
    public enum NumeralVariantType
    {
        Default = 1,
        Dig01234567890 = 2,
        Traditional = 3,
        SimplifiedNumberFormat = 4,
        TraditionalNumberFormat = 5,
        WideVersionsOfRegularDigits = 6,
        KoNumeralLanguages = 7
    }

    public enum MarkupType : byte
    {
        None = 0,
        HTML = 1,
        RTF = 2
    }

    public enum ListType : byte
    {
        None = 0,
        Numbered = 1,
        Bulleted = 2
    }

    public enum ByteBool : byte
    {
        False = 0,
        True = 1,
    }

    public enum ShapeType : byte
    {
        Rectangle = 0,
        Polygon = 1,
        Circle = 2,
    }

    public enum SizingType : byte
    {
        AutoSize = 0,
        Fit = 1,
        FitProportional = 2,
        Clip = 3,
    }

    public enum RplSizeType
    {
        pt = 0,
        pc = 1,
        inch = 2,
        mm = 3,
        cm = 4,
    }
#pragma warning restore 1591
    #endregion enums

    /// <summary>
    /// Base of the RPL records that <see cref="CreateRplRec"/> creates.
    /// </summary>
    public abstract class RplRec
    {
    }
}
