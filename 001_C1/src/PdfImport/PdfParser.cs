/*
 * Loads a whole PDF into memory, finds the cross-reference data from the end of the file, and
 * builds an object table keyed by object number, then walks the catalog's page tree and top-level
 * outline chain. The tokenizer methods (GetToken, GetObject, GetDictionary, GetList, GetString,
 * GetHexString, GetStream) take any BinaryReader, so they work on the shared document stream and
 * on in-memory readers over decoded stream data alike. When the trailer or an xref stream names an
 * encryption dictionary, the Encrypt and ID setters check the password once both are known,
 * storing the key bytes that Decrypt later mixes into each object's key. Font encodings are cached
 * per font object, so repeated text decoding reuses one PdfEncoding. Dispose empties the stream,
 * caches and object table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Globalization;

namespace C1.PdfImport
{
	public class PdfParser : IDisposable
	{
		#region fields		
		/// <summary>
		/// Names keep their leading slash because GetToken returns name tokens with it, so these
		/// compare directly against parsed keys and values; the last two constants carry no slash.
		/// </summary>
		internal const String PARENT = "/Parent";
		internal const string SUBTYPE = "/Subtype";
		internal const string MK = "/MK";
		internal const string BC = "/BC";
		internal const string BG = "/BG";
		internal const string WIDGET = "/Widget";
		internal const string HIGHLIGHT = "/Highlight";
		internal const string CARET = "/Caret";
		internal const string TEXT = "/Text";
		internal const string FF = "/Ff";
		internal const string SIGNATURE = "/Sig";
		internal const string FontDescriptor = "/FontDescriptor";
		internal const string DescendantFonts = "/DescendantFonts";
		internal const string CIDSystemInfo = "/CIDSystemInfo";
		internal const string Registry = "/Registry";
		internal const string Ordering = "/Ordering";
		internal const string Identity_H = "/Identity-H";
		internal const string Identity_V = "/Identity-V";
		internal const string _90ms_RKSJ_UCS2 = "90ms-RKSJ";
		internal const string UniJIS_UCS2_HW_H = "UniJIS-UCS2-HW-H";

		/// <summary>
		/// Object numbers taken from an xref stream's /Encrypt and /Root references; -1 means none
		/// is known, so no xref row matches them.
		/// </summary>
		int _encryptID = -1;
		int _catalogID = -1;

		/// <summary>
		/// Every known object keyed by object number. A reference may create an entry before its
		/// xref row is read, and offsets are only assigned while still negative, so the first
		/// offset recorded for a number wins.
		/// </summary>
		Dictionary<Int32, PdfObject> _objects;
		internal List<PdfPage> _pages;
		List<PdfOutlineNode> _outline;

		/// <summary>
		/// Whole file copied into memory; positions stored as object offsets are positions in this
		/// stream.
		/// </summary>
		MemoryStream _stream;
		String _password;

		PdfObject _catalog;
		/// <summary>
		/// Key bytes returned by a successful IsPassword and hashed into every object key by
		/// Decrypt; it stays null until that check succeeds.
		/// </summary>
		byte[] userPassword;
		PdfObject _encrypt;
		List<object> _ID;
		PdfObject _info;
		PdfObject _acroform;

		internal Dictionary<PdfObject, FontObject> FontObjects = new Dictionary<PdfObject, FontObject>();
		internal Dictionary<PdfObject, PdfFont> PdfFonts = new Dictionary<PdfObject, PdfFont>();
		Dictionary<Object, PdfEncoding> _eMap = new Dictionary<Object, PdfEncoding>();
		/// <summary>
		/// Whitespace found right after "startxref"; GetStream consumes up to this many end-of-line
		/// bytes after a "stream" keyword.
		/// </summary>
		string _separator;
		/// <summary>
		/// Offsets of xref sections already read; a false result from Add stops a /Prev chain that
		/// points back to a section already visited.
		/// </summary>
		HashSet<int> _xrefOffsets = new HashSet<int>();
		private bool _fastMode;

		/// <summary>
		/// The constructor substitutes a no-op when no action is given, so GetObject can report
		/// list errors without a caller handler.
		/// </summary>
		internal System.Action<object, ParsingErrorEventArgs> ParsingErrorAction;

		/// <summary>
		/// Built once by Operators.
		/// </summary>
		static Dictionary<string, bool> _ops;
		#endregion

		/// <summary>
		/// The password is checked as soon as both the encryption dictionary and the file ID are
		/// present, whichever of the two setters runs second; a failed check throws
		/// PdfPasswordException and aborts parsing.
		/// </summary>
		internal PdfObject Encrypt
		{
			get
			{
				return _encrypt;
			}
			private set
			{
				_encrypt = value;
				if (_encrypt != null && _ID != null)
				{
					if (!IsPassword(Password))
						throw new PdfPasswordException("incorrect  password");
				}
			}
		}

		public List<object> ID
		{
			get
			{
				return _ID;
			}
			// Mirrors the Encrypt setter: when /Encrypt was read before /ID, this is the
			// assignment that triggers the password check.
			private set
			{
				_ID = value;
				if (_encrypt != null && _ID != null)
				{
					if (!IsPassword(Password))
						throw new PdfPasswordException("incorrect  password");
				}
			}
		}

		public PdfParser() : this(null) { }

		/// <summary>
		/// Password must be given here or set before Parse, because the check runs while the xref
		/// data is read.
		/// </summary>
		public PdfParser(string password,System.Action<object, ParsingErrorEventArgs> action = null)
		{
			this._objects = new Dictionary<int, PdfObject>();
			this._pages = new List<PdfPage>();
			this._outline = new List<PdfOutlineNode>();

			this.ParsingErrorAction = action ?? ((s, e) => { });
			this.Password = password;
		}

		/// <summary>
		/// Fonts are closed and encodings cleared before their dictionaries are emptied, and each
		/// object's content is released before the object table is emptied; afterwards Pages is
		/// empty.
		/// </summary>
		public void Dispose()
		{
			if (_stream != null)
			{
				_stream.Dispose();
				_stream = null;
			}
			_info = null;
			FontObjects.Clear();
			foreach (KeyValuePair<PdfObject, PdfFont> e in PdfFonts)
			{
				if (e.Value != null)
					e.Value.Close();
			}
			PdfFonts.Clear();
			foreach (KeyValuePair<Object, PdfEncoding> e in _eMap)
				e.Value.Clear();
			_eMap.Clear();
			if (_pages != null)
				_pages.Clear();
			foreach (KeyValuePair<Int32, PdfObject> e in _objects)
				e.Value.ClearContent();
			_objects.Clear();
		}
		public void Parse(string fileName)
		{
			// The file is opened read-only and closed once Parse returns, since all its bytes are
			// copied into memory first.
			using (var fs = File.Open(fileName, FileMode.Open, FileAccess.Read))
			{
				Parse(fs);
			}

		}

		/// <summary>
		/// Only Read is called on the source, so it need not be seekable; it is copied in 64 KB
		/// chunks into _stream, and any earlier object table is discarded.
		/// </summary>
		public void Parse(System.IO.Stream stream)
		{
			_objects.Clear();
			_stream = new MemoryStream();
			byte[] buf = new byte[65536];
			int cb;
			for (; ; )
			{
				cb = stream.Read(buf, 0, buf.Length);
				if (cb == 0) break;
				_stream.Write(buf, 0, cb);
			}
			_stream.Flush();
			_stream.Position = 0;

			//remove tailer
			var data = _stream.GetBuffer();
			// GetBuffer returns the backing array, which can be longer than the data, so only the
			// first Length bytes are examined.
			var length = _stream.Length;

			// Trailing zero bytes are dropped, so a file padded with zeros still ends near its
			// "%%EOF" and the last 2000 bytes searched by ReadXRef contain it.
			for (; length > 0 && data[length - 1] == 0; length--)
			{
			}
			_stream.SetLength(length);//remove trailer at end

			var br = new BinaryReader(_stream, Encoding.Default);
			var buffer = br.ReadBytes(8);
			// Empty input returns without error and leaves Pages and Outline empty.
			if (buffer.Length == 0) return;

			//remove leading garbage
			if (buffer[0] == 0xef && buffer[1] == 0xbb && buffer[2] == 0xbf)
			{
				// A three-byte UTF-8 byte order mark is skipped before the header is read.
				br.BaseStream.Position = 3;
				buffer = br.ReadBytes(8);
			}

			string header = Encoding.Default.GetString(buffer, 0, buffer.Length);
			// ReadXRef seeks from the end of the stream, so the reader's current position after
			// the header does not matter.
			ReadXRef(br);

			if (_catalog == null) Throw("invalid file format (can't find catalog)");
			var pages = _catalog.GetPdfObject("/Pages");
			if (pages == null) Throw("invalid file format (can't find pages in catalog)");
			_pages.Clear();

			//get all pages
			GetPages(pages, null);

			//create outline
			_outline.Clear();
			// Top-level outline items are collected by following /First and then each node's Next
			// until it is null.
			var outlines = _catalog.GetValue("/Outlines") as PdfObject;
			if (outlines != null)
			{
				var first = outlines.GetValue("/First") as PdfObject;
				while (first != null)
				{
					var ch = new PdfOutlineNode(this, first.ID);
					_outline.Add(ch);
					first = ch.Next;
				}
			}
		}

		public List<PdfPage> Pages { get { return _pages; } }
		internal List<PdfOutlineNode> Outline { get { return _outline; } }

		public bool FastMode
		{
			get
			{
				return _fastMode;
			}

			set
			{
				_fastMode = value;
			}
		}

		internal MemoryStream DocumentStream { get { return _stream; } }
		internal Dictionary<int, PdfObject> Objects { get { return _objects; } }
		internal PdfObject Info { get { return _info; } }

		#region Parser functions
		// Reads a token from the PDF stream
		internal String GetToken(BinaryReader br)
		{
			// Skip whitespace
			for (; ; )
			{
				var ch = PeekChar(br);
				if (ch < 0) return null;
				if (!Char.IsWhiteSpace((Char)ch)) break;
				ReadChar(br);
			}

			// Comment
			if (PeekChar(br) == '%')
			{
				// Everything up to and including the next line feed is discarded.
				char ch;
				do
				{
					if (PeekChar(br) == -1) break;
					ch = ReadChar(br);
				} while (ch != '\n');
			}

			var sb = new StringBuilder();
			for (; ; )
			{
				var c = PeekChar(br);
				if (c < 0) break; // EOF
				if (c == '[' || c == ']' || c == '(' || c == ')')
				{
					if (sb.Length <= 0)
						return ReadChar(br).ToString();
					else
						break;
				}
				if (c == '<' || c == '>')
				{
					// A bracket after other characters ends the current token, e.g. "abc<" yields
					// "abc", while a second matching bracket completes "<<" or ">>".
					if (sb.Length > 0)
					{
						var peekStr = sb.ToString()[0];
						if (peekStr != c)
							break;
						if (sb.Length == 1)
						{
							sb.Append(ReadChar(br));
							break;
						}
					}
				}
				if (c == '/' && sb.Length > 0) //PDF1.2&3:One or more spaces are required before a '/'
					break;

				var ch = ReadChar(br);
				if (Char.IsWhiteSpace(ch))
				{
					if (ch == '\n')
					{
						if (PeekChar(br) != -1 && PeekChar(br) == 10)
							br.BaseStream.Position = br.BaseStream.Position - 1;
					}
					break;
				}
				sb.Append(ch);
				if (sb.Length == 1)
				{
					if (ch == '<' || ch == '>') // Workaround for << >>
					{
						c = PeekChar(br);
						if (c != ch)
							break;
					}
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Reads tokens until one equals endstring, then steps back byte by byte until the bytes
		/// read backwards spell endstring reversed, which leaves the position at the first byte of
		/// endstring. For "data EI" with endstring "EI", the backward walk collects " ", "I", "E"
		/// and stops on 'E'; the returned bytes run from the starting position up to it, and the
		/// reader ends there.
		/// </summary>
		internal byte[] GetBufferBeforeToken(BinaryReader br, string endstring)
		{
			long initialPosition = br.BaseStream.Position;
			long offset = -1;
			var token = "";
			do
			{
				token = GetToken(br);
				if (token == null) Throw("can't find " + endstring);
			} while (token.StartsWith("/") || token != endstring);

			var reverse = new string(endstring.Reverse().ToArray());
			string reverseString = "";
			do
			{
				br.BaseStream.Position -= 1;
				reverseString += (char)br.PeekChar();
			} while (!reverseString.EndsWith(reverse));
			offset = br.BaseStream.Position;

			if (offset == -1)
			{
				return null;
			}

			var result = new byte[offset - initialPosition];

			br.BaseStream.Position = initialPosition;
			br.BaseStream.Read(result, 0, result.Length);
			return result;
		}

		internal byte[] GetBuffer(BinaryReader br, string end)
		{
			return GetBuffer(br, -1, Encoding.UTF8.GetBytes(end));
		}
		/// <summary>
		/// Collects bytes until the end sequence is seen, count bytes are gathered (count of zero
		/// or less means no limit), or the data ends. Tracing end "ET" over "abET": 'E' matches and
		/// is stored with n becoming 1, then 'T' completes the match, so the one stored 'E' is
		/// removed and "ab" is returned with the reader just past "ET".
		/// </summary>
		internal byte[] GetBuffer(BinaryReader br, int count, byte[] end = null)
		{
			var buffer = new List<byte>();
			int n = 0;
			while (PeekChar(br) > -1)
			{
				var ch = ReadChar(br);
				if (end != null && end.Length > n && (byte)ch == end[n])
				{
					if (n == end.Length - 1)
					{
						buffer.RemoveRange(buffer.Count - n, n);
						break;
					}
					n++;
				}
				else
					n = 0;
				buffer.Add((byte)ch);
				if (count > 0 && buffer.Count >= count)
					break;
			}
			return buffer.ToArray();
		}

		/// <summary>
		/// Reads a literal string whose opening "(" was already consumed, starting at nesting depth
		/// 1. Unescaped parentheses change the depth and are kept while nested; the closing one
		/// that brings the depth to zero is not stored. Escaped parentheses are stored without
		/// changing depth.
		/// </summary>
		internal byte[] GetString(BinaryReader br)
		{
			var buffer = new List<byte>();
			int nonBalancedBrackets = 1;
			while (nonBalancedBrackets > 0 && PeekChar(br) > -1)
			{
				var ch = ReadChar(br);
				switch (ch)
				{
					case '(': nonBalancedBrackets++; break;
					case ')': nonBalancedBrackets--; break;

					case '\\':
						ch = ReadChar(br);
						if (ch == 't') { ch = '\t'; break; }
						if (ch == 'n') { ch = '\n'; break; }
						if (ch == 'r') { ch = '\r'; break; }
						if (ch == 'b') { ch = '\b'; break; }
						if (ch == 'f') { ch = '\f'; break; }
						if (ch == '(') { ch = '('; break; }
						if (ch == ')') { ch = ')'; break; }
						if (ch == '\\') { ch = '\\'; break; }
						// A backslash before an end-of-line joins the lines: both are dropped and
						// nothing is stored.
						if (ch == '\r' || ch == '\n') { continue; } // ignore EOL
						// Up to three octal digits form one byte, e.g. "\101" gives 1, then 8,
						// then 65, which is 'A'; an unrecognised escape such as "\q" keeps the
						// letter itself.
						if (ch >= '0' && ch <= '9')
						{
							var n = (ch - '0');
							for (int i = 0; i < 2; i++)
							{
								var ch2 = PeekChar(br);
								if (ch2 >= '0' && ch2 <= '9')
								{
									ch = ReadChar(br);
									n = n * 8 + (ch - '0');
								}
								else break;
							}
							ch = (char)n;
						}
						break;
				}
				if (nonBalancedBrackets <= 0 || ch < 0) break;
				buffer.Add((byte)ch);
			}
			return buffer.ToArray();
		}
		/// <summary>
		/// Reads a hex string whose "&lt;" was already consumed, pairing digits while skipping
		/// whitespace, and consumes the closing "&gt;". An odd final digit is completed with '0',
		/// so "&lt;ABC&gt;" yields 0xAB and 0xC0; pairs that don't parse as hex are dropped. A zero
		/// byte or the end of data also stops the loop.
		/// </summary>
		internal byte[] GetHexString(BinaryReader br)
		{

			var buffer = new List<byte>();
			var n = -1;
			n = PeekChar(br);
			while (n > 0 && n != '>')
			{
				var s = ReadChar(br);
				if (char.IsWhiteSpace(s))
				{
					n = PeekChar(br);
					continue;
				}
				var hexStr = s.ToString();
				n = PeekChar(br);
				while (n > 0 && char.IsWhiteSpace((char)n))
				{
					ReadChar(br);
					n = PeekChar(br);
				}
				hexStr += n > 0 && n != '>' ? ReadChar(br).ToString() : "0";
				if (hexStr != Environment.NewLine)
				{
					int result;
					bool b = int.TryParse(hexStr, System.Globalization.NumberStyles.HexNumber,
									CultureInfo.InvariantCulture, out result);
					if (b)
					{
						buffer.Add((byte)result);
					}
				}
				n = PeekChar(br);
			}
			if (n == '>')
			{
				ReadChar(br);
			}
			return buffer.ToArray();
		}
		/// <summary>
		/// Dictionaries, lists and strings are built here; anything else comes back as its token
		/// string, including numbers, names, booleans, keywords and the closing "]" or "&gt;&gt;"
		/// that GetList and GetDictionary look for.
		/// </summary>
		internal object GetObject(BinaryReader br)
		{
			string token = GetToken(br);
			if (token == "<<")
			{
				return GetDictionary(br);
			}
			if (token == "[")
			{
				// A failed list is reported to ParsingErrorAction and yields null; a nested list
				// failing this way makes its enclosing GetList throw as well, so each level
				// reports and the outermost list becomes null.
				try
				{
					return GetList(br);
				}
				catch (Exception ex)
				{
					if (ParsingErrorAction != null)
						ParsingErrorAction(this, new ParsingErrorEventArgs(ex));
					return null;
				}
			}
			if (token == "(")
			{
				return GetString(br);
			}
			if (token == "<")
			{
				return GetHexString(br);
			}

			// An integer followed by another integer and "R" is a reference and resolves to the
			// shared PdfObject for that number, created with generation 0 if absent; otherwise the
			// reader is moved back to just after the integer so the two look-ahead tokens are read
			// again.
			int num;
			if (token != null && int.TryParse(token, out num))
			{
				var pos = br.BaseStream.Position;
				var token2 = GetToken(br);
				var token3 = GetToken(br);
				int generation;
				if (int.TryParse(token2, out generation) && token3 == "R")
				{
					PdfObject po;
					if (!_objects.TryGetValue(num, out po))
					{
						po = new PdfObject(this, num, 0);
						_objects[num] = po;
					}
					return po;
				}
				br.BaseStream.Seek(pos, SeekOrigin.Begin);
			}
			return token;
		}

		/// <summary>
		/// Reads pairs after "&lt;&lt;" until "&gt;&gt;"; a repeated key keeps the last value. A
		/// non-name token where a key is expected is appended to the previous value when that value
		/// is a string, so "/Key abc def" stores "abcdef".
		/// </summary>
		internal Dictionary<string, object> GetDictionary(BinaryReader br)
		{
			var dic = new Dictionary<string, object>();
			string name = null;
			for (; ; )
			{
				var token = GetToken(br);
				if (token == null) Throw("can't find dictionary end");
				if (token == ">>") break;

				if (token.StartsWith("/"))
				{
					var o = GetObject(br);
					// A /DA value that parsed as a name is replaced by the raw bytes of the rest
					// of that line, stopping at CR or LF; reaching the end of the data makes
					// ReadByte throw.
					if (token == "/DA" && o != null && o.ToString().StartsWith("/"))
					{
						var s = new List<byte>();
						s.AddRange(Encoding.Default.GetBytes(o.ToString()));
						while (true)
						{
							var bb = br.ReadByte();
							if (bb == 13 || bb == 10) { break; }
							s.Add(bb);
						}
						o = s.ToArray();
					}
					dic[token] = o;
					name = token;
				}
				else
				{
					if (name != null && dic.ContainsKey(name))
					{
						if (dic[name] is string)
						{
							var s = dic[name].ToString();
							dic[name] = s + token;
						}
					}
				}
			}
			return dic;
		}
		/// <summary>
		/// Ends at the "]" token; reaching the end of data makes GetObject return null, which
		/// throws.
		/// </summary>
		internal List<object> GetList(BinaryReader br)
		{
			var list = new List<Object>();
			for (; ; )
			{
				var o = GetObject(br);
				if (o == null) Throw("can't find list end");
				var token = o.ToString();
				if (token == "]") break;
				list.Add(o);
			}
			return list;
		}

		/// <summary>
		/// The reader must sit just after the "stream" keyword. With _separator "\r\n" and data
		/// "\r\nXYZ", both bytes are consumed; with only "\n" present, that byte is consumed and
		/// the next non-matching byte stops the loop. The byte count comes from /Length, resolved
		/// through the referenced object when indirect; without /Length the result is null.
		/// </summary>
		internal byte[] GetStream(BinaryReader br, Dictionary<string, object> dct)
		{
			for (var n = 0; n < _separator.Length; n++)
			{
				var c1 = (char)PeekChar(br);
				if (c1 == '\n' || c1 == _separator[n])
				{
					ReadChar(br);
					var c2 = (char)PeekChar(br);
					if (c1 == '\n' && c2 == '\n')
						break;
				}
				else
					break;
			}
			int length = -1;
			Object o;
			if (dct != null && dct.TryGetValue("/Length", out o))
			{
				var po = o as PdfObject;
				if (po != null) o = po.Content;
				length = int.Parse(o.ToString());
			}
			var buf = length > -1 ? br.ReadBytes(length) : null;
			// One token is consumed after the data, normally "endstream".
			GetToken(br);//remove endstream, endobj
			return buf;
		}

		// Note that PDF files are binary and may contain any byte value, so Cyrillic
		// (and other non-ANSI) encodings will not work. Dates are also binary,
		// and may not be converted it using standard unicode-8bit routines.
		// Workaround: use binary reader to keep character values and convert them later

		internal static int PeekChar(BinaryReader br)
		{
			return GetChar(br, true);
		}
		internal static char ReadChar(BinaryReader br)
		{
			return (char)GetChar(br, false);
		}

		/// <summary>
		/// Bytes are read one at a time rather than decoded, so each byte maps to exactly one char
		/// value.
		/// </summary>
		private static int GetChar(BinaryReader br, bool keepPosition)
		{
			var pos = br.BaseStream.Position;
			if (pos >= br.BaseStream.Length) return -1;
			var c = br.ReadByte();
			if (keepPosition) br.BaseStream.Position = pos;
			return c;
		}

		/// <summary>
		/// Strips the outer parentheses only when something lies between them, so "(abc)" becomes
		/// "abc" while "()" is returned unchanged.
		/// </summary>
		internal static string UnquoteString(string s)
		{
			if (s != null && s.Length > 2 && s[0] == '(' && s[s.Length - 1] == ')')
				s = s.Substring(1, s.Length - 2);
			return s;
		}

		/// <summary>
		/// Callers write "if (...) Throw(...)" and rely on it never returning.
		/// </summary>
		internal static void Throw(string msg)
		{
			throw new PdfParserException(msg);
		}

		/// <summary>
		/// One PdfEncoding per font object, shared with ParseCharObjects and DecodeString through
		/// _eMap.
		/// </summary>
		internal PdfEncoding GetPdfEncoding(PdfObject font)
		{
			PdfEncoding pdfEncoding;
			if (!_eMap.TryGetValue(font, out pdfEncoding))
			{
				pdfEncoding = new PdfEncoding(font);
				_eMap[font] = pdfEncoding;
			}
			return pdfEncoding;
		}

		/// <summary>
		/// With a ToUnicode mapping, the decoder is chosen by /Encoding: an Identity CMap on a
		/// Type0 font without /FontFile2 or /FontFile3 in its descriptor goes to
		/// ParseUnicodefromCID, other Identity fonts to ParseIdentityObject; no /Encoding uses the
		/// single-byte path, WinAnsi without Differences uses Windows-1252, and Differences are
		/// tried before the general CID fallback. Without ToUnicode, the decoded string is paired
		/// with codes.
		/// </summary>
		internal List<CharObjectT> ParseCharObjects(byte[] bytes, PdfObject font)
		{
			PdfEncoding pdfEncoding;
			if (!_eMap.TryGetValue(font, out pdfEncoding))
			{
				pdfEncoding = new PdfEncoding(font);
				_eMap[font] = pdfEncoding;
			}
			if (pdfEncoding.HasToUnicode())
			{
				object baseencoding = font.GetValue("/Encoding");
				if (baseencoding != null)
				{
					if (baseencoding.ToString() == Identity_H || baseencoding.ToString() == Identity_V)
					{

						if (((font.GetValue(SUBTYPE)).ToString() == "/Type0"))
						{
							var contentFontDescriptor = TextState.GetFontDescriptor(font);
							if (contentFontDescriptor.GetValue("/FontFile2") == null && contentFontDescriptor.GetValue("/FontFile3") == null)
								return pdfEncoding.ParseUnicodefromCID(bytes);
							else
								return pdfEncoding.ParseIdentityObject(bytes);
						}
						else
						{
							return pdfEncoding.ParseIdentityObject(bytes);
						}
					}
				}
				if (baseencoding == null)
				{
					return pdfEncoding.ParseUnicodefromCIDSinglebyte(bytes);
				}
				if (baseencoding.ToString() == "/WinAnsiEncoding" && pdfEncoding.Differences == null)
				{
					return pdfEncoding.ParseUnicodefromWin1252(bytes);
				}
				if (pdfEncoding.Differences != null)
				{
					var charobj = pdfEncoding.ParseDifference(bytes);
					if (charobj != null)
						return charobj;
				}

				// The second argument is true unless the encoding reports itself as
				// UniJIS-UCS2-HW-H.
				return pdfEncoding.ParseUnicodefromCID(bytes, pdfEncoding.IsAdobeEncoding(UniJIS_UCS2_HW_H)==false);
			}
			else
			{
				string s = DecodeString(bytes, font);
				var chobj = new List<CharObjectT>();
				object baseEncoding = font.GetValue("/Encoding");
				if (baseEncoding != null)
				{
					if (baseEncoding.ToString() == Identity_H || baseEncoding.ToString() == Identity_V)
					{

						// Two bytes per decoded character pairs each big-endian code with its
						// char, e.g. bytes 00 41 00 42 decoding to "AB" give codes 0x0041 and
						// 0x0042.
						if (bytes.Length % 2 == 0 && bytes.Length / 2 == s.Length)
						{
							var value = Encoding.BigEndianUnicode.GetString(bytes, 0, bytes.Length);
							for (int i = 0; i < s.Length; i++)
							{
								var sObj = new CharObjectT(value[i], new ushort[] { s[i] }, false);
								chobj.Add(sObj);
							}
							return chobj;
						}
					}
				}


				// One byte per character pairs each byte with its char; when lengths differ, each
				// char serves as its own code.
				if (s.Length == bytes.Length)
				{
					for (int i = 0; i < bytes.Length; i++)
					{
						var sObj = new CharObjectT(bytes[i], new ushort[] { s[i] }, false);
						chobj.Add(sObj);
					}
					return chobj;
				}

				for (int i = 0; i < s.Length; i++)
				{
					var sObj = new CharObjectT(s[i], new ushort[] { s[i] }, false);
					chobj.Add(sObj);
				}
				return chobj;
			}
		}


		/// <summary>
		/// Consults only the cache, so it is false for a font whose encoding has not been created
		/// yet.
		/// </summary>
		internal bool IsAdobeEncoding(string adobeEncoding, PdfObject font)
		{
			PdfEncoding pdfEncoding;
			return _eMap.TryGetValue(font, out pdfEncoding) && pdfEncoding.IsAdobeEncoding(adobeEncoding);
		}

		/// <summary>
		/// A null font falls back to the static PdfEncoding.GetString; otherwise the font's cached
		/// encoding is created on first use.
		/// </summary>
		internal string DecodeString(byte[] bytes, PdfObject font)
		{
			if (font != null)
			{
				PdfEncoding pdfEncoding;
				if (!_eMap.TryGetValue(font, out pdfEncoding))
				{
					pdfEncoding = new PdfEncoding(font);
					_eMap.Add(font, pdfEncoding);
				}
				return pdfEncoding.ToString(bytes, false);
			}
			else
				return PdfEncoding.GetString(bytes);
		}

		/// <summary>
		/// Read only by the Encrypt and ID setters; Decrypt uses the key stored by IsPassword, so
		/// changing this after Parse does not change decryption.
		/// </summary>
		public string Password
		{
			get
			{
				return _password;
			}
			set
			{
				_password = value;
			}
		}

		/// <summary>
		/// Requires a successful IsPassword. The file key is MD5 over userPassword, /O, /P as four
		/// low-order-first bytes, the first ID entry and, when R is 4 or more with unencrypted
		/// metadata, four 0xFF bytes. From R 3 on it is rehashed 50 times over its first KeyLength
		/// / 8 bytes. Xref stream data is returned unchanged.
		/// </summary>
		internal byte[] Decrypt(byte[] data, int id, int generation, bool isXRefObject)
		{
			if (_encrypt != null && !isXRefObject)
			{
				MD5Managed md5 = new MD5Managed();

				// The caller's array is never modified, since RC4 works in place.
				data = (byte[])data.Clone();

				var keyA = new List<byte>();

				//encryption dictionary values
				int V = _encrypt.GetInt("/V");
				int R = _encrypt.GetInt("/R");
				int P = _encrypt.GetInt("/P");
				var OValue = (byte[])_encrypt.GetValue("/O");
				var Filter = _encrypt.GetString("/Filter");
				int KeyLength = 40;
				var length = _encrypt.GetValue("/Length");
				if (length != null)
				{
					// /Length is in bits, so 128 gives a 16-byte key and the default 40 gives 5
					// bytes.
					KeyLength = int.Parse(length.ToString());
				}
				bool EncryptMetadata = true;
				if (V == 4)
				{
					var encryptMetadata = _encrypt.GetValue("/EncryptMetadata");
					if (encryptMetadata != null)
					{
						EncryptMetadata = bool.Parse(encryptMetadata.ToString());
					}
				}
				foreach (var b in userPassword) keyA.Add(b);// user password
				foreach (var b in OValue) keyA.Add(b);// owner key
				keyA.Add((byte)(P));//import by adding 4 bytes. The low-order byte first.
				keyA.Add((byte)(P >> 8));
				keyA.Add((byte)(P >> 16));
				keyA.Add((byte)(P >> 24));
				if (_ID != null && _ID.Count > 0)
				{
					foreach (var b in (byte[])_ID[0]) keyA.Add(b);
				}
				if (R >= 4 && !EncryptMetadata) keyA.AddRange(new byte[] { 0xFF, 0xFF, 0xFF, 0xFF });
				md5.ComputeHash(keyA.ToArray());
				var hash = md5.Hash;
				if (R >= 3)
				{//encrypt revision>=3: 50 more rounds over the key's first KeyLength / 8 bytes
					for (int i = 0; i < 50; ++i)
					{
						md5.Initialize();
						hash = md5.ComputeHash(hash, 0, Math.Min(KeyLength / 8, hash.Length));
					}
				}
				int keyLength = KeyLength / 8;
				md5.Initialize();
				md5.TransformBlock(hash, 0, keyLength, hash, 0);
				// Three low bytes of the object number and two of the generation extend the key,
				// e.g. object 0x012345 generation 0 adds 45 23 01 00 00.
				byte[] extra = { (byte)id, (byte)(id >> 8), (byte)(id >> 16), (byte)generation, (byte)(generation >> 8) };
				md5.TransformBlock(extra, 0, extra.Length, extra, 0);
				if (R == 4)
				{// encrypt for AES
					if (Filter == "/Standard")//Standard security: the crypt filter's /CFM names the method
					{
						// Under /Standard the method comes from /CF /StdCF /CFM; when any of these
						// is missing, data is returned decrypted by neither method.
						var cf = _encrypt.GetDictionary("/CF");
						if (cf != null)
						{
							object stdCF = null;
							cf.TryGetValue("/StdCF", out stdCF);
							if (stdCF != null && stdCF is Dictionary<string, object>)
							{
								var stdCFDict = stdCF as Dictionary<string, object>;
								object cfm = null;
								stdCFDict.TryGetValue("/CFM", out cfm);
								if (cfm != null)
								{
									if (cfm.ToString() == "/V2")
									{
										StandardEncryption(ref data, md5, ref hash, keyLength, extra);
									}
									else if (cfm.ToString() == "/AESV2")
									{
										data = AESEncryption(data, md5);
									}
									else
									{
										data = AESEncryption(data, md5);
									}
								}
							}

						}
					}
					else
						data = AESEncryption(data, md5);
				}
				else// RC4 for early time
					StandardEncryption(ref data, md5, ref hash, keyLength, extra);
			}
			return data;
		}

		/// <summary>
		/// Finishes the MD5 started in Decrypt over key plus object bytes; its first min(keyLength
		/// + 5, 16) bytes form the RC4 key, so a 5-byte key gives 10 bytes and a 16-byte key gives
		/// 16.
		/// </summary>
		private void StandardEncryption(ref byte[] data, MD5Managed md5, ref byte[] hash, int keyLength, byte[] objExt)
		{
			md5.TransformFinalBlock(objExt, 0, 0);
			hash = md5.Hash;
			byte[] second = new byte[Math.Min(keyLength + 5, 16)];
			Array.Copy(hash, 0, second, 0, second.Length);
			RC4(ref data, second);
		}

		/// <summary>
		/// Finishes the MD5 with the four salt bytes to get a 16-byte AES key and decrypts with the
		/// AesManaged defaults. The first block of data (BlockSize 128 / 8 = 16 bytes) is the IV
		/// and the rest is ciphertext. If decryption throws, for instance on data shorter than one
		/// block, the input is returned as is, IV included.
		/// </summary>
		private static byte[] AESEncryption(byte[] data, MD5Managed md5)
		{
			byte[] finalsalt = { 0x73, 0x41, 0x6C, 0x54 }; //Final 4 bytes.  It is "sAlT"
			md5.TransformFinalBlock(finalsalt, 0, finalsalt.Length);
			Aes aes = new AesManaged();
			aes.Key = md5.Hash;
			//The initial value for encryption is the leading bytes (size of the block) of the data being decrypted:
			aes.IV = data.Take(aes.BlockSize / 8).ToArray();
			using (ICryptoTransform encryptor = aes.CreateDecryptor())
			{
				try
				{
					data = encryptor.TransformFinalBlock(data, aes.BlockSize / 8, data.Length - aes.BlockSize / 8);
				}
				catch 
				{
					//ignore it
				}
			}
			return data;
		}
		/// <summary>
		/// The password's UTF-8 bytes are cut to 32 and filled up from _padding, so "abc" gives its
		/// 3 bytes followed by the first 29 padding bytes; null or empty gives _padding itself.
		/// </summary>
		private byte[] GetPswd(string password)
		{
			if (password == null)
			{
				password = string.Empty;
			}
			var pswd = new byte[32];
			var bytes = Encoding.UTF8.GetBytes(password);
			int n = bytes.Length;
			if (n > 0) Array.Copy(bytes, 0, pswd, 0, Math.Min(n, 32));
			if (n < 32) Array.Copy(_padding, 0, pswd, n, 32 - n);

			return pswd;
		}
		//U value is used for file opening.
		internal bool IsUserPassword(string userPassword)
		{
			//encryption dictionary values
			var md5 = new MD5Managed();
			byte[] userPswd;
			var keyA = new List<byte>();

			int V = _encrypt.GetInt("/V");
			int P = _encrypt.GetInt("/P");
			byte[] U = (byte[])_encrypt.GetValue("/U");
			var OValue = (byte[])_encrypt.GetValue("/O");
			// V of 1 fixes a 40-bit key; otherwise /Length is read, and only exactly 128 selects
			// the 50-round and 20-pass path below.
			int KeyLength = V == 1 ? 40 : _encrypt.GetInt("/Length");

			foreach (var b in GetPswd(userPassword)) keyA.Add(b);// user password
			foreach (var b in OValue) keyA.Add(b);//owner key
			keyA.Add((byte)(P));//import by adding 4 bytes. The low-order byte first.
			keyA.Add((byte)(P >> 8));
			keyA.Add((byte)(P >> 16));
			keyA.Add((byte)(P >> 24));
			if (_ID != null && _ID.Count > 0)
			{
				foreach (var b in (byte[])_ID[0]) keyA.Add(b);
			}

			md5.ComputeHash(keyA.ToArray());
			byte[] keyBuf = new byte[KeyLength / 8];
			byte[] key = new byte[keyBuf.Length];
			Array.Copy(md5.Hash, 0, key, 0, keyBuf.Length);
			if (KeyLength == 128)//for R = 3 or 4
			{
				md5.Initialize();
				for (int i = 0; i < 50; i++)
				{
					Array.Copy(md5.ComputeHash(key), 0, key, 0, keyBuf.Length);
					md5.Initialize();
				}
			}
			Array.Copy(key, 0, keyBuf, 0, keyBuf.Length);
			if (KeyLength == 128)
			{//Revision 3 or greater
				md5.Initialize();
				userPswd = new byte[32];
				var ID = (byte[])_ID[0];
				md5.TransformBlock(_padding, 0, _padding.Length, _padding, 0);
				md5.TransformFinalBlock(ID, 0, ID.Length);
				key = md5.Hash;
				md5.Initialize();
				Array.Copy(key, 0, userPswd, 0, 16);
				for (int k = 16; k < 32; ++k)
				{
					userPswd[k] = 0;
				}
				// Twenty RC4 passes run over the MD5 of padding plus ID, pass t using the key with
				// every byte XORed with t, from 0 through 19.
				for (int t = 0; t < 20; ++t)
				{
					for (int i = 0; i < keyBuf.Length; ++i)
					{
						key[i] = (byte)(keyBuf[i] ^ t);
					}
					RC4(ref userPswd, key);
				}
			}
			else
			{//Revision 2
				userPswd = GetPswd(null);
				RC4(ref userPswd, keyBuf);
			}
			if (U.Length == userPswd.Length)
			{
				for (int i = 0; i < 16; ++i)
				{
					if (U[i] != userPswd[i])
						return false;
				}
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// The user check runs first and then the owner check, each given the UTF-8 bytes of the
		/// password (empty for null); whichever succeeds supplies the key bytes that Decrypt uses.
		/// </summary>
		internal bool IsPassword(string password)
		{
			var sec = new StandardEncryption();
			int R = _encrypt.GetInt("/R");
			int V = _encrypt.GetInt("/V");
			int P = _encrypt.GetInt("/P");
			var UValue = (byte[])_encrypt.GetValue("/U");
			var OValue = (byte[])_encrypt.GetValue("/O");
			int KeyLength = 40;
			var length = _encrypt.GetValue("/Length");
			if (length != null)
			{
				KeyLength = int.Parse(length.ToString());
			}

			bool encryptMetadata = true;
			if (V == 4)
			{
				var metadata = _encrypt.GetValue("/EncryptMetadata");
				if (metadata != null)
				{
					encryptMetadata = bool.Parse(metadata.ToString());
				}
			}
			if (password == null)
			{
				password = string.Empty;
			}
			var pass = Encoding.UTF8.GetBytes(password);
			var firstDocId = _ID != null && _ID.Count > 0 ? (byte[])_ID[0] : null;
			//Check the user password
			var up = sec.CheckUserPassword(pass, firstDocId, KeyLength, R, OValue, UValue, P, encryptMetadata);
			if (up.IsPassword)
			{
				userPassword = up.Value;
				return true;
			}

			//check the owner password
			var op = sec.CheckOwnerPassword(pass, firstDocId, KeyLength, R, OValue, UValue, P, encryptMetadata);
			if (op.IsPassword)
			{
				userPassword = op.Value;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Key schedule then keystream XOR over bytes in place; the key repeats to fill 256 slots,
		/// so a 5-byte key appears 51 times plus one byte. The same call both encrypts and
		/// decrypts.
		/// </summary>
		private void RC4(ref byte[] bytes, byte[] key)
		{
			var s = new byte[256];
			var k = new byte[256];
			byte tmp;
			for (int i = 0; i < 256; i++)
			{
				s[i] = (byte)i;
				k[i] = key[i % key.GetLength(0)];
			}
			int j = 0;
			for (int i = 0; i < 256; i++)
			{
				j = (j + s[i] + k[i]) % 256;
				tmp = s[i];
				s[i] = s[j]; //swap s[i] and s[j]
				s[j] = tmp;
			}
			int ii = j = 0;
			for (int y = 0; y < bytes.GetLength(0); y++)
			{
				ii = (ii + 1) % 256;
				j = (j + s[ii]) % 256;
				tmp = s[ii];
				s[ii] = s[j]; //swap s[x] and s[y]
				s[j] = tmp;
				int t = (s[ii] + s[j]) % 256;

				bytes[y] ^= s[t];
			}
		}
		#endregion

		#region private methods

		#region Dictionary
		/// <summary>
		/// Synchronized, so concurrent first calls build a single shared dictionary; every value is
		/// true and the keys act as a set of content-stream operator names, including the single
		/// and double quote operators.
		/// </summary>
		public static Dictionary<string, bool> Operators
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get
			{
				if (_ops == null)
				{
					_ops = new Dictionary<string, bool>();
					_ops.Add("b", true);
					_ops.Add("B", true);
					_ops.Add("b*", true);
					_ops.Add("B*", true);
					_ops.Add("BDC", true);
					_ops.Add("BI", true);
					_ops.Add("BMC", true);
					_ops.Add("BT", true);
					_ops.Add("BX", true);
					_ops.Add("c", true);
					_ops.Add("cm", true);
					_ops.Add("CS", true);
					_ops.Add("cs", true);
					_ops.Add("d", true);
					_ops.Add("d0", true);
					_ops.Add("d1", true);
					_ops.Add("Do", true);
					_ops.Add("DP", true);
					_ops.Add("EI", true);
					_ops.Add("EMC", true);
					_ops.Add("ET", true);
					_ops.Add("EX", true);
					_ops.Add("f", true);
					_ops.Add("F", true);
					_ops.Add("f*", true);
					_ops.Add("G", true);
					_ops.Add("g", true);
					_ops.Add("gs", true);
					_ops.Add("h", true);
					_ops.Add("i", true);
					_ops.Add("ID", true);
					_ops.Add("j", true);
					_ops.Add("J", true);
					_ops.Add("K", true);
					_ops.Add("k", true);
					_ops.Add("l", true);
					_ops.Add("m", true);
					_ops.Add("M", true);
					_ops.Add("MP", true);
					_ops.Add("n", true);
					_ops.Add("q", true);
					_ops.Add("Q", true);
					_ops.Add("re", true);
					_ops.Add("RG", true);
					_ops.Add("rg", true);
					_ops.Add("ri", true);
					_ops.Add("s", true);
					_ops.Add("S", true);
					_ops.Add("SC", true);
					_ops.Add("sc", true);
					_ops.Add("SCN", true);
					_ops.Add("scn", true);
					_ops.Add("sh", true);
					_ops.Add("T*", true);
					_ops.Add("Tc", true);
					_ops.Add("Td", true);
					_ops.Add("TD", true);
					_ops.Add("Tf", true);
					_ops.Add("Tj", true);
					_ops.Add("TJ", true);
					_ops.Add("TL", true);
					_ops.Add("Tm", true);
					_ops.Add("Tr", true);
					_ops.Add("Ts", true);
					_ops.Add("Tw", true);
					_ops.Add("Tz", true);
					_ops.Add("v", true);
					_ops.Add("w", true);
					_ops.Add("W", true);
					_ops.Add("W*", true);
					_ops.Add("y", true);
					_ops.Add("'", true);
					_ops.Add("\"", true);
				}
				return _ops;
			}
		}

		#endregion

		#region xref table

		/// <summary>
		/// Searches the last 2000 bytes for the last "%%EOF" and the last "startxref" before it.
		/// For a tail of "startxref\r\n1234\r\n%%EOF", _separator becomes "\r\n" and the xref data
		/// is read at offset 1234. A number there means an xref stream; failing that, the whole
		/// file is scanned.
		/// </summary>
		void ReadXRef(BinaryReader br)
		{
			_xrefOffsets.Clear();
			var marker = Math.Min(2000, _stream.Length);
			_stream.Seek(_stream.Length - marker, SeekOrigin.Begin);
			var buffer = br.ReadBytes((int)marker);
			var str = Encoding.Default.GetString(buffer, 0, buffer.Length);
			var eofString = "%%EOF";
			var endpos = str.IndexOf(eofString);
			var iend = str.LastIndexOf(eofString);
			if (iend == -1) Throw("invalid file format (missing PDF eof marker, is this an encrypted pdf?)");
			var startxref = str.LastIndexOf("startxref", iend);
			if (startxref < 0) Throw("invalid file format (cannot find startxref info)");

			var strObj = str.Substring(startxref + 9);
			// TrimStart with an empty array removes whitespace, so the difference in lengths is
			// exactly the separator.
			var temp = strObj.TrimStart(new char[] { });
			_separator = strObj.Substring(0, strObj.Length - temp.Length);
			int num = 0;
			int digit;
			for (digit = 0; digit < temp.Length && char.IsDigit(temp, digit); digit++)
			{
				num = 10 * num + (int)(temp[digit] - '0');
			}
			_stream.Seek(num, SeekOrigin.Begin);

			var check = GetToken(br);
			if (check != "xref")
			{
				int xrefStreamID;
				if (int.TryParse(check, out xrefStreamID))
				{
					if (LoadXRefObject(num, xrefStreamID))
						return;
				}
				if (ScanObjects(br))
					return;
				Throw("invalid file format (cannot find xref section)");
			}
			_xrefOffsets.Add(num);


			// A table holds subsections of "firstID count" followed by count rows of "offset
			// generation n|f"; "0 3", for example, covers objects 0, 1 and 2. Any token that isn't
			// an integer, such as "startxref", ends the loop.
			while (true)
			{
				var token = GetToken(br);
				if (token == "trailer") // Trailer
				{
					var dic = GetObject(br) as Dictionary<string, object>;
					if (dic != null)
					{
						object value;
						if (dic.TryGetValue("/Root", out value))
						{
							_catalog = value as PdfObject;
							if (_catalog.Dictionary != null && _catalog.Dictionary.TryGetValue("/AcroForm", out value)) _acroform = value as PdfObject;
						}
						if (dic.TryGetValue("/Encrypt", out value)) Encrypt = value as PdfObject;
						if (dic.TryGetValue("/ID", out value)) ID = value as List<object>;
						if (dic.TryGetValue("/Info", out value)) _info = Objects[(value as PdfObject).ID];
						// /Prev is followed only to an offset not seen before. Since offsets are
						// set only while still negative, rows from the newer section read earlier
						// are kept.
						if (dic.TryGetValue("/Prev", out value) && int.TryParse(value.ToString(), out num) && _xrefOffsets.Add(num))
						{//Load Linearized file with hybrid dictionaries
							_stream.Seek(num, SeekOrigin.Begin);
							check = GetToken(br);
							if (check != "xref")
							{//Hybrid-reference file
								object stm = null;
								// When /Prev does not lead to a classic table, the xref stream at
								// /XRefStm is loaded without its object streams and reading stops;
								// with no /XRefStm the chain is reported broken.
								if (dic.TryGetValue("/XRefStm", out stm))
								{
									if (int.TryParse(stm.ToString(), out num))
									{
										var position = _stream.Position;
										_stream.Seek(num, SeekOrigin.Begin);
										token = GetToken(br);
										var size = int.Parse(GetToken(br));
										LoadXRefObject((int)_stream.Position - 5, size, false);
										break;
									}
								}
								else
									Throw("invalid file format (broken xref chain)");
							}
							// After a followed /Prev this token is the first subsection start of
							// the older table, which the code below continues with.
							token = GetToken(br);
						}
					}
				}

				int firstID;
				if (!int.TryParse(token, out firstID)) break;

				var count = int.Parse(GetToken(br));
				for (var i = 0; i < count; i++)
				{
					var pos = int.Parse(GetToken(br));
					var generation = int.Parse(GetToken(br));

					var inUse = GetToken(br);
					if (inUse == "f")
					{
						// free entry listed with first ID 1
						if (pos == 0 && generation == 65535 && firstID == 1)
							firstID--;
						continue;
					}

					PdfObject po;
					if (!Objects.TryGetValue(firstID + i, out po))
					{
						po = new PdfObject(this, firstID + i, generation);
						_objects.Add(firstID + i, po);
					}
					if (po.Offset < 0) po.Offset = pos;
				}
			}
		}
		/// <summary>
		/// Returns false for a revisited offset, a non-/XRef object or a missing /W. Rows are
		/// fixed-width big-endian fields sized by /W, and /Index defaults to [0 /Size]. With /W [1
		/// 2 1], the row 01 00 0F 00 is type 1 at offset 15, generation 0. A missing type field
		/// counts as type 1.
		/// </summary>
		bool LoadXRefObject(int startxref, int xrefStreamID, bool isLoadObjStream = true)
		{
			if (!_xrefOffsets.Add(startxref)) return false;
			var po = new PdfObject(this, xrefStreamID, 0);
			po.Offset = startxref;
			po.Load(true);
			if (po.GetString("/Type") != "/XRef") return false;

			var encryptObject = po.GetValue("/Encrypt");
			if (encryptObject != null) _encryptID = (encryptObject as PdfObject).ID;

			var catalogObject = po.GetValue("/Root");
			if (catalogObject != null) _catalogID = (catalogObject as PdfObject).ID;

			var ids = po.GetList("/ID");
			// /ID is assigned before any row can set Encrypt, so the password check can run as
			// soon as the encryption object is found.
			if (ids != null) ID = ids;

			var index = po.GetList("/Index");
			if (index == null) index = new List<object> { 0, po.GetString("/Size") };

			var arrW = po.GetList("/W");
			if (arrW == null) return false;

			var W = new int[arrW.Count];
			for (int i = 0; i < W.Length; i++)
			{
				W[i] = int.Parse(arrW[i].ToString());
			}

			List<int> objectStms = new List<int>();

			using (var br = new BinaryReader(new MemoryStream(po.GetStreamData())))
			{
				for (var i = 0; i < index.Count / 2; i++)
				{
					var start = int.Parse(index[i * 2].ToString());
					var count = int.Parse(index[i * 2 + 1].ToString());

					for (var j = 0; j < count; j++)
					{
						var value = new int[W.Length];
						for (var k = 0; k < W.Length; k++)
						{
							for (var l = 0; l < W[k]; l++)
							{
								value[k] = (value[k] << 8) + br.ReadByte();
							}
						}
						var type = W[0] > 0 ? value[0] : 1;
						switch (type)
						{
							case 0:
								break;
							case 1:
								var offset = value[1];
								var generation = value[2];

								PdfObject pdfObj;
								if (!Objects.TryGetValue(start + j, out pdfObj))
								{
									pdfObj = new PdfObject(this, start + j, generation);
									Objects.Add(start + j, pdfObj);
								}

								// An object already placed by a newer section keeps its offset and
								// is not reconsidered as encryption dictionary or catalog.
								if (pdfObj.Offset >= 0) continue;

								pdfObj.Offset = offset;
								if (start + j == _encryptID)
								{
									Encrypt = pdfObj;
								}
								else if (start + j == _catalogID)
								{
									_catalog = pdfObj;
									object acroform;
									if (_catalog.Dictionary != null && _catalog.Dictionary.TryGetValue("/AcroForm", out acroform))
									{
										_acroform = acroform as PdfObject;
									}
								}
								break;
							// Type 2 rows name their containing object stream, which is loaded
							// once after all rows are read.
							case 2:
								var containerID = value[1];
								if (!objectStms.Contains(containerID))
								{
									objectStms.Add(containerID);
								}
								break;
						}
					}
				}
			}

			if (isLoadObjStream)
			{
				// load object streams
				foreach (var objStmID in objectStms)
				{
					// A containing stream absent from the table ends the method with false, after
					// the rows read so far were applied.
					if (!Objects.ContainsKey(objStmID))
						return false;
					LoadObjStm(Objects[objStmID]);
					// overwrite with values from object streams
				}
			}

			// continue with previous xref stream
			var prev = po.GetString("/Prev");
			// The older stream is processed before this one's /Root and /Info are applied, so the
			// newest section's catalog and info win.
			if (prev != null)
			{
				var numPrev = int.Parse(prev);
				LoadXRefObject(numPrev, -1,true);
			}
			var pdfToolsCatalog = po.GetValue("/Root") as PdfObject;
			if (pdfToolsCatalog != null && pdfToolsCatalog.GetString("/Type") == "/Catalog")
			{
				// PDF tools write the root catalog as a real object. Apparently, each circumstance should be addressed
				// correctly by PDF writers. We can't process all of them in a blanket way.
				// Therefore, this is just a best-effort, it's entirely possible we'll end up with the wrong catalog sometimes.
				// but since we take the most recent every time, it seems to work most of the time.
				_catalog = pdfToolsCatalog;
				object acrobj;
				if (_catalog.Dictionary.TryGetValue("/AcroForm", out acrobj))
				{
					_acroform = acrobj as PdfObject;
				}
			}

			var info = po.GetValue("/Info") as PdfObject;//some file don't have XRef and trailer so you can't read info for others application
			if (info != null)
			{
				_info = info;
			}
			return true;
		}

		/// <summary>
		/// The header holds /N pairs "objectNumber offset", with offsets relative to /First.
		/// Tracing "12 0 13 45": 12 opens [12,-1], 0 completes it, 13 opens [13,-1], 45 completes
		/// it, and pos reaches 2. Each contained object is then loaded through the same reader, and
		/// the container is removed from the table afterwards.
		/// </summary>
		void LoadObjStm(PdfObject objStm)
		{
			var first = objStm.GetInt("/First");
			var subItems = objStm.GetInt("/N");
			var offset = objStm.Offset;
			var objStmOffset = offset == 0 ? this._stream.Position : offset;
			var objGen = objStm.Generation;
			using (BinaryReader br = new BinaryReader(new MemoryStream(objStm.GetStreamData())))
			{
				int pos = 0;
				var tokens = new List<int[]>();
				while (pos < subItems)
				{
					int num;
					if (!int.TryParse(GetToken(br), out num))
					{
						Throw("Error reading ObjStm.");
					}

					if (pos < tokens.Count)
					{
						tokens[pos][1] = num;
						pos++;
					}
					else
					{
						tokens.Add(new int[] { num, -1 });
					}
				}

				// create objects
				for (int i = 0; i < tokens.Count; i++)
				{
					PdfObject pdfObj;
					if (!_objects.TryGetValue(tokens[i][0], out pdfObj))
					{
						pdfObj = new PdfObject(this, tokens[i][0], objGen);
						_objects.Add(tokens[i][0], pdfObj);
					}
					if (pdfObj.Offset < 0)
					{
						pdfObj.Offset = (tokens[i][1] + first);
						pdfObj.ObjStm = objStm;
					}
					// load the object (avoid circularity as dicts can hold references too...)
					pdfObj.Load(br, false);
				}
			}
			_objects.Remove(objStm.ID);
		}

		//Incase of not have enclosed xref table, we scan all file to create xref table and cataglog. 

		bool ScanObjects(BinaryReader br)
		{
			_stream.Position = 0;
			while (_stream.Position < _stream.Length - 3)
			{
				if (ReadChar(br) == 'o' && ReadChar(br) == 'b' && ReadChar(br) == 'j')
				{
					var originalPosition = _stream.Position;
					_stream.Position = _stream.Position - 3;
					while (_stream.Position > 0 && PeekChar(br) >= 32) _stream.Position = _stream.Position - 1;

					var initial = (int)_stream.Position;
					var obj = GetToken(br);

					// After an "endobj" on the same line, the next token starts the object header.
					if (obj == "endobj")//an object's end, with the next object's header after it on its line
					{
						initial = (int)_stream.Position;
						obj = GetToken(br);
					}

					var gen = GetToken(br);
					int oid;
					int ogen;
					if (int.TryParse(obj, out oid) && int.TryParse(gen, out ogen))
					{
						var po = new PdfObject(this, oid, ogen);
						po.Offset = initial;
						Objects[oid] = po;
					}
					_stream.Position = originalPosition;
				}
			}

			// A snapshot of the values is enumerated because expanding object streams below adds
			// entries to Objects, which would break enumeration of the dictionary itself.
			var collectionObj = new List<PdfObject>();
			foreach (var item in Objects.Values)
			{
				collectionObj.Add(item);
			}

			foreach (var item in collectionObj)
			{
				if (item.GetString("/Type") == "/ObjStm")
				{
					int N = item.GetInt("/N");
					int First = item.GetInt("/First");
					var buffer = item.GetStreamData();
					using (BinaryReader objBr = new BinaryReader(new MemoryStream(buffer)))
					{
						for (int i = 0; i < N; i++)
						{
							int objNum = int.Parse(GetToken(objBr));
							int objOffset = int.Parse(GetToken(objBr));
							PdfObject po;
							if (!Objects.TryGetValue(objNum, out po))
							{
								po = new PdfObject(this, objNum, 0);
								Objects[objNum] = po;
							}
							if (po.Offset < 0)
							{
								po.Offset = First + objOffset;
								po.ObjStm = item;
							}
							po.Load(objBr, false);
						}
					}
				}
			}
			// The first /Catalog in enumeration order becomes the catalog; if none is found, Parse
			// reports that the catalog is missing.
			foreach (var item in Objects.Values)
			{
				if (item.GetString("/Type") == "/Catalog")
				{
					_catalog = item;
					break;
				}
			}
			return true;
		}

		#endregion

		void GetPages(PdfObject pages, List<Object> mediaBox)
		{
			GetPages(pages, mediaBox, new HashSet<PdfObject>());
		}

		/// <summary>
		/// A node without /Type counts as /Pages, and other types are ignored. The ancestors set
		/// holds only the current path, so a /Kids loop back to an ancestor is cut, while a node
		/// reached through two separate branches is visited twice. Each page receives the nearest
		/// inherited MediaBox and its index in _pages.
		/// </summary>
		private void GetPages(PdfObject pages, List<Object> mediaBox, HashSet<PdfObject> ancestors)
		{
			var ot = pages.GetValue("/Type");
			string nodeType = ot != null ? ot.ToString() : "/Pages";
			switch (nodeType)
			{
				case "/Page":
					_pages.Add(new PdfPage(pages, mediaBox, _pages.Count));
					break;
				case "/Pages":
					if (!ancestors.Add(pages))
						break;
					var mb = pages.GetList("/MediaBox");
					if (mb != null) mediaBox = mb;
					var kids = pages.GetList("/Kids");
					if (kids != null)
					{
						foreach (PdfObject o in kids)
							GetPages(o, mediaBox, ancestors);
					}
					ancestors.Remove(pages);
					break;
			}
		}

		#endregion

		#region private Vars

		/// <summary>
		/// Fills the 32-byte password buffer built by GetPswd and is hashed with the ID in
		/// IsUserPassword.
		/// </summary>
		static byte[] _padding = new byte[]{0x28, 0xBF, 0x4E, 0x5E, 0x4E, 0x75, 0x8A, 0x41,
					0x64, 0x00, 0x4E, 0x56, 0xFF, 0xFA, 0x01, 0x08, 0x2E, 0x2E, 0x00,
					0xB6, 0xD0, 0x68, 0x3E, 0x80, 0x2F, 0x0C, 0xA9, 0xFE, 0x64,
					0x53, 0x69, 0x7A};

		#endregion
	}
}
