/*
 * Prints a three-page PDF through frmpDocManualOriginator's private PrintPDFDocument with the
 * print dialog switched on, and checks that only the pages chosen in the dialog reach the printer
 * output folder. The scenario runs in its own process. A WinForms timer waits for PrintForm,
 * selects pages 2 to 3 and presses OK. The test then polls ~/PDF for a new readable PDF, which
 * must have exactly two pages. The finally block deletes the source PDF and every new printout.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using pDocAnnotatorDuoCommon;
using pDocAnnotatorDuoManualOriginator;
using Xunit;

namespace pDocAnnotatorDuoTests
{
    /// <summary>
    /// The shared print classes (PrintForm, PdfPrint) through the Manual Originator's print path.
    /// The printer is the CUPS cups-pdf queue of setup/printer.sh: a printed job lands as a PDF
    /// in ~/PDF.
    /// </summary>
    public class CommonTests
    {
        static readonly string PrinterOutput = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PDF");

        // In its own process: Docnet finds pdfium.so beside its dll only when loaded from bin/.
        [Fact]
        public void AlwaysPrint_PagesChosenInPrintDialog_ReachPrinterOutput()
        {
            Support.RunInOwnProcess("pDocAnnotatorDuoTests.CommonTests.PrintSignedDocument");
        }

        static void PrintSignedDocument()
        {
            string signed = Path.Combine(Path.GetTempPath(), "CommonTests signed.pdf");
            using (var stream = new FileStream(signed, FileMode.Create))
            {
                var document = new Document();
                PdfWriter.GetInstance(document, stream);
                document.Open();
                // iTextSharp ignores NewPage on a still-empty page, so this loop yields exactly
                // three pages, Page 1 to Page 3.
                for (int page = 1; page <= 3; page++) { document.NewPage(); document.Add(new Paragraph("Page " + page)); }
                document.Close();
            }
            Directory.CreateDirectory(PrinterOutput);
            // This listing is taken before printing so only files that appear afterwards count as
            // this job's output.
            var before = Directory.GetFiles(PrinterOutput, "*.pdf");
            var form = new frmpDocManualOriginator();
            var timer = new Timer { Interval = 200 };
            try
            {
                SetField(form, "_printOption", "3");
                // Both private fields are set before the call so that PrintPDFDocument shows the
                // dialog the timer answers.
                SetField(form, "_displayPrintDialog", true);
                // The print dialog: pages 2 to 3 of 3, then OK.
                timer.Tick += (s, e) =>
                {
                    var printForm = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "PrintForm");
                    if (printForm == null) return;
                    timer.Stop();
                    ((RadioButton)Support.Call(printForm, "rbPages")).Checked = true;
                    ((NumericUpDown)Support.Call(printForm, "nudFrom")).Value = 2;
                    ((NumericUpDown)Support.Call(printForm, "nudTo")).Value = 3;
                    ((Button)Support.Call(printForm, "btnOK")).PerformClick();
                };
                timer.Start();
                // The call blocks while the dialog is modal, and the timer's ticks run inside that
                // modal loop on this thread.
                Support.Call(form, "PrintPDFDocument", signed, "1");

                string printed = null;
                // Polls every half second for up to 60 seconds; a new file that PdfReader cannot
                // open yet, such as one still being written, is skipped until it can be read.
                for (int i = 0; i < 120 && printed == null; i++)
                {
                    System.Threading.Thread.Sleep(500);
                    printed = Directory.GetFiles(PrinterOutput, "*.pdf").Except(before).FirstOrDefault(PageCountReadable);
                }
                Assert.NotNull(printed);
                var reader = new PdfReader(printed);
                // Choosing pages 2 to 3 of 3 must give two printed pages.
                Assert.Equal(2, reader.NumberOfPages);
                reader.Close();
            }
            finally
            {
                timer.Dispose();
                form.Dispose();
                File.Delete(signed);
                foreach (var file in Directory.GetFiles(PrinterOutput, "*.pdf").Except(before)) File.Delete(file);
            }
        }

        static void SetField(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
        }

        static bool PageCountReadable(string path)
        {
            try { new PdfReader(path).Close(); return true; } catch (Exception) { return false; }
        }
    }
}
