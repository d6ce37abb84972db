// Stand-in for the keypad signing application (a device, not rebuilt) that the TD's
// SendPDFToSocketApp hands the document to when the tablet flag is not "True". It listens on the
// TCP port given as argument (default: KeypadSignerPort of the TD's App.config), takes
// option (int), flag (bool), length (int) and the PDF bytes, and answers FORMUNCHANGED for a PDF
// received whole, ERROR otherwise.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace KeypadSigner
{
    static class Program
    {
        static void Main(string[] args)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, args.Length > 0 ? int.Parse(args[0]) : 7400);
            listener.Start();
            Console.WriteLine("Keypad signer listening on " + listener.LocalEndpoint);
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    string answer = "ERROR";
                    try
                    {
                        BinaryReader reader = new BinaryReader(client.GetStream());
                        int option = reader.ReadInt32();
                        bool flag = reader.ReadBoolean();
                        int length = reader.ReadInt32();
                        byte[] pdf = reader.ReadBytes(length);
                        if (pdf.Length == length && length > 4 && Encoding.ASCII.GetString(pdf, 0, 5) == "%PDF-")
                        {
                            answer = "FORMUNCHANGED";
                        }
                        Console.WriteLine("Received " + pdf.Length + " of " + length + " bytes (" + option + ", " + flag + "): " + answer);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                    byte[] reply = Encoding.ASCII.GetBytes(answer);
                    client.GetStream().Write(reply, 0, reply.Length);
                }
            }
        }
    }
}
