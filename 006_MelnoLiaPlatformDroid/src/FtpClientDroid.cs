/*
 * Uploads files to an FTP server one at a time, keeping the open request and its stream in fields
 * between the prepare, write and end calls; rename is a separate one-shot request. Each public
 * method reports failure by its return value rather than throwing.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using MelnoLia.Platform.Core;

namespace MelnoLia.Platform.Droid
{
    /// <summary>
    /// Uploads one file at a time: PrepareForFileTransfer creates the folders and opens the file,
    /// WriteAsync sends its bytes and EndFileTransferAsync closes it. Failures are kept in LastException.
    /// </summary>
    public class FtpClientDroid : FtpClient
    {
        private FtpWebRequest uploadRequest;
        private Stream uploadStream;

        private FtpWebRequest CreateRequest(string path, string method)
        {
            // A host h with port 2121 becomes h:2121; an empty port leaves the host alone.
            string host = string.IsNullOrEmpty(Port) ? Host : Host + ":" + Port;
            // Leading slashes are trimmed so the path joins the host with exactly one slash.
            var request = (FtpWebRequest)WebRequest.Create(new Uri("ftp://" + host + "/" + path.TrimStart('/')));
            request.Method = method;
            request.Credentials = Credentials;
            request.UseBinary = true;
            request.UsePassive = true;
            // Each request uses binary, passive mode on its own connection, with no reuse across
            // requests.
            request.KeepAlive = false;
            return request;
        }

        private async Task CloseUploadAsync()
        {
            if (uploadRequest == null)
                return;
            try
            {
                uploadStream?.Dispose();
                // The response is read only after the stream is closed, which ends the upload and
                // surfaces any server error.
                using (await uploadRequest.GetResponseAsync().ConfigureAwait(false)) { }
            }
            finally
            {
                // The fields are cleared even if closing failed, so a broken transfer never blocks
                // the next one.
                uploadStream = null;
                uploadRequest = null;
            }
        }

        public override async Task<bool> PrepareForFileTransfer(string folderToCreate, string fileName)
        {
            try
            {
                LastException = null;
                // An unfinished earlier upload is closed first; if that fails, this preparation
                // fails too.
                await CloseUploadAsync().ConfigureAwait(false);

                string folder = "";
                // Builds each prefix in turn, so a//b/ creates /a then /a/b; empty parts are
                // skipped.
                foreach (string part in folderToCreate.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    folder += "/" + part;
                    try
                    {
                        // Status 550 on MakeDirectory is taken as an existing folder; any other
                        // error leaves the loop and fails the call.
                        using (await CreateRequest(folder, WebRequestMethods.Ftp.MakeDirectory).GetResponseAsync().ConfigureAwait(false)) { }
                    }
                    catch (WebException ex) when ((ex.Response as FtpWebResponse)?.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                    {
                        // the folder is there already
                        ex.Response.Dispose();
                    }
                }

                // With no folder parts the file lands at /fileName at the server root.
                uploadRequest = CreateRequest(folder + "/" + fileName, WebRequestMethods.Ftp.UploadFile);
                uploadStream = await uploadRequest.GetRequestStreamAsync().ConfigureAwait(false);
                return true;
            }
            catch (Exception ex)
            {
                LastException = ex;
                // Fields are reset so a half-opened request is not reused by WriteAsync or
                // EndFileTransferAsync.
                uploadStream = null;
                uploadRequest = null;
                return false;
            }
        }

        public override async Task<uint> WriteAsync(byte[] buffer, int offset, int count)
        {
            try
            {
                if (uploadStream == null)
                    throw new InvalidOperationException("No file transfer started");
                await uploadStream.WriteAsync(buffer, offset, count).ConfigureAwait(false);
                // The full count is reported because Stream.WriteAsync writes all bytes or throws.
                return (uint)count;
            }
            catch (Exception ex)
            {
                LastException = ex;
                return 0;
            }
        }

        public override async Task<bool> EndFileTransferAsync()
        {
            try
            {
                if (uploadRequest == null)
                    throw new InvalidOperationException("No file transfer started");
                await CloseUploadAsync().ConfigureAwait(false);
                return true;
            }
            catch (Exception ex)
            {
                LastException = ex;
                return false;
            }
        }

        public override async Task<bool> RenameAsync(string from, string to)
        {
            try
            {
                var request = CreateRequest(from, WebRequestMethods.Ftp.Rename);
                request.RenameTo = to;
                using (await request.GetResponseAsync().ConfigureAwait(false)) { }
                return true;
            }
            catch (Exception ex)
            {
                LastException = ex;
                return false;
            }
        }
    }
}
