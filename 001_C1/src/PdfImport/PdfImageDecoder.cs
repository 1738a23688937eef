/*
 * Decodes a PDF image stream into pixels on an IPdfImage, or hands its raw bytes to the image's
 * own loader. GetImage checks the /Filter entry, which may be a single name or an array, against a
 * list of known filter names and reads the width and height. It then calls RenderImage, which
 * tries filter-specific decoders first, then the stencil-mask or colour-space decoders, then a
 * Separation decoder; if none of them renders the image, the stream bytes go to image.Load.
 * GetImageMask builds a soft mask through the same grayscale decoder. Exceptions raised inside the
 * try blocks of the two public methods are reported through the parser's ParsingErrorAction, and
 * the methods return false or null.
 */
using C1.Win.Interop;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Color = System.Drawing.Color;

namespace C1.PdfImport
{
    /// <summary>
    /// All members are static, and the only shared field is EnglishCulture. Each private decoder
    /// returns false when the image does not fit its layout, so the caller can try the next
    /// decoder.
    /// </summary>
    internal static class PdfImageDecoder
    {
        /// <summary>
        /// Render Image and set into Image renderer
        /// </summary>
        /// <param name="image">Image object in page renderer</param>
        /// <param name="colorSpaceDict">Color space dictionary in the resource</param>
        /// <param name="obj">Pdf object of the image stream</param>
        /// <returns></returns>
        public static bool GetImage(IPdfImage image, Dictionary<string, object> colorSpaceDict, PdfObject obj)
        {
            // Everything below runs inside the try, so a failed int.Parse, a bad index or a
            // library exception is reported to the parser and turns into a false result.
            try
            {
                byte[] data = obj.GetStreamData();

                // Starts as true, so with no /Filter entry at all the image still reaches
                // RenderImage, with filter left null.
                bool filterSupported = true;
                // When this gives null, /Filter is either absent or not a single name, and the
                // else branch inspects the raw value.
                var filter = obj.GetString("/Filter") ?? obj.GetString("/F");
                if (filter != null)
                {
                    // The short names /AHx, /RL, /CCF, /Fl and /A85 are accepted next to the full
                    // names; any other name sends the data straight to image.Load.
                    filterSupported = filterSupported && (filter == "/FlateDecode" || filter == "/LZWDecode" || filter == "/CCITTFaxDecode" ||
                        filter == "/ASCII85Decode" || filter == "/DCTDecode" || filter == "/ASCIIHexDecode" || filter == "/AHx"
                        || filter == "/RunLengthDecode" || filter == "/RL" || filter == "/JBIG2Decode" || filter == "/JPXDecode" 
                        || filter == "/CCF" || filter == "/Fl" || filter == "/A85");
                }
                else
                {
                    // /Filter may hold an object wrapper rather than the array itself; in that
                    // case its Content holds the actual value.
                    object filterObject = obj.GetValue("/Filter");
                    if(filterObject == null) filterObject= obj.GetValue("/F");


                    object filters = null;
                    if (filterObject != null && filterObject is PdfObject)
                    {
                        filters = (filterObject as PdfObject).Content;
                    }
                    else
                    {
                        filters = obj.GetValue("/Filter");
                        if (filters == null) filters = obj.GetValue("/F");
                    }
                
                    // Only a list is inspected here; any other value leaves filterSupported true
                    // and filter null.
                    List<object> filterList = filters as List<object>;
                    if(filterList != null)
                    {
                        foreach(var func in filterList)
                        {
                            // After the loop, filter holds the last name in the array, and
                            // RenderImage dispatches on that name; for [/ASCII85Decode
                            // /FlateDecode] it is "/FlateDecode". A non-string entry makes filter
                            // null, which fails every comparison and marks the image unsupported.
                            filter = func as string;
                            filterSupported = filterSupported && (filter == "/FlateDecode" || filter == "/LZWDecode" || filter == "/CCITTFaxDecode" ||
                        filter == "/ASCII85Decode" || filter == "/DCTDecode" || filter == "/ASCIIHexDecode" || filter == "/AHx"
                        || filter == "/RunLengthDecode" || filter == "/RL" || filter == "/JBIG2Decode" || filter == "/JPXDecode"
                        || filter == "/CCF" || filter == "/Fl" || filter == "/A85");
                        }

                    }

                }

                if (filterSupported)
                {

                    // A missing /Width or /H makes int.Parse throw, and the catch below turns that
                    // into a false result.
                    var w = int.Parse(obj.GetString("/Width") ?? obj.GetString("/W"));
                    var h = int.Parse(obj.GetString("/Height") ?? obj.GetString("/H"));

                    //Encounter unknown filter, continue to others
                    if (RenderImage(image, colorSpaceDict, obj, data, filter, w, h))
                        return true;

                }
                // Reached when a filter name is not in the list or when every decoder declined,
                // for example a JPEG stream whose length does not match the raw RGB size check.
                return image.Load(data);
            }
            catch (Exception e)
            {
                // The error callback is optional; the method returns false whether or not it is
                // set.
                if (obj != null && obj.Parser!= null && obj.Parser.ParsingErrorAction != null)
                {
                    obj.Parser.ParsingErrorAction(obj, new ParsingErrorEventArgs(e));
                }
                return false;
            }
        }

