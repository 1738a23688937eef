/*
 * Builds navigation data from a PDF link annotation dictionary. The constructor resolves the /A
 * action, whether inline or an indirect PdfObject, records its /S type, decodes a /URI string and
 * passes any /D destination array to SetDestination. A /Dest entry on the annotation is then
 * handled the same way. SetDestination matches the destination's page reference against the page
 * list to set PageIndex, and derives TopOffset or PageViewMode from the destination type.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace C1.PdfImport
{
    /// <summary>
    /// Internal Convert will call this to create a NavigateEventArgs.
    /// 
    /// 
    /// 'Uri' indicates Pdf:Link. 
    /// 'PageIndex' indicates Pdf:GoTo and Pdf:GoToR. If 'TopOffset' setted, then should
    /// display my page. But 'PageViewMode' is always OnePage;
    /// </summary>
    class NavigateLinkEventArgs : EventArgs
    {
        internal string ActionType { get; set; }
        internal NavigateLinkEventArgs(Dictionary<string, object> annot, List<PdfPage> pages, PdfObject pdfObject = null, PdfParser pdfParser = null)
        {
            // Marks "no target page". It stays -1 when there is no destination or its page
            // reference matches no page.
            PageIndex = -1;
            Dictionary<string, object> action = null;
            object obj;
            // TryGetValue leaves obj null when /A is absent, which skips the whole action branch.
            annot.TryGetValue("/A", out obj);
            object val;
            if (obj != null)
            {
                if (obj is Dictionary<string, object>)
                {
                    action = obj as Dictionary<string, object>;
                }
                else if (obj is PdfObject)
                {
                    action = (obj as PdfObject).Dictionary;
                }
                if (action != null)
                {
                    if (action.TryGetValue("/S", out val))
                    {
                        this.ActionType = val.ToString();
                    }
                    if (action.TryGetValue("/URI", out val) && val is byte[])
                    {
                        var uri = val as byte[];
                        if (pdfObject != null)
                        {
                            // The URI is decrypted only when the owning object is given, and
                            // pdfParser must then be non-null as well.
                            uri = pdfParser.Decrypt(uri, pdfObject.ID, pdfObject.Generation, false);
                        }
                        // The decoded bytes are turned into a string and unquoted before being
                        // exposed as Uri.
                        this.Uri = PdfParser.UnquoteString(PdfEncoding.GetString(uri));
                    }
                    if (action.TryGetValue("/D", out val) && val is List<object>)
                    {
                        SetDestination(annot, val as List<object>, pages);
                    }
                }
            }

            object dest;
            // /Dest is handled after /A, so when both resolve to a page, its result replaces the
            // one from /D.
            annot.TryGetValue("/Dest", out dest);
            if (dest != null)
            {
                // A /Dest that is not an array, for example a name, becomes null here and is
                // ignored.
                SetDestination(annot, dest as List<object>, pages);
            }
        }

        private void SetDestination(Dictionary<string, object> annot, List<object> dest, List<PdfPage> pages)
        {
            if (dest != null)
            {
                // The first array element is the target page reference, compared by Equals with
                // each page's PdfObject. The loop does not stop at a match, so the last matching
                // page wins.
                PdfObject destPage = dest[0] as PdfObject;
                for (int i = 0; i < pages.Count; i++)
                {
                    if (pages[i].PdfObject.Equals(destPage))
                    {
                        PageIndex = i;
                        double destOffset = 0;
                        if (dest.Count >= 2)
                        {
                            switch (dest[1].ToString())
                            {
                                case "/XYZ":
                                    // Only the full form [page /XYZ left top zoom] is read, and
                                    // dest[3] is the top coordinate.
                                    if (dest.Count == 5)
                                    {
                                        double.TryParse(dest[3].ToString(), out destOffset);
                                        // A top of 0, or one that fails to parse, leaves TopOffset
                                        // at 0.
                                        if (destOffset != 0)
                                        {
                                            // PDF y grows upward from the page bottom, so height
                                            // minus top gives the distance from the page top,
                                            // which is then scaled by PlatformIndependent.DPI.
                                            // Example: height 792 and top 700 give 92 times DPI.
                                            this.TopOffset = (pages[i].PageRectangle.Height - destOffset) * PlatformIndependent.DPI;
                                        }
                                    }
                                    break;
                                case "/Fit":
                                case "/FitH":
                                case "/FitV":
                                case "/FitR":
                                case "/FitB":
                                case "/FitBH":
                                case "/FitBV":
                                    // All fit variants map to the same single-page view mode.
                                    // Other destination types leave PageViewMode null.
                                    this.PageViewMode = ViewMode.OnePage;
                                    break;
                            }
                        }
                    }
                }
            }
        }

        public string Uri { get; set; }
        public int PageIndex{get;set;}
        public ViewMode? PageViewMode { get; set; }
        public double TopOffset { get; set; }
    }
}
