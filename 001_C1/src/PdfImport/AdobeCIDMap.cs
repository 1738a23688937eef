/*
 * Declares the internal partial class with an empty public parameterless constructor.
 */
namespace C1.PdfImport
{
    internal partial class AdobeCIDMap
    {
        public AdobeCIDMap(){
           
        }
    }
}
