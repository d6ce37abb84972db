// Stand-in for PDFDocument of the PDF SDK: opens a PDF (with its open password when it has one)
// through iTextSharp; a wrong or missing password throws with the message "Bad user password".
using System;
using System.Text;
using iTextSharp.text.pdf;

namespace Topaz.MultiPlatformSDK.Embed.PDFDocuments
{
    public class PDFDocument
    {
        internal PdfReader Reader { get; }

        public PDFDocument(byte[] data) : this(data, null)
        {
        }

        public PDFDocument(byte[] data, string password)
        {
            try
            {
                Reader = new PdfReader(data, password == null ? null : Encoding.ASCII.GetBytes(password));
            }
            catch (BadPasswordException ex)
            {
                throw new Exception("Bad user password", ex);
            }
        }
    }
}
