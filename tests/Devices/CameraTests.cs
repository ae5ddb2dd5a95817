using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using TelreTia.Devices;
using Xunit;

namespace Tests.Devices
{
    public class CameraTests
    {
        // A Moxa whose name holds "254" is asked for the snapshot of the chosen channel, and the
        // picture it answers with is what GetPicture returns.
        [Fact]
        public void Moxa254_GetsSnapshotOfChannel()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            byte[] picture;
            using (Bitmap bitmap = new Bitmap(3, 2))
            using (MemoryStream ms = new MemoryStream())
            {
                bitmap.Save(ms, ImageFormat.Png);
                picture = ms.ToArray();
            }

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            string requested = null;
            Task server = Task.Run(() =>
            {
                HttpListenerContext context = listener.GetContext();
                requested = context.Request.Url.PathAndQuery;
                context.Response.ContentLength64 = picture.Length;
                context.Response.OutputStream.Write(picture, 0, picture.Length);
                context.Response.Close();
            });

            Camera camera = new Camera();
            camera.Name = "Gate 254";
            camera.CameraClass = CameraClasses.Moxa;
            camera.IPAddress = "127.0.0.1:" + port;
            try
            {
                camera.Start();
                Bitmap result = camera.GetPicture(3);

                Assert.True(server.Wait(5000));
                Assert.Equal("/moxa-cgi/getSnapShot.cgi?chindex=3", requested);
                Assert.Equal(3, result.Width);
                Assert.Equal(2, result.Height);
            }
            finally
            {
                camera.Stop();
                listener.Close();
            }
        }

        // An Axis camera asked for a picture again and again keeps answering: each response is closed,
        // so later requests do not wait for a free connection and fall back to the placeholder.
        [Fact]
        public void Axis_RepeatedPictures_AllArrive()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            byte[] picture;
            using (Bitmap bitmap = new Bitmap(3, 2))
            using (MemoryStream ms = new MemoryStream())
            {
                bitmap.Save(ms, ImageFormat.Png);
                picture = ms.ToArray();
            }

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Task server = Task.Run(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = listener.GetContext();
                        context.Response.ContentLength64 = picture.Length;
                        context.Response.OutputStream.Write(picture, 0, picture.Length);
                        context.Response.Close();
                    }
                }
                catch { }
            });

            Camera camera = new Camera();
            camera.Name = "Gate";
            camera.CameraClass = CameraClasses.Axis;
            camera.IPAddress = "127.0.0.1:" + port;
            try
            {
                camera.Start();
                for (int i = 0; i < 4; i++)
                {
                    Bitmap result = camera.GetPicture(1);
                    Assert.Equal(3, result.Width);
                    Assert.Equal(2, result.Height);
                }
            }
            finally
            {
                camera.Stop();
                listener.Close();
            }
        }
    }
}
