// Strongly typed access to the neutral resources in My_Project/Resources.resx, in the shape of
// the class the VB project system generates for "My.Resources". The resx is embedded with the
// logical name "itpak.Resources.resources" (see itpak.csproj), which is the base name used below.
// Cultures without a satellite assembly fall back to the neutral (English) texts.
namespace My.Resources
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Looks up the localized interface texts by key. Every property reads its text for
    /// <see cref="Culture"/>; ResourceModule.SetResourceString sets it before reading them.
    /// </summary>
    public class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// The cached ResourceManager of this class.
        /// </summary>
        public static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new ResourceManager("itpak.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// The culture used by every lookup of this class; null means the current UI culture.
        /// </summary>
        public static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static string saAddNewUser => ResourceManager.GetString("saAddNewUser", resourceCulture);

        public static string saAll => ResourceManager.GetString("saAll", resourceCulture);

        public static string saBtnNameContinueRegist => ResourceManager.GetString("saBtnNameContinueRegist", resourceCulture);

        public static string saBtnNameFinish => ResourceManager.GetString("saBtnNameFinish", resourceCulture);

        public static string saBtnNamePeakReset => ResourceManager.GetString("saBtnNamePeakReset", resourceCulture);

        public static string saBtnNamePreset => ResourceManager.GetString("saBtnNamePreset", resourceCulture);

        public static string saBtnNameZeroset => ResourceManager.GetString("saBtnNameZeroset", resourceCulture);

        public static string saConfirmPreSetMes => ResourceManager.GetString("saConfirmPreSetMes", resourceCulture);

        public static string saCreateProcess => ResourceManager.GetString("saCreateProcess", resourceCulture);

        public static string sActiveCellAddress => ResourceManager.GetString("sActiveCellAddress", resourceCulture);

        public static string saCurPassword => ResourceManager.GetString("saCurPassword", resourceCulture);

        public static string saCurveBtnHeight => ResourceManager.GetString("saCurveBtnHeight", resourceCulture);

        public static string sAddProcedure => ResourceManager.GetString("sAddProcedure", resourceCulture);

        public static string sAddRecipe => ResourceManager.GetString("sAddRecipe", resourceCulture);

        public static string saErrMessage1 => ResourceManager.GetString("saErrMessage1", resourceCulture);

        public static string saErrMessage10 => ResourceManager.GetString("saErrMessage10", resourceCulture);

        public static string saErrMessage11 => ResourceManager.GetString("saErrMessage11", resourceCulture);

        public static string saErrMessage12 => ResourceManager.GetString("saErrMessage12", resourceCulture);

        public static string saErrMessage13 => ResourceManager.GetString("saErrMessage13", resourceCulture);

        public static string saErrMessage14 => ResourceManager.GetString("saErrMessage14", resourceCulture);

        public static string saErrMessage15 => ResourceManager.GetString("saErrMessage15", resourceCulture);

        public static string saErrMessage16 => ResourceManager.GetString("saErrMessage16", resourceCulture);

        public static string saErrMessage17 => ResourceManager.GetString("saErrMessage17", resourceCulture);

        public static string saErrMessage18 => ResourceManager.GetString("saErrMessage18", resourceCulture);

        public static string saErrMessage19 => ResourceManager.GetString("saErrMessage19", resourceCulture);

        public static string saErrMessage2 => ResourceManager.GetString("saErrMessage2", resourceCulture);

        public static string saErrMessage20 => ResourceManager.GetString("saErrMessage20", resourceCulture);

        public static string saErrMessage21 => ResourceManager.GetString("saErrMessage21", resourceCulture);

        public static string saErrMessage22 => ResourceManager.GetString("saErrMessage22", resourceCulture);

        public static string saErrMessage23 => ResourceManager.GetString("saErrMessage23", resourceCulture);

        public static string saErrMessage3 => ResourceManager.GetString("saErrMessage3", resourceCulture);

        public static string saErrMessage4 => ResourceManager.GetString("saErrMessage4", resourceCulture);

        public static string saErrMessage5 => ResourceManager.GetString("saErrMessage5", resourceCulture);

        public static string saErrMessage6 => ResourceManager.GetString("saErrMessage6", resourceCulture);

        public static string saErrMessage7 => ResourceManager.GetString("saErrMessage7", resourceCulture);

        public static string saErrMessage8 => ResourceManager.GetString("saErrMessage8", resourceCulture);

        public static string saErrMessage9 => ResourceManager.GetString("saErrMessage9", resourceCulture);

        public static string saGetDevInfo => ResourceManager.GetString("saGetDevInfo", resourceCulture);

        public static string saGuidanceBtnFontSize => ResourceManager.GetString("saGuidanceBtnFontSize", resourceCulture);

        public static string saGuidanceBtnFontSize2 => ResourceManager.GetString("saGuidanceBtnFontSize2", resourceCulture);

        public static string saInputTool => ResourceManager.GetString("saInputTool", resourceCulture);

        public static string saItemWidth0 => ResourceManager.GetString("saItemWidth0", resourceCulture);

        public static string saItemWidth1 => ResourceManager.GetString("saItemWidth1", resourceCulture);

        public static string saItemWidth2 => ResourceManager.GetString("saItemWidth2", resourceCulture);

        public static string saItemWidth3 => ResourceManager.GetString("saItemWidth3", resourceCulture);

        public static string saItemWidth4 => ResourceManager.GetString("saItemWidth4", resourceCulture);

        public static string saItemWidth5 => ResourceManager.GetString("saItemWidth5", resourceCulture);

        public static string saItemWidth6 => ResourceManager.GetString("saItemWidth6", resourceCulture);

        public static string saItemWidth7 => ResourceManager.GetString("saItemWidth7", resourceCulture);

        public static string saItemWidth8 => ResourceManager.GetString("saItemWidth8", resourceCulture);

        public static string saKantanMeasureMenu => ResourceManager.GetString("saKantanMeasureMenu", resourceCulture);

        public static string saKantanMode => ResourceManager.GetString("saKantanMode", resourceCulture);

        public static string saKiki => ResourceManager.GetString("saKiki", resourceCulture);

        public static string saKikiInfoTitle => ResourceManager.GetString("saKikiInfoTitle", resourceCulture);

        public static string saKikiSelect => ResourceManager.GetString("saKikiSelect", resourceCulture);

        public static string saKikiSelectTitle => ResourceManager.GetString("saKikiSelectTitle", resourceCulture);

        public static string saLabelMin => ResourceManager.GetString("saLabelMin", resourceCulture);

        public static string saLicensInfo => ResourceManager.GetString("saLicensInfo", resourceCulture);

        public static string sAllFilesFilter => ResourceManager.GetString("sAllFilesFilter", resourceCulture);

        public static string saLogin => ResourceManager.GetString("saLogin", resourceCulture);

        public static string saLoginMenu => ResourceManager.GetString("saLoginMenu", resourceCulture);

        public static string saLogout => ResourceManager.GetString("saLogout", resourceCulture);

        public static string saLogoutMessage => ResourceManager.GetString("saLogoutMessage", resourceCulture);

        public static string saMainTaskBtnFontSize => ResourceManager.GetString("saMainTaskBtnFontSize", resourceCulture);

        public static string saMeasureNum => ResourceManager.GetString("saMeasureNum", resourceCulture);

        public static string saMeasureNumTitle => ResourceManager.GetString("saMeasureNumTitle", resourceCulture);

        public static string saNewPasswod => ResourceManager.GetString("saNewPasswod", resourceCulture);

        public static string saNoLoginStart => ResourceManager.GetString("saNoLoginStart", resourceCulture);

        public static string saNumber => ResourceManager.GetString("saNumber", resourceCulture);

        public static string saOpNameCancel => ResourceManager.GetString("saOpNameCancel", resourceCulture);

        public static string saOpNameFin => ResourceManager.GetString("saOpNameFin", resourceCulture);

        public static string saOpNamePeek => ResourceManager.GetString("saOpNamePeek", resourceCulture);

        public static string saOpNamePreset => ResourceManager.GetString("saOpNamePreset", resourceCulture);

        public static string saOpNameRecv => ResourceManager.GetString("saOpNameRecv", resourceCulture);

        public static string saOpNameReq => ResourceManager.GetString("saOpNameReq", resourceCulture);

        public static string saOpNameRestart => ResourceManager.GetString("saOpNameRestart", resourceCulture);

        public static string saOpNameSkip => ResourceManager.GetString("saOpNameSkip", resourceCulture);

        public static string saOpNameStop => ResourceManager.GetString("saOpNameStop", resourceCulture);

        public static string saOpNameZero => ResourceManager.GetString("saOpNameZero", resourceCulture);

        public static string saOptChkBoxLogin => ResourceManager.GetString("saOptChkBoxLogin", resourceCulture);

        public static string saOptCmbBoxITNHidModeEnter => ResourceManager.GetString("saOptCmbBoxITNHidModeEnter", resourceCulture);

        public static string saOptCmbBoxITNHidModeTab => ResourceManager.GetString("saOptCmbBoxITNHidModeTab", resourceCulture);

        public static string saOptLabelITNHidMode => ResourceManager.GetString("saOptLabelITNHidMode", resourceCulture);

        public static string saOptLabelLogin => ResourceManager.GetString("saOptLabelLogin", resourceCulture);

        public static string saPassword => ResourceManager.GetString("saPassword", resourceCulture);

        public static string saPasswordMes => ResourceManager.GetString("saPasswordMes", resourceCulture);

        public static string saPowerControl => ResourceManager.GetString("saPowerControl", resourceCulture);

        public static string saPrepareSetting => ResourceManager.GetString("saPrepareSetting", resourceCulture);

        public static string saPresetKousaTitle => ResourceManager.GetString("saPresetKousaTitle", resourceCulture);

        public static string saPreSetting => ResourceManager.GetString("saPreSetting", resourceCulture);

        public static string saQMenueFontSize => ResourceManager.GetString("saQMenueFontSize", resourceCulture);

        public static string saRegist => ResourceManager.GetString("saRegist", resourceCulture);

        public static string saRePassword => ResourceManager.GetString("saRePassword", resourceCulture);

        public static string saResulPageMes => ResourceManager.GetString("saResulPageMes", resourceCulture);

        public static string saResultPageErrCount => ResourceManager.GetString("saResultPageErrCount", resourceCulture);

        public static string saResultPageErrInfo => ResourceManager.GetString("saResultPageErrInfo", resourceCulture);

        public static string saResultPageMesDetail => ResourceManager.GetString("saResultPageMesDetail", resourceCulture);

        public static string saResultPageOkCount => ResourceManager.GetString("saResultPageOkCount", resourceCulture);

        public static string saResultPageOkInfo => ResourceManager.GetString("saResultPageOkInfo", resourceCulture);

        public static string saResultPageSkip => ResourceManager.GetString("saResultPageSkip", resourceCulture);

        public static string saResultPageSkipCount => ResourceManager.GetString("saResultPageSkipCount", resourceCulture);

        public static string saResultPageTitle => ResourceManager.GetString("saResultPageTitle", resourceCulture);

        public static string saSelectUser => ResourceManager.GetString("saSelectUser", resourceCulture);

        public static string saSetInitConfirmMsg => ResourceManager.GetString("saSetInitConfirmMsg", resourceCulture);

        public static string saSettingMenu => ResourceManager.GetString("saSettingMenu", resourceCulture);

        public static string saTejunMeasureMenu => ResourceManager.GetString("saTejunMeasureMenu", resourceCulture);

        public static string saUnitNone => ResourceManager.GetString("saUnitNone", resourceCulture);

        public static string saUpdateUserFinishMsg => ResourceManager.GetString("saUpdateUserFinishMsg", resourceCulture);

        public static string saUpdateUserFinishTitle => ResourceManager.GetString("saUpdateUserFinishTitle", resourceCulture);

        public static string saUserId => ResourceManager.GetString("saUserId", resourceCulture);

        public static string saUserManage => ResourceManager.GetString("saUserManage", resourceCulture);

        public static string saUserName => ResourceManager.GetString("saUserName", resourceCulture);

        public static string saVersion => ResourceManager.GetString("saVersion", resourceCulture);

        public static string sBatch => ResourceManager.GetString("sBatch", resourceCulture);

        public static string sBookName => ResourceManager.GetString("sBookName", resourceCulture);

        public static string sBookSelect => ResourceManager.GetString("sBookSelect", resourceCulture);

        public static string sCancelButton => ResourceManager.GetString("sCancelButton", resourceCulture);

        public static string sCaption1 => ResourceManager.GetString("sCaption1", resourceCulture);

        public static string sCaption2 => ResourceManager.GetString("sCaption2", resourceCulture);

        public static string sCellAssignforTools => ResourceManager.GetString("sCellAssignforTools", resourceCulture);

        public static string sCellEndPosition => ResourceManager.GetString("sCellEndPosition", resourceCulture);

        public static string sCellOffsetStep => ResourceManager.GetString("sCellOffsetStep", resourceCulture);

        public static string sCellRange => ResourceManager.GetString("sCellRange", resourceCulture);

        public static string sCellRangeSpecify => ResourceManager.GetString("sCellRangeSpecify", resourceCulture);

        public static string sCellSettings => ResourceManager.GetString("sCellSettings", resourceCulture);

        public static string sCellStartPosition => ResourceManager.GetString("sCellStartPosition", resourceCulture);

        public static string sChangeProcedure => ResourceManager.GetString("sChangeProcedure", resourceCulture);

        public static string sComment => ResourceManager.GetString("sComment", resourceCulture);

        public static string sCommma => ResourceManager.GetString("sCommma", resourceCulture);

        public static string sCompanyName => ResourceManager.GetString("sCompanyName", resourceCulture);

        public static string sComPortNumber => ResourceManager.GetString("sComPortNumber", resourceCulture);

        public static string sConfirmRepeatMessage => ResourceManager.GetString("sConfirmRepeatMessage", resourceCulture);

        public static string sConnectNG => ResourceManager.GetString("sConnectNG", resourceCulture);

        public static string sConnectOK => ResourceManager.GetString("sConnectOK", resourceCulture);

        public static string sContents => ResourceManager.GetString("sContents", resourceCulture);

        public static string sCSVFileFilter => ResourceManager.GetString("sCSVFileFilter", resourceCulture);

        public static string sCultureUI_csCZ => ResourceManager.GetString("sCultureUI_csCZ", resourceCulture);

        public static string sCultureUI_deDE => ResourceManager.GetString("sCultureUI_deDE", resourceCulture);

        public static string sCultureUI_enUS => ResourceManager.GetString("sCultureUI_enUS", resourceCulture);

        public static string sCultureUI_esES => ResourceManager.GetString("sCultureUI_esES", resourceCulture);

        public static string sCultureUI_frFR => ResourceManager.GetString("sCultureUI_frFR", resourceCulture);

        public static string sCultureUI_huHU => ResourceManager.GetString("sCultureUI_huHU", resourceCulture);

        public static string sCultureUI_itIT => ResourceManager.GetString("sCultureUI_itIT", resourceCulture);

        public static string sCultureUI_jaJP => ResourceManager.GetString("sCultureUI_jaJP", resourceCulture);

        public static string sCultureUI_koKR => ResourceManager.GetString("sCultureUI_koKR", resourceCulture);

        public static string sCultureUI_plPL => ResourceManager.GetString("sCultureUI_plPL", resourceCulture);

        public static string sCultureUI_ruRU => ResourceManager.GetString("sCultureUI_ruRU", resourceCulture);

        public static string sCultureUI_svSE => ResourceManager.GetString("sCultureUI_svSE", resourceCulture);

        public static string sCultureUI_trTR => ResourceManager.GetString("sCultureUI_trTR", resourceCulture);

        public static string sCultureUI_zhCN => ResourceManager.GetString("sCultureUI_zhCN", resourceCulture);

        public static string sCultureUI_zhTW => ResourceManager.GetString("sCultureUI_zhTW", resourceCulture);

        public static string sCurrentSetting => ResourceManager.GetString("sCurrentSetting", resourceCulture);

        public static string sCustomSetting => ResourceManager.GetString("sCustomSetting", resourceCulture);

        public static string sDaqCount => ResourceManager.GetString("sDaqCount", resourceCulture);

        public static string sDataAssignColumns => ResourceManager.GetString("sDataAssignColumns", resourceCulture);

        public static string sDataAssignNone => ResourceManager.GetString("sDataAssignNone", resourceCulture);

        public static string sDataAssignRows => ResourceManager.GetString("sDataAssignRows", resourceCulture);

        public static string sDataCancel => ResourceManager.GetString("sDataCancel", resourceCulture);

        public static string sDataComment => ResourceManager.GetString("sDataComment", resourceCulture);

        public static string sDataControlCode => ResourceManager.GetString("sDataControlCode", resourceCulture);

        public static string sDataFormat => ResourceManager.GetString("sDataFormat", resourceCulture);

        public static string sDataIFAction => ResourceManager.GetString("sDataIFAction", resourceCulture);

        public static string sDataIFAddButton => ResourceManager.GetString("sDataIFAddButton", resourceCulture);

        public static string sDataIFDeleteToolButton => ResourceManager.GetString("sDataIFDeleteToolButton", resourceCulture);

        public static string sDataIFEditToolButton => ResourceManager.GetString("sDataIFEditToolButton", resourceCulture);

        public static string sDataIFExitButton => ResourceManager.GetString("sDataIFExitButton", resourceCulture);

        public static string sDataIFPauseButton => ResourceManager.GetString("sDataIFPauseButton", resourceCulture);

        public static string sDataIFProcessMenu => ResourceManager.GetString("sDataIFProcessMenu", resourceCulture);

        public static string sDataIFResumeButton => ResourceManager.GetString("sDataIFResumeButton", resourceCulture);

        public static string sDataIFRunToolButton => ResourceManager.GetString("sDataIFRunToolButton", resourceCulture);

        public static string sDataIFSkipButton => ResourceManager.GetString("sDataIFSkipButton", resourceCulture);

        public static string sDataLabel => ResourceManager.GetString("sDataLabel", resourceCulture);

        public static string sDataQuery => ResourceManager.GetString("sDataQuery", resourceCulture);

        public static string sDataSetup => ResourceManager.GetString("sDataSetup", resourceCulture);

        public static string sDataSkip => ResourceManager.GetString("sDataSkip", resourceCulture);

        public static string sDate => ResourceManager.GetString("sDate", resourceCulture);

        public static string sDateAndTime => ResourceManager.GetString("sDateAndTime", resourceCulture);

        public static string sDateTime => ResourceManager.GetString("sDateTime", resourceCulture);

        public static string sDateTimeDataEntry => ResourceManager.GetString("sDateTimeDataEntry", resourceCulture);

        public static string sDateTimeEnable => ResourceManager.GetString("sDateTimeEnable", resourceCulture);

        public static string sDeleteButton => ResourceManager.GetString("sDeleteButton", resourceCulture);

        public static string sDeleteProcedure => ResourceManager.GetString("sDeleteProcedure", resourceCulture);

        public static string sDeleteRecipe => ResourceManager.GetString("sDeleteRecipe", resourceCulture);

        public static string sDescription => ResourceManager.GetString("sDescription", resourceCulture);

        public static string sDetails => ResourceManager.GetString("sDetails", resourceCulture);

        public static string sDeviceAssignRule => ResourceManager.GetString("sDeviceAssignRule", resourceCulture);

        public static string sDeviceComPort => ResourceManager.GetString("sDeviceComPort", resourceCulture);

        public static string sDeviceID => ResourceManager.GetString("sDeviceID", resourceCulture);

        public static string sDeviceInfoMenu => ResourceManager.GetString("sDeviceInfoMenu", resourceCulture);

        public static string sDeviceInformation => ResourceManager.GetString("sDeviceInformation", resourceCulture);

        public static string sDeviceName => ResourceManager.GetString("sDeviceName", resourceCulture);

        public static string sDeviceNo => ResourceManager.GetString("sDeviceNo", resourceCulture);

        public static string sDirection => ResourceManager.GetString("sDirection", resourceCulture);

        public static string sDisable => ResourceManager.GetString("sDisable", resourceCulture);

        public static string sDisplayQuickMenu => ResourceManager.GetString("sDisplayQuickMenu", resourceCulture);

        public static string sEditRecipe => ResourceManager.GetString("sEditRecipe", resourceCulture);

        public static string sEnable => ResourceManager.GetString("sEnable", resourceCulture);

        public static string sEnableInputStringCellRange => ResourceManager.GetString("sEnableInputStringCellRange", resourceCulture);

        public static string sEntryButton => ResourceManager.GetString("sEntryButton", resourceCulture);

        public static string sErrorOption => ResourceManager.GetString("sErrorOption", resourceCulture);

        public static string sExcel2003FileFilter => ResourceManager.GetString("sExcel2003FileFilter", resourceCulture);

        public static string sExcel2007BinaryFileFilter => ResourceManager.GetString("sExcel2007BinaryFileFilter", resourceCulture);

        public static string sExcel2007FileFilter => ResourceManager.GetString("sExcel2007FileFilter", resourceCulture);

        public static string sExcel2007MacroEnabledFileFilter => ResourceManager.GetString("sExcel2007MacroEnabledFileFilter", resourceCulture);

        public static string sExcelCellRangeSetting => ResourceManager.GetString("sExcelCellRangeSetting", resourceCulture);

        public static string sExcelDataIFAction => ResourceManager.GetString("sExcelDataIFAction", resourceCulture);

        public static string sExcelFileFilter => ResourceManager.GetString("sExcelFileFilter", resourceCulture);

        public static string sExcelSetting => ResourceManager.GetString("sExcelSetting", resourceCulture);

        public static string sExitMenu => ResourceManager.GetString("sExitMenu", resourceCulture);

        public static string sExportButton => ResourceManager.GetString("sExportButton", resourceCulture);

        public static string sExportDataFileToolMenu => ResourceManager.GetString("sExportDataFileToolMenu", resourceCulture);

        public static string sExportExcelFile => ResourceManager.GetString("sExportExcelFile", resourceCulture);

        public static string sExportExcelFileToolButton => ResourceManager.GetString("sExportExcelFileToolButton", resourceCulture);

        public static string sExportExcelFileToolMenu => ResourceManager.GetString("sExportExcelFileToolMenu", resourceCulture);

        public static string sExportMethod => ResourceManager.GetString("sExportMethod", resourceCulture);

        public static string sExportTextFile => ResourceManager.GetString("sExportTextFile", resourceCulture);

        public static string sExportTextFileToolButton => ResourceManager.GetString("sExportTextFileToolButton", resourceCulture);

        public static string sExportTextFileToolMenu => ResourceManager.GetString("sExportTextFileToolMenu", resourceCulture);

        public static string sFileMenu => ResourceManager.GetString("sFileMenu", resourceCulture);

        public static string sFirstCellAddress => ResourceManager.GetString("sFirstCellAddress", resourceCulture);

        public static string sFollowRecipeSetting => ResourceManager.GetString("sFollowRecipeSetting", resourceCulture);

        public static string sFollowSpecifiedCellRange => ResourceManager.GetString("sFollowSpecifiedCellRange", resourceCulture);

        public static string sFootSwitchSetup => ResourceManager.GetString("sFootSwitchSetup", resourceCulture);

        public static string sFSWSelect => ResourceManager.GetString("sFSWSelect", resourceCulture);

        public static string sFSWSetting => ResourceManager.GetString("sFSWSetting", resourceCulture);

        public static string sFSWStringDataInputSetup => ResourceManager.GetString("sFSWStringDataInputSetup", resourceCulture);

        public static string sFunction => ResourceManager.GetString("sFunction", resourceCulture);

        public static string sHyphen => ResourceManager.GetString("sHyphen", resourceCulture);

        public static string sIgnoreButton => ResourceManager.GetString("sIgnoreButton", resourceCulture);

        public static string sIgnoreDaqError => ResourceManager.GetString("sIgnoreDaqError", resourceCulture);

        public static string sIndividual => ResourceManager.GetString("sIndividual", resourceCulture);

        public static string sInputText => ResourceManager.GetString("sInputText", resourceCulture);

        public static string sInterval => ResourceManager.GetString("sInterval", resourceCulture);

        public static string sItem => ResourceManager.GetString("sItem", resourceCulture);

        public static string sKeyEmuContorlCodeDown => ResourceManager.GetString("sKeyEmuContorlCodeDown", resourceCulture);

        public static string sKeyEmuContorlCodeEnter => ResourceManager.GetString("sKeyEmuContorlCodeEnter", resourceCulture);

        public static string sKeyEmuContorlCodeLeft => ResourceManager.GetString("sKeyEmuContorlCodeLeft", resourceCulture);

        public static string sKeyEmuContorlCodeNone => ResourceManager.GetString("sKeyEmuContorlCodeNone", resourceCulture);

        public static string sKeyEmuContorlCodeRight => ResourceManager.GetString("sKeyEmuContorlCodeRight", resourceCulture);

        public static string sKeyEmuContorlCodeTab => ResourceManager.GetString("sKeyEmuContorlCodeTab", resourceCulture);

        public static string sKeyEmuContorlCodeUp => ResourceManager.GetString("sKeyEmuContorlCodeUp", resourceCulture);

        public static string sKeyEmuDataFormatRaw => ResourceManager.GetString("sKeyEmuDataFormatRaw", resourceCulture);

        public static string sKeyEmuDataFormatValue => ResourceManager.GetString("sKeyEmuDataFormatValue", resourceCulture);

        public static string sKeyEmuDataIFAction => ResourceManager.GetString("sKeyEmuDataIFAction", resourceCulture);

        public static string sLanguageSetting => ResourceManager.GetString("sLanguageSetting", resourceCulture);

        public static string sListItemCellDirection => ResourceManager.GetString("sListItemCellDirection", resourceCulture);

        public static string sListItemComPort => ResourceManager.GetString("sListItemComPort", resourceCulture);

        public static string sListItemContents => ResourceManager.GetString("sListItemContents", resourceCulture);

        public static string sListItemControlCode => ResourceManager.GetString("sListItemControlCode", resourceCulture);

        public static string sListItemCurrentSettings => ResourceManager.GetString("sListItemCurrentSettings", resourceCulture);

        public static string sListItemDataFormat => ResourceManager.GetString("sListItemDataFormat", resourceCulture);

        public static string sListItemEntryRecipes => ResourceManager.GetString("sListItemEntryRecipes", resourceCulture);

        public static string sListItemFunction => ResourceManager.GetString("sListItemFunction", resourceCulture);

        public static string sListItemItem => ResourceManager.GetString("sListItemItem", resourceCulture);

        public static string sListItemRecipe => ResourceManager.GetString("sListItemRecipe", resourceCulture);

        public static string sListItemSerialNo => ResourceManager.GetString("sListItemSerialNo", resourceCulture);

        public static string sListItemToolAssign => ResourceManager.GetString("sListItemToolAssign", resourceCulture);

        public static string sListItemToolName => ResourceManager.GetString("sListItemToolName", resourceCulture);

        public static string sListItemToolNo => ResourceManager.GetString("sListItemToolNo", resourceCulture);

        public static string sListItemType => ResourceManager.GetString("sListItemType", resourceCulture);

        public static string sMeasurementDataEntry => ResourceManager.GetString("sMeasurementDataEntry", resourceCulture);

        public static string sMessage1 => ResourceManager.GetString("sMessage1", resourceCulture);

        public static string sMessage10 => ResourceManager.GetString("sMessage10", resourceCulture);

        public static string sMessage11 => ResourceManager.GetString("sMessage11", resourceCulture);

        public static string sMessage12 => ResourceManager.GetString("sMessage12", resourceCulture);

        public static string sMessage13 => ResourceManager.GetString("sMessage13", resourceCulture);

        public static string sMessage14 => ResourceManager.GetString("sMessage14", resourceCulture);

        public static string sMessage15 => ResourceManager.GetString("sMessage15", resourceCulture);

        public static string sMessage16 => ResourceManager.GetString("sMessage16", resourceCulture);

        public static string sMessage17 => ResourceManager.GetString("sMessage17", resourceCulture);

        public static string sMessage18 => ResourceManager.GetString("sMessage18", resourceCulture);

        public static string sMessage19 => ResourceManager.GetString("sMessage19", resourceCulture);

        public static string sMessage2 => ResourceManager.GetString("sMessage2", resourceCulture);

        public static string sMessage20 => ResourceManager.GetString("sMessage20", resourceCulture);

        public static string sMessage21 => ResourceManager.GetString("sMessage21", resourceCulture);

        public static string sMessage22 => ResourceManager.GetString("sMessage22", resourceCulture);

        public static string sMessage23 => ResourceManager.GetString("sMessage23", resourceCulture);

        public static string sMessage24 => ResourceManager.GetString("sMessage24", resourceCulture);

        public static string sMessage25 => ResourceManager.GetString("sMessage25", resourceCulture);

        public static string sMessage26 => ResourceManager.GetString("sMessage26", resourceCulture);

        public static string sMessage27 => ResourceManager.GetString("sMessage27", resourceCulture);

        public static string sMessage28 => ResourceManager.GetString("sMessage28", resourceCulture);

        public static string sMessage29 => ResourceManager.GetString("sMessage29", resourceCulture);

        public static string sMessage3 => ResourceManager.GetString("sMessage3", resourceCulture);

        public static string sMessage30 => ResourceManager.GetString("sMessage30", resourceCulture);

        public static string sMessage31 => ResourceManager.GetString("sMessage31", resourceCulture);

        public static string sMessage32 => ResourceManager.GetString("sMessage32", resourceCulture);

        public static string sMessage33 => ResourceManager.GetString("sMessage33", resourceCulture);

        public static string sMessage34 => ResourceManager.GetString("sMessage34", resourceCulture);

        public static string sMessage35 => ResourceManager.GetString("sMessage35", resourceCulture);

        public static string sMessage36 => ResourceManager.GetString("sMessage36", resourceCulture);

        public static string sMessage37 => ResourceManager.GetString("sMessage37", resourceCulture);

        public static string sMessage38 => ResourceManager.GetString("sMessage38", resourceCulture);

        public static string sMessage39 => ResourceManager.GetString("sMessage39", resourceCulture);

        public static string sMessage4 => ResourceManager.GetString("sMessage4", resourceCulture);

        public static string sMessage40 => ResourceManager.GetString("sMessage40", resourceCulture);

        public static string sMessage41 => ResourceManager.GetString("sMessage41", resourceCulture);

        public static string sMessage42 => ResourceManager.GetString("sMessage42", resourceCulture);

        public static string sMessage43 => ResourceManager.GetString("sMessage43", resourceCulture);

        public static string sMessage44 => ResourceManager.GetString("sMessage44", resourceCulture);

        public static string sMessage45 => ResourceManager.GetString("sMessage45", resourceCulture);

        public static string sMessage46 => ResourceManager.GetString("sMessage46", resourceCulture);

        public static string sMessage47 => ResourceManager.GetString("sMessage47", resourceCulture);

        public static string sMessage48 => ResourceManager.GetString("sMessage48", resourceCulture);

        public static string sMessage49 => ResourceManager.GetString("sMessage49", resourceCulture);

        public static string sMessage5 => ResourceManager.GetString("sMessage5", resourceCulture);

        public static string sMessage50 => ResourceManager.GetString("sMessage50", resourceCulture);

        public static string sMessage51 => ResourceManager.GetString("sMessage51", resourceCulture);

        public static string sMessage52 => ResourceManager.GetString("sMessage52", resourceCulture);

        public static string sMessage53 => ResourceManager.GetString("sMessage53", resourceCulture);

        public static string sMessage54 => ResourceManager.GetString("sMessage54", resourceCulture);

        public static string sMessage55 => ResourceManager.GetString("sMessage55", resourceCulture);

        public static string sMessage56 => ResourceManager.GetString("sMessage56", resourceCulture);

        public static string sMessage57 => ResourceManager.GetString("sMessage57", resourceCulture);

        public static string sMessage58 => ResourceManager.GetString("sMessage58", resourceCulture);

        public static string sMessage59 => ResourceManager.GetString("sMessage59", resourceCulture);

        public static string sMessage6 => ResourceManager.GetString("sMessage6", resourceCulture);

        public static string sMessage60 => ResourceManager.GetString("sMessage60", resourceCulture);

        public static string sMessage61 => ResourceManager.GetString("sMessage61", resourceCulture);

        public static string sMessage62 => ResourceManager.GetString("sMessage62", resourceCulture);

        public static string sMessage63 => ResourceManager.GetString("sMessage63", resourceCulture);

        public static string sMessage64 => ResourceManager.GetString("sMessage64", resourceCulture);

        public static string sMessage65 => ResourceManager.GetString("sMessage65", resourceCulture);

        public static string sMessage66 => ResourceManager.GetString("sMessage66", resourceCulture);

        public static string sMessage67 => ResourceManager.GetString("sMessage67", resourceCulture);

        public static string sMessage68 => ResourceManager.GetString("sMessage68", resourceCulture);

        public static string sMessage69 => ResourceManager.GetString("sMessage69", resourceCulture);

        public static string sMessage7 => ResourceManager.GetString("sMessage7", resourceCulture);

        public static string sMessage70 => ResourceManager.GetString("sMessage70", resourceCulture);

        public static string sMessage71 => ResourceManager.GetString("sMessage71", resourceCulture);

        public static string sMessage72 => ResourceManager.GetString("sMessage72", resourceCulture);

        public static string sMessage73 => ResourceManager.GetString("sMessage73", resourceCulture);

        public static string sMessage74 => ResourceManager.GetString("sMessage74", resourceCulture);

        public static string sMessage75 => ResourceManager.GetString("sMessage75", resourceCulture);

        public static string sMessage76 => ResourceManager.GetString("sMessage76", resourceCulture);

        public static string sMessage77 => ResourceManager.GetString("sMessage77", resourceCulture);

        public static string sMessage78 => ResourceManager.GetString("sMessage78", resourceCulture);

        public static string sMessage79 => ResourceManager.GetString("sMessage79", resourceCulture);

        public static string sMessage8 => ResourceManager.GetString("sMessage8", resourceCulture);

        public static string sMessage80 => ResourceManager.GetString("sMessage80", resourceCulture);

        public static string sMessage81 => ResourceManager.GetString("sMessage81", resourceCulture);

        public static string sMessage82 => ResourceManager.GetString("sMessage82", resourceCulture);

        public static string sMessage83 => ResourceManager.GetString("sMessage83", resourceCulture);

        public static string sMessage84 => ResourceManager.GetString("sMessage84", resourceCulture);

        public static string sMessage85 => ResourceManager.GetString("sMessage85", resourceCulture);

        public static string sMessage86 => ResourceManager.GetString("sMessage86", resourceCulture);

        public static string sMessage9 => ResourceManager.GetString("sMessage9", resourceCulture);

        public static string sMoveAfterReturnDirection => ResourceManager.GetString("sMoveAfterReturnDirection", resourceCulture);

        public static string sNewProjectMenu => ResourceManager.GetString("sNewProjectMenu", resourceCulture);

        public static string sNewRecipe => ResourceManager.GetString("sNewRecipe", resourceCulture);

        public static string sNewToolButton => ResourceManager.GetString("sNewToolButton", resourceCulture);

        public static string sOffset => ResourceManager.GetString("sOffset", resourceCulture);

        public static string sOKButton => ResourceManager.GetString("sOKButton", resourceCulture);

        public static string sOpenComErr1 => ResourceManager.GetString("sOpenComErr1", resourceCulture);

        public static string sOpenComErr2 => ResourceManager.GetString("sOpenComErr2", resourceCulture);

        public static string sOpenProjectMenu => ResourceManager.GetString("sOpenProjectMenu", resourceCulture);

        public static string sOpenToolButton => ResourceManager.GetString("sOpenToolButton", resourceCulture);

        public static string sOption => ResourceManager.GetString("sOption", resourceCulture);

        public static string sOptionStripMenuItem => ResourceManager.GetString("sOptionStripMenuItem", resourceCulture);

        public static string sOverWrite => ResourceManager.GetString("sOverWrite", resourceCulture);

        public static string sPausedCellAddress => ResourceManager.GetString("sPausedCellAddress", resourceCulture);

        public static string sProcedureFilename => ResourceManager.GetString("sProcedureFilename", resourceCulture);

        public static string sProductsName => ResourceManager.GetString("sProductsName", resourceCulture);

        public static string sProductVersion => ResourceManager.GetString("sProductVersion", resourceCulture);

        public static string sPropertyToolMenu => ResourceManager.GetString("sPropertyToolMenu", resourceCulture);

        public static string sQuickDataAcq => ResourceManager.GetString("sQuickDataAcq", resourceCulture);

        public static string sQuickExcelFileSave => ResourceManager.GetString("sQuickExcelFileSave", resourceCulture);

        public static string sQuickExit => ResourceManager.GetString("sQuickExit", resourceCulture);

        public static string sQuickMenu => ResourceManager.GetString("sQuickMenu", resourceCulture);

        public static string sQuickSetup => ResourceManager.GetString("sQuickSetup", resourceCulture);

        public static string sQuickTextFileSave => ResourceManager.GetString("sQuickTextFileSave", resourceCulture);

        public static string sRange => ResourceManager.GetString("sRange", resourceCulture);

        public static string sRecentProjectMenu => ResourceManager.GetString("sRecentProjectMenu", resourceCulture);

        public static string sRecipe => ResourceManager.GetString("sRecipe", resourceCulture);

        public static string sRecipeFileFilter => ResourceManager.GetString("sRecipeFileFilter", resourceCulture);

        public static string sRecipeFileOption => ResourceManager.GetString("sRecipeFileOption", resourceCulture);

        public static string sRecipeList => ResourceManager.GetString("sRecipeList", resourceCulture);

        public static string sRecipeName => ResourceManager.GetString("sRecipeName", resourceCulture);

        public static string sRecipeSettings => ResourceManager.GetString("sRecipeSettings", resourceCulture);

        public static string sRecipeStatusLabel => ResourceManager.GetString("sRecipeStatusLabel", resourceCulture);

        public static string sRecipeType => ResourceManager.GetString("sRecipeType", resourceCulture);

        public static string sReloadRecipeFileNextTime => ResourceManager.GetString("sReloadRecipeFileNextTime", resourceCulture);

        public static string sRepeatCellDirection => ResourceManager.GetString("sRepeatCellDirection", resourceCulture);

        public static string sRepeatCellOffset => ResourceManager.GetString("sRepeatCellOffset", resourceCulture);

        public static string sRepeatCount => ResourceManager.GetString("sRepeatCount", resourceCulture);

        public static string sRepeatMode => ResourceManager.GetString("sRepeatMode", resourceCulture);

        public static string sRepeatProcedureOption => ResourceManager.GetString("sRepeatProcedureOption", resourceCulture);

        public static string sRepeatRecipe => ResourceManager.GetString("sRepeatRecipe", resourceCulture);

        public static string sReplaceDecimalPoint => ResourceManager.GetString("sReplaceDecimalPoint", resourceCulture);

        public static string sResumeType => ResourceManager.GetString("sResumeType", resourceCulture);

        public static string sRetryButton => ResourceManager.GetString("sRetryButton", resourceCulture);

        public static string ssActMode => ResourceManager.GetString("ssActMode", resourceCulture);

        public static string ssActMode1 => ResourceManager.GetString("ssActMode1", resourceCulture);

        public static string ssActMode2 => ResourceManager.GetString("ssActMode2", resourceCulture);

        public static string ssActMode3 => ResourceManager.GetString("ssActMode3", resourceCulture);

        public static string ssActMode4 => ResourceManager.GetString("ssActMode4", resourceCulture);

        public static string ssActMode5 => ResourceManager.GetString("ssActMode5", resourceCulture);

        public static string ssActMode6 => ResourceManager.GetString("ssActMode6", resourceCulture);

        public static string ssActMode7 => ResourceManager.GetString("ssActMode7", resourceCulture);

        public static string ssActMode8 => ResourceManager.GetString("ssActMode8", resourceCulture);

        public static string ssActMode9 => ResourceManager.GetString("ssActMode9", resourceCulture);

        public static string ssAnalogVar => ResourceManager.GetString("ssAnalogVar", resourceCulture);

        public static string ssAnalogVarCenter => ResourceManager.GetString("ssAnalogVarCenter", resourceCulture);

        public static string ssAnalogVarOff => ResourceManager.GetString("ssAnalogVarOff", resourceCulture);

        public static string ssAnalogVarOn => ResourceManager.GetString("ssAnalogVarOn", resourceCulture);

        public static string ssAnalogVarVal => ResourceManager.GetString("ssAnalogVarVal", resourceCulture);

        public static string ssAutoOffTime => ResourceManager.GetString("ssAutoOffTime", resourceCulture);

        public static string ssAutoOffTimeOff => ResourceManager.GetString("ssAutoOffTimeOff", resourceCulture);

        public static string ssAutoOffTimeOn => ResourceManager.GetString("ssAutoOffTimeOn", resourceCulture);

        public static string sSaveAsProjectMenu => ResourceManager.GetString("sSaveAsProjectMenu", resourceCulture);

        public static string sSaveAsToolButton => ResourceManager.GetString("sSaveAsToolButton", resourceCulture);

        public static string sSaveButton => ResourceManager.GetString("sSaveButton", resourceCulture);

        public static string sSaveCopyAs => ResourceManager.GetString("sSaveCopyAs", resourceCulture);

        public static string sSaveMethod => ResourceManager.GetString("sSaveMethod", resourceCulture);

        public static string sSaveProjectMenu => ResourceManager.GetString("sSaveProjectMenu", resourceCulture);

        public static string sSaveToolButton => ResourceManager.GetString("sSaveToolButton", resourceCulture);

        public static string ssBatery => ResourceManager.GetString("ssBatery", resourceCulture);

        public static string ssBtnNameAllRead => ResourceManager.GetString("ssBtnNameAllRead", resourceCulture);

        public static string ssBtnNameAllSet => ResourceManager.GetString("ssBtnNameAllSet", resourceCulture);

        public static string ssBtnNameCancel => ResourceManager.GetString("ssBtnNameCancel", resourceCulture);

        public static string ssBtnNameClear => ResourceManager.GetString("ssBtnNameClear", resourceCulture);

        public static string ssBtnNameCopyGet => ResourceManager.GetString("ssBtnNameCopyGet", resourceCulture);

        public static string ssBtnNameCopySet => ResourceManager.GetString("ssBtnNameCopySet", resourceCulture);

        public static string ssBtnNameFileRead => ResourceManager.GetString("ssBtnNameFileRead", resourceCulture);

        public static string ssBtnNameFileSave => ResourceManager.GetString("ssBtnNameFileSave", resourceCulture);

        public static string ssBtnNameGet => ResourceManager.GetString("ssBtnNameGet", resourceCulture);

        public static string ssBtnNameSend => ResourceManager.GetString("ssBtnNameSend", resourceCulture);

        public static string ssBtnNameSet => ResourceManager.GetString("ssBtnNameSet", resourceCulture);

        public static string ssCalculattion => ResourceManager.GetString("ssCalculattion", resourceCulture);

        public static string ssCalculattionA => ResourceManager.GetString("ssCalculattionA", resourceCulture);

        public static string ssCalculattionOff => ResourceManager.GetString("ssCalculattionOff", resourceCulture);

        public static string ssCalculattionOn => ResourceManager.GetString("ssCalculattionOn", resourceCulture);

        public static string ssCalibeDay => ResourceManager.GetString("ssCalibeDay", resourceCulture);

        public static string ssCalibeDayAlarm => ResourceManager.GetString("ssCalibeDayAlarm", resourceCulture);

        public static string ssCalibeDayAlarmForce => ResourceManager.GetString("ssCalibeDayAlarmForce", resourceCulture);

        public static string ssCalibeDayAlarmForceCancel => ResourceManager.GetString("ssCalibeDayAlarmForceCancel", resourceCulture);

        public static string ssCalibeDayAlarmForceSetDisp => ResourceManager.GetString("ssCalibeDayAlarmForceSetDisp", resourceCulture);

        public static string ssCalibeDayAlarmNone => ResourceManager.GetString("ssCalibeDayAlarmNone", resourceCulture);

        public static string ssCalibeDayAlarmSet => ResourceManager.GetString("ssCalibeDayAlarmSet", resourceCulture);

        public static string ssCalibeDayAlarmSetOff => ResourceManager.GetString("ssCalibeDayAlarmSetOff", resourceCulture);

        public static string ssCalibeDayAlarmSetOn => ResourceManager.GetString("ssCalibeDayAlarmSetOn", resourceCulture);

        public static string ssCalibeLastDay => ResourceManager.GetString("ssCalibeLastDay", resourceCulture);

        public static string ssCalibeNextDay => ResourceManager.GetString("ssCalibeNextDay", resourceCulture);

        public static string ssCalibePreDay => ResourceManager.GetString("ssCalibePreDay", resourceCulture);

        public static string ssCodeNo => ResourceManager.GetString("ssCodeNo", resourceCulture);

        public static string ssCompanyName => ResourceManager.GetString("ssCompanyName", resourceCulture);

        public static string ssCountDirec => ResourceManager.GetString("ssCountDirec", resourceCulture);

        public static string ssCountDirecMinus => ResourceManager.GetString("ssCountDirecMinus", resourceCulture);

        public static string ssCountDirecPlus => ResourceManager.GetString("ssCountDirecPlus", resourceCulture);

        public static string ssCurDay => ResourceManager.GetString("ssCurDay", resourceCulture);

        public static string ssCurPointOutput => ResourceManager.GetString("ssCurPointOutput", resourceCulture);

        public static string ssDataOutDisp => ResourceManager.GetString("ssDataOutDisp", resourceCulture);

        public static string ssDefaultFontFamily => ResourceManager.GetString("ssDefaultFontFamily", resourceCulture);

        public static string ssDigimatic => ResourceManager.GetString("ssDigimatic", resourceCulture);

        public static string ssDigimatic1 => ResourceManager.GetString("ssDigimatic1", resourceCulture);

        public static string ssDigimatic2 => ResourceManager.GetString("ssDigimatic2", resourceCulture);

        public static string ssDispError => ResourceManager.GetString("ssDispError", resourceCulture);

        public static string ssDispError1 => ResourceManager.GetString("ssDispError1", resourceCulture);

        public static string ssDispError10 => ResourceManager.GetString("ssDispError10", resourceCulture);

        public static string ssDispError11 => ResourceManager.GetString("ssDispError11", resourceCulture);

        public static string ssDispError12 => ResourceManager.GetString("ssDispError12", resourceCulture);

        public static string ssDispError13 => ResourceManager.GetString("ssDispError13", resourceCulture);

        public static string ssDispError14 => ResourceManager.GetString("ssDispError14", resourceCulture);

        public static string ssDispError15 => ResourceManager.GetString("ssDispError15", resourceCulture);

        public static string ssDispError16 => ResourceManager.GetString("ssDispError16", resourceCulture);

        public static string ssDispError17 => ResourceManager.GetString("ssDispError17", resourceCulture);

        public static string ssDispError18 => ResourceManager.GetString("ssDispError18", resourceCulture);

        public static string ssDispError19 => ResourceManager.GetString("ssDispError19", resourceCulture);

        public static string ssDispError2 => ResourceManager.GetString("ssDispError2", resourceCulture);

        public static string ssDispError20 => ResourceManager.GetString("ssDispError20", resourceCulture);

        public static string ssDispError3 => ResourceManager.GetString("ssDispError3", resourceCulture);

        public static string ssDispError4 => ResourceManager.GetString("ssDispError4", resourceCulture);

        public static string ssDispError5 => ResourceManager.GetString("ssDispError5", resourceCulture);

        public static string ssDispError6 => ResourceManager.GetString("ssDispError6", resourceCulture);

        public static string ssDispError7 => ResourceManager.GetString("ssDispError7", resourceCulture);

        public static string ssDispError8 => ResourceManager.GetString("ssDispError8", resourceCulture);

        public static string ssDispError9 => ResourceManager.GetString("ssDispError9", resourceCulture);

        public static string ssDispHold => ResourceManager.GetString("ssDispHold", resourceCulture);

        public static string ssDispHoldOff => ResourceManager.GetString("ssDispHoldOff", resourceCulture);

        public static string ssDispHoldOn => ResourceManager.GetString("ssDispHoldOn", resourceCulture);

        public static string ssDispUnit => ResourceManager.GetString("ssDispUnit", resourceCulture);

        public static string ssDispUnitIn => ResourceManager.GetString("ssDispUnitIn", resourceCulture);

        public static string ssDispUnitMM => ResourceManager.GetString("ssDispUnitMM", resourceCulture);

        public static string ssDispUnitNone => ResourceManager.GetString("ssDispUnitNone", resourceCulture);

        public static string sSelectButton => ResourceManager.GetString("sSelectButton", resourceCulture);

        public static string sSelectDevice => ResourceManager.GetString("sSelectDevice", resourceCulture);

        public static string sSelectedToolInfo => ResourceManager.GetString("sSelectedToolInfo", resourceCulture);

        public static string sSelectRecipe => ResourceManager.GetString("sSelectRecipe", resourceCulture);

        public static string sSelectResumeProcedure => ResourceManager.GetString("sSelectResumeProcedure", resourceCulture);

        public static string sSelectResumeType => ResourceManager.GetString("sSelectResumeType", resourceCulture);

        public static string sSemicolon => ResourceManager.GetString("sSemicolon", resourceCulture);

        public static string ssEmployModeSet => ResourceManager.GetString("ssEmployModeSet", resourceCulture);

        public static string sSequential => ResourceManager.GetString("sSequential", resourceCulture);

        public static string ssErrCancel => ResourceManager.GetString("ssErrCancel", resourceCulture);

        public static string sSettingButton => ResourceManager.GetString("sSettingButton", resourceCulture);

        public static string sSetuMenu => ResourceManager.GetString("sSetuMenu", resourceCulture);

        public static string ssFastSample => ResourceManager.GetString("ssFastSample", resourceCulture);

        public static string ssFastSampleOff => ResourceManager.GetString("ssFastSampleOff", resourceCulture);

        public static string ssFastSampleOn => ResourceManager.GetString("ssFastSampleOn", resourceCulture);

        public static string ssForceErrDisp => ResourceManager.GetString("ssForceErrDisp", resourceCulture);

        public static string ssFuncConmaComment => ResourceManager.GetString("ssFuncConmaComment", resourceCulture);

        public static string ssFwVersion => ResourceManager.GetString("ssFwVersion", resourceCulture);

        public static string ssgDefaultFontSize => ResourceManager.GetString("ssgDefaultFontSize", resourceCulture);

        public static string sSheetname => ResourceManager.GetString("sSheetname", resourceCulture);

        public static string ssInputError => ResourceManager.GetString("ssInputError", resourceCulture);

        public static string ssKeyLock => ResourceManager.GetString("ssKeyLock", resourceCulture);

        public static string ssKeyLockItem1 => ResourceManager.GetString("ssKeyLockItem1", resourceCulture);

        public static string ssKeyLockItem10 => ResourceManager.GetString("ssKeyLockItem10", resourceCulture);

        public static string ssKeyLockItem11 => ResourceManager.GetString("ssKeyLockItem11", resourceCulture);

        public static string ssKeyLockItem12 => ResourceManager.GetString("ssKeyLockItem12", resourceCulture);

        public static string ssKeyLockItem13 => ResourceManager.GetString("ssKeyLockItem13", resourceCulture);

        public static string ssKeyLockItem2 => ResourceManager.GetString("ssKeyLockItem2", resourceCulture);

        public static string ssKeyLockItem3 => ResourceManager.GetString("ssKeyLockItem3", resourceCulture);

        public static string ssKeyLockItem4 => ResourceManager.GetString("ssKeyLockItem4", resourceCulture);

        public static string ssKeyLockItem5 => ResourceManager.GetString("ssKeyLockItem5", resourceCulture);

        public static string ssKeyLockItem6 => ResourceManager.GetString("ssKeyLockItem6", resourceCulture);

        public static string ssKeyLockItem7 => ResourceManager.GetString("ssKeyLockItem7", resourceCulture);

        public static string ssKeyLockItem8 => ResourceManager.GetString("ssKeyLockItem8", resourceCulture);

        public static string ssKeyLockItem9 => ResourceManager.GetString("ssKeyLockItem9", resourceCulture);

        public static string ssKeyLockItemAllOff => ResourceManager.GetString("ssKeyLockItemAllOff", resourceCulture);

        public static string ssKeyLockItemAllOn => ResourceManager.GetString("ssKeyLockItemAllOn", resourceCulture);

        public static string ssKeyLockOff => ResourceManager.GetString("ssKeyLockOff", resourceCulture);

        public static string ssKeyLockOn => ResourceManager.GetString("ssKeyLockOn", resourceCulture);

        public static string ssKousa => ResourceManager.GetString("ssKousa", resourceCulture);

        public static string ssKousaDnLimit => ResourceManager.GetString("ssKousaDnLimit", resourceCulture);

        public static string ssKousaDnLimit2 => ResourceManager.GetString("ssKousaDnLimit2", resourceCulture);

        public static string ssKousaInc => ResourceManager.GetString("ssKousaInc", resourceCulture);

        public static string ssKousaOff => ResourceManager.GetString("ssKousaOff", resourceCulture);

        public static string ssKousaOn => ResourceManager.GetString("ssKousaOn", resourceCulture);

        public static string ssKousaOnBig => ResourceManager.GetString("ssKousaOnBig", resourceCulture);

        public static string ssKousaP1 => ResourceManager.GetString("ssKousaP1", resourceCulture);

        public static string ssKousaUpLimit => ResourceManager.GetString("ssKousaUpLimit", resourceCulture);

        public static string ssKousaUpLimit2 => ResourceManager.GetString("ssKousaUpLimit2", resourceCulture);

        public static string ssLbComSendData => ResourceManager.GetString("ssLbComSendData", resourceCulture);

        public static string ssLbDispSetSelect => ResourceManager.GetString("ssLbDispSetSelect", resourceCulture);

        public static string ssLbMainBatteryLow => ResourceManager.GetString("ssLbMainBatteryLow", resourceCulture);

        public static string ssLbMainError => ResourceManager.GetString("ssLbMainError", resourceCulture);

        public static string ssLbMainKouseiAlm => ResourceManager.GetString("ssLbMainKouseiAlm", resourceCulture);

        public static string ssLbRecvData => ResourceManager.GetString("ssLbRecvData", resourceCulture);

        public static string ssLbSerialNo => ResourceManager.GetString("ssLbSerialNo", resourceCulture);

        public static string ssLbType => ResourceManager.GetString("ssLbType", resourceCulture);

        public static string ssMeasureSys => ResourceManager.GetString("ssMeasureSys", resourceCulture);

        public static string ssMeasureSysAbs => ResourceManager.GetString("ssMeasureSysAbs", resourceCulture);

        public static string ssMeasureSysInc => ResourceManager.GetString("ssMeasureSysInc", resourceCulture);

        public static string ssMeasureToolParamFile => ResourceManager.GetString("ssMeasureToolParamFile", resourceCulture);

        public static string ssMes000 => ResourceManager.GetString("ssMes000", resourceCulture);

        public static string ssMes100 => ResourceManager.GetString("ssMes100", resourceCulture);

        public static string ssMes101 => ResourceManager.GetString("ssMes101", resourceCulture);

        public static string ssMes110 => ResourceManager.GetString("ssMes110", resourceCulture);

        public static string ssMes113 => ResourceManager.GetString("ssMes113", resourceCulture);

        public static string ssMes120 => ResourceManager.GetString("ssMes120", resourceCulture);

        public static string ssMes121 => ResourceManager.GetString("ssMes121", resourceCulture);

        public static string ssMes122 => ResourceManager.GetString("ssMes122", resourceCulture);

        public static string ssMes123 => ResourceManager.GetString("ssMes123", resourceCulture);

        public static string ssMes200 => ResourceManager.GetString("ssMes200", resourceCulture);

        public static string ssMes201 => ResourceManager.GetString("ssMes201", resourceCulture);

        public static string ssMes202 => ResourceManager.GetString("ssMes202", resourceCulture);

        public static string ssMes900 => ResourceManager.GetString("ssMes900", resourceCulture);

        public static string ssMinDisp => ResourceManager.GetString("ssMinDisp", resourceCulture);

        public static string ssModel => ResourceManager.GetString("ssModel", resourceCulture);

        public static string ssOffSet => ResourceManager.GetString("ssOffSet", resourceCulture);

        public static string ssOffSetOff => ResourceManager.GetString("ssOffSetOff", resourceCulture);

        public static string ssOffSetOn => ResourceManager.GetString("ssOffSetOn", resourceCulture);

        public static string ssOriginOffSet => ResourceManager.GetString("ssOriginOffSet", resourceCulture);

        public static string ssOriginOffSetOff => ResourceManager.GetString("ssOriginOffSetOff", resourceCulture);

        public static string ssOriginOffSetOn => ResourceManager.GetString("ssOriginOffSetOn", resourceCulture);

        public static string ssOriginPreset => ResourceManager.GetString("ssOriginPreset", resourceCulture);

        public static string sSpace => ResourceManager.GetString("sSpace", resourceCulture);

        public static string ssParamLock => ResourceManager.GetString("ssParamLock", resourceCulture);

        public static string ssParamLockItem1 => ResourceManager.GetString("ssParamLockItem1", resourceCulture);

        public static string ssParamLockItem10 => ResourceManager.GetString("ssParamLockItem10", resourceCulture);

        public static string ssParamLockItem11 => ResourceManager.GetString("ssParamLockItem11", resourceCulture);

        public static string ssParamLockItem12 => ResourceManager.GetString("ssParamLockItem12", resourceCulture);

        public static string ssParamLockItem13 => ResourceManager.GetString("ssParamLockItem13", resourceCulture);

        public static string ssParamLockItem14 => ResourceManager.GetString("ssParamLockItem14", resourceCulture);

        public static string ssParamLockItem15 => ResourceManager.GetString("ssParamLockItem15", resourceCulture);

        public static string ssParamLockItem16 => ResourceManager.GetString("ssParamLockItem16", resourceCulture);

        public static string ssParamLockItem17 => ResourceManager.GetString("ssParamLockItem17", resourceCulture);

        public static string ssParamLockItem2 => ResourceManager.GetString("ssParamLockItem2", resourceCulture);

        public static string ssParamLockItem3 => ResourceManager.GetString("ssParamLockItem3", resourceCulture);

        public static string ssParamLockItem4 => ResourceManager.GetString("ssParamLockItem4", resourceCulture);

        public static string ssParamLockItem5 => ResourceManager.GetString("ssParamLockItem5", resourceCulture);

        public static string ssParamLockItem6 => ResourceManager.GetString("ssParamLockItem6", resourceCulture);

        public static string ssParamLockItem7 => ResourceManager.GetString("ssParamLockItem7", resourceCulture);

        public static string ssParamLockItem8 => ResourceManager.GetString("ssParamLockItem8", resourceCulture);

        public static string ssParamLockItem9 => ResourceManager.GetString("ssParamLockItem9", resourceCulture);

        public static string ssParamLockItemAllOff => ResourceManager.GetString("ssParamLockItemAllOff", resourceCulture);

        public static string ssParamLockItemAllOn => ResourceManager.GetString("ssParamLockItemAllOn", resourceCulture);

        public static string ssParamLockOff => ResourceManager.GetString("ssParamLockOff", resourceCulture);

        public static string ssParamLockOn => ResourceManager.GetString("ssParamLockOn", resourceCulture);

        public static string ssPeekReSet => ResourceManager.GetString("ssPeekReSet", resourceCulture);

        public static string sSplitChar => ResourceManager.GetString("sSplitChar", resourceCulture);

        public static string ssPowerControl => ResourceManager.GetString("ssPowerControl", resourceCulture);

        public static string ssPowerControlOff => ResourceManager.GetString("ssPowerControlOff", resourceCulture);

        public static string ssPowerControlOn => ResourceManager.GetString("ssPowerControlOn", resourceCulture);

        public static string ssPreset => ResourceManager.GetString("ssPreset", resourceCulture);

        public static string ssPresetNo => ResourceManager.GetString("ssPresetNo", resourceCulture);

        public static string ssPresetP1 => ResourceManager.GetString("ssPresetP1", resourceCulture);

        public static string ssSerialConMode => ResourceManager.GetString("ssSerialConMode", resourceCulture);

        public static string ssSerialConModeData => ResourceManager.GetString("ssSerialConModeData", resourceCulture);

        public static string ssSerialConModeTwo => ResourceManager.GetString("ssSerialConModeTwo", resourceCulture);

        public static string ssSerialNo => ResourceManager.GetString("ssSerialNo", resourceCulture);

        public static string ssSetInit => ResourceManager.GetString("ssSetInit", resourceCulture);

        public static string ssSwPlace => ResourceManager.GetString("ssSwPlace", resourceCulture);

        public static string ssSwPlaceF1 => ResourceManager.GetString("ssSwPlaceF1", resourceCulture);

        public static string ssSwPlaceF1_1 => ResourceManager.GetString("ssSwPlaceF1_1", resourceCulture);

        public static string ssSwPlaceF1_2 => ResourceManager.GetString("ssSwPlaceF1_2", resourceCulture);

        public static string ssSwPlaceF1_3 => ResourceManager.GetString("ssSwPlaceF1_3", resourceCulture);

        public static string ssSwPlaceF1_4 => ResourceManager.GetString("ssSwPlaceF1_4", resourceCulture);

        public static string ssSwPlaceF1_5 => ResourceManager.GetString("ssSwPlaceF1_5", resourceCulture);

        public static string ssSwPlaceF2 => ResourceManager.GetString("ssSwPlaceF2", resourceCulture);

        public static string ssSwPlaceF2_1 => ResourceManager.GetString("ssSwPlaceF2_1", resourceCulture);

        public static string ssSwPlaceF2_2 => ResourceManager.GetString("ssSwPlaceF2_2", resourceCulture);

        public static string ssSwPlaceF2_3 => ResourceManager.GetString("ssSwPlaceF2_3", resourceCulture);

        public static string ssSwPlaceF3 => ResourceManager.GetString("ssSwPlaceF3", resourceCulture);

        public static string ssSwPlaceF3_1 => ResourceManager.GetString("ssSwPlaceF3_1", resourceCulture);

        public static string ssSwPlaceF3_2 => ResourceManager.GetString("ssSwPlaceF3_2", resourceCulture);

        public static string ssSwPlaceF3_3 => ResourceManager.GetString("ssSwPlaceF3_3", resourceCulture);

        public static string ssSwPlaceF3_4 => ResourceManager.GetString("ssSwPlaceF3_4", resourceCulture);

        public static string ssSwPlaceF3_5 => ResourceManager.GetString("ssSwPlaceF3_5", resourceCulture);

        public static string ssTabAllSet => ResourceManager.GetString("ssTabAllSet", resourceCulture);

        public static string ssTabControl => ResourceManager.GetString("ssTabControl", resourceCulture);

        public static string ssTabOneSet => ResourceManager.GetString("ssTabOneSet", resourceCulture);

        public static string sStandby => ResourceManager.GetString("sStandby", resourceCulture);

        public static string sStartDaqToolMenu => ResourceManager.GetString("sStartDaqToolMenu", resourceCulture);

        public static string sStatus => ResourceManager.GetString("sStatus", resourceCulture);

        public static string sStatusCode => ResourceManager.GetString("sStatusCode", resourceCulture);

        public static string sStopDaqError => ResourceManager.GetString("sStopDaqError", resourceCulture);

        public static string ssTotalMove => ResourceManager.GetString("ssTotalMove", resourceCulture);

        public static string sStringDataEntry => ResourceManager.GetString("sStringDataEntry", resourceCulture);

        public static string ssUserMngNo => ResourceManager.GetString("ssUserMngNo", resourceCulture);

        public static string ssWindowTitle => ResourceManager.GetString("ssWindowTitle", resourceCulture);

        public static string ssZeroSet => ResourceManager.GetString("ssZeroSet", resourceCulture);

        public static string sTab => ResourceManager.GetString("sTab", resourceCulture);

        public static string sTextFileFilter => ResourceManager.GetString("sTextFileFilter", resourceCulture);

        public static string sTime => ResourceManager.GetString("sTime", resourceCulture);

        public static string sTimeLeft => ResourceManager.GetString("sTimeLeft", resourceCulture);

        public static string sTimerDaqOption => ResourceManager.GetString("sTimerDaqOption", resourceCulture);

        public static string sTimerFormat => ResourceManager.GetString("sTimerFormat", resourceCulture);

        public static string sToolAssignSetup => ResourceManager.GetString("sToolAssignSetup", resourceCulture);

        public static string sToolEntry => ResourceManager.GetString("sToolEntry", resourceCulture);

        public static string sToolInfo => ResourceManager.GetString("sToolInfo", resourceCulture);

        public static string sToolInfoSetup => ResourceManager.GetString("sToolInfoSetup", resourceCulture);

        public static string sToolList => ResourceManager.GetString("sToolList", resourceCulture);

        public static string sToolNameSetting => ResourceManager.GetString("sToolNameSetting", resourceCulture);

        public static string sToolNo => ResourceManager.GetString("sToolNo", resourceCulture);

        public static string sToolSelect => ResourceManager.GetString("sToolSelect", resourceCulture);

        public static string sToolSetting => ResourceManager.GetString("sToolSetting", resourceCulture);

        public static string sToolType => ResourceManager.GetString("sToolType", resourceCulture);

        public static string sUnenteredCellAddress => ResourceManager.GetString("sUnenteredCellAddress", resourceCulture);

        public static string sUpdateButton => ResourceManager.GetString("sUpdateButton", resourceCulture);

        public static string sUsage => ResourceManager.GetString("sUsage", resourceCulture);

        public static string sUSBDongleCheck1 => ResourceManager.GetString("sUSBDongleCheck1", resourceCulture);

        public static string sUSBDongleCheck2 => ResourceManager.GetString("sUSBDongleCheck2", resourceCulture);

        public static string sUseAnotherProcedure => ResourceManager.GetString("sUseAnotherProcedure", resourceCulture);

        public static string sUWAVEDeviceID => ResourceManager.GetString("sUWAVEDeviceID", resourceCulture);

        public static string sUWaveTButtonDriven => ResourceManager.GetString("sUWaveTButtonDriven", resourceCulture);

        public static string sUWaveTChannel => ResourceManager.GetString("sUWaveTChannel", resourceCulture);

        public static string sUWAVETDisconnected => ResourceManager.GetString("sUWAVETDisconnected", resourceCulture);

        public static string sUWaveTEventDriven => ResourceManager.GetString("sUWaveTEventDriven", resourceCulture);

        public static string sUWaveTMeasMode => ResourceManager.GetString("sUWaveTMeasMode", resourceCulture);

        public static string sVersionInfo => ResourceManager.GetString("sVersionInfo", resourceCulture);

        public static string sVersionInfoToolMenu => ResourceManager.GetString("sVersionInfoToolMenu", resourceCulture);

        public static string sVFunctionKeyOperation => ResourceManager.GetString("sVFunctionKeyOperation", resourceCulture);

        public static string sWaitDlgCaption => ResourceManager.GetString("sWaitDlgCaption", resourceCulture);

        public static string sWaitDlgMessage1 => ResourceManager.GetString("sWaitDlgMessage1", resourceCulture);

        public static string sWaitDlgMessage2 => ResourceManager.GetString("sWaitDlgMessage2", resourceCulture);

        public static string sXLDirectionDown => ResourceManager.GetString("sXLDirectionDown", resourceCulture);

        public static string sXLDirectionRight => ResourceManager.GetString("sXLDirectionRight", resourceCulture);
    }
}
