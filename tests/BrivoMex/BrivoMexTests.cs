using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml;
using BrivoMex;
using BrivoMex.Helpers;
using Xunit;

namespace Tests.BrivoMex
{
    public class BrivoMexTests
    {
        // Job 47: the service's command line: one flag is handled, two arguments are refused.
        [Theory]
        [InlineData(new[] { "-h" }, "-install")]
        [InlineData(new[] { "-x" }, "Invalid flag")]
        [InlineData(new[] { "a", "b" }, "Invalid number of arguments")]
        public void Main_HandlesFlags_AndRejectsWrongArgumentCounts(string[] args, string expected)
        {
            MethodInfo main = typeof(ServiceSetup).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            TextWriter stdout = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try { main.Invoke(null, new object[] { args }); }
            finally { Console.SetOut(stdout); }

            Assert.Contains(expected, output.ToString());
        }

        // The settings file repairs itself: missing keys are added with their defaults and a value that
        // does not parse falls back to the default, while valid values are kept.
        [Fact]
        public void ConfigManager_FillsMissingKeys_AndFallsBackOnBadValues()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string user = Path.Combine(dir, "userSettings.xml");
            string backup = Path.Combine(dir, "backupSettings.xml");
            File.WriteAllText(user, "<settings><SyncInterval>15</SyncInterval><BackupInterval>often</BackupInterval></settings>");
            try
            {
                EventLog log = new EventLog();
                SQLConnectionHelper sql = new SQLConnectionHelper(ref log);
                ConfigManager config = new ConfigManager(ref sql, ref log);

                Assert.Equal(15, config.SyncInterval);
                Assert.Equal(1440, config.BackupInverval);
                Assert.True(config.FirstSync);
                XmlDocument doc = new XmlDocument();
                doc.Load(user);
                Assert.NotNull(doc.DocumentElement.SelectSingleNode("DBSavePath"));
                Assert.True(File.Exists(backup));
            }
            finally
            {
                File.Delete(user);
                File.Delete(backup);
            }
        }
    }
}
