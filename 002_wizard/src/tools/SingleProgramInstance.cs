using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace tools
{
    /// <summary>
    /// Claims the right to be the only running copy of a program on this machine. The claim is an
    /// exclusive lock on a file named after the identifier in the temp folder; the lock goes with
    /// the process, so a copy that crashed leaves no claim behind. The first copy also listens on
    /// a local port, written into the file, through which a later copy asks it to come to the
    /// front.
    /// </summary>
    public class SingleProgramInstance : IDisposable
    {
        /// <summary>
        /// The locked byte lies after the port number, so the port stays readable.
        /// </summary>
        private const long lockOffset = 64;

        private FileStream lockFile;
        private bool bSingle;
        private TcpListener listener;

        public SingleProgramInstance(string identifier)
        {
            string path = Path.Combine(Path.GetTempPath(), identifier + ".lock");
            lockFile = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            try
            {
                lockFile.Lock(lockOffset, 1);
                bSingle = true;
            }
            catch (IOException)
            {
                bSingle = false;
                return;
            }

            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            byte[] port = Encoding.ASCII.GetBytes(((IPEndPoint)listener.LocalEndpoint).Port.ToString());
            lockFile.SetLength(0);
            lockFile.Write(port, 0, port.Length);
            lockFile.Flush();

            Thread thread = new Thread(new ThreadStart(ListenForOtherProcess));
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// True when no other copy holds the claim.
        /// </summary>
        public bool IsSingleInstance
        {
            get { return bSingle; }
        }

        /// <summary>
        /// Asks the first copy to bring its window to the front.
        /// </summary>
        public void RaiseOtherProcess()
        {
            byte[] buffer = new byte[(int)lockOffset];
            lockFile.Position = 0;
            int length = lockFile.Read(buffer, 0, buffer.Length);
            int port;
            if (!int.TryParse(Encoding.ASCII.GetString(buffer, 0, length), out port))
                return;

            try
            {
                using (TcpClient client = new TcpClient())
                    client.Connect(IPAddress.Loopback, port);
            }
            catch (SocketException ex)
            {
                Console.Error.WriteLine("The running copy could not be raised: " + ex.Message);
            }
        }

        private void ListenForOtherProcess()
        {
            try
            {
                while (true)
                {
                    listener.AcceptTcpClient().Close();
                    if (Application.OpenForms.Count == 0 || !Application.OpenForms[0].IsHandleCreated)
                        continue;

                    // The window opened first is the main window; it is raised on its own thread.
                    Form form = Application.OpenForms[0];
                    form.BeginInvoke(new MethodInvoker(delegate
                    {
                        if (form.WindowState == FormWindowState.Minimized)
                            form.WindowState = FormWindowState.Normal;
                        form.Activate();
                    }));
                }
            }
            catch (SocketException)
            {
                // The listener was stopped by Dispose.
            }
            catch (ObjectDisposedException)
            {
            }
        }

        public void Dispose()
        {
            if (listener != null)
            {
                listener.Stop();
                listener = null;
            }
            if (lockFile != null)
            {
                if (bSingle)
                    lockFile.Unlock(lockOffset, 1);
                lockFile.Close();
                lockFile = null;
            }
        }
    }
}
