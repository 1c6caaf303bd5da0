// A stand-in for the server that AcceleratorBackup downloads its backups from: it serves two files
// at download_log.php?a=3 and ?a=5 behind Basic authentication, and nothing more.
using System;
using System.IO;
using System.Net;

namespace AcceleratorStub {
    public class Program {
        private static int Main(string[] args) {
            if(args.Length != 5) {
                Console.WriteLine("usage: <port> <user> <password> <config backup file> <database backup file>");
                return -1;
            }
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(String.Format("http://localhost:{0}/", args[0]));
            listener.Prefixes.Add(String.Format("http://127.0.0.1:{0}/", args[0]));
            listener.AuthenticationSchemes = AuthenticationSchemes.Basic;
            listener.Start();
            while(true) {
                // The async form, since GetContext can wait forever for a request that follows a 401 challenge.
                HttpListenerContext context = listener.GetContextAsync().Result;
                HttpListenerBasicIdentity identity = (HttpListenerBasicIdentity)context.User.Identity;
                string file = null;
                if(context.Request.Url.AbsolutePath == "/download_log.php") {
                    string a = context.Request.QueryString["a"];
                    file = a == "3" ? args[3] : a == "5" ? args[4] : null;
                }
                if(identity.Name != args[1] || identity.Password != args[2]) {
                    context.Response.StatusCode = 401;
                    context.Response.AddHeader("WWW-Authenticate", "Basic");
                } else if(file == null) {
                    context.Response.StatusCode = 404;
                } else {
                    byte[] data = File.ReadAllBytes(file);
                    context.Response.OutputStream.Write(data, 0, data.Length);
                }
                context.Response.Close();
            }
        }
    }
}
