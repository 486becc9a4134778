/*
 * Runs InstallExpress against a stub setup program and checks what it returns. The first test sets
 * the options, makes a fresh temp folder the working directory and expects the stub to leave
 * setup-arguments.txt there, one argument per line. The second expects a non-empty message when
 * setup cannot start.
 */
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
            // A new random folder as the working directory keeps each run's setup-arguments.txt
            // apart from any other.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string before = Environment.CurrentDirectory;
            Environment.CurrentDirectory = folder;
            try
            {
                SQLEmbeddedInstall install = new SQLEmbeddedInstall();
                install.SETUPFILELOCATION = StubSetup;
                // This quote, the backslash-quote pair in SAPWD and the trailing backslash in
                // SQLBACKUPDIR are what command-line quoting can lose, so each must reach setup
                // unchanged.
                install.INSTANCENAME = "SQL\"EXPRESS";
                install.ACTION = "";
                install.FEATURES = "SQL,Tools";
                install.X86 = true;
                install.QUIET = true;
                install.INSTANCEID = "SQLEXPRESS";
                install.INSTANCEDIR = "C:\\Program Files\\SQL";
                install.MEDIASOURCE = "D:\\";
                install.AGTSVCSTARTUPTYPE = "Manual";
                install.ASDATADIR = "C:\\AS Data";
                install.SAPWD = "p\\\"w";
                install.SQLBACKUPDIR = "C:\\Backup\\";

                Assert.Equal("", install.InstallExpress());
                // The expected list has no /ACTION line because ACTION is empty, and boolean
                // options that are not set appear as False.
                Assert.Equal(new[]
                {
                    "/QUIET=True",
                    "/INSTANCENAME=SQL\"EXPRESS",
                    "/INSTANCEID=SQLEXPRESS",
                    "/FEATURES=SQL,Tools",
                    "/HELP=False",
                    "/INDICATEPROGRESS=False",
                    "/QUIETSIMPLE=False",
                    "/X86=True",
                    "/MEDIASOURCE=D:\\",
                    "/ERRORREPORTING=False",
                    "/INSTANCEDIR=C:\\Program Files\\SQL",
                    "/SQMREPORTING=False",
                    "/AGTSVCSTARTUPTYPE=Manual",
                    "/ASDATADIR=C:\\AS Data",
                    "/ENABLERANU=False",
                    "/ADDCURRENTUSERASSQLADMIN=False",
                    "/SAPWD=p\\\"w",
                    "/SQLBACKUPDIR=C:\\Backup\\",
                }, File.ReadAllLines(Path.Combine(folder, "setup-arguments.txt")));
            }
            finally
            {
                // The working directory is restored first, since Windows cannot delete a folder
                // that a process holds as its current directory.
                Environment.CurrentDirectory = before;
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void StartFailureReturnsTheMessage()
        {
            SQLEmbeddedInstall install = new SQLEmbeddedInstall();
            // With no setup location set, and then with a path to nothing, each call must return a
            // message rather than an empty string.
            Assert.NotEqual("", install.InstallExpress());

            install.SETUPFILELOCATION = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Assert.NotEqual("", install.InstallExpress());
        }
    }
}