        /// <summary>
        /// Tries decoders in a fixed order, and the first one that succeeds ends the search:
        /// filter-specific decoders, then the stencil-mask or colour-space decoders, then the
        /// Separation decoder.
        /// </summary>
        private static bool RenderImage(IPdfImage image, Dictionary<string, object> colorSpaceDict, PdfObject pdfObject, byte[] data, string filter, int w, int h)
        {
            if (RenderImageByDecodeFilter(image, colorSpaceDict, pdfObject, data, filter, w, h))
                return true;
            bool imageRendered = false;
            // Only a value equal to the string "true" counts as an image mask; a missing entry
            // gives false.
            var isMask = object.Equals((pdfObject.GetValue("/ImageMask") ?? pdfObject.GetValue("/IM")), "true");
            if (isMask)
            {
                imageRendered = GetStencilMaskedPixels(image, pdfObject, w, h, data);
            }
            else
            {
                // The colour space family name is worked out here, and RenderImageByColorSpace
                // switches on it.
                var colorSpaceName = default(string);
                var colorSpaceObject = (pdfObject.GetValue("/ColorSpace") ?? pdfObject.GetValue("/CS"));
                // A name such as /CS0 is looked up in the resource dictionary; if it maps to an
                // array such as [/ICCBased stream], the first element gives the family. Otherwise
                // the name itself is used, as for /DeviceRGB.
                if (colorSpaceObject is string && colorSpaceDict != null)
                {
                    object objVal = null;
                    colorSpaceDict.TryGetValue(colorSpaceObject as string, out objVal);
                    var colorSpaceList = PdfObject.AsList(objVal);
                    if(colorSpaceList != null)
                    {
                        colorSpaceName = colorSpaceList[0].ToString();
                    }
                    else
                    {
                        colorSpaceName = colorSpaceObject.ToString();
                    }


                    
                }
                else if(colorSpaceObject is string && colorSpaceDict == null)
                {
                    colorSpaceName = colorSpaceObject.ToString();
                }
                else
                {
                    // Inline arrays such as [/Indexed /DeviceRGB 255 lookup] give "/Indexed". If
                    // the value is neither a name nor a list, colorSpaceName stays null, the
                    // switch falls to default, and only the Separation fallback remains.
                    var csObj = PdfObject.AsList(colorSpaceObject);
                    if (csObj != null)
                    {
                        colorSpaceName = csObj[0].ToString();
                    }
                }
                imageRendered = RenderImageByColorSpace(image, colorSpaceDict, pdfObject, data, filter, w, h, colorSpaceName, false);
            }
            if (!imageRendered)
            {
                // GetImageSeparation resolves the colour space again by itself, so it also runs
                // when colorSpaceName was null or unrecognised.
                imageRendered = GetImageSeparation(image, colorSpaceDict, pdfObject, w, h, data);
            }
            return imageRendered;
        }

        /// <summary>
        /// Some filter renders the image directly without dependency on color space.
        /// For example, jpeg 2000 decoded without support decompression, CCITT fax and JBIG2 monochrome.
        /// </summary>
        /// <param name="image"></param>
        /// <param name="colorSpaceDict"></param>
        /// <param name="obj"></param>
        /// <param name="data"></param>
        /// <param name="filter"></param>
        /// <param name="w"></param>
        /// <param name="h"></param>
        /// <returns></returns>
        private static bool RenderImageByDecodeFilter(IPdfImage image, Dictionary<string, object> colorSpaceDict, PdfObject obj, byte[] data, string filter, int w, int h)
        {
            // Starts false, so a filter outside the cases below returns false and lets RenderImage
            // go on to the colour-space path.
            bool imageRendered = false;



            // The JPEG 2000 data is decoded by the CSJ2K library without consulting the PDF colour
            // space.
            if (filter == "/JPXDecode")
            {
                imageRendered = GetImageJPG2000(image, colorSpaceDict, obj, w, h, data);
            }
            if (image != null)
            {
                // Run-length data is also treated as 1-bit packed here; GetImageMonochrome returns
                // false unless the data length matches the 1-bit row layout, so other layouts fall
                // through.
                if (filter == "/CCITTFaxDecode" || filter == "/CCF" || filter == "/RunLengthDecode"
                    || filter == "/RL" || filter == "/JBIG2Decode")
                {
                    imageRendered = GetImageMonochrome(image, obj, w, h, data);
                }
            }

            if (!imageRendered)
            {
                // Flate data is first tried as a 1-bit image. GetStencilMaskedPixels declines
                // unless /BitsPerComponent is "1", or the image is a mask with no /Decode. A plain
                // 8-bit Flate image therefore falls through to the colour-space decoders.
                if (filter == "/FlateDecode" || filter == "/Fl")
                {
                    imageRendered = GetStencilMaskedPixels(image, obj, w, h, data);
                }
            }

            return imageRendered;
        }

