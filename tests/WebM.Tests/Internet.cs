using System;
using System.IO;
using System.Net;
using System.Text;
using Xunit;

namespace WebM.Tests
{
    // The "internet" stand-in that tests/run.sh starts (stubs/internet): its proxy, FTP server and accounts.
    public static class Internet
    {
        public static readonly string ProxyPort = Environment.GetEnvironmentVariable("PROXY_PORT") ?? "3128";
        public static readonly string FtpPort = Environment.GetEnvironmentVariable("FTP_PORT") ?? "2121";
        public const string User = "webmaster@example.com", Password = "wm-secret-42";
        public const string FtpUser = "webmaster", FtpPassword = "ftp-secret-42";

        // A Settings that reaches the stand-in through the proxy keys, as Settings.ini's do for the program.
        public static Settings settings()
        {
            ServicePointManager.DefaultConnectionLimit = 1000;
            Settings s = new Settings();
            s.useManualProxy = true;
            s.proxayHost = "127.0.0.1";
            s.proxyPort = ProxyPort;
            s.setProxy();
            return s;
        }

        // A Settings holding the token of a ClientLogin sign-in, as the Connect window leaves it.
        public static Settings signedIn()
        {
            Settings s = settings();
            HttpWebRequest rq = signIn(s, User, Password);
            string[] lines = new StreamReader(rq.GetResponse().GetResponseStream()).ReadToEnd().Split('\n');
            s.setLoginToken(lines[2].Split('=')[1]);
            s.user = User;
            s.isLoggedIn = true;
            return s;
        }

        // The ClientLogin request as the Connect window sends it: the form posted as the body.
        public static HttpWebRequest signIn(Settings s, string user, string password)
        {
            HttpWebRequest rq = requestManager.createHttpWebRequest("https://www.google.com/accounts/ClientLogin", s, null, "POST");
            byte[] form = Encoding.UTF8.GetBytes("accountType=HOSTED_OR_GOOGLE&Email=" + Uri.EscapeDataString(user) + "&Passwd="
                + Uri.EscapeDataString(password) + "&service=sitemaps&source=test-WebM-1.0");
            rq.ContentType = "application/x-www-form-urlencoded";
            rq.ContentLength = form.Length;
            using (Stream body = rq.GetRequestStream())
                body.Write(form, 0, form.Length);
            return rq;
        }

        // Removes a file a test put on the stand-in's FTP server (a missing one is no error).
        public static void ftpDelete(string path)
        {
            try
            {
                FtpWebRequest rq = (FtpWebRequest)WebRequest.Create("ftp://127.0.0.1:" + FtpPort + path);
                rq.Method = WebRequestMethods.Ftp.DeleteFile;
                rq.Credentials = new NetworkCredential(FtpUser, FtpPassword);
                rq.GetResponse().Close();
            }
            catch (WebException) { }
        }
    }

    // Tests that share Settings.ini, the site files or the stand-in's account state run one at a time.
    [CollectionDefinition("Settings.ini", DisableParallelization = true)]
    public class SharedStateCollection { }
}
