/*
 * Localizes the task dialog's captions and keeps the highlight on the hosted WPF OK and Cancel
 * buttons in step with keyboard focus. The focus handlers check the sender's exact runtime type
 * and, for the WPF button named "WpfOkCanceklBtn", its view model's KeyName. They then pass a pair
 * of flags to SetOKCancelBtnColor, which sets each of the two WPF buttons to its select or normal
 * color. Gaining focus on Cancel highlights Cancel alone, while losing focus on most controls
 * moves the highlight back to OK. UpdateViewResourceString overwrites captions, column headers and
 * existing combo box entries in place with ResourceModule strings, so those controls must already
 * hold the expected items and columns.
 */
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using itpak.Solronix;
using itpak.WPFUserControl;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Newtonsoft.Json;
using Prism.Mvvm;
using System.Windows.Forms;
using System.Management;
using System.Windows.Forms.Integration;
using Win = System.Windows;

namespace itpak
{
    public partial class AddTaskDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each flag is applied on its own: true calls SetSelectColor and false calls
        /// SetNormalColor. Every call therefore sets both buttons, and (false, false) clears both
        /// highlights.
        /// </summary>
        private void SetOKCancelBtnColor(System.Boolean ok, System.Boolean cancel)
        {
            if (ok)
            {
                WpfOK_Button.SetSelectColor();
            }
            else
            {
                WpfOK_Button.SetNormalColor();
            }

            if (cancel)
            {
                WpfCancel_Button.SetSelectColor();
            }
            else
            {
                WpfCancel_Button.SetNormalColor();
            }
        }

        private void GetForcus(System.Object sender, System.EventArgs e)
        {
            // The check uses exact type equality, so a class derived from either Button type
            // matches neither branch and leaves the colors unchanged. A null sender throws at
            // GetType.
            if (sender.GetType() == typeof(System.Windows.Forms.Button))
            {
                // Focus on a WinForms button clears both WPF highlights.
                SetOKCancelBtnColor(false, false);
            }
            else if (sender.GetType() == typeof(System.Windows.Controls.Button))
            {
                var btn = (System.Windows.Controls.Button)sender;
                // The name alone does not tell OK from Cancel; the view model's KeyName does. A
                // button with this name whose KeyName is not "CANCEL" falls through with no color
                // change.
                if (btn.Name.Equals("WpfOkCanceklBtn"))
                {
                    // This is a direct cast, so a DataContext of another type throws
                    // InvalidCastException. A null DataContext makes the KeyName read throw.
                    var vm = (WpfOkCancelButtonViewModel)btn.DataContext;
                    if (vm.KeyName.Equals("CANCEL"))
                    {
                        SetOKCancelBtnColor(false, true);
                    }
                }
                else
                {
                    // Any other WPF button clears both highlights, the same as the WinForms case.
                    SetOKCancelBtnColor(false, false);
                }
            }
        }

        /// <summary>
        /// This mirrors GetForcus, but every branch that acts passes (true, false), so losing focus
        /// returns the highlight to OK. For example, tabbing off Cancel leaves OK selected and
        /// Cancel normal.
        /// </summary>
        private void LostForcus(System.Object sender, System.EventArgs e)
        {
            if (sender.GetType() == typeof(System.Windows.Forms.Button))
            {
                SetOKCancelBtnColor(true, false);
            }
            else if (sender.GetType() == typeof(System.Windows.Controls.Button))
            {
                var btn = (System.Windows.Controls.Button)sender;
                if (btn.Name.Equals("WpfOkCanceklBtn"))
                {
                    var vm = (WpfOkCancelButtonViewModel)btn.DataContext;
                    // This is the same KeyName test as in GetForcus: a button with this name whose
                    // KeyName is not "CANCEL" changes nothing when it loses focus.
                    if (vm.KeyName.Equals("CANCEL"))
                    {
                        SetOKCancelBtnColor(true, false);
                    }
                }
                else
                {
                    SetOKCancelBtnColor(true, false);
                }
            }
        }

