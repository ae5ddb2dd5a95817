using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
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
            int port;
            HttpListener listener = StartListener(out port);
            byte[] picture = PictureOf3x2();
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
            int port;
            HttpListener listener = StartListener(out port);
            byte[] picture = PictureOf3x2();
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

        // A device added in Settings while a scale's pictures are being taken: the pictures thread
        // goes on to the next device instead of ending the program on a changed collection.
        [Fact]
        public void PicturesRequest_WhileADeviceIsAdded_Completes()
        {
            int port;
            HttpListener listener = StartListener(out port);
            byte[] picture = PictureOf3x2();
            Scale scale = new Scale { Guid = Guid.NewGuid() };
            Camera camera = new Camera { Name = "Gate", CameraClass = CameraClasses.Axis, IPAddress = "127.0.0.1:" + port, Target1 = scale };
            // The picture taken goes to a folder of the test's own.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            typeof(Camera).GetField("m_DefaultPicturesPath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(camera, Path.Combine(folder, "Media"));
            TelreTia.Devices.Controller.Devices devices = new TelreTia.Devices.Controller.Devices();
            devices.Add(camera);
            try
            {
                camera.Start();
                MethodInfo takePictures = typeof(TelreTia.Devices.Controller.Devices).GetMethod("TakePictures", BindingFlags.Instance | BindingFlags.NonPublic);
                Task pictures = Task.Run(() => takePictures.Invoke(devices, new object[] { new ArrayList { scale } }));
                HttpListenerContext context = listener.GetContext();
                devices.Add(new Camera { Guid = Guid.NewGuid(), Name = "Exit" });
                camera.Stop(); // so the picture is not moved on after it is saved
                context.Response.ContentLength64 = picture.Length;
                context.Response.OutputStream.Write(picture, 0, picture.Length);
                context.Response.Close();

                Assert.True(pictures.Wait(5000));
            }
            finally
            {
                camera.Stop();
                listener.Close();
                Directory.Delete(folder, true);
            }
        }

        // A listener on a free local port, standing in for the camera's web server.
        private static HttpListener StartListener(out int port)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            return listener;
        }

        private static byte[] PictureOf3x2()
        {
            using (Bitmap bitmap = new Bitmap(3, 2))
            using (MemoryStream ms = new MemoryStream())
            {
                bitmap.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }
    }
}
