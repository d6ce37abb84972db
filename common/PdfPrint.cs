/*
 * Renders a page range of a PDF with Docnet and sends it to the printer through PrintDocument.
 * Print opens a document reader and a print job, sets the page counter to the first page, and
 * starts printing; the job then raises PrintPage once per sheet. For each sheet, the handler
 * renders the current page to a bitmap, fits it into the margins, advances the counter and reports
 * whether more pages remain. The reader and counter are fields shared by both methods, so the
 * handler only works while Print's using block is open.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using Docnet.Core;
using Docnet.Core.Models;
using Docnet.Core.Readers;
using log4net;

namespace pDocAnnotatorDuoCommon
{
    /// <summary>
    /// Prints a page range of a PDF document to the default printer.
    /// </summary>
    public class PdfPrint
    {
        #region Constants

        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        // Pages are rendered at twice 72 dpi.
        private const double RENDER_SCALE = 2.0;

        #endregion

        #region Variables

        private string _pdfPath;
        private int _fromPage;
        private int _toPage;
        /// <summary>
        /// Valid only inside Print's using block, which disposes it when printing returns.
        /// </summary>
        private IDocReader _docReader;
        /// <summary>
        /// 1-based page that the next PrintPage call renders.
        /// </summary>
        private int _currentPage;

        #endregion

        #region Constructor

        /// <summary>
        /// Pages fromPage to toPage are 1-based
        /// </summary>
        public PdfPrint(string pdfPath, int fromPage, int toPage)
        {
            _pdfPath = pdfPath;
            _fromPage = fromPage;
            _toPage = toPage;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Render the pages and print them; failures propagate to the caller
        /// </summary>
        public void Print()
        {
            if (log.IsDebugEnabled) { log.Debug("Print :: " + _pdfPath + " pages " + _fromPage + " to " + _toPage); }
            using (_docReader = DocLib.Instance.GetDocReader(System.IO.Path.GetFullPath(_pdfPath), new PageDimensions(RENDER_SCALE)))
            using (PrintDocument printDocument = new PrintDocument())
            {
                printDocument.DocumentName = System.IO.Path.GetFileName(_pdfPath);
                // StandardPrintController prints without showing a progress dialog.
                printDocument.PrintController = new StandardPrintController();
                printDocument.PrintPage += PrintDocument_PrintPage;
                _currentPage = _fromPage;
                printDocument.Print();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Draw the current page fitted into the printable area
        /// </summary>
        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Docnet page indices are 0-based, hence the minus one.
            using (IPageReader pageReader = _docReader.GetPageReader(_currentPage - 1))
            using (Bitmap bitmap = new Bitmap(pageReader.GetPageWidth(), pageReader.GetPageHeight(), PixelFormat.Format32bppArgb))
            {
                BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.WriteOnly, bitmap.PixelFormat);
                byte[] bytes = pageReader.GetImage(RenderFlags.RenderAnnotations);
                Marshal.Copy(bytes, 0, data.Scan0, bytes.Length);
                bitmap.UnlockBits(data);

                Rectangle area = e.MarginBounds;
                // Uniform fit: a 1224x1584 bitmap in 650x900 margins gives min(0.531, 0.568) =
                // 0.531 and draws at 650x841.
                float scale = Math.Min((float)area.Width / bitmap.Width, (float)area.Height / bitmap.Height);
                e.Graphics.DrawImage(bitmap, area.X, area.Y, bitmap.Width * scale, bitmap.Height * scale);
            }
            _currentPage++;
            // For pages 2 to 3, the counter becomes 3 (more pages) and then 4 (done); the first
            // page always prints, even if fromPage exceeds toPage.
            e.HasMorePages = _currentPage <= _toPage;
        }

        #endregion
    }
}
