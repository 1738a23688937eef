using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using C1.Win.Interop;

namespace C1.PdfImport
{
    /// <summary>
    /// The text of a page, gathered from the characters shown on it. Their BoundingRect is in device
    /// space (y down). Finish orders them into lines and builds Text.
    /// </summary>
    /// <remarks>
    /// Lines: the characters are taken by the vertical centre of their box; one joins the current line
    /// while its centre lies within the line's vertical extent (the union of the boxes so far), else it
    /// starts the next line. Within a line they are ordered by their left edge. A space goes between two
    /// characters where <see cref="CharObject.IsFarAwayFromLastChar"/> says so, unless one of them is a
    /// space character (<see cref="CharObject.IsSpaceChar"/>) or whitespace is there already. Lines are
    /// joined by Environment.NewLine; lines without text are left out.
    /// Add after Finish starts a new page text: each rendering of the page adds its characters again,
    /// and the latest one replaces the earlier.
    /// Characters turned by /Rotate or by their own matrix have their boxes turned back first, so the
    /// lines are read as they run; each direction gives lines of its own.
    /// </remarks>
    internal class PdfTextPage
    {
        private List<CharObject> charObjects = new List<CharObject>();
        private string text = string.Empty;

        /// <summary>
        /// Gets whether Finish has run since the last Add.
        /// </summary>
        internal bool IsFinished { get; private set; }

        /// <summary>
        /// Gets the characters added; in reading order once finished.
        /// </summary>
        internal List<CharObject> CharObjects
        {
            get { return this.charObjects; }
        }

        /// <summary>
        /// Gets or sets the page's rotation in degrees (a multiple of 90), by which the device space turns
        /// its content clockwise.
        /// </summary>
        internal double Rotate { get; set; }

        /// <summary>
        /// Gets the text built by the last Finish (empty before).
        /// </summary>
        internal string Text
        {
            get { return this.text; }
        }

        /// <summary>
        /// Adds the characters of a shown string. After Finish, the collected characters are dropped first.
        /// </summary>
        internal void Add(List<CharObject> chars)
        {
            if (this.IsFinished)
            {
                this.charObjects = new List<CharObject>();
                this.text = string.Empty;
                this.IsFinished = false;
            }
            if (chars != null)
            {
                this.charObjects.AddRange(chars);
            }
        }

        /// <summary>
        /// Orders the characters into lines and builds Text. Does nothing when already finished.
        /// </summary>
        internal void Finish()
        {
            if (this.IsFinished)
            {
                return;
            }
            var lines = new List<List<Tuple<CharObject, CharObject>>>();
            // characters of one direction at a time, each with its box turned upright (a stand-in holding that box where it turns)
            foreach (var direction in this.charObjects.GroupBy(Turn))
            {
                List<Tuple<CharObject, CharObject>> line = null;
                double bottom = 0;
                foreach (var item in direction.Select(c => Tuple.Create(c, Upright(c, direction.Key))).OrderBy(c => c.Item2.BoundingRect.Y + c.Item2.BoundingRect.Height / 2))
                {
                    var rect = item.Item2.BoundingRect;
                    double center = rect.Y + rect.Height / 2;
                    if (line == null || center > bottom)
                    {
                        line = new List<Tuple<CharObject, CharObject>>();
                        lines.Add(line);
                        bottom = rect.Y + rect.Height;
                    }
                    else
                    {
                        bottom = Math.Max(bottom, rect.Y + rect.Height);
                    }
                    line.Add(item);
                }
            }

            var ordered = new List<CharObject>(this.charObjects.Count);
            var sb = new StringBuilder();
            foreach (var lineChars in lines)
            {
                var lineText = new StringBuilder();
                Tuple<CharObject, CharObject> last = null;
                foreach (var item in lineChars.OrderBy(c => c.Item2.BoundingRect.Left))
                {
                    var charObject = item.Item1;
                    ordered.Add(charObject);
                    var s = charObject.UnicodeString;
                    if (string.IsNullOrEmpty(s))
                    {
                        continue;
                    }
                    if (last != null && !last.Item1.IsSpaceChar && !charObject.IsSpaceChar && item.Item2.IsFarAwayFromLastChar(last.Item2)
                        && !char.IsWhiteSpace(lineText[lineText.Length - 1]) && !char.IsWhiteSpace(s[0]))
                    {
                        lineText.Append(' ');
                    }
                    lineText.Append(s);
                    last = item;
                }
                if (lineText.Length > 0)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(Environment.NewLine);
                    }
                    sb.Append(lineText);
                }
            }
            this.charObjects = ordered;
            this.text = sb.ToString();
            this.IsFinished = true;
        }

        /// <summary>
        /// The clockwise turn in degrees by which a character runs in device space: the page's Rotate less
        /// the quarter turn (counter-clockwise in user space) of the character's own TransformMatrix.
        /// </summary>
        private int Turn(CharObject charObject)
        {
            var m = charObject.TransformMatrix;
            var own = (int)Math.Round(Math.Atan2(m.M12, m.M11) * 2 / Math.PI) * 90;
            return (((int)this.Rotate - own) % 360 + 720) % 360;
        }

        /// <summary>
        /// The character itself when it runs unturned; else a stand-in with its box turned back by turn
        /// (and its character spacing), so that lines run along x and follow each other down y.
        /// </summary>
        private CharObject Upright(CharObject charObject, int turn)
        {
            var r = charObject.BoundingRect;
            Rect turned;
            switch (turn)
            {
                case 90:
                    turned = new Rect(r.Y, -r.Right, r.Height, r.Width);
                    break;
                case 180:
                    turned = new Rect(-r.Right, -(r.Y + r.Height), r.Width, r.Height);
                    break;
                case 270:
                    turned = new Rect(-(r.Y + r.Height), r.X, r.Height, r.Width);
                    break;
                default:
                    return charObject;
            }
            // rounded: the page transform's cos and sin are floats, and a box of no width must keep none
            turned = new Rect(Math.Round(turned.X, 6), Math.Round(turned.Y, 6), Math.Round(turned.Width, 6), Math.Round(turned.Height, 6));
            return new CharObject { BoundingRect = turned, Tc = charObject.Tc };
        }
    }
}
