/*
 * Downloads one or two files over HTTP with user credentials into local paths. Main checks the
 * argument count and calls Download for the fourth argument and, if present, the fifth; any
 * exception is printed and gives exit code -1.
 */
using System;
using System.IO;
using System.Net;

namespace AcceleratorBackup {
    public class Program {
        private static void Usage() {
            Console.WriteLine("usage: <server host name>[:<port>] <user> <password> <destination config " +
                "backup file> [<destination database backup file>]");
        }

        private static void Download(string server, string user, string password, string resource, string filename) {
            string url = String.Format("http://{0}/{1}", server, resource);
            using(WebClient client = new WebClient()) {
                client.Credentials = new NetworkCredential(user, password);
                // Saving to a .part file and then moving it over the destination replaces an
                // existing file only after a finished download; a failed download leaves it
                // untouched.
                client.DownloadFile(url, filename + ".part");
                File.Move(filename + ".part", filename, true);
            }
        }

        private static int Main(string[] args) {
            try {
                if(args.Length != 4 && args.Length != 5) {
                    Usage();
                    return -1;
                }

                Download(args[0], args[1], args[2], "download_log.php?a=3", args[3]);
                if (args.Length == 5) {
                    Download(args[0], args[1], args[2], "download_log.php?a=5", args[4]);
                }
            } catch (Exception e) {
                Console.WriteLine(e);
                return -1;
            }
            return 0;
        }
    }
}
