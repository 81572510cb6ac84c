/*
 * Runs a full-screen number draw on a board of ten tiles, five tiles by two rows, laid out from
 * settings.ini, while the arrow keys pick a round whose title, winner count and plan/temp column
 * choice come from a per-round ini file. For the chosen round the form loads either the codes
 * already saved under the round's title, which it only displays, or the pool of codes still in the
 * default state. Space toggles rolling: a thread-pool timer reshuffles the pool onto the tiles
 * through Invoke while a UI timer reshapes the tile outlines, and stopping leaves the last frame
 * shown in my_result_arr. N, or the auto-save timer three ticks after a stop, writes those codes
 * to the number table and marks the people rows whose chosen column ends with each code. The
 * constructor loads the connection string and, for database modes 2 and 3, the activation result,
 * ending the process when that check does not pass; all draw state lives in shared fields, so an
 * arrow key must reload a round before a draw.
 */
#pragma warning disable
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Runtime.InteropServices;
using System.Drawing.Text;
using System.IO;
using System.Drawing.Drawing2D;
using System.Timers;
using System.Media;
using Newtonsoft.Json;

namespace ChouJiang
{
    public partial class numberTailBeatForm : System.Windows.Forms.Form
    {
        [DllImport("user32.dll")]
        public static extern uint SendMessage(IntPtr hWnd, uint wMsg, uint wParam, uint lParam);

        normemex_class tc = new normemex_class();
        normemex_class_calbevik tc_calbevik = new normemex_class_calbevik();

        bool registerTest_false = false;

        private String DATASOURCE_STR_0 = "";
        private String DATASOURCE_STR_1 = "";
        private String DATASOURCE_STR_2 = "";
        private String DATASOURCE_STR_3 = "";
        private String DATASOURCE_STR_4 = "";
        private String DATASOURCE_STR_5 = "";
        private String DATASOURCE_STR_6 = "";
        private String DATASOURCE_STR = "";
        private String whichLINE = "";

        /// <summary>
        /// Suffix appended to every table name in the SQL below, so choujiang_people and
        /// choujiang_number are read and written per id; an id of 7, for example, targets
        /// choujiang_people7 and choujiang_number7.
        /// </summary>
        private String normemex_user_id = "";
        private String normemex_user_who = "";
        private String normemex_user_user = "";
        private String normemex_user_pwd = "";
        private String normemex_user_ver = "";
        private String normemex_user_LR_mode = "";
        private String normemex_user_RF_mode = "";

        private System.Drawing.FontConverter fc = new System.Drawing.FontConverter();
        /// <summary>
        /// Tile width in pixels, kept as the raw settings.ini text and passed through Int32.Parse
        /// at each use; a blank or non-numeric value throws in initi_labelsSettings, setLocations,
        /// shapeEveryBEAT and beat alike.
        /// </summary>
        private string textBoxWIDTH = "";
        /// <summary>
        /// Tile height in pixels, stored and parsed like the width; setLocations uses it both for
        /// vertical centring and for the offset of the second row.
        /// </summary>
        private string textBoxHEIGHT = "";
        /// <summary>
        /// Alpha, 0 to 255, for the background of tiles 01, 03, 05, 07 and 09; a value outside that
        /// range makes Color.FromArgb throw, and the tile then gets the red fallback in
        /// setLabelBackColorFromArgb.
        /// </summary>
        private string textBoxSHAPEstrAlpha01 = "";
        /// <summary>
        /// Alpha for tiles 02, 04, 06, 08, 10 and for the title; with the first alpha this gives a
        /// checkerboard, because tile 06 starts the second row.
        /// </summary>
        private string textBoxSHAPEstrAlpha02 = "";
        /// <summary>
        /// Background colour strings read at fixed character offsets, as in set_my_color; 01
        /// colours the odd tiles, 02 the even tiles and the title.
        /// </summary>
        private string comboBoxSHAPE01 = "";
        private string comboBoxSHAPE02 = "";
        private string comboBox_textColor = "";
        private string comboBox_textFont = "";

        /// <summary>
        /// Pool of codes still in the default state, filled by get_failure_choujiang_number and
        /// shuffled in place by numberEveryBEAT; only the first my_int_arr_failureCounter entries
        /// are valid and the rest hold "-1". A query returning more than 1000 rows overruns the
        /// array, which the loader's catch turns into an empty pool.
        /// </summary>
        string[] choujiang_number_arr = new string[1000];
        int choujiang_number_arr_count = 0;
        /// <summary>
        /// Current corner offset of the tile outlines. It starts at width/2 + width/20, grows on
        /// every timer1 tick while rolling, and beat puts it back to the starting value when the
        /// roll stops.
        /// </summary>
        int shapeINT = 0;
        /// <summary>
        /// Maps draw slot i to tile my_index_arr[i]+1, so codes land on tiles in random order. It
        /// is reshuffled before every frame and before show_success; the shuffles only swap
        /// entries, so it stays a permutation of 0 to 9.
        /// </summary>
        int[] my_index_arr = new int[10];
        /// <summary>
        /// Codes chosen for the current round in slot order, with "-1" marking an empty slot. While
        /// rolling it holds the last frame shown; after a round loads it holds codes already saved
        /// under the round's title. beat will not start while slot 0 is not "-1", so a stopped draw
        /// must be saved or the round changed first.
        /// </summary>
        string[] my_result_arr = new string[10];

        /// <summary>
        /// Number of rounds, from settings.ini; the arrow keys wrap between 1 and this value and
        /// refuse to move when it is 0.
        /// </summary>
        private string comboBoxTIMES = "";
        /// <summary>
        /// How many codes the current round draws, read from the round ini. numberEveryBEAT and
        /// save lower it to the pool size when the pool is smaller; it indexes my_index_arr and
        /// my_result_arr, so it must not exceed 10.
        /// </summary>
        private string comboBoxSEVERALnumber = "";
        /// <summary>
        /// Title of the current round. It is shown in labelTITLE, written by save as the new state
        /// of each drawn code, and searched by get_success_choujiang_number to find codes already
        /// saved for this round.
        /// </summary>
        private string textBoxTHEME = "";
        /// <summary>
        /// Current round number as text. It starts at "0", so the first Right press selects round 1
        /// and the first Left press selects the last round.
        /// </summary>
        private string textBoxNumber = "0";
        /// <summary>
        /// Chooses the state columns used by the SQL: true selects the _markTempState and
        /// _tempDataSheet columns, false the _markPlanState and _planDataSheet columns. It is false
        /// when the round's radioButtonPLAN entry is "Checked".
        /// </summary>
        private bool tempCanDo = false;
        private string comboBoxTITLE_FONT = "";
        private string comboBoxTITLE_COLOR = "";
        /// <summary>
        /// timer1 interval in milliseconds as text; 0 is replaced by 100 when applied.
        /// </summary>
        private string comboBoxMS = "";
        /// <summary>
        /// Timers_Timer interval in milliseconds as text; 0 is replaced by 1 when applied.
        /// </summary>
        private string comboBoxNUMBER_MS = "";
        /// <summary>
        /// Drives the number shuffle. It raises Elapsed on a thread-pool thread, so its handler
        /// marshals onto the UI thread; its Enabled flag, together with timer1's, is the rolling
        /// state checked by the key handlers.
        /// </summary>
        private System.Timers.Timer Timers_Timer = new System.Timers.Timer();

        /// <summary>
        /// Count of valid codes in choujiang_number_arr. beat refuses to roll while it is 0 or
        /// less, and initi_labelsSettings zeroes it, so after the settings dialog a round must be
        /// chosen again.
        /// </summary>
        private int my_int_arr_failureCounter = 0;
        /// <summary>
        /// Count of codes already saved under the current title. Any non-zero value blocks beat and
        /// save, so a round that has winners is only displayed.
        /// </summary>
        private int my_int_arr_successCounter = 0;

        /// <summary>
        /// Looping sound played while rolling; the configured file is only opened on play, so a bad
        /// file surfaces in beat's catch.
        /// </summary>
        private SoundPlayer roll_music = new SoundPlayer();
        private SoundPlayer stop_music = new SoundPlayer();

        private string uiTextBox_bg_pic = "";
        private string uiComboBox_playMusic = "";
        private string uiComboBox_stopMusic = "";
        /// <summary>
        /// Save mode from settings.ini; the value compared in beat makes each stop start
        /// timerAUTOsave.
        /// </summary>
        private string uiComboBox_result_saveMode = "";

        /// <summary>
        /// Ticks of timerINFOshow since the status label was last hidden; the label hides at 5.
        /// </summary>
        int infoShowSeconds = 0;
        /// <summary>
        /// Ticks of timerAUTOsave since the last stop; save runs on the third.
        /// </summary>
        int autoSAVE_count = 0;

        private string choujiang_time_saomaS = "";
        private string choujiang_time_saomaE = "";
        private string choujiang_time_shouji_yaohaoS = "";
        private string choujiang_time_shouji_yaohaoE = "";
        private string choujiang_time_otherS = "";
        private string choujiang_time_otherE = "";
        private string choujiang_time_aS = "";
        private string choujiang_time_aE = "";
        private string choujiang_time_bS = "";
        private string choujiang_time_bE = "";
        private string choujiang_time_cS = "";
        private string choujiang_time_cE = "";

        private bool openSQL = false;

        private string DATASOURCE_STR004 = "";
        private string DATASOURCE_STR005 = "";
        private CALBEVIK_COMMON_CLASS ZCC = new CALBEVIK_COMMON_CLASS();
        /// <summary>
        /// Activation result. It starts as the literal "ACTIVATION_CODE", and initi_db replaces it
        /// with the registration text or with the value "非常无法很". The constructor exits on either
        /// the starting value or that value, and the Space handler checks the text again before
        /// each draw.
        /// </summary>
        private string ACTIVATION_CODE = "ACTIVATION_CODE";

