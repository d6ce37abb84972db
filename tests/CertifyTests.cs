/*
 * Certifies a copy of the sample PDF through the Automatic Originator's private
 * CertifyPDFDocument. The static _sentPDFPath and _openPwd are set by reflection first, and the
 * file is then reopened with iTextSharp to check for one valid signature at the no-changes-allowed
 * certification level. The constructor removes the registry's Cert Path value and copies the
 * sample into the temp folder; Dispose restores the value and deletes the copy. MakePfx writes a
 * self-signed certificate into the data folder before certifying. The tests cover a plain
 * document, an encrypted one tried with a wrong and the right password, and a run with no PFX
 * made.
 */
using System;
using System.IO;
using System.Reflection;
using iTextSharp.text.pdf;
using Microsoft.Win32;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Xunit;

namespace pDocAnnotatorDuoTests
{
    /// <summary>
    /// Issue 4: a document is certified through the Automatic Originator's own CertifyPDFDocument,
    /// which opens it and signs it through the PDF SDK stand-in, with the certificate UpdateRegistry reports.
    /// </summary>
    public class CertifyTests : KnownDataFiles
    {
        private static readonly Type Program = Assembly.Load("pDocAnnotatorDuoAutomaticOriginator").GetType("pDocAnnotatorDuoAutomaticOriginator.Program");
        private const string ProductKey = @"Software\pDoc Annotator Duo";
        private readonly string _pfxPath = Path.Combine(Support.DataFolder, "pDocAnnotatorDuo.pfx");
        private readonly string _pdfPath = Path.Combine(Path.GetTempPath(), "CertifyTests.pdf");
        /// <summary>
        /// Holds Cert Path as found before the test, or null when it was absent; Dispose puts it
        /// back or deletes it to match.
        /// </summary>
        private readonly object _savedCertPath;
        private readonly byte[] _original;

        public CertifyTests()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ProductKey))
            {
                _savedCertPath = key.GetValue("Cert Path");
                // Passing false lets the delete succeed when the value is already missing, so each
                // test starts without a Cert Path.
                key.DeleteValue("Cert Path", false);
            }
            _original = File.ReadAllBytes(Path.Combine(Support.DataFolder, "Standard Forms", "pDoc Annotator Duo Sample Document.pdf"));
            File.WriteAllBytes(_pdfPath, _original);
        }

        public override void Dispose()
        {
            File.Delete(_pdfPath);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ProductKey))
            {
                if (_savedCertPath == null) { key.DeleteValue("Cert Path", false); }
                else { key.SetValue("Cert Path", _savedCertPath); }
            }
            base.Dispose();
        }

        /// <summary>A password-less PFX with a self-signed certificate, where CopyCertDetails looks for it.</summary>
        private void MakePfx()
        {
            RsaKeyPairGenerator generator = new RsaKeyPairGenerator();
            // The 1024-bit key is generated fresh for each run. The certificate is valid from one
            // day before now to one day after.
            generator.Init(new KeyGenerationParameters(new SecureRandom(), 1024));
            AsymmetricCipherKeyPair keys = generator.GenerateKeyPair();
            X509V3CertificateGenerator certificate = new X509V3CertificateGenerator();
            X509Name name = new X509Name("CN=CertifyTests");
            certificate.SetSerialNumber(BigInteger.One);
            certificate.SetIssuerDN(name);
            certificate.SetSubjectDN(name);
            certificate.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            certificate.SetNotAfter(DateTime.UtcNow.AddDays(1));
            certificate.SetPublicKey(keys.Public);
            Pkcs12Store store = new Pkcs12StoreBuilder().Build();
            // The private key is stored under one alias with a chain of just its own certificate,
            // and the store is saved with an empty password.
            store.SetKeyEntry("CertifyTests", new AsymmetricKeyEntry(keys.Private),
                new[] { new X509CertificateEntry(certificate.Generate(new Asn1SignatureFactory("SHA256WithRSA", keys.Private))) });
            using (FileStream file = File.Create(_pfxPath)) { store.Save(file, new char[0], new SecureRandom()); }
        }

        private bool Certify(string openPassword)
        {
            // Both static fields must be set before the call; an empty _openPwd is used for an
            // unencrypted file.
            Program.GetField("_sentPDFPath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, _pdfPath);
            Program.GetField("_openPwd", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, openPassword);
            return (bool)Support.Call(Program, "CertifyPDFDocument");
        }

        private static void AssertCertified(string path, byte[] password)
        {
            PdfReader reader = new PdfReader(path, password);
            AcroFields fields = reader.AcroFields;
            Assert.Single(fields.GetSignatureNames());
            Assert.True(fields.VerifySignature((string)fields.GetSignatureNames()[0]).Verify());
            // CERTIFIED_NO_CHANGES_ALLOWED is the strictest certification level, so a plain
            // approval signature would fail this check.
            Assert.Equal(PdfSignatureAppearance.CERTIFIED_NO_CHANGES_ALLOWED, reader.GetCertificationLevel());
            reader.Close();
        }

        [Fact]
        public void SignedDocumentIsCertifiedWithTheCertificateUpdateRegistryReports()
        {
            MakePfx();

            Assert.True(Certify(string.Empty));

            AssertCertified(_pdfPath, null);
        }

        [Fact]
        public void PasswordProtectedDocumentIsCertifiedOnlyWithItsOpenPassword()
        {
            MakePfx();
            using (FileStream file = File.Create(_pdfPath))
            {
                // The file is encrypted with open as both user and owner password and only
                // printing allowed; true selects 128-bit strength.
                PdfEncryptor.Encrypt(new PdfReader(_original), file, true, "open", "open", PdfWriter.AllowPrinting);
            }
            byte[] encrypted = File.ReadAllBytes(_pdfPath);

            // A wrong password must fail without touching the file, shown by its bytes still
            // matching the encrypted copy.
            Assert.False(Certify("wrong"));
            Assert.Equal(encrypted, File.ReadAllBytes(_pdfPath));

            Assert.True(Certify("open"));
            AssertCertified(_pdfPath, System.Text.Encoding.ASCII.GetBytes("open"));
        }

        [Fact]
        public void WithoutCertificateTheDocumentIsLeftUnchanged()
        {
            // No PFX is made here, and certification must fail with the file's bytes unchanged.
            Assert.False(Certify(string.Empty));
            Assert.Equal(_original, File.ReadAllBytes(_pdfPath));
        }
    }
}
