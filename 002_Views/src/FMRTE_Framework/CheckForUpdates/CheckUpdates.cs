/*
 * Runs a background update check against a remote server and can show a server alert to the user.
 * GetInstance creates one shared instance on first use and starts a new check on every call. Each
 * check runs on a BackgroundWorker under a SpinLock and sends a request only when more than two
 * hours have passed since the stored last-check time. The request body is a JSON Header (app
 * version, game version, licence key, assembly hash), Base64-encoded and posted to the first
 * ServerCredentials entry; the TLS certificate must equal the embedded pinned certificate. A reply
 * starting with "OK" clears LatestVersionAvailable, a reply containing "ALERT" is decoded and
 * shown on the UI thread, and settings are saved after every worker run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using log4net;
using Newtonsoft.Json;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Settings;

namespace FMRTE_Framework.CheckForUpdates
{
    [Serializable]
    public class CheckUpdates
    {

        private const string SignatureAlgorithm = "SHA-1withRSA";

        /// <summary>
        /// Holds the pinned certificate bytes; they are built once in the constructor and parsed
        /// again by ValidateServerCertificate on every TLS handshake.
        /// </summary>
        private readonly byte[] array;

        /// <summary>
        /// SpinLock is a mutable struct, so this field is not readonly; on a readonly field Enter
        /// and Exit would run on copies and never guard anything.
        /// </summary>
        private SpinLock _spinlock;

        /// <summary>
        /// CheckUpdate only ever posts to the first entry of this list.
        /// </summary>
        internal static readonly ReadOnlyCollection<CredentialInfo> ServerCredentials =
            new List<CredentialInfo>
            {
                new CredentialInfo("update-server.example", "<user>", "<password>", "live")
            }.AsReadOnly();

        #region Singleton.

        static CheckUpdates()
        {
        }

        public CheckUpdates()
        {
            _spinlock = new SpinLock();
            array = CertKey();
        }

        private static CheckUpdates _instance;

        private byte[] CertKey()
        {
            // The PEM text becomes the certificate bytes character for character via ASCII, and
            // X509Certificate2 parses it in ValidateServerCertificate.
            List<byte> cert = new List<byte>(Encoding.ASCII.GetBytes(
                "-----BEGIN CERTIFICATE-----\n<pinned server certificate>\n-----END CERTIFICATE-----\n"));

            List<byte> lst = cert;
            return lst.ToArray();
        }

        /// <summary>
        /// Returns the Base64 SHA-256 of the executing assembly, 44 characters for the 32-byte
        /// digest; any failure yields an empty string, so the header is still sent with an empty
        /// Signature.
        /// </summary>
        private static string Hash()
        {
            try
            {
                var mo = new System.Security.Policy.Hash(System.Reflection.Assembly.GetExecutingAssembly());
                byte[] deHash = mo.SHA256;
                return Convert.ToBase64String(deHash);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Each call starts a new background check; the two-hour gate inside the worker keeps
        /// repeated calls from hitting the server each time.
        /// </summary>
        internal static CheckUpdates GetInstance()
        {
            if (_instance == null)
                _instance = new CheckUpdates();
            _instance.CheckUpdate();
            return _instance;
        }

        #endregion

        /// <summary>
        /// On a serialisation failure the error is logged and an empty string is returned, which
        /// still gets encoded and posted.
        /// </summary>
        private string PackageUpdateInfo()
        {
            try
            {
                return JsonConvert.SerializeObject(CreateHeader());
            }
            catch (Exception ex)
            {
                LogHelper.Logger.Error(ex);
                return String.Empty;
            }
        }

        private void CheckUpdate()
        {
            var checkWorker = new BackgroundWorker
            {
                WorkerSupportsCancellation = true,
                WorkerReportsProgress = true
            };
            checkWorker.DoWork += delegate
            {
                // Enter sets lockTaken through the ref argument, so the finally block only calls
                // Exit when the lock was really acquired.
                bool lockTaken = false;
                try
                {
                    _spinlock.Enter(ref lockTaken);
                    var now = DateTime.Now;
                    var lastCheck = FMRTESettings.Config.LastTimeCheckedVersion;
                    // Example: last check at 09:00 and now 11:30 gives 2.5 hours, so the request
                    // is sent; at 10:59 it gives about 1.98 and nothing is posted.
                    var totalHours = @now.Subtract(lastCheck).TotalHours;
                    if (totalHours > 2)
                        try
                        {
                            var serverReturn = PackageUpdateInfo();
                            string encodedPackage = DataEncoder(serverReturn);
                            string result = PostData(encodedPackage,
                                ServerCredentials.First());
                            // Any reply beginning with "OK" clears the stored latest version,
                            // whether or not an alert follows.
                            if (result.StartsWith("OK")
                            )
                            {
                                FMRTESettings.Config.LatestVersionAvailable = String.Empty;
                            }
                            if (result.Contains("ALERT"))
                            {
                                // A leading "OK" and the first "ALERT" marker are stripped before
                                // decoding, so what is left must be valid Base64; otherwise
                                // FromBase64String throws and the silent catch drops the alert.
                                string payload = result.StartsWith("OK") ? result.Substring(2) : result;
                                payload = payload.Remove(payload.IndexOf("ALERT"), "ALERT".Length);
                                string newUpdatePackage = DataDecoder(payload);
                                // MessageBox and MainWindow must be used on the UI thread;
                                // BeginInvoke queues the call there without blocking the worker.
                                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                    new DispatcherOperationCallback(delegate
                                    {
                                        if (MessageBox.Show(newUpdatePackage, "New Update, click Yes to install ",
                                        MessageBoxButton.YesNo, MessageBoxImage.Information, MessageBoxResult.Yes) == MessageBoxResult.Yes)
                                        {
                                            // Choosing Yes closes the main window; the callback
                                            // returns null because DispatcherOperationCallback
                                            // must return an object.
                                            Application.Current.MainWindow.Close();
                                        }
                                        return null;
                                    }), null);
                            }
                        }
                        catch { }
                        finally
                        {
                            // The time is stamped even when the request or decoding failed, so a
                            // failing server is not retried until two more hours pass.
                            FMRTESettings.Config.LastTimeCheckedVersion = DateTime.Now;
                        }
                }
                catch (Exception ex)
                {
                    // Catches errors raised outside the inner try, such as reading the settings,
                    // and logs them.
                    LogHelper.Logger.Error(ex);
                }
                finally
                {
                    if (lockTaken) _spinlock.Exit();
                    // Settings are saved on every worker run, including runs where the two-hour
                    // gate skipped the request.
                    FMRTESettings.Config.Save();
                }
            };
            checkWorker.RunWorkerAsync();
        }

        /// <summary>
        /// POST DATA to check if server have a new version to start update.
        /// </summary>
        /// <param name="data">Data to be sent to server.</param>
        /// <param name="credentialInfo">credential info of server.</param>
        /// <returns>The server's answer.</returns>
        private string PostData(string data, CredentialInfo credentialInfo)
        {
            string address = string.Empty;
            // With resolving on, the host name is looked up via DNS and the first returned address
            // is used in place of the name.
            if (credentialInfo.NeedResolver)
            {
                System.Net.IPHostEntry entry = null;

                try
                {
                    entry = System.Net.Dns.GetHostEntry(credentialInfo.Site);
                }
                catch (Exception)
                {
                    // A lookup failure becomes a generic exception, which the inner catch in
                    // CheckUpdate swallows before the time is stamped.
                    throw new Exception("<resolve error>");
                }

                // An empty reply neither starts with "OK" nor contains "ALERT", so CheckUpdate
                // then does nothing with it.
                if (entry == null)
                    return string.Empty;

                if (entry.AddressList.Count() == 0)
                    return string.Empty;
                address = entry.AddressList[0].ToString();
            }
            else
                address = credentialInfo.Site;

            string source = string.Concat(address, "<separator>", credentialInfo.RequestPath);
            // The final URL is SslPass, a separator, the address, another separator and
            // RequestPath, in that order.
            string dest = string.Concat(credentialInfo.SslPass, "<separator>", source);


            var request = (HttpWebRequest)WebRequest.Create(dest);
            // This per-request callback decides alone whether the server certificate is accepted
            // for this request.
            request.ServerCertificateValidationCallback = ValidateServerCertificate;
            request.KeepAlive = true;
            request.ProtocolVersion = HttpVersion.Version10;
            request.Method = WebRequestMethods.Http.Post;

            // turn our request string into a byte stream
            byte[] postBytes = Encoding.ASCII.GetBytes(data);

            // this is important - make sure you specify type this way
            request.ContentType = "application/x-www-form-urlencoded";
            // ContentLength must be set before GetRequestStream; Base64 output is pure ASCII, so
            // the byte count equals the character count.
            request.ContentLength = postBytes.Length;
            using (Stream requestStream = request.GetRequestStream())
            {
                // now send it
                requestStream.Write(postBytes, 0, postBytes.Length);
            }

            // GetResponse throws a WebException for error status codes, which propagates to the
            // worker's catch blocks.
            using (var response = (HttpWebResponse)request.GetResponse())
            using (Stream res = response.GetResponseStream())
            using (var reader = new StreamReader(res))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary> This delegate methods check the SSL
        /// certificate integrity, and returns true if the
        /// pinned certificate is equal to the server
        /// certificate. </summary>
        /// <param name="sender">This param fills with the delegate sender infos.</param>
        /// <param name="c">The server certfificate.</param>
        /// <param name="chain">A chain of certificates (if exists).</param>
        /// <param name="policyErrors">Policy errors encountered on
        /// certificate validation.</param>
        /// <returns>True if the certificate is valid.</returns>
        internal bool ValidateServerCertificate(
              object sender,
              X509Certificate c,
              X509Chain chain,
              SslPolicyErrors policyErrors)
        {
            // X509Certificate.Equals compares issuer and serial number, so the server passes only
            // when those match the pinned certificate.
            var unchainedCert = new X509Certificate2(array);
            return unchainedCert.Equals(c) ? true : false;
        }

        private Header CreateHeader()
        {
            // Without an active licence the key is sent empty.
            byte[] license = GarsaNia.LicenseManager.LicenseManager.getInstance().GetLicense(false);
            // Without a licence the key is an empty string rather than null, so MachineID is
            // always set.
            string licenseKey = license == null ? "" : Convert.ToBase64String(license);
            Header header = new Header();
            // The version comes from the entry assembly, i.e. the running executable, not from
            // this library.
            header.FMRTEVersion = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();
            string gameVersion;
            // When no game version is known the header carries an empty FMVersion.
            if (Global.version == null)
                gameVersion = string.Empty;
            else
                gameVersion = Global.version.Description;
            header.FMVersion = gameVersion;
            header.MachineID = licenseKey;
            header.Signature = Hash();
            return header;
        }

        /// <summary>
        /// Method to encode data.
        /// </summary>
        /// <param name="dataToEncode">Data to be encoded.</param>
        /// <returns>String with encoded data.</returns>
        private static string DataEncoder(string dataToEncode)
        {
            // Encodes the text as ASCII, so any non-ASCII character becomes '?' before Base64; for
            // example "{}" gives bytes 7B 7D and the string "e30=".
            byte[] toEncodeAsBytes = Encoding.ASCII.GetBytes(dataToEncode);
            string returnValue = Convert.ToBase64String(toEncodeAsBytes);
            return returnValue;
        }

        /// <summary>
        /// Method to decode data.
        /// </summary>
        /// <param name="dataToDecode">Data to be decoded.</param>
        /// <returns>String with decoded data.</returns>
        private static string DataDecoder(string dataToDecode)
        {
            // Decodes as UTF-8, unlike the ASCII used by DataEncoder; for example "T0s=" gives the
            // bytes 4F 4B, i.e. "OK", and input that is not valid Base64 throws a FormatException.
            byte[] encodedDataAsBytes = Convert.FromBase64String(dataToDecode);
            string returnValue = Encoding.UTF8.GetString(encodedDataAsBytes);
            return returnValue;
        }
    }
}
