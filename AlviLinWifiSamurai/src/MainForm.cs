/*
 * Main window logic for syncing WiFi settings, reporting each step as lines in the access point
 * list box. Loading fills the account and syncpin boxes from saved settings. The Sync button turns
 * WiFi on, then hashes the account name, syncpin and a constant with SHA-1, polls until
 * NetworkManager reports a network, and fetches the server's XML. That XML is parsed into the
 * AccessPoint array, which is handed to WLANAgent for installing. myAccessPointList and parseXMLOK
 * carry results from parsing to installing, so GetSyncSettings must run before LoadWifiSettings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

using System.Windows.Forms;
using System.Xml;

using AlviLin.WifiSamurai.Utilities;
using AlviLin.WifiSamurai.WifiTools;

namespace AlviLin.WifiSamurai
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Set only by ParseXML after an "ok" status, with one entry per AccessPoint node.
        /// </summary>
        private AccessPoint[] myAccessPointList;
        private WLANAgent myWLANAgent;
        /// <summary>
        /// Set true only by a successful ParseXML; LoadWifiSettings installs the list only when it
        /// is true.
        /// </summary>
        private bool parseXMLOK;

        #region Constructor

        public MainForm()
        {
            myAccessPointList = null;
            parseXMLOK = false;

            myWLANAgent = new WLANAgent();

            InitializeComponent();
            // Hooked after InitializeComponent, so every control exists when MainForm_Load runs.
            this.Load += new EventHandler(MainForm_Load);
        }


        #endregion

        #region Private Methods

        /// <summary>
        /// ScreenSetup_Load runs after User_Load, so the caret it places lands after the account
        /// name already loaded.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            Icon_Load();
            User_Load();
            ScreenSetup_Load();
            APList_Load();
        }


        private void Icon_Load()
        {
            // A relative name, looked up in the current working directory; if the file is absent
            // the icon set at design time stays.
            string fileName = @"x.ico";

            // load icon from file
            if ( File.Exists( fileName ) == true )
            {
                Icon iconWindow = new Icon( fileName );
                this.Icon = iconWindow;
            }
        }

        private void User_Load()
        {
            // load account and syncpin from settings
            string acctName = ConfigurationSettings.AppSettings.Get("AcctName").Trim( );
            // Trim removes only outer whitespace; these replaces also drop inner line breaks, so "
            // bob\r\n " becomes "bob".
            acctName = acctName.Replace( "\n" , "" );
            acctName = acctName.Replace( "\r" , "" );

            string syncpin = ConfigurationSettings.AppSettings.Get("Syncpin").Trim();
            syncpin = syncpin.Replace( "\n" , "" );
            syncpin = syncpin.Replace( "\r" , "" );

            tbUsername.Text = acctName;
            tbSyncpin.Text = syncpin;
        }

        private void ScreenSetup_Load()
        {
            lblGoogleAcct.Text = "Google Account"; 
            btnSync.Text = "Sync";
            lblSyncPin.Text = "Syncpin";

            // Set focus on username textbox.
            tbUsername.SelectionStart = tbUsername.TextLength;
            tbUsername.Focus();
        }

        private void APList_Load()
        {
            // Clear access point list.
            lbxAccessPointList.Items.Clear();
        }



        #endregion


        #region Private Methods that do network stuff

        private void GetSyncSettings()
        {            
            lbxAccessPointList.Items.Clear();
            // A list from an earlier sync is not installed again when this one fails.
            parseXMLOK = false;
            // Generate hash.		    
            string userhash = this.GetUserHash( );
            if ( userhash == "" )
            {
                lbxAccessPointList.Items.Add( "Error generating hash." );
                return;
            }
            lbxAccessPointList.Items.Add( "Syncing with Google Cloud..." );
            // Switch to the WiFi tab and repaint now, because the calls below block the UI thread
            // and the status line would not show until they finish.
            tabControl1.SelectedIndex = 1;
            tabControl1.Refresh();
            
            NetworkManager myNetworkManager = new NetworkManager( userhash );

            // Wait until network is connected
            if ( CheckNetworkConnection( myNetworkManager ) == false )
            {
                lbxAccessPointList.Items.Add( "Could not establish network connection." );
                return;
            }

            string strXML = myNetworkManager.getServerResponse();
            // An empty response is reported the same way as no network.
            if ( strXML == "" )
            {
                lbxAccessPointList.Items.Add( "Could not establish network connection." );
                return;
            }

            // ParseXML writes its own success or failure lines to the list.
            this.parseXMLOK = this.ParseXML( strXML );
        }

        /// <summary>
        /// Polls up to six times: a failed check sleeps 2 s, and the sixth failure returns false
        /// without sleeping, about 10 s in all. A successful check still sleeps 2 s before
        /// returning true.
        /// </summary>
        private bool CheckNetworkConnection( NetworkManager netman )
        {
            bool bConnFound = false;
            int count = 0;
            while ( bConnFound == false )
            {
                bConnFound = netman.IsNetworkAvailable();
                count++;
                if ( bConnFound == false && count > 5 )
                {
                    return false;
                }
                System.Threading.Thread.Sleep( 2000 );
            }
            return true;
        }

        /// <summary>
        /// True if any character is above 127, i.e. outside ASCII; "café" gives true, an empty
        /// string false.
        /// </summary>
        private bool ContainsStrangeChars(string input)
        {
            foreach (char charc in input)
            {
                if (charc > 127)
                    return true;
            }
            return false;
        }

        private string GetUserHash()
        {
            if (tbSyncpin.Text == null || tbSyncpin.Text.Equals("") || tbUsername.Text == null || tbUsername.Text.Equals(""))
            {
                MessageBox.Show("You need to input account name and syncpin");
                return "";
            }

            // Strip out the gmail suffix (if any)
            string acctname = tbUsername.Text.ToLower( );
            string syncpin = tbSyncpin.Text;

            if ((ContainsStrangeChars(acctname)) || (ContainsStrangeChars(syncpin)))
            {
                MessageBox.Show("Please change the input language.");
                tbUsername.Text = "";
                tbSyncpin.Text = "";
                tbUsername.Focus();
                return "";
            }

            // Replace removes every occurrence, not only a trailing one.
            acctname = acctname.Replace( "@gmail.com" , "" );
			CryptoManager cm = new CryptoManager( );

            // Concatenate username, syncpin and secret together.
			string strHash = acctname + ":" + syncpin + ":" + "SECRET_PLACEHOLDER";
			string strUserHash = cm.GenerateSHA1Hash( strHash , System.Text.Encoding.UTF8 );
            // Save username and syncpin
            ConfigurationSettings.Save("AcctName", acctname);
            ConfigurationSettings.Save("Syncpin", syncpin);
			return strUserHash;
		}

        /// <summary>
        /// Status is compared after removing spaces and newlines and lowercasing, so " OK\n" counts
        /// as ok. Any exception, such as malformed XML or a missing status node, clears the list,
        /// shows "XML Error." and returns false.
        /// </summary>
        private bool ParseXML(string xmlData)
        {
            try{
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlData);

                XmlNode root = xmlDoc.DocumentElement;
                XmlNode statusNode = root.SelectSingleNode("/wifisamurai/status");
                
                // trim the status.
                string strStatus = statusNode.InnerText;
                strStatus = strStatus.Replace( " " , "" );
                strStatus = strStatus.Replace( "\n" , "" );
                strStatus = strStatus.ToLower( );
                bool bOK = false;
                if ( strStatus.Equals( "ok" ) == true )
                {
                    bOK = true;
                }

                // this false is where we catch wrong hash.
                if ( bOK == false )
                {
                    this.lbxAccessPointList.Items.Clear();
                    this.lbxAccessPointList.Items.Add( "Sync Failed.");
                    this.lbxAccessPointList.Items.Add( "Please check your settings.");
                    return false;
                }
                this.lbxAccessPointList.Items.Clear();
                this.lbxAccessPointList.Items.Add( "Sync Successful.");

                XmlNodeList xmlWifiNodeList = root.SelectNodes("/wifisamurai/wifilist/AccessPoint");
                this.lbxAccessPointList.Items.Add( "Access Point count = " + xmlWifiNodeList.Count );

                // Create AccessPoint array
                this.myAccessPointList = new AccessPoint[xmlWifiNodeList.Count];

                // Fill in AccessPoint array.
                for (int i = 0; i < xmlWifiNodeList.Count; i++)
                {                    
                    string accessPointInfo = xmlWifiNodeList.Item(i).InnerText;
                    // The node's whole inner text is handed to AccessPoint to build itself from.
                    myAccessPointList[i] = new AccessPoint( accessPointInfo );           
                }

                // Create Access Point List
                foreach ( AccessPoint ap in this.myAccessPointList )
                {
                    // One line per access point in the form "SSID::AUTHENCR".
                    this.lbxAccessPointList.Items.Add( ap.GetSSID() +"::" + ap.GetAUTHENCR() );
                }

                return true;
            }catch( Exception ){
                this.lbxAccessPointList.Items.Clear();
                this.lbxAccessPointList.Items.Add( "XML Error.");
                return false;
            }
        }

        /// <summary>
        /// Because GetSyncSettings resets the flag first, a failed sync never reinstalls a list
        /// from an earlier one.
        /// </summary>
        private void LoadWifiSettings()
        {
            // install AP
            if ( parseXMLOK == true )
            {
                myWLANAgent.LoadWifiNetworks( myAccessPointList );
            }
            else
            {
                lbxAccessPointList.Items.Add( "Could not load WiFi Settings");
            }
        }

        private void WifiOn()
        {
            if ( myWLANAgent != null )
            {
                myWLANAgent.TurnWifiOn( );
            }
        }

        private void WifiOff()
        {
            if ( myWLANAgent != null )
            {
                myWLANAgent.TurnWifiOff( );
            }
        }


        #endregion


        #region Event Handlers

        private void junk()
        {
            
        }

		private void lbxServerUrlTemp_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		private void btnSaveNotification_Click(object sender, System.EventArgs e)
		{

		}

#endregion

        // Sync Button
		private void btnSync_Click(object sender, System.EventArgs e)
		{
            // WiFi is switched on first so the network can come up while CheckNetworkConnection
            // polls; sync then sets the flag that LoadWifiSettings reads.
            WifiOn( );
            GetSyncSettings();
            LoadWifiSettings();
		}

        // WIFI ON Button
        private void btnWifiOn_Click(object sender, EventArgs e)
        {
            WifiOn();
        }

        // WIFI OFF Button
        private void btnWifiOff_Click(object sender, EventArgs e)
        {
            WifiOff();
        }



    }
}
