/*
 * Builds a single-byte code-to-glyph-name table by subclassing PredefinedEncoding. The constructor
 * first calls Init, then writes a glyph name into names for each code it covers, then calls
 * InitMapping. InitMapping therefore runs only after every name below is in place. Codes this
 * constructor never writes keep whatever value Init left in them: 0 to 31, 127 to 160, and
 * scattered gaps above 160.
 */
namespace C1.PdfImport
{
	internal class StandardEncoding : PredefinedEncoding
	{
		public StandardEncoding()
		{
			// Init comes first so the writes below land in the table it prepares; calling it after
			// them could overwrite or replace the names just set.
			this.Init();
			// The assignments are not in code order, but each code from 32 upward is written at
			// most once here. Their order therefore does not change the final table, and daggerdbl
			// ends up at 179 whether it is set first or last.
			this.names[179] = "daggerdbl";
			this.names[100] = "d";
			this.names[101] = "e";
			this.names[102] = "f";
			this.names[103] = "g";
			this.names[104] = "h";
			this.names[105] = "i";
			this.names[106] = "j";
			this.names[107] = "k";
			this.names[108] = "l";
			this.names[109] = "m";
			this.names[110] = "n";
			this.names[111] = "o";
			this.names[112] = "p";
			this.names[113] = "q";
			this.names[114] = "r";
			this.names[115] = "s";
			this.names[116] = "t";
			this.names[117] = "u";
			this.names[118] = "v";
			this.names[119] = "w";
			this.names[120] = "x";
			this.names[121] = "y";
			this.names[122] = "z";
			this.names[123] = "braceleft";
			this.names[124] = "bar";
			this.names[125] = "braceright";
			this.names[126] = "asciitilde";
			// The upper block starts at 161; every code from 127 to 160 stays unwritten.
			this.names[161] = "exclamdown";
			this.names[162] = "cent";
			this.names[163] = "sterling";
			this.names[164] = "fraction";
			this.names[165] = "yen";
			this.names[166] = "florin";
			this.names[167] = "section";
			this.names[168] = "currency";
			this.names[169] = "quotesingle";
			this.names[170] = "quotedblleft";
			this.names[171] = "guillemotleft";
			this.names[172] = "guilsinglleft";
			this.names[173] = "guilsinglright";
			this.names[174] = "fi";
			this.names[175] = "fl";
			// Code 176 is skipped, so it keeps the value Init gave it, between fl at 175 and
			// endash at 177.
			this.names[177] = "endash";
			this.names[178] = "dagger";
			this.names[180] = "periodcentered";
			this.names[182] = "paragraph";
			this.names[183] = "bullet";
			this.names[184] = "quotesinglbase";
			this.names[185] = "quotedblbase";
			this.names[186] = "quotedblright";
			this.names[187] = "guillemotright";
			this.names[188] = "ellipsis";
			this.names[189] = "perthousand";
			this.names[191] = "questiondown";
			// The accent glyphs sit at 193 to 208, with gaps at 201 and 204. Note that grave is at
			// 193 here, not at 96 where WinAnsiEncoding places it.
			this.names[193] = "grave";
			this.names[194] = "acute";
			this.names[195] = "circumflex";
			this.names[196] = "tilde";
			this.names[197] = "macron";
			this.names[198] = "breve";
			this.names[199] = "dotaccent";
			this.names[200] = "dieresis";
			this.names[202] = "ring";
			this.names[203] = "cedilla";
			this.names[205] = "hungarumlaut";
			this.names[206] = "ogonek";
			this.names[207] = "caron";
			this.names[208] = "emdash";
			// From 225 to 251 only a sparse set of ligatures and special letters is assigned. For
			// example, 226, 228 to 231 and 252 to 255 stay unset.
			this.names[225] = "AE";
			this.names[227] = "ordfeminine";
			this.names[232] = "Lslash";
			this.names[233] = "Oslash";
			this.names[234] = "OE";
			this.names[235] = "ordmasculine";
			this.names[241] = "ae";
			this.names[245] = "dotlessi";
			this.names[248] = "lslash";
			this.names[249] = "oslash";
			this.names[250] = "oe";
			this.names[251] = "germandbls";
			// Printable codes 32 to 99 are written last; the letters d to z were already placed
			// above, so together they cover 32 to 126 without overlap.
			this.names[32] = "space";
			this.names[33] = "exclam";
			this.names[34] = "quotedbl";
			this.names[35] = "numbersign";
			this.names[36] = "dollar";
			this.names[37] = "percent";
			this.names[38] = "ampersand";
			// Code 39 is quoteright and 96 is quoteleft in this table, while quotesingle is at
			// 169. A byte 39 therefore resolves to a different name here than in WinAnsiEncoding.
			this.names[39] = "quoteright";
			this.names[40] = "parenleft";
			this.names[41] = "parenright";
			this.names[42] = "asterisk";
			this.names[43] = "plus";
			this.names[44] = "comma";
			this.names[45] = "hyphen";
			this.names[46] = "period";
			this.names[47] = "slash";
			this.names[48] = "zero";
			this.names[49] = "one";
			this.names[50] = "two";
			this.names[51] = "three";
			this.names[52] = "four";
			this.names[53] = "five";
			this.names[54] = "six";
			this.names[55] = "seven";
			this.names[56] = "eight";
			this.names[57] = "nine";
			this.names[58] = "colon";
			this.names[59] = "semicolon";
			this.names[60] = "less";
			this.names[61] = "equal";
			this.names[62] = "greater";
			this.names[63] = "question";
			this.names[64] = "at";
			this.names[65] = "A";
			this.names[66] = "B";
			this.names[67] = "C";
			this.names[68] = "D";
			this.names[69] = "E";
			this.names[70] = "F";
			this.names[71] = "G";
			this.names[72] = "H";
			this.names[73] = "I";
			this.names[74] = "J";
			this.names[75] = "K";
			this.names[76] = "L";
			this.names[77] = "M";
			this.names[78] = "N";
			this.names[79] = "O";
			this.names[80] = "P";
			this.names[81] = "Q";
			this.names[82] = "R";
			this.names[83] = "S";
			this.names[84] = "T";
			this.names[85] = "U";
			this.names[86] = "V";
			this.names[87] = "W";
			this.names[88] = "X";
			this.names[89] = "Y";
			this.names[90] = "Z";
			this.names[91] = "bracketleft";
			this.names[92] = "backslash";
			this.names[93] = "bracketright";
			this.names[94] = "asciicircum";
			this.names[95] = "underscore";
			this.names[96] = "quoteleft";
			this.names[97] = "a";
			this.names[98] = "b";
			this.names[99] = "c";
			// Runs after all names are set, so whatever InitMapping builds from names reflects the
			// complete table.
			this.InitMapping();
		}
	}
}