        /// <summary>
        /// The order here matters: settings and the connection string are loaded before any draw is
        /// possible, and initi_labelsSettings runs last because it reads the tile settings and
        /// needs the controls built by InitializeComponent.
        /// </summary>
        public numberTailBeatForm()
        {
            InitializeComponent();

            this.TopMost = false;
            // KeyPreview lets the form's KeyDown handler see every key before the focused child
            // control, which is how all keyboard commands reach numberBEAT_KeyDown.
            this.KeyPreview = true;

            // Appends the shared version string to the window caption.
            this.Text = this.Text
                + GlobalVariables.SharedVariable_softwareVER;

            // The ID becomes the table-name suffix in every SQL statement below.
            this.normemex_user_id = tc.GET_CALBEVIK_ID_NAME_VER_LR_RF("ID");
            this.normemex_user_who = tc.GET_CALBEVIK_ID_NAME_VER_LR_RF("NAME");
            this.normemex_user_ver = tc.GET_CALBEVIK_ID_NAME_VER_LR_RF("VER");
            this.normemex_user_LR_mode = tc.GET_CALBEVIK_ID_NAME_VER_LR_RF("LR");
            this.normemex_user_RF_mode = tc.GET_CALBEVIK_ID_NAME_VER_LR_RF("RF");

            CALBEVIK_JSON_SETTINGS az = new CALBEVIK_JSON_SETTINGS();
            // The database mode and, for mode 1, the whole connection string come from the JSON
            // file at GlobalVariables.getSettingPath().
            CALBEVIK_JSON_SETTINGS temp_CALBEVIK_JSON_SETTINGS = az.LOAD_SETTINGS_FROM_JSON(GlobalVariables.getSettingPath());

            // Mode "1" takes the connection string straight from the settings and skips initi_db,
            // so ACTIVATION_CODE keeps its starting value and the exit check below is not reached.
            // A mode other than 1, 2 or 3 leaves DATASOURCE_STR empty, so every later query fails
            // into its catch.
            if (temp_CALBEVIK_JSON_SETTINGS.SETTINGS_WHICH_DATABASE == "1")
            {
                DATASOURCE_STR = temp_CALBEVIK_JSON_SETTINGS.SETTINGS_DATABASE;
                openSQL = true;
            }
            else if ((temp_CALBEVIK_JSON_SETTINGS.SETTINGS_WHICH_DATABASE == "2")
                || (temp_CALBEVIK_JSON_SETTINGS.SETTINGS_WHICH_DATABASE == "3"))
            {

                if (temp_CALBEVIK_JSON_SETTINGS.SETTINGS_WHICH_DATABASE == "3")
                {
                    if ((temp_CALBEVIK_JSON_SETTINGS.SETTINGS_CAN_CONN_YUN == "1") || (temp_CALBEVIK_JSON_SETTINGS.SETTINGS_CAN_CONN_YUN == "2"))
                    {
                    }
                    else
                    {
                        openSQL = true;
                    }
                }
                else
                {
                    openSQL = true;
                }

                // Modes "2" and "3" build DATASOURCE_STR inside initi_db, which also sets
                // ACTIVATION_CODE.
                initi_db();
                // If initi_db found no activation source or its result contained a rejected
                // substring, the process ends here before the form is shown.
                if ((ACTIVATION_CODE == "非常无法很") || (ACTIVATION_CODE == "ACTIVATION_CODE"))
                {
                    MessageBox.Show("软件系统异常，请联系软件开发人员！", "温馨提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Environment.Exit(0);
                }
            }

            // Background image, start and stop sound file names and save mode come from the
            // CHOUJIANG section of settings.ini in the startup folder.
            this.uiTextBox_bg_pic = tc.read_ini_by_sectionKeyFilePath(
                "CHOUJIANG",
                "uiTextBox_bg_pic",
                1000,
                System.Windows.Forms.Application.StartupPath + @"\settings\settings.ini");
            this.uiComboBox_playMusic = tc.read_ini_by_sectionKeyFilePath(
                "CHOUJIANG",
                "uiComboBox_playMusic",
                1000,
                System.Windows.Forms.Application.StartupPath + @"\settings\settings.ini");
            this.uiComboBox_stopMusic = tc.read_ini_by_sectionKeyFilePath(
                "CHOUJIANG",
                "uiComboBox_stopMusic",
                1000,
                System.Windows.Forms.Application.StartupPath + @"\settings\settings.ini");
            this.uiComboBox_result_saveMode = tc.read_ini_by_sectionKeyFilePath(
                "CHOUJIANG",
                "uiComboBox_result_saveMode",
                1000,
                System.Windows.Forms.Application.StartupPath + @"\settings\settings.ini");
            // Sound paths are built from the current directory rather than StartupPath as the ini
            // paths are, so the wavs folder is looked up relative to the working directory.
            roll_music = new SoundPlayer(Directory.GetCurrentDirectory() + @"\wavs\start\" + this.uiComboBox_playMusic);
            stop_music = new SoundPlayer(Directory.GetCurrentDirectory() + @"\wavs\stop\" + this.uiComboBox_stopMusic);

            tc.set_PictureBox_pic(this.pictureBox_main, this.uiTextBox_bg_pic);

            // This interval is replaced by the comboBoxNUMBER_MS value when initi_labelsSettings
            // runs on the next line.
            Timers_Timer.Interval = 100;
            Timers_Timer.Elapsed += Timers_Timer_Elapsed;
            this.initi_labelsSettings();
        }

        /// <summary>
        /// Resolves ACTIVATION_CODE and DATASOURCE_STR. A hash of the software name and local
        /// registration code names a folder under Program Files; if that folder exists or a cloud
        /// activation string is set, the activation text is decrypted and checked, and the database
        /// settings for SharedVariable_whichDatabase are decrypted into a connection string. With
        /// neither source, ACTIVATION_CODE takes the rejected value and nothing else is set.
        /// </summary>
        private void initi_db()
        {
            string Soft_only = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GetLocalRegCode();
            CALBEVIK_MD5 md5 = new CALBEVIK_MD5();
            // tempKEY both completes the folder name and serves as the key for the first
            // decryption, so a different registration code points to a different folder.
            string tempKEY = md5.ComputeMD5Hash(GlobalVariables.getSoftwareName() + Soft_only);
            if (ZCC.isDirExists(@"C:\Program Files\CALBEVIK" + tempKEY) || (!string.IsNullOrWhiteSpace(GlobalVariables.CALBEVIK_YUN_ACTIVATION)))
            {

                CALBEVIK_JSON_ACTIVATION_CODE az = new CALBEVIK_JSON_ACTIVATION_CODE();
                CALBEVIK_JSON_ACTIVATION_CODE temp_CALBEVIK_JSON_ACTIVATION_CODE = az.LOAD_ACTIVATION_CODE_FROM_JSON(@"C:\Program Files\CALBEVIK" + tempKEY + @"\SETTINGS001.JSON");

                // A cloud activation string, when present, takes precedence over SETTINGS001.JSON.
                if (string.IsNullOrWhiteSpace(GlobalVariables.CALBEVIK_YUN_ACTIVATION))
                {
                    this.ACTIVATION_CODE = temp_CALBEVIK_JSON_ACTIVATION_CODE.ACTIVATION_CODE_STR;

                }
                else
                {
                    this.ACTIVATION_CODE = GlobalVariables.CALBEVIK_YUN_ACTIVATION;

                }

                //aes解密
                CALBEVIK_AES CALBEVIK_AES1 = new CALBEVIK_AES(tempKEY, tempKEY.Substring(16, 16));
                // Decrypted with tempKEY and the 16 characters of tempKEY starting at index 16.
                this.ACTIVATION_CODE = CALBEVIK_AES1.AESDecrypt(this.ACTIVATION_CODE);

                // md5Key is derived from the decrypted activation text before the next line
                // overwrites ACTIVATION_CODE; it is the key for every database setting below, so
                // these two lines cannot be swapped.
                string md5Key = md5.ComputeMD5Hash(this.ACTIVATION_CODE + Soft_only + GlobalVariables.getSoftwareName());
                this.ACTIVATION_CODE = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_REGISTRATION_INFO(Soft_only, this.ACTIVATION_CODE);
                // Any of the three substrings in the registration result is collapsed to one value
                // and the method returns without setting DATASOURCE_STR, so the constructor's exit
                // check fires.
                if (this.ACTIVATION_CODE.Contains("非常") || (this.ACTIVATION_CODE.Contains("无法")) || (this.ACTIVATION_CODE.Contains("很")))
                {
                    this.ACTIVATION_CODE = "非常无法很";
                    return;
                }


                // The branch follows GlobalVariables.SharedVariable_whichDatabase, not the JSON
                // mode read in the constructor; mode 2 decrypts one connection string from
                // SETTINGS002.JSON with a key hashed from tempKEY, the software name and the
                // registration code.
                if (GlobalVariables.SharedVariable_whichDatabase == 2)
                {
                    //获取DATASOURCE_STR
                    CALBEVIK_JSON_DATABASE2 az2 = new CALBEVIK_JSON_DATABASE2();
                    CALBEVIK_JSON_DATABASE2 temp_CALBEVIK_JSON_DATABASE2 = az2.LOAD_DATABASE2_FROM_JSON(@"C:\Program Files\CALBEVIK" + tempKEY + @"\SETTINGS002.JSON");
                    string tempDATABASE2 = temp_CALBEVIK_JSON_DATABASE2.DATABASE;
                    //aes解密
                    string KEY2 = md5.ComputeMD5Hash(tempKEY + GlobalVariables.getSoftwareName() + Soft_only);
                    CALBEVIK_AES CALBEVIK_AES2 = new CALBEVIK_AES(KEY2, KEY2.Substring(16, 16));
                    DATASOURCE_STR = CALBEVIK_AES2.AESDecrypt(tempDATABASE2);
                }
                else if (GlobalVariables.SharedVariable_whichDatabase == 3)
                {
                    // Mode 3 uses the four cloud values from GlobalVariables only when all four
                    // are non-blank; if any one is blank, all four come from SETTINGS003.JSON
                    // instead. Both paths decrypt each part with md5Key and then pass it through
                    // GET_CALBEVIK_DATABASECONN_INFO.
                    if (string.IsNullOrWhiteSpace(GlobalVariables.CALBEVIK_YUN_USER) || string.IsNullOrWhiteSpace(GlobalVariables.CALBEVIK_YUN_PASSWORD)
                                || string.IsNullOrWhiteSpace(GlobalVariables.CALBEVIK_YUN_SERVER) || string.IsNullOrWhiteSpace(GlobalVariables.CALBEVIK_YUN_DATABASE))
                    {

                        //获取DATASOURCE_STR
                        CALBEVIK_JSON_DATABASE az3 = new CALBEVIK_JSON_DATABASE();
                        CALBEVIK_JSON_DATABASE temp_CALBEVIK_JSON_DATABASE = az3.LOAD_DATABASE_FROM_JSON(@"C:\Program Files\CALBEVIK" + tempKEY + @"\SETTINGS003.JSON");
                        string tempDATABASE_SERVER = temp_CALBEVIK_JSON_DATABASE.DATABASE_SERVER;
                        string tempDATABASE_USER = temp_CALBEVIK_JSON_DATABASE.DATABASE_USER;
                        string tempDATABASE_PWD = temp_CALBEVIK_JSON_DATABASE.DATABASE_PWD;
                        string tempDATABASE_DB = temp_CALBEVIK_JSON_DATABASE.DATABASE_DB;
                        //aes解密
                        CALBEVIK_AES CALBEVIK_AES3 = new CALBEVIK_AES(md5Key, md5Key.Substring(16, 16));
                        tempDATABASE_SERVER = CALBEVIK_AES3.AESDecrypt(tempDATABASE_SERVER);
                        tempDATABASE_USER = CALBEVIK_AES3.AESDecrypt(tempDATABASE_USER);
                        tempDATABASE_PWD = CALBEVIK_AES3.AESDecrypt(tempDATABASE_PWD);
                        tempDATABASE_DB = CALBEVIK_AES3.AESDecrypt(tempDATABASE_DB);
                        //csharp解密

                        tempDATABASE_SERVER = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(Soft_only, tempDATABASE_SERVER);
                        tempDATABASE_USER = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(Soft_only, tempDATABASE_USER);
                        tempDATABASE_PWD = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(Soft_only, tempDATABASE_PWD);
                        tempDATABASE_DB = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(Soft_only, tempDATABASE_DB);
                        // Assembled in the server/uid/pwd/database form that SqlConnection
                        // accepts.
                        DATASOURCE_STR = @"server = " + tempDATABASE_SERVER + @"; uid = " + tempDATABASE_USER + @"; pwd =" + tempDATABASE_PWD + @"; database = " + tempDATABASE_DB + @";";

                    }
                    else
                    {

                        //获取DATASOURCE_STR
                        string tempDATABASE_SERVER = GlobalVariables.CALBEVIK_YUN_SERVER;
                        string tempDATABASE_USER = GlobalVariables.CALBEVIK_YUN_USER;
                        string tempDATABASE_PWD = GlobalVariables.CALBEVIK_YUN_PASSWORD;
                        string tempDATABASE_DB = GlobalVariables.CALBEVIK_YUN_DATABASE;
                        //aes解密
                        CALBEVIK_AES CALBEVIK_AES3 = new CALBEVIK_AES(md5Key, md5Key.Substring(16, 16));
                        tempDATABASE_SERVER = CALBEVIK_AES3.AESDecrypt(tempDATABASE_SERVER);
                        tempDATABASE_USER = CALBEVIK_AES3.AESDecrypt(tempDATABASE_USER);
                        tempDATABASE_PWD = CALBEVIK_AES3.AESDecrypt(tempDATABASE_PWD);
                        tempDATABASE_DB = CALBEVIK_AES3.AESDecrypt(tempDATABASE_DB);
                        //csharp解密

                        tempDATABASE_SERVER = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(Soft_only, tempDATABASE_SERVER);
                        tempDATABASE_USER = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(Soft_only, tempDATABASE_USER);
                        tempDATABASE_PWD = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(Soft_only, tempDATABASE_PWD);
                        tempDATABASE_DB = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(Soft_only, tempDATABASE_DB);
                        DATASOURCE_STR = @"server = " + tempDATABASE_SERVER + @"; uid = " + tempDATABASE_USER + @"; pwd =" + tempDATABASE_PWD + @"; database = " + tempDATABASE_DB + @";";

                    }
                }


                //获取DATASOURCE_STR004
                CALBEVIK_JSON_DATABASE az4 = new CALBEVIK_JSON_DATABASE();
                CALBEVIK_JSON_DATABASE temp_CALBEVIK_JSON_DATABASE4 = az4.LOAD_DATABASE_FROM_JSON(@"C:\Program Files\CALBEVIK" + tempKEY + @"\SETTINGS004.JSON");
                string tempDATABASE004_SERVER = temp_CALBEVIK_JSON_DATABASE4.DATABASE_SERVER;
                string tempDATABASE004_USER = temp_CALBEVIK_JSON_DATABASE4.DATABASE_USER;
                string tempDATABASE004_PWD = temp_CALBEVIK_JSON_DATABASE4.DATABASE_PWD;
                string tempDATABASE004_DB = temp_CALBEVIK_JSON_DATABASE4.DATABASE_DB;
                //aes解密
                CALBEVIK_AES CALBEVIK_AES4 = new CALBEVIK_AES(md5Key, md5Key.Substring(16, 16));
                tempDATABASE004_SERVER = CALBEVIK_AES4.AESDecrypt(tempDATABASE004_SERVER);
                tempDATABASE004_USER = CALBEVIK_AES4.AESDecrypt(tempDATABASE004_USER);
                tempDATABASE004_PWD = CALBEVIK_AES4.AESDecrypt(tempDATABASE004_PWD);
                tempDATABASE004_DB = CALBEVIK_AES4.AESDecrypt(tempDATABASE004_DB);
                //csharp解密
                tempDATABASE004_SERVER = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(Soft_only, tempDATABASE004_SERVER);
                tempDATABASE004_USER = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(Soft_only, tempDATABASE004_USER);
                tempDATABASE004_PWD = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(Soft_only, tempDATABASE004_PWD);
                tempDATABASE004_DB = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(Soft_only, tempDATABASE004_DB);
                DATASOURCE_STR004 = @"server = " + tempDATABASE004_SERVER + @"; uid = " + tempDATABASE004_USER + @"; pwd =" + tempDATABASE004_PWD + @"; database = " + tempDATABASE004_DB + @";";

                //获取DATASOURCE_STR005
                CALBEVIK_JSON_DATABASE az5 = new CALBEVIK_JSON_DATABASE();
                CALBEVIK_JSON_DATABASE temp_CALBEVIK_JSON_DATABASE5 = az5.LOAD_DATABASE_FROM_JSON(@"C:\Program Files\CALBEVIK" + tempKEY + @"\SETTINGS005.JSON");
                string tempDATABASE005_SERVER = temp_CALBEVIK_JSON_DATABASE5.DATABASE_SERVER;
                string tempDATABASE005_USER = temp_CALBEVIK_JSON_DATABASE5.DATABASE_USER;
                string tempDATABASE005_PWD = temp_CALBEVIK_JSON_DATABASE5.DATABASE_PWD;
                string tempDATABASE005_DB = temp_CALBEVIK_JSON_DATABASE5.DATABASE_DB;
                //aes解密
                CALBEVIK_AES CALBEVIK_AES5 = new CALBEVIK_AES(md5Key, md5Key.Substring(16, 16));
                tempDATABASE005_SERVER = CALBEVIK_AES5.AESDecrypt(tempDATABASE005_SERVER);
                tempDATABASE005_USER = CALBEVIK_AES5.AESDecrypt(tempDATABASE005_USER);
                tempDATABASE005_PWD = CALBEVIK_AES5.AESDecrypt(tempDATABASE005_PWD);
                tempDATABASE005_DB = CALBEVIK_AES5.AESDecrypt(tempDATABASE005_DB);
                //csharp解密
                tempDATABASE005_SERVER = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(Soft_only, tempDATABASE005_SERVER);
                tempDATABASE005_USER = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(Soft_only, tempDATABASE005_USER);
                tempDATABASE005_PWD = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(Soft_only, tempDATABASE005_PWD);
                tempDATABASE005_DB = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(Soft_only, tempDATABASE005_DB);
                DATASOURCE_STR005 = @"server = " + tempDATABASE005_SERVER + @"; uid = " + tempDATABASE005_USER + @"; pwd =" + tempDATABASE005_PWD + @"; database = " + tempDATABASE005_DB + @";";
            }
            else
            {
                // With no activation folder and no cloud activation, this value makes the
                // constructor exit.
                this.ACTIVATION_CODE = "非常无法很";
            }
        }

        /// <summary>
        /// Maps the displayed choice of the fullNumber setting to the choujiang_people column
        /// suffix used for the tail match in update_choujiang_result; for example "手机2" gives
        /// "_contact2", and any unrecognised or empty value falls back to "_contact1".
        /// </summary>
        private string get_L_R_value(string temp_c)
        {
            if (temp_c == "编码")
            {
                return "_key";
            }
            else if (temp_c == "no1")
            {
                return "_no1";
            }
            else if (temp_c == "no2")
            {
                return "_no2";

            }
            else if (temp_c == "手机1")
            {
                return "_contact1";
            }
            else if (temp_c == "手机2")
            {
                return "_contact2";
            }
            else
            {
                return "_contact1";
            }
        }

        /// <summary>
        /// Applies all board settings and resets draw state; called from the constructor and again
        /// after the settings dialog closes. It zeroes both counters and empties my_result_arr
        /// without reloading them but keeps textBoxNumber, so beat refuses to roll until an arrow
        /// key reloads a round.
        /// </summary>
        private void initi_labelsSettings()
        {
            my_int_arr_successCounter = 0;
            my_int_arr_failureCounter = 0;

            // Parenting every label to the picture box makes transparent and semi-transparent
            // backgrounds blend with the background image instead of the form's own background.
            this.label01.Parent = this.pictureBox_main;
            this.label02.Parent = this.pictureBox_main;
            this.label03.Parent = this.pictureBox_main;
            this.label04.Parent = this.pictureBox_main;
            this.label05.Parent = this.pictureBox_main;
            this.label06.Parent = this.pictureBox_main;
            this.label07.Parent = this.pictureBox_main;
            this.label08.Parent = this.pictureBox_main;
            this.label09.Parent = this.pictureBox_main;
            this.label10.Parent = this.pictureBox_main;
            this.labelTITLE.Parent = this.pictureBox_main;
            this.label_showINFO.Parent = this.pictureBox_main;
            this.label_showINFO.BackColor = Color.Transparent;

            // Tile geometry, colours, fonts and timer speeds come from the numberTailBeatSettings
            // section; all are stored as text and parsed below, so an absent or non-numeric
            // numeric entry throws.
            this.comboBoxTIMES = tc.read_ini_by_sectionKeyFilePath(
                "numberTailBeatSettings",
                "comboBoxTIMES",
                1000,
                System.Windows.Forms.Application.StartupPath + @"\settings\settings.ini");
            this.textBoxWIDTH = tc.read_ini_by_sectionKeyFilePath(
                "numberTailBeatSettings",
                "textBoxWIDTH",
                1000,
                System.Windows.Forms.Application.StartupPath + @"\settings\settings.ini");
            this.textBoxHEIGHT = tc.read_ini_by_sectionKeyFilePath(
                "numberTailBeatSettings",
                "textBoxHEIGHT",
                1000,
                System.Windows.Forms.Application.StartupPath + @"\settings\settings.ini");
            this.textBoxSHAPEstrAlpha01 = tc.read_ini_by_sectionKeyFilePath(
                "numberTailBeatSettings",
                "textBoxSHAPEstrAlpha01",
                1000,
                System.Windows.Forms.Application.StartupPath + @"\settings\settings.ini");
            this.textBoxSHAPEstrAlpha02 = tc.read_ini_by_sectionKeyFilePath(
                "numberTailBeatSettings",
                "textBoxSHAPEstrAlpha02",
                1000,
                System.Windows.Forms.Application.StartupPath + @"\settings\settings.ini");
            this.comboBoxSHAPE01 = tc.read_ini_by_sectionKeyFilePath(
                "numberTailBeatSettings",
                "comboBoxSHAPE01",
                1000,
                System.Windows.Forms.Application.StartupPath + @"\settings\settings.ini");
            this.comboBoxSHAPE02 = tc.read_ini_by_sectionKeyFilePath(
                "numberTailBeatSettings",
                "comboBoxSHAPE02",
                1000,
                System.Windows.Forms.Application.StartupPath + @"\settings\settings.ini");
            this.comboBox_textColor = tc.read_ini_by_sectionKeyFilePath(
                "numberTailBeatSettings",
                "comboBox_textColor",
                1000,
                System.Windows.Forms.Application.StartupPath + @"\settings\settings.ini");
            this.comboBox_textFont = tc.read_ini_by_sectionKeyFilePath(
                "numberTailBeatSettings",
                "comboBox_textFont",
                1000,
                System.Windows.Forms.Application.StartupPath + @"\settings\settings.ini");
            this.comboBoxTITLE_COLOR = tc.read_ini_by_sectionKeyFilePath(
                "numberTailBeatSettings",
                "comboBoxTITLE_COLOR",
                1000,
                System.Windows.Forms.Application.StartupPath + @"\settings\settings.ini");
            this.comboBoxTITLE_FONT = tc.read_ini_by_sectionKeyFilePath(
                "numberTailBeatSettings",
                "comboBoxTITLE_FONT",
                1000,
                System.Windows.Forms.Application.StartupPath + @"\settings\settings.ini");

            this.comboBoxMS = tc.read_ini_by_sectionKeyFilePath(
                "numberTailBeatSettings",
                                "comboBoxMS",
                                1000,
                                System.Windows.Forms.Application.StartupPath + @"\settings\settings.ini");
            // The WinForms timer does not accept an interval of 0, so a 0 setting means the 100 ms
            // default.
            var shape_ms = Int32.Parse(this.comboBoxMS);
            if (shape_ms == 0)
            {
                this.timer1.Interval = 100;
            }
            else
            {
                this.timer1.Interval = shape_ms;
            }

            this.comboBoxNUMBER_MS = tc.read_ini_by_sectionKeyFilePath(
                "numberTailBeatSettings",
                    "comboBoxNUMBER_MS",
                    1000,
                    System.Windows.Forms.Application.StartupPath + @"\settings\settings.ini");
            // System.Timers.Timer rejects an interval of 0 or less, so 0 is mapped to 1 ms, the
            // fastest reshuffle.
            var number_ms = Int32.Parse(this.comboBoxNUMBER_MS);
            if (number_ms == 0)
            {
                this.Timers_Timer.Interval = 1;
            }
            else
            {
                this.Timers_Timer.Interval = number_ms;
            }

            // Width and height must be set before DrawRoundRect and setLocations below, which read
            // the tile size.
            this.label01.Width = Int32.Parse(this.textBoxWIDTH);
            this.label02.Width = Int32.Parse(this.textBoxWIDTH);
            this.label03.Width = Int32.Parse(this.textBoxWIDTH);
            this.label04.Width = Int32.Parse(this.textBoxWIDTH);
            this.label05.Width = Int32.Parse(this.textBoxWIDTH);
            this.label06.Width = Int32.Parse(this.textBoxWIDTH);
            this.label07.Width = Int32.Parse(this.textBoxWIDTH);
            this.label08.Width = Int32.Parse(this.textBoxWIDTH);
            this.label09.Width = Int32.Parse(this.textBoxWIDTH);
            this.label10.Width = Int32.Parse(this.textBoxWIDTH);

            this.label01.Height = Int32.Parse(this.textBoxHEIGHT);
            this.label02.Height = Int32.Parse(this.textBoxHEIGHT);
            this.label03.Height = Int32.Parse(this.textBoxHEIGHT);
            this.label04.Height = Int32.Parse(this.textBoxHEIGHT);
            this.label05.Height = Int32.Parse(this.textBoxHEIGHT);
            this.label06.Height = Int32.Parse(this.textBoxHEIGHT);
            this.label07.Height = Int32.Parse(this.textBoxHEIGHT);
            this.label08.Height = Int32.Parse(this.textBoxHEIGHT);
            this.label09.Height = Int32.Parse(this.textBoxHEIGHT);
            this.label10.Height = Int32.Parse(this.textBoxHEIGHT);

            // Text colour for all ten tiles; an unparseable value leaves them yellow.
            set_my_color(this.label01, this.comboBox_textColor);
            set_my_color(this.label02, this.comboBox_textColor);
            set_my_color(this.label03, this.comboBox_textColor);
            set_my_color(this.label04, this.comboBox_textColor);
            set_my_color(this.label05, this.comboBox_textColor);
            set_my_color(this.label06, this.comboBox_textColor);
            set_my_color(this.label07, this.comboBox_textColor);
            set_my_color(this.label08, this.comboBox_textColor);
            set_my_color(this.label09, this.comboBox_textColor);
            set_my_color(this.label10, this.comboBox_textColor);

            // Each tile gets its own Font converted from the same setting string with
            // ConvertFromString; a string that cannot be converted throws here.
            this.label01.Font = (Font)this.fc.ConvertFromString(this.comboBox_textFont);
            this.label02.Font = (Font)this.fc.ConvertFromString(this.comboBox_textFont);
            this.label03.Font = (Font)this.fc.ConvertFromString(this.comboBox_textFont);
            this.label04.Font = (Font)this.fc.ConvertFromString(this.comboBox_textFont);
            this.label05.Font = (Font)this.fc.ConvertFromString(this.comboBox_textFont);
            this.label06.Font = (Font)this.fc.ConvertFromString(this.comboBox_textFont);
            this.label07.Font = (Font)this.fc.ConvertFromString(this.comboBox_textFont);
            this.label08.Font = (Font)this.fc.ConvertFromString(this.comboBox_textFont);
            this.label09.Font = (Font)this.fc.ConvertFromString(this.comboBox_textFont);
            this.label10.Font = (Font)this.fc.ConvertFromString(this.comboBox_textFont);

            // Odd tiles take alpha and colour 01 and even tiles 02; since tile 06 opens the second
            // row, the colours alternate along rows and down columns.
            setLabelBackColorFromArgb(this.label01, this.textBoxSHAPEstrAlpha01, this.comboBoxSHAPE01);
            setLabelBackColorFromArgb(this.label03, this.textBoxSHAPEstrAlpha01, this.comboBoxSHAPE01);
            setLabelBackColorFromArgb(this.label05, this.textBoxSHAPEstrAlpha01, this.comboBoxSHAPE01);
            setLabelBackColorFromArgb(this.label07, this.textBoxSHAPEstrAlpha01, this.comboBoxSHAPE01);
            setLabelBackColorFromArgb(this.label09, this.textBoxSHAPEstrAlpha01, this.comboBoxSHAPE01);
            setLabelBackColorFromArgb(this.label02, this.textBoxSHAPEstrAlpha02, this.comboBoxSHAPE02);
            setLabelBackColorFromArgb(this.label04, this.textBoxSHAPEstrAlpha02, this.comboBoxSHAPE02);
            setLabelBackColorFromArgb(this.label06, this.textBoxSHAPEstrAlpha02, this.comboBoxSHAPE02);
            setLabelBackColorFromArgb(this.label08, this.textBoxSHAPEstrAlpha02, this.comboBoxSHAPE02);
            setLabelBackColorFromArgb(this.label10, this.textBoxSHAPEstrAlpha02, this.comboBoxSHAPE02);

            // The title keeps a fixed 2-pixel corner cut that the animation never changes, and
            // shares the even tiles' background.
            DrawRoundRect(this.labelTITLE, 2);
            this.labelTITLE.Font = (Font)this.fc.ConvertFromString(this.comboBoxTITLE_FONT);
            set_my_color(this.labelTITLE, this.comboBoxTITLE_COLOR);
            setLabelBackColorFromArgb(this.labelTITLE, this.textBoxSHAPEstrAlpha02, this.comboBoxSHAPE02);

            // Resting tile outline: corners cut by width/2 + width/20, for example 100 + 10 = 110
            // pixels for 200-pixel tiles; beat restores this same value after each roll.
            DrawRoundRect(this.label01, (Int32.Parse(this.textBoxWIDTH) / 2) + (Int32.Parse(this.textBoxWIDTH) / 20));
            DrawRoundRect(this.label02, (Int32.Parse(this.textBoxWIDTH) / 2) + (Int32.Parse(this.textBoxWIDTH) / 20));
            DrawRoundRect(this.label03, (Int32.Parse(this.textBoxWIDTH) / 2) + (Int32.Parse(this.textBoxWIDTH) / 20));
            DrawRoundRect(this.label04, (Int32.Parse(this.textBoxWIDTH) / 2) + (Int32.Parse(this.textBoxWIDTH) / 20));
            DrawRoundRect(this.label05, (Int32.Parse(this.textBoxWIDTH) / 2) + (Int32.Parse(this.textBoxWIDTH) / 20));
            DrawRoundRect(this.label06, (Int32.Parse(this.textBoxWIDTH) / 2) + (Int32.Parse(this.textBoxWIDTH) / 20));
            DrawRoundRect(this.label07, (Int32.Parse(this.textBoxWIDTH) / 2) + (Int32.Parse(this.textBoxWIDTH) / 20));
            DrawRoundRect(this.label08, (Int32.Parse(this.textBoxWIDTH) / 2) + (Int32.Parse(this.textBoxWIDTH) / 20));
            DrawRoundRect(this.label09, (Int32.Parse(this.textBoxWIDTH) / 2) + (Int32.Parse(this.textBoxWIDTH) / 20));
            DrawRoundRect(this.label10, (Int32.Parse(this.textBoxWIDTH) / 2) + (Int32.Parse(this.textBoxWIDTH) / 20));

            this.setLocations();

            // Identity tile order and an empty result set, so beat can start a new roll once a
            // round is chosen.
            for (int i2 = 0; i2 < 10; i2++)
            {
                this.my_index_arr[i2] = i2;
                this.my_result_arr[i2] = "-1";
            }
            // The animation restarts from the resting offset.
            this.shapeINT = (Int32.Parse(this.textBoxWIDTH) / 2) + (Int32.Parse(this.textBoxWIDTH) / 20);

            // Shows the text for this step in the status label and starts timerINFOshow, which
            // hides it after five ticks.
            this.label_showINFO.Text = tc.getRunTimeLog("initi_labelsSettings()");
            this.label_showINFO.Visible = true;
            this.timerINFOshow.Enabled = true;

        }

        /// <summary>
        /// Centres the title and the five-by-two tile grid on the form's current size; called at
        /// start-up and before each round change, so the layout follows the actual window size.
        /// </summary>
        private void setLocations()
        {
            //10个号码的x起点
            int startX = ((this.Width / 2) - (Int32.Parse(this.textBoxWIDTH) * 5 / 2));
            //10个号码的y起点
            int startY = (this.Height / 2) - (((Int32.Parse(this.textBoxHEIGHT) * 2) + this.labelTITLE.Height * 2) / 2);

            // Centres the five-column grid under the title. The tile rows start two title-heights
            // below the title. Example with a 1932×1092 form, 200-pixel tiles and a 130-pixel
            // title: startX = 966 - 500 = 466 and startY = 546 - 330 = 216. Row 1 sits at y = 476
            // and row 2 at y = 676.
            this.labelTITLE.Location = new Point((this.Width / 2) - (this.labelTITLE.Width / 2), startY);
            this.label01.Location = new Point(startX + ((0) * Int32.Parse(this.textBoxWIDTH)), startY + (this.labelTITLE.Height * 2));
            this.label02.Location = new Point(startX + ((1) * Int32.Parse(this.textBoxWIDTH)), startY + (this.labelTITLE.Height * 2));
            this.label03.Location = new Point(startX + ((2) * Int32.Parse(this.textBoxWIDTH)), startY + (this.labelTITLE.Height * 2));
            this.label04.Location = new Point(startX + ((3) * Int32.Parse(this.textBoxWIDTH)), startY + (this.labelTITLE.Height * 2));
            this.label05.Location = new Point(startX + ((4) * Int32.Parse(this.textBoxWIDTH)), startY + (this.labelTITLE.Height * 2));
            // Second row: same columns, one tile height lower than the first.
            this.label06.Location = new Point(startX + ((0) * Int32.Parse(this.textBoxWIDTH)), startY + (Int32.Parse(this.textBoxHEIGHT)) + (this.labelTITLE.Height * 2));
            this.label07.Location = new Point(startX + ((1) * Int32.Parse(this.textBoxWIDTH)), startY + (Int32.Parse(this.textBoxHEIGHT)) + (this.labelTITLE.Height * 2));
            this.label08.Location = new Point(startX + ((2) * Int32.Parse(this.textBoxWIDTH)), startY + (Int32.Parse(this.textBoxHEIGHT)) + (this.labelTITLE.Height * 2));
            this.label09.Location = new Point(startX + ((3) * Int32.Parse(this.textBoxWIDTH)), startY + (Int32.Parse(this.textBoxHEIGHT)) + (this.labelTITLE.Height * 2));
            this.label10.Location = new Point(startX + ((4) * Int32.Parse(this.textBoxWIDTH)), startY + (Int32.Parse(this.textBoxHEIGHT)) + (this.labelTITLE.Height * 2));

            // Status label centred horizontally, two of its own heights above the form's bottom
            // edge.
            this.label_showINFO.Location = new Point(this.Width / 2 - this.label_showINFO.Width / 2, this.Height - this.label_showINFO.Height - this.label_showINFO.Height);
        }

        /// <summary>
        /// Clips a label to an eight-point outline whose corners are cut by number pixels on each
        /// axis, by assigning a new Region, which is what makes the label non-rectangular on
        /// screen. Any exception is swallowed, leaving the previous outline.
        /// </summary>
        private void DrawRoundRect(System.Windows.Forms.Label label, int number)
        {
            try
            {
                float Width = label.Width, Height = label.Height;
                // For a 200×200 tile and number 20 the points are (0,20), (20,0), (180,0),
                // (200,20), (200,180), (180,200), (20,200), (0,180), an octagon. Once number
                // exceeds half the side, as with 110, the points cross over and the region takes a
                // different shape, which is what shapeEveryBEAT's larger offsets produce.
                PointF[] profilePoint = new PointF[] { new PointF(0, number),
                new PointF(number, 0), new PointF(Width - number, 0),
                new PointF(Width, number), new PointF(Width, Height - number),
                new PointF(Width - number, Height), new PointF(number, Height),
                new PointF(0, Height - number) };

                using (GraphicsPath RoundRect = new GraphicsPath())
                {
                    RoundRect.AddLines(profilePoint);
                    // The old region is disposed only after the label holds the new one, so the
                    // label never refers to a disposed region.
                    Region oldRegion = label.Region;
                    label.Region = new Region(RoundRect);
                    oldRegion?.Dispose();
                }
            }
            catch { }
        }

        /// <summary>
        /// Reads red, green and blue as three-digit numbers at character offsets 4, 8 and 12; a
        /// value whose characters 4–6, 8–10 and 12–14 are "255", "128" and "000" gives (255,128,0).
        /// A short string, non-digits or a component above 255 all land in the catch and give
        /// yellow.
        /// </summary>
        private void set_my_color(System.Windows.Forms.Label l, string s)
        {
            try
            {
                l.ForeColor = Color.FromArgb(
                Int32.Parse(s.Substring(4, 3)),
                Int32.Parse(s.Substring(8, 3)),
                Int32.Parse(s.Substring(12, 3)));
            }
            catch
            {
                l.ForeColor = Color.FromArgb(255, 255, 0);
            }
        }

        /// <summary>
        /// Background is the colour parsed as in set_my_color with alpha from strAlpha; alpha "128"
        /// with components 000, 000, 255 gives half-transparent blue. Any parse or range error
        /// gives red at alpha 180.
        /// </summary>
        private void setLabelBackColorFromArgb(System.Windows.Forms.Label l, string strAlpha, string strArgb)
        {
            try
            {
                l.BackColor = Color.FromArgb(
                            Int32.Parse(strAlpha),
                            Color.FromArgb(
                            Int32.Parse(strArgb.Substring(4, 3)),
                            Int32.Parse(strArgb.Substring(8, 3)),
                            Int32.Parse(strArgb.Substring(12, 3))));
            }
            catch
            {
                l.BackColor = Color.FromArgb(180, Color.FromArgb(255, 0, 0));
            }
        }

        /// <summary>
        /// Returns a value from min_value up to but not including max_value; a fresh Random seeded
        /// from a new Guid is made on each call, so consecutive calls do not share a seed.
        /// </summary>
        private int randomInt(int min_value, int max_value)
        {
            Random random = new Random(Guid.NewGuid().GetHashCode());
            return random.Next(min_value, max_value);
        }

        /// <summary>
        /// In-place Fisher–Yates shuffle of the first intArr_count entries: each pass swaps a
        /// random entry of the not-yet-shuffled prefix into its last position, then shrinks the
        /// prefix by one. For a count of 3: slot 2 swaps with one of 0–2, slot 1 with one of 0–1,
        /// slot 0 with itself. A count of 0 leaves the array untouched.
        /// </summary>
        private void set_intArr_random(int[] intArr, int intArr_count)
        {
            int max_value = intArr_count;
            for (int i = 0; i < intArr_count; i++)
            {
                int _index = randomInt(0, max_value);
                int temp = intArr[max_value - 1];
                intArr[max_value - 1] = intArr[_index];
                intArr[_index] = temp;
                max_value--;
            }
        }

        /// <summary>
        /// Same shuffle for strings; numberEveryBEAT passes the pool size, so the "-1" padding
        /// beyond the pool never moves.
        /// </summary>
        private void set_strArr_random(string[] strArr, int strArr_count)
        {
            int max_value = strArr_count;
            for (int i = 0; i < strArr_count; i++)
            {
                int _index = randomInt(0, max_value);
                string temp = strArr[max_value - 1];
                strArr[max_value - 1] = strArr[_index];
                strArr[_index] = temp;
                max_value--;
            }
        }

        /// <summary>
        /// Blanks the ten tiles before each frame and on round change; the title and status label
        /// keep their text.
        /// </summary>
        private void clearAllLabel()
        {
            this.label01.Text = "";
            this.label02.Text = "";
            this.label03.Text = "";
            this.label04.Text = "";
            this.label05.Text = "";
            this.label06.Text = "";
            this.label07.Text = "";
            this.label08.Text = "";
            this.label09.Text = "";
            this.label10.Text = "";
        }

        /// <summary>
        /// Elapsed fires on a thread-pool thread and labels may only be changed on the UI thread,
        /// so each frame runs through a synchronous Invoke.
        /// </summary>
        private void Timers_Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            this.Invoke(new Action(() =>
            {
                numberEveryBEAT();
            }));
        }

        /// <summary>
        /// Each tick advances the outline animation; WinForms timers tick on the UI thread, so no
        /// Invoke is needed.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            shapeEveryBEAT();
        }

        /// <summary>
        /// One frame of the roll: reshuffle the pool and the tile order, then place the first
        /// comboBoxSEVERALnumber pool codes on tiles. The result array is rebuilt every frame, so
        /// the frame on screen when beat stops the timers is the draw that save writes.
        /// </summary>
        private void numberEveryBEAT()
        {
            // Only the first my_int_arr_failureCounter codes are shuffled, so the "-1" padding
            // never reaches a tile.
            set_strArr_random(this.choujiang_number_arr, this.my_int_arr_failureCounter);
            set_intArr_random(this.my_index_arr, 10);
            for (int i = 0; i < 10; i++)
            {
                this.my_result_arr[i] = "-1";
            }
            // j counts filled result slots; every my_index_arr value is 0 to 9, so each iteration
            // fills one slot and j ends equal to the count.
            int j = 0;
            clearAllLabel();
            // Clamps the count to the pool size, so 5 codes requested from a pool of 3 becomes 3.
            // The field itself is overwritten, so the lower count persists until the round is
            // reloaded.
            if (Int32.Parse(this.comboBoxSEVERALnumber) > this.my_int_arr_failureCounter)
            {
                this.comboBoxSEVERALnumber = this.my_int_arr_failureCounter+"";
            }
            for (int i = 0; i < Int32.Parse(this.comboBoxSEVERALnumber); i++)
            {
                // Slot i goes to tile my_index_arr[i]+1: with a count of 3 and my_index_arr
                // starting 7, 2, 9 the codes appear on tiles 08, 03 and 10, and the other tiles
                // stay blank from clearAllLabel.
                if (this.my_index_arr[i] == 0)
                {
                    this.label01.Text = this.choujiang_number_arr[i] + "";
                    this.my_result_arr[j] = this.choujiang_number_arr[i];
                    j++;
                }
                else if (this.my_index_arr[i] == 1)
                {
                    this.label02.Text = this.choujiang_number_arr[i] + "";
                    this.my_result_arr[j] = this.choujiang_number_arr[i];
                    j++;
                }
                else if (this.my_index_arr[i] == 2)
                {
                    this.label03.Text = this.choujiang_number_arr[i] + "";
                    this.my_result_arr[j] = this.choujiang_number_arr[i];
                    j++;
                }
                else if (this.my_index_arr[i] == 3)
                {
                    this.label04.Text = this.choujiang_number_arr[i] + "";
                    this.my_result_arr[j] = this.choujiang_number_arr[i];
                    j++;
                }
                else if (this.my_index_arr[i] == 4)
                {
                    this.label05.Text = this.choujiang_number_arr[i] + "";
                    this.my_result_arr[j] = this.choujiang_number_arr[i];
                    j++;
                }
                else if (this.my_index_arr[i] == 5)
                {
                    this.label06.Text = this.choujiang_number_arr[i] + "";
                    this.my_result_arr[j] = this.choujiang_number_arr[i];
                    j++;
                }
                else if (this.my_index_arr[i] == 6)
                {
                    this.label07.Text = this.choujiang_number_arr[i] + "";
                    this.my_result_arr[j] = this.choujiang_number_arr[i];
                    j++;
                }
                else if (this.my_index_arr[i] == 7)
                {
                    this.label08.Text = this.choujiang_number_arr[i] + "";
                    this.my_result_arr[j] = this.choujiang_number_arr[i];
                    j++;
                }
                else if (this.my_index_arr[i] == 8)
                {
                    this.label09.Text = this.choujiang_number_arr[i] + "";
                    this.my_result_arr[j] = this.choujiang_number_arr[i];
                    j++;
                }
                else if (this.my_index_arr[i] == 9)
                {
                    this.label10.Text = this.choujiang_number_arr[i] + "";
                    this.my_result_arr[j] = this.choujiang_number_arr[i];
                    j++;
                }
            }
        }

        /// <summary>
        /// Advances the corner offset by 10 per tick and wraps it. For 200-pixel tiles the limit is
        /// 400 - 50 = 350: starting from 110 the first tick gives 120, the offset climbs to 360,
        /// then resets to 50 and adds 10, so afterwards it cycles from 60 to 360 in steps of 10.
        /// </summary>
        private void shapeEveryBEAT()
        {
            if (shapeINT > ((Int32.Parse(this.textBoxWIDTH) * 2) - (Int32.Parse(this.textBoxWIDTH) / 4)))
            {
                this.shapeINT = (Int32.Parse(this.textBoxWIDTH) / 4);
            }

            this.shapeINT = this.shapeINT + 10;
            DrawRoundRect(this.label01, this.shapeINT);
            DrawRoundRect(this.label02, this.shapeINT);
            DrawRoundRect(this.label03, this.shapeINT);
            DrawRoundRect(this.label04, this.shapeINT);
            DrawRoundRect(this.label05, this.shapeINT);
            DrawRoundRect(this.label06, this.shapeINT);
            DrawRoundRect(this.label07, this.shapeINT);
            DrawRoundRect(this.label08, this.shapeINT);
            DrawRoundRect(this.label09, this.shapeINT);
            DrawRoundRect(this.label10, this.shapeINT);
        }

        /// <summary>
        /// Shows codes already saved for this round on randomly chosen tiles; used instead of
        /// loading the pool when get_success_choujiang_number found any. Slots beyond
        /// my_int_arr_successCounter stay "-1" and are not shown.
        /// </summary>
        private void show_success()
        {
            set_intArr_random(this.my_index_arr, 10);
            for (int i = 0; i < this.my_int_arr_successCounter; i++)
            {
                if (this.my_index_arr[i] == 0)
                {
                    this.label01.Text = this.my_result_arr[i] + "";
                }
                else if (this.my_index_arr[i] == 1)
                {
                    this.label02.Text = this.my_result_arr[i] + "";
                }
                else if (this.my_index_arr[i] == 2)
                {
                    this.label03.Text = this.my_result_arr[i] + "";
                }
                else if (this.my_index_arr[i] == 3)
                {
                    this.label04.Text = this.my_result_arr[i] + "";
                }
                else if (this.my_index_arr[i] == 4)
                {
                    this.label05.Text = this.my_result_arr[i] + "";
                }
                else if (this.my_index_arr[i] == 5)
                {
                    this.label06.Text = this.my_result_arr[i] + "";
                }
                else if (this.my_index_arr[i] == 6)
                {
                    this.label07.Text = this.my_result_arr[i] + "";
                }
                else if (this.my_index_arr[i] == 7)
                {
                    this.label08.Text = this.my_result_arr[i] + "";
                }
                else if (this.my_index_arr[i] == 8)
                {
                    this.label09.Text = this.my_result_arr[i] + "";
                }
                else if (this.my_index_arr[i] == 9)
                {
                    this.label10.Text = this.my_result_arr[i] + "";
                }
            }
        }

        /// <summary>
        /// Every command comes from the keyboard: Escape closes, Left and Right change round, S
        /// opens settings, Space starts or stops a roll, N saves.
        /// </summary>
        private void numberBEAT_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape is ignored while either timer runs, so the window cannot be closed
                // mid-roll.
                if ((this.Timers_Timer.Enabled == true) || (this.timer1.Enabled == true))
                {
                    return;
                }
                else
                {
                    this.Close();
                }
            }
            else if (e.KeyCode == Keys.Left)
            {
                this.left_arrow();
            }
            else if (e.KeyCode == Keys.Right)
            {
                this.right_arrow();
            }
            else if (e.KeyCode == Keys.S)
            {
                // The settings dialog is modal; once it closes, initi_labelsSettings reapplies
                // everything and clears the counters, so a round must be picked again before
                // rolling.
                numberTailBeatSettingsForm setForm = new numberTailBeatSettingsForm();
                setForm.ShowDialog();
                this.initi_labelsSettings();
            }
            else if (e.KeyCode == Keys.Space)
            {
                // The activation text is checked on every Space press. Text containing any
                // rejected substring is shown and the application is told to exit; text containing
                // "剩余" is only shown before the draw goes on. In database mode 1 the starting
                // value contains neither, so nothing is shown.
                if ((this.ACTIVATION_CODE.Contains("非常") || (this.ACTIVATION_CODE.Contains("无法")) || (this.ACTIVATION_CODE.Contains("很"))))
                {
                    CALBEVIK_MESSAGE_BOX temp_CALBEVIK_MESSAGE_BOX = new CALBEVIK_MESSAGE_BOX();
                    temp_CALBEVIK_MESSAGE_BOX.messageBoxInfo = this.ACTIVATION_CODE;
                    temp_CALBEVIK_MESSAGE_BOX.ShowDialog();
                    Application.Exit();
                }
                else if (this.ACTIVATION_CODE.Contains("剩余"))
                {
                    CALBEVIK_MESSAGE_BOX temp_CALBEVIK_MESSAGE_BOX = new CALBEVIK_MESSAGE_BOX();
                    temp_CALBEVIK_MESSAGE_BOX.messageBoxInfo = this.ACTIVATION_CODE;
                    temp_CALBEVIK_MESSAGE_BOX.ShowDialog();
                }
                this.beat();
            }
            else if (e.KeyCode == Keys.N)
            {
                this.save();
            }
        }

