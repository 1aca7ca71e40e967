/*
 * Checks the client's start, login, key choice, logout and maximise button through Main_UI and its
 * login panel, calling their private handlers by reflection. Each test gets a fresh app path on a
 * started storage server with a new account: a random name, password pw and an email. The shared
 * UserDetails object is reset to logged out with an empty name, password and key. Start then makes
 * and shows the window. Results are read from the window's controls, the server's account record
 * and the Settings.ini profile.
 */
using System;
using System.Windows.Forms;
using Client.Forms;
using Client.Utility;
using IDComponent.Utility;
using Xunit;

namespace Backup.Tests
{
    /// <summary>
    /// The client's start and login jobs: Main_UI created and shown as Program starts it, driven through its own
    /// handlers and those of its login panel, against the storage server stand-in.
    /// </summary>
    [Collection("AppPath")]
    public class ClientTests : IDisposable
    {
        private readonly StorageServer.Server m_Server;
        private readonly string m_AppPath;
        /// <summary>
        /// "u" plus eight hex digits of a new Guid, so every test instance gets an account of its
        /// own.
        /// </summary>
        private readonly string m_Name = "u" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private Main_UI m_UI;

        public ClientTests()
        {
            m_Server = EngineTests.StartServer(out m_AppPath);
            m_Server.Accounts.Add(m_Name, "pw", m_Name + "@mail.example");
            UserDetails user = UserDetails.GetUserDetailsObj();
            user.sAppPath = user.sLogPath = m_AppPath;
            user.bLogedin = false;
            user.sUsername = user.sPassword = user.sPvtKey = "";
            // The old data beside the program (the test host's folder, which other tests use) is taken over already.
            new Util(m_AppPath, m_AppPath).WriteUserProfile(m_AppPath + @"IBCOMMON\", "Settings.ini", "Settings", "BackComp", "1");
        }

        public void Dispose()
        {
            if (m_UI != null)
                m_UI.Dispose();
            m_Server.Stop();
        }

        private static object Get(object form, string field)
        {
            return Reflect.Field<object>(form, field);
        }

        private static void Call(object form, string handler, EventArgs e = null)
        {
            // Handlers are called with a null sender and the given arguments, or with
            // EventArgs.Empty.
            Reflect.Call(form, handler, null, e ?? EventArgs.Empty);
        }

        private Login Panel { get { return (Login)Get(m_UI, "frmLogin"); } }

        private string UserLabel { get { return ((Label)Get(m_UI, "lbl_UserName")).Text; } }

        private bool TabsEnabled { get { return ((Control)Get(m_UI, "tab_MainTabCntrl")).Enabled; } }

        private string Profile(string key)
        {
            string value = "";
            // value starts empty and is filled by ref from the Settings section of the profile.
            new Util(m_AppPath, m_AppPath).ReadUserProfile(m_AppPath + @"IBCOMMON\", "Settings.ini", "Settings", key, ref value);
            return value;
        }

        private void Start()
        {
            m_UI = new Main_UI("", null);
            m_UI.Show();
            // Lets queued window messages run before the test reads the window.
            Application.DoEvents();
        }

        private void LogIn(string name, string password)
        {
            // Fills the panel's fields, then clicks its login button.
            Panel.setLoginDetails(name, password, true);
            Call(Panel, "btnLogin_Click");
        }

        /// <summary>A click on the user name opens the disconnect panel; its disconnect picture logs out.</summary>
        private void Disconnect()
        {
            var left = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
            Call(m_UI, "lbl_UserName_MouseUp", left);
            Call(Panel, "pictDisconnect_MouseUp", left);
        }

        /// <summary>Continues on the encryption key panel, with the private key given or else the default one.</summary>
        private void ContinueWithKey(string key = null)
        {
            if (key != null)
            {
                ((RadioButton)Get(Panel, "rbPrivateKey")).Checked = true;
                ((TextBox)Get(Panel, "textBox_PvtKey")).Text = key;
                ((TextBox)Get(Panel, "textBox_PvtKeyCnf")).Text = key;
            }
            Call(Panel, "btnContinue_Click");
        }

        [Fact]
        public void LoginByNameWithDefaultKeyShowsUserAndEnablesTabs()
        {
            Start();
            Assert.True(Panel.Visible);
            Assert.False(TabsEnabled);
            LogIn(m_Name, "pw");
            // A new account has no key yet, so the login stops at the key panel.
            Assert.True(((Panel)Get(Panel, "panel_PrivateKey")).Visible);
            ContinueWithKey();
            Assert.Equal(m_Name, UserLabel);
            Assert.True(TabsEnabled);
            Assert.Equal("DEFAULT", m_Server.Accounts.Find(m_Name).KeyType);
            // A completed login records Loggedin as "1" in the profile.
            Assert.Equal("1", Profile("Loggedin"));
        }

        [Fact]
        public void LoginByEmailLogsIntoItsAccount()
        {
            // With the key type already stored on the server, the login goes straight in without
            // the key panel.
            m_Server.Accounts.Find(m_Name).KeyType = "DEFAULT";
            m_Server.Accounts.Save();
            Start();
            LogIn(m_Name + "@mail.example", "pw");
            // The label shows the email as typed, but the profile keeps the account name.
            Assert.Equal(m_Name + "@mail.example", UserLabel);
            Assert.Equal(m_Name, Profile("UserName"));
            Assert.True(UserDetails.GetUserDetailsObj().bLogedin);
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            Start();
            LogIn(m_Name, "wrong");
            Assert.Contains("Invalid username or password", ((LinkLabel)Get(Panel, "lblMessage")).Text);
            Assert.False(UserDetails.GetUserDetailsObj().bLogedin);
            Assert.False(TabsEnabled);
        }

        /// <summary>
        /// A private-key account: the key set at the first login is kept; without it (another computer) the
        /// login asks for it alone and goes on with the key typed.
        /// </summary>
        [Fact]
        public void PrivateKeyAccountAsksForItsKey()
        {
            Start();
            LogIn(m_Name, "pw");
            ContinueWithKey("key-1234");
            Assert.Equal("PRIVATE", m_Server.Accounts.Find(m_Name).KeyType);
            string key = "";
            // After the first login, 0 comes back with the key that was kept.
            Assert.Equal(0, Panel.SetGetPvtKey(m_Name, "pw", new Util(m_AppPath, m_AppPath), ref key));
            Assert.Equal("key-1234", key);

            Disconnect();
            // Removing the user's local file and blanking both registry entries leaves no key kept
            // on this computer.
            System.IO.File.Delete(m_AppPath + "IBCOMMON/" + m_Name + "/ibwtemptxt");
            Util.WriteIntoRegistry("HKEY_CURRENT_USER", @"SOFTWARE\BackupSuite", m_Name + "encw", "", "String");
            Util.WriteIntoRegistry("HKEY_LOCAL_MACHINE", @"SOFTWARE\BackupSuite", m_Name + "encw", "", "String");
            Assert.Equal(1, Panel.SetGetPvtKey(m_Name, "pw", new Util(m_AppPath, m_AppPath), ref key));
            LogIn(m_Name, "pw");
            Assert.True(((Panel)Get(Panel, "panel_PrivateKey")).Visible);
            // The account already uses a private key, so the default key cannot be chosen.
            Assert.False(((RadioButton)Get(Panel, "rbDefaultKey")).Enabled);
            ((TextBox)Get(Panel, "textBox_PvtKey")).Text = "key-1234";
            Call(Panel, "btnContinue_Click");
            Assert.True(TabsEnabled);
            Assert.Equal("key-1234", UserDetails.GetUserDetailsObj().sPvtKey);
        }

        /// <summary>The key state the login stored from the server decides the key panel: none set, default, or no user.</summary>
        [Fact]
        public void KeyStateDecidesTheKeyPanel()
        {
            var util = new Util(m_AppPath, m_AppPath);
            string key = "", dir = m_AppPath + @"IBCOMMON\" + m_Name + @"\";
            var login = new Login();
            // The user's folder must exist before its Server.ini can be written.
            System.IO.Directory.CreateDirectory(m_AppPath + "IBCOMMON/" + m_Name);
            util.WriteUserProfile(dir, "Server.ini", "Settings", "KEYSTATUS", "NOT SET");
            // KEYSTATUS NOT SET gives 2, SET with KEYTYPE DEFAULT gives 3, and an empty user name
            // gives 1.
            Assert.Equal(2, login.SetGetPvtKey(m_Name, "pw", util, ref key));
            util.WriteUserProfile(dir, "Server.ini", "Settings", "KEYSTATUS", "SET");
            util.WriteUserProfile(dir, "Server.ini", "Settings", "KEYTYPE", "DEFAULT");
            Assert.Equal(3, login.SetGetPvtKey(m_Name, "pw", util, ref key));
            Assert.Equal(1, login.SetGetPvtKey("", "pw", util, ref key));
            login.Dispose();
        }

        [Fact]
        public void SavedLoginLogsInAtStartAndDisconnectReturnsToLoginPanel()
        {
            m_Server.Accounts.Find(m_Name).KeyType = "DEFAULT";
            m_Server.Accounts.Save();
            Start();
            LogIn(m_Name, "pw");
            // The first window logs in and is closed. Clearing the flag makes the second start
            // depend on the saved login alone.
            m_UI.Dispose();
            UserDetails.GetUserDetailsObj().bLogedin = false;

            Start();
            Assert.False(Panel.Visible);
            Assert.Equal(m_Name, UserLabel);
            Assert.True(TabsEnabled);

            Disconnect();
            // Disconnecting resets the label, writes Loggedin as "0", disables the tabs and shows
            // the login panel again.
            Assert.Equal("Login to your account", UserLabel);
            Assert.Equal("0", Profile("Loggedin"));
            Assert.False(TabsEnabled);
            Assert.True(Panel.Visible);
        }

        [Fact]
        public void MaximiseButtonMaximisesAndRestores()
        {
            Start();
            var before = m_UI.Bounds;
            Call(m_UI, "pic_Maximize_Click");
            Application.DoEvents();
            // The first click fills the screen's working area and stores MainUIMAX as "1". The
            // second click restores the earlier bounds.
            Assert.Equal(Screen.FromControl(m_UI).WorkingArea, m_UI.Bounds);
            Assert.Equal("1", ProfileNdpi("MainUIMAX"));
            Call(m_UI, "pic_Maximize_Click");
            Application.DoEvents();
            Assert.Equal(before, m_UI.Bounds);
        }

        private string ProfileNdpi(string key)
        {
            string value = "";
            // Reads from the NDPI section of Settings.ini, where the maximised state is kept.
            new Util(m_AppPath, m_AppPath).ReadUserProfile(m_AppPath + @"IBCOMMON\", "Settings.ini", "NDPI", key, ref value);
            return value;
        }
    }
}
