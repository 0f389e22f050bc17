/*
 * Holds the add-in's process-wide state as static fields of GlobalInfo and derives every resource
 * path from APP_DIR, which is the parent of the folder named by the PowerPoint add-in's registry
 * Manifest value. InitMain must run first, because most members dereference the objects it creates
 * (sysConfig, baseConnect, hardwareManage, SysLanguage, Servive). Requests to the keypad service
 * go through ServerRequest. The service name comes from the configured keypad type via GetSdkType
 * and GetSevName, and a failed request can relaunch a tool kit executable. The database helpers
 * copy a template Access file under a generated name, open and upgrade it, and later move it into
 * a temp folder. Language loads translation files and walks WinForms control trees to replace
 * texts and fonts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GeneralLib;
using ProService;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SolveNor
{
    public partial class GlobalInfo
    {
        /// <summary>
        /// Selected OEM brand; VerInfo, GetAppTitle and JudgeDogFailed branch on it.
        /// </summary>
        public static OEMLogos OEMLogo = OEMLogos.TorteNix;

        public static OEMLogos2 OEMLogo2 = OEMLogos2.TorteNix;
        public static int LIMITED_EDITION = 0;
        public static object JalbeViaSoftDog = null;

        /// <summary>
        /// Starts false, so for oemJalbeVia JudgeDogFailed reports failure until this is set true
        /// or demo mode is on.
        /// </summary>
        public static bool SoftDogOK = false;

        /// <summary>
        /// Created by InitMain and handed to HardwareManageARS; EnabledSN reads its first base.
        /// </summary>
        public static BaseConnect baseConnect = null;

        public static HardwareManageARS hardwareManage = null;

        public static Language SysLanguage = null;

        public static string SysFontName = "";

        public static bool ShowDebug = false;

        public static bool DebugMode = false;

        public static SysConfig sysConfig = null;

        public static Response response = null;

        /// <summary>
        /// The base ID range 1 to 8 and channel range 1 to 80 here are mutable statics, separate
        /// from the constant limits in HardWareInfo.
        /// </summary>
        public static int minBaseID = 1;

        public static int maxBaseID = 8;

        public static int minChannel = 1;

        public static int maxChannel = 80 ;

        public static int maxNumberPollSelect = 60;

        /// <summary>
        /// Static field initializers run in textual order, so APP_DIR is set before the paths below
        /// are built from it. It is the parent of GetAppWorkDir's folder, for example
        /// "C:\Prog\App\bin\" gives "C:\Prog\App".
        /// </summary>
        public static string APP_DIR = new DirectoryInfo(GetAppWorkDir()).Parent.FullName;
        public static string SYSTEM_LOG = APP_DIR + "\\Resources\\SystemLog\\";
        public static string KEYPAD_CONFIG_PATH = APP_DIR + "\\Resources\\SystemConfig\\KeypadConfig.ini";
        public static string SYSTEM_CONFIG_PATH = APP_DIR + "\\Resources\\SystemConfig\\System.ini";
        public static string SYSTEM_BACKUP = APP_DIR + "\\Resources\\SystemConfig\\";
        public static string BASELIST_PATH = APP_DIR + "\\Resources\\SystemConfig\\BaseList.ini";

        public static string DB_PATH = APP_DIR + "\\Resources\\DataBase\\";
        public static string DBTEMP_PATH = APP_DIR + "\\Resources\\DBTemp\\";
        /// <summary>
        /// Template database that CopySystemDB copies into DB_PATH for each presentation.
        /// </summary>
        public static string ACCESS_DATASOUREMODE = APP_DIR + "\\Resources\\SystemConfig\\TempDB.mdb";
        public static string PICTURETEMP_PATH = APP_DIR + "\\Resources\\PictureTemp\\";
        public static string SOUND_DIR = APP_DIR + "\\Resources\\Sound\\";
        public static string Reports_DIR = APP_DIR + "\\Reports\\";

        public const string Sound_Key_Back = "Back";
        public const string Sound_Key_Vote = "Vote";
        public const string Sund_Key_BackSlide = "BackSlide";

        public static PLSound DXSoundPlay = null;

        public static DBOper DBOperation = null;

        /// <summary>
        /// Empty means no working database has been created yet; CopySystemDB assigns it, and
        /// CopyTempDB reuses it to locate the file.
        /// </summary>
        public static string DBName = "";

        /// <summary>
        /// Assigned in InitMain from the same System.ini path that GetSdkType's keypad type is read
        /// from.
        /// </summary>
        public static GeneralLib.INIControl IniCtlSystem = null;

        public static string VerInfo
        {
            get
            {



                // Suffix for two OEM brands; every other brand gets an empty suffix.
                if (OEMLogo == OEMLogos.oemDradeTor)
                    return "-Brand Alpha";
                else if (OEMLogo == OEMLogos.oemRENRIREL)
                    return "-Brand Beta";
                else
                    return "";

            }
        }


        /// <summary>
        /// Maps the configured keypad type to an SDK kind: only "W52", "W00" and "W40" give 1, and
        /// everything else, including unlisted types, gives 0. Matching is case-sensitive, so "w52"
        /// yields 0. The result picks the service in GetSevName and the INI key in RunToolKit; for
        /// example "W40" gives 1 and therefore "ToolKitPvsSev".
        /// </summary>
        public static int GetSdkType()
        {
            switch (SystemConfig.KeypadType)
            {
                case "M52":
                case "M50":
                case "M52Plus":
                case "M52Li":
                case "M30":
                case "F00":
                case "M40L":
                case "S50":
                case "S50Li":
                case "S70" :
                    return 0;
               
                case "W52" :
                case "W00" :
                case "W40" :
                    return 1;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Assigned in InitMain and replaced in ServerRequest after a tool kit relaunch.
        /// </summary>
        public static ProService.MyService Servive = null;
        /// <summary>
        /// Set at the start of InitMain, before any work, so a run that throws part way is not
        /// repeated.
        /// </summary>
        static bool RunInitMain = false;

        /// <summary>
        /// Reads key DogFailed of section Other from the loaded language, falling back to the
        /// built-in text; needs SysLanguage from InitMain.
        /// </summary>
        public static string DogFailedMsg
        {
            get
            {
                return SysLanguage.LPT.ReadString("Other", "DogFailed", "软件狗验证失败，不能使用键盘反馈功能。");
            }
        }

        public static bool JudgeDogFailed()
        {
            bool RetValue = false;
            // True only for oemJalbeVia when the dog check has not passed and demo mode is off;
            // other OEMs never fail here. sysConfig must already be set by InitMain.
            if (OEMLogo == OEMLogos.oemJalbeVia && !SoftDogOK && !sysConfig.DemoEnable)
                RetValue = true;

            return RetValue;

        }
        /// <summary>
        /// True only when at least one base is listed and the first base's match mode is
        /// ByMacAddress or a later enum value; an empty base list gives false. The comparison
        /// relies on the enum's numeric ordering.
        /// </summary>
        public static bool EnabledSN
        {
            get
            {
                bool bEnabled = false;
                if (baseConnect.BaseList.Count > 0)
                    bEnabled = (BaseConnect.BaseMatchMode)baseConnect[0].BaseMatchMode >= BaseConnect.BaseMatchMode.ByMacAddress;
                return bEnabled;
            }
        }

        /// <summary>
        /// Passing None (the default) takes the response type of the current PowerPoint show. Only
        /// with keypad model "S60" do Order, Number, Text, Score and Poll return false; all other
        /// types and all other models return true.
        /// </summary>
        public static bool IsSupportVoteType(ResponseType rType = ResponseType.None)
        {
            bool showAnnotation = true;
            if (rType == ResponseType.None)
                rType = Globals.TorteNixARSAddIn.PPTShow.ResponseType;
            if (hardwareManage.KeyModel == "S60")
            {
                switch (rType)
                {
                    case ResponseType.Order:
                    case ResponseType.Number:
                    case ResponseType.Text:
                    case ResponseType.Score:
                    case ResponseType.Poll:
                        showAnnotation = false;
                        break;
                }
            }
            return showAnnotation;
        }

        /// <summary>
        /// The assembly name is also the registry subkey that GetAppWorkDir reads.
        /// </summary>
        public static string GetAppName()
        {
            return System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
        }
        /// <summary>
        /// Defaults to the assembly name. Two OEM brands replace it, and oemFenvaRen appends the
        /// current year, so that title follows the system clock.
        /// </summary>
        public static string GetAppTitle()
        {
            string APP_TITLE = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;

            switch (GlobalInfo.OEMLogo)
            {
                case OEMLogos.oemBrinoriaKiado:
                    APP_TITLE = "Brand Gamma";
                    break;
                case OEMLogos.oemFenvaRen:
                    APP_TITLE = "Brand Delta " + System.DateTime.Now.Year;

                    break;
            }
            return APP_TITLE; 
        }


        public static string GetAppWorkDir() //取得软件的路径
        {
            string strFilePath = "";
            try
            {
                strFilePath = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Office\\PowerPoint\\Addins\\" + GetAppName()).GetValue("Manifest", "").ToString();
                if (strFilePath.Length > 0)
                {
                    strFilePath = strFilePath.Replace("/", "\\");
                    strFilePath = strFilePath.Replace("file:\\\\\\", "");
                    strFilePath = strFilePath.Remove(strFilePath.LastIndexOf("\\") + 1);
                }
            }
            catch (Exception e)
            {
                GeneralLib.SystemLog.WriterLog(e, "");
            }
            return strFilePath;
        }

        public static int[] MyCustomColors = null;
        /// <summary>
        /// Builds a new array of ten colours on each read, so a caller changing its copy does not
        /// affect other callers.
        /// </summary>
        public static Color[] ChartColors
        {
            get
            {
                System.Drawing.Color[] colorArray = new System.Drawing.Color[] {
            Color.FromArgb(65, 140, 240),
            Color.FromArgb(224, 64, 10),
            Color.FromArgb(252, 180, 65),
            Color.FromArgb(5, 100, 146),
            Color.FromArgb(191, 191, 191),
            Color.FromArgb(26, 59, 105),
            Color.FromArgb(255, 227, 130),
            Color.FromArgb(18, 156, 221),
            Color.FromArgb(202, 107, 75),
            Color.FromArgb(0, 92, 219)};
                return colorArray;
            }
        }
        /// <summary>
        /// Returns the presentation name without extension, for example "Quiz.pptx" gives "Quiz";
        /// any error is logged and "" returned.
        /// </summary>
        public static string GetPPTFileName(Microsoft.Office.Interop.PowerPoint.Presentation Pres)
        {
            string PPTFileName = "";

            try
            {
                PPTFileName = Pres.Name;
                PPTFileName = System.IO.Path.GetFileNameWithoutExtension(PPTFileName);

            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex, "");
            }
            return PPTFileName;
        }

        /// <summary>
        /// A non-empty defName takes precedence over the presentation name. The result is the name,
        /// then "[", a 14-digit timestamp, the unpadded millisecond (one to three digits) and
        /// "].mdb". The file name therefore changes from call to call rather than matching an
        /// existing file.
        /// </summary>
        public static string GetNewDBName(Microsoft.Office.Interop.PowerPoint.Presentation Pres, string defName = "")
        {
            string DBName = "";
            try
            {
                string PPTFileName = defName;

                if (PPTFileName.Length < 1)
                    PPTFileName = GetPPTFileName(Pres);

                DBName = PPTFileName + "[" + DateTime.Now.ToString("yyyyMMddHHmmss") + System.DateTime.Now.Millisecond + "].mdb";

            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex, "");
            }
            return DBName;
        }
        /// <summary>
        /// Gives the presentation a working database: it copies the template over DB_PATH + DBName,
        /// opens it on the shared DBOperation, upgrades its schema, and empties DBTEMP_PATH. Any
        /// exception is logged, and the steps after it are skipped.
        /// </summary>
        public static void CopySystemDB(Microsoft.Office.Interop.PowerPoint.Presentation Pres)
        {
            try
            {
                // When the template file is absent, only its folder is created; File.Copy then
                // throws, and the exception is logged by the catch below.
                if (!File.Exists(ACCESS_DATASOUREMODE))
                {
                    Directory.CreateDirectory(ACCESS_DATASOUREMODE.Remove(ACCESS_DATASOUREMODE.LastIndexOf("\\")));
                }
                string sourceFile = ACCESS_DATASOUREMODE;
                // Only a newly generated name is written back to the presentation. With an
                // existing DBName, the file under that name is overwritten by a fresh template
                // copy.
                bool setDBName = false;
                if (DBName == "")
                {
                    DBName = GetNewDBName(Pres, "");
                    setDBName = true;
                }
                string destFile = DB_PATH + DBName;
                //判断文件是否已经存在，True是存在，则覆盖
                File.Copy(sourceFile, destFile, true);

                // The connection must be open before UpdateDB, which works through DBOperation.
                DBOperation.OpenConn(DB_PATH + DBName, "");
                
                UpdateDB();
                if (setDBName)
                    PPTEdit.UpdatePresPathToDB(Pres);

                // Every file in the temp folder is set to Normal before deletion, so a read-only
                // attribute does not make the delete fail.
                if (!System.IO.Directory.Exists(DBTEMP_PATH))
                    System.IO.Directory.CreateDirectory(DBTEMP_PATH);

                string[] filePath = System.IO.Directory.GetFiles(DBTEMP_PATH);
                foreach (string itemPath in filePath)
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(itemPath);
                    //去掉文件的只读属性

                    fi.Attributes = FileAttributes.Normal;
                    //删除该文件
                    fi.Delete();
                }
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex, "");
            }

        }

        /// <summary>
        /// Copies the working database into DBTEMP_PATH, closes the shared connection, then deletes
        /// the original. Closing before the delete releases the connection's hold on the file.
        /// Nothing is caught here, so I/O errors reach the caller. DBName is left unchanged, and
        /// the temp copy stays until the next CopySystemDB clears the folder.
        /// </summary>
        public static void CopyTempDB()
        {
            if (!System.IO.Directory.Exists(DBTEMP_PATH))
            {
                System.IO.Directory.CreateDirectory(DBTEMP_PATH);
            }
            //调用File类的Copy方法
            string srcFile = DB_PATH + DBName;
            string destFile = DBTEMP_PATH + DBName;
            //判断文件是否已经存在，True是存在，则覆盖
            //覆盖前面创建的文件
            System.IO.File.Copy(srcFile, destFile, true);

            DBOperation.CloseConn();

            //去掉文件的只读属性
            System.IO.File.SetAttributes(DB_PATH + DBName, FileAttributes.Normal);
            //删除该文件
            System.IO.File.Delete(DB_PATH + DBName);
        }

        /// <summary>
        /// Schema upgrade applied to every opened database. The Text topic-type row is inserted
        /// only when absent, and ST_Response2 with its two indexes is created only when the table
        /// is missing, so repeated calls add neither a second row nor a second table.
        /// </summary>
        public static void UpdateDB(DBOper dbOperation)
        {
            //交互于答卷器的数据库升级
            dbOperation.SetTableColumnType("ST_Voter", "V_KeypadID", "Text(255)");
            //增加文本类型
            string sSQL = "SELECT TT_ID FROM ST_TopicType WHERE (TT_ID='Text')";

            if (!dbOperation.RecordIsExist(sSQL))
            {
                sSQL = "INSERT INTO ST_TopicType (TT_ID, TT_Code, TT_Note) VALUES ('Text', 11, '文本')";
                dbOperation.ExecuteNonQuery(sSQL);
            }

            string tableName = "ST_Response2";

            if (!TableExists(dbOperation, tableName))
            {
                try
                {
                    // T_ID follows ST_Topic on update and delete by cascade, V_ID references
                    // ST_Voter without cascade, and R_ID is an identity primary key.
                    sSQL = "create table " + tableName + " ( T_ID varchar(255) REFERENCES ST_Topic(T_ID) ON UPDATE CASCADE ON DELETE CASCADE not null, V_ID long REFERENCES ST_Voter (V_ID) not null, R_ID identity, R_KeypadID varchar(255) not null, R_Result varchar(255), R_Speed double, R_Time Datetime, CONSTRAINT PrimaryKey primary key (R_ID))";
                    dbOperation.ExecuteNonQuery(sSQL);

                    sSQL = "create index ARS_ResponseT_ID on " + tableName + " (T_ID)";
                    dbOperation.ExecuteNonQuery(sSQL);

                    sSQL = "create index ARS_ResponseV_ID on " + tableName + " (V_ID)";
                    dbOperation.ExecuteNonQuery(sSQL);
                }
                catch (Exception ex)
                {
                    SystemLog.WriterLog(ex, "");
                }
            }


            // Runs whether or not the table was just created, so ST_Response2 tables that already
            // exist also receive R_Score.
            dbOperation.AddTableColumn("ST_Response2", "R_Score", "Double", 0);


        }

        /// <summary>
        /// Asks the connection's schema for tables, placing the name in the third restriction slot.
        /// The result is true when at least one row matches and false when the returned table is
        /// null or empty.
        /// </summary>
        public static bool TableExists(DBOper dbOperation, string sTable)
        {
            bool RetValue = false;

            string[] RestrictionArray = { null, null, sTable, null };

            System.Data.DataTable Table = dbOperation.DBConnection.GetSchema("Tables", RestrictionArray);

            if (Table != null)

                RetValue = Table.Rows.Count > 0;



            return RetValue;

        }

        /// <summary>
        /// Uses the shared DBOperation, so OpenConn must already have been called on it.
        /// </summary>
        public static void UpdateDB() { UpdateDB(DBOperation); }

        /// <summary>
        /// Runs once per process. KeypadType is read first because GetSevName depends on it.
        /// baseConnect must exist before HardwareManageARS receives it, and the language is loaded
        /// before the config. The service is then fetched, told to start, and the ribbon's
        /// connection state refreshed. An exception is logged and leaves later fields null.
        /// </summary>
        public static void InitMain()
        {
            try
            {
                if (RunInitMain) return;
                RunInitMain = true;
                SystemLog.WriteDebug("InitMain");

                // Without a Device/KeypadType entry, "M52Plus" is used, which maps to SDK kind 0.
                SystemConfig.KeypadType = GeneralLib.INIControl.GetInstances(SYSTEM_CONFIG_PATH).ReadString("Device", "KeypadType", "M52Plus");
                // Same folder as SYSTEM_LOG, recomputed from the registry.
                GeneralLib.SystemLog.LogFile = new DirectoryInfo(GetAppWorkDir()).Parent.FullName+ "\\Resources\\SystemLog\\";

                baseConnect = new BaseConnect();

                hardwareManage = new HardwareManageARS(baseConnect);

                DBOperation = new DBOper();

                SysLanguage = new Language(APP_DIR);

                SysLanguage.LoadLanguage();

                sysConfig = new SysConfig();

                response = new Response();
                
                sysConfig.iniSystemInfo();

                IniCtlSystem = GeneralLib.INIControl.GetInstances(SYSTEM_CONFIG_PATH);

                SystemLog.WriteDebug("BaseConnect");

                Servive = ProService.MyService.GetService(GetSevName());

                // The collection initializer adds the StartServer entry to the Pa dictionary the
                // new Param already holds.
                ServerRequest(new Param() { Pa = { { "StartServer", "" } } });
                RefreshConnectState();
                SystemLog.WriteDebug("BaseConnect End");
            
              
              SystemLog.WriteDebug("InitMain End" );
            }
            catch (Exception e)
            {
                SystemLog.WriterLog(e,"");
            }
        }

        /// <summary>
        /// reverse flips the mapping to name the other service. SDK kind 0 gives "ToolKitArsSev",
        /// or "ToolKitPvsSev" when reverse is true; kind 1 gives the opposite.
        /// </summary>
        public static string GetSevName(bool reverse = false)
        {
            string SevName = "";
            if (GetSdkType() == (reverse ? 1 : 0))
                SevName = "ToolKitArsSev";
            else
                SevName = "ToolKitPvsSev";
            return SevName;
        }

        /// <summary>
        /// Sends StopServer to the service of the other SDK kind; every error is swallowed without
        /// logging.
        /// </summary>
        public static void StopOldServer()
        {
            try
            {
                Param a = new Param();
                a.Pa.Add("StopServer", "");
                MyService.GetService(GetSevName(true)).Request(a);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Sends an empty request and returns the BaseConnectOkIDs value, or "" when the reply
        /// lacks it. The reply also lacks it when ServerRequest returned its empty Param after an
        /// exit or a failure.
        /// </summary>
        public static string GetBaseConnectOkIDs() {
            string baseids = "";
            Param a = new Param();
            Param ret= ServerRequest(a);
            if (ret.Pa.ContainsKey("BaseConnectOkIDs"))
            {
                baseids = ret.Pa["BaseConnectOkIDs"].ToString();
            }
            return baseids;
        }

        /// <summary>
        /// Any non-empty ID string marks the ribbon as connected.
        /// </summary>
        public static void RefreshConnectState()
        {   
            
            string baseids = GetBaseConnectOkIDs();
            bool enbaleRequest = baseids.Length > 0;
            Globals.Ribbons.rbTorteNixARS.SetBaseConnectStatus(enbaleRequest);
        }

        /// <summary>
        /// Remote control "50R" or "R51" sends EnableRequest "1"; any other value sends "0". The
        /// second flag reports only whether the reply holds the BaseConnectOkIDs key, not its
        /// value.
        /// </summary>
        public static void InitRemontControl()
        {
            Param a = new Param();
            
            switch (sysConfig.RemontControl)
            {
                case "50R":
                case "R51":
                    a.Pa.Add("EnableRequest", "1");
                    break;
                default :
                    a.Pa.Add("EnableRequest", "0");
                    break;
            }
            Globals.TorteNixARSAddIn.PollRequestPress(a.Pa["EnableRequest"].ToString() == "1", ServerRequest(a).Pa.ContainsKey("BaseConnectOkIDs"));
        }

        /// <summary>
        /// Returns an empty Param when the add-in is exiting or both attempts fail. After a first
        /// failure, it relaunches the tool kit with "RunBack". Only if that launch is started does
        /// it fetch the service again and retry once; the retry's errors are swallowed.
        /// </summary>
        public static Param ServerRequest(Param e)
        {

            Param ret = new Param();
            try
            {
                if (Globals.TorteNixARSAddIn.IsExitApp) return ret;
                ret = Servive.Request(e);
            }
            catch (Exception ex)
            {
                string msg=ex.ToString();
                if (RunToolKit("RunBack"))
                {
                    try
                    {
                        Servive = MyService.GetService(GetSevName());
                        ret = Servive.Request(e);
                    }
                    catch
                    {
                    }
                }
            }
            return ret;
        }
    
        /// <summary>
        /// Needs an active presentation; reading ActivePresentation may throw when none is open,
        /// which leaves havePres false and returns false.
        /// </summary>
        public static bool RunToolKit(string arg)
        {
            bool retvalue = false;
            bool havePres = false;
            try
            {
                if (Globals.TorteNixARSAddIn.Application.ActivePresentation != null)
                    havePres = true;
            }
            catch
            {
            }
            if (!havePres) return false;

            string sec = "";
            if (GetSdkType() == 0)
                sec = "ToolName";
            else
                sec = "ToolNamePvs";
            // The SoftInfo key depends on the SDK kind. The default "Tool Kit" resolves to
            // APP_DIR\Tool Kit\Tool Kit.exe.
            string Value = GeneralLib.INIControl.GetInstances(SYSTEM_CONFIG_PATH).ReadString("SoftInfo", sec, "Tool Kit");
           
            
            string f = APP_DIR + "\\" + Value+ "\\"+Value + ".exe";
            if (File.Exists(f))
            {
                // True means a start was issued for an existing file; whether the process keeps
                // running is not checked.
                System.Diagnostics.Process.Start(Path.GetFullPath(f), arg);
                retvalue = true;
            }
            return retvalue;
        }
    }

    /// <summary>
    /// Keypad model strings use the same spellings as GetSdkType's cases, and the limits are
    /// compile-time bounds for base IDs, channels, keypad IDs and auto-off values.
    /// </summary>
    class HardWareInfo
    {
        public const string KeypadType_W52 = "W52";
        public const string KeypadType_W00 = "W00";
        public const string KeypadType_W40 = "W40";
        public const string KeypadType_M52 = "M52";
        public const string KeypadType_M52Plus = "M52Plus";
        public const string KeypadType_M30 = "M30";
        public const string KeypadType_M52Li = "M52Li";
        public const string KeypadType_M50 = "M50";
        public const string KeypadType_Su30 = "Su30";
        public const string KeypadType_F00 = "F00";
        public const string KeypadType_M40L = "M40L";
         public const string KeypadType_S50 = "S50";
        
        public const int BaseID_Min = 1;
        public const int BaseID_Max = 255;
        public const int BaseChannel_Min = 1;
        public const int BaseChannel_Max = 80;
        public const int KeypadID_Min = 0;
        public const int KeypadID_Max = 9999;
        public const int KeypadAtuoOff_Min = 0;
        public const int KeypadAtuoOff_Max = 255;
    }

    /// <summary>
    /// Wraps a TorteNixLPT that holds the selected language's strings, with English as the
    /// fallback.
    /// </summary>
    public class Language
    {
        public const string LANGUAGE_FILE_NAME = "Language.ini";

        public const string LANGUAGE_KEY = "123456";

        public string LANGUAGE_PATH = "";

        public TorteNixLPT LPT = new TorteNixLPT();

        string languageName = "English";
        /// <summary>
        /// Assigning a different name reloads the files at once; assigning the same name does
        /// nothing.
        /// </summary>
        public string LanguageName { get { return languageName; } set { if (languageName != value) { languageName = value; LoadLanguage(); } } }

        public Language(string APP_DIR)
        {
            LANGUAGE_PATH = APP_DIR + "\\Resources\\Language\\";
        }

        /// <summary>
        /// Loads APP_DIR\Resources\Language\&lt;name&gt;.xml and then English.xml as the default
        /// set.
        /// </summary>
        public void LoadLanguage()
        {
            LPT.LoadLanguage(LANGUAGE_PATH + languageName + ".xml");
            LPT.LoadLanguageDef(LANGUAGE_PATH + "English.xml");
        }

        /// <summary>
        /// A non-empty GlobalInfo.SysFontName overrides the mapping. Otherwise the font follows
        /// languageName, and unknown languages get "MS PGothic".
        /// </summary>
        public string GetSysFontName()
        {
            string sysFontName = "MS PGothic";

            if (GlobalInfo.SysFontName.Length > 0)
            {
                sysFontName = GlobalInfo.SysFontName;
            }
            else
            {
                switch (languageName)
                {
                    case "English":
                    case "Hungarian":
                    case "Spanish":
                        sysFontName = "Calibri";
                        break;
                    case "Simplified Chinese":
                    case "Traditional Chinese":
                        sysFontName = "宋体";
                        break;
                    case "Japanese":
                        sysFontName = "MS PGothic";
                        break;
                    case "Korean":
                        sysFontName = "Batang";
                        break;
                    default:
                        sysFontName = "MS PGothic";
                        break;

                }
            }
            return sysFontName;
        }

        //设置控件字体

        void SetFontName(object obj, string fontName = "")
        {
            // Matches on the base type's name, so a form subclass takes the Form branch. A plain
            // Form, whose base is ContainerControl, takes the default branch, whose Control cast
            // still applies. Size is always set to 9; if the new font cannot be created, the old
            // font name is reused at size 9.
            string controlType = obj.GetType().BaseType.Name;


            string oldFontName = ""; float oldFontSize=0; float newfontsize=9;


            // An empty font name falls back to GetSysFontName.
            if (fontName == "") fontName = GetSysFontName();

            switch (controlType)
            {
                case "Form":
                    oldFontName = ((Form)obj).Font.Name;
                    oldFontSize = ((Form)obj).Font.Size;
                    try
                    {
                        ((Form) obj).Font = new Font(fontName, newfontsize);
                    }
                    catch
                    {
                        ((Form) obj).Font = new Font(oldFontName, newfontsize);
                    }break;

                default:
                    oldFontName = ((Control)obj).Font.Name;
                    oldFontSize = ((Control)obj).Font.Size;
                    try
                    {
                        ((Control) obj).Font = new Font(fontName, newfontsize);
                    }
                    catch
                    {
                        ((Control) obj).Font = new Font(oldFontName, newfontsize);
                    }
            break;
                
            }
        }
        /// <summary>
        /// Applies fontName to every control that ControlOper.GetControls returns; an empty
        /// fontName falls back to the language default.
        /// </summary>
        public void SetFontAll(Form objForm, string fontName)
        {
            List<Control> formControls = ControlOper.GetControls(objForm, null);

            foreach (Control control in formControls)
                SetFontName(control, fontName);
            
        }
        /// <summary>
        /// Translates a form or container recursively, using frmName as the section and each
        /// control's Name as the key. The form title uses frmName as both section and key. Child
        /// controls switch on their exact type name, so a subclass of Button or Label matches no
        /// case. An exception is logged, and the remaining controls stay untranslated.
        /// </summary>
        public void SetLanguage(string frmName, object obj)
        {
            try
            {
                // Fonts are set on the container itself and on each direct child, and recursion
                // into containers covers deeper levels.
                SetFontName(obj);

                int i = 0; string sControlName = "";
                string controlType = obj.GetType().BaseType.Name;

                if (controlType=="Form")
                {
                    ((Form)obj).Text = LPT.ReadString(frmName, frmName, ((Form)obj).Text);
                }
                foreach (Control control in ((Control)obj).Controls)
                {
                    

                    sControlName = control.Name;

                    controlType = control.GetType().Name;
                    SetFontName(control);

                    switch (controlType)
                    {
                        //内嵌控件
                        case "TabControl":
                        case "Panel":
                            SetLanguage(frmName, control);
                            break;

                        case "GroupBox":
                            ((GroupBox)control).Text = LPT.ReadString(frmName, sControlName, control.Text);
                            SetLanguage(frmName, control);
                            break;

                        case "TabPage":
                            control.Text = LPT.ReadString(frmName, sControlName, control.Text);
                            SetLanguage(frmName, control);
                            break;

                        //加载标准信息
                        case "Button":
                        case "Label":
                        case "TextBox":
                        case "CheckBox":
                        case "RadioButton":
                            control.Text = LPT.ReadString(frmName, sControlName, control.Text);
                            break;

                        //加载容器信息

                        case "DataGridView":
                            DataGridView dgv = (DataGridView)control;
                            for (i = 0; i < dgv.ColumnCount; i++)
                            {
                                string columnName = dgv.Columns[i].Name;

                                // Column headers use key <control>_<index>, and the translated
                                // text is trimmed.
                                dgv.Columns[columnName].HeaderText = LPT.ReadString(frmName, sControlName + "_" + i.ToString(), dgv.Columns[columnName].HeaderText).Trim();
                            }
                            break;

                        case "ComboBox":
                            // Every item becomes a ComboItem holding its index, text and enum
                            // value, and the combo then displays Name and binds EnumValue. For
                            // example, item "Fast" at index 0 with no entries becomes ComboItem(0,
                            // "Fast", "").
                            ComboBox cmbBox = (ComboBox)control;
                            for (i = 0; i < cmbBox.Items.Count; i++)
                            {
                                string sEnum = LPT.ReadString(frmName, sControlName + "_Enum_" + i.ToString(), "");
                                // ReadString may yield null, hence the fallback. Without a text
                                // entry, an item (a string, or a ComboItem of an earlier pass) keeps its own text.
                                string sText = LPT.ReadString(frmName, sControlName + "_Text_" + i.ToString(), "") ?? "";
                                if (sText.Length<1 &&  (cmbBox.Items[i] is string || cmbBox.Items[i] is ComboItem))
                                    sText = cmbBox.Items[i].ToString();

                                cmbBox.Items[i] = new ComboItem(i, sText, sEnum);

                            }
                            cmbBox.DisplayMember = "Name";
                            cmbBox.ValueMember = "EnumValue";

                            break;

                        case "CheckedListBox":
                        case "ListBox":
                            // The CheckedListBox cast works because it derives from ListBox. An
                            // item is replaced only when text is found, so a non-string item
                            // without an entry stays unchanged.
                            ListBox lstBox = (ListBox)control;
                            for (i = 0; i < lstBox.Items.Count; i++)
                            {
                                string sText=LPT.ReadString(frmName, sControlName + "_" + i.ToString(),"") ?? "";
                                if (sText.Length<1 && lstBox.Items[i] is string)
                                    sText =lstBox.Items[i].ToString();
                                    
                                if (sText.Length > 0) lstBox.Items[i] = sText;

                            }
                            break;

                        case "ListView":
                            // Columns use key <control>_<index>, and items use
                            // <control>_Item_<index>.
                            ListView lstVew = (ListView)control;
                            for (i = 0; i < lstVew.Columns.Count; i++)
                            {
                                lstVew.Columns[i].Text = LPT.ReadString(frmName, sControlName + "_" + i.ToString(), lstVew.Columns[i].Text);
                            }
                            for (i = 0; i < lstVew.Items.Count; i++)
                            {
                                lstVew.Items[i].Text = LPT.ReadString(frmName, sControlName + "_Item_" + i.ToString(), lstVew.Items[i].Text);
                            }
                            break;

                        case "ToolStrip":
                            // Only ToolStripButton and ToolStripDropDownButton items are
                            // translated, keyed by item name with suffix _Text or _ToolTipText.
                            ToolStrip tsTool = (ToolStrip)control;
                            for (i = 0; i < tsTool.Items.Count; i++)
                            {
                                string tsType = tsTool.Items[i].GetType().Name;

                                switch (tsType)
                                {
                                    case "ToolStripButton":
                                        ToolStripButton tsButton = (ToolStripButton)tsTool.Items[i];
                                        tsButton.Text = LPT.ReadString(frmName, tsButton.Name + "_Text", tsButton.Text);
                                        tsButton.ToolTipText = LPT.ReadString(frmName, tsButton.Name + "_ToolTipText", tsButton.ToolTipText);
                                        break;
                                    case "ToolStripDropDownButton":
                                        ToolStripDropDownButton tsddButton = (ToolStripDropDownButton)tsTool.Items[i];
                                        tsddButton.Text = LPT.ReadString(frmName, tsddButton.Name + "_Text", tsddButton.Text);
                                        tsddButton.ToolTipText = LPT.ReadString(frmName, tsddButton.Name + "_ToolTipText", tsddButton.ToolTipText);
                                        break;
                                }
                            }
                            break;

                    }

                }

            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }

        }

        /// <summary>
        /// Translates using the form's Name as the section, then shows the form modally and blocks
        /// until it closes.
        /// </summary>
        public void ShowForm(Form frm)
        {
            SetLanguage(frm.Name, frm);
            frm.ShowDialog();
        }
    }
}
