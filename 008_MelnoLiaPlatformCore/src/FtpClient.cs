/*
 * Base for an FTP upload client. Initialize stores the host, the port and a NetworkCredential
 * built from the user and password, and subclasses override the async transfer and rename methods.
 * The base versions of those methods do no work and return false or zero.
 */
using System;
using System.Net;
using System.Threading.Tasks;

namespace MelnoLia.Platform.Core
{
    public abstract class FtpClient
    {
        public string Host;
        public string Port;
        public NetworkCredential Credentials;
        public Exception LastException;

        public void Initialize(string host, string port, string user, string pwd)
        {
            Host = host;
            Port = port;
            Credentials = new NetworkCredential(user, pwd);
        }

        public virtual async Task<bool> PrepareForFileTransfer(string folderToCreate, string fileName)
        {
            return false;
        }

        public virtual async Task<uint> WriteAsync(byte[] buffer, int offset, int count)
        {
            return 0;
        }

        public virtual async Task<bool> EndFileTransferAsync()
        {
            return false;
        }

        public virtual async Task<bool> RenameAsync(string from, string to)
        {
            return false;
        }
    }
}
