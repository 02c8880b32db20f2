/*
 * Loads user-interface strings from a text file beside the executable into public static string
 * fields. The Language constructor opens Language.lng, reads one line per field in a fixed order,
 * and then keeps only the text after each line's first "=". The mapping is purely positional: the
 * key before "=" is never compared with a field name, so the ReadLine calls and the Substring
 * calls must follow the file's line order. The fields are static but are filled by an instance
 * constructor, so they stay null until new Language() runs, and each later construction reads the
 * file again. Any failure is caught, sets LNG_Language to "CN" and shows a message box.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms; 

namespace RC_4H
{
    /// <summary>
    /// Language has no instance state. Constructing an object exists only to run the constructor,
    /// whose side effect is filling the static fields below. Code that reads a field such as
    /// Language.LNG_Exit before any instance has been constructed gets null. Because the fields are
    /// public and writable, any caller can replace a string after loading. A second construction
    /// repeats the whole load from disk and overwrites every field, including any value a caller
    /// set in between.
    /// </summary>
    class Language
    {
        public static string LNG_Language;                      //选择语言
        public static string LNG_Model;
        public static string LNG_RC4;
        public static string LNG_RC_4;              
        public static string LNG_RC4HA;
        public static string LNG_RC4HC;
        public static string LNG_RC5;  
        public static string LNG_Connect;                       //连接
        public static string LNG_ParameterSet;
        public static string LNG_UploadData;
        public static string LNG_HistoricalRecord;
        public static string LNG_ExportData;
        public static string LNG_SaveToDB;
        public static string LNG_SystemSettings;
        public static string LNG_Exit;
        public static string LNG_SoftWareDescription;
        public static string LNG_SavingParameter;
        public static string LNG_ExportingToExcel;
        public static string LNG_ExportingToWord;
        public static string LNG_ExportingToTxt;
        public static string LNG_HorizontalTensile;
        public static string LNG_HorizontalContraction;
        public static string LNG_Txt;
        public static string LNG_CorporationName;
        public static string LNG_QueuedForConnection;           //等待连接
        public static string LNG_StationNo;
        public static string LNG_RecordInterval;
        public static string LNG_UpperLimit;
        public static string LNG_LowerLimit;
        public static string LNG_LastOnlineTime;
        public static string LNG_WorkStatus;
        public static string LNG_StartTime;
        public static string LNG_StopByButton;
        public static string LNG_RecordedCount;
        public static string LNG_Save;
        public static string LNG_SaveParamterWarning;
        public static string LNG_ClockOfDataLogger;
        public static string LNG_Permit;
        public static string LNG_Prohibit;
        public static string LNG_RecordProperty;
        public static string LNG_HMS;
        public static string LNG_ExpectedStopTime;
        public static string LNG_RecordTimeLength;
        public static string LNG_UserInformation;
        public static string LNG_InputCharacters;
        public static string LNG_SetUserInformation;
        public static string LNG_DataManagement;
        public static string LNG_SelfSynchronizingClock;
        public static string LNG_BatteryLevel;
        public static string LNG_ActualStopTime;
        public static string LNG_ModelPassword;
        public static string LNG_TotalSpace;
        public static string LNG_AlarmSetting;
        public static string LNG_DataTable;
        public static string LNG_OrdinaryItem;
        public static string LNG_AlarmLowerLimit;
        public static string LNG_AlarmUpperLimit;
        public static string LNG_DataSum;
        public static string LNG_Average;
        public static string LNG_MaximumC;
        public static string LNG_MinimumC;
        public static string LNG_DataName;
        public static string LNG_SearchEndTime;
        public static string LNG_SearchStartTime;
        public static string LNG_DataDelete;
        public static string LNG_TemperatureLowerLimit;
        public static string LNG_TemperatureUpperLimit;
        public static string LNG_CurveGraph;
        public static string LNG_CurveTable;
        public static string LNG_Enlarge;
        public static string LNG_Contraction;
        public static string LNG_Restore;
        public static string LNG_Fiel;
        public static string LNG_Tool;
        public static string LNG_Setting;
        public static string LNG_View;
        public static string LNG_Help;
        public static string LNG_Print;
        public static string LNG_StopRecording;
        public static string LNG_HelpTopic;
        public static string LNG_About;
        public static string LNG_ParameterInformation;
        public static string LNG_Toolbar;
        public static string LNG_Statusbar;
        public static string LNG_Functionbar;
        public static string LNG_LoggerNameT;
        public static string LNG_Description;
        public static string LNG_CopyRight;
        public static string LNG_VersionNumber;
        public static string LNG_VersionDescription;
        public static string LNG_DeleteRecord;
        public static string LNG_BeginTime;
        public static string LNG_EndTime;
        public static string LNG_OK;
        public static string LNG_BeingConnecting;
        public static string LNG_FinishConnecting;
        public static string LNG_UploadingData;
        public static string LNG_FinishUpLoading;
        public static string LNG_SavingHistoricalDa;
        public static string LNG_ExitSaveWarm;
        public static string LNG_ConnectDLFirst;
        public static string LNG_UploadDataProgress;
        public static string LNG_NoConnected;
        public static string LNG_Prompts;
        public static string LNG_InputDatabaseName;
        public static string LNG_Rename;
        public static string LNG_SavingData;
        public static string LNG_FinishSave;
        public static string LNG_Number;
        public static string LNG_Time;
        public static string LNG_Temperature;
        public static string LNG_NoHistoricalData;
        public static string LNG_SetUserFailed;
        public static string LNG_UploadFaild;
        public static string LNG_SetClockFaild;
        public static string LNG_ConncetionFaild;
        public static string LNG_NoFind;
        public static string LNG_SetPropertyFaild;
        public static string LNG_AlredayExists;
        public static string LNG_CommunicationAbnormal;
        public static string LNG_Disconnect;
        public static string LNG_InconsistentTime;
        public static string LNG_FinishSetting;
        public static string LNG_ClockSuccess;
        public static string LNG_InformationSuccess;
        public static string LNG_NoData;
        public static string LNG_OperationFailed;
        public static string LNG_NoStart;
        public static string LNG_Start;
        public static string LNG_Stop;
        public static string LNG_WrongStation;
        public static string LNG_LimitError;
        public static string LNG_LimitMax;
        public static string LNG_LimitMin;
        public static string LNG_ClearDataLogger;
        public static string LNG_Type;
        public static string LNG_RecordDate;
        public static string LNG_SelectedValue;
        public static string LNG_Unit;

        public static string LNG_MaximumValue;
        public static string LNG_MinimumValue;
        public static string LNG_AverageValue;
        public static string LNG_StopSuccess;
        public static string LNG_DeleteSureDB;
        public static string LNG_Day;
        public static string LNG_Hour;
        public static string LNG_Minute;

        public static string LNG_TemperatureTable;
        public static string LNG_NotStarted;
        public static string LNG_Stopped;
        public static string LNG_NoExported;
        
        public static string LNG_DataType1;
        public static string LNG_DataType2;

        public static string LNG_StopFailed;
        public static string LNG_SensorFailure;
        public static string LNG_NotStopped;
        public static string LNG_UploadNoFinshed;
        public static string LNG_ExcelNoFinish;
        public static string LNG_WordNoFinsh;
        public static string LNG_ProcessingData;
        public static string LNG_PleaseWait;
        public static string LNG_CloseWindow;
        public static string LNG_DeleteSure;        //是否确认删除数据库中的数据？
        public static string LNG_SetParameterSuccessful;    //全部设置成功
        public static string LNG_SystemError;
        public static string LNG_SetParameterFailed;
        public static string LNG_PrintError;
        public static string LNG_SaveError;
        public static string LNG_ExportError;
        public static string LNG_Email;
        public static string LNG_SendE;
        public static string LNG_SetE;
        public static string LNG_SExcel;
        public static string LNG_SWord;
        public static string LNG_SPdf;
        public static string LNG_SText;
        public static string LNG_DelayTime;
        public static string LNG_Interval;
        public static string LNG_DateType;
        public static string LNG_3Time;
        public static string LNG_10Time;
        public static string LNG_VoiceSet;
        public static string LNG_TemUnit;
        public static string LNG_Regulate;
        public static string LNG_SystemEmailSet;
        public static string LNG_NullData;
        public static string LNG_IDSetFailed;
        public static string LNG_IDSetSuccess;
        public static string LNG_EmailSuccess;
        public static string LNG_EmailSetError;
        public static string LNG_NoRecipient;
        public static string LNG_AutoSetError;
        public static string LNG_DateSetError;
        public static string LNG_Synchronous;
        public static string LNG_ParameterMiss;
        public static string LNG_PasswordError;
        public static string LNG_SaveSuccess;
        public static string LNG_SmtpNull;
        public static string LNG_SendAddressNull;
        public static string LNG_PasswordNull;
        public static string LNG_MaximumAddress;
        public static string LNG_EmailFailed;
        public static string LNG_OpenDateError;
        public static string LNG_TemChangeError;
        public static string LNG_EmailParameterSet;
        public static string LNG_AutoSet;
        public static string LNG_DateFormat;
        public static string LNG_TimeFormat;
        public static string LNG_Default;
        public static string LNG_Define;
        public static string LNG_SendEmail;
        public static string LNG_Password;
        public static string LNG_ReEnter;
        public static string LNG_Topic;
        public static string LNG_SendTime;
        public static string LNG_Attachment;
        public static string LNG_ReceiverAddress;
        public static string LNG_ADD;
        public static string LNG_Delete;
        public static string LNG_SaveE;
        public static string LNG_Test;
        public static string LNG_Report;
        public static string LNG_SetNumber;
        public static string LNG_Clock;
        public static string LNG_DelayStart;
        public static string LNG_SMTP;
        public static string LNG_Select;
        public static string LNG_EmailPrompt;
        public static string LNG_EAddressError;
        public static string LNG_FindDevice;
        public static string LNG_SendEmailSure;
        public static string LNG_AutoUpLoadError;
        public static string LNG_EmailSending;
        public static string LNG_EmailAddressee;
        public static string LNG_Humidity;
        public static string LNG_LoggerNameH;
        public static string LNG_Backup;
        public static string LNG_Return;
        public static string LNG_Search;
        public static string LNG_BackPrompt;
        public static string LNG_Success;
        public static string LNG_Fail;
        public static string LNG_ProductName;
        public static string LNG_Veision;
        public static string LNG_URL;
        public static string LNG_DataNameErr;
        public static string LNG_DateFormatErr;
        public static string LNG_IDLength;
        public static string LNG_UpLoadError;

        public static string LNG_DNEmpty;
        public static string LNG_NotEmpty;
        public static string LNG_StopSure;
        public static string LNG_Second;
        public static string LNG_ExcelNoSetup;
        public static string LNG_SystemSet;
        public static string LNG_SelectDelectAdd;
        public static string LNG_Cancel;
        public static string LNG_DataNameRegular1;
        public static string LNG_DataNameRegular2;
        public static string LNG_Over;
        public static string LNG_Below;
        public static string LNG_Date;
        public static string LNG_TerminalNumber;

        public static string LNG_RH;
        public static string LNG_Measures;
        public static string LNG_MaintainT;
        public static string LNG_MaintainRH;

        /// <summary>
        /// Fills every static field in two passes. First, 267 sequential ReadLine calls store the
        /// raw lines. Then 267 Substring calls strip each line up to and including its first "=".
        /// Any exception raised inside the try ends in the single catch below and never reaches the
        /// caller, leaving whatever state the passes had reached. The work is blocking file I/O and
        /// may show a modal message box, so constructing this on the UI thread pauses the interface
        /// until the file is read or the box is dismissed.
        /// </summary>
        public Language()
        {
            // The path comes from Application.StartupPath, the folder holding the executable, not
            // from the current working directory. The file is therefore found even when the
            // program is started with a different working folder. The folder and file name are
            // joined with a single backslash.
            string language=Application.StartupPath + "\\Language.lng";
            // Everything that can fail sits inside this try. A missing or inaccessible file makes
            // the StreamReader constructor throw before any field is touched, so all fields stay
            // null and the catch sets LNG_Language alone. A file that opens but is too short fails
            // later, during the trimming pass.
            try
            {
                // Encoding.Default chooses how bytes become text. This StreamReader overload also
                // checks for a byte-order mark and, if one is present, uses the encoding the mark
                // indicates instead. A file saved with a UTF-8 mark is read as UTF-8, while one
                // without a mark is decoded with Encoding.Default, and non-ASCII text can come out
                // garbled if the file was saved otherwise. The using block closes the file when
                // the block ends, including when an exception leaves it.
                using (StreamReader sr = new StreamReader(language, Encoding.Default))
                {
                    // ReadLine returns the next line without its line terminator, or null once the
                    // stream is exhausted. It does not throw at end of file, so a short file does
                    // not fail in this pass: every field past the last line simply receives null.
                    // Blank lines are not skipped; an empty line is consumed as one field's value
                    // and becomes an empty string.
                    LNG_Language = sr.ReadLine();
                    LNG_Model = sr.ReadLine();
                    LNG_RC4 = sr.ReadLine();
                    LNG_RC_4 = sr.ReadLine();
                    LNG_RC4HA = sr.ReadLine();
                    LNG_RC4HC = sr.ReadLine();
                    LNG_RC5 = sr.ReadLine();
                    LNG_Connect = sr.ReadLine();
                    LNG_ParameterSet = sr.ReadLine();
                    LNG_UploadData = sr.ReadLine();
                    LNG_HistoricalRecord = sr.ReadLine();
                    LNG_ExportData = sr.ReadLine();
                    LNG_SaveToDB = sr.ReadLine();
                    LNG_SystemSettings = sr.ReadLine();
                    LNG_Exit = sr.ReadLine();
                    LNG_SoftWareDescription = sr.ReadLine();
                    LNG_SavingParameter = sr.ReadLine();
                    LNG_ExportingToExcel = sr.ReadLine();
                    LNG_ExportingToWord = sr.ReadLine();
                    LNG_ExportingToTxt = sr.ReadLine();
                    LNG_HorizontalTensile = sr.ReadLine();
                    LNG_HorizontalContraction = sr.ReadLine();
                    LNG_Txt = sr.ReadLine();
                    LNG_CorporationName = sr.ReadLine();
                    LNG_QueuedForConnection = sr.ReadLine();
                    LNG_StationNo = sr.ReadLine();
                    LNG_RecordInterval = sr.ReadLine();
                    LNG_UpperLimit = sr.ReadLine();
                    LNG_LowerLimit = sr.ReadLine();
                    LNG_LastOnlineTime = sr.ReadLine();
                    LNG_WorkStatus = sr.ReadLine();
                    LNG_StartTime = sr.ReadLine();
                    LNG_StopByButton = sr.ReadLine();
                    LNG_RecordedCount = sr.ReadLine();
                    LNG_Save = sr.ReadLine();
                    LNG_SaveParamterWarning = sr.ReadLine();
                    LNG_ClockOfDataLogger = sr.ReadLine();
                    LNG_Permit = sr.ReadLine();
                    LNG_Prohibit = sr.ReadLine();
                    LNG_RecordProperty = sr.ReadLine();
                    LNG_HMS = sr.ReadLine();
                    LNG_ExpectedStopTime = sr.ReadLine();
                    LNG_RecordTimeLength = sr.ReadLine();
                    LNG_UserInformation = sr.ReadLine();
                    LNG_InputCharacters = sr.ReadLine();
                    LNG_SetUserInformation = sr.ReadLine();
                    LNG_DataManagement = sr.ReadLine();
                    LNG_SelfSynchronizingClock = sr.ReadLine();
                    LNG_BatteryLevel = sr.ReadLine();
                    LNG_ActualStopTime = sr.ReadLine();
                    LNG_ModelPassword = sr.ReadLine();
                    LNG_TotalSpace = sr.ReadLine();
                    LNG_AlarmSetting = sr.ReadLine();
                    LNG_DataTable = sr.ReadLine();
                    LNG_OrdinaryItem = sr.ReadLine();
                    LNG_AlarmLowerLimit = sr.ReadLine();
                    LNG_AlarmUpperLimit = sr.ReadLine();
                    LNG_DataSum = sr.ReadLine();
                    LNG_Average = sr.ReadLine();
                    LNG_MaximumC = sr.ReadLine();
                    LNG_MinimumC = sr.ReadLine();
                    LNG_DataName = sr.ReadLine();
                    LNG_SearchEndTime = sr.ReadLine();
                    LNG_SearchStartTime = sr.ReadLine();
                    LNG_DataDelete = sr.ReadLine();
                    LNG_TemperatureLowerLimit = sr.ReadLine();
                    LNG_TemperatureUpperLimit = sr.ReadLine();
                    LNG_CurveGraph = sr.ReadLine();
                    LNG_CurveTable = sr.ReadLine();
                    LNG_Enlarge = sr.ReadLine();
                    LNG_Contraction = sr.ReadLine();
                    LNG_Restore = sr.ReadLine();
                    LNG_Fiel = sr.ReadLine();
                    LNG_Tool = sr.ReadLine();
                    LNG_Setting = sr.ReadLine();
                    LNG_View = sr.ReadLine();
                    LNG_Help = sr.ReadLine();
                    LNG_Print = sr.ReadLine();
                    LNG_StopRecording = sr.ReadLine();
                    LNG_HelpTopic = sr.ReadLine();
                    LNG_About = sr.ReadLine();
                    LNG_ParameterInformation = sr.ReadLine();
                    LNG_Toolbar = sr.ReadLine();
                    LNG_Statusbar = sr.ReadLine();
                    LNG_Functionbar = sr.ReadLine();
                    LNG_LoggerNameT = sr.ReadLine();
                    LNG_Description = sr.ReadLine();
                    LNG_CopyRight = sr.ReadLine();
                    LNG_VersionNumber = sr.ReadLine();
                    LNG_VersionDescription = sr.ReadLine();
                    LNG_DeleteRecord = sr.ReadLine();
                    LNG_BeginTime = sr.ReadLine();
                    LNG_EndTime = sr.ReadLine();
                    LNG_OK = sr.ReadLine();
                    LNG_BeingConnecting = sr.ReadLine();
                    LNG_FinishConnecting = sr.ReadLine();
                    LNG_UploadingData = sr.ReadLine();
                    LNG_FinishUpLoading = sr.ReadLine();
                    LNG_SavingHistoricalDa = sr.ReadLine();
                    LNG_ExitSaveWarm = sr.ReadLine();
                    LNG_ConnectDLFirst = sr.ReadLine();
                    LNG_UploadDataProgress = sr.ReadLine();
                    LNG_NoConnected = sr.ReadLine();
                    LNG_Prompts = sr.ReadLine();
                    LNG_InputDatabaseName = sr.ReadLine();
                    LNG_Rename = sr.ReadLine();
                    LNG_SavingData = sr.ReadLine();
                    LNG_FinishSave = sr.ReadLine();
                    LNG_Number = sr.ReadLine();
                    LNG_Time = sr.ReadLine();
                    LNG_Temperature = sr.ReadLine();
                    LNG_NoHistoricalData = sr.ReadLine();
                    LNG_SetUserFailed = sr.ReadLine();
                    LNG_UploadFaild = sr.ReadLine();
                    LNG_SetClockFaild = sr.ReadLine();
                    LNG_ConncetionFaild = sr.ReadLine();
                    LNG_NoFind = sr.ReadLine();
                    LNG_SetPropertyFaild = sr.ReadLine();
                    LNG_AlredayExists = sr.ReadLine();
                    LNG_CommunicationAbnormal = sr.ReadLine();
                    LNG_Disconnect = sr.ReadLine();
                    LNG_InconsistentTime = sr.ReadLine();
                    LNG_FinishSetting = sr.ReadLine();
                    LNG_ClockSuccess = sr.ReadLine();
                    LNG_InformationSuccess = sr.ReadLine();
                    LNG_NoData = sr.ReadLine();
                    LNG_OperationFailed = sr.ReadLine();
                    LNG_NoStart = sr.ReadLine();
                    LNG_Start = sr.ReadLine();
                    LNG_Stop = sr.ReadLine();
                    LNG_WrongStation = sr.ReadLine();
                    LNG_LimitError = sr.ReadLine();
                    LNG_LimitMax = sr.ReadLine();
                    LNG_LimitMin = sr.ReadLine();
                    LNG_ClearDataLogger = sr.ReadLine();
                    LNG_Type = sr.ReadLine();
                    LNG_RecordDate = sr.ReadLine();
                    LNG_SelectedValue = sr.ReadLine();
                    LNG_Unit = sr.ReadLine();
                    LNG_MaximumValue = sr.ReadLine();
                    LNG_MinimumValue = sr.ReadLine();
                    LNG_AverageValue = sr.ReadLine();
                    LNG_StopSuccess = sr.ReadLine();
                    LNG_DeleteSureDB = sr.ReadLine();
                    LNG_Day = sr.ReadLine();
                    LNG_Hour = sr.ReadLine();
                    LNG_Minute = sr.ReadLine();
                    LNG_TemperatureTable = sr.ReadLine();
                    LNG_NotStarted = sr.ReadLine();
                    LNG_Stopped = sr.ReadLine();
                    LNG_NoExported = sr.ReadLine();
                    LNG_DataType1 = sr.ReadLine();
                    LNG_DataType2 = sr.ReadLine();
                    LNG_StopFailed = sr.ReadLine();
                    LNG_SensorFailure = sr.ReadLine();
                    LNG_NotStopped = sr.ReadLine();
                    LNG_UploadNoFinshed = sr.ReadLine();
                    LNG_ExcelNoFinish = sr.ReadLine();
                    LNG_WordNoFinsh = sr.ReadLine();
                    LNG_ProcessingData = sr.ReadLine();
                    LNG_PleaseWait = sr.ReadLine();
                    LNG_CloseWindow = sr.ReadLine();
                    LNG_DeleteSure = sr.ReadLine();
                    LNG_SetParameterSuccessful = sr.ReadLine();
                    LNG_SystemError = sr.ReadLine();
                    LNG_SetParameterFailed = sr.ReadLine();
                    LNG_PrintError = sr.ReadLine();
                    LNG_SaveError = sr.ReadLine();
                    LNG_ExportError = sr.ReadLine();
                    LNG_Email = sr.ReadLine();
                    LNG_SendE = sr.ReadLine();
                    LNG_SetE = sr.ReadLine();
                    LNG_SExcel = sr.ReadLine();
                    LNG_SWord = sr.ReadLine();
                    LNG_SPdf = sr.ReadLine();
                    LNG_SText = sr.ReadLine();
                    LNG_DelayTime = sr.ReadLine();
                    LNG_Interval = sr.ReadLine();
                    LNG_DateType = sr.ReadLine();
                    LNG_3Time = sr.ReadLine();
                    LNG_10Time = sr.ReadLine();
                    LNG_VoiceSet = sr.ReadLine();
                    LNG_TemUnit = sr.ReadLine();
                    LNG_Regulate = sr.ReadLine();
                    LNG_SystemEmailSet = sr.ReadLine();
                    LNG_NullData = sr.ReadLine();
                    LNG_IDSetFailed = sr.ReadLine();
                    LNG_IDSetSuccess = sr.ReadLine();
                    LNG_EmailSuccess = sr.ReadLine();
                    LNG_EmailSetError = sr.ReadLine();
                    LNG_NoRecipient = sr.ReadLine();
                    LNG_AutoSetError = sr.ReadLine();
                    LNG_DateSetError = sr.ReadLine();
                    LNG_Synchronous = sr.ReadLine();
                    LNG_ParameterMiss = sr.ReadLine();
                    LNG_PasswordError = sr.ReadLine();
                    LNG_SaveSuccess = sr.ReadLine();
                    LNG_SmtpNull = sr.ReadLine();
                    LNG_SendAddressNull = sr.ReadLine();
                    LNG_PasswordNull = sr.ReadLine();
                    LNG_MaximumAddress = sr.ReadLine();
                    LNG_EmailFailed = sr.ReadLine();
                    LNG_OpenDateError = sr.ReadLine();
                    LNG_TemChangeError = sr.ReadLine();
                    LNG_EmailParameterSet = sr.ReadLine();
                    LNG_AutoSet = sr.ReadLine();
                    LNG_DateFormat = sr.ReadLine();
                    LNG_TimeFormat = sr.ReadLine();
                    LNG_Default = sr.ReadLine();
                    LNG_Define = sr.ReadLine();
                    LNG_SendEmail = sr.ReadLine();
                    LNG_Password = sr.ReadLine();
                    LNG_ReEnter = sr.ReadLine();
                    LNG_Topic = sr.ReadLine();
                    LNG_SendTime = sr.ReadLine();
                    LNG_Attachment = sr.ReadLine();
                    LNG_ReceiverAddress = sr.ReadLine();
                    LNG_ADD = sr.ReadLine();
                    LNG_Delete = sr.ReadLine();
                    LNG_SaveE = sr.ReadLine();
                    LNG_Test = sr.ReadLine();
                    LNG_Report = sr.ReadLine();
                    LNG_SetNumber = sr.ReadLine();
                    LNG_Clock = sr.ReadLine();
                    LNG_DelayStart = sr.ReadLine();
                    LNG_SMTP = sr.ReadLine();
                    LNG_Select = sr.ReadLine();
                    LNG_EmailPrompt = sr.ReadLine();
                    LNG_EAddressError = sr.ReadLine();
                    LNG_FindDevice = sr.ReadLine();
                    LNG_SendEmailSure = sr.ReadLine();
                    LNG_AutoUpLoadError = sr.ReadLine();
                    LNG_EmailSending = sr.ReadLine();
                    LNG_EmailAddressee = sr.ReadLine();
                    LNG_Humidity = sr.ReadLine();
                    LNG_LoggerNameH = sr.ReadLine();
                    LNG_Backup = sr.ReadLine();
                    LNG_Return = sr.ReadLine();
                    LNG_Search = sr.ReadLine();
                    LNG_BackPrompt = sr.ReadLine();
                    LNG_Success = sr.ReadLine();
                    LNG_Fail = sr.ReadLine();
                    LNG_ProductName = sr.ReadLine();
                    LNG_Veision = sr.ReadLine();
                    LNG_URL = sr.ReadLine();
                    LNG_DataNameErr = sr.ReadLine();
                    LNG_DateFormatErr = sr.ReadLine();
                    LNG_IDLength = sr.ReadLine();
                    LNG_UpLoadError = sr.ReadLine();

                    LNG_DNEmpty = sr.ReadLine();
                    LNG_NotEmpty = sr.ReadLine();
                    LNG_StopSure = sr.ReadLine();
                    LNG_Second = sr.ReadLine();
                    LNG_ExcelNoSetup = sr.ReadLine();
                    LNG_SystemSet = sr.ReadLine();
                    LNG_SelectDelectAdd = sr.ReadLine();
                    LNG_Cancel = sr.ReadLine();

                    LNG_DataNameRegular1 = sr.ReadLine();
                    LNG_DataNameRegular2 = sr.ReadLine();
                    LNG_Over = sr.ReadLine();
                    LNG_Below = sr.ReadLine();
                    LNG_Date = sr.ReadLine();
                    LNG_TerminalNumber = sr.ReadLine();

                    LNG_RH = sr.ReadLine();
                    LNG_Measures = sr.ReadLine();
                    LNG_MaintainT = sr.ReadLine();
                    LNG_MaintainRH = sr.ReadLine();

                    // The second pass starts here. IndexOf("=") gives the position of the first
                    // "=", and Substring(position + 1) keeps everything after it. Worked example:
                    // "Language=EN" has "=" at index 8, so Substring(9) gives "EN". A line with no
                    // "=" gives IndexOf -1, so Substring(0) returns the whole line unchanged. A
                    // null field from a missing line throws NullReferenceException at IndexOf and
                    // jumps to the catch.
                    LNG_Language = LNG_Language.Substring(LNG_Language.IndexOf("=") + 1);
                    // Only the first "=" is removed: "Model=A=B" becomes "A=B". Spaces are not
                    // trimmed: in "Model = X" the "=" is at index 6, so Substring(7) gives " X"
                    // with a leading space. A line starting with "=" has IndexOf 0, and the field
                    // keeps everything from the second character on.
                    LNG_Model = LNG_Model.Substring(LNG_Model.IndexOf("=") + 1);
                    LNG_RC4 = LNG_RC4.Substring(LNG_RC4.IndexOf("=") + 1);
                    LNG_RC_4 = LNG_RC_4.Substring(LNG_RC_4.IndexOf("=") + 1);
                    LNG_RC4HA = LNG_RC4HA.Substring(LNG_RC4HA.IndexOf("=") + 1);
                    LNG_RC4HC = LNG_RC4HC.Substring(LNG_RC4HC.IndexOf("=") + 1);
                    LNG_RC5 = LNG_RC5.Substring(LNG_RC5.IndexOf("=") + 1);
                    LNG_Connect = LNG_Connect.Substring(LNG_Connect.IndexOf("=") + 1);
                    LNG_ParameterSet = LNG_ParameterSet.Substring(LNG_ParameterSet.IndexOf("=") + 1);
                    LNG_UploadData = LNG_UploadData.Substring(LNG_UploadData.IndexOf("=") + 1);
                    LNG_HistoricalRecord = LNG_HistoricalRecord.Substring(LNG_HistoricalRecord.IndexOf("=") + 1);
                    LNG_ExportData = LNG_ExportData.Substring(LNG_ExportData.IndexOf("=") + 1);
                    LNG_SaveToDB = LNG_SaveToDB.Substring(LNG_SaveToDB.IndexOf("=") + 1);
                    LNG_SystemSettings = LNG_SystemSettings.Substring(LNG_SystemSettings.IndexOf("=") + 1);
                    LNG_Exit = LNG_Exit.Substring(LNG_Exit.IndexOf("=") + 1);
                    LNG_SoftWareDescription = LNG_SoftWareDescription.Substring(LNG_SoftWareDescription.IndexOf("=") + 1);
                    LNG_SavingParameter = LNG_SavingParameter.Substring(LNG_SavingParameter.IndexOf("=") + 1);
                    LNG_ExportingToExcel = LNG_ExportingToExcel.Substring(LNG_ExportingToExcel.IndexOf("=") + 1);
                    LNG_ExportingToWord = LNG_ExportingToWord.Substring(LNG_ExportingToWord.IndexOf("=") + 1);
                    LNG_ExportingToTxt = LNG_ExportingToTxt.Substring(LNG_ExportingToTxt.IndexOf("=") + 1);
                    LNG_HorizontalTensile = LNG_HorizontalTensile.Substring(LNG_HorizontalTensile.IndexOf("=") + 1);
                    LNG_HorizontalContraction = LNG_HorizontalContraction.Substring(LNG_HorizontalContraction.IndexOf("=") + 1);
                    LNG_Txt = LNG_Txt.Substring(LNG_Txt.IndexOf("=") + 1);
                    LNG_CorporationName = LNG_CorporationName.Substring(LNG_CorporationName.IndexOf("=") + 1);
                    LNG_QueuedForConnection = LNG_QueuedForConnection.Substring(LNG_QueuedForConnection.IndexOf("=") + 1);
                    LNG_StationNo = LNG_StationNo.Substring(LNG_StationNo.IndexOf("=") + 1);
                    LNG_RecordInterval = LNG_RecordInterval.Substring(LNG_RecordInterval.IndexOf("=") + 1);
                    LNG_UpperLimit = LNG_UpperLimit.Substring(LNG_UpperLimit.IndexOf("=") + 1);
                    LNG_LowerLimit = LNG_LowerLimit.Substring(LNG_LowerLimit.IndexOf("=") + 1);
                    LNG_LastOnlineTime = LNG_LastOnlineTime.Substring(LNG_LastOnlineTime.IndexOf("=") + 1);
                    LNG_WorkStatus = LNG_WorkStatus.Substring(LNG_WorkStatus.IndexOf("=") + 1);
                    LNG_StartTime = LNG_StartTime.Substring(LNG_StartTime.IndexOf("=") + 1);
                    LNG_StopByButton = LNG_StopByButton.Substring(LNG_StopByButton.IndexOf("=") + 1);
                    LNG_RecordedCount = LNG_RecordedCount.Substring(LNG_RecordedCount.IndexOf("=") + 1);
                    // A line ending in "=", such as "Save=", has the sign at index 4. Substring(5)
                    // on a string of length 5 is allowed and returns an empty string, so no
                    // exception occurs.
                    LNG_Save = LNG_Save.Substring(LNG_Save.IndexOf("=") + 1);
                    LNG_SaveParamterWarning = LNG_SaveParamterWarning.Substring(LNG_SaveParamterWarning.IndexOf("=") + 1);
                    LNG_ClockOfDataLogger = LNG_ClockOfDataLogger.Substring(LNG_ClockOfDataLogger.IndexOf("=") + 1);
                    LNG_Permit = LNG_Permit.Substring(LNG_Permit.IndexOf("=") + 1);
                    LNG_Prohibit = LNG_Prohibit.Substring(LNG_Prohibit.IndexOf("=") + 1);
                    LNG_RecordProperty = LNG_RecordProperty.Substring(LNG_RecordProperty.IndexOf("=") + 1);
                    LNG_HMS = LNG_HMS.Substring(LNG_HMS.IndexOf("=") + 1);
                    LNG_ExpectedStopTime = LNG_ExpectedStopTime.Substring(LNG_ExpectedStopTime.IndexOf("=") + 1);
                    LNG_RecordTimeLength = LNG_RecordTimeLength.Substring(LNG_RecordTimeLength.IndexOf("=") + 1);
                    LNG_UserInformation = LNG_UserInformation.Substring(LNG_UserInformation.IndexOf("=") + 1);
                    LNG_InputCharacters = LNG_InputCharacters.Substring(LNG_InputCharacters.IndexOf("=") + 1);
                    LNG_SetUserInformation = LNG_SetUserInformation.Substring(LNG_SetUserInformation.IndexOf("=") + 1);
                    LNG_DataManagement = LNG_DataManagement.Substring(LNG_DataManagement.IndexOf("=") + 1);
                    LNG_SelfSynchronizingClock = LNG_SelfSynchronizingClock.Substring(LNG_SelfSynchronizingClock.IndexOf("=") + 1);
                    LNG_BatteryLevel = LNG_BatteryLevel.Substring(LNG_BatteryLevel.IndexOf("=") + 1);
                    LNG_ActualStopTime = LNG_ActualStopTime.Substring(LNG_ActualStopTime.IndexOf("=") + 1);
                    LNG_ModelPassword = LNG_ModelPassword.Substring(LNG_ModelPassword.IndexOf("=") + 1);
                    LNG_TotalSpace = LNG_TotalSpace.Substring(LNG_TotalSpace.IndexOf("=") + 1);
                    LNG_AlarmSetting = LNG_AlarmSetting.Substring(LNG_AlarmSetting.IndexOf("=") + 1);
                    LNG_DataTable = LNG_DataTable.Substring(LNG_DataTable.IndexOf("=") + 1);
                    LNG_OrdinaryItem = LNG_OrdinaryItem.Substring(LNG_OrdinaryItem.IndexOf("=") + 1);
                    LNG_AlarmLowerLimit = LNG_AlarmLowerLimit.Substring(LNG_AlarmLowerLimit.IndexOf("=") + 1);
                    LNG_AlarmUpperLimit = LNG_AlarmUpperLimit.Substring(LNG_AlarmUpperLimit.IndexOf("=") + 1);
                    LNG_DataSum = LNG_DataSum.Substring(LNG_DataSum.IndexOf("=") + 1);
                    LNG_Average = LNG_Average.Substring(LNG_Average.IndexOf("=") + 1);
                    LNG_MaximumC = LNG_MaximumC.Substring(LNG_MaximumC.IndexOf("=") + 1);
                    LNG_MinimumC = LNG_MinimumC.Substring(LNG_MinimumC.IndexOf("=") + 1);
                    LNG_DataName = LNG_DataName.Substring(LNG_DataName.IndexOf("=") + 1);
                    LNG_SearchEndTime = LNG_SearchEndTime.Substring(LNG_SearchEndTime.IndexOf("=") + 1);
                    LNG_SearchStartTime = LNG_SearchStartTime.Substring(LNG_SearchStartTime.IndexOf("=") + 1);
                    LNG_DataDelete = LNG_DataDelete.Substring(LNG_DataDelete.IndexOf("=") + 1);
                    LNG_TemperatureLowerLimit = LNG_TemperatureLowerLimit.Substring(LNG_TemperatureLowerLimit.IndexOf("=") + 1);
                    LNG_TemperatureUpperLimit = LNG_TemperatureUpperLimit.Substring(LNG_TemperatureUpperLimit.IndexOf("=") + 1);
                    LNG_CurveGraph = LNG_CurveGraph.Substring(LNG_CurveGraph.IndexOf("=") + 1);
                    LNG_CurveTable = LNG_CurveTable.Substring(LNG_CurveTable.IndexOf("=") + 1);
                    LNG_Enlarge = LNG_Enlarge.Substring(LNG_Enlarge.IndexOf("=") + 1);
                    LNG_Contraction = LNG_Contraction.Substring(LNG_Contraction.IndexOf("=") + 1);
                    LNG_Restore = LNG_Restore.Substring(LNG_Restore.IndexOf("=") + 1);
                    // Trimming runs strictly in read order. If an earlier field was null this line
                    // is never reached, and LNG_Fiel keeps its untrimmed or null value.
                    LNG_Fiel = LNG_Fiel.Substring(LNG_Fiel.IndexOf("=") + 1);
                    LNG_Tool = LNG_Tool.Substring(LNG_Tool.IndexOf("=") + 1);
                    LNG_Setting = LNG_Setting.Substring(LNG_Setting.IndexOf("=") + 1);
                    LNG_View = LNG_View.Substring(LNG_View.IndexOf("=") + 1);
                    LNG_Help = LNG_Help.Substring(LNG_Help.IndexOf("=") + 1);
                    LNG_Print = LNG_Print.Substring(LNG_Print.IndexOf("=") + 1);
                    LNG_StopRecording = LNG_StopRecording.Substring(LNG_StopRecording.IndexOf("=") + 1);
                    LNG_HelpTopic = LNG_HelpTopic.Substring(LNG_HelpTopic.IndexOf("=") + 1);
                    LNG_About = LNG_About.Substring(LNG_About.IndexOf("=") + 1);
                    LNG_ParameterInformation = LNG_ParameterInformation.Substring(LNG_ParameterInformation.IndexOf("=") + 1);
                    LNG_Toolbar = LNG_Toolbar.Substring(LNG_Toolbar.IndexOf("=") + 1);
                    LNG_Statusbar = LNG_Statusbar.Substring(LNG_Statusbar.IndexOf("=") + 1);
                    LNG_Functionbar = LNG_Functionbar.Substring(LNG_Functionbar.IndexOf("=") + 1);
                    LNG_LoggerNameT = LNG_LoggerNameT.Substring(LNG_LoggerNameT.IndexOf("=") + 1);
                    LNG_Description = LNG_Description.Substring(LNG_Description.IndexOf("=") + 1);
                    LNG_CopyRight = LNG_CopyRight.Substring(LNG_CopyRight.IndexOf("=") + 1);
                    LNG_VersionNumber = LNG_VersionNumber.Substring(LNG_VersionNumber.IndexOf("=") + 1);
                    LNG_VersionDescription = LNG_VersionDescription.Substring(LNG_VersionDescription.IndexOf("=") + 1);
                    LNG_DeleteRecord = LNG_DeleteRecord.Substring(LNG_DeleteRecord.IndexOf("=") + 1);
                    LNG_BeginTime = LNG_BeginTime.Substring(LNG_BeginTime.IndexOf("=") + 1);
                    LNG_EndTime = LNG_EndTime.Substring(LNG_EndTime.IndexOf("=") + 1);
                    // Each trim overwrites the field in place. After this statement the raw
                    // "key=value" line for LNG_OK is gone and only the part after the first "="
                    // remains.
                    LNG_OK = LNG_OK.Substring(LNG_OK.IndexOf("=") + 1);
                    LNG_BeingConnecting = LNG_BeingConnecting.Substring(LNG_BeingConnecting.IndexOf("=") + 1);
                    LNG_FinishConnecting = LNG_FinishConnecting.Substring(LNG_FinishConnecting.IndexOf("=") + 1);
                    LNG_UploadingData = LNG_UploadingData.Substring(LNG_UploadingData.IndexOf("=") + 1);
                    LNG_FinishUpLoading = LNG_FinishUpLoading.Substring(LNG_FinishUpLoading.IndexOf("=") + 1);
                    LNG_SavingHistoricalDa = LNG_SavingHistoricalDa.Substring(LNG_SavingHistoricalDa.IndexOf("=") + 1);
                    LNG_ExitSaveWarm = LNG_ExitSaveWarm.Substring(LNG_ExitSaveWarm.IndexOf("=") + 1);
                    LNG_ConnectDLFirst = LNG_ConnectDLFirst.Substring(LNG_ConnectDLFirst.IndexOf("=") + 1);
                    LNG_UploadDataProgress = LNG_UploadDataProgress.Substring(LNG_UploadDataProgress.IndexOf("=") + 1);
                    LNG_NoConnected = LNG_NoConnected.Substring(LNG_NoConnected.IndexOf("=") + 1);
                    LNG_Prompts = LNG_Prompts.Substring(LNG_Prompts.IndexOf("=") + 1);
                    LNG_InputDatabaseName = LNG_InputDatabaseName.Substring(LNG_InputDatabaseName.IndexOf("=") + 1);
                    LNG_Rename = LNG_Rename.Substring(LNG_Rename.IndexOf("=") + 1);
                    LNG_SavingData = LNG_SavingData.Substring(LNG_SavingData.IndexOf("=") + 1);
                    LNG_FinishSave = LNG_FinishSave.Substring(LNG_FinishSave.IndexOf("=") + 1);
                    LNG_Number = LNG_Number.Substring(LNG_Number.IndexOf("=") + 1);
                    LNG_Time = LNG_Time.Substring(LNG_Time.IndexOf("=") + 1);
                    LNG_Temperature = LNG_Temperature.Substring(LNG_Temperature.IndexOf("=") + 1);
                    LNG_NoHistoricalData = LNG_NoHistoricalData.Substring(LNG_NoHistoricalData.IndexOf("=") + 1);
                    LNG_SetUserFailed = LNG_SetUserFailed.Substring(LNG_SetUserFailed.IndexOf("=") + 1);
                    LNG_UploadFaild = LNG_UploadFaild.Substring(LNG_UploadFaild.IndexOf("=") + 1);
                    LNG_SetClockFaild = LNG_SetClockFaild.Substring(LNG_SetClockFaild.IndexOf("=") + 1);
                    LNG_ConncetionFaild = LNG_ConncetionFaild.Substring(LNG_ConncetionFaild.IndexOf("=") + 1);
                    LNG_NoFind = LNG_NoFind.Substring(LNG_NoFind.IndexOf("=") + 1);
                    LNG_SetPropertyFaild = LNG_SetPropertyFaild.Substring(LNG_SetPropertyFaild.IndexOf("=") + 1);
                    LNG_AlredayExists = LNG_AlredayExists.Substring(LNG_AlredayExists.IndexOf("=") + 1);
                    LNG_CommunicationAbnormal = LNG_CommunicationAbnormal.Substring(LNG_CommunicationAbnormal.IndexOf("=") + 1);
                    LNG_Disconnect = LNG_Disconnect.Substring(LNG_Disconnect.IndexOf("=") + 1);
                    LNG_InconsistentTime = LNG_InconsistentTime.Substring(LNG_InconsistentTime.IndexOf("=") + 1);
                    LNG_FinishSetting = LNG_FinishSetting.Substring(LNG_FinishSetting.IndexOf("=") + 1);
                    LNG_ClockSuccess = LNG_ClockSuccess.Substring(LNG_ClockSuccess.IndexOf("=") + 1);
                    LNG_InformationSuccess = LNG_InformationSuccess.Substring(LNG_InformationSuccess.IndexOf("=") + 1);
                    LNG_NoData = LNG_NoData.Substring(LNG_NoData.IndexOf("=") + 1);
                    LNG_OperationFailed = LNG_OperationFailed.Substring(LNG_OperationFailed.IndexOf("=") + 1);
                    LNG_NoStart = LNG_NoStart.Substring(LNG_NoStart.IndexOf("=") + 1);
                    LNG_Start = LNG_Start.Substring(LNG_Start.IndexOf("=") + 1);
                    LNG_Stop = LNG_Stop.Substring(LNG_Stop.IndexOf("=") + 1);
                    LNG_WrongStation = LNG_WrongStation.Substring(LNG_WrongStation.IndexOf("=") + 1);
                    LNG_LimitError = LNG_LimitError.Substring(LNG_LimitError.IndexOf("=") + 1);
                    LNG_LimitMax = LNG_LimitMax.Substring(LNG_LimitMax.IndexOf("=") + 1);
                    LNG_LimitMin = LNG_LimitMin.Substring(LNG_LimitMin.IndexOf("=") + 1);
                    LNG_ClearDataLogger = LNG_ClearDataLogger.Substring(LNG_ClearDataLogger.IndexOf("=") + 1);
                    LNG_Type = LNG_Type.Substring(LNG_Type.IndexOf("=") + 1);
                    LNG_RecordDate = LNG_RecordDate.Substring(LNG_RecordDate.IndexOf("=") + 1);
                    LNG_SelectedValue = LNG_SelectedValue.Substring(LNG_SelectedValue.IndexOf("=") + 1);
                    LNG_Unit = LNG_Unit.Substring(LNG_Unit.IndexOf("=") + 1);
                    LNG_MaximumValue = LNG_MaximumValue.Substring(LNG_MaximumValue.IndexOf("=") + 1);
                    LNG_MinimumValue = LNG_MinimumValue.Substring(LNG_MinimumValue.IndexOf("=") + 1);
                    LNG_AverageValue = LNG_AverageValue.Substring(LNG_AverageValue.IndexOf("=") + 1);
                    LNG_StopSuccess = LNG_StopSuccess.Substring(LNG_StopSuccess.IndexOf("=") + 1);
                    LNG_DeleteSureDB = LNG_DeleteSureDB.Substring(LNG_DeleteSureDB.IndexOf("=") + 1);
                    LNG_Day = LNG_Day.Substring(LNG_Day.IndexOf("=") + 1);
                    LNG_Hour = LNG_Hour.Substring(LNG_Hour.IndexOf("=") + 1);
                    LNG_Minute = LNG_Minute.Substring(LNG_Minute.IndexOf("=") + 1);
                    LNG_TemperatureTable = LNG_TemperatureTable.Substring(LNG_TemperatureTable.IndexOf("=") + 1);
                    LNG_NotStarted = LNG_NotStarted.Substring(LNG_NotStarted.IndexOf("=") + 1);
                    LNG_Stopped = LNG_Stopped.Substring(LNG_Stopped.IndexOf("=") + 1);
                    LNG_NoExported = LNG_NoExported.Substring(LNG_NoExported.IndexOf("=") + 1);
                    LNG_DataType1 = LNG_DataType1.Substring(LNG_DataType1.IndexOf("=") + 1);
                    LNG_DataType2 = LNG_DataType2.Substring(LNG_DataType2.IndexOf("=") + 1);
                    LNG_StopFailed = LNG_StopFailed.Substring(LNG_StopFailed.IndexOf("=") + 1);
                    LNG_SensorFailure = LNG_SensorFailure.Substring(LNG_SensorFailure.IndexOf("=") + 1);
                    LNG_NotStopped = LNG_NotStopped.Substring(LNG_NotStopped.IndexOf("=") + 1);
                    LNG_UploadNoFinshed = LNG_UploadNoFinshed.Substring(LNG_UploadNoFinshed.IndexOf("=") + 1);
                    LNG_ExcelNoFinish = LNG_ExcelNoFinish.Substring(LNG_ExcelNoFinish.IndexOf("=") + 1);
                    LNG_WordNoFinsh = LNG_WordNoFinsh.Substring(LNG_WordNoFinsh.IndexOf("=") + 1);
                    LNG_ProcessingData = LNG_ProcessingData.Substring(LNG_ProcessingData.IndexOf("=") + 1);
                    LNG_PleaseWait = LNG_PleaseWait.Substring(LNG_PleaseWait.IndexOf("=") + 1);
                    LNG_CloseWindow = LNG_CloseWindow.Substring(LNG_CloseWindow.IndexOf("=") + 1);
                    LNG_DeleteSure = LNG_DeleteSure.Substring(LNG_DeleteSure.IndexOf("=") + 1);
                    LNG_SetParameterSuccessful = LNG_SetParameterSuccessful.Substring(LNG_SetParameterSuccessful.IndexOf("=") + 1);
                    LNG_SystemError = LNG_SystemError.Substring(LNG_SystemError.IndexOf("=") + 1);
                    LNG_SetParameterFailed = LNG_SetParameterFailed.Substring(LNG_SetParameterFailed.IndexOf("=") + 1);
                    LNG_PrintError = LNG_PrintError.Substring(LNG_PrintError.IndexOf("=") + 1);
                    LNG_SaveError = LNG_SaveError.Substring(LNG_SaveError.IndexOf("=") + 1);
                    LNG_ExportError = LNG_ExportError.Substring(LNG_ExportError.IndexOf("=") + 1);
                    LNG_Email = LNG_Email.Substring(LNG_Email.IndexOf("=") + 1);
                    LNG_SendE = LNG_SendE.Substring(LNG_SendE.IndexOf("=") + 1);
                    LNG_SetE = LNG_SetE.Substring(LNG_SetE.IndexOf("=") + 1);
                    LNG_SExcel = LNG_SExcel.Substring(LNG_SExcel.IndexOf("=") + 1);
                    LNG_SWord = LNG_SWord.Substring(LNG_SWord.IndexOf("=") + 1);
                    LNG_SPdf = LNG_SPdf.Substring(LNG_SPdf.IndexOf("=") + 1);
                    LNG_SText = LNG_SText.Substring(LNG_SText.IndexOf("=") + 1);
                    LNG_DelayTime = LNG_DelayTime.Substring(LNG_DelayTime.IndexOf("=") + 1);
                    LNG_Interval = LNG_Interval.Substring(LNG_Interval.IndexOf("=") + 1);
                    LNG_DateType = LNG_DateType.Substring(LNG_DateType.IndexOf("=") + 1);
                    LNG_3Time = LNG_3Time.Substring(LNG_3Time.IndexOf("=") + 1);
                    LNG_10Time = LNG_10Time.Substring(LNG_10Time.IndexOf("=") + 1);
                    LNG_VoiceSet = LNG_VoiceSet.Substring(LNG_VoiceSet.IndexOf("=") + 1);
                    LNG_TemUnit = LNG_TemUnit.Substring(LNG_TemUnit.IndexOf("=") + 1);
                    LNG_Regulate = LNG_Regulate.Substring(LNG_Regulate.IndexOf("=") + 1);
                    LNG_SystemEmailSet = LNG_SystemEmailSet.Substring(LNG_SystemEmailSet.IndexOf("=") + 1);
                    LNG_NullData = LNG_NullData.Substring(LNG_NullData.IndexOf("=") + 1);
                    LNG_IDSetFailed = LNG_IDSetFailed.Substring(LNG_IDSetFailed.IndexOf("=") + 1);
                    LNG_IDSetSuccess = LNG_IDSetSuccess.Substring(LNG_IDSetSuccess.IndexOf("=") + 1);
                    LNG_EmailSuccess = LNG_EmailSuccess.Substring(LNG_EmailSuccess.IndexOf("=") + 1);
                    LNG_EmailSetError = LNG_EmailSetError.Substring(LNG_EmailSetError.IndexOf("=") + 1);
                    LNG_NoRecipient = LNG_NoRecipient.Substring(LNG_NoRecipient.IndexOf("=") + 1);
                    LNG_AutoSetError = LNG_AutoSetError.Substring(LNG_AutoSetError.IndexOf("=") + 1);
                    LNG_DateSetError = LNG_DateSetError.Substring(LNG_DateSetError.IndexOf("=") + 1);
                    LNG_Synchronous = LNG_Synchronous.Substring(LNG_Synchronous.IndexOf("=") + 1);
                    LNG_ParameterMiss = LNG_ParameterMiss.Substring(LNG_ParameterMiss.IndexOf("=") + 1);
                    LNG_PasswordError = LNG_PasswordError.Substring(LNG_PasswordError.IndexOf("=") + 1);
                    LNG_SaveSuccess = LNG_SaveSuccess.Substring(LNG_SaveSuccess.IndexOf("=") + 1);
                    LNG_SmtpNull = LNG_SmtpNull.Substring(LNG_SmtpNull.IndexOf("=") + 1);
                    LNG_SendAddressNull = LNG_SendAddressNull.Substring(LNG_SendAddressNull.IndexOf("=") + 1);
                    LNG_PasswordNull = LNG_PasswordNull.Substring(LNG_PasswordNull.IndexOf("=") + 1);
                    LNG_MaximumAddress = LNG_MaximumAddress.Substring(LNG_MaximumAddress.IndexOf("=") + 1);
                    LNG_EmailFailed = LNG_EmailFailed.Substring(LNG_EmailFailed.IndexOf("=") + 1);
                    LNG_OpenDateError = LNG_OpenDateError.Substring(LNG_OpenDateError.IndexOf("=") + 1);
                    LNG_TemChangeError = LNG_TemChangeError.Substring(LNG_TemChangeError.IndexOf("=") + 1);
                    LNG_EmailParameterSet = LNG_EmailParameterSet.Substring(LNG_EmailParameterSet.IndexOf("=") + 1);
                    LNG_AutoSet = LNG_AutoSet.Substring(LNG_AutoSet.IndexOf("=") + 1);
                    // LNG_DateFormat is trimmed like the rest. Any text after the first "=",
                    // including further "=" signs or spaces, stays part of the stored value.
                    LNG_DateFormat = LNG_DateFormat.Substring(LNG_DateFormat.IndexOf("=") + 1);
                    LNG_TimeFormat = LNG_TimeFormat.Substring(LNG_TimeFormat.IndexOf("=") + 1);
                    LNG_Default = LNG_Default.Substring(LNG_Default.IndexOf("=") + 1);
                    LNG_Define = LNG_Define.Substring(LNG_Define.IndexOf("=") + 1);
                    LNG_SendEmail = LNG_SendEmail.Substring(LNG_SendEmail.IndexOf("=") + 1);
                    LNG_Password = LNG_Password.Substring(LNG_Password.IndexOf("=") + 1);
                    LNG_ReEnter = LNG_ReEnter.Substring(LNG_ReEnter.IndexOf("=") + 1);
                    LNG_Topic = LNG_Topic.Substring(LNG_Topic.IndexOf("=") + 1);
                    LNG_SendTime = LNG_SendTime.Substring(LNG_SendTime.IndexOf("=") + 1);
                    LNG_Attachment = LNG_Attachment.Substring(LNG_Attachment.IndexOf("=") + 1);
                    LNG_ReceiverAddress = LNG_ReceiverAddress.Substring(LNG_ReceiverAddress.IndexOf("=") + 1);
                    LNG_ADD = LNG_ADD.Substring(LNG_ADD.IndexOf("=") + 1);
                    LNG_Delete = LNG_Delete.Substring(LNG_Delete.IndexOf("=") + 1);
                    LNG_SaveE = LNG_SaveE.Substring(LNG_SaveE.IndexOf("=") + 1);
                    LNG_Test = LNG_Test.Substring(LNG_Test.IndexOf("=") + 1);
                    LNG_Report = LNG_Report.Substring(LNG_Report.IndexOf("=") + 1);
                    LNG_SetNumber = LNG_SetNumber.Substring(LNG_SetNumber.IndexOf("=") + 1);
                    LNG_Clock = LNG_Clock.Substring(LNG_Clock.IndexOf("=") + 1);
                    LNG_DelayStart = LNG_DelayStart.Substring(LNG_DelayStart.IndexOf("=") + 1);
                    LNG_SMTP = LNG_SMTP.Substring(LNG_SMTP.IndexOf("=") + 1);
                    LNG_Select = LNG_Select.Substring(LNG_Select.IndexOf("=") + 1);
                    LNG_EmailPrompt = LNG_EmailPrompt.Substring(LNG_EmailPrompt.IndexOf("=") + 1);
                    LNG_EAddressError = LNG_EAddressError.Substring(LNG_EAddressError.IndexOf("=") + 1);
                    LNG_FindDevice = LNG_FindDevice.Substring(LNG_FindDevice.IndexOf("=") + 1);
                    LNG_SendEmailSure = LNG_SendEmailSure.Substring(LNG_SendEmailSure.IndexOf("=") + 1);
                    LNG_AutoUpLoadError = LNG_AutoUpLoadError.Substring(LNG_AutoUpLoadError.IndexOf("=") + 1);
                    LNG_EmailSending = LNG_EmailSending.Substring(LNG_EmailSending.IndexOf("=") + 1);
                    LNG_EmailAddressee = LNG_EmailAddressee.Substring(LNG_EmailAddressee.IndexOf("=") + 1);
                    LNG_Humidity = LNG_Humidity.Substring(LNG_Humidity.IndexOf("=") + 1);
                    LNG_LoggerNameH = LNG_LoggerNameH.Substring(LNG_LoggerNameH.IndexOf("=") + 1);
                    LNG_Backup = LNG_Backup.Substring(LNG_Backup.IndexOf("=") + 1);
                    LNG_Return = LNG_Return.Substring(LNG_Return.IndexOf("=") + 1);
                    LNG_Search = LNG_Search.Substring(LNG_Search.IndexOf("=") + 1);
                    LNG_BackPrompt = LNG_BackPrompt.Substring(LNG_BackPrompt.IndexOf("=") + 1);
                    LNG_Success = LNG_Success.Substring(LNG_Success.IndexOf("=") + 1);
                    LNG_Fail = LNG_Fail.Substring(LNG_Fail.IndexOf("=") + 1);
                    LNG_ProductName = LNG_ProductName.Substring(LNG_ProductName.IndexOf("=") + 1);
                    LNG_Veision = LNG_Veision.Substring(LNG_Veision.IndexOf("=") + 1);
                    LNG_URL = LNG_URL.Substring(LNG_URL.IndexOf("=") + 1);
                    LNG_DataNameErr = LNG_DataNameErr.Substring(LNG_DataNameErr.IndexOf("=") + 1);
                    LNG_DateFormatErr = LNG_DateFormatErr.Substring(LNG_DateFormatErr.IndexOf("=") + 1);
                    LNG_IDLength = LNG_IDLength.Substring(LNG_IDLength.IndexOf("=") + 1);
                    LNG_UpLoadError = LNG_UpLoadError.Substring(LNG_UpLoadError.IndexOf("=") + 1);
                    LNG_DNEmpty = LNG_DNEmpty.Substring(LNG_DNEmpty.IndexOf("=") + 1);
                    LNG_NotEmpty = LNG_NotEmpty.Substring(LNG_NotEmpty.IndexOf("=") + 1);
                    LNG_StopSure = LNG_StopSure.Substring(LNG_StopSure.IndexOf("=") + 1);
                    LNG_Second = LNG_Second.Substring(LNG_Second.IndexOf("=") + 1);
                    LNG_ExcelNoSetup = LNG_ExcelNoSetup.Substring(LNG_ExcelNoSetup.IndexOf("=") + 1);
                    LNG_SystemSet = LNG_SystemSet.Substring(LNG_SystemSet.IndexOf("=") + 1);
                    LNG_SelectDelectAdd = LNG_SelectDelectAdd.Substring(LNG_SelectDelectAdd.IndexOf("=") + 1);
                    LNG_Cancel = LNG_Cancel.Substring(LNG_Cancel.IndexOf("=") + 1);
                    // Worked example: "Rule=a=b" has its first "=" at index 4, so Substring(5)
                    // keeps "a=b" intact.
                    LNG_DataNameRegular1 = LNG_DataNameRegular1.Substring(LNG_DataNameRegular1.IndexOf("=") + 1);
                    LNG_DataNameRegular2 = LNG_DataNameRegular2.Substring(LNG_DataNameRegular2.IndexOf("=") + 1);
                    LNG_Over = LNG_Over.Substring(LNG_Over.IndexOf("=") + 1);
                    LNG_Below = LNG_Below.Substring(LNG_Below.IndexOf("=") + 1);
                    LNG_Date = LNG_Date.Substring(LNG_Date.IndexOf("=") + 1);
                    LNG_TerminalNumber = LNG_TerminalNumber.Substring(LNG_TerminalNumber.IndexOf("=") + 1);
                    LNG_RH = LNG_RH.Substring(LNG_RH.IndexOf("=") + 1);
                    LNG_Measures = LNG_Measures.Substring(LNG_Measures.IndexOf("=") + 1);
                    LNG_MaintainT = LNG_MaintainT.Substring(LNG_MaintainT.IndexOf("=") + 1);
                    LNG_MaintainRH = LNG_MaintainRH.Substring(LNG_MaintainRH.IndexOf("=") + 1);

                }
            }
            catch (Exception)
            {
                LNG_Language = "CN";
                // MessageBox.Show is modal, so the constructor does not return until the user
                // closes the box. The caught exception is discarded, and the fixed message text
                // gives no detail about the cause or the line where loading stopped.
                MessageBox.Show("Load Language.txt Error");
            }
        }
    }
}