        /// <summary>
        /// Some filter works for images with specific color space.
        /// </summary>
        /// <param name="image"></param>
        /// <param name="colorSpaceDict"></param>
        /// <param name="obj"></param>
        /// <param name="data"></param>
        /// <param name="filter"></param>
        /// <param name="w"></param>
        /// <param name="h"></param>
        /// <param name="colorSpaceName"></param>
        /// <returns></returns>
        private static bool RenderImageByColorSpace(IPdfImage image, Dictionary<string, object> colorSpaceDict, PdfObject obj, byte[] data, string filter, int w, int h, string colorSpaceName, bool fromICCBased)
        {
            // fromICCBased is true when the name came from an ICC profile's /Alternate. It lets
            // the gray decoder run even though the image's /ColorSpace entry is an ICC array
            // rather than /DeviceGray.
            bool imageRendered = false;

            switch (colorSpaceName)
            {
                case "/DeviceGray":
                case "/G":
                    // A gray DCT stream holds JPEG bytes rather than raw samples, so it goes to
                    // the image loader; the other families have no such branch and rely on their
                    // length checks.
                    if (filter == "/DCTDecode")
                    {
                        imageRendered = image.Load(data);
                        break;
                    }
                    // GetImageDeviceGray reads samples from the stream one byte at a time, as the
                    // bit unpacking needs them.
                    imageRendered = GetImageDeviceGray(image, obj, w, h, new MemoryStream(data), false, fromICCBased);
                    break;
                case "/DeviceRGB":
                case "/RGB":
                    // Accepts only raw 8-bit RGB data of exactly width*height*3 bytes.
                    imageRendered = GetImageRGB(image, obj, w, h, data);
                    break;
                case "/DeviceCMYK":
                case "/CMYK":
                case "/CalCMYK":
                    // /CalCMYK is converted with the same formula as device CMYK.
                    imageRendered = GetImageCMYK(image, obj, w, h, data);
                    break;
                case "/ICCBased":
                    // GetImageICCBased can call back into this method with the profile's
                    // /Alternate name.
                    imageRendered = GetImageICCBased(image, colorSpaceDict, obj, data, filter, w, h);
                    break;
                case "/Indexed":
                case "/I":
                    {
                        imageRendered = GetImageIndexed(image, colorSpaceDict, obj, w, h, data);
                    }
                    break;
                // Unknown or null names return false, and the caller then tries the Separation
                // decoder.
                default:
                    break;
            }
            return imageRendered;

        }

        private static bool GetImageICCBased(IPdfImage image, Dictionary<string, object> colorSpaceDict, PdfObject obj, byte[] data, string filter, int w, int h)
        {
            // The colour space is resolved again here because the caller passes on only the family
            // name, not the array.
            var colorSpace = (obj.GetValue("/ColorSpace") ?? obj.GetValue("/CS"));
            if (colorSpace is string && colorSpaceDict != null)
            {
                // If the name is not a key in the dictionary, TryGetValue sets colorSpace to null
                // and the method returns false.
                colorSpaceDict.TryGetValue(colorSpace as string, out colorSpace);
            }
            var csPdfList = PdfObject.AsList(colorSpace);
            // The array must be exactly [/ICCBased stream], with the profile stream as the second
            // element.
            if (csPdfList != null && csPdfList.Count == 2 && csPdfList[0].ToString() == "/ICCBased" && csPdfList[1] is PdfObject)
            {
                // For example, /Alternate /DeviceCMYK sends the data to GetImageCMYK.
                var alternate = (csPdfList[1] as PdfObject).GetValue("/Alternate");

                //If an alternate object exisits, map to the corresponding color space
                if (alternate != null)
                    return RenderImageByColorSpace(image, colorSpaceDict, obj, data, filter, w, h,
                        alternate.ToString(), true);

                // With no /Alternate the data is decoded as 3-component RGB; /N is not consulted
                // here, so GetImageRGB's length check decides.
                return GetImageRGB(image, obj, w, h, data);
            }
            return false;
        }

        /// <summary>
        /// Decode jpeg2000 with ext library
        /// </summary>
        /// <param name="image"></param>
        /// <param name="colorSpaceDict"></param>
        /// <param name="obj"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private static bool GetImageJPG2000(IPdfImage image, Dictionary<string, object> colorSpaceDict, PdfObject obj, int width, int height, byte[] data)
        {
            // FromBytes returns the decoded rows, indexed first by line and then by byte, and
            // reports the component count through components.
            int components;
            var byteArr = CSJ2K.J2kImage.FromBytes(data, out components);
            // The loop bounds come from the PDF /Width and /Height, not from the decoded buffer,
            // and the method returns true once the loop ends.
            for (var line = 0; line < height; line++)
            {
                for (var col = 0; col < width; col++)
                {
                    byte a, r, g, b;
                    // One- and three-component images are both read as three bytes per pixel;
                    // column 2 reads bytes 6, 7 and 8 of the row.
                    if (components == 1 || components == 3) //RGB
                    {
                        a = 255;
                        r = byteArr[line][col * 3];
                        g = byteArr[line][col * 3 + 1];
                        b = byteArr[line][col * 3 + 2];
                    }
                    else //CMYK
                    {
                        // Any other component count is read as four bytes per pixel, with the
                        // first byte used as alpha.
                        a = byteArr[line][col * 4];
                        r = byteArr[line][col * 4 + 1];
                        g = byteArr[line][col * 4 + 2];
                        b = byteArr[line][col * 4 + 3];
                    }
                    // The colour bytes are passed to FromArgb in reverse order of reading: the
                    // third byte read goes in the first colour slot.
                    var color = C1Colors.FromArgb(a, b, g, r);
                    image.SetPixel(col, line, color);
                }
            }
            return true;
        }

