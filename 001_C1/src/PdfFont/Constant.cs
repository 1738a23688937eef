namespace C1.PdfFont
{

    ///<summary>Common definitions font sorce member</summary>
    internal class Constant
    {
        /// <summary>
        /// 'head' (header) Table Name
        /// </summary>
        public const string HEAD = "head";
        /// <summary>
        /// 'cmap' (character code to glyph index) Table Name
        /// </summary>
        public const string CMAP = "cmap";
        /// <summary>
        /// 'hhea' (horizontal header) Table Name
        /// </summary>
        public const string HHEA = "hhea";
        /// <summary>
        /// 'hmtx' (horizontal metrics) Table Name
        /// </summary>
        public const string HMTX = "hmtx";
        /// <summary>
        /// 'maxp' (maximum profile) Table Name
        /// </summary>
        public const string MAXP = "maxp";
        /// <summary>
        /// 'name' (naming) Table Name
        /// </summary>
        public const string NAME = "name";
        /// <summary>
        /// 'post' (PostScript) Table Name
        /// </summary>
        public const string POST = "post";
        /// <summary>
        /// 'glyf' (glyph data) Table Name
        /// </summary>
        public const string GLYF = "glyf";
        /// <summary>
        /// 'loca' (index to location) Table Name
        /// </summary>
        public const string LOCA = "loca";
        /// <summary>
        /// 'CFF ' Table Name
        /// </summary>
        public const string CFF = "CFF ";
        /// <summary>
        /// Version Number 1.0
        /// </summary>
        public const string VERSIONONEZERO = "1.0";
        /// <summary>
        /// Version Number 2.0
        /// </summary>
        public const string VERSIONTWOZERO = "2.0";
        /// <summary>
        /// Version Number 2.5
        /// </summary>
        public const string VERSIONTWOFIVE = "2.5";
        /// <summary>
        /// Version Number 3.0
        /// </summary>
        public const string VERSIONTHREEZERO = "3.0";
    }

}
