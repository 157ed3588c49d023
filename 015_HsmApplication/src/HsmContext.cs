/*
 * Starts the application from its command line. It sets the thread culture, parses leading flags
 * into a silent flag and an operating mode, collects the file paths after "/files:", and then
 * opens a ProgressForm that does the work. Only a silent run with a mode flag and a file list
 * reaches that form. Every other path shows a message and ends the message loop through ExitThread
 * from a 200 ms timer callback. GetLanguageCode reads a candidate language from the registry, and
 * fixCulture applies whatever is stored in the static languageCode.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using ClientTool;


namespace HsmApplication
{

    #region HsmContext

    /// <summary>
    /// Calling ExitThread on this context ends the message loop it is run with, so every exit path
    /// below goes through OnFormClosed.
    /// </summary>
    public class HsmContext : ApplicationContext
    {
        /// <summary>
        /// Windows locale identifier applied by fixCulture; zero or a negative value leaves the
        /// current culture untouched.
        /// </summary>
        public static int languageCode;

        /// <summary>
        /// Applies languageCode to the current thread and to the application. In any case it then
        /// makes the UI culture match the formatting culture, so resource lookups and formatting
        /// use the same language.
        /// </summary>
        static public void fixCulture()
        {
            try
            {
                CultureInfo culture = null;

                if (languageCode > 0)
                {
                    // An unknown or unsupported identifier makes the CultureInfo constructor
                    // throw; the empty catch swallows it and the existing culture stays.
                    culture = new CultureInfo(languageCode);
                    // Reassigns only when at least one of the three cultures differs from the
                    // requested one.
                    if ((Application.CurrentCulture.LCID != culture.LCID) ||
                        (Thread.CurrentThread.CurrentCulture.LCID != culture.LCID) ||
                        (Thread.CurrentThread.CurrentUICulture.LCID != culture.LCID))
                    {
                        Thread.CurrentThread.CurrentCulture = culture;
                        Thread.CurrentThread.CurrentUICulture = culture;
                        Application.CurrentCulture = culture;
                    }
                }
            }
            catch (Exception)
            {
            }

            // Runs even when languageCode is unset or invalid. Forcing the UI culture to the
            // formatting culture keeps GetString, which looks strings up with CurrentCulture, in
            // the same language as the UI.
            if (CultureInfo.CurrentUICulture.LCID != CultureInfo.CurrentCulture.LCID)
            {
                Thread.CurrentThread.CurrentUICulture = CultureInfo.CurrentCulture;
            };
        }


        /// <summary>
        /// Does all the work in the constructor. Each early return sets bConstructed first, so the
        /// finally block disposes the base context only when an exception escaped.
        /// </summary>
        public HsmContext(string cmdLine)
            : base()
        {
            bool bConstructed = false;
            try
            {
                fixCulture();
                ResourceManager resourceManager = new ResourceManager("HsmApplication.ApplicationStrings", Assembly.GetExecutingAssembly());
                m_resourceManager = resourceManager;
                if (resourceManager == null)
                {
                    MessageBox.Show("Failed to load resources.");
                    bConstructed = true;
                    return;
                }

                m_bSilent = false;
                m_hsmMode = HsmMode.hmNone;
                // GetOperatingMode strips the leading flags from cmdLine by reference and leaves
                // the rest, normally starting with "/files:", for GetFileList.
                if (!GetOperatingMode(ref cmdLine))
                {
                    MessageBox.Show(GetString("Err_WrongCmdLine"), GetString("App_Title"));
                    // Exit is deferred to OnTimer, which fires on a thread-pool thread after 200
                    // ms and calls ExitThread; the same pattern repeats for each failure below.
                    m_timer = new System.Timers.Timer(200.0);
                    m_timer.Elapsed += OnTimer;
                    m_timer.Start();
                    bConstructed = true;
                    return;
                }

                // Without /s the constructor shows the Err_NotImplemented message and exits
                // through the timer.
                if (!m_bSilent)
                {
                    MessageBox.Show(GetString("Err_NotImplemented"), GetString("App_Title"));
                    m_timer = new System.Timers.Timer(200.0);
                    m_timer.Elapsed += OnTimer;
                    m_timer.Start();
                    bConstructed = true;
                    return;
                }

                List<string> fileList = new List<string>();
                // Fails only when "/files:" is absent; an empty list after it still counts as
                // success.
                if (!GetFileList(cmdLine, ref fileList))
                {
                    MessageBox.Show(GetString("Err_NoFiles"), GetString("App_Title"));
                    m_timer = new System.Timers.Timer(200.0);
                    m_timer.Elapsed += OnTimer;
                    m_timer.Start();
                    bConstructed = true;
                    return;
                }

                if (!m_bSilent)
                {
                    bConstructed = true;
                    return;
                }

                // From here the form owns the run: its Closed event ends the message loop through
                // OnFormClosed.
                ProgressForm progressForm = new ProgressForm(m_resourceManager, fileList, m_hsmMode);
                progressForm.Closed += new EventHandler(OnFormClosed);
                progressForm.Show();
                bConstructed = true;
            }
			finally
            {
                // Reached with bConstructed false only when an exception left the try block; the
                // base context is then disposed before the exception propagates.
                if (!bConstructed)
                {
            	    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Ends the message loop for this context; OnTimer also calls it, with null arguments.
        /// </summary>
        public void OnFormClosed( object sender, EventArgs args )
        {
            ExitThread();
        }

        /// <summary>
        /// Accepts leading flags such as "/s /r /files: ...". /r, /p and /d select the mode, and
        /// the last one given wins. Flags are separated by spaces. Returns false on an
        /// unknown flag, or on /s without a mode.
        /// </summary>
        public bool GetOperatingMode(ref string cmdLine)
        {
            int nCharPos;            
            string strCurr;
            bool bRet = true;

            // Checking for "/s /r|/p|/d /files:"
            if ( cmdLine.StartsWith("/") )
            {
                // Each pass takes the text up to the first space as one flag and removes it, plus
                // the space, from cmdLine. Example: "/s /p /files: a b" gives /s, then /p, leaving
                // "/files: a b". A token without a leading "/" ends the loop with bRet still true.
                do
                {
                    nCharPos = cmdLine.IndexOf(" ");
                    // A final flag with no space after it gets one appended, so Substring(nCharPos
                    // + 1) yields an empty string instead of throwing.
                    if ( nCharPos == -1 )
                    {
                        cmdLine = cmdLine + " ";
                        nCharPos = cmdLine.Length - 1;
                    }
                    strCurr = cmdLine.Substring(0, nCharPos);
                    // Flags are matched case-insensitively, so "/S" equals "/s".
                    strCurr = strCurr.ToLower();
                    
                    if ( strCurr.Equals("/s") )
                    {
                        m_bSilent = true;
                        cmdLine = cmdLine.Substring(nCharPos + 1);
                    }
                    else if ( strCurr.Equals("/r") )
                    {
                        m_hsmMode = HsmMode.hmRetrieve;
                        cmdLine = cmdLine.Substring(nCharPos + 1);
                    }
                    else if ( strCurr.Equals("/p") )
                    {
                        m_hsmMode = HsmMode.hmPurge;
                        cmdLine = cmdLine.Substring(nCharPos + 1);
                    }
                    else if ( strCurr.Equals("/d") )
                    {
                        m_hsmMode = HsmMode.hmRemoveLinks;
                        cmdLine = cmdLine.Substring(nCharPos + 1);
                    }
                    else if ( strCurr.Equals("/files:") )
                    {
                        // The "/files:" token stops parsing and stays in cmdLine for GetFileList.
                        bRet = true;
                        break;
                    }
                    else
                    {
                        // Any other token starting with "/" fails the whole parse.
                        bRet = false;
                        break;
                    }
                }
                while( cmdLine.StartsWith("/") );
            }
            
            // at least on flag has been specified
            if ( m_bSilent && m_hsmMode == HsmMode.hmNone )
            {
                // Silent mode needs a mode flag. This message is shown here, and the caller then
                // shows its own command-line error as well.
                MessageBox.Show(GetString("Err_MissingFlag"), GetString("App_Title"));
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Parses the space separated, optionally quoted file paths that follow "/files:"
        /// on the command line and adds them to fileInfoList.
        /// </summary>
        public bool GetFileList(string cmdLine, ref List<string> fileInfoList)
        {
            int nStartIndex = cmdLine.IndexOf( "/files:" );
            if ( nStartIndex == -1 )
            {
                return false;
            }

            // Skips only the leading "/", so arrTmp[0] is "files:" and the loop starts at index 1.
            cmdLine = cmdLine.Substring( nStartIndex + 1 );
            char[] charDelimiter = { '"' };
            char[] charSep = { ' ' };
            // Splitting on single spaces yields empty entries for repeated spaces. Outside quotes
            // they are dropped below; inside quotes they keep the extra space.
            string[] arrTmp = cmdLine.Split( charSep );
            StringBuilder strBuilder = new StringBuilder();
            int i = 1;
            if ( 1 < arrTmp.Length )
            {
                // A quoted path containing spaces arrives as several entries, and strBuilder joins
                // them from the opening-quote entry to the closing-quote entry. Example: /files:
                // "C:\My Docs\a.txt" b.txt yields C:\My Docs\a.txt and b.txt.
                do
                {
                    string currFile = arrTmp[i];

                    if ( currFile.StartsWith( "\"" ) && currFile.EndsWith( "\"" ) )
                    {
                        currFile = currFile.Trim( charDelimiter );
                        fileInfoList.Add( currFile );
                    }
                    else if ( currFile.StartsWith( "\"" ) && !currFile.EndsWith( "\"" ) )
                    {
                        currFile = currFile.TrimStart( charDelimiter );
                        strBuilder.Append( currFile );
                        strBuilder.Append( " " );
                    }
                    else if ( !currFile.StartsWith( "\"" ) && currFile.EndsWith( "\"" ) )
                    {
                        currFile = currFile.TrimEnd( charDelimiter );
                        strBuilder.Append( currFile );
                        fileInfoList.Add( strBuilder.ToString() );
                        strBuilder = new StringBuilder();
                    }
                    else
                    {
                        // Middle entries of a quoted path are appended with the space that the
                        // split removed.
                        if ( 0 < strBuilder.Length )
                        {
                            strBuilder.Append( currFile );
                            strBuilder.Append( " " );
                        }
                        else if ( 0 < currFile.Length )
                        {
                            fileInfoList.Add( currFile );
                        }
                    }
                    ++i;
                }
                while( i < arrTmp.Length );
            }
            return true;
        }

        /// <summary>
        /// Reads the language identifier from the per-user key and falls back to the machine-wide
        /// key when the user value is 0 or unreadable. Any read failure counts as 0, so the result
        /// is 0 when neither key is set.
        /// </summary>
        public static int GetLanguageCode()
        {
            int tmpLangCode = 0;
            try
            {
                tmpLangCode = RegistryReader.GetIntValue(MainKey.HKEY_CURRENT_USER, "SOFTWARE\\Fabrikam\\Fabrikam Archive Suite", "Language");
            }
            catch (Exception)
            {
            }

            if (tmpLangCode == 0)
            {
                try
                {
                    tmpLangCode = RegistryReader.GetIntValue(MainKey.HKEY_LOCAL_MACHINE, "SOFTWARE\\Fabrikam\\Fabrikam Archive Suite", "Language");
                }
                catch (Exception)
                {
                }
            }

            return tmpLangCode;
        }

        #region Private Method
        /// <summary>
        /// Stops the timer first, because Elapsed would otherwise repeat every 200 ms; the exit
        /// then runs only once.
        /// </summary>
        private void OnTimer(Object source, ElapsedEventArgs args)
        {
            m_timer.Stop();
            this.OnFormClosed(null, null);
        }

        /// <summary>
        /// Returns an empty string when there is no resource manager and a placeholder text when
        /// the lookup throws. Lookups use the thread's CurrentCulture, which fixCulture aligned
        /// with the UI culture.
        /// </summary>
        private string GetString( string stringId )
        {
            if ( m_resourceManager == null )
            {
                return "";
            }
            string res;
            try
            {            
                res = m_resourceManager.GetString( stringId, Thread.CurrentThread.CurrentCulture );
            }
            catch ( Exception )
            {
                res = "<failed to load resource>";
            }

            return res;
        }      
        #endregion

        #region Private Member Variables

        /// <summary>
        /// Set by /s; only silent runs go on to the progress form.
        /// </summary>
        private bool m_bSilent;
        /// <summary>
        /// The last of /r, /p or /d on the command line; hmNone until one of them is parsed.
        /// </summary>
        private HsmMode m_hsmMode;
        /// <summary>
        /// Created only on failure paths, to defer ExitThread until OnTimer.
        /// </summary>
        private System.Timers.Timer m_timer;

        private ResourceManager m_resourceManager;
        #endregion
    }

    #endregion
}
