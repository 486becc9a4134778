/*
 * Runs a SQL Server setup executable with switches built from this object's properties, and
 * separately checks the registry for an installed Express Edition instance. Callers set the public
 * properties, which only store values in their backing fields, then call InstallExpress. It passes
 * SETUPFILELOCATION to Process as the program and BuildCommandLine's output as the arguments, then
 * waits for setup to exit. BuildCommandLine writes every bool property as /NAME="True" or "False".
 * Every other string property is written only when non-empty: FEATURES goes in bare, the rest
 * quoted and escaped by EscapeArgument. IsExpressInstalled reads HKLM on its own and shares no
 * state with the install path.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace SybeNia.Classes
{
    /// <summary>
    /// Holds setup switches as plain properties with no validation. They are read only when
    /// InstallExpress builds the command line, so all must be set before that call; changing them
    /// afterwards affects only later installs.
    /// </summary>
    public class SQLEmbeddedInstall
    {
        /// <summary>
        /// SETUPFILELOCATION is the program path given to Process, not a switch, and
        /// BuildCommandLine never emits it. String fields start as "", which is how an unset switch
        /// gets left off the command line.
        /// </summary>
        private string _SETUPFILELOCATION = "";

        public string SETUPFILELOCATION
        {
            get { return _SETUPFILELOCATION; }
            set { _SETUPFILELOCATION = value; }
        }




        private string _INSTANCEID = "";

        public string INSTANCEID
        {
            get { return _INSTANCEID; }
            set { _INSTANCEID = value; }
        }


        private string _ACTION = "";

        public string ACTION
        {
            get { return _ACTION; }
            set { _ACTION = value; }
        }


        private string _FEATURES = "";

        /// <summary>
        /// Unlike the other string switches, FEATURES is written without quotes and without
        /// EscapeArgument, so its value appears on the command line exactly as stored.
        /// </summary>
        public string FEATURES
        {
            get { return _FEATURES; }
            set { _FEATURES = value; }
        }


        /// <summary>
        /// Bool switches have no unset state. Each one is always emitted, so the default false
        /// still produces an explicit "False" on the command line.
        /// </summary>
        private bool _HELP = false;

        public bool HELP
        {
            get { return _HELP; }
            set { _HELP = value; }
        }


        private bool _INDICATEPROGRESS = false;

        public bool INDICATEPROGRESS
        {
            get { return _INDICATEPROGRESS; }
            set { _INDICATEPROGRESS = value; }
        }


        private bool _QUIET = false;

        public bool QUIET
        {
            get { return _QUIET; }
            set { _QUIET = value; }
        }


        private bool _QUIETSIMPLE = false;

        public bool QUIETSIMPLE
        {
            get { return _QUIETSIMPLE; }
            set { _QUIETSIMPLE = value; }
        }


        private bool _X86 = false;

        public bool X86
        {
            get { return _X86; }
            set { _X86 = value; }
        }


        private string _MEDIASOURCE = "";

        public string MEDIASOURCE
        {
            get { return _MEDIASOURCE; }
            set { _MEDIASOURCE = value; }
        }


        private bool _ERRORREPORTING = false;

        public bool ERRORREPORTING
        {
            get { return _ERRORREPORTING; }
            set { _ERRORREPORTING = value; }
        }


        private string _INSTALLSHAREDDIR = "";

        public string INSTALLSHAREDDIR
        {
            get { return _INSTALLSHAREDDIR; }
            set { _INSTALLSHAREDDIR = value; }
        }


        private string _INSTALLSHAREDWOWDIR = "";

        public string INSTALLSHAREDWOWDIR
        {
            get { return _INSTALLSHAREDWOWDIR; }
            set { _INSTALLSHAREDWOWDIR = value; }
        }


        private string _INSTANCEDIR = "";

        public string INSTANCEDIR
        {
            get { return _INSTANCEDIR; }
            set { _INSTANCEDIR = value; }
        }


        private bool _SQMREPORTING = false;

        public bool SQMREPORTING
        {
            get { return _SQMREPORTING; }
            set { _SQMREPORTING = value; }
        }


        private string _INSTANCENAME = "";

        public string INSTANCENAME
        {
            get { return _INSTANCENAME; }
            set { _INSTANCENAME = value; }
        }


        private string _AGTSVCSTARTUPTYPE = "";

        public string AGTSVCSTARTUPTYPE
        {
            get { return _AGTSVCSTARTUPTYPE; }
            set { _AGTSVCSTARTUPTYPE = value; }
        }


        private string _ISSVCSTARTUPTYPE = "";

        public string ISSVCSTARTUPTYPE
        {
            get { return _ISSVCSTARTUPTYPE; }
            set { _ISSVCSTARTUPTYPE = value; }
        }


        private string _ISSVCACCOUNT = "";

        public string ISSVCACCOUNT
        {
            get { return _ISSVCACCOUNT; }
            set { _ISSVCACCOUNT = value; }
        }

        #region SQL server Analysis Services Configuration
        private string _ASSVCSTARTUPTYPE = "";

        public string ASSVCSTARTUPTYPE
        {
            get { return _ASSVCSTARTUPTYPE; }
            set { _ASSVCSTARTUPTYPE = value; }
        }


        private string _ASCOLLATION = "";

        public string ASCOLLATION
        {
            get { return _ASCOLLATION; }
            set { _ASCOLLATION = value; }
        }


        private string _ASDATADIR = "";

        public string ASDATADIR
        {
            get { return _ASDATADIR; }
            set { _ASDATADIR = value; }
        }


        private string _ASLOGDIR = "";

        public string ASLOGDIR
        {
            get { return _ASLOGDIR; }
            set { _ASLOGDIR = value; }
        }


        private string _ASBACKUPDIR = "";

        public string ASBACKUPDIR
        {
            get { return _ASBACKUPDIR; }
            set { _ASBACKUPDIR = value; }
        }


        private string _ASTEMPDIR = "";

        public string ASTEMPDIR
        {
            get { return _ASTEMPDIR; }
            set { _ASTEMPDIR = value; }
        }


        private string _ASCONFIGDIR = "";

        public string ASCONFIGDIR
        {
            get { return _ASCONFIGDIR; }
            set { _ASCONFIGDIR = value; }
        }


        private string _ASPROVIDERMSOLAP = "";

        public string ASPROVIDERMSOLAP
        {
            get { return _ASPROVIDERMSOLAP; }
            set { _ASPROVIDERMSOLAP = value; }
        }

        #endregion


        private string _SQLSVCSTARTUPTYPE = "";

        public string SQLSVCSTARTUPTYPE
        {
            get { return _SQLSVCSTARTUPTYPE; }
            set { _SQLSVCSTARTUPTYPE = value; }
        }


        private string _FILESTREAMLEVEL = "";

        public string FILESTREAMLEVEL
        {
            get { return _FILESTREAMLEVEL; }
            set { _FILESTREAMLEVEL = value; }
        }


        private bool _ENABLERANU = false;

        public bool ENABLERANU
        {
            get { return _ENABLERANU; }
            set { _ENABLERANU = value; }
        }


        private string _SQLCOLLATION = "";

        public string SQLCOLLATION
        {
            get { return _SQLCOLLATION; }
            set { _SQLCOLLATION = value; }
        }


        private string _SQLSVCACCOUNT = "";

        public string SQLSVCACCOUNT
        {
            get { return _SQLSVCACCOUNT; }
            set { _SQLSVCACCOUNT = value; }
        }


        private string _SQLSYSADMINACCOUNTS = "";

        public string SQLSYSADMINACCOUNTS
        {
            get { return _SQLSYSADMINACCOUNTS; }
            set { _SQLSYSADMINACCOUNTS = value; }
        }


        private string _SECURITYMODE = "";

        public string SECURITYMODE
        {
            get { return _SECURITYMODE; }
            set { _SECURITYMODE = value; }
        }


        private string _INSTALLSQLDATADIR = "";

        public string INSTALLSQLDATADIR
        {
            get { return _INSTALLSQLDATADIR; }
            set { _INSTALLSQLDATADIR = value; }
        }


        private string _SQLUSERDBDIR = "";

        public string SQLUSERDBDIR
        {
            get { return _SQLUSERDBDIR; }
            set { _SQLUSERDBDIR = value; }
        }


        private bool _ADDCURRENTUSERASSQLADMIN = false;

        public bool ADDCURRENTUSERASSQLADMIN
        {
            get { return _ADDCURRENTUSERASSQLADMIN; }
            set { _ADDCURRENTUSERASSQLADMIN = value; }
        }


        private string _TCPENABLED = "";

        public string TCPENABLED
        {
            get { return _TCPENABLED; }
            set { _TCPENABLED = value; }
        }


        private string _NPENABLED = "";

        public string NPENABLED
        {
            get { return _NPENABLED; }
            set { _NPENABLED = value; }
        }


        private string _BROWSERSVCSTARTUPTYPE = "";

        public string BROWSERSVCSTARTUPTYPE
        {
            get { return _BROWSERSVCSTARTUPTYPE; }
            set { _BROWSERSVCSTARTUPTYPE = value; }
        }


        private string _RSSVCSTARTUPTYPE = "";

        public string RSSVCSTARTUPTYPE
        {
            get { return _RSSVCSTARTUPTYPE; }
            set { _RSSVCSTARTUPTYPE = value; }
        }


        private string _RSINSTALLMODE = "";

        public string RSINSTALLMODE
        {
            get { return _RSINSTALLMODE; }
            set { _RSINSTALLMODE = value; }
        }


        /// <summary>
        /// SAPWD is escaped like the other quoted values, so a password containing a double quote
        /// or trailing backslashes still reaches setup as one intact argument.
        /// </summary>
        private string _SAPWD = "";

        public string SAPWD
        {
            get { return _SAPWD; }
            set { _SAPWD = value; }
        }

        private string _SQLBACKUPDIR = "";

        public string SQLBACKUPDIR
        {
            get { return _SQLBACKUPDIR; }
            set { _SQLBACKUPDIR = value; }
        }





        /// <summary>
        /// Returns true as soon as one MSSQL* instance key has an Edition value of exactly "Express
        /// Edition". It returns false when the root key is missing, has no subkeys, or no instance
        /// matches. Registry exceptions, such as a denied read, are not caught here and propagate
        /// to the caller.
        /// </summary>
        public bool IsExpressInstalled()
        {
            // Opened read-only through the registry view that matches the process bitness, so a
            // 32-bit process on 64-bit Windows reads the redirected 32-bit view. A missing key
            // gives null, not an exception.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Microsoft SQL Server\", false))
            {
                if (key == null)
                    return false;

                string[] subKeyNames = key.GetSubKeyNames();

                // An empty key list would also fall through the loop to false. This check only
                // returns earlier.
                if (subKeyNames.Length == 0)
                    return false;

                foreach (string keyName in subKeyNames)
                {
                    // Only subkeys whose names begin with "MSSQL" are checked: MSSQL.1 and, from
                    // SQL Server 2008 on, MSSQL10.SQLEXPRESS and the like. The check is
                    // case-sensitive and culture-aware.
                    if (keyName.StartsWith("MSSQL"))
                    {


                        // Each instance key is opened and disposed inside the loop. An instance
                        // without a Setup subkey yields null and is skipped rather than failing
                        // the search.
                        using (RegistryKey instanceKey = key.OpenSubKey(keyName + @"\Setup\", false))
                        {
                            // GetValue returns null for a missing Edition, so the comparison is
                            // false. A non-string value would make the cast throw. The == test is
                            // ordinal and exact: any longer or differently cased text does not
                            // match.
                            if (instanceKey != null && (string)instanceKey.GetValue("Edition") == "Express Edition")
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }



        /// <summary>
        /// Escapes a value so it survives as one argument when BuildCommandLine wraps it in double
        /// quotes. The first pass doubles any run of backslashes directly before a quote and adds a
        /// backslash to the quote: a"b becomes a\"b, and a\"b becomes a\\\"b. The second pass
        /// doubles trailing backslashes, so C:\Data\ becomes C:\Data\\ and the added closing quote
        /// is not escaped. Backslashes elsewhere, as in C:\Data\Sub, stay unchanged. Callers pass
        /// only non-empty values, so null never reaches Regex.Replace.
        /// </summary>
        private static string EscapeArgument(string value)
        {
            return Regex.Replace(Regex.Replace(value, @"(\\*)""", @"$1$1\"""), @"(\\+)$", "$1$1");
        }



        /// <summary>
        /// Builds the argument string as a series of switches, each starting with a space. With
        /// every property left at its default, the result is nine bool switches and nothing else:
        /// /QUIET="False" /HELP="False" /INDICATEPROGRESS="False" /QUIETSIMPLE="False" /X86="False"
        /// /ERRORREPORTING="False" /SQMREPORTING="False" /ENABLERANU="False"
        /// /ADDCURRENTUSERASSQLADMIN="False". Setting INSTANCENAME to Inst1 inserts
        /// /INSTANCENAME="Inst1" right after QUIET.
        /// </summary>
        private string BuildCommandLine()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // bool.ToString yields "True" or "False" with a capital letter, and that text is what
            // setup receives.
            sb.Append(" /QUIET=\"").Append(this.QUIET.ToString()).Append("\"");

            if (!string.IsNullOrEmpty(this.INSTANCENAME))
            {
                sb.Append(" /INSTANCENAME=\"").Append(EscapeArgument(this.INSTANCENAME)).Append("\"");
            }

            if (!string.IsNullOrEmpty(this.INSTANCEID))
            {
                sb.Append(" /INSTANCEID=\"").Append(EscapeArgument(this.INSTANCEID)).Append("\"");
            }

            if (!string.IsNullOrEmpty(this.ACTION))
            {
                sb.Append(" /ACTION=\"").Append(EscapeArgument(this.ACTION)).Append("\"");
            }

            if (!string.IsNullOrEmpty(this.FEATURES))
            {
                // The only value appended unquoted and unescaped, so it keeps its exact text on
                // the command line.
                sb.Append(" /FEATURES=").Append(this.FEATURES);
            }

            sb.Append(" /HELP=\"").Append(this.HELP.ToString()).Append("\"");

            sb.Append(" /INDICATEPROGRESS=\"").Append(this.INDICATEPROGRESS.ToString()).Append("\"");

            sb.Append(" /QUIETSIMPLE=\"").Append(this.QUIETSIMPLE.ToString()).Append("\"");

            sb.Append(" /X86=\"").Append(this.X86.ToString()).Append("\"");

            if (!string.IsNullOrEmpty(this.MEDIASOURCE))
            {
                sb.Append(" /MEDIASOURCE=\"").Append(EscapeArgument(this.MEDIASOURCE)).Append("\"");
            }

            sb.Append(" /ERRORREPORTING=\"").Append(this.ERRORREPORTING.ToString()).Append("\"");

            if (!string.IsNullOrEmpty(this.INSTALLSHAREDDIR))
            {
                sb.Append(" /INSTALLSHAREDDIR=\"").Append(EscapeArgument(this.INSTALLSHAREDDIR)).Append("\"");
            }

            if (!string.IsNullOrEmpty(this.INSTALLSHAREDWOWDIR))
            {
                sb.Append(" /INSTALLSHAREDWOWDIR=\"").Append(EscapeArgument(this.INSTALLSHAREDWOWDIR)).Append("\"");
            }

            if (!string.IsNullOrEmpty(this.INSTANCEDIR))
            {
                sb.Append(" /INSTANCEDIR=\"").Append(EscapeArgument(this.INSTANCEDIR)).Append("\"");
            }

            sb.Append(" /SQMREPORTING=\"").Append(this.SQMREPORTING.ToString()).Append("\"");

            if (!string.IsNullOrEmpty(this.AGTSVCSTARTUPTYPE))
            {
                sb.Append(" /AGTSVCSTARTUPTYPE=\"").Append(EscapeArgument(this.AGTSVCSTARTUPTYPE)).Append("\"");
            }

            if (!string.IsNullOrEmpty(this.ISSVCSTARTUPTYPE))
            {
                sb.Append(" /ISSVCSTARTUPTYPE=\"").Append(EscapeArgument(this.ISSVCSTARTUPTYPE)).Append("\"");
            }

            if (!string.IsNullOrEmpty(this.ISSVCACCOUNT))
            {
                sb.Append(" /ISSVCACCOUNT=\"").Append(EscapeArgument(this.ISSVCACCOUNT)).Append("\"");
            }

            if (!string.IsNullOrEmpty(this.ASSVCSTARTUPTYPE))
            {
                sb.Append(" /ASSVCSTARTUPTYPE=\"").Append(EscapeArgument(this.ASSVCSTARTUPTYPE)).Append("\"");
            }

            if (!string.IsNullOrEmpty(this.ASCOLLATION))
            {
                sb.Append(" /ASCOLLATION=\"").Append(EscapeArgument(this.ASCOLLATION)).Append("\"");
            }

            if (!string.IsNullOrEmpty(this.ASDATADIR))
            {
                sb.Append(" /ASDATADIR=\"").Append(EscapeArgument(this.ASDATADIR)).Append("\"");
            }

            if (!string.IsNullOrEmpty(this.ASLOGDIR))
            {
                sb.Append(" /ASLOGDIR=\"").Append(EscapeArgument(this.ASLOGDIR)).Append("\"");
            }

            if (!string.IsNullOrEmpty(this.ASBACKUPDIR))
            {
                sb.Append(" /ASBACKUPDIR=\"").Append(EscapeArgument(this.ASBACKUPDIR)).Append("\"");
            }

            if (!string.IsNullOrEmpty(this.ASTEMPDIR))
            {
                sb.Append(" /ASTEMPDIR=\"").Append(EscapeArgument(this.ASTEMPDIR)).Append("\"");
            }

            if (!string.IsNullOrEmpty(this.ASCONFIGDIR))
            {
                sb.Append(" /ASCONFIGDIR=\"").Append(EscapeArgument(this.ASCONFIGDIR)).Append("\"");
            }

            if (!string.IsNullOrEmpty(this.ASPROVIDERMSOLAP))
            {
                sb.Append(" /ASPROVIDERMSOLAP=\"").Append(EscapeArgument(this.ASPROVIDERMSOLAP)).Append("\"");
            }

            if (!string.IsNullOrEmpty(this.SQLSVCSTARTUPTYPE))
            {
                sb.Append(" /SQLSVCSTARTUPTYPE=\"").Append(EscapeArgument(this.SQLSVCSTARTUPTYPE)).Append("\"");
            }

            if (!string.IsNullOrEmpty(this.FILESTREAMLEVEL))
            {
                sb.Append(" /FILESTREAMLEVEL=\"").Append(EscapeArgument(this.FILESTREAMLEVEL)).Append("\"");
            }

            sb.Append(" /ENABLERANU=\"").Append(this.ENABLERANU.ToString()).Append("\"");

            if (!string.IsNullOrEmpty(this.SQLCOLLATION))
            {
                sb.Append(" /SQLCOLLATION=\"").Append(EscapeArgument(this.SQLCOLLATION)).Append("\"");
            }

            if (!string.IsNullOrEmpty(this.SQLSVCACCOUNT))
            {
                sb.Append(" /SQLSVCACCOUNT=\"").Append(EscapeArgument(this.SQLSVCACCOUNT)).Append("\"");
            }

            if (!string.IsNullOrEmpty(this.SQLSYSADMINACCOUNTS))
            {
                sb.Append(" /SQLSYSADMINACCOUNTS=\"").Append(EscapeArgument(this.SQLSYSADMINACCOUNTS)).Append("\"");
            }

            if (!string.IsNullOrEmpty(this.SECURITYMODE))
            {
                sb.Append(" /SECURITYMODE=\"").Append(EscapeArgument(this.SECURITYMODE)).Append("\"");
            }

            if (!string.IsNullOrEmpty(this.INSTALLSQLDATADIR))
            {
                sb.Append(" /INSTALLSQLDATADIR=\"").Append(EscapeArgument(this.INSTALLSQLDATADIR)).Append("\"");
            }

            sb.Append(" /ADDCURRENTUSERASSQLADMIN=\"").Append(this.ADDCURRENTUSERASSQLADMIN.ToString()).Append("\"");

            if (!string.IsNullOrEmpty(this.TCPENABLED))
            {
                sb.Append(" /TCPENABLED=\"").Append(EscapeArgument(this.TCPENABLED)).Append("\"");
            }

            if (!string.IsNullOrEmpty(this.NPENABLED))
            {
                sb.Append(" /NPENABLED=\"").Append(EscapeArgument(this.NPENABLED)).Append("\"");
            }

            if (!string.IsNullOrEmpty(this.BROWSERSVCSTARTUPTYPE))
            {
                sb.Append(" /BROWSERSVCSTARTUPTYPE=\"").Append(EscapeArgument(this.BROWSERSVCSTARTUPTYPE)).Append("\"");
            }

            if (!string.IsNullOrEmpty(this.RSSVCSTARTUPTYPE))
            {
                sb.Append(" /RSSVCSTARTUPTYPE=\"").Append(EscapeArgument(this.RSSVCSTARTUPTYPE)).Append("\"");
            }

            if (!string.IsNullOrEmpty(this.RSINSTALLMODE))
            {
                sb.Append(" /RSINSTALLMODE=\"").Append(EscapeArgument(this.RSINSTALLMODE)).Append("\"");
            }

            if (!string.IsNullOrEmpty(this.SAPWD))
            {
                sb.Append(" /SAPWD=\"").Append(EscapeArgument(this.SAPWD)).Append("\"");
            }

            if (!string.IsNullOrEmpty(this.SQLUSERDBDIR))
            {
                sb.Append(" /SQLUSERDBDIR=\"").Append(EscapeArgument(this.SQLUSERDBDIR)).Append("\"");
            }

            if (!string.IsNullOrEmpty(this.SQLBACKUPDIR))
            {
                sb.Append(" /SQLBACKUPDIR=\"").Append(EscapeArgument(this.SQLBACKUPDIR)).Append("\"");
            }

            // The result keeps the leading space of its first switch, which is harmless as the
            // start of Process arguments.
            return sb.ToString();
        }






        /// <summary>
        /// Starts the setup program, blocks until it exits, and reports the outcome as a string. An
        /// empty result means setup was started and exited; a non-empty result is the message of
        /// the exception that stopped it.
        /// </summary>
        public string InstallExpress()
        {
            try
            {
                using (Process setupProcess = new Process())
                {
                    // An empty SETUPFILELOCATION makes Start throw InvalidOperationException. A
                    // path to a missing file makes it throw Win32Exception. Either one ends in the
                    // catch below.
                    setupProcess.StartInfo.FileName = this.SETUPFILELOCATION;
                    setupProcess.StartInfo.Arguments = BuildCommandLine();
                    // With shell execution off, the path must name an executable that is started
                    // directly, not a document opened through a file association.
                    setupProcess.StartInfo.UseShellExecute = false;

                    setupProcess.Start();
                    // WaitForExit has no timeout, so the calling thread is blocked for the whole
                    // setup run. On a UI thread, the window stops responding until setup ends.
                    setupProcess.WaitForExit();

                    // ExitCode is not read, so a setup run that exits with an error code still
                    // returns "". The using block disposes the Process after this return.
                    return "";
                }
            }
            catch (Exception ex)
            {
                // Any exception from setting up, starting or waiting on the process is turned into
                // its message instead of propagating. A caller tells failure from success only by
                // a non-empty result.
                return ex.Message;
            }
        }


    }
}
