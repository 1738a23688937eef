/*
 * Builds another single-byte code-to-glyph-name table on PredefinedEncoding, following the same
 * three steps as StandardEncoding. Init runs first, then a glyph name is written for each covered
 * code, then InitMapping runs once the table is complete. Unlike the standard table, it fills
 * every code from 160 to 255 and most of 128 to 159. Two names appear at two codes each, so this
 * table cannot be inverted one-to-one from name to code.
 */
namespace C1.PdfImport
{
	internal class WinAnsiEncoding : PredefinedEncoding
	{
		public WinAnsiEncoding()
		{
			// Must precede the assignments so they write into the table Init prepares rather than
			// being replaced by it.
			this.Init();
			// Code 173 gets hyphen, the same name as code 45 below, so a lookup by the name hyphen
			// has two candidate codes.
			this.names[173] = "hyphen";
			// Code 160 is named space, duplicating code 32. Both bytes resolve to the same glyph
			// name.
			this.names[160] = "space";
			// daggerdbl is set out of code order. Apart from the shared names on 173/45 and
			// 160/32, no code is written twice, so the sequence of these lines does not change the
			// result.
			this.names[135] = "daggerdbl";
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
			// The 128 to 159 block skips 129, 141, 143, 144 and 157, and 127 is never written
			// either. Those codes keep whatever Init left.
			this.names[128] = "Euro";
			this.names[130] = "quotesinglbase";
			this.names[131] = "florin";
			this.names[132] = "quotedblbase";
			this.names[133] = "ellipsis";
			this.names[134] = "dagger";
			this.names[136] = "circumflex";
			this.names[137] = "perthousand";
			// Scaron at 138 and scaron at 154 are 16 apart, as are OE at 140 and oe at 156. The
			// pairs Zcaron/zcaron at 142/158 follow the same spacing.
			this.names[138] = "Scaron";
			this.names[139] = "guilsinglleft";
			this.names[140] = "OE";
			this.names[142] = "Zcaron";
			this.names[145] = "quoteleft";
			this.names[146] = "quoteright";
			this.names[147] = "quotedblleft";
			this.names[148] = "quotedblright";
			this.names[149] = "bullet";
			this.names[150] = "endash";
			this.names[151] = "emdash";
			this.names[152] = "tilde";
			this.names[153] = "trademark";
			this.names[154] = "scaron";
			this.names[155] = "guilsinglright";
			this.names[156] = "oe";
			this.names[158] = "zcaron";
			this.names[159] = "Ydieresis";
			// From 161 onward every code up to 255 receives a name, including 173 set above.
			// Lookups of any byte in 160 to 255 therefore never fall through to an Init value.
			this.names[161] = "exclamdown";
			this.names[162] = "cent";
			this.names[163] = "sterling";
			this.names[164] = "currency";
			this.names[165] = "yen";
			this.names[166] = "brokenbar";
			this.names[167] = "section";
			this.names[168] = "dieresis";
			this.names[169] = "copyright";
			this.names[170] = "ordfeminine";
			this.names[171] = "guillemotleft";
			this.names[172] = "logicalnot";
			this.names[174] = "registered";
			this.names[175] = "macron";
			this.names[176] = "degree";
			this.names[177] = "plusminus";
			this.names[178] = "twosuperior";
			this.names[179] = "threesuperior";
			this.names[180] = "acute";
			this.names[181] = "mu";
			this.names[182] = "paragraph";
			this.names[183] = "periodcentered";
			this.names[184] = "cedilla";
			this.names[185] = "onesuperior";
			this.names[186] = "ordmasculine";
			this.names[187] = "guillemotright";
			this.names[188] = "onequarter";
			this.names[189] = "onehalf";
			this.names[190] = "threequarters";
			this.names[191] = "questiondown";
			// The accented letters run in parallel: each capital at 192 to 222 has its lowercase
			// form 32 higher. For example, Agrave at 192 pairs with agrave at 224, though multiply
			// at 215 pairs with divide at 247 instead.
			this.names[192] = "Agrave";
			this.names[193] = "Aacute";
			this.names[194] = "Acircumflex";
			this.names[195] = "Atilde";
			this.names[196] = "Adieresis";
			this.names[197] = "Aring";
			this.names[198] = "AE";
			this.names[199] = "Ccedilla";
			this.names[200] = "Egrave";
			this.names[201] = "Eacute";
			this.names[202] = "Ecircumflex";
			this.names[203] = "Edieresis";
			this.names[204] = "Igrave";
			this.names[205] = "Iacute";
			this.names[206] = "Icircumflex";
			this.names[207] = "Idieresis";
			this.names[208] = "Eth";
			this.names[209] = "Ntilde";
			this.names[210] = "Ograve";
			this.names[211] = "Oacute";
			this.names[212] = "Ocircumflex";
			this.names[213] = "Otilde";
			this.names[214] = "Odieresis";
			this.names[215] = "multiply";
			this.names[216] = "Oslash";
			this.names[217] = "Ugrave";
			this.names[218] = "Uacute";
			this.names[219] = "Ucircumflex";
			this.names[220] = "Udieresis";
			this.names[221] = "Yacute";
			this.names[222] = "Thorn";
			this.names[223] = "germandbls";
			this.names[224] = "agrave";
			this.names[225] = "aacute";
			this.names[226] = "acircumflex";
			this.names[227] = "atilde";
			this.names[228] = "adieresis";
			this.names[229] = "aring";
			this.names[230] = "ae";
			this.names[231] = "ccedilla";
			this.names[232] = "egrave";
			this.names[233] = "eacute";
			this.names[234] = "ecircumflex";
			this.names[235] = "edieresis";
			this.names[236] = "igrave";
			this.names[237] = "iacute";
			this.names[238] = "icircumflex";
			this.names[239] = "idieresis";
			this.names[240] = "eth";
			this.names[241] = "ntilde";
			this.names[242] = "ograve";
			this.names[243] = "oacute";
			this.names[244] = "ocircumflex";
			this.names[245] = "otilde";
			this.names[246] = "odieresis";
			this.names[247] = "divide";
			this.names[248] = "oslash";
			this.names[249] = "ugrave";
			this.names[250] = "uacute";
			this.names[251] = "ucircumflex";
			this.names[252] = "udieresis";
			this.names[253] = "yacute";
			this.names[254] = "thorn";
			this.names[255] = "ydieresis";
			// Code 32 is set to space again here, which matches the name already given to 160 and
			// leaves the two codes sharing it.
			this.names[32] = "space";
			this.names[33] = "exclam";
			this.names[34] = "quotedbl";
			this.names[35] = "numbersign";
			this.names[36] = "dollar";
			this.names[37] = "percent";
			this.names[38] = "ampersand";
			// Code 39 is quotesingle here, whereas StandardEncoding names it quoteright. The same
			// byte therefore maps to different glyph names in the two encodings.
			this.names[39] = "quotesingle";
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
			// Code 96 is grave here but quoteleft in StandardEncoding; in this table quoteleft and
			// quoteright live at 145 and 146.
			this.names[96] = "grave";
			this.names[97] = "a";
			this.names[98] = "b";
			this.names[99] = "c";
			// Called last so whatever it derives from names sees every assignment above, including
			// the duplicated hyphen and space names.
			this.InitMapping();
		}
	}
}