        /// <summary>
        /// Get image mask from pdfobject as stencil mask
        /// </summary>
        /// <param name="pageRender"></param>
        /// <param name="pdfObject"></param>
        /// <returns></returns>
        public static IPdfImage GetImageMask(IPdfPageRender pageRender, PdfObject pdfObject)
        {
            // The stream data is read outside the try, so an exception from GetStreamData is not
            // reported through ParsingErrorAction.
            byte[] data = pdfObject.GetStreamData();

            try
            {
                var filter = pdfObject.GetString("/Filter");

                // Only a single /FlateDecode or /CCITTFaxDecode name, or no name string at all, is
                // decoded; any other filter returns null.
                if (filter == "/FlateDecode" || filter == "/CCITTFaxDecode" || filter == null)
                {
                    int width = int.Parse(pdfObject.GetString("/Width") ?? pdfObject.GetString("/W"));
                    int height = int.Parse(pdfObject.GetString("/Height") ?? pdfObject.GetString("/H"));

                    // The page renderer creates the target image, and it is returned only if
                    // decoding succeeds.
                    var image = pageRender.CreateImage(width, height);

                    // Mask mode turns each sample into the alpha of a white pixel. Because
                    // fromICCBased is false, the mask dictionary must name /DeviceGray directly,
                    // or null is returned.
                    if (GetImageDeviceGray(image, pdfObject, width, height, new MemoryStream(data), true,false))
                        return image;
                }

                // Also reached when the gray decoder declined.
                return null;
            }
            catch (Exception e)
            {
                if (pdfObject != null && pdfObject.Parser != null && pdfObject.Parser.ParsingErrorAction != null)
                {
                    pdfObject.Parser.ParsingErrorAction(pdfObject, new ParsingErrorEventArgs(e));
                }
                return null;
            }


        }

        /// <summary>
        /// Set RGB color with rgb masking. Pixel within the mask region is transparent
        /// </summary>
        /// <param name="image"></param>
        /// <param name="data"></param>
        private static bool GetImageRGB(IPdfImage image, PdfObject obj, int width, int height, byte[] data)
        {
            // Only 8-bit samples with no row padding pass this check; a 10x2 image needs exactly
            // 60 bytes.
            if (data.Length == width * height * 3)
            {
                byte[] maskBytes = null;

                // A colour-key /Mask is an array of six numbers, min and max for red, green and
                // blue; a /Mask given as a stream is not a List and is ignored.
                var maskArr = obj.GetValue("/Mask") as List<object>;

                if (maskArr != null && maskArr.Count == 6)
                {
                    maskBytes = new byte[6];
                    for (int i = 0; i < 6; i++)
                    {
                        // byte.Parse throws on values outside 0 to 255 or with decimals, and
                        // GetImage reports that and returns false.
                        maskBytes[i] = byte.Parse(maskArr[i].ToString());
                    }

                }
                int idx = 0;
                for (var line = 0; line < height; line++)
                {
                    for (var col = 0; col < width; col++)
                    {
                        var r = data[idx];
                        var g = data[idx + 1];
                        var b = data[idx + 2];
                        // A pixel whose three channels all fall inside the key ranges gets alpha
                        // 0.
                        byte a = GetAlpha(r, g, b, maskBytes);
                        var color = C1Colors.FromArgb(a, r, g, b);
                        image.SetPixel(col, line, color);
                        idx += 3;
                    }
                }

                return true;
            }

            return false;

        }


        /// <summary>
        /// With key [250 255 250 255 250 255], the pixel (252,251,255) gets alpha 0 and
        /// (249,251,255) gets 255. A null key always gives 255.
        /// </summary>
        private static byte GetAlpha(byte r, byte g, byte b, byte[] rgbMask)
        {
            var transparent = rgbMask != null && r >= rgbMask[0] && r <= rgbMask[1] &&
                              g >= rgbMask[2] && g <= rgbMask[3] && b >= rgbMask[4] &&
                              b <= rgbMask[5];
            return (byte)(transparent ? 0 : 255);
        }
        /// <summary>
        /// Set image with CMYK color space
        /// </summary>
        /// <param name="image"></param>
        /// <param name="data"></param>
        private static bool GetImageCMYK(IPdfImage image, PdfObject obj, int width, int height, byte[] data)
        {
            // Raw 8-bit CMYK needs four bytes per pixel, for example 36 bytes for a 3x3 image.
            if (data.Length == width * height * 4)
            {
                int idx = 0;

                for (var line = 0; line < height; line++)
                {
                    for (var col = 0; col < width; col++)
                    {
                        var color = GetCMYK(data[idx], data[idx + 1], data[idx + 2], data[idx + 3]);
                        image.SetPixel(col, line, color);
                        idx += 4;
                    }
                }

                return true;
            }

            return false;

        }

