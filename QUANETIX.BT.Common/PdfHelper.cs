using System.IO;
using iTextSharp.text;
using iTextSharp.text.html.simpleparser;
using iTextSharp.text.pdf;

namespace QUANETIX.BT.Common
{
    public class PdfParams
    {
        public PdfParams(string outPdf, string html, bool isRotate)
        {
            OutPdf = outPdf;
            Html = html;
            IsRotate = isRotate;
        }

        public string OutPdf { get; }
        public string Html { get; }
        /// <summary>Turns the page to landscape, as GetDocumentWriter's isRotate does.</summary>
        public bool IsRotate { get; }
    }

    public static class PdfHelper
    {
        private const string FontAlias = "simsun";

        /// <summary>
        /// Writes the HTML into a PDF at OutPdf, in the CJK base font of PDFHelperByITextSharp.
        /// </summary>
        public static void HtmlToPDF(PdfParams pdfParams)
        {
            if (!FontFactory.IsRegistered(FontAlias))
                FontFactory.Register(Path.Combine(PathHelper.AppDir, "Resources/simsun.ttf"), FontAlias);
            var style = new StyleSheet();
            style.LoadTagStyle("body", "face", FontAlias);
            style.LoadTagStyle("body", "encoding", BaseFont.IDENTITY_H);
            var tuple = PDFHelperByITextSharp.GetDocumentWriter(pdfParams.OutPdf, pdfParams.IsRotate);
            var document = tuple.Item1;
            try
            {
                document.Open();
                foreach (var element in HtmlWorker.ParseToList(new StringReader(pdfParams.Html), style))
                {
                    document.Add(element);
                }
            }
            finally
            {
                document.Close();
                tuple.Item2.Close();
            }
        }
    }
}
