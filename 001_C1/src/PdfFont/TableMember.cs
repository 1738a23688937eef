namespace C1.PdfFont
{

    ///<summary>Structure of each table at the SFNT</summary>
    abstract internal class TableMember : FontSourceMember
    {

        /// <summary> Label that identifies each data table </summary>
        public string TableName { get; set; }

    }
}
