using System;
using System.IO;
using Microsoft.Win32;
using SybeNia.Classes;
using Xunit;

namespace SybeNia.Tests
{
    public class IsExpressInstalledTests
    {
        private const string SqlServerKey = @"Software\Microsoft\Microsoft SQL Server\";

        // Mono reads MONO_REGISTRY_PATH once, when the process first touches the registry; these
        // tests are the only ones that do, so the machine's own store is never written.
        private static readonly string Store = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        static IsExpressInstalledTests()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Store);
        }

        // Mono keeps a key in a folder named in lower case; an empty folder beside it in the
        // Windows case is what GetSubKeyNames lists under that name (shared/NOTES.md).
        private static void AddInstance(string name, string edition)
        {
            using (RegistryKey setup = Registry.LocalMachine.CreateSubKey(SqlServerKey + name + @"\Setup"))
            {
                setup.SetValue("Edition", edition);
            }
            string folder = Path.Combine(Store, "LocalMachine", "software", "microsoft", "microsoft sql server");
            Assert.True(Directory.Exists(Path.Combine(folder, name.ToLowerInvariant(), "setup")));
            Directory.CreateDirectory(Path.Combine(folder, name));
        }

        [Fact]
        public void FindsOnlyAnMssqlInstanceOfTheExpressEdition()
        {
            SQLEmbeddedInstall install = new SQLEmbeddedInstall();
            Assert.False(install.IsExpressInstalled());

            AddInstance("MSSQL.1", "Standard Edition");
            Assert.False(install.IsExpressInstalled());

            AddInstance("MSSQL10.SQLEXPRESS", "Express Edition");
            Assert.True(install.IsExpressInstalled());

            Directory.Delete(Store, true);
        }
    }
}
