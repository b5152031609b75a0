/*
 * Fetches a small version document over HTTP, parses it with HtmlAgilityPack and compares the
 * current and minimum versions it lists with the add-in's own version. A network error, a parse
 * error or a missing node makes CheckUpdate return null rather than a partly filled result.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using HtmlAgilityPack;

namespace BrileTor
{
    public class Updater
    {
        public Version MinVersion;
        public Version CurVersion;
        public string Downlink;

        /// <summary>
        /// True when this add-in is older than the oldest version the document still accepts;
        /// UpdateAvailable compares against the newest version in the same way.
        /// </summary>
        public bool UpdateRequired => Constants.SA_ADDIN_VERSION < MinVersion;
        public bool UpdateAvailable => Constants.SA_ADDIN_VERSION < CurVersion;

        private Updater()
        {
        }

        public static Updater CheckUpdate()
        {
            var doc = new HtmlDocument();
            var request = WebRequest.Create("https://update.example/outlook/version.php");
            WebResponse response = null;
            var exception = false;

            try
            {
                response = request.GetResponse();
                doc.Load(response.GetResponseStream());
            }
            catch (Exception e)
            {
                SAUtils.DebugError(e);
                exception = true;
            }
            finally
            {
                // Closing in finally frees the connection whether or not loading worked; response
                // stays null when GetResponse itself threw.
                response?.Close();
            }

            if (exception) return null;
            // Any parse error reported by HtmlAgilityPack rejects the whole document.
            if (doc.ParseErrors != null && doc.ParseErrors.Any()) return null;
            if (doc.DocumentNode == null) return null;

            var info = new Updater();
            try
            {
                // Expects gup as a direct child of the document node. A missing gup, version,
                // minversion or location node throws on the null reference, and malformed version
                // text throws from the Version constructor; either way the method returns null.
                var gupNode = doc.DocumentNode.SelectSingleNode("gup");

                info.CurVersion = new Version(gupNode.SelectSingleNode("version").InnerText);
                info.MinVersion = new Version(gupNode.SelectSingleNode("minversion").InnerText);
                info.Downlink = gupNode.SelectSingleNode("location").InnerText;
            }
            catch (Exception e)
            {
                SAUtils.DebugError(e);
                return null;
            }

            return info;
        }
    }
}
