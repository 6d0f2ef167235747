/*
 * Base FTP upload client. Initialize stores the host, the port as text, and the user name and
 * password as a NetworkCredential for derived clients to use. The transfer methods are virtual,
 * and in this base they report failure (false, or zero bytes written) until a derived client
 * overrides them.
 */
using System;
using System.Net;
using System.Threading.Tasks;

namespace MelnoLia.Platform.Core
{
    public abstract class FtpClient
    {
        public string Host, Port;
        public NetworkCredential Credentials;

        public void Initialize(string host, string port, string user, string pwd)
        {
            this.Host = host;
            this.Port = port;
            this.Credentials = new NetworkCredential(user, pwd);
        }

        public Exception LastException;

        public virtual async Task<bool> PrepareForFileTransfer(string folderToCreate, string fileName) => false;
        public virtual async Task<uint> WriteAsync(byte[] buffer, int offset, int count) => 0;
        public virtual async Task<bool> EndFileTransferAsync() => false;
        public virtual async Task<bool> RenameAsync(string from, string to) => false;
    }
}
