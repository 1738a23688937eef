/*
 * Builds an outline (bookmark) tree from an outline item's dictionary. The constructor recursively
 * builds every child by following /First and then each child's /Next, so the whole subtree exists
 * once the root is built. The other members read from the same dictionary: Title decodes the text,
 * TargetPage resolves the destination page from a direct destination array, a named destination or
 * a GoTo action, and TopOffset turns an /XYZ destination's top coordinate into a distance from the
 * page top.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using C1.PdfImport;

namespace C1.PdfImport
{
    class PdfOutlineNode : PdfObjectWrapper
    {
        private List<PdfOutlineNode> _children;
        private PdfParser _parser = null;

        /// <summary>
        /// Each node's constructor builds its own children before reading /Next, so siblings are
        /// visited depth-first.
        /// </summary>
        internal PdfOutlineNode(PdfParser parser, Int32 idFirst)
        {
            PdfObject = parser.Objects[idFirst];
            _parser = parser;
            _children = new List<PdfOutlineNode>();
            var child = PdfObject.GetPdfObject("/First");
            while (child != null)
            {
                var node = new PdfOutlineNode(parser, child.ID);
                _children.Add(node);
                // The parent advances by asking each new child for its /Next, ending when a
                // sibling has none.
                child = node.Next;
            }
            Next = PdfObject.GetPdfObject("/Next");
        }

        public PdfObject Next { get; private set; }
        public string Title
        {
            get
            {
                if (PdfObject != null)
                {

                    var data = C1.PdfImport.PdfObject.Dereference(PdfObject.GetValue("/Title"));
                    // Byte-string titles are decrypted with this object's ID and generation and
                    // then converted to text.
                    var item = data is Byte[] ? PdfEncoding.GetString(_parser.Decrypt((Byte[])data, PdfObject.ID, PdfObject.Generation, false)) : (data as String);
                    // When the document is encrypted, U+FEFF characters are removed from both ends
                    // of the decoded title.
                    if (_parser.Encrypt != null)
                    {

                        if (item != null)
                        {
                            item = item.Trim(new char[] { '\ufeff' });
                        }
                    }
                    return PdfParser.UnquoteString(item);
                }
                return null;
            }
        }

        public PdfPage TargetPage
        {
            get
            {
                // /Dest is only taken as a list when stored inline; a referenced array is not
                // followed here.
                var data = PdfObject.GetValue("/Dest");

                var page = new List<Object>();

                if (data is List<Object>)
                {
                    page = data as List<Object>;
                }
                // An explicit destination array starts with the target page object.
                if (page.Count > 0 && page[0] is PdfObject)
                {
                    return GetPage(page[0] as PdfObject);
                }
                else if (data is Byte[]) //PDF 1.1 named destination, see PdfReference 1.7: Section 8.2.1, P. 564
                {
                    return GetPage(PdfEncoding.GetString(data as Byte[]));
                }
                else if (PdfObject.GetValue("/A") is PdfObject)
                {
                    // A GoTo action keeps its destination in /D, either as an array or as a
                    // destination name.
                    data = (PdfObject.GetValue("/A") as PdfObject).GetValue("/D");
                    page = data as List<Object>;
                    if (page != null && page.Count > 0)
                    {
                        return GetPage(page[0] as PdfObject);

                    }
                    else if (data is Byte[]) //Goto action: Named destination, see PdfReference 1.7: Section 8.5.3, P. 650
                    {
                        return GetPage(PdfEncoding.GetString(data as Byte[]));
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Searches the parser's pages in order; PdfObject does not override Equals, so the match
        /// is by object identity.
        /// </summary>
        PdfPage GetPage(PdfObject obj)
        {
            foreach (var page in Parser.Pages)
            {
                if (Object.Equals(page.PdfObject, obj))
                {
                    return page;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the page of a named destination.
        /// </summary>
        /// <param name="name">Name of the destination.</param>
        /// <returns>The target page or null.</returns>
        PdfPage GetPage(String name)
        {
            // Scans every object for a /Names array of alternating name and value entries and
            // stops at the first matching name. That value may be a destination array, possibly by
            // reference, or a dictionary with /D; if neither leads to a page, null is returned
            // without searching further.
            foreach (var obj in Parser.Objects.Values)
            {
                Object objName;
                if (obj.Dictionary != null && obj.Dictionary.TryGetValue("/Names", out objName))
                {
                    var names = objName as List<Object>;
                    if (names != null)
                    {
                        for (int i = 0; i < names.Count; i += 2)
                        {
                            var nameString = PdfEncoding.GetString((names[i] as Byte[]));
                            if (nameString.Equals(name))
                            {
                                var pdfobj = (names[i + 1] as PdfObject);
                                var destArr = C1.PdfImport.PdfObject.AsList(names[i + 1]);
                                if (destArr != null && destArr.Count > 0)
                                {
                                    return GetPage(destArr[0] as PdfObject);
                                }
                                if (pdfobj != null)
                                {
                                    var lstArr = pdfobj.GetValue("/D") as List<object>;
                                    if (lstArr != null && lstArr.Count > 0)
                                    {
                                        return GetPage(lstArr[0] as PdfObject);
                                    }
                                }
                                return null;
                            }
                        }
                    }
                }
            }
            return null;
        }
        public List<PdfOutlineNode> Children
        {
            get
            {
                return _children;
            }
        }

        /// <summary>
        /// The number of document space units from the top of the page to the start point. 
        /// </summary>
        public double TopOffset
        {
            get
            {
                var dest = PdfObject.GetValue("/Dest");
                var list = dest as System.Collections.Generic.List<object>;
                var page = TargetPage;
                if (list != null && list.Count > 3 && list[0] is PdfObject && object.Equals(list[1], "/XYZ") && page != null)
                {
                    double top = 0;
                    // PDF page coordinates grow upward, so the distance from the top is the page
                    // height minus top: a 792-unit-tall page with top 700 gives 92. Other
                    // destination types, or a top that does not parse, give 0.
                    if (double.TryParse(list[3].ToString(), out top))
                        return page.PageRectangle.Height - top;
                }
                return 0;
            }
        }
    }
}
