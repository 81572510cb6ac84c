/*
 * Runs a full-screen drawing window. It loads a pool of candidate rows from a SQL Server people
 * table, shuffles them on a timer into a grid, and writes the drawn rows back as the winners of
 * the current round. The constructor picks the connection string, going through initi_db for
 * database modes 2 and 3. Load reads settings.ini, each round switch reads
 * rollFormSettings<round>.ini and the choujiang_round table, and the keyboard drives the rest:
 * Space starts and stops the roll, the arrows change round, and N or the autosave timer saves.
 * Shared state is the three pool arrays with their success and failure counters, need_count and
 * draw_round. A round whose rows already carry its title is redisplayed instead of being drawn
 * again.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Runtime.InteropServices;

using Microsoft.Win32;
using System.Management;
using System.Net.Sockets;

using System.Data.SqlClient;
using System.ComponentModel;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Security.Cryptography.X509Certificates;
using System.Security.Policy;
using System.Security.Cryptography;

namespace ChouJiang
{
    public partial class rollForm : Form
    {
        normemex_class tc = new normemex_class();
        normemex_class_calbevik tc_calbevik = new normemex_class_calbevik();

        string DATASOURCE_STR_0 = "";
        string DATASOURCE_STR_1 = "";
        string DATASOURCE_STR_2 = "";
        string DATASOURCE_STR_3 = "";
        string DATASOURCE_STR_4 = "";
        string DATASOURCE_STR_5 = "";
        string DATASOURCE_STR_6 = "";

        string DATASOURCE_STR = "";
        string whichLINE = "";

        string normemex_user_id = "";
        string normemex_user_who = "";
        string normemex_user_user = "";
        string normemex_user_pwd = "";
        string normemex_user_ver = "";
        string normemex_user_LR_mode = "";
        string normemex_user_RF_mode = "";

        DataTable dt = new DataTable();

        string uiTextBox_theme = "";
        string uiTextBox_bg_pic = "";

        /// <summary>
        /// Capacity of myStrArrA, myStrArrB and myStrArrAB_ID. A query returning more rows than
        /// this overruns the arrays inside the loader's try block, which then reports a pool of 0.
        /// showResult indexes these arrays once per grid cell, so lines times columns must stay
        /// within this value too. my_settings_initi also writes it into settings.ini on every
        /// settings load.
        /// </summary>
        static int myStrArrAB_MAX = 10000;

        string uiComboBox_playMusic = "";
        string uiComboBox_stopMusic = "";
        string uiComboBox_showMode = "";
        string uiComboBox_result_saveMode = "";

        string uiComboBox_updateSettings_noticeMode = "";

        string uiComboBox_plan_L = "";
        string uiComboBox_plan_R = "";
        string uiComboBox_plan_123 = "";
        string uiComboBox_temp_L = "";
        string uiComboBox_temp_R = "";
        string uiComboBox_temp_123 = "";

        string uiComboBox_planNumber = "";
        string uiComboBox_tempNumber = "";

        string uiComboBox_left_right_space = "";
        string uiComboBox_group_space = "";

        string uiComboBox_bg_music = "";
        string uiSwitch_bg_pic = "";
        string uiSwitch_bg_music = "";
        string uiSwitch_bg_music_PlayLooping = "";

        bool registerTest_false = false;

        /// <summary>
        /// Replaced in my_settings_initi by players for the files named in settings.ini. start_stop
        /// loops the roll sound while the timer runs and plays the stop sound once. If playback
        /// throws, it swaps in a default wav.
        /// </summary>
        System.Media.SoundPlayer roll_music = new System.Media.SoundPlayer();
        System.Media.SoundPlayer stop_music = new System.Media.SoundPlayer();

        /// <summary>
        /// Number of winners the current round shows and saves. It starts as the round's planNumber
        /// clamped to the grid capacity. start_stop clamps it again to the pool size. When the
        /// round was already saved, it becomes the saved row count. roll_gridDataView and
        /// getCount_update_result stop filling and saving once they reach it.
        /// </summary>
        int need_count = 0;
        /// <summary>
        /// Grid capacity computed by initi_rollForm: lines times columns, halved in mode "3", where
        /// each winner fills two cells. It must be computed before need_count is clamped, which is
        /// why every round switch calls initi_rollForm first.
        /// </summary>
        int max_need_count = 0;
        int my_index_arr_count = 0;

        /// <summary>
        /// Read-only view of global_plan_temp_dataSheet, which is set on every round switch.
        /// saveInfo uses it to limit the save to the round's data sheet.
        /// </summary>
        string dataSheet_str => global_plan_temp_dataSheet;

        normemex_class t = new normemex_class();
        FontConverter fc = new FontConverter();
        /// <summary>
        /// Parallel pool arrays. Index k in myStrArrA and myStrArrB holds the left and right column
        /// values of the same person row, and both shuffles swap A and B together, so the pair
        /// stays aligned.
        /// </summary>
        string[] myStrArrAB_ID = new string[myStrArrAB_MAX];
        string[] myStrArrA = new string[myStrArrAB_MAX];
        string[] myStrArrB = new string[myStrArrAB_MAX];

        bool lastRoll_false = false;
        /// <summary>
        /// Seconds counted by timerAUTOsave since a roll stopped. It reaches 3 before the automatic
        /// save runs and is reset whenever a round switch or a save cancels the countdown.
        /// </summary>
        int autoSAVE_count = 0;

        /// <summary>
        /// One-based index of the round on screen. It selects both the choujiang_round row and the
        /// per-round layout file, and the arrow keys wrap it within 1..planNumber.
        /// </summary>
        int draw_round = 0;
        /// <summary>
        /// failureCounter is the size of the undrawn pool (mark state still "谢谢参与"), and
        /// successCounter is the number of rows already marked with the current title. A roll may
        /// start only when successCounter is 0 and failureCounter is above 0. Both loaders reset
        /// their own counter to 0 on any exception.
        /// </summary>
        int my_AB_strArr_failureCounter = 0;
        int my_AB_strArr_successCounter = 0;
        /// <summary>
        /// Ticks of timerINFOshow since labelINFO was last shown. Every code path that posts a
        /// message resets it to 0.
        /// </summary>
        int infoShowSeconds = 0;
        /// <summary>
        /// Passed as canDo to update_choujiang_result. True selects the temp columns and mark
        /// state, false selects the plan ones.
        /// </summary>
        bool tempCanDo = false;

        string comboBox_areaTopColor = "";
        string comboBox_areaBottomColor = "";

        string comboBox_rollFormHeight = "";
        string comboBox_rollFormWidth = "";

        string comboBox_rollHeight = "";
        string comboBox_rollInterval = "";
        string toolStripTextBoxColumns = "";
        string toolStripTextBoxLines = "";
        string comboBox_rollLines = "";

        string comboBoxColumns = "";

        string comboBox_titleColor = "";
        string comboBox_titleFont = "";

        /// <summary>
        /// Upper bound on grid columns. The per-column style arrays below have this many slots, so
        /// a layout file asking for more columns throws an index error in initi_rollForm.
        /// </summary>
        static int maxColumns_int = 20;
        string[] comboBox_dgvWith = new string[maxColumns_int];
        string[] comboBox_dgvMode = new string[maxColumns_int];
        string[] comboBox_dvgFont = new string[maxColumns_int];
        string[] comboBox_dgvForeColor = new string[maxColumns_int];
        string[] comboBox_dgvBackColor = new string[maxColumns_int];
        string[] comboBox_dgvValue = new string[maxColumns_int];

        /// <summary>
        /// Raw values from the PLAN section of settings.ini. The checkbox values are compared
        /// against "Checked" and "notChecked", and the operators against "AND" and "OR".
        /// read_extra_condition turns them into the checkBoxPLAN_SQL fragments below.
        /// </summary>
        string checkBoxPLAN01 = "";
        string checkBoxPLAN02 = "";
        string checkBoxPLAN03 = "";
        string checkBoxPLAN04 = "";
        string checkBoxPLAN05 = "";
        string checkBoxPLAN06 = "";
        string comboBoxPLAN_andOR_01 = "";
        string comboBoxPLAN_andOR_02 = "";
        string comboBoxPLAN_andOR_03 = "";
        string comboBoxPLAN_andOR_04 = "";
        string comboBoxPLAN_andOR_05 = "";
        string comboBoxPLAN_andOR_06 = "";

        /// <summary>
        /// WHERE-clause fragments built by read_extra_condition. The pool and success queries
        /// append one only when its matching checkBoxPLAN value is "Checked". Each fragment starts
        /// with a space and its AND or OR operator.
        /// </summary>
        string checkBoxPLAN_SQL01 = "";
        string checkBoxPLAN_SQL02 = "";
        string checkBoxPLAN_SQL03 = "";
        string checkBoxPLAN_SQL04 = "";
        string checkBoxPLAN_SQL05 = "";
        string checkBoxPLAN_SQL06 = "";

        string checkBoxTEMP01 = "";
        string checkBoxTEMP02 = "";
        string checkBoxTEMP03 = "";
        string checkBoxTEMP04 = "";
        string checkBoxTEMP05 = "";
        string checkBoxTEMP06 = "";
        string comboBoxTEMP_andOR_01 = "";
        string comboBoxTEMP_andOR_02 = "";
        string comboBoxTEMP_andOR_03 = "";
        string comboBoxTEMP_andOR_04 = "";
        string comboBoxTEMP_andOR_05 = "";
        string comboBoxTEMP_andOR_06 = "";

        string checkBoxTEMP_SQL01 = "";
        string checkBoxTEMP_SQL02 = "";
        string checkBoxTEMP_SQL03 = "";
        string checkBoxTEMP_SQL04 = "";
        string checkBoxTEMP_SQL05 = "";
        string checkBoxTEMP_SQL06 = "";

        /// <summary>
        /// When equal to "Checked", update_choujiang_result strips leading zeros from the left or
        /// right match value before comparing.
        /// </summary>
        string checkBoxLEFT_several = "";
        string checkBoxRIGHT_several = "";

        /// <summary>
        /// Columns of the choujiang_round row for the current round, copied by
        /// get_everyone_round_data_fromDB. They are all reset to "" first, so a missing row or a
        /// failed query leaves them empty.
        /// </summary>
        string choujiang_round_no1 = "";
        string choujiang_round_planName = "";
        string choujiang_round_planNumber = "";
        string choujiang_round_planDataSheet = "";
        string choujiang_round_planCode = "";
        string choujiang_round_tempName = "";
        string choujiang_round_tempNumber = "";
        string choujiang_round_tempDataSheet = "";
        string choujiang_round_tempCode = "";

        /// <summary>
        /// Data sheet and name of the round being drawn, copied from the round row on every round
        /// switch. saveInfo reads the sheet through dataSheet_str.
        /// </summary>
        string global_plan_temp_dataSheet = "";
        string global_plan_temp_name = "";

        string DATASOURCE_STR004 = "";
        string DATASOURCE_STR005 = "";

        CALBEVIK_COMMON_CLASS ZCC = new CALBEVIK_COMMON_CLASS();

        /// <summary>
        /// Starts as its own field name. In database modes 2 and 3, initi_db replaces it with the
        /// decrypted and decoded registration text, or with the failure marker "非常无法很". start_stop
        /// shows a message when the text contains "非常", "无法", "很" or "剩余", and exits the
        /// application for the first three.
        /// </summary>
        private String ACTIVATION_CODE = "ACTIVATION_CODE";

        bool openSQL = false;

        public rollForm()
        {
            // Must run first so every control referenced below exists.
            InitializeComponent();

            this.TopMost = false;
            // Lets the form's KeyDown handler see keys before any focused control does. The whole
            // window is keyboard driven.
            KeyPreview = true;

            this.Text = this.Text + GlobalVariables.SharedVariable_softwareVER;

            // Reads the identity values. normemex_user_id becomes the suffix of every table name
            // in this form's SQL, so each ID has its own choujiang_people and choujiang_round
            // tables.
            normemex_user_id = tc.GET_CALBEVIK_ID_NAME_VER_LR_RF("ID");
            normemex_user_who = tc.GET_CALBEVIK_ID_NAME_VER_LR_RF("NAME");
            normemex_user_ver = tc.GET_CALBEVIK_ID_NAME_VER_LR_RF("VER");
            normemex_user_LR_mode = tc.GET_CALBEVIK_ID_NAME_VER_LR_RF("LR");
            normemex_user_RF_mode = tc.GET_CALBEVIK_ID_NAME_VER_LR_RF("RF");

            CALBEVIK_JSON_SETTINGS g1 = new CALBEVIK_JSON_SETTINGS();
            // The settings JSON decides the data source. Value "1" takes the stored connection
            // string as is. Values "2" and "3" build it in initi_db. Any other value leaves
            // DATASOURCE_STR empty, so every later query fails into its catch block.
            CALBEVIK_JSON_SETTINGS settings = g1.LOAD_SETTINGS_FROM_JSON(GlobalVariables.getSettingPath());
            if (settings.SETTINGS_WHICH_DATABASE == "1")
            {
                DATASOURCE_STR = settings.SETTINGS_DATABASE;
                openSQL = true;
            }
            else if (settings.SETTINGS_WHICH_DATABASE == "2" || settings.SETTINGS_WHICH_DATABASE == "3")
            {
                if (settings.SETTINGS_WHICH_DATABASE == "3")
                {
                    // In mode 3, openSQL is set only when SETTINGS_CAN_CONN_YUN is neither "1" nor
                    // "2".
                    if (!(settings.SETTINGS_CAN_CONN_YUN == "1" || settings.SETTINGS_CAN_CONN_YUN == "2"))
                    {
                        openSQL = true;
                    }
                }
                else
                {
                    openSQL = true;
                }

                initi_db();

                // After initi_db, the failure marker or the untouched initial value both mean
                // activation did not complete. A message is shown and the process exits before the
                // window opens.
                if (ACTIVATION_CODE == "非常无法很" || ACTIVATION_CODE == "ACTIVATION_CODE")
                {
                    System.Windows.Forms.MessageBox.Show("软件系统异常，请联系软件开发人员！", "温馨提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    Environment.Exit(0);
                }
            }

            // Replaces the version-suffixed text set above with a name read through
            // read_oem_string.
            this.Text = tc.read_oem_string("表格抽签窗口", "表格抽签窗口名称");

            // Headers off, no resizing, read-only and disabled. The grid is display-only, so
            // clicks and keys cannot edit or select cells during a draw.
            dataGridView1.ColumnHeadersVisible = false;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.AllowUserToResizeColumns = false;
            dataGridView1.AllowUserToResizeRows = false;
            dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;

            dataGridView1.ReadOnly = true;
            dataGridView1.Enabled = false;
        }


        /// <summary>
        /// Builds DATASOURCE_STR and the two extra connection strings, and leaves ACTIVATION_CODE
        /// holding either the decoded registration text or "非常无法很". Every step is keyed to the
        /// local registration code. The order matters: the activation code must be decrypted and
        /// decoded before the database fields can be, because their AES key is derived from it.
        /// </summary>
        void initi_db()
        {
            string fullCpuInfo = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GetLocalRegCode();

            CALBEVIK_MD5 md5o = new CALBEVIK_MD5();
            // Hashes the software name plus the local registration code. The hash names a
            // per-machine folder under Program Files and serves as an AES key, with characters 16
            // to 31 of the same hash as the IV. The hash string must therefore be at least 32
            // characters or Substring throws.
            string CALBEVIK_MD5_RESULT222 = md5o.ComputeMD5Hash(GlobalVariables.getSoftwareName() + fullCpuInfo);

            // Continues when the per-machine folder exists or a cloud activation value is set.
            // Otherwise it falls to the final else and records the failure marker.
            if (ZCC.isDirExists(@"C:\Program Files\CALBEVIK" + CALBEVIK_MD5_RESULT222) || !string.IsNullOrWhiteSpace(GlobalVariables.CALBEVIK_YUN_ACTIVATION))
            {
                //激活
                CALBEVIK_JSON_ACTIVATION_CODE g112 = new CALBEVIK_JSON_ACTIVATION_CODE();
                CALBEVIK_JSON_ACTIVATION_CODE json_ACTIVATION_CODE = g112.LOAD_ACTIVATION_CODE_FROM_JSON(@"C:\Program Files\CALBEVIK" + CALBEVIK_MD5_RESULT222 + @"\SETTINGS001.JSON");
                // A non-blank cloud activation value takes precedence over the one stored in
                // SETTINGS001.JSON.
                if (string.IsNullOrWhiteSpace(GlobalVariables.CALBEVIK_YUN_ACTIVATION))
                {
                    ACTIVATION_CODE = json_ACTIVATION_CODE.ACTIVATION_CODE_STR;
                }
                else
                {
                    ACTIVATION_CODE = GlobalVariables.CALBEVIK_YUN_ACTIVATION;
                }

                //3.解密激活码
                CALBEVIK_AES aes_405_111 = new CALBEVIK_AES(CALBEVIK_MD5_RESULT222, CALBEVIK_MD5_RESULT222.Substring(16, 16));
                ACTIVATION_CODE = aes_405_111.AESDecrypt(ACTIVATION_CODE);

                //4.根据激活码来创建设备注册码的MD5值
                string CALBEVIK_MD5_RESULT = md5o.ComputeMD5Hash(ACTIVATION_CODE + fullCpuInfo + GlobalVariables.getSoftwareName());

                //5.授权信息解码
                ACTIVATION_CODE = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_REGISTRATION_INFO(fullCpuInfo, ACTIVATION_CODE);

                // Any of these three substrings in the decoded text counts as a failed activation.
                // The marker is stored and no connection string is built.
                if (ACTIVATION_CODE.Contains("非常") || ACTIVATION_CODE.Contains("无法") || ACTIVATION_CODE.Contains("很"))
                {
                    ACTIVATION_CODE = "非常无法很";
                    return;
                }

                //6.解码数据库链接字符串

                if (GlobalVariables.SharedVariable_whichDatabase == 2)
                {
                    // The branch is chosen by GlobalVariables.SharedVariable_whichDatabase rather
                    // than by the JSON setting read in the constructor. Mode 2 decrypts a single
                    // stored connection string with a key hashed from the folder hash, the
                    // software name and the registration code.
                    CALBEVIK_JSON_DATABASE2 jsonDB2 = new CALBEVIK_JSON_DATABASE2();
                    CALBEVIK_JSON_DATABASE2 json_database2 = jsonDB2.LOAD_DATABASE2_FROM_JSON(@"C:\Program Files\CALBEVIK" + CALBEVIK_MD5_RESULT222 + @"\SETTINGS002.JSON");
                    string ENCODE_RESULT2 = json_database2.DATABASE;
                    string CALBEVIK_MD5_RESULT2 = md5o.ComputeMD5Hash(CALBEVIK_MD5_RESULT222 + GlobalVariables.getSoftwareName() + fullCpuInfo);
                    CALBEVIK_AES aes = new CALBEVIK_AES(CALBEVIK_MD5_RESULT2, CALBEVIK_MD5_RESULT2.Substring(16, 16));
                    DATASOURCE_STR = aes.AESDecrypt(ENCODE_RESULT2);
                }
                else if (GlobalVariables.SharedVariable_whichDatabase == 3)
                {
                    // Cloud credentials are used only when all four are non-blank. Otherwise the
                    // encrypted fields come from SETTINGS003.JSON.
                    if (string.IsNullOrWhiteSpace(GlobalVariables.CALBEVIK_YUN_USER) || string.IsNullOrWhiteSpace(GlobalVariables.CALBEVIK_YUN_PASSWORD) || string.IsNullOrWhiteSpace(GlobalVariables.CALBEVIK_YUN_SERVER) || string.IsNullOrWhiteSpace(GlobalVariables.CALBEVIK_YUN_DATABASE))
                    {
                        CALBEVIK_JSON_DATABASE jsonDB = new CALBEVIK_JSON_DATABASE();
                        CALBEVIK_JSON_DATABASE json_database = jsonDB.LOAD_DATABASE_FROM_JSON(@"C:\Program Files\CALBEVIK" + CALBEVIK_MD5_RESULT222 + @"\SETTINGS003.JSON");
                        string DATABASE_SERVER = json_database.DATABASE_SERVER;
                        string DATABASE_USER = json_database.DATABASE_USER;
                        string DATABASE_PWD = json_database.DATABASE_PWD;
                        string DATABASE_DB = json_database.DATABASE_DB;
                        // This key comes from CALBEVIK_MD5_RESULT, which hashes the decrypted
                        // activation code. The database fields therefore decode only after
                        // activation has succeeded.
                        CALBEVIK_AES aes = new CALBEVIK_AES(CALBEVIK_MD5_RESULT, CALBEVIK_MD5_RESULT.Substring(16, 16));
                        // Each field is AES-decrypted and then passed through
                        // GET_CALBEVIK_DATABASECONN_INFO with the same registration value. Both
                        // steps are needed, in this order.
                        DATABASE_SERVER = aes.AESDecrypt(DATABASE_SERVER);
                        DATABASE_USER = aes.AESDecrypt(DATABASE_USER);
                        DATABASE_PWD = aes.AESDecrypt(DATABASE_PWD);
                        DATABASE_DB = aes.AESDecrypt(DATABASE_DB);
                        DATABASE_SERVER = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(fullCpuInfo, DATABASE_SERVER);
                        DATABASE_USER = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(fullCpuInfo, DATABASE_USER);
                        DATABASE_PWD = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(fullCpuInfo, DATABASE_PWD);
                        DATABASE_DB = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(fullCpuInfo, DATABASE_DB);

                        // Joins the four decoded parts, for example server = S; uid = U; pwd =P;
                        // database = D;.
                        DATASOURCE_STR = "server = " + DATABASE_SERVER + "; uid = " + DATABASE_USER + "; pwd =" + DATABASE_PWD + "; database = " + DATABASE_DB + ";";
                    }
                    else
                    {
                        string DATABASE_SERVER = GlobalVariables.CALBEVIK_YUN_SERVER;
                        string DATABASE_USER = GlobalVariables.CALBEVIK_YUN_USER;
                        string DATABASE_PWD = GlobalVariables.CALBEVIK_YUN_PASSWORD;
                        string DATABASE_DB = GlobalVariables.CALBEVIK_YUN_DATABASE;
                        CALBEVIK_AES aes = new CALBEVIK_AES(CALBEVIK_MD5_RESULT, CALBEVIK_MD5_RESULT.Substring(16, 16));
                        DATABASE_SERVER = aes.AESDecrypt(DATABASE_SERVER);
                        DATABASE_USER = aes.AESDecrypt(DATABASE_USER);
                        DATABASE_PWD = aes.AESDecrypt(DATABASE_PWD);
                        DATABASE_DB = aes.AESDecrypt(DATABASE_DB);
                        DATABASE_SERVER = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(fullCpuInfo, DATABASE_SERVER);
                        DATABASE_USER = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(fullCpuInfo, DATABASE_USER);
                        DATABASE_PWD = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(fullCpuInfo, DATABASE_PWD);
                        DATABASE_DB = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(fullCpuInfo, DATABASE_DB);

                        DATASOURCE_STR = "server = " + DATABASE_SERVER + "; uid = " + DATABASE_USER + "; pwd =" + DATABASE_PWD + "; database = " + DATABASE_DB + ";";
                    }
                }

                //解码数据库链接字符串，颁奖程序
                CALBEVIK_JSON_DATABASE jsonDB004 = new CALBEVIK_JSON_DATABASE();
                // The SETTINGS004 and SETTINGS005 connection strings are decoded in every
                // activated mode, the same way as mode 3, and stored in DATASOURCE_STR004 and
                // DATASOURCE_STR005.
                CALBEVIK_JSON_DATABASE json_database004 = jsonDB004.LOAD_DATABASE_FROM_JSON(@"C:\Program Files\CALBEVIK" + CALBEVIK_MD5_RESULT222 + @"\SETTINGS004.JSON");
                string DATABASE_SERVER004 = json_database004.DATABASE_SERVER;
                string DATABASE_USER004 = json_database004.DATABASE_USER;
                string DATABASE_PWD004 = json_database004.DATABASE_PWD;
                string DATABASE_DB004 = json_database004.DATABASE_DB;
                CALBEVIK_AES aes004 = new CALBEVIK_AES(CALBEVIK_MD5_RESULT, CALBEVIK_MD5_RESULT.Substring(16, 16));
                DATABASE_SERVER004 = aes004.AESDecrypt(DATABASE_SERVER004);
                DATABASE_USER004 = aes004.AESDecrypt(DATABASE_USER004);
                DATABASE_PWD004 = aes004.AESDecrypt(DATABASE_PWD004);
                DATABASE_DB004 = aes004.AESDecrypt(DATABASE_DB004);
                DATABASE_SERVER004 = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(fullCpuInfo, DATABASE_SERVER004);
                DATABASE_USER004 = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(fullCpuInfo, DATABASE_USER004);
                DATABASE_PWD004 = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(fullCpuInfo, DATABASE_PWD004);
                DATABASE_DB004 = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(fullCpuInfo, DATABASE_DB004);

                DATASOURCE_STR004 = "server = " + DATABASE_SERVER004 + "; uid = " + DATABASE_USER004 + "; pwd =" + DATABASE_PWD004 + "; database = " + DATABASE_DB004 + ";";

                //解码数据库链接字符串，表格程序
                CALBEVIK_JSON_DATABASE jsonDB005 = new CALBEVIK_JSON_DATABASE();
                CALBEVIK_JSON_DATABASE json_database005 = jsonDB005.LOAD_DATABASE_FROM_JSON(@"C:\Program Files\CALBEVIK" + CALBEVIK_MD5_RESULT222 + @"\SETTINGS005.JSON");
                string DATABASE_SERVER005 = json_database005.DATABASE_SERVER;
                string DATABASE_USER005 = json_database005.DATABASE_USER;
                string DATABASE_PWD005 = json_database005.DATABASE_PWD;
                string DATABASE_DB005 = json_database005.DATABASE_DB;
                CALBEVIK_AES aes005 = new CALBEVIK_AES(CALBEVIK_MD5_RESULT, CALBEVIK_MD5_RESULT.Substring(16, 16));
                DATABASE_SERVER005 = aes005.AESDecrypt(DATABASE_SERVER005);
                DATABASE_USER005 = aes005.AESDecrypt(DATABASE_USER005);
                DATABASE_PWD005 = aes005.AESDecrypt(DATABASE_PWD005);
                DATABASE_DB005 = aes005.AESDecrypt(DATABASE_DB005);
                DATABASE_SERVER005 = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(fullCpuInfo, DATABASE_SERVER005);
                DATABASE_USER005 = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(fullCpuInfo, DATABASE_USER005);
                DATABASE_PWD005 = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(fullCpuInfo, DATABASE_PWD005);
                DATABASE_DB005 = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(fullCpuInfo, DATABASE_DB005);

                DATASOURCE_STR005 = "server = " + DATABASE_SERVER005 + "; uid = " + DATABASE_USER005 + "; pwd =" + DATABASE_PWD005 + "; database = " + DATABASE_DB005 + ";";
            }
            else
            {
                // No activation source was found. The constructor sees this marker and exits.
                ACTIVATION_CODE = "非常无法很";
                return;
            }
        }
        /// <summary>
        /// Single dispatcher for the window's shortcuts. e.Handled is set for every key, handled or
        /// not.
        /// </summary>
        private void rollForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape closes only when neither a roll nor an autosave countdown is in progress,
                // so a drawn result cannot be abandoned mid-roll or just before it is saved.
                if (timer1.Enabled == false && timerAUTOsave.Enabled == false)
                {
                    this.Close();
                }
            }
            else if (e.KeyCode == Keys.S)
            {
                // The settings dialog is modal. Its changes reach this window only after U reloads
                // settings or an arrow key reloads a round.
                setRollForm setRollForm1 = new setRollForm();
                setRollForm1.ShowDialog();
            }
            else if (e.KeyCode == Keys.U)
            {
                // U reloads settings.ini and jumps back to round 1. Any unsaved grid result is
                // discarded. Like the arrows, it is ignored while a roll is running.
                if (timer1.Enabled == false)
                {
                    my_settings_initi();
                }
            }
            else if (e.KeyCode == Keys.Space)
            {
                // Space toggles between starting and stopping a roll. start_stop works out which
                // one applies from timer1.
                start_stop();
            }
            else if (e.KeyCode == Keys.L)
            {
            }
            else if (e.KeyCode == Keys.N)
            {
                // N saves the grid to the database. saveInfo itself refuses while a roll runs or
                // when the grid is empty.
                saveInfo();
            }
            else if (e.KeyCode == Keys.Left)
            {
                leftArrow();
            }
            else if (e.KeyCode == Keys.Right)
            {
                rightArrow();
            }
            else if (e.KeyCode == Keys.F1)
            {
                helpForm helpForm1 = new helpForm();
                helpForm1.ShowDialog();
            }

            // Set for every key, so keys with no branch here, such as L, are swallowed as well.
            e.Handled = true;
        }

        /// <summary>
        /// Loads settings.ini and jumps to round 1. It resets the counters, rebuilds the sound
        /// players and condition fragments, and then loads round 1 the same way the arrow keys load
        /// a round. When planNumber is below 1, it blanks the title, which makes start_stop refuse
        /// to roll.
        /// </summary>
        private void my_settings_initi()
        {
            need_count = 0;
            my_AB_strArr_successCounter = 0;
            my_AB_strArr_failureCounter = 0;

            tc.write_ini_by_sectionKeyValueFilePath("系统固定参数", "支持最大抽签池", myStrArrAB_MAX.ToString(), Application.StartupPath + @"\settings\settings.ini");
            // Every value below comes from the CHOUJIANG section of settings.ini next to the
            // executable. A missing key leaves whatever the read call returns for it.
            uiComboBox_showMode = tc.read_ini_by_sectionKeyFilePath("CHOUJIANG", "uiComboBox_showMode", 1000, Application.StartupPath + @"\settings\settings.ini");
            uiComboBox_left_right_space = tc.read_ini_by_sectionKeyFilePath("CHOUJIANG", "uiComboBox_left_right_space", 1000, Application.StartupPath + @"\settings\settings.ini");
            uiComboBox_group_space = tc.read_ini_by_sectionKeyFilePath("CHOUJIANG", "uiComboBox_group_space", 1000, Application.StartupPath + @"\settings\settings.ini");
            uiComboBox_planNumber = tc.read_ini_by_sectionKeyFilePath("CHOUJIANG", "uiComboBox_planNumber", 1000, Application.StartupPath + @"\settings\settings.ini");
            uiComboBox_tempNumber = tc.read_ini_by_sectionKeyFilePath("CHOUJIANG", "uiComboBox_tempNumber", 1000, Application.StartupPath + @"\settings\settings.ini");
            uiTextBox_theme = tc.read_ini_by_sectionKeyFilePath("CHOUJIANG", "uiTextBox_theme", 1000, Application.StartupPath + @"\settings\settings.ini");
            uiTextBox_bg_pic = tc.read_ini_by_sectionKeyFilePath("CHOUJIANG", "uiTextBox_bg_pic", 1000, Application.StartupPath + @"\settings\settings.ini");
            uiComboBox_playMusic = tc.read_ini_by_sectionKeyFilePath("CHOUJIANG", "uiComboBox_playMusic", 1000, Application.StartupPath + @"\settings\settings.ini");
            uiComboBox_stopMusic = tc.read_ini_by_sectionKeyFilePath("CHOUJIANG", "uiComboBox_stopMusic", 1000, Application.StartupPath + @"\settings\settings.ini");
            uiComboBox_result_saveMode = tc.read_ini_by_sectionKeyFilePath("CHOUJIANG", "uiComboBox_result_saveMode", 1000, Application.StartupPath + @"\settings\settings.ini");
            uiComboBox_updateSettings_noticeMode = tc.read_ini_by_sectionKeyFilePath("CHOUJIANG", "uiComboBox_updateSettings_noticeMode", 1000, Application.StartupPath + @"\settings\settings.ini");
            uiSwitch_bg_music = tc.read_ini_by_sectionKeyFilePath("CHOUJIANG", "uiSwitch_bg_music", 1000, Application.StartupPath + @"\settings\settings.ini");
            uiSwitch_bg_music_PlayLooping = tc.read_ini_by_sectionKeyFilePath("CHOUJIANG", "uiSwitch_bg_music_PlayLooping", 1000, Application.StartupPath + @"\settings\settings.ini");
            uiSwitch_bg_pic = tc.read_ini_by_sectionKeyFilePath("CHOUJIANG", "uiSwitch_bg_pic", 1000, Application.StartupPath + @"\settings\settings.ini");
            uiComboBox_plan_L = tc.read_ini_by_sectionKeyFilePath("CHOUJIANG", "uiComboBox_plan_L", 1000, Application.StartupPath + @"\settings\settings.ini");
            uiComboBox_plan_R = tc.read_ini_by_sectionKeyFilePath("CHOUJIANG", "uiComboBox_plan_R", 1000, Application.StartupPath + @"\settings\settings.ini");
            uiComboBox_plan_123 = tc.read_ini_by_sectionKeyFilePath("CHOUJIANG", "uiComboBox_plan_123", 1000, Application.StartupPath + @"\settings\settings.ini");
            uiComboBox_temp_L = tc.read_ini_by_sectionKeyFilePath("CHOUJIANG", "uiComboBox_temp_L", 1000, Application.StartupPath + @"\settings\settings.ini");
            uiComboBox_temp_R = tc.read_ini_by_sectionKeyFilePath("CHOUJIANG", "uiComboBox_temp_R", 1000, Application.StartupPath + @"\settings\settings.ini");
            uiComboBox_temp_123 = tc.read_ini_by_sectionKeyFilePath("CHOUJIANG", "uiComboBox_temp_123", 1000, Application.StartupPath + @"\settings\settings.ini");
            uiComboBox_bg_music = tc.read_ini_by_sectionKeyFilePath("CHOUJIANG", "uiComboBox_bg_music", 1000, Application.StartupPath + @"\settings\settings.ini");

            // Turns the display labels into column suffixes. The pool and update queries append
            // these suffixes to "choujiang_people" to name the columns they match on.
            uiComboBox_plan_L = get_L_R_value(uiComboBox_plan_L);
            uiComboBox_plan_R = get_L_R_value(uiComboBox_plan_R);
            uiComboBox_temp_L = get_L_R_value(uiComboBox_temp_L);
            uiComboBox_temp_R = get_L_R_value(uiComboBox_temp_R);

            // The wav files are looked up under the current directory in wavs\start and wavs\stop.
            // A bad file name shows up only when start_stop plays it and falls back to a default.
            roll_music = new System.Media.SoundPlayer(Directory.GetCurrentDirectory() + @"\wavs\start\" + uiComboBox_playMusic);
            stop_music = new System.Media.SoundPlayer(Directory.GetCurrentDirectory() + @"\wavs\stop\" + uiComboBox_stopMusic);
            // Builds the PLAN and TEMP SQL fragments once here. Edits to settings.ini need U or a
            // restart to affect the pool queries.
            read_extra_condition();

            if (tc.get_int_by_str(uiComboBox_planNumber) >= 1)
            {
                draw_round = 1;
                // Shows round and total as two-digit values. For example, round 1 of 5 reads
                // "01/05".
                label_NO.Text = draw_round.ToString().PadLeft(2, '0') + "/" + uiComboBox_planNumber.PadLeft(2, '0');
                // Round data is fetched before initi_rollForm here, while the arrow keys do it
                // after. Both orders set draw_round before initi_rollForm reads its layout file.
                get_everyone_round_data_fromDB(draw_round);
                label_title.Text = choujiang_round_planName;
                initi_rollForm();

                need_count = tc.get_int_by_str(choujiang_round_planNumber);
                // Clamped to grid capacity. For example, a round asking for 20 winners on a 3-row,
                // 4-column grid draws 12, or 6 in mode "3".
                if (need_count > max_need_count)
                    need_count = max_need_count;

                global_plan_temp_dataSheet = choujiang_round_planDataSheet;
                global_plan_temp_name = choujiang_round_planName;
                // Rows already marked with this round's name mean the round was saved earlier.
                // They are displayed, and no pool is loaded, so start_stop will refuse to draw the
                // round again.
                get_success_AB_strArr(DATASOURCE_STR, "plan", choujiang_round_planDataSheet, choujiang_round_planName);
                if (my_AB_strArr_successCounter == 0)
                {
                    get_failure_AB_strArr(DATASOURCE_STR, "plan", choujiang_round_planDataSheet);
                }
                else
                {
                    need_count = my_AB_strArr_successCounter;
                    showResult();
                }

                // Cancels a countdown left from the previous round, so the old grid is not saved
                // against the new round.
                if (timerAUTOsave.Enabled == true)
                {
                    autoSAVE_count = 0;
                    timerAUTOsave.Enabled = false;
                }
            }
            else
            {
                label_title.Text = "";
                return;
            }

        }

        /// <summary>
        /// On Space. It first shows the activation notice, if any. If a roll is running, it stops
        /// it and fixes the result. Otherwise it checks that a new roll is allowed and starts the
        /// timer.
        /// </summary>
        void start_stop()
        {
            // Failure markers show the decoded message and ask the application to exit. A "剩余"
            // text is only shown, and the roll proceeds.
            if (ACTIVATION_CODE.Contains("非常") || ACTIVATION_CODE.Contains("无法") || ACTIVATION_CODE.Contains("很"))
            {
                CALBEVIK_MESSAGE_BOX zz = new CALBEVIK_MESSAGE_BOX();
                zz.messageBoxInfo = ACTIVATION_CODE;
                zz.ShowDialog();
                Application.Exit();
            }
            else if (ACTIVATION_CODE.Contains("剩余"))
            {
                CALBEVIK_MESSAGE_BOX zz = new CALBEVIK_MESSAGE_BOX();
                zz.messageBoxInfo = ACTIVATION_CODE;
                zz.ShowDialog();
            }

            // Stopping a roll. The stop sound plays, with a default file if the configured one
            // throws; an exception from the default file is not caught.
            if (timer1.Enabled == true)
            {
                roll_music.Stop();

                try
                {
                    stop_music.Play();
                }
                catch
                {
                    stop_music = new System.Media.SoundPlayer(Directory.GetCurrentDirectory() + @"\wavs\wavs\default_stop.wav");
                    stop_music.Play();
                }

                timer1.Enabled = false;
                lastRoll_false = true;
                // One last shuffle after the timer stops. This frame is the result, since the grid
                // then stays as drawn until it is saved.
                roll_gridDataView();

                // In automatic mode, timerAUTOsave counts three 1000 ms ticks before calling
                // saveInfo, which leaves a short pause on the result.
                if (uiComboBox_result_saveMode == "自动保存")
                {
                    timerAUTOsave.Enabled = true;
                }
            }
            else
            {
                // A non-empty top-left cell means a result is on screen, and an empty title means
                // no round is loaded. Either blocks a new roll until the round is reloaded.
                if (read_dataGridViewNI(dataGridView1, 0, 0) != "" || label_title.Text.Trim() == "")
                {
                    return;
                }

                // Refuses to start when the round asks for no winners, when it was already saved,
                // or when the pool is empty. Each case posts a message that timerINFOshow hides
                // after about 5 seconds.
                if (need_count == 0)
                {
                    labelINFO.Text = tc.getRunTimeLog("需要抽中的need_count==0，无效开始！");
                    labelINFO.Visible = true;
                    timerINFOshow.Enabled = true;
                    infoShowSeconds = 0;
                    return;
                }

                if (my_AB_strArr_successCounter != 0)
                {
                    labelINFO.Text = tc.getRunTimeLog("参与抽奖的my_AB_strArr_successCounter!= 0，无效开始！");
                    labelINFO.Visible = true;
                    timerINFOshow.Enabled = true;
                    infoShowSeconds = 0;
                    return;
                }

                if (my_AB_strArr_failureCounter <= 0)
                {
                    labelINFO.Text = tc.getRunTimeLog("参与抽奖的 if (my_AB_strArr_failureCounter <= 0，无效开始！");
                    labelINFO.Visible = true;
                    timerINFOshow.Enabled = true;
                    infoShowSeconds = 0;
                    return;
                }

                // Never draws more than the pool holds. For example, 12 requested from 7
                // candidates draws 7.
                if (need_count > my_AB_strArr_failureCounter)
                {
                    need_count = my_AB_strArr_failureCounter;
                }

                // Loops the roll sound, falling back to a default file if the configured one
                // throws.
                try
                {
                    roll_music.PlayLooping();
                }
                catch
                {
                    roll_music = new System.Media.SoundPlayer(Directory.GetCurrentDirectory() + @"\wavs\wavs\default_start.wav");
                    roll_music.PlayLooping();
                }

                // From here timer1_Tick reshuffles and redraws the grid every
                // comboBox_rollInterval milliseconds until Space is pressed again.
                timer1.Enabled = true;
            }
        }

        void leftArrow()
        {
            // Drops the underline that saveInfo adds after a successful save, since the round on
            // screen is about to change.
            label_title.Font = new System.Drawing.Font(label_title.Font, FontStyle.Bold);

            // Round switching is blocked while a roll runs.
            if (timer1.Enabled == true)
            {
                return;
            }

            int count_int = tc.get_int_by_str(uiComboBox_planNumber);

            if (count_int == 0)
            {
                return;
            }

            // Wraps backwards. For example, with 5 rounds, going left from round 1 lands on round
            // 5.
            draw_round = draw_round - 1;
            if (draw_round <= 0)
            {
                draw_round = count_int;
            }

            label_NO.Text = draw_round.ToString().PadLeft(2, '0') + "/" + uiComboBox_planNumber.PadLeft(2, '0');
            // Rebuilds layout and grid for the new draw_round first, so max_need_count is current
            // before need_count is clamped.
            initi_rollForm();

            get_everyone_round_data_fromDB(draw_round);
            label_title.Text = choujiang_round_planName;

            // Same clamp and loading sequence as in my_settings_initi. The saved result is shown
            // if one exists, otherwise the undrawn pool is loaded.
            need_count = tc.get_int_by_str(choujiang_round_planNumber);
            if (need_count > max_need_count)
                need_count = max_need_count;

            global_plan_temp_dataSheet = choujiang_round_planDataSheet;
            global_plan_temp_name = choujiang_round_planName;
            get_success_AB_strArr(DATASOURCE_STR, "plan", choujiang_round_planDataSheet, choujiang_round_planName);
            if (my_AB_strArr_successCounter == 0)
            {
                get_failure_AB_strArr(DATASOURCE_STR, "plan", choujiang_round_planDataSheet);
            }
            else
            {
                need_count = my_AB_strArr_successCounter;
                showResult();
            }

            // Cancels any pending automatic save from the round being left.
            if (timerAUTOsave.Enabled == true)
            {
                autoSAVE_count = 0;
                timerAUTOsave.Enabled = false;
            }
        }

        /// <summary>
        /// Mirror of leftArrow that moves forward. For example, with 5 rounds, going right from
        /// round 5 returns to round 1.
        /// </summary>
        void rightArrow()
        {
            label_title.Font = new System.Drawing.Font(label_title.Font, FontStyle.Bold);

            if (timer1.Enabled == true)
            {
                return;
            }

            int count_int = tc.get_int_by_str(uiComboBox_planNumber);
            if (count_int == 0)
            {
                return;
            }

            draw_round = draw_round + 1;
            if (draw_round > count_int)
            {
                draw_round = 1;
            }

            label_NO.Text = draw_round.ToString().PadLeft(2, '0') + "/" + uiComboBox_planNumber.PadLeft(2, '0');
            initi_rollForm();

            get_everyone_round_data_fromDB(draw_round);
            label_title.Text = choujiang_round_planName;

            need_count = tc.get_int_by_str(choujiang_round_planNumber);
            if (need_count > max_need_count)
                need_count = max_need_count;

            global_plan_temp_dataSheet = choujiang_round_planDataSheet;
            global_plan_temp_name = choujiang_round_planName;
            get_success_AB_strArr(DATASOURCE_STR, "plan", choujiang_round_planDataSheet, choujiang_round_planName);
            if (my_AB_strArr_successCounter == 0)
            {
                get_failure_AB_strArr(DATASOURCE_STR, "plan", choujiang_round_planDataSheet);
            }
            else
            {
                need_count = my_AB_strArr_successCounter;
                showResult();
            }

            if (timerAUTOsave.Enabled == true)
            {
                autoSAVE_count = 0;
                timerAUTOsave.Enabled = false;
            }
        }

        /// <summary>
        /// Applies the layout of rollFormSettings&lt;draw_round&gt;.ini: window size, colours,
        /// title font and placement, grid height, roll interval, and a freshly built empty grid
        /// with per-column widths, alignment, font and colours. int.Parse is used without a guard,
        /// so a missing or non-numeric size, interval, column or line count throws out of this
        /// method.
        /// </summary>
        void initi_rollForm()
        {
            normemex_ini500 ini_from = new normemex_ini500(Application.StartupPath + @"\settings\rollFormSettings\rollFormSettings" + draw_round.ToString() + ".ini");
            comboBox_areaTopColor = ini_from.IniReadValue("rollFormSettings", "comboBox_areaTopColor");
            comboBox_areaBottomColor = ini_from.IniReadValue("rollFormSettings", "comboBox_areaBottomColor");

            comboBox_rollFormHeight = ini_from.IniReadValue("rollFormSettings", "comboBox_rollFormHeight");
            comboBox_rollFormWidth = ini_from.IniReadValue("rollFormSettings", "comboBox_rollFormWidth");

            comboBox_rollHeight = ini_from.IniReadValue("rollFormSettings", "comboBox_rollHeight");
            comboBox_rollInterval = ini_from.IniReadValue("rollFormSettings", "comboBox_rollInterval");
            // Columns and lines are each read twice under different field names, from the same
            // keys.
            toolStripTextBoxColumns = ini_from.IniReadValue("rollFormSettings", "comboBoxColumns");
            toolStripTextBoxLines = ini_from.IniReadValue("rollFormSettings", "comboBox_rollLines");
            comboBox_rollLines = ini_from.IniReadValue("rollFormSettings", "comboBox_rollLines");

            comboBoxColumns = ini_from.IniReadValue("rollFormSettings", "comboBoxColumns");

            comboBox_titleColor = ini_from.IniReadValue("rollFormSettings", "comboBox_titleColor");
            comboBox_titleFont = ini_from.IniReadValue("rollFormSettings", "comboBox_titleFont");

            // Reads the per-column sections ColumnNo0, ColumnNo1 and so on. A column count above
            // maxColumns_int overruns the style arrays.
            for (int i = 0; i < int.Parse(toolStripTextBoxColumns); i++)
            {
                comboBox_dgvWith[i] = ini_from.IniReadValue("ColumnNo" + i.ToString(), "comboBox_dgvWith");
                comboBox_dgvMode[i] = ini_from.IniReadValue("ColumnNo" + i.ToString(), "comboBox_dgvMode");

                comboBox_dvgFont[i] = ini_from.IniReadValue("ColumnNo" + i.ToString(), "comboBox_dvgFont");
                comboBox_dgvForeColor[i] = ini_from.IniReadValue("ColumnNo" + i.ToString(), "comboBox_dgvForeColor");
                comboBox_dgvBackColor[i] = ini_from.IniReadValue("ColumnNo" + i.ToString(), "comboBox_dgvBackColor");
                comboBox_dgvValue[i] = ini_from.IniReadValue("ColumnNo" + i.ToString(), "comboBox_dgvValue");
            }

            this.Width = int.Parse(comboBox_rollFormWidth);
            this.Height = int.Parse(comboBox_rollFormHeight);

            // The title font is stored as text and converted with a FontConverter. A string the
            // converter cannot parse throws here.
            label_title.Font = (Font)fc.ConvertFromString(comboBox_titleFont);

            // These helpers fall back to yellow on a malformed colour. The per-column colours
            // further down have no fallback.
            setControlForeColor(label_title, comboBox_titleColor);
            setControlBackColor(this, comboBox_areaTopColor);
            setDataGridViewBackgroundColor(dataGridView1, comboBox_areaBottomColor);

            dataGridView1.Height = int.Parse(comboBox_rollHeight);

            // Centres the title horizontally and vertically within the area above the grid. With
            // the designer sizes (949 by 531, grid height 275, label 516 by 72), x = 474 - 258 =
            // 216 and y = 128 - 36 = 92.
            int xx1 = this.Width / 2 - label_title.Width / 2;
            int yy1 = (this.Height - dataGridView1.Height) / 2 - label_title.Height / 2;
            label_title.Location = new Point(xx1, yy1);
            label_NO.Text = draw_round.ToString().PadLeft(2, '0') + "/" + uiComboBox_planNumber.PadLeft(2, '0');
            // Places the round counter at the right edge and the info line at the left edge, both
            // just above the grid. For example, y = 531 - 275 - 12 = 244.
            int xx2 = this.Width - label_NO.Width;
            int yy2 = this.Height - dataGridView1.Height - label_NO.Height;
            label_NO.Location = new Point(xx2, yy2);

            int yy3 = this.Height - dataGridView1.Height - labelINFO.Height;
            labelINFO.Location = new Point(0, yy3);

            // Roll speed for timer1. WinForms rejects an interval below 1.
            timer1.Interval = int.Parse(comboBox_rollInterval);


            // Clears columns and then rows, so the grid is rebuilt from nothing for each round.
            dataGridView1.Columns.Clear();
            dataGridView1.Rows.Clear();


            for (int i = 0; i < int.Parse(toolStripTextBoxColumns); i++)
            {
                dataGridView1.Columns.Add(i.ToString(), "测试第" + (i + 1).ToString() + "列");
            }

            // Every cell starts as "". start_stop and saveInfo read an empty top-left cell as "no
            // result on screen".
            int m = 0;
            for (int i = 0; i < int.Parse(toolStripTextBoxLines); i++)
            {
                m = dataGridView1.Rows.Add();

                for (int j = 0; j < int.Parse(toolStripTextBoxColumns); j++)
                {
                    dataGridView1.Rows[m].Cells[j].Value = "";
                }
            }

            // Each winner takes one cell, or two adjacent cells in mode "3". For example, 3 lines
            // by 4 columns gives 12, or 6 pairs.
            max_need_count = tc.get_int_by_str(toolStripTextBoxLines) * tc.get_int_by_str(toolStripTextBoxColumns);

            if (uiComboBox_plan_123 == "3")
            {
                max_need_count = max_need_count / 2;
            }


            dataGridView1.AllowUserToAddRows = false;

            for (int i = 0; i < int.Parse(toolStripTextBoxColumns); i++)
            {
                dataGridView1.Columns[i].Width = int.Parse(comboBox_dgvWith[i]);

                // Alignment values other than these six keep the grid's default alignment.
                if (comboBox_dgvMode[i] == "MiddleRight")
                    dataGridView1.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                else if (comboBox_dgvMode[i] == "MiddleLeft")
                    dataGridView1.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                else if (comboBox_dgvMode[i] == "MiddleCenter")
                    dataGridView1.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                else if (comboBox_dgvMode[i] == "BottomRight")
                    dataGridView1.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                else if (comboBox_dgvMode[i] == "BottomLeft")
                    dataGridView1.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomLeft;
                else if (comboBox_dgvMode[i] == "BottomCenter")
                    dataGridView1.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomCenter;

                dataGridView1.Columns[i].DefaultCellStyle.Font = (Font)fc.ConvertFromString(comboBox_dvgFont[i]);
                // Colour strings are read as three 3-digit numbers at offsets 4, 8 and 12. A value
                // shaped like RGB(255,128,000) gives 255, 128, 0. A shorter or differently shaped
                // string throws.
                dataGridView1.Columns[i].DefaultCellStyle.ForeColor = Color.FromArgb(int.Parse(comboBox_dgvForeColor[i].Substring(4, 3)), int.Parse(comboBox_dgvForeColor[i].Substring(8, 3)), int.Parse(comboBox_dgvForeColor[i].Substring(12, 3)));
                dataGridView1.Columns[i].DefaultCellStyle.BackColor = Color.FromArgb(int.Parse(comboBox_dgvBackColor[i].Substring(4, 3)), int.Parse(comboBox_dgvBackColor[i].Substring(8, 3)), int.Parse(comboBox_dgvBackColor[i].Substring(12, 3)));
            }

            dataGridView1.ClearSelection();

        }

        /// <summary>
        /// Parses the same 3-digit RGB layout as the column colours. Any failure, such as a short
        /// string, a non-number or a component above 255, falls back to yellow (255, 255, 0). The
        /// two helpers below work the same way for the grid background and a control's back colour.
        /// </summary>
        void setControlForeColor(Control c, string s)
        {
            try
            {
                c.ForeColor = Color.FromArgb(int.Parse(s.Substring(4, 3)), int.Parse(s.Substring(8, 3)), int.Parse(s.Substring(12, 3)));
            }
            catch
            {
                c.ForeColor = Color.FromArgb(255, 255, 0);
            }
        }

        void setDataGridViewBackgroundColor(DataGridView c, string s)
        {
            try
            {
                c.BackgroundColor = Color.FromArgb(int.Parse(s.Substring(4, 3)), int.Parse(s.Substring(8, 3)), int.Parse(s.Substring(12, 3)));
            }
            catch
            {
                c.BackgroundColor = Color.FromArgb(255, 255, 0);
            }
        }

        void setControlBackColor(Control c, string s)
        {
            try
            {
                c.BackColor = Color.FromArgb(int.Parse(s.Substring(4, 3)), int.Parse(s.Substring(8, 3)), int.Parse(s.Substring(12, 3)));
            }
            catch
            {
                c.BackColor = Color.FromArgb(255, 255, 0);
            }
        }

        /// <summary>
        /// One animation frame for each timer tick while a roll runs.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            roll_gridDataView();
        }

        /// <summary>
        /// Reshuffles the entire undrawn pool and writes the first need_count entries into the grid
        /// in row-major order. After the final call from start_stop, the cells shown are the
        /// winners that saveInfo later writes back.
        /// </summary>
        void roll_gridDataView()
        {
            // Shuffles in place. The failure count is at least need_count here, because start_stop
            // clamped it, so every written entry holds a real pool value.
            set_arrStr_random(myStrArrA, myStrArrB, my_AB_strArr_failureCounter);

            // Any exception while filling is swallowed, and the cells not yet written keep their
            // earlier values.
            try
            {
                int arr_index = 0;
                for (int i = 0; i < int.Parse(toolStripTextBoxLines); i++)
                {
                    for (int j = 0; j < int.Parse(toolStripTextBoxColumns); j++)
                    {
                        // Mode "1" shows only left values and mode "2" only right values, one per
                        // cell. Mode "3" writes each winner as a left-right pair into columns j
                        // and j+1 for even j. For example, 2 rows by 4 columns with need 3 fills
                        // pairs at (0,0-1), (0,2-3) and (1,0-1).
                        if (uiComboBox_plan_123 == "1")
                        {
                            dataGridView1.Rows[i].Cells[j].Value = myStrArrA[arr_index];
                            arr_index = arr_index + 1;
                        }
                        else if (uiComboBox_plan_123 == "2")
                        {
                            dataGridView1.Rows[i].Cells[j].Value = myStrArrB[arr_index];
                            arr_index = arr_index + 1;
                        }
                        else if (uiComboBox_plan_123 == "3")
                        {
                            if (j % 2 == 0)
                            {
                                dataGridView1.Rows[i].Cells[j].Value = myStrArrA[arr_index];
                                dataGridView1.Rows[i].Cells[j + 1].Value = myStrArrB[arr_index];
                                arr_index = arr_index + 1;
                            }
                        }
                        // Stops once need_count winners are placed. For example, with need 5 on a
                        // 2-by-4 grid in mode "1", it fills row 0 and the first cell of row 1.
                        if (arr_index >= need_count)
                            break;
                    }

                    if (arr_index >= need_count)
                        break;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Maps the display labels stored in settings.ini to the column suffixes used in SQL. For
        /// example, "姓名" becomes "_name", naming the column choujiang_people_name. Any unrecognised
        /// label maps to "_contact1".
        /// </summary>
        string get_L_R_value(string temp_c)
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
            else if (temp_c == "姓名")
            {
                return "_name";
            }
            else if (temp_c == "公司/部门")
            {
                return "_department";
            }
            else if (temp_c == "手机1")
            {
                return "_contact1";
            }
            else
            {
                return "_contact1";
            }
        }

        //获取某个字段

        string get_something_by_condi(string db_conn, string sql_str, string result_str)
        {
            // Runs sql_str and returns the result_str column of the last row returned. With no
            // rows it returns null. On any exception it returns a fixed fallback string.
            SqlConnection conn = new SqlConnection(db_conn);
            SqlDataAdapter sda = new SqlDataAdapter(sql_str, conn);
            try
            {
                conn.Open();
                DataSet ds = new DataSet();
                sda.Fill(ds);

                string[] tempstrArr = new string[1];
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    tempstrArr[0] = dr[result_str].ToString();
                }
                conn.Close();
                return tempstrArr[0];
            }
            catch
            {
                conn.Close();
                return "www.sample-vendor.example";
            }
        }

        //---------把字符串数组随机排序

        void set_arrStr_random(string[] arr_strA, string[] arr_strB, int arr_count_int)
        {
            // Fisher-Yates shuffle over the first arr_count_int entries. Each step swaps the last
            // still-unfixed slot with a random slot at or below it, and A and B use the same
            // index, so pairs stay together. For example, [a,b,c] with draws 0, 1, 0 becomes
            // [c,b,a].
            int num_count = arr_count_int;
            for (int i = 0; i < arr_count_int; i++)
            {
                int rrand = randomInt(0, num_count);

                string temp_strA = arr_strA[num_count - 1];
                arr_strA[num_count - 1] = arr_strA[rrand];
                arr_strA[rrand] = temp_strA;

                string temp_strB = arr_strB[num_count - 1];
                arr_strB[num_count - 1] = arr_strB[rrand];
                arr_strB[rrand] = temp_strB;

                num_count = num_count - 1;
            }
        }
        //---------随机取得指定范围数

        int randomInt(int min_value, int max_value)
        {
            // Creates a fresh Random seeded from a new GUID's hash on every call. The result lies
            // in min_value up to max_value minus one.
            Random random = new Random(Guid.NewGuid().GetHashCode());
            return random.Next(min_value, max_value);
        }

        /// <summary>
        /// Redisplays an already-saved round. It writes every grid cell from the pool arrays in
        /// row-major order, ignoring need_count. Cells beyond the saved count show "", because
        /// get_success_AB_strArr cleared the arrays before loading.
        /// </summary>
        void showResult()
        {
            int arr_index = 0;
            for (int i = 0; i < int.Parse(toolStripTextBoxLines); i++)
            {
                for (int j = 0; j < int.Parse(toolStripTextBoxColumns); j++)
                {
                    if (uiComboBox_plan_123 == "1")
                    {
                        dataGridView1.Rows[i].Cells[j].Value = myStrArrA[arr_index];
                        arr_index = arr_index + 1;
                    }
                    else if (uiComboBox_plan_123 == "2")
                    {
                        dataGridView1.Rows[i].Cells[j].Value = myStrArrB[arr_index];
                        arr_index = arr_index + 1;
                    }
                    else if (uiComboBox_plan_123 == "3")
                    {
                        // In mode "3", even columns take the left value and odd columns the right
                        // value, and the index advances after the right value. For example, row 0
                        // reads A[0], B[0], A[1], B[1].
                        if (j % 2 == 0)
                        {
                            dataGridView1.Rows[i].Cells[j].Value = myStrArrA[arr_index];
                        }
                        else
                        {
                            dataGridView1.Rows[i].Cells[j].Value = myStrArrB[arr_index];
                            arr_index = arr_index + 1;
                        }
                    }

                }
            }

            dataGridView1.ClearSelection();
        }

        /// <summary>
        /// Returns the trimmed text of the i-th selected cell. An out-of-range index or a null
        /// value is logged and returns "".
        /// </summary>
        string read_dataGridViewSelectedCellsI(DataGridView dgv, int i)
        {
            try
            {
                return dgv.SelectedCells[i].Value.ToString().Trim();
            }
            catch (Exception ex)
            {
                tc.write_normemex_class_action_info("read_dataGridViewSelectedCellsI", ex.ToString());
                return "";
            }

        }

        /// <summary>
        /// Returns the trimmed text of cell (n, i). A missing row or column or a null value is
        /// logged and returns "". Callers read "" as an empty grid.
        /// </summary>
        string read_dataGridViewNI(DataGridView dgv, int n, int i)
        {
            try
            {
                return dgv.Rows[n].Cells[i].Value.ToString().Trim();
            }
            catch (Exception ex)
            {
                tc.write_normemex_class_action_info("read_dataGridViewNI", ex.ToString());
                return "";
            }

        }

        /// <summary>
        /// Writes the drawn grid back to the database against the current round's title. It runs on
        /// N and from the autosave countdown, and does nothing while rolling, when the grid is
        /// empty, or when the round already has saved rows.
        /// </summary>
        void saveInfo()
        {
            if (timer1.Enabled == true)
            {
                return;
            }

            if (read_dataGridViewNI(dataGridView1, 0, 0) == "")
            {
                return;
            }

            // Re-queries rows already marked with the title. This clears the pool arrays, so the
            // update below takes its values from the grid cells and not from the arrays.
            get_success_AB_strArr(DATASOURCE_STR, "plan", dataSheet_str, label_title.Text);
            if (my_AB_strArr_successCounter == 0)
            {
                // Saves each winner and compares the count with need_count. Equality underlines
                // the title as a visual "saved" mark and cancels any pending autosave. A mismatch
                // is logged and shown on the info line.
                if (getCount_update_result(DATASOURCE_STR, uiComboBox_plan_L, uiComboBox_plan_R) == need_count)
                {
                    label_title.Font = new System.Drawing.Font(label_title.Font, FontStyle.Bold | FontStyle.Underline);
                    tc.write_normemex_class_action_info("getCount_update_result", "提示信息：函数结果等于" + need_count.ToString());

                    if (timerAUTOsave.Enabled == true)
                    {
                        autoSAVE_count = 0;
                        timerAUTOsave.Enabled = false;
                    }

                    labelINFO.Text = tc.getRunTimeLog("提示信息：函数结果等于" + need_count.ToString());
                    labelINFO.Visible = true;
                    timerINFOshow.Enabled = true;
                    infoShowSeconds = 0;
                }
                else
                {
                    tc.write_normemex_class_action_info("getCount_update_result", "异常信息：函数结果不等于" + need_count.ToString());
                    labelINFO.Text = tc.getRunTimeLog("异常信息：函数结果不等于" + need_count.ToString());
                    labelINFO.Visible = true;
                    timerINFOshow.Enabled = true;
                    infoShowSeconds = 0;
                }
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Marks one person row as drawn. It sets the mark column to stateStr and the selected time
        /// to the server time, but only where the match column(s) equal the grid value, the mark is
        /// still "谢谢参与" and the row is valid, so an already-marked row is never overwritten. It
        /// returns true whenever the statement runs without an exception, including when no row
        /// matched.
        /// </summary>
        Boolean update_choujiang_result(string db_conn, string cond1, string cond2, string stateStr, string dataSheet, Boolean canDo)
        {
            cond1 = cond1.Trim();
            cond2 = cond2.Trim();
            // Optional leading-zero strip. For example, "007" becomes "7" when the matching flag
            // equals "Checked".
            if (checkBoxLEFT_several == "Checked")
            {
                cond1 = cond1.TrimStart('0');
            }

            if (checkBoxRIGHT_several == "Checked")
            {
                cond2 = cond2.TrimStart('0');
            }

            string temp_A;
            string temp_B;

            string markState_column = "";
            string markState_value = "";
            string update_sql = "";
            string dataSheet_column = "";

            // canDo picks which set of mark, match and sheet columns is written: temp or plan.
            // Both sides use "谢谢参与" as the undrawn value.
            if (canDo == true)
            {
                markState_value = "谢谢参与";
                markState_column = "_markTempState";
                temp_A = uiComboBox_temp_L;
                temp_B = uiComboBox_temp_R;
                dataSheet_column = "_tempDataSheet";
            }
            else
            {
                markState_value = "谢谢参与";
                markState_column = "_markPlanState";
                temp_A = uiComboBox_plan_L;
                temp_B = uiComboBox_plan_R;
                dataSheet_column = "_planDataSheet";
            }

            SqlConnection conn = new SqlConnection(db_conn);

            // An empty dataSheet drops the sheet filter. Mode "1" matches on the left column only,
            // mode "2" on the right column only, and any other mode on both. For example, in mode
            // "1" with left "_key", a cell "007" updates the row whose choujiang_people_key is
            // '007'.
            if (dataSheet == "")
            {
                if (canDo == true)
                {
                    if (uiComboBox_temp_123 == "1")
                    {
                        update_sql = "update choujiang_people" + normemex_user_id + " set " + "choujiang_people" + markState_column + "=@stateStr"
                            + ", choujiang_people_selectedTime=getdate() where " + "choujiang_people" + temp_A + "=@cond1 and "
                            + "choujiang_people" + markState_column + "=@s11str and choujiang_people_invalid=1;";

                    }
                    else if (uiComboBox_temp_123 == "2")
                    {
                        update_sql = "update choujiang_people" + normemex_user_id + " set " + "choujiang_people" + markState_column + "=@stateStr"
                            + ", choujiang_people_selectedTime=getdate() where "
                            + "choujiang_people" + temp_B + "=@cond2 and "
                            + "choujiang_people" + markState_column + "=@s11str and choujiang_people_invalid=1;";
                    }
                    else
                    {
                        update_sql = "update choujiang_people" + normemex_user_id + " set " + "choujiang_people" + markState_column + "=@stateStr"
                            + ", choujiang_people_selectedTime=getdate() where " + "choujiang_people" + temp_A + "=@cond1 and "
                            + "choujiang_people" + temp_B + "=@cond2 and "
                            + "choujiang_people" + markState_column + "=@s11str and choujiang_people_invalid=1;";
                    }
                }
                else
                {
                    if (uiComboBox_plan_123 == "1")
                    {
                        update_sql = "update choujiang_people" + normemex_user_id + " set " + "choujiang_people" + markState_column + "=@stateStr"
                            + ", choujiang_people_selectedTime=getdate() where " + "choujiang_people" + temp_A + "=@cond1 and "
                            + "choujiang_people" + markState_column + "=@s11str and choujiang_people_invalid=1;";
                    }
                    else if (uiComboBox_plan_123 == "2")
                    {
                        update_sql = "update choujiang_people" + normemex_user_id + " set " + "choujiang_people" + markState_column + "=@stateStr"
                            + ", choujiang_people_selectedTime=getdate() where "
                            + "choujiang_people" + temp_B + "=@cond2 and "
                            + "choujiang_people" + markState_column + "=@s11str and choujiang_people_invalid=1;";
                    }
                    else
                    {
                        update_sql = "update choujiang_people" + normemex_user_id + " set " + "choujiang_people" + markState_column + "=@stateStr"
                            + ", choujiang_people_selectedTime=getdate() where " + "choujiang_people" + temp_A + "=@cond1 and "
                            + "choujiang_people" + temp_B + "=@cond2 and "
                            + "choujiang_people" + markState_column + "=@s11str and choujiang_people_invalid=1;";
                    }
                }
            }
            else
            {
                if (canDo == true)
                {
                    if (uiComboBox_temp_123 == "1")
                    {
                        update_sql = "update choujiang_people" + normemex_user_id + " set " +
                            "choujiang_people" + markState_column + "=@stateStr, choujiang_people_selectedTime=getdate() where " +
                            "choujiang_people" + temp_A + "=@cond1 and " +
                            "choujiang_people" + markState_column + "=@s11str and " +
                            "choujiang_people" + dataSheet_column + "=@dataSheet and choujiang_people_invalid=1;";
                    }
                    else if (uiComboBox_temp_123 == "2")
                    {
                        update_sql = "update choujiang_people" + normemex_user_id + " set " +
                            "choujiang_people" + markState_column + "=@stateStr, choujiang_people_selectedTime=getdate() where " +
                              "choujiang_people" + temp_B + "=@cond2 and " +
                               "choujiang_people" + markState_column + "=@s11str and " +
                                "choujiang_people" + dataSheet_column + "=@dataSheet  and choujiang_people_invalid=1;";
                    }
                    else
                    {
                        update_sql = "update choujiang_people" + normemex_user_id + " set " +
                            "choujiang_people" + markState_column + "=@stateStr, choujiang_people_selectedTime=getdate() where " +
                                   "choujiang_people" + temp_A + "=@cond1 and " +
                                   "choujiang_people" + temp_B + "=@cond2 and " +
                                   "choujiang_people" + markState_column + "=@s11str and " +
                                   "choujiang_people" + dataSheet_column + "=@dataSheet   and choujiang_people_invalid=1;";
                    }
                }
                else
                {
                    if (uiComboBox_plan_123 == "1")
                    {
                        update_sql = "update choujiang_people" + normemex_user_id + " set " +
                            "choujiang_people" + markState_column + "=@stateStr, choujiang_people_selectedTime=getdate() where " +
                            "choujiang_people" + temp_A + "=@cond1 and " +
                            "choujiang_people" + markState_column + "=@s11str and " +
                            "choujiang_people" + dataSheet_column + "=@dataSheet and choujiang_people_invalid=1;";
                    }
                    else if (uiComboBox_plan_123 == "2")
                    {
                        update_sql = "update choujiang_people" + normemex_user_id + " set " +
                            "choujiang_people" + markState_column + "=@stateStr, choujiang_people_selectedTime=getdate() where " +
                              "choujiang_people" + temp_B + "=@cond2 and " +
                               "choujiang_people" + markState_column + "=@s11str and " +
                                "choujiang_people" + dataSheet_column + "=@dataSheet  and choujiang_people_invalid=1;";
                    }
                    else
                    {
                        update_sql = "update choujiang_people" + normemex_user_id + " set " +
                            "choujiang_people" + markState_column + "=@stateStr, choujiang_people_selectedTime=getdate() where " +
                                   "choujiang_people" + temp_A + "=@cond1 and " +
                                   "choujiang_people" + temp_B + "=@cond2 and " +
                                   "choujiang_people" + markState_column + "=@s11str and " +
                                   "choujiang_people" + dataSheet_column + "=@dataSheet   and choujiang_people_invalid=1;";
                    }
                }
            }

            // All values are bound as parameters. The column and table names come from settings
            // and the user ID.
            SqlCommand cmd = new SqlCommand(update_sql, conn);
            cmd.Parameters.AddWithValue("@stateStr", stateStr ?? "");
            cmd.Parameters.AddWithValue("@cond1", cond1);
            cmd.Parameters.AddWithValue("@cond2", cond2);
            cmd.Parameters.AddWithValue("@s11str", markState_value);
            cmd.Parameters.AddWithValue("@dataSheet", dataSheet ?? "");
            try
            {
                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
                return true;
            }
            catch
            {
                conn.Close();
                return false;
            }
        }

        /// <summary>
        /// Walks the grid in row-major order, calling update_choujiang_result once per cell, or
        /// once per left-right pair in mode "3". It counts the calls that returned true and stops
        /// at need_count. For example, with need 5 on a 2-by-4 grid in mode "1", it saves row 0 and
        /// the first cell of row 1 and returns 5.
        /// </summary>
        int getCount_update_result(string db_conn, string _value1, string _value2)
        {
            int i, j;
            int total = 0;
            for (i = 0; i < int.Parse(toolStripTextBoxLines); i++)
            {
                for (j = 0; j < int.Parse(toolStripTextBoxColumns); j++)
                {
                    if (uiComboBox_plan_123 == "1")
                    {
                        if (update_choujiang_result(db_conn, dataGridView1.Rows[i].Cells[j].Value.ToString(), "", label_title.Text, dataSheet_str, tempCanDo))
                        {
                            total = total + 1;
                        }
                    }
                    else if (uiComboBox_plan_123 == "2")
                    {
                        if (update_choujiang_result(db_conn, "", dataGridView1.Rows[i].Cells[j].Value.ToString(), label_title.Text, dataSheet_str, tempCanDo))
                        {
                            total = total + 1;
                        }
                    }
                    else if (uiComboBox_plan_123 == "3")
                    {
                        // Only even columns trigger a save in mode "3". Each pair is matched on
                        // both the left and right values.
                        if (j % 2 == 0)
                        {
                            if (update_choujiang_result(db_conn, dataGridView1.Rows[i].Cells[j].Value.ToString(), dataGridView1.Rows[i].Cells[j + 1].Value.ToString(), label_title.Text, dataSheet_str, tempCanDo))
                            {
                                total = total + 1;
                            }
                        }
                    }

                    // Checked after every cell, so a partly filled last row is never read beyond
                    // the drawn count.
                    if (total >= need_count)
                    {
                        break;
                    }
                }

                if (total >= need_count)
                {
                    break;
                }


            }
            return total;
        }
        /// <summary>
        /// Settings and round 1 load here, after the constructor, so the form already exists when
        /// the grid and labels are laid out.
        /// </summary>
        private void rollForm_Load(object sender, EventArgs e)
        {
            my_settings_initi();
        }

        /// <summary>
        /// Counts 1000 ms ticks. On the third tick it stops itself before calling saveInfo, so the
        /// save runs once.
        /// </summary>
        private void timerAUTOsave_Tick(object sender, EventArgs e)
        {
            autoSAVE_count = autoSAVE_count + 1;

            if (autoSAVE_count == 3)
            {
                autoSAVE_count = 0;
                timerAUTOsave.Enabled = false;
                saveInfo();
            }
        }

        /// <summary>
        /// Builds the PLAN and TEMP WHERE fragments from settings.ini. A fixed list of checkbox and
        /// AND/OR combinations gets parentheses, so that an OR binds only to its neighbouring
        /// conditions. Any other combination builds all six fragments without parentheses.
        /// </summary>
        void read_extra_condition()
        {
            normemex_ini500 info = new normemex_ini500(Application.StartupPath + @"\settings\settings.ini");

            checkBoxPLAN01 = info.IniReadValue("PLAN", "checkBoxPLAN01");
            checkBoxPLAN02 = info.IniReadValue("PLAN", "checkBoxPLAN02");
            checkBoxPLAN03 = info.IniReadValue("PLAN", "checkBoxPLAN03");
            checkBoxPLAN04 = info.IniReadValue("PLAN", "checkBoxPLAN04");
            checkBoxPLAN05 = info.IniReadValue("PLAN", "checkBoxPLAN05");
            checkBoxPLAN06 = info.IniReadValue("PLAN", "checkBoxPLAN06");
            comboBoxPLAN_andOR_01 = info.IniReadValue("PLAN", "comboBoxPLAN_andOR_01");
            comboBoxPLAN_andOR_02 = info.IniReadValue("PLAN", "comboBoxPLAN_andOR_02");
            comboBoxPLAN_andOR_03 = info.IniReadValue("PLAN", "comboBoxPLAN_andOR_03");
            comboBoxPLAN_andOR_04 = info.IniReadValue("PLAN", "comboBoxPLAN_andOR_04");
            comboBoxPLAN_andOR_05 = info.IniReadValue("PLAN", "comboBoxPLAN_andOR_05");
            comboBoxPLAN_andOR_06 = info.IniReadValue("PLAN", "comboBoxPLAN_andOR_06");

            // Conditions 1 and 2 as AND then OR. This gives " AND (ChouJiang<id><field01> <op>
            // '<wild01>'" and " OR ChouJiang<id><field02> <op> '<wild02>')", which the query reads
            // as AND (first OR second).
            if (checkBoxPLAN01 == "Checked" && checkBoxPLAN02 == "Checked" && checkBoxPLAN03 == "notChecked"
                && checkBoxPLAN04 == "notChecked" && checkBoxPLAN05 == "notChecked" && checkBoxPLAN06 == "notChecked"
                && comboBoxPLAN_andOR_01 == "AND" && comboBoxPLAN_andOR_02 == "OR"
                )
            {
                checkBoxPLAN_SQL01 = " " + comboBoxPLAN_andOR_01 + " (" + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField01")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_01") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard01") + "'";

                checkBoxPLAN_SQL02 = " " + comboBoxPLAN_andOR_02 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField02")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_02") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard02") + "')";
            }
            else if (checkBoxPLAN01 == "Checked" && checkBoxPLAN02 == "Checked" && checkBoxPLAN03 == "Checked"
                && checkBoxPLAN04 == "notChecked" && checkBoxPLAN05 == "notChecked" && checkBoxPLAN06 == "notChecked"
                && comboBoxPLAN_andOR_01 == "AND" && comboBoxPLAN_andOR_02 == "OR" && comboBoxPLAN_andOR_03 == "AND"
                )
            {
                checkBoxPLAN_SQL01 = " " + comboBoxPLAN_andOR_01 + " (" + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField01")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_01") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard01") + "'";

                checkBoxPLAN_SQL02 = " " + comboBoxPLAN_andOR_02 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField02")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_02") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard02") + "')";

                checkBoxPLAN_SQL03 = " " + comboBoxPLAN_andOR_03 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField03")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_03") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard03") + "'";
            }
            else if (checkBoxPLAN01 == "Checked" && checkBoxPLAN02 == "Checked" && checkBoxPLAN03 == "Checked"
                && checkBoxPLAN04 == "notChecked" && checkBoxPLAN05 == "notChecked" && checkBoxPLAN06 == "notChecked"
                && comboBoxPLAN_andOR_01 == "AND" && comboBoxPLAN_andOR_02 == "OR" && comboBoxPLAN_andOR_03 == "OR"
                )
            {
                checkBoxPLAN_SQL01 = " " + comboBoxPLAN_andOR_01 + " (" + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField01")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_01") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard01") + "'";

                checkBoxPLAN_SQL02 = " " + comboBoxPLAN_andOR_02 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField02")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_02") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard02") + "'";

                checkBoxPLAN_SQL03 = " " + comboBoxPLAN_andOR_03 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField03")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_03") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard03") + "')";
            }
            else if (checkBoxPLAN01 == "Checked" && checkBoxPLAN02 == "Checked" && checkBoxPLAN03 == "Checked"
                && checkBoxPLAN04 == "notChecked" && checkBoxPLAN05 == "notChecked" && checkBoxPLAN06 == "notChecked"
                && comboBoxPLAN_andOR_01 == "AND" && comboBoxPLAN_andOR_02 == "AND" && comboBoxPLAN_andOR_03 == "OR"
                )
            {
                // Here the opening parenthesis moves to the second fragment. This gives AND first
                // AND (second OR third), so the leading condition stays required on its own.
                checkBoxPLAN_SQL01 = " " + comboBoxPLAN_andOR_01 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField01")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_01") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard01") + "'";

                checkBoxPLAN_SQL02 = " " + comboBoxPLAN_andOR_02 + " " + "(" + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField02")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_02") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard02") + "'";

                checkBoxPLAN_SQL03 = " " + comboBoxPLAN_andOR_03 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField03")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_03") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard03") + "')";
            }
            else if (checkBoxPLAN01 == "Checked" && checkBoxPLAN02 == "Checked" && checkBoxPLAN03 == "Checked" && checkBoxPLAN04 == "Checked"
                && checkBoxPLAN05 == "notChecked" && checkBoxPLAN06 == "notChecked"
                && comboBoxPLAN_andOR_01 == "AND" && comboBoxPLAN_andOR_02 == "OR" && comboBoxPLAN_andOR_03 == "OR" && comboBoxPLAN_andOR_04 == "OR"
                )
            {
                // The named branches require 05 and 06 to be "notChecked" and never build those
                // fragments. Neither is appended in these cases, even when an older value is left
                // in its field.
                checkBoxPLAN_SQL01 = " " + comboBoxPLAN_andOR_01 + " (" + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField01")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_01") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard01") + "'";

                checkBoxPLAN_SQL02 = " " + comboBoxPLAN_andOR_02 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField02")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_02") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard02") + "'";

                checkBoxPLAN_SQL03 = " " + comboBoxPLAN_andOR_03 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField03")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_03") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard03") + "'";

                checkBoxPLAN_SQL04 = " " + comboBoxPLAN_andOR_04 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField04")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_04") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard04") + "')";
            }
            else if (checkBoxPLAN01 == "Checked" && checkBoxPLAN02 == "Checked" && checkBoxPLAN03 == "Checked" && checkBoxPLAN04 == "Checked"
                && checkBoxPLAN05 == "notChecked" && checkBoxPLAN06 == "notChecked"
                && comboBoxPLAN_andOR_01 == "AND" && comboBoxPLAN_andOR_02 == "OR" && comboBoxPLAN_andOR_03 == "OR" && comboBoxPLAN_andOR_04 == "AND"
                )
            {
                checkBoxPLAN_SQL01 = " " + comboBoxPLAN_andOR_01 + " (" + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField01")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_01") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard01") + "'";

                checkBoxPLAN_SQL02 = " " + comboBoxPLAN_andOR_02 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField02")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_02") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard02") + "'";

                checkBoxPLAN_SQL03 = " " + comboBoxPLAN_andOR_03 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField03")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_03") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard03") + "')";

                checkBoxPLAN_SQL04 = " " + comboBoxPLAN_andOR_04 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField04")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_04") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard04") + "'";
            }
            else if (checkBoxPLAN01 == "Checked" && checkBoxPLAN02 == "Checked" && checkBoxPLAN03 == "Checked" && checkBoxPLAN04 == "Checked"
                && checkBoxPLAN05 == "notChecked" && checkBoxPLAN06 == "notChecked"
                && comboBoxPLAN_andOR_01 == "AND" && comboBoxPLAN_andOR_02 == "OR" && comboBoxPLAN_andOR_03 == "AND" && comboBoxPLAN_andOR_04 == "OR"
                )
            {
                checkBoxPLAN_SQL01 = " " + comboBoxPLAN_andOR_01 + " (" + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField01")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_01") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard01") + "'";

                checkBoxPLAN_SQL02 = " " + comboBoxPLAN_andOR_02 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField02")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_02") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard02") + "')";

                checkBoxPLAN_SQL03 = " " + comboBoxPLAN_andOR_03 + " " + "(" + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField03")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_03") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard03") + "'";

                checkBoxPLAN_SQL04 = " " + comboBoxPLAN_andOR_04 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField04")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_04") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard04") + "')";
            }
            else if (checkBoxPLAN01 == "Checked" && checkBoxPLAN02 == "Checked" && checkBoxPLAN03 == "Checked" && checkBoxPLAN04 == "Checked"
                && checkBoxPLAN05 == "notChecked" && checkBoxPLAN06 == "notChecked"
                && comboBoxPLAN_andOR_01 == "AND" && comboBoxPLAN_andOR_02 == "OR" && comboBoxPLAN_andOR_03 == "AND" && comboBoxPLAN_andOR_04 == "AND"
                )
            {
                checkBoxPLAN_SQL01 = " " + comboBoxPLAN_andOR_01 + " (" + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField01")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_01") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard01") + "'";

                checkBoxPLAN_SQL02 = " " + comboBoxPLAN_andOR_02 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField02")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_02") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard02") + "')";

                checkBoxPLAN_SQL03 = " " + comboBoxPLAN_andOR_03 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField03")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_03") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard03") + "'";

                checkBoxPLAN_SQL04 = " " + comboBoxPLAN_andOR_04 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField04")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_04") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard04") + "'";
            }
            else if (checkBoxPLAN01 == "Checked" && checkBoxPLAN02 == "Checked" && checkBoxPLAN03 == "Checked" && checkBoxPLAN04 == "Checked"
                && checkBoxPLAN05 == "notChecked" && checkBoxPLAN06 == "notChecked"
                && comboBoxPLAN_andOR_01 == "AND" && comboBoxPLAN_andOR_02 == "AND" && comboBoxPLAN_andOR_03 == "OR" && comboBoxPLAN_andOR_04 == "OR"
                )
            {
                checkBoxPLAN_SQL01 = " " + comboBoxPLAN_andOR_01 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField01")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_01") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard01") + "'";

                checkBoxPLAN_SQL02 = " " + comboBoxPLAN_andOR_02 + " " + "(" + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField02")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_02") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard02") + "'";

                checkBoxPLAN_SQL03 = " " + comboBoxPLAN_andOR_03 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField03")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_03") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard03") + "'";

                checkBoxPLAN_SQL04 = " " + comboBoxPLAN_andOR_04 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField04")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_04") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard04") + "')";
            }
            else if (checkBoxPLAN01 == "Checked" && checkBoxPLAN02 == "Checked" && checkBoxPLAN03 == "Checked" && checkBoxPLAN04 == "Checked"
                && checkBoxPLAN05 == "notChecked" && checkBoxPLAN06 == "notChecked"
                && comboBoxPLAN_andOR_01 == "AND" && comboBoxPLAN_andOR_02 == "AND" && comboBoxPLAN_andOR_03 == "OR" && comboBoxPLAN_andOR_04 == "AND"
                )
            {
                checkBoxPLAN_SQL01 = " " + comboBoxPLAN_andOR_01 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField01")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_01") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard01") + "'";

                checkBoxPLAN_SQL02 = " " + comboBoxPLAN_andOR_02 + " " + "(" + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField02")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_02") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard02") + "'";

                checkBoxPLAN_SQL03 = " " + comboBoxPLAN_andOR_03 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField03")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_03") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard03") + "')";

                checkBoxPLAN_SQL04 = " " + comboBoxPLAN_andOR_04 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField04")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_04") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard04") + "'";
            }
            else if (checkBoxPLAN01 == "Checked" && checkBoxPLAN02 == "Checked" && checkBoxPLAN03 == "Checked" && checkBoxPLAN04 == "Checked"
                && checkBoxPLAN05 == "notChecked" && checkBoxPLAN06 == "notChecked"
                && comboBoxPLAN_andOR_01 == "AND" && comboBoxPLAN_andOR_02 == "AND" && comboBoxPLAN_andOR_03 == "AND" && comboBoxPLAN_andOR_04 == "OR"
                )
            {
                checkBoxPLAN_SQL01 = " " + comboBoxPLAN_andOR_01 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField01")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_01") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard01") + "'";

                checkBoxPLAN_SQL02 = " " + comboBoxPLAN_andOR_02 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField02")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_02") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard02") + "'";

                checkBoxPLAN_SQL03 = " " + comboBoxPLAN_andOR_03 + " " + "(" + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField03")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_03") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard03") + "'";

                checkBoxPLAN_SQL04 = " " + comboBoxPLAN_andOR_04 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField04")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_04") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard04") + "')";
            }
            else
            {
                // Fallback for every other combination. Each fragment is built with its operator
                // and no grouping, and only the checked ones are appended by the queries.
                checkBoxPLAN_SQL01 = " " + comboBoxPLAN_andOR_01 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField01")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_01") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard01") + "'";

                checkBoxPLAN_SQL02 = " " + comboBoxPLAN_andOR_02 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField02")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_02") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard02") + "'";

                checkBoxPLAN_SQL03 = " " + comboBoxPLAN_andOR_03 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField03")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_03") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard03") + "'";

                checkBoxPLAN_SQL04 = " " + comboBoxPLAN_andOR_04 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField04")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_04") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard04") + "'";

                checkBoxPLAN_SQL05 = " " + comboBoxPLAN_andOR_05 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField05")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_05") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard05") + "'";

                checkBoxPLAN_SQL06 = " " + comboBoxPLAN_andOR_06 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("PLAN", "comboBoxPLAN_condiField06")
                    + " " + info.IniReadValue("PLAN", "comboBoxPLAN_likeNOTlike_06") + " '" + info.IniReadValue("PLAN", "comboBoxPLAN_wildcard06") + "'";
            }

            // The TEMP section mirrors PLAN, with the same combinations and the same parenthesis
            // placement, and fills the checkBoxTEMP_SQL fragments.
            checkBoxTEMP01 = info.IniReadValue("TEMP", "checkBoxTEMP01");
            checkBoxTEMP02 = info.IniReadValue("TEMP", "checkBoxTEMP02");
            checkBoxTEMP03 = info.IniReadValue("TEMP", "checkBoxTEMP03");
            checkBoxTEMP04 = info.IniReadValue("TEMP", "checkBoxTEMP04");
            checkBoxTEMP05 = info.IniReadValue("TEMP", "checkBoxTEMP05");
            checkBoxTEMP06 = info.IniReadValue("TEMP", "checkBoxTEMP06");
            comboBoxTEMP_andOR_01 = info.IniReadValue("TEMP", "comboBoxTEMP_andOR_01");
            comboBoxTEMP_andOR_02 = info.IniReadValue("TEMP", "comboBoxTEMP_andOR_02");
            comboBoxTEMP_andOR_03 = info.IniReadValue("TEMP", "comboBoxTEMP_andOR_03");
            comboBoxTEMP_andOR_04 = info.IniReadValue("TEMP", "comboBoxTEMP_andOR_04");
            comboBoxTEMP_andOR_05 = info.IniReadValue("TEMP", "comboBoxTEMP_andOR_05");
            comboBoxTEMP_andOR_06 = info.IniReadValue("TEMP", "comboBoxTEMP_andOR_06");

            // Same AND/OR grouping as the first PLAN case, built from the TEMP keys.
            if (checkBoxTEMP01 == "Checked" && checkBoxTEMP02 == "Checked" && checkBoxTEMP03 == "notChecked"
                && checkBoxTEMP04 == "notChecked" && checkBoxTEMP05 == "notChecked" && checkBoxTEMP06 == "notChecked"
                && comboBoxTEMP_andOR_01 == "AND" && comboBoxTEMP_andOR_02 == "OR"
                )
            {
                checkBoxTEMP_SQL01 = " " + comboBoxTEMP_andOR_01 + " (" + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField01")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_01") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard01") + "'";

                checkBoxTEMP_SQL02 = " " + comboBoxTEMP_andOR_02 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField02")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_02") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard02") + "')";
            }
            else if (checkBoxTEMP01 == "Checked" && checkBoxTEMP02 == "Checked" && checkBoxTEMP03 == "Checked"
                && checkBoxTEMP04 == "notChecked" && checkBoxTEMP05 == "notChecked" && checkBoxTEMP06 == "notChecked"
                && comboBoxTEMP_andOR_01 == "AND" && comboBoxTEMP_andOR_02 == "OR" && comboBoxTEMP_andOR_03 == "AND"
                )
            {
                checkBoxTEMP_SQL01 = " " + comboBoxTEMP_andOR_01 + " (" + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField01")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_01") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard01") + "'";

                checkBoxTEMP_SQL02 = " " + comboBoxTEMP_andOR_02 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField02")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_02") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard02") + "')";

                checkBoxTEMP_SQL03 = " " + comboBoxTEMP_andOR_03 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField03")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_03") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard03") + "'";
            }
            else if (checkBoxTEMP01 == "Checked" && checkBoxTEMP02 == "Checked" && checkBoxTEMP03 == "Checked"
                && checkBoxTEMP04 == "notChecked" && checkBoxTEMP05 == "notChecked" && checkBoxTEMP06 == "notChecked"
                && comboBoxTEMP_andOR_01 == "AND" && comboBoxTEMP_andOR_02 == "OR" && comboBoxTEMP_andOR_03 == "OR"
                )
            {
                checkBoxTEMP_SQL01 = " " + comboBoxTEMP_andOR_01 + " (" + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField01")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_01") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard01") + "'";

                checkBoxTEMP_SQL02 = " " + comboBoxTEMP_andOR_02 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField02")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_02") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard02") + "'";

                checkBoxTEMP_SQL03 = " " + comboBoxTEMP_andOR_03 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField03")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_03") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard03") + "')";
            }
            else if (checkBoxTEMP01 == "Checked" && checkBoxTEMP02 == "Checked" && checkBoxTEMP03 == "Checked"
                && checkBoxTEMP04 == "notChecked" && checkBoxTEMP05 == "notChecked" && checkBoxTEMP06 == "notChecked"
                && comboBoxTEMP_andOR_01 == "AND" && comboBoxTEMP_andOR_02 == "AND" && comboBoxTEMP_andOR_03 == "OR"
                )
            {
                checkBoxTEMP_SQL01 = " " + comboBoxTEMP_andOR_01 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField01")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_01") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard01") + "'";

                checkBoxTEMP_SQL02 = " " + comboBoxTEMP_andOR_02 + " " + "(" + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField02")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_02") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard02") + "'";

                checkBoxTEMP_SQL03 = " " + comboBoxTEMP_andOR_03 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField03")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_03") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard03") + "')";
            }
            else if (checkBoxTEMP01 == "Checked" && checkBoxTEMP02 == "Checked" && checkBoxTEMP03 == "Checked" && checkBoxTEMP04 == "Checked"
               && checkBoxTEMP05 == "notChecked" && checkBoxTEMP06 == "notChecked"
               && comboBoxTEMP_andOR_01 == "AND" && comboBoxTEMP_andOR_02 == "OR" && comboBoxTEMP_andOR_03 == "OR" && comboBoxTEMP_andOR_04 == "OR"
               )
            {
                checkBoxTEMP_SQL01 = " " + comboBoxTEMP_andOR_01 + " (" + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField01")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_01") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard01") + "'";

                checkBoxTEMP_SQL02 = " " + comboBoxTEMP_andOR_02 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField02")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_02") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard02") + "'";

                checkBoxTEMP_SQL03 = " " + comboBoxTEMP_andOR_03 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField03")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_03") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard03") + "'";

                checkBoxTEMP_SQL04 = " " + comboBoxTEMP_andOR_04 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField04")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_04") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard04") + "')";
            }
            else if (checkBoxTEMP01 == "Checked" && checkBoxTEMP02 == "Checked" && checkBoxTEMP03 == "Checked" && checkBoxTEMP04 == "Checked"
               && checkBoxTEMP05 == "notChecked" && checkBoxTEMP06 == "notChecked"
               && comboBoxTEMP_andOR_01 == "AND" && comboBoxTEMP_andOR_02 == "OR" && comboBoxTEMP_andOR_03 == "OR" && comboBoxTEMP_andOR_04 == "AND"
               )
            {
                checkBoxTEMP_SQL01 = " " + comboBoxTEMP_andOR_01 + " (" + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField01")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_01") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard01") + "'";

                checkBoxTEMP_SQL02 = " " + comboBoxTEMP_andOR_02 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField02")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_02") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard02") + "'";

                checkBoxTEMP_SQL03 = " " + comboBoxTEMP_andOR_03 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField03")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_03") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard03") + "')";

                checkBoxTEMP_SQL04 = " " + comboBoxTEMP_andOR_04 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField04")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_04") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard04") + "'";
            }
            else if (checkBoxTEMP01 == "Checked" && checkBoxTEMP02 == "Checked" && checkBoxTEMP03 == "Checked" && checkBoxTEMP04 == "Checked"
               && checkBoxTEMP05 == "notChecked" && checkBoxTEMP06 == "notChecked"
               && comboBoxTEMP_andOR_01 == "AND" && comboBoxTEMP_andOR_02 == "OR" && comboBoxTEMP_andOR_03 == "AND" && comboBoxTEMP_andOR_04 == "OR"
               )
            {
                checkBoxTEMP_SQL01 = " " + comboBoxTEMP_andOR_01 + " (" + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField01")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_01") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard01") + "'";

                checkBoxTEMP_SQL02 = " " + comboBoxTEMP_andOR_02 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField02")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_02") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard02") + "')";

                checkBoxTEMP_SQL03 = " " + comboBoxTEMP_andOR_03 + " " + "(" + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField03")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_03") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard03") + "'";

                checkBoxTEMP_SQL04 = " " + comboBoxTEMP_andOR_04 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField04")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_04") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard04") + "')";
            }
            else if (checkBoxTEMP01 == "Checked" && checkBoxTEMP02 == "Checked" && checkBoxTEMP03 == "Checked" && checkBoxTEMP04 == "Checked"
               && checkBoxTEMP05 == "notChecked" && checkBoxTEMP06 == "notChecked"
               && comboBoxTEMP_andOR_01 == "AND" && comboBoxTEMP_andOR_02 == "OR" && comboBoxTEMP_andOR_03 == "AND" && comboBoxTEMP_andOR_04 == "AND"
               )
            {
                checkBoxTEMP_SQL01 = " " + comboBoxTEMP_andOR_01 + " (" + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField01")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_01") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard01") + "'";

                checkBoxTEMP_SQL02 = " " + comboBoxTEMP_andOR_02 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField02")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_02") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard02") + "')";

                checkBoxTEMP_SQL03 = " " + comboBoxTEMP_andOR_03 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField03")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_03") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard03") + "'";

                checkBoxTEMP_SQL04 = " " + comboBoxTEMP_andOR_04 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField04")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_04") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard04") + "'";
            }
            else if (checkBoxTEMP01 == "Checked" && checkBoxTEMP02 == "Checked" && checkBoxTEMP03 == "Checked" && checkBoxTEMP04 == "Checked"
               && checkBoxTEMP05 == "notChecked" && checkBoxTEMP06 == "notChecked"
               && comboBoxTEMP_andOR_01 == "AND" && comboBoxTEMP_andOR_02 == "AND" && comboBoxTEMP_andOR_03 == "OR" && comboBoxTEMP_andOR_04 == "OR"
               )
            {
                checkBoxTEMP_SQL01 = " " + comboBoxTEMP_andOR_01 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField01")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_01") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard01") + "'";

                checkBoxTEMP_SQL02 = " " + comboBoxTEMP_andOR_02 + " " + "(" + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField02")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_02") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard02") + "'";

                checkBoxTEMP_SQL03 = " " + comboBoxTEMP_andOR_03 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField03")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_03") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard03") + "'";

                checkBoxTEMP_SQL04 = " " + comboBoxTEMP_andOR_04 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField04")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_04") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard04") + "')";
            }
            else if (checkBoxTEMP01 == "Checked" && checkBoxTEMP02 == "Checked" && checkBoxTEMP03 == "Checked" && checkBoxTEMP04 == "Checked"
               && checkBoxTEMP05 == "notChecked" && checkBoxTEMP06 == "notChecked"
               && comboBoxTEMP_andOR_01 == "AND" && comboBoxTEMP_andOR_02 == "AND" && comboBoxTEMP_andOR_03 == "OR" && comboBoxTEMP_andOR_04 == "AND"
               )
            {
                checkBoxTEMP_SQL01 = " " + comboBoxTEMP_andOR_01 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField01")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_01") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard01") + "'";

                checkBoxTEMP_SQL02 = " " + comboBoxTEMP_andOR_02 + " " + "(" + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField02")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_02") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard02") + "'";

                checkBoxTEMP_SQL03 = " " + comboBoxTEMP_andOR_03 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField03")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_03") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard03") + "')";

                checkBoxTEMP_SQL04 = " " + comboBoxTEMP_andOR_04 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField04")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_04") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard04") + "'";
            }
            else if (checkBoxTEMP01 == "Checked" && checkBoxTEMP02 == "Checked" && checkBoxTEMP03 == "Checked" && checkBoxTEMP04 == "Checked"
               && checkBoxTEMP05 == "notChecked" && checkBoxTEMP06 == "notChecked"
               && comboBoxTEMP_andOR_01 == "AND" && comboBoxTEMP_andOR_02 == "AND" && comboBoxTEMP_andOR_03 == "AND" && comboBoxTEMP_andOR_04 == "OR"
               )
            {
                checkBoxTEMP_SQL01 = " " + comboBoxTEMP_andOR_01 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField01")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_01") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard01") + "'";

                checkBoxTEMP_SQL02 = " " + comboBoxTEMP_andOR_02 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField02")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_02") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard02") + "'";

                checkBoxTEMP_SQL03 = " " + comboBoxTEMP_andOR_03 + " " + "(" + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField03")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_03") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard03") + "'";

                checkBoxTEMP_SQL04 = " " + comboBoxTEMP_andOR_04 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField04")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_04") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard04") + "')";
            }
            else
            {
                checkBoxTEMP_SQL01 = " " + comboBoxTEMP_andOR_01 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField01")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_01") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard01") + "'";

                checkBoxTEMP_SQL02 = " " + comboBoxTEMP_andOR_02 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField02")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_02") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard02") + "'";

                checkBoxTEMP_SQL03 = " " + comboBoxTEMP_andOR_03 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField03")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_03") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard03") + "'";

                checkBoxTEMP_SQL04 = " " + comboBoxTEMP_andOR_04 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField04")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_04") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard04") + "'";

                checkBoxTEMP_SQL05 = " " + comboBoxTEMP_andOR_05 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField05")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_05") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard05") + "'";

                checkBoxTEMP_SQL06 = " " + comboBoxTEMP_andOR_06 + " " + "ChouJiang" + normemex_user_id + info.IniReadValue("TEMP", "comboBoxTEMP_condiField06")
                    + " " + info.IniReadValue("TEMP", "comboBoxTEMP_likeNOTlike_06") + " '" + info.IniReadValue("TEMP", "comboBoxTEMP_wildcard06") + "'";
            }
        }

        /// <summary>
        /// Hides the info line after five 1000 ms ticks, about 5 s. Each new message resets
        /// infoShowSeconds to 0, which restarts the countdown.
        /// </summary>
        private void timerINFOshow_Tick(object sender, EventArgs e)
        {
            infoShowSeconds = infoShowSeconds + 1;
            if (infoShowSeconds >= 5)
            {
                infoShowSeconds = 0;
                labelINFO.Visible = false;
                timerINFOshow.Enabled = false;
            }
        }

        /// <summary>
        /// Loads the choujiang_round row whose choujiang_round_no1 equals no1 and which is valid
        /// into the choujiang_round fields. If several rows match, the last one wins. If none match
        /// or the query fails, every field stays "", so the title goes blank and start_stop refuses
        /// to roll.
        /// </summary>
        void get_everyone_round_data_fromDB(int no1)
        {

            choujiang_round_no1 = "";
            choujiang_round_planName = "";
            choujiang_round_planNumber = "";
            choujiang_round_planDataSheet = "";
            choujiang_round_planCode = "";
            choujiang_round_tempName = "";
            choujiang_round_tempNumber = "";
            choujiang_round_tempDataSheet = "";
            choujiang_round_tempCode = "";

            SqlConnection conn = new SqlConnection(DATASOURCE_STR);
            // The round number is an int, so the quoted value holds only digits. The table suffix
            // is the user ID.
            SqlDataAdapter sda = new SqlDataAdapter("select * from choujiang_round" + normemex_user_id + " where ChouJiang_round_invalid=1 and choujiang_round_no1='" + no1.ToString() + "';", DATASOURCE_STR);
            try
            {
                conn.Open();
                DataSet ds = new DataSet();
                sda.Fill(ds);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    choujiang_round_no1 = dr["choujiang_round_no1"].ToString();
                    choujiang_round_planName = dr["choujiang_round_planName"].ToString();
                    choujiang_round_planNumber = dr["choujiang_round_planNumber"].ToString();
                    choujiang_round_planDataSheet = dr["choujiang_round_planDataSheet"].ToString();
                    choujiang_round_planCode = dr["choujiang_round_planCode"].ToString();
                    choujiang_round_tempName = dr["choujiang_round_tempName"].ToString();
                    choujiang_round_tempNumber = dr["choujiang_round_tempNumber"].ToString();
                    choujiang_round_tempDataSheet = dr["choujiang_round_tempDataSheet"].ToString();
                    choujiang_round_tempCode = dr["choujiang_round_tempCode"].ToString();
                }
                conn.Close();
            }
            catch (Exception ex)
            {
                conn.Close();
                tc.write_normemex_class_action_info("get_everyone_round_data_fromDB", ex.ToString());
            }
        }

        /// <summary>
        /// Loads the undrawn pool: every valid row whose mark column is still "谢谢参与", optionally
        /// limited to dataSheet, filtered by the checked condition fragments. Values go into the
        /// pool arrays according to the mode. It sets my_AB_strArr_failureCounter and shuffles the
        /// pool.
        /// </summary>
        void get_failure_AB_strArr(string db_conn, string plan_or_temp, string dataSheet)
        {


            string temp_A;
            string temp_B;

            string markState_column = "";
            string markState_value = "";
            string select_sql = "";
            string dataSheet_column = "";

            // Clears all myStrArrAB_MAX slots of all three arrays first. Leftovers from an earlier
            // round therefore never show in cells beyond the new count.
            for (int i = 0; i < myStrArrAB_MAX; i++)
            {
                myStrArrA[i] = "";
                myStrArrB[i] = "";
                myStrArrAB_ID[i] = "";
            }

            markState_column = "";
            markState_value = "";
            select_sql = "";
            dataSheet_column = "";

            // plan_or_temp selects the mark, match and sheet columns. Any value other than "temp"
            // is treated as plan.
            if (plan_or_temp == "temp")
            {
                markState_value = "谢谢参与";
                markState_column = "_markTempState";
                temp_A = uiComboBox_temp_L;
                temp_B = uiComboBox_temp_R;
                dataSheet_column = "_tempDataSheet";
            }
            else
            {
                markState_value = "谢谢参与";
                markState_column = "_markPlanState";
                temp_A = uiComboBox_plan_L;
                temp_B = uiComboBox_plan_R;
                dataSheet_column = "_planDataSheet";
            }

            SqlConnection conn = new SqlConnection(db_conn);
            if (dataSheet == "")
            {
                // Selects the key and both match columns. The condition fragments are appended
                // after the fixed WHERE part, each starting with its own AND or OR.
                select_sql = "select choujiang_people_key, choujiang_people" + temp_A + ", choujiang_people" + temp_B + " from " + "choujiang_people" + normemex_user_id + " "
                    + "where "
                    + "choujiang_people" + markState_column + "=@s11str and choujiang_people_invalid=1 ";


                if (plan_or_temp == "temp")
                {
                    if (checkBoxTEMP01 == "Checked")
                    {
                        select_sql = select_sql + checkBoxTEMP_SQL01;
                    }
                    if (checkBoxTEMP02 == "Checked")
                    {
                        select_sql = select_sql + checkBoxTEMP_SQL02;
                    }
                    if (checkBoxTEMP03 == "Checked")
                    {
                        select_sql = select_sql + checkBoxTEMP_SQL03;
                    }
                    if (checkBoxTEMP04 == "Checked")
                    {
                        select_sql = select_sql + checkBoxTEMP_SQL04;
                    }
                    if (checkBoxTEMP05 == "Checked")
                    {
                        select_sql = select_sql + checkBoxTEMP_SQL05;
                    }
                    if (checkBoxTEMP06 == "Checked")
                    {
                        select_sql = select_sql + checkBoxTEMP_SQL06;
                    }
                }
                else
                {
                    if (checkBoxPLAN01 == "Checked")
                    {
                        select_sql = select_sql + checkBoxPLAN_SQL01;
                    }
                    if (checkBoxPLAN02 == "Checked")
                    {
                        select_sql = select_sql + checkBoxPLAN_SQL02;
                    }
                    if (checkBoxPLAN03 == "Checked")
                    {
                        select_sql = select_sql + checkBoxPLAN_SQL03;
                    }
                    if (checkBoxPLAN04 == "Checked")
                    {
                        select_sql = select_sql + checkBoxPLAN_SQL04;
                    }
                    if (checkBoxPLAN05 == "Checked")
                    {
                        select_sql = select_sql + checkBoxPLAN_SQL05;
                    }
                    if (checkBoxPLAN06 == "Checked")
                    {
                        select_sql = select_sql + checkBoxPLAN_SQL06;
                    }
                }
            }
            else
            {
                // The same query with the sheet filter added. The fragments follow the @dataSheet
                // parameter directly, relying on their leading space.
                select_sql = "select choujiang_people_key, choujiang_people" + temp_A + ", choujiang_people" + temp_B + " from " + "choujiang_people" + normemex_user_id + " "
                    + "where "
                    + "choujiang_people" + markState_column + "=@s11str and choujiang_people_invalid=1 "
                    + " and "
                    + "choujiang_people" + dataSheet_column + "=@dataSheet";


                if (plan_or_temp == "temp")
                {
                    if (checkBoxTEMP01 == "Checked")
                    {
                        select_sql = select_sql + checkBoxTEMP_SQL01;
                    }
                    if (checkBoxTEMP02 == "Checked")
                    {
                        select_sql = select_sql + checkBoxTEMP_SQL02;
                    }
                    if (checkBoxTEMP03 == "Checked")
                    {
                        select_sql = select_sql + checkBoxTEMP_SQL03;
                    }
                    if (checkBoxTEMP04 == "Checked")
                    {
                        select_sql = select_sql + checkBoxTEMP_SQL04;
                    }
                    if (checkBoxTEMP05 == "Checked")
                    {
                        select_sql = select_sql + checkBoxTEMP_SQL05;
                    }
                    if (checkBoxTEMP06 == "Checked")
                    {
                        select_sql = select_sql + checkBoxTEMP_SQL06;
                    }
                }
                else
                {
                    if (checkBoxPLAN01 == "Checked")
                    {
                        select_sql = select_sql + checkBoxPLAN_SQL01;
                    }
                    if (checkBoxPLAN02 == "Checked")
                    {
                        select_sql = select_sql + checkBoxPLAN_SQL02;
                    }
                    if (checkBoxPLAN03 == "Checked")
                    {
                        select_sql = select_sql + checkBoxPLAN_SQL03;
                    }
                    if (checkBoxPLAN04 == "Checked")
                    {
                        select_sql = select_sql + checkBoxPLAN_SQL04;
                    }
                    if (checkBoxPLAN05 == "Checked")
                    {
                        select_sql = select_sql + checkBoxPLAN_SQL05;
                    }
                    if (checkBoxPLAN06 == "Checked")
                    {
                        select_sql = select_sql + checkBoxPLAN_SQL06;
                    }
                }
            }


            // The mark value is always "谢谢参与" here. @dataSheet is bound even when the SQL does not
            // use it.
            SqlDataAdapter sda = new SqlDataAdapter(select_sql, DATASOURCE_STR);
            sda.SelectCommand.Parameters.AddWithValue("@s11str", markState_value);
            sda.SelectCommand.Parameters.AddWithValue("@dataSheet", dataSheet ?? "");
            try
            {
                conn.Open();
                DataSet ds = new DataSet();
                sda.Fill(ds);

                // Counting restarts at 0, so the counter equals the number of rows loaded. More
                // than myStrArrAB_MAX rows throws inside the loop and ends in the catch, which
                // sets the counter to 0.
                my_AB_strArr_failureCounter = 0;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (plan_or_temp == "temp")
                    {
                        if (uiComboBox_temp_123 == "1")
                        {
                            myStrArrAB_ID[my_AB_strArr_failureCounter] = dr["choujiang_people_key"].ToString();
                            myStrArrA[my_AB_strArr_failureCounter] = dr["choujiang_people" + temp_A].ToString();
                        }
                        else if (uiComboBox_temp_123 == "2")
                        {
                            myStrArrAB_ID[my_AB_strArr_failureCounter] = dr["choujiang_people_key"].ToString();
                            myStrArrB[my_AB_strArr_failureCounter] = dr["choujiang_people" + temp_B].ToString();
                        }
                        else
                        {
                            myStrArrAB_ID[my_AB_strArr_failureCounter] = dr["choujiang_people_key"].ToString();
                            myStrArrA[my_AB_strArr_failureCounter] = dr["choujiang_people" + temp_A].ToString();
                            myStrArrB[my_AB_strArr_failureCounter] = dr["choujiang_people" + temp_B].ToString();
                        }
                    }
                    else
                    {
                        // Mode "1" stores only the left value and mode "2" only the right value.
                        // Any other mode stores both, matching how the grid is filled.
                        if (uiComboBox_plan_123 == "1")
                        {
                            myStrArrAB_ID[my_AB_strArr_failureCounter] = dr["choujiang_people_key"].ToString();
                            myStrArrA[my_AB_strArr_failureCounter] = dr["choujiang_people" + temp_A].ToString();
                        }
                        else if (uiComboBox_plan_123 == "2")
                        {
                            myStrArrAB_ID[my_AB_strArr_failureCounter] = dr["choujiang_people_key"].ToString();
                            myStrArrB[my_AB_strArr_failureCounter] = dr["choujiang_people" + temp_B].ToString();
                        }
                        else
                        {
                            myStrArrAB_ID[my_AB_strArr_failureCounter] = dr["choujiang_people_key"].ToString();
                            myStrArrA[my_AB_strArr_failureCounter] = dr["choujiang_people" + temp_A].ToString();
                            myStrArrB[my_AB_strArr_failureCounter] = dr["choujiang_people" + temp_B].ToString();
                        }
                    }

                    my_AB_strArr_failureCounter = my_AB_strArr_failureCounter + 1;
                }

                conn.Close();

                // The pool is shuffled once at load time and again on every roll frame.
                set_ABstrArr_random(myStrArrA, myStrArrB, my_AB_strArr_failureCounter);

                labelINFO.Text = tc.getRunTimeLog("my_AB_strArr_failureCounter:" + my_AB_strArr_failureCounter.ToString());
                labelINFO.Visible = true;
                timerINFOshow.Enabled = true;
                infoShowSeconds = 0;
            }
            catch (Exception ex)
            {
                // On any failure, the pool size becomes 0 and the count is shown, so start_stop
                // refuses to roll until a reload succeeds.
                my_AB_strArr_failureCounter = 0;
                labelINFO.Text = tc.getRunTimeLog("my_AB_strArr_failureCounter:" + my_AB_strArr_failureCounter.ToString());
                labelINFO.Visible = true;
                timerINFOshow.Enabled = true;
                infoShowSeconds = 0;
                tc.write_normemex_class_action_info("get_failure_AB_strArr(): 异常捕获my_AB_strArr_failureCounter=0", ex.ToString());
                conn.Close();
            }
        }

        /// <summary>
        /// The same query as get_failure_AB_strArr, but it matches the mark column against theme,
        /// the round title, so it returns the rows already saved for this round. It sets
        /// my_AB_strArr_successCounter, which the callers use to decide between showing a saved
        /// result and drawing.
        /// </summary>
        void get_success_AB_strArr(string db_conn, string plan_or_temp, string dataSheet, string theme)
        {
            string temp_A;
            string temp_B;

            string markState_column = "";
            string markState_value = "";
            string select_sql = "";
            string dataSheet_column = "";

            for (int i = 0; i < myStrArrAB_MAX; i++)
            {
                myStrArrA[i] = "";
                myStrArrB[i] = "";
                myStrArrAB_ID[i] = "";
            }

            markState_column = "";
            // The mark value is the round title. An empty title selects rows whose mark column is
            // "".
            markState_value = theme;
            select_sql = "";
            dataSheet_column = "";

            if (plan_or_temp == "temp")
            {
                markState_column = "_markTempState";
                temp_A = uiComboBox_temp_L;
                temp_B = uiComboBox_temp_R;
                dataSheet_column = "_tempDataSheet";
            }
            else
            {
                markState_column = "_markPlanState";
                temp_A = uiComboBox_plan_L;
                temp_B = uiComboBox_plan_R;
                dataSheet_column = "_planDataSheet";
            }

            SqlConnection conn = new SqlConnection(db_conn);
            if (dataSheet == "")
            {
                select_sql = "select choujiang_people_key, choujiang_people" + temp_A + ", choujiang_people" + temp_B + " from " + "choujiang_people" + normemex_user_id + " "
                    + "where "
                    + "choujiang_people" + markState_column + "=@s11str and choujiang_people_invalid=1 ";


                if (plan_or_temp == "temp")
                {
                    if (checkBoxTEMP01 == "Checked")
                    {
                        select_sql = select_sql + checkBoxTEMP_SQL01;
                    }
                    if (checkBoxTEMP02 == "Checked")
                    {
                        select_sql = select_sql + checkBoxTEMP_SQL02;
                    }
                    if (checkBoxTEMP03 == "Checked")
                    {
                        select_sql = select_sql + checkBoxTEMP_SQL03;
                    }
                    if (checkBoxTEMP04 == "Checked")
                    {
                        select_sql = select_sql + checkBoxTEMP_SQL04;
                    }
                    if (checkBoxTEMP05 == "Checked")
                    {
                        select_sql = select_sql + checkBoxTEMP_SQL05;
                    }
                    if (checkBoxTEMP06 == "Checked")
                    {
                        select_sql = select_sql + checkBoxTEMP_SQL06;
                    }
                }
                else
                {
                    if (checkBoxPLAN01 == "Checked")
                    {
                        select_sql = select_sql + checkBoxPLAN_SQL01;
                    }
                    if (checkBoxPLAN02 == "Checked")
                    {
                        select_sql = select_sql + checkBoxPLAN_SQL02;
                    }
                    if (checkBoxPLAN03 == "Checked")
                    {
                        select_sql = select_sql + checkBoxPLAN_SQL03;
                    }
                    if (checkBoxPLAN04 == "Checked")
                    {
                        select_sql = select_sql + checkBoxPLAN_SQL04;
                    }
                    if (checkBoxPLAN05 == "Checked")
                    {
                        select_sql = select_sql + checkBoxPLAN_SQL05;
                    }
                    if (checkBoxPLAN06 == "Checked")
                    {
                        select_sql = select_sql + checkBoxPLAN_SQL06;
                    }
                }
            }
            else
            {
                select_sql = "select choujiang_people_key, choujiang_people" + temp_A + ", choujiang_people" + temp_B + " from " + "choujiang_people" + normemex_user_id + " "
                    + "where "
                    + "choujiang_people" + markState_column + "=@s11str and choujiang_people_invalid=1 "
                    + " and "
                    + "choujiang_people" + dataSheet_column + "=@dataSheet";


                if (plan_or_temp == "temp")
                {
                    if (checkBoxTEMP01 == "Checked")
                    {
                        select_sql = select_sql + checkBoxTEMP_SQL01;
                    }
                    if (checkBoxTEMP02 == "Checked")
                    {
                        select_sql = select_sql + checkBoxTEMP_SQL02;
                    }
                    if (checkBoxTEMP03 == "Checked")
                    {
                        select_sql = select_sql + checkBoxTEMP_SQL03;
                    }
                    if (checkBoxTEMP04 == "Checked")
                    {
                        select_sql = select_sql + checkBoxTEMP_SQL04;
                    }
                    if (checkBoxTEMP05 == "Checked")
                    {
                        select_sql = select_sql + checkBoxTEMP_SQL05;
                    }
                    if (checkBoxTEMP06 == "Checked")
                    {
                        select_sql = select_sql + checkBoxTEMP_SQL06;
                    }
                }
                else
                {
                    if (checkBoxPLAN01 == "Checked")
                    {
                        select_sql = select_sql + checkBoxPLAN_SQL01;
                    }
                    if (checkBoxPLAN02 == "Checked")
                    {
                        select_sql = select_sql + checkBoxPLAN_SQL02;
                    }
                    if (checkBoxPLAN03 == "Checked")
                    {
                        select_sql = select_sql + checkBoxPLAN_SQL03;
                    }
                    if (checkBoxPLAN04 == "Checked")
                    {
                        select_sql = select_sql + checkBoxPLAN_SQL04;
                    }
                    if (checkBoxPLAN05 == "Checked")
                    {
                        select_sql = select_sql + checkBoxPLAN_SQL05;
                    }
                    if (checkBoxPLAN06 == "Checked")
                    {
                        select_sql = select_sql + checkBoxPLAN_SQL06;
                    }
                }
            }


            // Both parameters are bound with null replaced by "".
            SqlDataAdapter sda = new SqlDataAdapter(select_sql, DATASOURCE_STR);
            sda.SelectCommand.Parameters.AddWithValue("@s11str", markState_value ?? "");
            sda.SelectCommand.Parameters.AddWithValue("@dataSheet", dataSheet ?? "");
            try
            {
                conn.Open();
                DataSet ds = new DataSet();
                sda.Fill(ds);

                // Counts the rows already saved. A value above 0 makes start_stop refuse a new
                // roll, and saveInfo refuse to save again.
                my_AB_strArr_successCounter = 0;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (plan_or_temp == "temp")
                    {
                        if (uiComboBox_temp_123 == "1")
                        {
                            myStrArrAB_ID[my_AB_strArr_successCounter] = dr["choujiang_people_key"].ToString();
                            myStrArrA[my_AB_strArr_successCounter] = dr["choujiang_people" + temp_A].ToString();
                        }
                        else if (uiComboBox_temp_123 == "2")
                        {
                            myStrArrAB_ID[my_AB_strArr_successCounter] = dr["choujiang_people_key"].ToString();
                            myStrArrB[my_AB_strArr_successCounter] = dr["choujiang_people" + temp_B].ToString();
                        }
                        else
                        {
                            myStrArrAB_ID[my_AB_strArr_successCounter] = dr["choujiang_people_key"].ToString();
                            myStrArrA[my_AB_strArr_successCounter] = dr["choujiang_people" + temp_A].ToString();
                            myStrArrB[my_AB_strArr_successCounter] = dr["choujiang_people" + temp_B].ToString();
                        }
                    }
                    else
                    {
                        if (uiComboBox_plan_123 == "1")
                        {
                            myStrArrAB_ID[my_AB_strArr_successCounter] = dr["choujiang_people_key"].ToString();
                            myStrArrA[my_AB_strArr_successCounter] = dr["choujiang_people" + temp_A].ToString();
                        }
                        else if (uiComboBox_plan_123 == "2")
                        {
                            myStrArrAB_ID[my_AB_strArr_successCounter] = dr["choujiang_people_key"].ToString();
                            myStrArrB[my_AB_strArr_successCounter] = dr["choujiang_people" + temp_B].ToString();
                        }
                        else
                        {
                            myStrArrAB_ID[my_AB_strArr_successCounter] = dr["choujiang_people_key"].ToString();
                            myStrArrA[my_AB_strArr_successCounter] = dr["choujiang_people" + temp_A].ToString();
                            myStrArrB[my_AB_strArr_successCounter] = dr["choujiang_people" + temp_B].ToString();
                        }
                    }

                    my_AB_strArr_successCounter = my_AB_strArr_successCounter + 1;
                }

                conn.Close();

                // Saved rows are shuffled as well, so showResult may list them in a different
                // order each time the round is reopened.
                set_ABstrArr_random(myStrArrA, myStrArrB, my_AB_strArr_successCounter);

                labelINFO.Text = tc.getRunTimeLog("my_AB_strArr_successCounter:" + my_AB_strArr_successCounter.ToString());
                labelINFO.Visible = true;
                timerINFOshow.Enabled = true;
                infoShowSeconds = 0;
            }
            catch (Exception ex)
            {
                // On failure, the saved count is treated as 0. The callers then load the undrawn
                // pool for this round.
                my_AB_strArr_successCounter = 0;

                labelINFO.Text = tc.getRunTimeLog("my_AB_strArr_successCounter:" + my_AB_strArr_successCounter.ToString());
                labelINFO.Visible = true;
                timerINFOshow.Enabled = true;
                infoShowSeconds = 0;


                tc.write_normemex_class_action_info("get_success_AB_strArr(): 异常捕获my_AB_strArr_successCounter=0", ex.ToString());
                conn.Close();
            }
        }
        /// <summary>
        /// Same in-place Fisher-Yates shuffle as set_arrStr_random, keeping A and B aligned. An
        /// arr_count_int of 0 leaves both arrays untouched.
        /// </summary>
        void set_ABstrArr_random(string[] arr_strA, string[] arr_strB, int arr_count_int)
        {
            int num_count = arr_count_int;
            for (int i = 0; i < arr_count_int; i++)
            {
                int rrand = randomInt(0, num_count);

                string temp_strA = arr_strA[num_count - 1];
                arr_strA[num_count - 1] = arr_strA[rrand];
                arr_strA[rrand] = temp_strA;

                string temp_strB = arr_strB[num_count - 1];
                arr_strB[num_count - 1] = arr_strB[rrand];
                arr_strB[rrand] = temp_strB;

                num_count = num_count - 1;
            }
        }

        /// <summary>
        /// Clears any initial grid selection, so no cell is highlighted when the window first
        /// appears.
        /// </summary>
        private void rollForm_Shown(object sender, EventArgs e)
        {
            dataGridView1.ClearSelection();
            label_title.Focus();
        }
    }
}
