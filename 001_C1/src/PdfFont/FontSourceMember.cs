namespace C1.PdfFont
{
    /// <summary>
    /// The class member is __ it has to use it as a place to save and abstract class is
    /// there is a class member is. class is inherited from this abstract class
    /// </summary>
    abstract internal class FontSourceMember
    {

        /// <summary>
        /// read out data from the read method
        /// </summary>
        /// <param name="reader">Data of the read subject</param>
        public abstract void Parser(FontSourceReader reader);

    }

}
