namespace C1.PdfFont.OpenType
{

    ///<summary>It has the class member variable structure common in CFF tables</summary>
    abstract internal class CFF : FontSourceMember
    {

        ///<summary>Offset</summary>
        public long StartOffset { get; set; }

        ///<summary>construction</summary>
        ///<param name="startOffset">Offset</param>
        public CFF(long startOffset)
        {
            // This is the table's position within the reader's data. ReadCFFTable seeks here
            // before calling Parser.
            StartOffset = startOffset;
        }
    }
}
