/*
 * Reads one PDF object lazily: each object records its location in the document (or in an object
 * stream) and parses its value and raw stream bytes only on first use. Dictionary entries can then
 * be fetched by key, with references followed when a dictionary, list, or string is wanted.
 * GetStreamData decrypts the raw bytes through the owning parser and then runs them through each
 * /Filter in order, using the decoders defined here (Flate, LZW, ASCII85, ASCIIHex, RunLength,
 * CCITT fax, JBIG2, plus PNG/TIFF predictors). Parse errors go to the parser's error callback
 * instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using C1.C1Zip;
using C1.Win.Interop;

namespace C1.PdfImport
{
    /// <summary>
    /// PDF object represents the element within PDF document content.
    /// </summary>
    public class PdfObject
    {
        #region Object graph

        /// <summary>
        /// Owning parser, which supplies the document stream, tokenizer, decryption and error
        /// callback; it is null for instances built with the public constructor, and then Load does
        /// nothing.
        /// </summary>
        private PdfParser _parser;
        /// <summary>
        /// Parsed value cache; Load skips parsing while it is non-null, so setting it through
        /// Content or clearing it in ClearContent controls whether the object is read again.
        /// </summary>
        private Object _content;
        /// <summary>
        /// Raw stream bytes exactly as stored in the file, still encrypted and encoded;
        /// GetStreamData decrypts and decodes a fresh copy on every call.
        /// </summary>
        internal Byte[] _streamData;
        /// <summary>
        /// Passed to the parser's Decrypt call; it is only changed when Load is called with an
        /// explicit value.
        /// </summary>
        private Boolean _isXRefObject;
        /// <summary>
        /// Copied from the parser at construction, so both the parse errors caught in Load and the
        /// errors raised by the LZW decoder reach the same handler.
        /// </summary>
        private Action<Object, ParsingErrorEventArgs> _parsingErrorAction;

        /// <summary>
        /// Fallback parent used by GetResource when the dictionary has no /Parent, so an XObject
        /// can inherit the resources of the page that uses it.
        /// </summary>
        internal PdfObject PageParentForXObject;

        #endregion

        /// <summary>
        /// Initializes an instance.
        /// </summary>
        public PdfObject()
        {
        }

        /// <summary>
        /// Offset starts at -1, meaning "not located"; Load does nothing until the parser assigns a
        /// real offset or an ObjStm.
        /// </summary>
        internal PdfObject(PdfParser parser, Int32 id, Int32 generation)
        {
            _parser = parser;
            ID = id;
            Generation = generation;
            Offset = -1;
            _parsingErrorAction = parser.ParsingErrorAction;
        }

        /// <summary>
        /// Clears content previously loaded from PDF document binary data.
        /// </summary>
        /// <remarks>
        /// This can free up some memory.
        /// </remarks>
        public void ClearContent()
        {
            // Because Load only parses while _content is null, the next access to Content or
            // GetStreamData reads the object from the document again.
            _streamData = null;
            _content = null;
        }

        /// <summary>
        /// Identifier of the PdfObject element within parent PdfParser.
        /// </summary>
        public Int32 ID { get; set; }

        /// <summary>
        /// Generation of the PdfObject within parent PdfParser.
        /// </summary>
        public Int32 Generation { get; set; }

        /// <summary>
        /// Offset of the element within PDF document binary data.
        /// </summary>
        public Int32 Offset { get; set; }

        /// <summary>
        /// When true, GetStreamData returns the stored bytes untouched, skipping both decryption
        /// and filter decoding.
        /// </summary>
        internal Boolean Decrypted { get; set; }

        /// <summary>
        /// The object stream this object was read from; <see cref="Offset"/> then lies within its decoded data.
        /// </summary>
        internal PdfObject ObjStm { get; set; }

        /// <summary>
        /// Content of the element.
        /// </summary>
        public Object Content
        {
            get
            {
                // Every read goes through Load, which returns at once once _content is set, so
                // only the first access costs a parse.
                Load();
                return _content;
            }
            set
            {
                _content = value;
            }
        }

        /// <summary>
        /// Content of the element as dictionary - if the PdfObject represents a dictionary.
        /// </summary>
        /// <remarks>
        /// Returns NULL if PdfObject does not represent a dictionary.
        /// </remarks>
        public Dictionary<String, Object> Dictionary
        {
            // Reading this triggers a load; a stream object yields its stream dictionary, because
            // Load stores the dictionary as content and the bytes separately.
            get { return Content as Dictionary<String, Object>; }
        }

        /// <summary>
        /// Gets raw element data by key.
        /// </summary>
        /// <param name="key">Element key.</param>
        /// <returns>The element data or null.</returns>
        public Object GetValue(String key)
        {
            Object data = null;
            var dictionary = Dictionary;
            if (dictionary != null)
            {
                // The value is returned as stored, so an indirect reference comes back as a
                // PdfObject; callers use Dereference, AsDict or AsList to follow it.
                dictionary.TryGetValue(key, out data);
            }
            return data;
        }

        /// <summary>
        /// Gets sub-element (which is a PdfObject) by key.
        /// </summary>
        /// <param name="key">Element key.</param>
        /// <returns>
        /// The element data as PdfObject or null (if the element does not exist or it is not a PdfObject).
        /// </returns>
        public PdfObject GetPdfObject(String key)
        {
            return GetValue(key) as PdfObject;
        }

        /// <summary>
        /// Gets sub-element as dictionary.
        /// </summary>
        /// <param name="key">Element key.</param>
        /// <returns>
        /// The element data as dictionary or null (if the element does not exist or it is not a dictionary).
        /// </returns>
        public Dictionary<String, Object> GetDictionary(String key)
        {
            var data = GetValue(key);
            return AsDict(data);
        }

        /// <summary>
        /// Gets resource dictionary data by key.
        /// </summary>
        public Dictionary<String, Object> GetResource(String key)
        {
            // Walks up the inheritance chain: this object's /Resources first, then /Parent, then
            // PageParentForXObject, returning the first ancestor that has the key. For example, a
            // page with no /Font entry gets the /Font dictionary of its page-tree node.
            PdfObject res = this;
            while (true)
            {
                // items in "Resources" dict
                var resources = res.GetDictionary("/Resources");
                Object buff;
                if (resources != null && resources.TryGetValue(key, out buff)) 
                {
                    return AsDict(buff);
                }
                // from parent resources
                var parent = res.GetPdfObject("/Parent");
                if (parent == null)
                {
                    // Only consulted when there is no /Parent entry, so a real page-tree parent
                    // takes priority.
                    parent = res.PageParentForXObject;
                }
                if (parent == null)
                {
                    break;
                }
                res = parent;
            }
            return null;
        }

        /// <summary>
        /// Gets list below the element.
        /// </summary>
        /// <param name="key">Element key.</param>
        /// <returns>
        /// The element data as list or null of no such list exists.
        /// </returns>
        public List<Object> GetList(String key)
        {
            var data = GetValue(key);
            return AsList(data);
        }

        #region Static methods

        /// <summary>
        /// Follows at most one level of indirection: a PdfObject is replaced by its loaded content,
        /// and anything else passes through unchanged.
        /// </summary>
        internal static List<Object> AsList(Object obj)
        {
            return Dereference(obj) as List<Object>;
        }

        internal static Object Dereference(Object obj)
        {
            var o = obj as PdfObject;
            if (o == null)
                return obj;

            return o.Content;
        }

        internal static Dictionary<String, Object> AsDict(Object obj)
        {
            return Dereference(obj) as Dictionary<String, Object>;
        }

        /// <summary>
        /// The value must resolve to a list of at least six numbers, because indexing past the end
        /// throws; each entry is parsed from its ToString text.
        /// </summary>
        internal static Matrix AsMatrix(Object obj)
        {
            var mx = AsList(obj);
            return new Matrix(
                Util.ParseDouble(mx[0].ToString()),
                Util.ParseDouble(mx[1].ToString()),
                Util.ParseDouble(mx[2].ToString()),
                Util.ParseDouble(mx[3].ToString()),
                Util.ParseDouble(mx[4].ToString()),
                Util.ParseDouble(mx[5].ToString()));
        }

        #endregion

        #region Convience methods - string and int

        /// <summary>
        /// Gets element value as string.
        /// </summary>
        /// <param name="key">Element key.</param>
        /// <returns>The element value.</returns>
        public String GetString(String key)
        {
            var data = Dereference(GetValue(key));
            // Byte-array string literals are turned into text through PdfEncoding, while names and
            // other tokens are already strings; any other type becomes null before unquoting.
            var item = data is Byte[] ? PdfEncoding.GetString((Byte[]) data) : (data as String);
            return PdfParser.UnquoteString(item);
        }

        /// <summary>
        /// Gets element value as integer.
        /// </summary>
        /// <param name="key">Element key.</param>
        /// <returns>The element value.</returns>
        public Int32 GetInt(String key)
        {
            var value = GetString(key);
            // Int32.Parse throws if the text is missing or not an integer, so use GetValue instead
            // when the key may be absent.
            return Int32.Parse(value);
        }

        #endregion

        #region Data loader & extractor

        /// <summary>
        /// Gets data of the stream held by PDF object.
        /// </summary>
        /// <returns>data of the stream.</returns>
        /// <remarks>
        /// Depending on the element PdfObject is representing this may return:
        /// 1. NULL (if PdfObject is not a PDF Stream).
        /// 2. Empty byte array (if the stream is empty or it could not be decoded)
        /// </remarks>
        public Byte[] GetStreamData()
        {
            // Load fills _streamData only when the object is followed by a "stream" keyword, so
            // non-stream objects and empty streams both reach the empty-array return.
            Load();
            var data = _streamData;
            if (data == null || data.Length == 0)
            {
                return new Byte[0];
            }
            // Marks bytes that already hold final data, which are not processed again.
            if (Decrypted)
            {
                return data;
            }

            // Decryption comes before any filter, because filters operate on the plaintext that
            // was encoded.
            data = _parser.Decrypt(data, ID, Generation, _isXRefObject);
            // /DP is the abbreviated key form of /DecodeParms; either may be a single dictionary,
            // an array, or a reference.
            var decodeParams = GetValue("/DecodeParms") ?? GetValue("/DP");
            var filter = GetString("/Filter");
            // A single filter name arrives here as a string; an array of filters does not yield a
            // string, so it falls through to the else branch.
            if (filter != null)
            {
                data = Decode(filter, Dereference(decodeParams) as Dictionary<string, Object>, data);
            }
            else
            {
                // The filter array may be written inline or as a reference to an array object, so
                // both forms are unwrapped.
                var value = GetValue("/Filter");
                List<Object> filters = null;
                if (value is PdfObject)
                {
                    if ((value as PdfObject).Content is List<object>)
                    {
                        filters = (value as PdfObject).Content as List<object>;
                    }
                }
                else
                {
                    filters = value as List<Object>;
                }
                if (filters != null)
                {
                    // Parameters pair with filters by position only when /DecodeParms is a direct
                    // array, which must then have at least as many entries as there are filters;
                    // otherwise every filter gets null parameters.
                    var decodeParms = decodeParams as List<Object>;
                    if (decodeParms == null)
                    {
                        for (var i = 0; i < filters.Count; i++)
                        {
                            data = Decode(filters[i] as String, null, data);
                        }
                    }
                    else
                    {
                        for (var i = 0; i < filters.Count; i++)
                        {
                            // Filters are applied in array order, each taking the previous one's
                            // output; with [/A85 /FlateDecode] the ASCII85 text is decoded first
                            // and the result is then inflated.
                            data = Decode(filters[i] as String, Dereference(decodeParms[i]) as Dictionary<string, object>, data);
                        }
                    }
                }
            }

            return data;
        }

        /// <summary>
        /// Applies one named filter and returns the new bytes; unrecognised filter names return the
        /// input unchanged. contentDic lets a caller supply the image dictionary that CCITT
        /// decoding reads its size from.
        /// </summary>
        internal Byte[] Decode(String filter, Dictionary<String, Object> decodeParms, Byte[] data, Dictionary<String, Object> contentDic = null)
        {
            if (filter == "/FlateDecode")
            {
                // skip the zlib header
                using (var ms = new MemoryStream(data, 2, data.Length - 2))
                {
                    using (var zr = new C1ZStreamReader(ms, false, false))
                    {
                        using (var dest = new MemoryStream())
                        {
                            Util.CopyTo(zr, dest);
                            data = dest.ToArray();
                        }
                    }
                }
                // Predictor undoing runs only after inflation and only when parameters exist; a
                // /Predictor of 1 or any value other than 2 or 10–15 leaves the data as it is.
                if (decodeParms != null)
                {
                    data = DecodePredictor(data, decodeParms);
                }

            }
            // LZW output likewise passes through the predictor stage when parameters are present.
            if (filter == "/LZWDecode")
            {
                using (var ms = new MemoryStream())
                {
                    var lzwd = new LZWDecoder(Parser.ParsingErrorAction);
                    lzwd.Decode(data, ms);
                    data = ms.ToArray();
                }
                if (decodeParms != null)
                {
                    data = DecodePredictor(data, decodeParms);
                }
            }
            else if (filter == "/A85" || filter == "/ASCII85Decode")
            {
                using (var ms = new MemoryStream(data))
                {
                    data = ASCII85Decode(ms);
                }
            }
            else if (filter == "/AHx" || filter == "/ASCIIHexDecode")
            {
                data = ASCIIHexDecode(data);
            }
            else if (filter == "/CCITTFaxDecode" || filter == "/CCF")
            {
                //Bitmaps
                if (contentDic != null)
                {
                    // Uses the caller's dictionary when one is given, for data whose /Width and
                    // /Height do not belong to this object.
                    data = CCITTFaxDecode(contentDic, data);
                }
                else
                {
                    // Otherwise this object's own dictionary supplies /Width, /Height and the
                    // decode parameters.
                    data = CCITTFaxDecode(Content as Dictionary<string, object>, data);
                }
            }
            else if (filter == "/DCTDecode")
            {
                //Bitmaps
                Object obj = GetValue("/ColorSpace") ?? GetValue("/CS");
                Dictionary<String, Object> colorSpace = GetResource("/ColorSpace");
                if (obj is string && colorSpace != null)
                {
                    colorSpace.TryGetValue(obj as String, out obj);
                }
                obj = AsList(obj);
            }
            else if (filter == "/JBIG2Decode")
            {
                //Bitmaps
                data = JBIG2Decode(decodeParms, data);
            }
            else if (filter == "/RunLengthDecode" || filter == "/RL")
            {
                // Abbreviated and full filter names are treated the same here, as they are for
                // ASCII85, ASCIIHex and CCITT.
                data = RunLengthDecode(data);
            }
            return data;
        }

        /// <summary>
        /// Runs the JBIG2 decoder, loading the shared global segments from /JBIG2Globals when
        /// present; that value may be a stream object whose decoded data is used, or raw bytes. Any
        /// exception is swallowed and the still-encoded input is returned.
        /// </summary>
        internal static Byte[] JBIG2Decode(Dictionary<String, Object> decodeParms, Byte[] data)
        {
            try
            {
                var decoder = new org.jpedal.jbig2.JBIG2Decoder();
                if (decodeParms != null)
                {
                    object globals = null;
                    decodeParms.TryGetValue("/JBIG2Globals", out globals);
                    if (globals != null)
                    {
                        if (globals is PdfObject)
                        {
                            decoder.GlobalData = (globals as PdfObject).GetStreamData();                            
                        }
                        else if (globals is byte[])
                        {
                            decoder.GlobalData = globals as byte[];
                        }
                    }
                }
                data = decoder.decodeJBIG2(data);
            }
            catch (Exception)
            {
            }
            return data;
        }

        private Byte[] GetDefaultData(Byte[][,] raster, int width, int height)
        {
            var retVal = new byte[width*height*raster.Length];
            var index = 0;
            for (var y = 0; y < height; y++)
            {
                for (var x = 0; x < width; x++)
                {
                    for (var z = 0; z < raster.Length; z++)
                    {
                        retVal[index++] = raster[z][x, y];
                    }
                }
            }
            return retVal;
        }

        private Byte[] GetCMYKData(Byte[][,] raster, int width, int height)
        {
            var retVal = new byte[width * height * 4];
            int index = 0;
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    byte c = raster[0][x, y];
                    byte m = raster[1][x, y];
                    byte k = raster[2][x, y];
                    byte unk = raster[3][x, y];
                    c = (byte)(255 - c); // make 255 saturated
                    m = (byte)(255 - m); // make 255 saturated
                    k = (byte)(255 - k); // make 255 saturated
                    retVal[index++] = c;
                    retVal[index++] = m;
                    retVal[index++] = k;
                    retVal[index++] = unk;
                }
            }
            return retVal;
        }

        private Byte[] GetRGBData(Byte[][,] raster, int width, int height)
        {
            var retVal = new byte[width * height * 3];
            var index = 0;
            for (var y = 0; y < height; y++)
            {
                for (var x = 0; x < width; x++)
                {
                    var r = raster[0][x, y];
                    var g = raster[1][x, y];
                    var b = raster[2][x, y];
                    retVal[index++] = r;
                    retVal[index++] = g;
                    retVal[index++] = b;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Converts stream data compressed using ASCII85 to a uncompressed data.
        /// </summary>
        /// <param name="inp">Compressed input stream.</param>
        /// <returns>Uncompressed data.</returns>
        public static Byte[] ASCII85Decode(Stream inp)
        {
            // Decodes base-85 text: each group of five digits ('!' = 0 to 'u' = 84) becomes one
            // 32-bit big-endian value. A 'z' between groups stands for four zero bytes, whitespace
            // and NUL are ignored, and '~' (the start of the end marker) or end of input stops
            // decoding.
            using (var dest = new MemoryStream()) 
            {
                int state = 0;
                int[] chn = new int[5];
                while (true)
                {
                    int ch = inp.ReadByte();
                    if (ch == -1 || ch == '~')
                        break;
                    if (ch == 0 || Char.IsWhiteSpace((char) ch))
                        continue;
                    // 'z' is honoured only at a group boundary; inside a partial group it fails
                    // the range check below and throws.
                    if (ch == 'z' && state == 0)
                    {
                        dest.WriteByte(0);
                        dest.WriteByte(0);
                        dest.WriteByte(0);
                        dest.WriteByte(0);
                        continue;
                    }
                    if ((ch < '!') || (ch > 'u'))
                        throw new ArgumentException("Illegal character in ASCII85decode");
                    // Digits are stored as offsets from '!', so "!!!!!" decodes to four zero
                    // bytes.
                    chn[state] = ch - '!';
                    ++state;
                    if (state != 5)
                        continue;
                    state = 0;
                    int r = 0;
                    // A group can reach 85^5 − 1, which exceeds Int32.MaxValue, but the result
                    // wraps and each byte cast keeps only the low 8 bits, so the four output bytes
                    // stay correct.
                    for (int k = 0; k < 5; ++k)
                        r = r*85 + chn[k];

                    dest.WriteByte((byte) (r >> 24));
                    dest.WriteByte((byte) (r >> 16));
                    dest.WriteByte((byte) (r >> 8));
                    dest.WriteByte((byte) r);
                }
                // A final group of n digits (2 to 4) yields n−1 bytes: the missing positions are
                // filled with the value 85, so the partial group is padded before its leading
                // bytes are taken. A single leftover digit produces nothing.
                int tail = 0;
                if (state == 2)
                {
                    tail = chn[0]*85*85*85*85 + chn[1]*85*85*85 + 85*85*85 + 85*85 + 85;
                    dest.WriteByte((byte) (tail >> 24));
                }
                else if (state == 3)
                {
                    tail = chn[0]*85*85*85*85 + chn[1]*85*85*85 + chn[2]*85*85 + 85*85 + 85;
                    dest.WriteByte((byte) (tail >> 24));
                    dest.WriteByte((byte) (tail >> 16));
                }
                else if (state == 4)
                {
                    tail = chn[0]*85*85*85*85 + chn[1]*85*85*85 + chn[2]*85*85 + chn[3]*85 + 85;
                    dest.WriteByte((byte) (tail >> 24));
                    dest.WriteByte((byte) (tail >> 16));
                    dest.WriteByte((byte) (tail >> 8));
                }
                return dest.ToArray();
            }
        }

        /// <summary>
        /// Converts stream data compressed using ASCII Hex to a uncompressed data.
        /// </summary>
        /// <param name="data">Compressed stream data.</param>
        /// <returns>Uncompressed data.</returns>
        public static Byte[] ASCIIHexDecode(Byte[] data)
        {
            // Decodes pairs of hex digits into bytes, stopping at '>' and skipping PDF whitespace;
            // any other non-hex character throws.
            MemoryStream outp = new MemoryStream();
            Boolean first = true;
            var high = 0;
            for (var i = 0; i < data.Length; i++)
            {
                var ch = data[i] & 0xff;
                if (ch == '>')
                    break;
                if (isWhitespace(ch))
                    continue;
                var n = getHex(ch);
                if (n == -1)
                    throw new Exception("Illegal character in ASCIIHexDecode.");
                // first toggles between the high and low nibble of the byte being built, and a
                // byte is written only when its low nibble arrives.
                if (first)
                    high = n;
                else
                    outp.WriteByte((byte) ((high << 4) + n));
                first = !first;
            }
            // An odd digit count pads the last nibble with zero, so "A>" decodes to 0xA0.
            if (!first)
                outp.WriteByte((byte)(high << 4));
            return outp.ToArray();
        }

        /// <summary>
        /// The six PDF whitespace characters: NUL, tab, line feed, form feed, carriage return and
        /// space.
        /// </summary>
        public static Boolean isWhitespace(Int32 ch)
        {
            return ch == 0 || ch == 9 || ch == 10 || ch == 12 || ch == 13 || ch == 32;
        }

        /// <summary>
        /// Returns the nibble value of an ASCII hex digit in either case, or -1 so callers can
        /// reject the character.
        /// </summary>
        public static Int32 getHex(Int32 v)
        {
            if (v >= '0' && v <= '9')
                return v - '0';
            if (v >= 'A' && v <= 'F')
                return v - 'A' + 10;
            if (v >= 'a' && v <= 'f')
                return v - 'a' + 10;
            return -1;
        }

        /// <summary>
        /// Converts stream data compressed using Run Length Encoding to a uncompressed data.
        /// </summary>
        /// <param name="data">Compressed input stream.</param>
        /// <returns>Uncompressed data.</returns>
        public static Byte[] RunLengthDecode(Byte[] data)
        {
            // Decodes PDF run-length data as a series of length bytes, each followed by its
            // payload.
            MemoryStream outp = new MemoryStream();
            int dupCount = -1;
            for (var i = 0; i < data.Length; i++)
            {
                byte b = data[i];
                dupCount = b;
                // A length of 128 is the end-of-data marker and stops decoding, even if bytes
                // follow.
                if (dupCount == 0x80)
                    break;
                // Values 0 to 127 introduce a literal run of length+1 bytes, so 2 copies the next
                // three bytes; a run cut short by end of input copies what remains.
                if (dupCount <= 127)
                {
                    int bytes2Copy = dupCount + 1;
                    for (int j = 0; j < bytes2Copy; j++)
                    {
                        i++;
                        if (i >= data.Length)
                            break;
                        outp.WriteByte(data[i]);
                    }
                }
                else
                {
                    i += 1;
                    if (i < data.Length)
                    {
                        var repeatedValue = data[i];
                        // Values 129 to 255 repeat the single next byte 257−length times, so 0xFE
                        // (254) writes it three times.
                        var times = 257 - (dupCount & 0xff);
                        for (int j = 0; j < times; j++)
                        {
                            outp.WriteByte(repeatedValue);
                        }
                    }
                }
            }
            return outp.ToArray();
        }

        /// <summary>
        /// Decodes a CCITT Group 3/4 fax bitmap into packed 1-bit rows. Width defaults to 1728 and
        /// height to 0 when absent, while /Columns and /Rows in the decode parameters override
        /// them. Both the full and abbreviated key forms are read, and indirect values are
        /// dereferenced.
        /// </summary>
        public static Byte[] CCITTFaxDecode(Dictionary<string, object> dict, Byte[] data)
        {
            int width = 1728;
            object value = null;
            if (dict.TryGetValue("/Width", out value))
            {
                if (value is PdfObject)
                {
                    value = (value as PdfObject).Content.ToString();
                }
                width = Int32.Parse(value.ToString());
            }
            else if (dict.TryGetValue("/W", out value))
            {
                if (value is PdfObject)
                {
                    value = (value as PdfObject).Content.ToString();
                }
                width = Int32.Parse(value.ToString());
            }
            int height = 0;
            value = null;
            if (dict.TryGetValue("/Height", out value))
            {
                if (value is PdfObject)
                {
                    value = (value as PdfObject).Content.ToString();
                }
                height = Int32.Parse(value.ToString());
            }
            else if (dict.TryGetValue("/H", out value))
            {
                if (value is PdfObject)
                {
                    value = (value as PdfObject).Content.ToString();
                }
                height = Int32.Parse(value.ToString());
            }
            // k picks the coding scheme: 0 is Group 3 one-dimensional, positive is Group 3
            // two-dimensional, and negative is Group 4.
            var k = 0;
            var columns = -1;
            var rows = -1;
            var blackIs1 = false;
            var encodedByteAlign = false;
            value = null;
            Dictionary<String,Object> decodeParms = null;
            if (dict.TryGetValue("/DecodeParms", out value))
            {
                decodeParms = Dereference(value) as Dictionary<String, Object>;
            }
            else if (dict.TryGetValue("/DP", out value))
            {
                decodeParms = Dereference(value) as Dictionary<String, Object>;
            }
            // When the parameters are an array, only its first entry is used.
            if (decodeParms == null && value is List<object>)
            {
                decodeParms = (value as List<object>)[0] as Dictionary<String, Object>;//partially support
            }
            if (decodeParms != null)
            {
                // int.TryParse and bool.TryParse leave the defaults in place (k = 0, false) when
                // the text does not parse; a failed parse resets the out variable to 0 or false.
                if (decodeParms.TryGetValue("/K", out value)) int.TryParse(value.ToString(), out k);
                if (decodeParms.TryGetValue("/BlackIs1", out value)) bool.TryParse(value.ToString(), out blackIs1);
                if (decodeParms.TryGetValue("/EncodedByteAlign", out value)) bool.TryParse(value.ToString(), out encodedByteAlign);
                if (decodeParms.TryGetValue("/Columns", out value))
                {
                    if (value is PdfObject)
                    {
                        int.TryParse((value as PdfObject).Content.ToString(), out columns);
                    }
                    else
                    {
                        int.TryParse(value.ToString(), out columns);
                    }
                }
                if (decodeParms.TryGetValue("/Rows", out value))
                {
                    if (value is PdfObject)
                    {
                        int.TryParse((value as PdfObject).Content.ToString(), out rows);
                    }
                    else
                    {
                        int.TryParse(value.ToString(), out rows);
                    }
                }
            }
            // Parameters left at -1 fall back to the image dictionary's size.
            if (columns == -1) columns = width;
            if (rows == -1) rows = height;
            if (columns <= 0 || rows < 0)
                PdfParser.Throw("invalid CCITTFax image size");
            // Each row is padded to whole bytes, so 1728 columns give (1728+7)>>3 = 216 bytes; the
            // product is checked in 64 bits so that a huge row count throws instead of overflowing
            // the buffer size.
            var byteWidth = (int)(((long)columns + 7) >> 3);
            long dataLength64 = (long)rows * byteWidth;
            if (dataLength64 > Int32.MaxValue)
                PdfParser.Throw("invalid CCITTFax image size");
            int dataLength = (int)dataLength64;
            byte[] retVal = new byte[dataLength];
            // The first argument sets the decoder's fill order; columns and rows fix the output
            // geometry.
            var dec = new CCITTFaxDecoder(1, columns, rows);
            dec.setAlign(encodedByteAlign);
            try
            {
                // Each mode decodes every row into retVal starting at byte 0 of the input.
                if (k == 0)
                {
                    dec.decodeT41D(retVal, data, 0, rows);
                }
                else if (k > 0)
                {
                    dec.decodeT42D(retVal, data, 0, rows);
                }
                else if (k < 0)
                {
                    dec.decodeT6(retVal, data, 0, rows);
                }
            }
            catch (Exception)
            {
                
                // If the selected mode throws, decoding restarts on a cleared buffer as Group 4; a
                // second failure keeps whatever partial rows were written.
                retVal = new byte[dataLength];
                try
                {
                    dec.decodeT6(retVal, data, 0, rows);
                }
                catch (Exception)
                {
                    //ignore
                }
            }
            // Unless /BlackIs1 is true, every bit is inverted.
            if(!blackIs1)
            { 
                for(var i=0; i < retVal.Length; i++)
                {
                    retVal[i] =(byte)~retVal[i];
                }
            }

            return retVal;
        }

        /// <summary>
        /// RC4 stream cipher: PrepareKey runs the key schedule over the 256-byte permutation, and
        /// Encrypt XORs data with the generated keystream. Because it is XOR, the same call both
        /// encrypts and decrypts, and the state carries on across calls, so one key must be
        /// prepared before each independent message.
        /// </summary>
        internal class RC4Encryption
        {
            private Int32 _x;
            private Int32 _y;
            private Byte[] _state = new Byte[256];

            public void PrepareKey(Byte[] key)
            {
                PrepareKey(key, 0, key.Length);
            }

            /// <summary>
            /// Resets the permutation to the identity and both indices to zero, then mixes in key
            /// bytes off..off+len−1, reusing them cyclically; len must be positive.
            /// </summary>
            public void PrepareKey(Byte[] key, int off, int len)
            {
                int keyIndex = 0;
                int j = 0;
                for (var i = 0; i < 256; ++i)
                    _state[i] = (Byte) i;
                _x = 0;
                _y = 0;
                
                for (var counter = 0; counter < 256; ++counter)
                {
                    j = (key[(keyIndex + off)] + _state[counter] + j) & 255;
                    var num = _state[counter];
                    _state[counter] = _state[j];
                    _state[j] = num;
                    keyIndex = (keyIndex + 1) % len;
                }
            }

            public void Encrypt(Byte[] dataIn, Int32 off, Int32 len, Byte[] dataOut, Int32 offOut)
            { 
                var length = len + off;
                for (var index = off; index < length; ++index)
                {
                    _x = _x + 1 & 255;
                    _y = _state[_x] + _y & 255;
                    var num = _state[_x];
                    _state[_x] = _state[_y];
                    _state[_y] = num;
                    // The keystream byte is the state entry indexed by the sum of the two swapped
                    // entries, mod 256.
                    dataOut[index - off + offOut] = (byte) (dataIn[index] ^ _state[_state[_x] + _state[_y] & 255]);
                }
            }

            public void Encrypt(Byte[] data, Int32 off, Int32 len)
            {
                Encrypt(data, off, len, data, off);
            }

            public void Encrypt(Byte[] dataIn, Byte[] dataOut)
            {
                Encrypt(dataIn, 0, dataIn.Length, dataOut, 0);
            }

            public void Encrypt(Byte[] data)
            {
                Encrypt(data, 0, data.Length, data, 0);
            }

            /// <summary>
            /// Writes the keystream output into a new array, leaving the input array unchanged.
            /// </summary>
            public Byte[] Decrypt(Byte[] data)
            {
                using (var outp = new MemoryStream())
                {
                    var data1 = new Byte[data.Length];
                    Encrypt(data, 0, data.Length, data1, 0);
                    if (data1 != null)
                        outp.Write(data1, 0, data1.Length);
                    return outp.ToArray();
                }
            }
        }

        /// <summary>
        /// Undoes the predictor encoding that may follow Flate or LZW compression, driven by
        /// /Predictor, /Colors, /BitsPerComponent and /Columns (defaults 1, 1, 8, 1).
        /// </summary>
        internal static class Predictor
        {
            internal static Byte[] Decode(Byte[] data, Dictionary<String, Object> decodeParameters)
            {
                Object obj;

                var predictor = 1;
                if (decodeParameters.TryGetValue("/Predictor", out obj))
                {
                    predictor = Int32.Parse(obj.ToString());
                }
                var colors = 1;
                if (decodeParameters.TryGetValue("/Colors", out obj))
                {
                    colors = Int32.Parse(obj.ToString());
                }
                var bpc = 8;
                if (decodeParameters.TryGetValue("/BitsPerComponent", out obj))
                {
                    bpc = Int32.Parse(obj.ToString());
                }
                var columns = 1;
                if (decodeParameters.TryGetValue("/Columns", out obj))
                {
                    columns = Int32.Parse(obj.ToString());
                }
                // Value 2 selects the TIFF horizontal predictor, and 10–15 select PNG, where each
                // row carries its own filter tag, so the exact value in that range does not
                // matter.
                switch (predictor)
                {
                    case 2:
                        return TiffPredictor(data, colors, columns);
                    case 10: // PNG None
                    case 11: // PNG Sub
                    case 12: // PNG Up
                    case 13: // PNG Average
                    case 14: // PNG Paeth
                    case 15: // PNG Optimum
                        return PngPredictor(data, columns, colors, bpc);

                    default:
                        return data;
                }
            }

            /// <summary>
            /// Reverses horizontal differencing in place, one byte per component: each byte from
            /// the second pixel onward gets the byte one pixel to its left added. The row count is
            /// the data length divided by columns×colors, so bits per component is not taken into
            /// account.
            /// </summary>
            private static Byte[] TiffPredictor(Byte[] data, Int32 colors, Int32 columns)
            {
                var rowSize = data.Length/(columns*colors);
                for (var i = 0; i < rowSize; i++)
                {
                    // Index of the first component of the second pixel in row i; for 3 colours and
                    // 10 columns, row 1 starts adding at byte 3×11 = 33.
                    var k = colors*(i*columns + 1);
                    for (var j = colors; j < columns*colors; j++)
                    {
                        data[k] = (Byte) (data[k] + data[k - colors]);
                        k++;
                    }
                }
                return data;
            }

            /// <summary>
            /// Splits the data into rows of ceil(columns×colors×bpc/8) bytes, each preceded by one
            /// PNG filter tag, undoes that row's filter and joins the rows without their tags. For
            /// example, 5 columns × 1 colour × 8 bits give 5-byte rows read as 6 input bytes.
            /// </summary>
            private static Byte[] PngPredictor(Byte[] data, Int32 columns, Int32 colors, Int32 bpc)
            {
                var arrList = new List<Byte[]>();
                var rowSize = columns*colors*bpc;
                rowSize = (Int32) Math.Ceiling(rowSize/8D);
                Byte[] prevRow = null;
                Byte[] scanLine = null;
                var memoryStream = new MemoryStream(data);
                // A trailing fragment shorter than a whole tagged row is dropped.
                while (memoryStream.Length - memoryStream.Position >= rowSize + 1)
                {
                    // Tag 0 and any unknown tag leave the row as read.
                    var typeTag = memoryStream.ReadByte()&0xff;// tags are in 0-255 for each row.
                    scanLine = new Byte[rowSize];
                    for (var i = 0; i < scanLine.Length; i++)
                    {
                        scanLine[i] = (Byte) memoryStream.ReadByte();
                    }
                    switch (typeTag)
                    {
                        case 1: // Sub
                            doSubLine(scanLine, bpc, colors);
                            break;
                        case 2: // Up
                            doUpLine(scanLine, prevRow);
                            break;
                        case 3: // Average
                            doAverageLine(scanLine, prevRow, bpc, colors);
                            break;
                        case 4: // Paeth
                            doPaethLine(scanLine, prevRow, bpc, colors, rowSize);
                            break;
                        case 0: // None
                        default:
                            break;
                    }
                    arrList.Add(scanLine);
                    // Later rows are reconstructed from this already-decoded row, so the order of
                    // rows matters.
                    prevRow = scanLine;
                }
                var inoutBuffer = new List<Byte>();
                foreach (var b in arrList)
                {
                    inoutBuffer.AddRange(b);
                }
                return inoutBuffer.ToArray();
            }

            /// <summary>
            /// Sub filter: each byte adds the byte bpp positions to its left, where bpp is the
            /// number of whole bytes per pixel, rounded up to at least 1; the first bpp bytes stay
            /// as they are.
            /// </summary>
            internal static void doSubLine(Byte[] curLine, Int32 bitsPerComponent, Int32 colors)
            {
                var bpp = (Int32)Math.Ceiling(bitsPerComponent * colors / 8D);
                for (var i = 0; i < curLine.Length; i++)
                {
                    var j = i - bpp;
                    if (j >= 0)
                    {
                        curLine[i] += curLine[j];
                    }
                }
            }

            /// <summary>
            /// Up filter: adds the byte above; on the first row there is no previous row and the
            /// line is left unchanged.
            /// </summary>
            internal static void doUpLine(Byte[] curLine, Byte[] prevLine)
            {
                if (prevLine == null)
                    return;

                for (var i = 0; i < curLine.Length; i++)
                {
                    curLine[i] += prevLine[i];
                }
            }

            /// <summary>
            /// Average filter: adds the floor of the mean of the left byte and the byte above,
            /// treating either as 0 when it is missing, so left 10 and up 21 add 15.
            /// </summary>
            internal static void doAverageLine(Byte[] curLine, Byte[] prevLine, Int32 bitsPerComponent, Int32 colors)
            {
                var bpp = (Int32) Math.Ceiling(bitsPerComponent*colors/8D);
                for (var i = 0; i < curLine.Length; i++)
                {
                    var row = 0;
                    var up = 0;
                    var j = i - bpp;
                    if (j >= 0)
                    {
                        row = curLine[j] & 0xff;
                    }
                    if (prevLine != null)
                    {
                        up = prevLine[i] & 0xff;
                    }
                    curLine[i] += (Byte) (Math.Floor((row + up)/2D));

                }
            }

            /// <summary>
            /// Paeth filter: the first bpp bytes only add the byte above, and the rest add
            /// whichever of left, up and upper-left is closest to left+up−upperLeft, with ties
            /// preferring left and then up. A missing previous row counts as all zeros.
            /// </summary>
            internal static void doPaethLine(Byte[] curLine, Byte[] prevLine, Int32 bitsPerComponent, Int32 colors, Int32 rowSize)
            {
                if (prevLine == null)
                    prevLine = new Byte[curLine.Length];

                var bpp = (Int32)Math.Ceiling(colors * bitsPerComponent / 8D);
                for (var i = 0; i < bpp; i++)
                {
                    curLine[i] += prevLine[i];
                }
                for (var i = bpp; i < rowSize; i++)
                {
                    int a = curLine[i - bpp] & 0xff;
                    int b = prevLine[i] & 0xff;
                    int c = prevLine[i - bpp] & 0xff;

                    var p = a + b - c;
                    var pa = Math.Abs(p - a);
                    var pb = Math.Abs(p - b);
                    var pc = Math.Abs(p - c);
                    curLine[i] += (Byte) (pa <= pb && pa <= pc ? a : pb <= pc ? b : c);
                }
            }

            internal static Int32 paeth(Int32 left, Int32 up, Int32 upLeft)
            {
                int initial = left + up - upLeft;
                int preLeftDistance = Math.Abs(initial - left);
                int preUpDistance = Math.Abs(initial - up);
                int preUpLeftDistance = Math.Abs(initial - upLeft);

                if (preLeftDistance <= preUpDistance && preLeftDistance <= preUpLeftDistance)
                {
                    return left;
                }
                else if (preUpDistance <= preUpLeftDistance)
                {
                    return up;
                }
                else
                {
                    return upLeft;
                }
            }
        }

        #region Private Methods

        internal PdfParser Parser
        {
            get { return _parser; }
        }

        /// <summary>
        /// Entry point for lazy loading. An explicit isXRefObject is stored even when nothing is
        /// parsed afterwards. Objects inside an object stream are parsed from that stream's decoded
        /// data without an "obj" header; all others are parsed from the document at Offset with the
        /// header.
        /// </summary>
        internal void Load(bool? isXRefObject = null)
        {
            if (isXRefObject.HasValue)
            {
                _isXRefObject = isXRefObject.Value;
            }
            // An object built with the public constructor has no parser and keeps whatever Content
            // was assigned.
            if (Parser == null)
            {
                return;
            }
            // Decoding the container stream is done on every call, so this path checks _content
            // first.
            if (ObjStm != null)
            {
                if (_content == null) Load(new BinaryReader(new MemoryStream(ObjStm.GetStreamData())), false);
                return;
            }
            var br = new BinaryReader(Parser.DocumentStream);
            Load(br, true);
        }

        /// <summary>
        /// Parses the object at Offset through br; nothing happens if content is already present or
        /// the object has no offset. The stream position is saved and restored, so a caller in the
        /// middle of reading the document does not lose its place.
        /// </summary>
        internal void Load(BinaryReader br, Boolean readHeader)
        {
            if (_content != null)
                return;

            if (Offset < 0)
                return;

            var stream = br.BaseStream;
            var position = stream.Position;

            stream.Seek(Offset, SeekOrigin.Begin);

            try
            {
                // The header is "id generation obj". When the first token is not an integer, the
                // stored ID is kept and one more token is read so that parsing stays aligned.
                if (readHeader)
                {
                    var parsedId = -1;
                    var id = -1;
                    if (Int32.TryParse(Parser.GetToken(br), out parsedId))
                        id = parsedId;
                    var generation = Int32.Parse(Parser.GetToken(br));
                    Parser.GetToken(br);
                    if (id > -1)
                        ID = id;
                    else
                        Parser.GetToken(br);
                    Generation = generation;
                }
                // The value is parsed first; a "stream" keyword after it means raw bytes follow,
                // and their length comes from the dictionary just parsed.
                _content = Parser.GetObject(br);
                var str = Parser.GetToken(br);
                if (str == "stream")
                {
                    var dictionary = Dictionary;
                    _streamData = Parser.GetStream(br, dictionary);
                    str = Parser.GetToken(br);
                }
                // Only objects with a header must end in "endobj"; objects inside an object stream
                // have no closing keyword.
                if (readHeader && str != "endobj")
                    PdfParser.Throw("missing 'endobj' token");
            }
            catch (PdfParserException e)
            {
                // Parser and null-argument errors are reported and swallowed. If parsing failed
                // before the value was read, _content stays null and the next access parses again;
                // other exception types propagate.
                if (_parsingErrorAction != null)
                {
                    _parsingErrorAction(this, new ParsingErrorEventArgs(e));
                }
            }
            catch (ArgumentNullException e)
            {
                if (_parsingErrorAction != null)
                {
                    _parsingErrorAction(this, new ParsingErrorEventArgs(e));
                }
            }

            stream.Seek(position, SeekOrigin.Begin);
        }

        /// <summary>
        /// Entry point used by Decode, so the Predictor class is not referenced directly from the
        /// filter code.
        /// </summary>
        internal static Byte[] DecodePredictor(Byte[] data, Dictionary<String, Object> decodeParameters)
        {
            return Predictor.Decode(data, decodeParameters);
        }
        #endregion
        #endregion
    }
}
