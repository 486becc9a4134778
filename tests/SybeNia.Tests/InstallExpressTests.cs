using System;
using System.IO;
using SybeNia.Classes;
using Xunit;

namespace SybeNia.Tests
{
    public class InstallExpressTests
    {
        // stubs/setup, from tests/SybeNia.Tests/bin/Debug/net48/.
        private static readonly string StubSetup = Path.GetFullPath(
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "stubs", "setup"));

        [Fact]
        public void SetupReceivesEachOptionIntact()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string before = Environment.CurrentDirectory;
            Environment.CurrentDirectory = folder;
            try
            {
                SQLEmbeddedInstall install = new SQLEmbeddedInstall();
                install.SETUPFILELOCATION = StubSetup;
                install.INSTANCENAME = "SQL\"EXPRESS";
                install.ACTION = "";
                install.FEATURES = "SQL,Tools";
                install.X86 = true;
                install.SAPWD = "p\\\"w";
                install.SQLBACKUPDIR = "C:\\Backup\\";

                Assert.Equal("", install.InstallExpress());
                Assert.Equal(new[]
                {
                    "/QS",
                    "/INSTANCENAME=SQL\"EXPRESS",
                    "/FEATURES=SQL,Tools",
                    "/HELP=False",
                    "/INDICATEPROGRESS=False",
                    "/QUIETSIMPLE=False",
                    "/X86=True",
                    "/ERRORREPORTING=False",
                    "/SQMREPORTING=False",
                    "/ENABLERANU=False",
                    "/ADDCURRENTUSERASSQLADMIN=False",
                    "/SAPWD=p\\\"w",
                    "/SQLBACKUPDIR=C:\\Backup\\",
                }, File.ReadAllLines(Path.Combine(folder, "setup-arguments.txt")));
            }
            finally
            {
                Environment.CurrentDirectory = before;
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void StartFailureReturnsTheMessage()
        {
            SQLEmbeddedInstall install = new SQLEmbeddedInstall();
            Assert.NotEqual("", install.InstallExpress());

            install.SETUPFILELOCATION = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Assert.NotEqual("", install.InstallExpress());
        }
    }
}
