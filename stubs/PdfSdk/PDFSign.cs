// Stand-in for PDFSign, Store, Signature and StoreTypes of the PDF SDK: certifies a document with
// the certificate and private key of a PKCS#12 (PFX) file read by BouncyCastle; iTextSharp's
// PdfStamper.CreateSignature writes the certifying signature (no changes allowed).
using System.IO;
using System.Linq;
using iTextSharp.text.pdf;
using Org.BouncyCastle.Pkcs;
using Topaz.MultiPlatformSDK.Embed.PDFDocuments;

namespace Topaz.MultiPlatformSDK.Embed.PDFSigner
{
    public enum StoreTypes
    {
        PFX,
        PFXStore,
        Personal
    }

    public class Store
    {
        public StoreTypes StoreType { get; set; }
        public byte[] PFXData { get; set; }
        public string Password { get; set; }
    }

    public class Signature
    {
        public string Location { get; set; }
        public string Reason { get; set; }
    }

    public class PDFSign
    {
        private readonly PDFDocument _document;

        public Store Store { get; } = new Store();
        public Signature Signature { get; } = new Signature();

        public PDFSign(PDFDocument document)
        {
            _document = document;
        }

        /// <summary>Returns the certified document, or null without a document or a usable certificate.</summary>
        public byte[] Certify()
        {
            if (_document == null || Store.PFXData == null)
            {
                return null;
            }
            Pkcs12Store pfx = new Pkcs12StoreBuilder().Build();
            pfx.Load(new MemoryStream(Store.PFXData), (Store.Password ?? string.Empty).ToCharArray());
            string alias = pfx.Aliases.Cast<string>().FirstOrDefault(pfx.IsKeyEntry);
            if (alias == null)
            {
                return null;
            }
            using (MemoryStream output = new MemoryStream())
            {
                PdfStamper stamper = PdfStamper.CreateSignature(_document.Reader, output, '\0');
                PdfSignatureAppearance appearance = stamper.SignatureAppearance;
                appearance.SetCrypto(pfx.GetKey(alias).Key, pfx.GetCertificateChain(alias).Select(c => c.Certificate).ToArray(), null, PdfSignatureAppearance.WincerSigned);
                appearance.CertificationLevel = PdfSignatureAppearance.CERTIFIED_NO_CHANGES_ALLOWED;
                appearance.Reason = Signature.Reason;
                appearance.Location = Signature.Location;
                stamper.Close();
                return output.ToArray();
            }
        }
    }
}
