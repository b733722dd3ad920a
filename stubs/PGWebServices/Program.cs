// Stands in for the company's web service, which can't be had here: a small SOAP 1.1 server on
// HttpListener that answers the four calls of the PGWebServices client (src/Reference.cs).
// It listens where src/PGUpdaterService/App.config points the client.
// Usage: mono PGWebServices.exe <data folder>; the data folder holds one subfolder per version name,
// with N.zip for each published version N; the highest N is the current version.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using PGUpdaterService;

namespace PGWebServicesStandIn
{
    public static class Program
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Tempuri = "http://tempuri.org/";
        private static readonly HashSet<long> HandedOutTimes = new HashSet<long>();

        public static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(new Uri(ConfigurationManager.AppSettings["PGWebServicesUrl"]).GetLeftPart(UriPartial.Authority) + "/");
            listener.Start();
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                XElement call = XDocument.Load(context.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
                string method = call.Name.LocalName;
                XElement response = new XElement(Tempuri + (method + "Response"), Answer(method, (string)call.Element(Tempuri + "hash"), args[0]));

                context.Response.ContentType = "text/xml; charset=utf-8";
                using (StreamWriter writer = new StreamWriter(context.Response.OutputStream))
                {
                    new XDocument(new XElement(Soap + "Envelope", new XElement(Soap + "Body", response))).Save(writer);
                }
            }
        }

        private static object[] Answer(string method, string hash, string data)
        {
            if (method == "GetServerTime")
            {
                long time = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                HandedOutTimes.RemoveWhere(handed_out => handed_out < time - 300);
                HandedOutTimes.Add(time);
                return new object[] { new XElement(Tempuri + "Time", time), new XElement(Tempuri + "error", false) };
            }

            string zip = CurrentVersionZip(hash, data);
            if (zip == null) return new object[] { new XElement(Tempuri + "Version", 0), new XElement(Tempuri + "error", true) };

            byte[] files = File.ReadAllBytes(zip);
            switch (method)
            {
                case "GetCurrentVersion":
                    return new object[] { new XElement(Tempuri + "Version", Path.GetFileNameWithoutExtension(zip)), new XElement(Tempuri + "error", false) };
                case "GetCurrentVersionFiles":
                    return new object[] { new XElement(Tempuri + "GetCurrentVersionFilesResult", Convert.ToBase64String(files)) };
                default:
                    return new object[] { new XElement(Tempuri + "GetCurrentVersionFilesCheckSumResult", HashsHelper.md5(files)) };
            }
        }

        //the version name behind the hash is found among the times handed out in the last five minutes
        private static string CurrentVersionZip(string hash, string data)
        {
            foreach (string directory in Directory.GetDirectories(data))
            {
                string version_name = Path.GetFileName(directory);
                if (HandedOutTimes.Any(time => SecurityHelper.GetComapyNameHash(version_name, time) == hash))
                {
                    return Directory.GetFiles(directory, "*.zip").OrderByDescending(zip => int.Parse(Path.GetFileNameWithoutExtension(zip))).FirstOrDefault();
                }
            }
            return null;
        }
    }
}