        /// <summary>
        /// Space handler body. Guards first: a round must be chosen, so the title is not blank, it
        /// must have no saved winners, and its pool must not be empty. Then it toggles: if either
        /// timer runs it stops the roll, otherwise it starts one.
        /// </summary>
        private void beat()
        {
            if (this.labelTITLE.Text.Trim() == "")
            {
                this.label_showINFO.Text = "labelTITLE为空";
                this.label_showINFO.Visible = true;
                this.timerINFOshow.Enabled = true;
            }
            else if (this.my_int_arr_successCounter != 0)
            {
                this.label_showINFO.Text = "my_int_arr_successCounter != 0";
                this.label_showINFO.Visible = true;
                this.timerINFOshow.Enabled = true;
            }
            else if (this.my_int_arr_failureCounter <= 0)
            {
                this.label_showINFO.Text = "my_int_arr_failureCounter <= 0";
                this.label_showINFO.Visible = true;
                this.timerINFOshow.Enabled = true;
            }
            else
            {
                // Stopping disables both timers first, then swaps the looping sound for the stop
                // sound.
                if ((this.Timers_Timer.Enabled == true) || (this.timer1.Enabled == true))
                {
                    this.timer1.Enabled = false;
                    this.Timers_Timer.Enabled = false;
                    this.roll_music.Stop();
                    // SoundPlayer.Play throws when the configured file cannot be loaded; the catch
                    // switches to a default file under wavs\wavs and plays that, and keeps the
                    // replacement player for later stops.
                    try
                    {
                        stop_music.Play();
                    }
                    catch (Exception e)
                    {
                        stop_music = new SoundPlayer(Directory.GetCurrentDirectory() + @"\wavs\wavs\default_stop.wav");
                        stop_music.Play();
                    }

                    // Restores the resting outline of width/2 + width/20 and sets shapeINT to the
                    // same value, so the next roll animates from there.
                    DrawRoundRect(this.label01, (Int32.Parse(this.textBoxWIDTH) / 2) + (Int32.Parse(this.textBoxWIDTH) / 20));
                    DrawRoundRect(this.label02, (Int32.Parse(this.textBoxWIDTH) / 2) + (Int32.Parse(this.textBoxWIDTH) / 20));
                    DrawRoundRect(this.label03, (Int32.Parse(this.textBoxWIDTH) / 2) + (Int32.Parse(this.textBoxWIDTH) / 20));
                    DrawRoundRect(this.label04, (Int32.Parse(this.textBoxWIDTH) / 2) + (Int32.Parse(this.textBoxWIDTH) / 20));
                    DrawRoundRect(this.label05, (Int32.Parse(this.textBoxWIDTH) / 2) + (Int32.Parse(this.textBoxWIDTH) / 20));
                    DrawRoundRect(this.label06, (Int32.Parse(this.textBoxWIDTH) / 2) + (Int32.Parse(this.textBoxWIDTH) / 20));
                    DrawRoundRect(this.label07, (Int32.Parse(this.textBoxWIDTH) / 2) + (Int32.Parse(this.textBoxWIDTH) / 20));
                    DrawRoundRect(this.label08, (Int32.Parse(this.textBoxWIDTH) / 2) + (Int32.Parse(this.textBoxWIDTH) / 20));
                    DrawRoundRect(this.label09, (Int32.Parse(this.textBoxWIDTH) / 2) + (Int32.Parse(this.textBoxWIDTH) / 20));
                    DrawRoundRect(this.label10, (Int32.Parse(this.textBoxWIDTH) / 2) + (Int32.Parse(this.textBoxWIDTH) / 20));
                    this.shapeINT = (Int32.Parse(this.textBoxWIDTH) / 2) + (Int32.Parse(this.textBoxWIDTH) / 20);

                    // In auto-save mode timerAUTOsave starts here and calls save on its third
                    // one-second tick unless a round change or a successful manual save stops it
                    // first.
                    if (this.uiComboBox_result_saveMode == "自动保存")
                    {
                        this.timerAUTOsave.Enabled = true;
                    }
                }
                else
                {
                    // A first slot other than "-1" means a stopped draw has not been saved; save
                    // clears the slots whatever its outcome, and so does a round change, so either
                    // one unblocks the next roll.
                    if (this.my_result_arr[0] != "-1")
                    {
                        this.label_showINFO.Text = tc.getRunTimeLog("my_result_arr[0] != -1");
                        this.label_showINFO.Visible = true;
                        this.timerINFOshow.Enabled = true;
                    }
                    else
                    {
                        // Both timers start together, timer1 animating the outlines and
                        // Timers_Timer reshuffling the codes; the looping sound falls back to a
                        // default start file in the same way as the stop sound.
                        this.timer1.Enabled = true;
                        this.Timers_Timer.Enabled = true;
                        try
                        {
                            roll_music.PlayLooping();
                        }
                        catch (Exception e)
                        {
                            roll_music = new SoundPlayer(Directory.GetCurrentDirectory() + @"\wavs\wavs\default_start.wav");
                            roll_music.PlayLooping();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the current draw. It refuses while rolling, with no rounds configured, with no
        /// round chosen, or when the round already has saved winners. Each drawn code is written to
        /// both tables; only when every slot succeeds does the round count as saved, which
        /// underlines the title and sets my_int_arr_successCounter so beat and save refuse further
        /// draws for it.
        /// </summary>
        private void save()
        {
            if ((this.Timers_Timer.Enabled == true) || (this.timer1.Enabled == true))
            {
                this.label_showINFO.Text = tc.getRunTimeLog("Timers_Timer.Enabled || timer1.Enabled");
                this.label_showINFO.Visible = true;
                this.timerINFOshow.Enabled = true;
                return;
            }

            if (Int32.Parse(this.comboBoxTIMES) == 0)
            {
                this.label_showINFO.Text = tc.getRunTimeLog("int.Parse(comboBoxTIMES) == 0");
                this.label_showINFO.Visible = true;
                this.timerINFOshow.Enabled = true;
                return;
            }

            if (this.labelTITLE.Text.Trim() == "")
            {
                this.label_showINFO.Text = tc.getRunTimeLog("this.labelTITLE.Text.Trim() == 空");
                this.label_showINFO.Visible = true;
                this.timerINFOshow.Enabled = true;
                return;
            }

            if (this.my_int_arr_successCounter != 0)
            {
                this.label_showINFO.Text = tc.getRunTimeLog("my_int_arr_successCounter != 0");
                this.label_showINFO.Visible = true;
                this.timerINFOshow.Enabled = true;
                return;
            }

            // Same clamp as in numberEveryBEAT, so the success count is compared with the number
            // of codes that could actually be drawn.
            if (Int32.Parse(this.comboBoxSEVERALnumber) > this.my_int_arr_failureCounter)
            {
                this.comboBoxSEVERALnumber = this.my_int_arr_failureCounter + "";
            }

            int temp_counter = 0;//计数

            for (int i = 0; i < Int32.Parse(this.comboBoxSEVERALnumber); i++)
            {
                // Empty slots are skipped, so a save with no draw counts 0 and ends with a
                // mismatch unless the count is also 0.
                if (this.my_result_arr[i] != "-1")
                {

                    // Both updates run even when the first fails, each on its own connection; the
                    // empty dataSheet argument selects the statements without the data-sheet
                    // condition.
                    bool temp_bool = update_choujiang_result(this.DATASOURCE_STR,
                        this.my_result_arr[i],
                        this.textBoxTHEME,
                        "",//dataSheet本py工具不作这个机制
                        this.tempCanDo);

                    bool beatb = update_beat_result(this.DATASOURCE_STR,
                        this.my_result_arr[i],
                        this.textBoxTHEME,
                        "",
                        this.tempCanDo);
                    // A slot counts only when both updates returned true, and each returns true
                    // whenever its statement ran without an exception, whether or not any row
                    // matched.
                    if (temp_bool && beatb)
                    {
                        temp_counter = temp_counter + 1;
                    }
                }
            }

            //把my_result_arr恢复
            for (int ii = 0; ii < 10; ii++)
            {
                this.my_result_arr[ii] = "-1";
            }

            // The slots were cleared just above whatever the outcome, so after a partial save the
            // codes are no longer in memory and beat can start a new roll. Full success, for
            // example 3 of 3 written, marks the round as saved and stops any pending auto-save.
            if (temp_counter == Int32.Parse(this.comboBoxSEVERALnumber))
            {
                // The underlined title is the visible sign of a saved round; left_arrow and
                // right_arrow set it back to bold only.
                this.labelTITLE.Font = new Font(this.labelTITLE.Font, FontStyle.Bold | FontStyle.Underline);
                this.my_int_arr_successCounter = temp_counter;
                if (this.timerAUTOsave.Enabled)
                {
                    this.autoSAVE_count = 0;
                    this.timerAUTOsave.Enabled = false;
                }
            }
            else
            {
                this.label_showINFO.Text = tc.getRunTimeLog("temp_counter != int.Parse(comboBoxSEVERALnumber)");
                this.label_showINFO.Visible = true;
                this.timerINFOshow.Enabled = true;
            }
        }

        /// <summary>
        /// Moves to the previous round, wrapping from 1, or from the starting 0, to the last round.
        /// It refuses while rolling or when no rounds are set; otherwise it clears the board and
        /// counters, reads the round's title, count and plan flag from numberTailBeat_round.ini,
        /// and loads either the saved winners or the pool.
        /// </summary>
        private void left_arrow()
        {
            // The layout is recomputed before the guards, so it happens even when the move is
            // refused.
            this.setLocations();

            if ((this.Timers_Timer.Enabled == true) || (this.timer1.Enabled == true))
            {
                this.label_showINFO.Text = "timer1还在动";
                this.label_showINFO.Visible = true;
                this.timerINFOshow.Enabled = true;
                return;
            }

            if (Int32.Parse(this.comboBoxTIMES) == 0)
            {
                this.label_showINFO.Text = "int.Parse(comboBoxTIMES) == 0";
                this.label_showINFO.Visible = true;
                this.timerINFOshow.Enabled = true;
                return;
            }

            this.clearAllLabel();
            this.my_int_arr_successCounter = 0;
            this.my_int_arr_failureCounter = 0;
            this.labelTITLE.Font = new Font(this.labelTITLE.Font, FontStyle.Bold);

            // With comboBoxTIMES = 5, round 1 goes to 5 and round 3 to 2.
            int round_no = Int32.Parse(this.textBoxNumber);
            if (round_no <= 1)
            {
                round_no = Int32.Parse(this.comboBoxTIMES);
            }
            else
            {
                round_no--;
            }
            this.textBoxNumber = round_no + "";
            // Each round is an ini section named by its number, so round 2 reads section "2".
            this.textBoxTHEME = tc.read_ini_by_sectionKeyFilePath(
                round_no + "",
                "textBoxTHEME",
                1000,
                System.Windows.Forms.Application.StartupPath + @"\settings\numberTailBeatSettings\numberTailBeat_round.ini");
            this.comboBoxSEVERALnumber = tc.read_ini_by_sectionKeyFilePath(
                round_no + "",
                "comboBoxSEVERALnumber",
                1000,
                System.Windows.Forms.Application.StartupPath + @"\settings\numberTailBeatSettings\numberTailBeat_round.ini");

            string s = tc.read_ini_by_sectionKeyFilePath(
                round_no + "",
                "radioButtonPLAN",
                1000,
                System.Windows.Forms.Application.StartupPath + @"\settings\numberTailBeatSettings\numberTailBeat_round.ini");
            // A "Checked" plan radio selects the plan columns, with tempCanDo false; any other
            // value, including an absent entry, selects the temp columns.
            if (s == "Checked")
            {
                this.tempCanDo = false;
            }
            else
            {
                this.tempCanDo = true;
            }
            this.labelTITLE.Text = this.textBoxTHEME;

            // Winners are looked up by title first, and only a round with none loads the pool, so
            // a saved round does not roll again.
            get_success_choujiang_number(this.DATASOURCE_STR,
                "",
                this.tempCanDo,
                this.labelTITLE.Text);
            if (this.my_int_arr_successCounter == 0)
            {
                get_failure_choujiang_number(this.DATASOURCE_STR,
                    "",
                    this.tempCanDo);
                this.label_showINFO.Text = tc.getRunTimeLog("my_int_arr_failureCounter:" + this.my_int_arr_failureCounter);
                this.label_showINFO.Visible = true;
                this.timerINFOshow.Enabled = true;
            }
            else
            {
                this.show_success();
            }


            // A pending auto-save belongs to the previous round's draw, which the reload has just
            // discarded, so the timer is stopped and its count reset.
            if (this.timerAUTOsave.Enabled)
            {
                this.autoSAVE_count = 0;
                this.timerAUTOsave.Enabled = false;
            }
        }

        /// <summary>
        /// Mirror of left_arrow moving forward; from the last round, or any number above it, it
        /// wraps to 1.
        /// </summary>
        private void right_arrow()
        {
            this.setLocations();

            if ((this.Timers_Timer.Enabled == true) || (this.timer1.Enabled == true))
            {
                this.label_showINFO.Text = "timer1还在动";
                this.label_showINFO.Visible = true;
                this.timerINFOshow.Enabled = true;
                return;
            }

            if (Int32.Parse(this.comboBoxTIMES) == 0)
            {
                this.label_showINFO.Text = "int.Parse(comboBoxTIMES) == 0";
                this.label_showINFO.Visible = true;
                this.timerINFOshow.Enabled = true;
                return;
            }

            this.clearAllLabel();
            this.my_int_arr_successCounter = 0;
            this.my_int_arr_failureCounter = 0;
            this.labelTITLE.Font = new Font(this.labelTITLE.Font, FontStyle.Bold);

            // With comboBoxTIMES = 5, round 5 goes to 1, the starting round 0 to 1, and round 2 to
            // 3.
            int round_no = Int32.Parse(this.textBoxNumber);
            if (round_no >= Int32.Parse(this.comboBoxTIMES))
            {
                round_no = 1;
            }
            else
            {
                round_no++;
            }
            this.textBoxNumber = round_no + "";
            this.textBoxTHEME = tc.read_ini_by_sectionKeyFilePath(
                round_no + "",
                "textBoxTHEME",
                1000,
                System.Windows.Forms.Application.StartupPath + @"\settings\numberTailBeatSettings\numberTailBeat_round.ini");
            this.comboBoxSEVERALnumber = tc.read_ini_by_sectionKeyFilePath(
                round_no + "",
                "comboBoxSEVERALnumber",
                1000,
                System.Windows.Forms.Application.StartupPath + @"\settings\numberTailBeatSettings\numberTailBeat_round.ini");

            string s = tc.read_ini_by_sectionKeyFilePath(
                round_no + "",
                "radioButtonPLAN",
                1000,
                System.Windows.Forms.Application.StartupPath + @"\settings\numberTailBeatSettings\numberTailBeat_round.ini");
            if (s == "Checked")
            {
                this.tempCanDo = false;
            }
            else
            {
                this.tempCanDo = true;
            }
            this.labelTITLE.Text = this.textBoxTHEME;

            get_success_choujiang_number(this.DATASOURCE_STR,
                "",
                this.tempCanDo,
                this.labelTITLE.Text);
            if (this.my_int_arr_successCounter == 0)
            {
                get_failure_choujiang_number(this.DATASOURCE_STR,
                    "",
                    this.tempCanDo);
                this.label_showINFO.Text = tc.getRunTimeLog("my_int_arr_failureCounter:" + this.my_int_arr_failureCounter);
                this.label_showINFO.Visible = true;
                this.timerINFOshow.Enabled = true;
            }
            else
            {
                this.show_success();
            }


            if (this.timerAUTOsave.Enabled)
            {
                this.autoSAVE_count = 0;
                this.timerAUTOsave.Enabled = false;
            }
        }

        /// <summary>
        /// Marks the people rows for one drawn code: sets the chosen state column to stateStr,
        /// which is the round title, and stamps the time, but only on valid rows still in the
        /// default state. Returns false only when the command throws, after logging the exception.
        /// </summary>
        private bool update_choujiang_result(string db_conn, string sub_number, string stateStr, string dataSheet, bool canDo)
        {
            string strOpt = "";
            string stateStr_bef = "";
            string Update_sql = "";
            string dataSheetStr = "";

            // The matched column is re-read from settings.ini on every call, so a change made in
            // the settings dialog applies to the next save.
            string tempLR_mode = tc.read_ini_by_sectionKeyFilePath(
                    "numberTailBeatSettings",
                    "toolStripComboBox_fullNumber",
                    1000,
                    System.Windows.Forms.Application.StartupPath + @"\settings\settings.ini");
            tempLR_mode = get_L_R_value(tempLR_mode);

            SqlConnection conn = new SqlConnection(db_conn);

            // Both branches use the same previous state and differ only in which column pair is
            // compared and set.
            if (canDo)
            {
                stateStr_bef = "谢谢参与";
                strOpt = "_markTempState";
                dataSheetStr = "_tempDataSheet";
            }
            else
            {
                stateStr_bef = "谢谢参与";
                strOpt = "_markPlanState";
                dataSheetStr = "_planDataSheet";
            }

            if (dataSheet == "")
            {
                // The code is matched as a suffix: LIKE '%' + @sub_number makes a code of 23 match
                // values such as 123 and 5023, so one code can mark several people. The table name
                // carries the user id suffix.
                Update_sql = "update choujiang_people" + this.normemex_user_id
                    + " set "
                    + "choujiang_people" + strOpt + "=@stateStr, choujiang_people_selectedTime=getdate() "
                    + " where "
                    + "choujiang_people" + tempLR_mode + " like '%' + @sub_number"
                    + " and "
                    + "choujiang_people" + strOpt + "=@stateStr_bef"
                    + " and choujiang_people_invalid=1"
                    + ";";
            }
            else
            {
                Update_sql = "update choujiang_people" + this.normemex_user_id
                    + " set "
                    + "choujiang_people" + strOpt + "=@stateStr, choujiang_people_selectedTime=getdate() "
                    + " where "
                    + "choujiang_people" + tempLR_mode + " like '%' + @sub_number"
                    + " and "
                    + "choujiang_people" + strOpt + "=@stateStr_bef"
                    + " and "
                    + "choujiang_number_" + dataSheetStr + "=@dataSheet"
                    + " and choujiang_people_invalid=1"
                    + ";";
            }

            try
            {
                using (SqlCommand myCommand = new SqlCommand(Update_sql, conn))
                {
                    myCommand.Parameters.AddWithValue("@stateStr", stateStr ?? "");
                    myCommand.Parameters.AddWithValue("@sub_number", sub_number ?? "");
                    myCommand.Parameters.AddWithValue("@stateStr_bef", stateStr_bef);
                    myCommand.Parameters.AddWithValue("@dataSheet", dataSheet ?? "");
                    conn.Open();
                    myCommand.ExecuteNonQuery();
                    conn.Close();
                    // The row count from ExecuteNonQuery is not checked, so an update that matched
                    // nothing still returns true.
                    return true;
                }
            }
            catch (Exception ex)
            {
                tc.write_normemex_class_action_info("update_choujiang_result", ex.ToString());
                conn.Close();
                return false;
            }
        }

        /// <summary>
        /// Marks the number row for one drawn code by exact match on choujiang_number_code, with
        /// the same state and validity conditions as the people update. This takes the code out of
        /// the default state, so get_failure_choujiang_number stops returning it, and
        /// get_success_choujiang_number finds it under the round title.
        /// </summary>
        private bool update_beat_result(string db_conn, string sub_number, string stateStr, string dataSheet, bool canDo)
        {
            SqlConnection conn = new SqlConnection(db_conn);

            string strOpt = "";
            string stateStr_bef = "";
            string Update_sql = "";
            string dataSheetStr = "";
            if (canDo)
            {
                stateStr_bef = "谢谢参与";
                strOpt = "_markTempState";
                dataSheetStr = "_tempDataSheet";
            }
            else
            {
                stateStr_bef = "谢谢参与";
                strOpt = "_markPlanState";
                dataSheetStr = "_planDataSheet";
            }

            if (dataSheet == "")
            {
                Update_sql = "update choujiang_number" + this.normemex_user_id
                    + " set "
                    + "choujiang_number" + strOpt + "=@stateStr, choujiang_number_selectedTime=getdate()"
                    + " where "
                    + "choujiang_number_code=@sub_number"
                    + " and "
                    + "choujiang_number" + strOpt + "=@stateStr_bef "
                    + " and choujiang_number_invalid=1"
                    + ";";
            }
            else
            {
                Update_sql = "update choujiang_number" + this.normemex_user_id
                    + " set "
                    + "choujiang_number" + strOpt + "=@stateStr, choujiang_number_selectedTime=getdate()"
                    + " where "
                    + "choujiang_number_code=@sub_number"
                    + " and "
                    + "choujiang_number" + strOpt + "=@stateStr_bef "
                    + " and "
                    + "choujiang_number_" + dataSheetStr + "=@dataSheet"
                    + " and choujiang_number_invalid=1"
                    + ";";
            }

            try
            {
                using (SqlCommand myCommand = new SqlCommand(Update_sql, conn))
                {
                    myCommand.Parameters.AddWithValue("@stateStr", stateStr ?? "");
                    myCommand.Parameters.AddWithValue("@sub_number", sub_number ?? "");
                    myCommand.Parameters.AddWithValue("@stateStr_bef", stateStr_bef);
                    myCommand.Parameters.AddWithValue("@dataSheet", dataSheet ?? "");
                    conn.Open();
                    myCommand.ExecuteNonQuery();
                    conn.Close();
                    return true;
                }
            }
            catch (Exception ex)
            {
                tc.write_normemex_class_action_info("update_beat_result", ex.ToString());
                conn.Close();
                return false;
            }
        }

        /// <summary>
        /// Loads the pool: valid codes in the default state other than "-1", ordered by
        /// choujiang_number_key, into choujiang_number_arr, with my_int_arr_failureCounter set to
        /// their count. Any exception, including more than 1000 rows, leaves the counter at 0, so
        /// beat treats the pool as empty.
        /// </summary>
        private void get_failure_choujiang_number(string db_conn, string dataSheet, bool canDo)
        {
            // All 1000 slots are reset first, so codes from an earlier round never linger past the
            // new count.
            for (int k = 0; k < 1000; k++)
            {
                this.choujiang_number_arr[k] = "-1";
            }
            string strOpt = "";
            string stateStr = "";
            string strSql2 = "";
            string dataSheetStr = "";
            SqlConnection conn = new SqlConnection(db_conn);
            if (canDo)
            {
                stateStr = "谢谢参与";
                strOpt = "_markTempState";
                dataSheetStr = "_tempDataSheet";
            }
            else
            {
                stateStr = "谢谢参与";
                strOpt = "_markPlanState";
                dataSheetStr = "_planDataSheet";
            }
            if (dataSheet == "")
            {
                strSql2 = "select choujiang_number_code from choujiang_number" + this.normemex_user_id
                    + " where "
                    + "choujiang_number" + strOpt + "=@stateStr"
                    + " and choujiang_number_invalid=1"
                    + " and choujiang_number_code<>'-1'"
                    + " order by choujiang_number_key;";
            }
            else
            {
                strSql2 = "select choujiang_number_code from choujiang_number" + this.normemex_user_id
                    + " where "
                    + "choujiang_number" + strOpt + "=@stateStr"
                    + " and choujiang_number_invalid=1"
                    + " and choujiang_number_code<>'-1'"
                    + " and "
                    + "choujiang_number" + dataSheetStr + "=@dataSheet"
                    + " order by choujiang_number_key;";
            }
            SqlDataAdapter dadapter = new SqlDataAdapter(strSql2, this.DATASOURCE_STR);
            dadapter.SelectCommand.Parameters.AddWithValue("@stateStr", stateStr ?? "");
            dadapter.SelectCommand.Parameters.AddWithValue("@dataSheet", dataSheet ?? "");
            try
            {
                conn.Open();
                DataSet ds = new DataSet();
                dadapter.Fill(ds);
                // The counter doubles as the write index, so rows land in slots 0, 1, 2 and
                // onwards in key order.
                this.my_int_arr_failureCounter = 0;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    this.choujiang_number_arr[this.my_int_arr_failureCounter] = dr["choujiang_number_code"].ToString();
                    this.my_int_arr_failureCounter = this.my_int_arr_failureCounter + 1;
                }
                conn.Close();
            }
            catch (Exception ex)
            {
                this.my_int_arr_failureCounter = 0;
                tc.write_normemex_class_action_info("get_my_int_arr_failureCounter", ex.ToString());
                conn.Close();
            }
        }

        /// <summary>
        /// Loads the codes already saved under the round title: the same query as the pool, but the
        /// state column is compared with theme. Results fill my_result_arr and set
        /// my_int_arr_successCounter; any exception, including more than 10 rows, leaves the
        /// counter at 0.
        /// </summary>
        private void get_success_choujiang_number(string db_conn, string dataSheet, bool canDo, string theme)
        {
            // Clearing all ten slots also discards any unsaved draw from the previous round.
            for (int k = 0; k < 10; k++)
            {
                this.my_result_arr[k] = "-1";
            }
            string strOpt = "";
            string stateStr = "";
            string strSql2 = "";
            string dataSheetStr = "";
            SqlConnection conn = new SqlConnection(db_conn);
            if (canDo)
            {
                stateStr = "谢谢参与";//***连续抽奖修改这里主题
                strOpt = "_markTempState";
                dataSheetStr = "_tempDataSheet";
            }
            else
            {
                stateStr = "谢谢参与";//***连续抽奖修改这里主题
                strOpt = "_markPlanState";
                dataSheetStr = "_planDataSheet";
            }

            // theme replaces the default state assigned above, while the canDo branch still
            // decides which column is compared.
            stateStr = theme;
            if (dataSheet == "")
            {
                strSql2 = "select choujiang_number_code from choujiang_number" + this.normemex_user_id
                    + " where "
                    + "choujiang_number" + strOpt + "=@stateStr"
                    + " and choujiang_number_invalid=1"
                    + " and choujiang_number_code<>'-1'"
                    + " order by choujiang_number_key;";
            }
            else
            {
                strSql2 = "select choujiang_number_code from choujiang_number" + this.normemex_user_id
                    + " where "
                    + "choujiang_number" + strOpt + "=@stateStr"
                    + " and choujiang_number_invalid=1"
                    + " and choujiang_number_code<>'-1'"
                    + " and "
                    + "choujiang_number" + dataSheetStr + "=@dataSheet"
                    + " order by choujiang_number_key;";
            }
            SqlDataAdapter dadapter = new SqlDataAdapter(strSql2, this.DATASOURCE_STR);
            dadapter.SelectCommand.Parameters.AddWithValue("@stateStr", stateStr ?? "");
            dadapter.SelectCommand.Parameters.AddWithValue("@dataSheet", dataSheet ?? "");
            try
            {
                conn.Open();
                DataSet ds = new DataSet();
                dadapter.Fill(ds);
                this.my_int_arr_successCounter = 0;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    this.my_result_arr[this.my_int_arr_successCounter] = dr["choujiang_number_code"].ToString();
                    this.my_int_arr_successCounter = this.my_int_arr_successCounter + 1;
                }
                conn.Close();
            }
            catch (Exception ex)
            {
                this.my_int_arr_successCounter = 0;
                tc.write_normemex_class_action_info("get_my_int_arr_successCounter", ex.ToString());
                conn.Close();
            }
        }

        /// <summary>
        /// timerINFOshow ticks every 1000 ms, so a message stays up for about five seconds. The
        /// count is not reset when a new message appears while the timer runs, so that message gets
        /// only the remaining time.
        /// </summary>
        private void timerINFOshow_Tick(object sender, EventArgs e)
        {
            infoShowSeconds = infoShowSeconds + 1;
            if (infoShowSeconds >= 5)
            {
                this.infoShowSeconds = 0;
                this.label_showINFO.Visible = false;
                this.timerINFOshow.Enabled = false;
            }
        }

        /// <summary>
        /// Counts one-second ticks after a stop; on the third it stops itself and calls save, whose
        /// own guards still apply.
        /// </summary>
        private void timerAUTOsave_Tick(object sender, EventArgs e)
        {
            this.autoSAVE_count = this.autoSAVE_count + 1;
            if (this.autoSAVE_count == 3)
            {
                this.autoSAVE_count = 0;
                this.timerAUTOsave.Enabled = false;
                this.save();
            }
        }
    }
}