        private void UpdateViewResourceString()
        {
            // The WinForms and WPF OK/Cancel pairs get the same captions; the WPF buttons receive
            // theirs through SetProperty.
            OK_Button.Text = ResourceModule.gOKButton;
            Cancel_Button.Text = ResourceModule.gCancelButton;
            WpfOK_Button.SetProperty(ResourceModule.gOKButton);
            WpfCancel_Button.SetProperty(ResourceModule.gCancelButton);

            //[A]データのテーブネーム
            radiobutton_NoAssign.Text = ResourceModule.gDataAssignNone;
            radiobutton_AssignColumn.Text = ResourceModule.gDataAssignColumns;
            radiobutton_AssignRow.Text = ResourceModule.gDataAssignRows;

            //[B]Excel
            combobox_XLDirection.Items[0] = (object)ResourceModule.gXLDirectionRight;
            // Items are replaced by index rather than cleared and re-added, so item positions and
            // the current selection index keep their meaning. The combo box must already hold at
            // least that many items, or the indexer throws ArgumentOutOfRangeException.
            combobox_XLDirection.Items[1] = (object)ResourceModule.gXLDirectionDown;
            // Headers are set by column index, so this list view needs at least three columns; the
            // KeyEmu view below needs two and the individual view needs six.
            listview_XLDevices.Columns[0].Text = ResourceModule.gDeviceNo;
            listview_XLDevices.Columns[1].Text = ResourceModule.gDeviceAssignRule;
            listview_XLDevices.Columns[2].Text = ResourceModule.gDeviceComPort;

            //[C]KeyEmu
            combobox_KeyEmuControlCode.Items[0] = (object)ResourceModule.gKeyEmuContorlCodeNone;
            combobox_KeyEmuControlCode.Items[1] = (object)ResourceModule.gKeyEmuContorlCodeEnter;
            combobox_KeyEmuControlCode.Items[2] = (object)ResourceModule.gKeyEmuContorlCodeUp;
            combobox_KeyEmuControlCode.Items[3] = (object)ResourceModule.gKeyEmuContorlCodeDown;
            combobox_KeyEmuControlCode.Items[4] = (object)ResourceModule.gKeyEmuContorlCodeRight;
            combobox_KeyEmuControlCode.Items[5] = (object)ResourceModule.gKeyEmuContorlCodeLeft;
            combobox_KeyEmuControlCode.Items[6] = (object)ResourceModule.gKeyEmuContorlCodeTab;
            combobox_KeyEmuDataFormat.Items[0] = (object)ResourceModule.gKeyEmuDataFormatValue;
            combobox_KeyEmuDataFormat.Items[1] = (object)ResourceModule.gKeyEmuDataFormatRaw;
            // The third format entry is built by concatenation. If gComPortNumber were "Port" and
            // gKeyEmuDataFormatRaw were "Raw", it would read "Port+Raw".
            combobox_KeyEmuDataFormat.Items[2] = (object)(ResourceModule.gComPortNumber + "+" + ResourceModule.gKeyEmuDataFormatRaw);
            listview_KeyEmuDevices.Columns[0].Text = ResourceModule.gDeviceNo;
            listview_KeyEmuDevices.Columns[1].Text = ResourceModule.gDeviceComPort;

            //[D]個別計量器
            listview_IndividualDevice.Columns[0].Text = ResourceModule.gDeviceNo; 
            listview_IndividualDevice.Columns[1].Text = ResourceModule.gBookName; 
            listview_IndividualDevice.Columns[2].Text = ResourceModule.gSheetname; 
            listview_IndividualDevice.Columns[3].Text = ResourceModule.gRange; 
            listview_IndividualDevice.Columns[4].Text = ResourceModule.gDirection; 
            listview_IndividualDevice.Columns[5].Text = ResourceModule.gCellOffsetStep;

            //[E]フットスイッチ設定
            listview_XLFSW.Columns[0].Text = ResourceModule.gDeviceNo;
            listview_XLFSW.Columns[1].Text = ResourceModule.gFunction;
            listview_XLFSW.Columns[2].Text = ResourceModule.gDeviceComPort;

            listview_KeyEmuFSW.Columns[0].Text = ResourceModule.gDeviceNo;
            listview_KeyEmuFSW.Columns[1].Text = ResourceModule.gFunction;
            listview_KeyEmuFSW.Columns[2].Text = ResourceModule.gDeviceComPort;

            listview_IndividualFSW.Columns[0].Text = ResourceModule.gDeviceNo;
            listview_IndividualFSW.Columns[1].Text = ResourceModule.gFunction;
            listview_IndividualFSW.Columns[2].Text = ResourceModule.gDeviceComPort;

            //[Z]その他
            label_Recipetype.Text = ResourceModule.gRecipeType + " :";
            // Labels get the resource text plus " :", so a recipe-name string "Name" becomes "Name
            // :". Group boxes, radio buttons and the check box take their text unchanged.
            label_TaskName.Text = ResourceModule.gRecipeName + " :";
            groupbox_XLFileSetting.Text = ResourceModule.gExcelSetting;
            label_MasterBookName.Text = ResourceModule.gBookName + " :";
            label_SheetName.Text = ResourceModule.gSheetname + " :";
            label_CellRange.Text = ResourceModule.gCellRangeSpecify + " :";
            label_CellRangeStart.Text = ResourceModule.gCellStartPosition + " :";
            label_CellRangeEnd.Text = ResourceModule.gCellEndPosition + " :";
            // The select-cell-range button is captioned through SetProperty, like the WPF
            // OK/Cancel buttons.
            button_SelectCellRange.SetProperty(ResourceModule.gSelectButton);
            label_XlDirection.Text = ResourceModule.gMoveAfterReturnDirection + " :";
            label_CellOffset.Text = ResourceModule.gCellOffsetStep + " :";
            groupbox_Assign.Text = ResourceModule.gCellAssignforTools;
            radiobutton_NoAssign.Text = ResourceModule.gDataAssignNone;
            radiobutton_AssignRow.Text = ResourceModule.gDataAssignRows;
            radiobutton_AssignColumn.Text = ResourceModule.gDataAssignColumns;
            groupbox_FSWSetting.Text = ResourceModule.gFootSwitchSetup;
            groupbox_KeyEmuSetting.Text = ResourceModule.gDataSetup;
            label_KeyEmuControlCode.Text = ResourceModule.gDataControlCode + " :";
            label_KeyEmuDataFormat.Text = ResourceModule.gDataFormat + " :";
            groupbox_FSWSetting_KeyEmu.Text = ResourceModule.gFootSwitchSetup;
            // The individual-device section shows this heading in a label, where the Excel and
            // KeyEmu sections use group box captions.
            label_IndividualFSW.Text = ResourceModule.gFootSwitchSetup;
            groupbox_VFKey.Text = ResourceModule.gVFunctionKeyOperation;
            label_VFKeyDataQuery.Text = ResourceModule.gDataQuery + " :";
            label_VFKeyDataCancel.Text = ResourceModule.gDataCancel + " :";
            label_VFKeyDataSkip.Text = ResourceModule.gDataSkip + " :";
            CheckBox_DateTimeEnable.Text = ResourceModule.gDateTimeEnable;
            label_DateTimeSeparator.Text = ResourceModule.gSplitChar + " :";

            //リサイズ追加
            List<System.Windows.Forms.ListView> listviews = new List<System.Windows.Forms.ListView>();
            // The three device group boxes lose their captions; the device and input-tool labels
            // carry that text instead.
            lbMeaseure.Text = ResourceModule.gKiki;
            lbInputTool.Text = ResourceModule.gInputTool;
            groupbox_XLDeviceSetting.Text = string.Empty;
            // Each measurement list view is collected so the four shared headers below are written
            // once per view.
            listviews.Add(listview_XLMesures);

            lbMeaseureKey.Text = ResourceModule.gKiki;
            lbInputToolKey.Text = ResourceModule.gInputTool;
            groupbox_KeyEmuDevices.Text = string.Empty;
            listviews.Add(listview_KeyMesures);

            lbMeaseureIndivi.Text = ResourceModule.gKiki;
            lbInputToolIndivi.Text = ResourceModule.gInputTool;
            groupbox_IndividualDeviceSetting.Text = string.Empty;
            listviews.Add(listview_IndiviMesures);

            foreach (var element in listviews)
            {
                // Every collected list view must have at least four columns. Headers 0 to 3 are
                // the same across all three views, so a new view only needs adding to the list.
                element.Columns[0].Text = ResourceModule.gUserMngNo;
                element.Columns[1].Text = ResourceModule.gModel;
                element.Columns[2].Text = ResourceModule.gCode;
                element.Columns[3].Text = ResourceModule.gSerialNo;
            }
        }
    }
}