        /// <summary>
        /// Uses the simple formula channel = 1 - min-free (ink*(1-k)+k). C=255 with M, Y and K at 0
        /// gives RGB (0,255,255), and K=255 gives black whatever the other inks are. The +0.5
        /// rounds to the nearest byte before truncation.
        /// </summary>
        private static Color GetCMYK(byte c, byte m, byte y, byte k)
        {
            var fc = (double)c;
            var fm = (double)m;
            var fy = (double)y;
            var fk = (double)k;

            fc = fc / 255;
            fm = fm / 255;
            fy = fy / 255;
            fk = fk / 255;

            var cred = fc * (1 - fk) + fk;
            var cgreen = fm * (1 - fk) + fk;
            var cblue = fy * (1 - fk) + fk;

            return C1Colors.FromArgb(255, (byte)((1 - cred) * 255 + 0.5),
                (byte)((1 - cgreen) * 255 + 0.5), (byte)((1 - cblue) * 255 + 0.5));
        }

        /// <summary>
        /// Set image as masked color
        /// </summary>
        /// <param name="image"></param>
        /// <param name="data"></param>
        private static bool GetStencilMaskedPixels(IPdfImage image, PdfObject obj, int width, int height, byte[] data)
        {

            // Computed again here because RenderImageByDecodeFilter calls this method for any
            // Flate image, mask or not.
            var isMask = object.Equals((obj.GetValue("/ImageMask") ?? obj.GetValue("/IM")), "true");

            // Proceeds for 1-bit data, or for an image mask without /Decode; everything else
            // returns false without painting.
            if (object.Equals((obj.GetValue("/BitsPerComponent") ?? obj.GetValue("/BPC")), "1")
                || (obj.GetValue("/Decode") == null && isMask != false))
            {
                // By default a 0 bit paints black and a 1 bit leaves the pixel transparent.
                var invert = (uint)0;
                var fillColor = C1Colors.Black;
                var unFillColor = C1Colors.Transparent;
                if (isMask)
                {
                    List<object> decodeArray = null;
                    var decode = obj.GetValue("/Decode");
                    if (decode != null)
                        decodeArray = PdfObject.AsList(decode);

                    // Only the first /Decode entry matters: 1, as in [1 0], swaps which bit value
                    // paints. A non-numeric entry makes the method return false.
                    if(decodeArray != null)
                    {
                        double d;
                        if (!double.TryParse(decodeArray[0].ToString(),out d))
                            return false;
                        invert = (uint)d;
                    }
                    
                    if (invert == 1)
                    {
                        var temp = fillColor;
                        fillColor = unFillColor;
                        unFillColor = temp;
                    }
                        
                }
                else
                {
                    //A mask of "/Mask [ 1 1 ]" swaps the colors to white and black
                    var mask = obj.GetValue("/Mask") as List<object>;
                    // This case needs a two-element /Mask whose entries are both "1"; it makes 0
                    // bits white and 1 bits black.
                    if (mask != null && mask.Count == 2 && mask[0].ToString() == "1" && mask[1].ToString() == "1")
                    {
                        fillColor = C1Colors.White;
                        unFillColor = C1Colors.Black;
                    }
                    else
                    {
                        var colorSpace = obj.GetValue("/ColorSpace") ?? obj.GetValue("/CS");
                        var csList = PdfObject.AsList(colorSpace);
                        // Matches a two-entry palette [/Indexed /DeviceRGB 1 lookup], where hival
                        // 1 means two RGB triplets (six bytes).
                        if (csList != null && csList.Count == 4 && object.Equals(csList[0], "/Indexed") &&
                            object.Equals(csList[1], "/DeviceRGB") && object.Equals(csList[2], "1"))
                        {
                            // Only an inline byte string is used; a palette given as a stream
                            // leaves the default black and transparent colours.
                            var normalizeRgb = csList[3] as byte[];
                            if (normalizeRgb != null)
                            {
                                // Palette entry 0 colours 0 bits and entry 1 colours 1 bits.
                                fillColor = GetColorInColorSpace(true, 0, normalizeRgb);
                                unFillColor = GetColorInColorSpace(true, 1, normalizeRgb);
                            }
                        }
                    }


                }

                int idx = 0;

                for (var line = 0; line < height; line++)
                {
                    // Each row starts on a fresh byte. A 10-pixel row uses two bytes, and the last
                    // six bits of the second byte are skipped by the width check below.
                    for (var col = 0; col < width; col += 8)
                    {
                        var byteCur = data[idx++];
                        for (var bit = 0; bit < 8; bit++)
                        {
                            if (col + bit < width) //Add this condition in case image width is not 8 byte align
                            {
                                // The most significant bit is the leftmost pixel.
                                var vol = (byteCur >> (7 - bit)) & 0x1;
                                var color = (vol == 0 ? fillColor : unFillColor);

                                image.SetPixel(col + bit, line, color);
                            }
                        }
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Set image as monochrome
        /// </summary>
        /// <param name="image"></param>
        /// <param name="data"></param>
        private static bool GetImageMonochrome(IPdfImage image, PdfObject obj, int width, int height, byte[] data)
        {
            // The padding rounds the row up to whole bytes. Width 10 gives 6 padding bits, so
            // (10+6)*h/8 = 2h bytes are expected; width 16 gives 0 padding bits.
            int bytesPadding = (8 - width % 8) % 8;
            // A length mismatch returns false, so compressed or non-1-bit data is left to the
            // other decoders.
            if (data.Length == (width + bytesPadding) * height / 8)
            {
                if (object.Equals((obj.GetValue("/ImageMask") ?? obj.GetValue("/IM")), "true"))
                {
                    return GetStencilMaskedPixels(image, obj, width, height, data);
                }
                else
                {
                    int cnt = 0;

                    var fillColor = C1Colors.Black;
                    var unFillColor = C1Colors.White;
                    // a /Decode of [1 0] turns each bit over
                    double decodeMin;
                    var decodeArray = PdfObject.AsList(obj.GetValue("/Decode"));
                    // invert is 1 only when the first /Decode entry parses to exactly 1.
                    var invert = decodeArray != null && Util.TryParseDouble(decodeArray[0], out decodeMin) && decodeMin == 1 ? 1 : 0;

                    bool bitmapIsIndex = false;
                    bool bitmapIsGray = false;
                    byte[] rgbParams = null;
                    var colorSpace = obj.GetValue("/ColorSpace") ?? obj.GetValue("/CS");
                    var csList = PdfObject.AsList(colorSpace);
                    // A two-entry RGB palette, given inline as a byte string, supplies both pixel
                    // colours.
                    if (csList != null && csList.Count == 4 && object.Equals(csList[0], "/Indexed") &&
                        object.Equals(csList[1], "/DeviceRGB") && object.Equals(csList[2], "1"))
                    {
                        bitmapIsIndex = true;
                        rgbParams = csList[3] as byte[];
                    }
                    else if(colorSpace != null && colorSpace is string)
                    {
                        if (colorSpace as string == "/DeviceGray")
                            bitmapIsGray = true;
                    }
                    else if (colorSpace != null && colorSpace is PdfObject && object.Equals((colorSpace as PdfObject).Content, "/DeviceGray"))
                    {
                        bitmapIsGray = true;
                    }

                    for (var y = 0; y < height; y++)
                    {
                        for (var x = 0; x < width; x += 8)
                        {
                            var byteCur = data[cnt++];
                            for (var i = 0; i < 8; i++)
                            {
                                if (x + i < width) //Add this condition in case image width is not 8 byte align
                                {
                                    // The XOR with invert applies the /Decode swap before the
                                    // colour is chosen.
                                    var vol = ((byteCur >> (7 - i)) & 0x1) ^ invert;
                                    Color color;
                                    if (bitmapIsIndex || bitmapIsGray)
                                    {
                                        // For gray, 0 gives black and 1 gives white; for the
                                        // indexed case, the bit selects palette entry 0 or 1.
                                        color = GetColorInColorSpace(bitmapIsIndex, vol, rgbParams);
                                    }
                                    else
                                    {
                                        // Without a recognised colour space, 0 bits are black and
                                        // 1 bits are white.
                                        color = (vol == 0 ? fillColor : unFillColor);
                                    }
                                    image.SetPixel(x + i, y, color);
                                }
                            }
                        }
                    }
                }
                return true;
            }
            return false;
        }


        /// <summary>
        /// With isRGB, component selects a triplet in the palette: component 1 reads bytes 3, 4 and
        /// 5. Otherwise component is scaled to a gray level; the callers here pass 0 or 1, which
        /// give 0 or 255.
        /// </summary>
        private static Color GetColorInColorSpace(bool isRGB, int component, byte[] rgbParams = null)
        {
            if (isRGB)
            {
                return C1Colors.FromArgb(255, rgbParams[3 * component],
                        rgbParams[3 * component + 1], rgbParams[3 * component + 2]);
            }
            return C1Colors.FromArgb(255, (byte)(component * 255),
                (byte)(component * 255), (byte)(component * 255));
        }

        /// <summary>
        /// Set image with indexed color space
        /// </summary>
        /// <param name="image"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private static bool GetImageIndexed(IPdfImage image, Dictionary<string, object> colorSpaceDict, PdfObject obj, int width, int height, byte[] data)
        {
            // A named colour space is resolved through the resource dictionary to its array form.
            var colorSpaceObject = (obj.GetValue("/ColorSpace") ?? obj.GetValue("/CS"));
            if (colorSpaceObject is string && colorSpaceDict != null)
            {
                colorSpaceDict.TryGetValue(colorSpaceObject as string, out colorSpaceObject);
            }
            var colorSpaceArray = PdfObject.AsList(colorSpaceObject);

            // 8 is used when /BitsPerComponent is absent; a non-integer value makes int.Parse
            // throw.
            int bitsPerComponent = 8;

            var bitsPerComponentObject = (obj.GetValue("/BitsPerComponent") ?? obj.GetValue("/BPC")) as string;
            if (bitsPerComponentObject != null)
            {
                bitsPerComponent = int.Parse(bitsPerComponentObject);
            }

            // Requires at least [/Indexed base hival lookup].
            if (colorSpaceArray != null && colorSpaceArray.Count >= 4 && colorSpaceArray[0].ToString() == "/Indexed")
            {
                var maxPalIdx = int.Parse(colorSpaceArray[2].ToString());

                byte[] indexPalette;

                // The lookup table can be a stream object, whose data is read, or an inline byte
                // string.
                var indexObj = colorSpaceArray[3] as PdfObject;
                if (indexObj != null)
                {
                    var paletteStream = indexObj.GetStreamData();
                    indexPalette = paletteStream;
                }
                else
                {
                    indexPalette = colorSpaceArray[3] as byte[];
                    
                }
                // The base is either a plain name, or an object holding [/ICCBased profile] or
                // another two-element array.
                var baseColorSpace = colorSpaceArray[1] as string;
                if (baseColorSpace == null)
                {
                    var indexColorSpaceObj = colorSpaceArray[1] as PdfObject;
                    if (indexColorSpaceObj != null)
                    {
                        
                        var indexCsContentList = indexColorSpaceObj.Content as List<object>;
                        if (indexCsContentList != null && indexCsContentList.Count == 2 && indexCsContentList[0] is string)
                        {
                            //Index color space may be presented as ICCBased
                            if (((string)indexCsContentList[0]).Equals("/ICCBased"))
                            {
                                var iccBasedCSObj = indexCsContentList[1] as PdfObject;
                                if (iccBasedCSObj != null)
                                {
                                    // The profile's /Alternate wins. Without it, /N of 1, 3 or 4
                                    // picks gray, RGB or CMYK; any other /N leaves the base null,
                                    // and every pixel then becomes black.
                                    baseColorSpace = iccBasedCSObj.GetValue("/Alternate") as string;

                                    var numComponentStr = iccBasedCSObj.GetValue("/N") as string;

                                    if (string.IsNullOrEmpty(baseColorSpace) && !string.IsNullOrEmpty(numComponentStr))
                                    {
                                        var numComponent = int.Parse(numComponentStr);
                                        switch (numComponent)
                                        {
                                            case 1:
                                                baseColorSpace = "/DeviceGray";
                                                break;
                                            case 3:
                                                baseColorSpace = "/DeviceRGB";
                                                break;
                                            case 4:
                                                baseColorSpace = "/DeviceCMYK";
                                                break;
                                        }
                                    }
                                }
                                
                            }
                            else
                                baseColorSpace = indexCsContentList[0] as string;
                        }


                    }


                }

                // cnt runs across the whole buffer, while the bit accumulator is reset for each
                // row. Unused bits at the end of a row are dropped, so each row starts on a byte
                // boundary.
                int cnt = 0;
                for (int y = 0; y < height; y++)
                {

                    int byteOffset = 0;
                    int remainingBitCount = 0;
                    for (int x = 0; x < width; x++)
                    {

                        // With 4 bits per sample and the byte 0xA7, the first pixel loads the byte
                        // with 8 bits left, takes 0xA7>>4 = 10, and clears those bits to leave
                        // 0x07. The second pixel takes 7 and leaves 0 bits.
                        if (remainingBitCount < bitsPerComponent)
                        {
                            byteOffset = byteOffset << 8;
                            byteOffset |= data[cnt++];
                            remainingBitCount += 8;
                        }

                        var idxOffset = byteOffset >> (remainingBitCount - bitsPerComponent);
                        byteOffset = byteOffset ^ (idxOffset << (remainingBitCount - bitsPerComponent));
                        remainingBitCount -= bitsPerComponent;

                        // The index is not range-checked here; GetPaletteColor multiplies it by
                        // the component count of the base space.
                        var color = GetPaletteColor(indexPalette, baseColorSpace, idxOffset);

                        image.SetPixel(x, y, color);

                    }


                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// For RGB, index 2 reads bytes 6, 7 and 8, and for CMYK it reads bytes 8 to 11. An unknown
        /// or null base name returns black.
        /// </summary>
        private static Color GetPaletteColor(byte[] pal, string baseCS, int palIndex)
        {
            switch (baseCS)
            {
                case "/DeviceGray":
                    return C1Colors.FromArgb((byte)255, pal[palIndex], pal[palIndex], pal[palIndex]);
                case "/DeviceRGB":
                case "/CalRGB":
                    return C1Colors.FromArgb((byte)255, pal[palIndex * 3], pal[palIndex * 3 + 1], pal[palIndex * 3 + 2]);
                case "/DeviceCMYK":
                    return GetCMYK(pal[palIndex * 4], pal[palIndex * 4 + 1], pal[palIndex * 4 + 2], pal[palIndex * 4 + 3]);

            }
            return C1Colors.Black;
        }

        /// <summary>
        /// Convert color to argb int
        /// </summary>
        /// <param name="a"></param>
        /// <param name="r"></param>
        /// <param name="g"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        private static int GetColor(byte a, byte r, byte g, byte b)
        {
            if (a != 255)
            {
                r = (byte)(r * (a / 255.0));
                g = (byte)(g * (a / 255.0));
                b = (byte)(b * (a / 255.0));
            }
            return (a << 24) | (r << 16) | (g << 8) | b;
        }

        /// <summary>
        /// Set image with separation colorspace. Assume outputs is DeviceN
        /// </summary>
        /// <param name="image"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private static bool GetImageSeparation(IPdfImage image, Dictionary<string, object> colorSpaceDict, PdfObject obj, int width, int height, byte[] data)
        {
            // The colour space must resolve to [/Separation colorant alternate tint], but only the
            // colorant name is used, not the alternate space or tint transform.
            var colorSpaceObject = (obj.GetValue("/ColorSpace") ?? obj.GetValue("/CS"));
            if (colorSpaceObject is string && colorSpaceDict != null)
            {
                colorSpaceDict.TryGetValue(colorSpaceObject as string, out colorSpaceObject);
            }
            var colorSpaceArray = PdfObject.AsList(colorSpaceObject);

            int bitsPerComponent = 8;

            var bitsPerComponentObject = (obj.GetValue("/BitsPerComponent") ?? obj.GetValue("/BPC")) as string;
            if (bitsPerComponentObject != null)
            {
                bitsPerComponent = int.Parse(bitsPerComponentObject);
            }

            if (colorSpaceArray != null && colorSpaceArray.Count >= 4 && colorSpaceArray[0].ToString() == "/Separation")
            {
                // For the /Black colorant, a tint of 255 (full ink) becomes gray 0; other
                // colorants use the tint directly as the gray level.
                var invert = colorSpaceArray[1].ToString() == "/Black";

                int cnt = 0;
                for (int y = 0; y < height; y++)
                {

                    int byteOffset = 0;
                    int remainingBitCount = 0;
                    for (int x = 0; x < width; x++)
                    {

                        if (remainingBitCount < bitsPerComponent)
                        {
                            byteOffset = byteOffset << 8;
                            byteOffset |= data[cnt++];
                            remainingBitCount += 8;
                        }
                        // Samples are not rescaled to 0 to 255, so with 1-bit data the gray levels
                        // are only 0 and 1. The bit unpacking matches GetImageIndexed.
                        var gray = (byte)(byteOffset >> (remainingBitCount - bitsPerComponent));
                        byteOffset = byteOffset ^ (gray << (remainingBitCount - bitsPerComponent));
                        remainingBitCount -= bitsPerComponent;
                        if (invert)
                            gray = (byte)(255 ^ gray);

                        var color = C1Colors.FromArgb(255, gray, gray, gray);

                        image.SetPixel(x, y, color);
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Set image with grayscale space
        /// </summary>
        /// <param name="image"></param>
        /// <param name="stream"></param>
        /// <returns></returns>
        private static bool GetImageDeviceGray(IPdfImage image, PdfObject obj, int width, int height, Stream data, bool mask, bool fromICCBased)
        {
            // Only a direct name is seen here; an ICC array gives null, which is why fromICCBased
            // is needed.
            string colorSpace = (obj.GetValue("/ColorSpace") ?? obj.GetValue("/CS")) as string;

            int bitsPerComponent = 8;

            var bitsPerComponentObject = (obj.GetValue("/BitsPerComponent") ?? obj.GetValue("/BPC")) as string;
            if (bitsPerComponentObject != null)
            {
                bitsPerComponent = int.Parse(bitsPerComponentObject);
            }
            // Any other colour space returns false without touching the stream.
            if (colorSpace == "/DeviceGray" || fromICCBased)
            {
                // The factor scales a sample to 0 to 255: 4 bits give 255/15 = 17, so sample 15
                // becomes 255, and 1 bit gives 255.
                var factor = 255.0 / (Math.Pow(2, bitsPerComponent) - 1);
                List<object> decodeArray = null;
                List<byte> normalizeArray = null;
                var decode = obj.GetValue("/Decode");
                if (decode != null)
                {
                    decodeArray = PdfObject.AsList(decode);
                    if (decodeArray != null)
                    {
                        normalizeArray = new List<byte>();
                        foreach (var decodeVal in decodeArray)
                        {
                            double normalDouble = 0;
                            // Commas are replaced and the fixed culture is used, so "0,5" and
                            // "0.5" both parse. An unparsable entry makes the method return false
                            // before any pixel is set.
                            if (!double.TryParse(decodeVal.ToString().Replace(',', '.'), NumberStyles.Float,
                                EnglishCulture,
                                out normalDouble))
                                return false;
                            // The cast truncates: entries 1 and 0 stay 1 and 0, but 0.5 becomes 0.
                            normalizeArray.Add((byte)normalDouble);
                        }

                       }
                }

                for (var y = 0; y < height; y++)
                {
                    int byteOffset = 0;
                    int remainingBitCount = 0;
                    for (var x = 0; x < width; x++)
                    {
                        if (remainingBitCount < bitsPerComponent)
                        {
                            byteOffset = byteOffset << 8;
                            byteOffset |= data.ReadByte();
                            remainingBitCount += 8;
                        }

                        var gray = (byte)(byteOffset >> (remainingBitCount - bitsPerComponent));
                        byteOffset = byteOffset ^ (gray << (remainingBitCount - bitsPerComponent));
                        remainingBitCount -= bitsPerComponent;
                        if (normalizeArray != null)
                            gray = (byte)(normalizeArray[0] * 255 + gray * factor * (normalizeArray[1] - normalizeArray[0]));
                        else
                            gray = (byte)(gray * factor);

                        // In mask mode the sample becomes the alpha of white, where 0 is fully
                        // transparent; otherwise the pixel is opaque gray.
                        var color = mask ? C1Colors.FromArgb(gray, 255, 255, 255) : C1Colors.FromArgb(255, gray, gray, gray);
                        image.SetPixel(x, y, color);
                    }
                }
                return true;
            }
            return false;
        }


        /// <summary>
        /// A culture whose decimal separator is '.', used only by GetImageDeviceGray to parse
        /// /Decode values.
        /// </summary>
        static System.Globalization.CultureInfo EnglishCulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-GB");

    }
}
