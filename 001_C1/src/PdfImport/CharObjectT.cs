namespace C1.PdfImport
{
    using System;
    using System.Linq;

    internal class CharObjectT : CharObject
    {
        private int _charID;
        private string _unicodeString;

        /// <summary>
        /// Initializes a new instance of the <see cref="CharObjectT"/> class.
        /// </summary>
        /// <param name="cid">The character ID.</param>
        /// <param name="unicodes">The unicodes.</param>
        public CharObjectT(int cid, ushort[] unicodes, bool hasParseError=false)
        {
            _charID = cid;
            Unicodes = unicodes;
            HasParseError = hasParseError;

            UnicodesToChars();
            Width = 1.0;
            _unicodeString = "";
            Descent = 0.0;
            Ascent = 1000.0;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has parse error.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has parse error; otherwise, <c>false</c>.
        /// </value>
        public bool HasParseError
        {
            get;
            set;
        }

        /// <summary>
        /// Transform matrix of the text block
        /// </summary>
        public C1.Win.Interop.Matrix TransformMatrixForTextBlock
        {
            get;
            set;
        }

        /// <summary>
        /// Unicode strings for a character
        /// </summary>
        public ushort[] Unicodes
        {
            get;
            set;
        }

        /// <summary>
        /// Chars built from the unicodes
        /// </summary>
        public char[] Chars
        {
            get;
            private set;
        }

        /// <summary>
        /// Unicodes to chars
        /// </summary>
        private void UnicodesToChars()
        {
            if (Unicodes == null)
            {
                return;
            }

            Chars = new char[Unicodes.Length];
            for (int i = 0; i < Unicodes.Length; i++)
            {
                SetIsRightToLeft(Unicodes[i]);
                if(Unicodes[i]==0x0D)
                {
                    int prevIndex = i - 1;
                    if (prevIndex>-1 && Unicodes[prevIndex] == 0x09)
                        Chars[i] = (char)(Unicodes[i] = 0x20);
                }
                else
                {
                    Chars[i] = (char)Unicodes[i];
                }
            }
        }

        /// <summary>
        /// Sets if this char is right to left
        /// </summary>
        /// <param name="i">unicode</param>
        private void SetIsRightToLeft(int i)
        {
            //http://stackoverflow.com/questions/12468215/what-are-hebrew-unicode-character-codes
            if (0x5D0 <= i && i <= 0x5EA)
            {
                IsRightToLeft = true;
            }
        }

        /// <summary>
        /// true if this char is a Hebrew letter
        /// </summary>
        public bool IsRightToLeft { get; set; }

        /// <summary>
        /// Gets CID.
        /// </summary>
        public override int CharID
        {
            get
            {
                return _charID;
            }
        }

        /// <summary>
        /// Gets UnicodeString from charid.
        /// </summary>
        public override string UnicodeString
        {
            get
            {
                if (String.IsNullOrEmpty(_unicodeString))
                {
                    for (int j = 0; j < this.Chars.Length; j++)
                    {
                        _unicodeString += Chars[j].ToString();
                    }
                }

                return _unicodeString;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this character is a space character.
        /// It is true when it is char32 and not a parse error.
        /// </summary>
        public override bool IsSpaceChar
        {
            get
            {
                return Unicodes.Length == 1 && Unicodes[0] == 32 && !HasParseError;
            }
        }
    }
}
