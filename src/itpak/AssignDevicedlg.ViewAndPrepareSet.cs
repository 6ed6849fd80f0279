using System;
using System.Windows.Forms;

namespace itpak
{
	public partial class AssignDevicedlg : Form
	{
		#region OK/Cancel button colours and focus

		/// <summary>
		/// Lights the WPF OK and Cancel buttons as asked; (false, false) clears both highlights.
		/// </summary>
		private void SetOKCancelBtnColor(bool ok, bool cancel)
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

		/// <summary>
		/// Focus gained by one of the dialog's buttons (the WinForms foot-switch buttons and the
		/// WPF OK, Cancel and cell range buttons). Only the WPF Cancel button moves the highlight
		/// to Cancel; any other button clears both highlights.
		/// </summary>
		private void GetForcus(object sender, EventArgs e)
		{
			if (sender.GetType() == typeof(System.Windows.Forms.Button))
			{
				SetOKCancelBtnColor(false, false);
			}
			else if (sender.GetType() == typeof(System.Windows.Controls.Button))
			{
				var btn = (System.Windows.Controls.Button)sender;
				// "WpfOkCanceklBtn" is the name of the button inside WpfOkCancelButton.
				if (btn.Name.Equals("WpfOkCanceklBtn"))
				{
					if (((WPFUserControl.WpfOkCancelButtonViewModel)btn.DataContext).KeyName.Equals("CANCEL"))
					{
						SetOKCancelBtnColor(false, true);
					}
				}
				else
				{
					SetOKCancelBtnColor(false, false);
				}
			}
		}

		/// <summary>
		/// Focus lost: every branch that acts goes back to the default of OK highlighted.
		/// </summary>
		private void LostForcus(object sender, EventArgs e)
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
					if (((WPFUserControl.WpfOkCancelButtonViewModel)btn.DataContext).KeyName.Equals("CANCEL"))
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

		#endregion

		#region Layout

		/// <summary>
		/// Layout without the cell range group and the date/time row, for an assignment that has
		/// no cells (no data assignment, or key emulation). The device group moves up into the
		/// place of the cell range group, the panels under the date/time row move up by
		/// m_dataTimeSize, and the dialog shrinks by both. Positions are worked out from the
		/// designer layout recorded in the constructor, so calling this twice changes nothing.
		/// </summary>
		private void ResizeDlg()
		{
			// Space of the cell range group: from its top to the top of the device group.
			int nShrink = (m_groupbox_DeviceSettingTop - m_top) + m_dataTimeSize;

			groupbox_ExcelCellSetting.Visible = false;
			radiobutton_DateTime.Visible = false;
			label_DateTimeDevice.Visible = false;
			combobox_DateTimeDevice.Visible = false;

			groupbox_DeviceSetting.Top = m_top;
			groupbox_DeviceSetting.Height = m_groupbox_DeviceSettingHeight - m_dataTimeSize;
			SetDeviceInfoPanelTop(m_dataTimeSize);

			groupbox_SelectedDeviceInfo.Top = m_groupbox_SelectedDeviceInfoTop - nShrink;
			PanalLeft.Height = m_PanelLeftHeight - nShrink;
			EleHostOK_Button.Top = m_ok_ButtonTop - nShrink;
			EleHostCancek_Button.Top = m_cancel_ButtonTop - nShrink;
			OK_Button.Top = EleHostOK_Button.Top;
			Cancel_Button.Top = EleHostCancek_Button.Top;
			Height = m_height - nShrink;
		}

		/// <summary>
		/// Puts back the designer layout recorded in the constructor, with the cell range group
		/// and the date/time row shown (an assignment to cells).
		/// </summary>
		private void ResizeInitDlg()
		{
			groupbox_ExcelCellSetting.Top = m_top;
			groupbox_ExcelCellSetting.Height = m_groupbox_ExcelCellSettingHeight;
			groupbox_ExcelCellSetting.Visible = true;
			radiobutton_DateTime.Visible = true;
			label_DateTimeDevice.Visible = true;
			combobox_DateTimeDevice.Visible = true;

			groupbox_DeviceSetting.Top = m_groupbox_DeviceSettingTop;
			groupbox_DeviceSetting.Height = m_groupbox_DeviceSettingHeight;
			SetDeviceInfoPanelTop(0);

			groupbox_SelectedDeviceInfo.Top = m_groupbox_SelectedDeviceInfoTop;
			PanalLeft.Height = m_PanelLeftHeight;
			EleHostOK_Button.Top = m_ok_ButtonTop;
			EleHostCancek_Button.Top = m_cancel_ButtonTop;
			OK_Button.Top = EleHostOK_Button.Top;
			Cancel_Button.Top = EleHostCancek_Button.Top;
			Height = m_height;
		}

		/// <summary>
		/// Places the separator lines and the two device information panels under the device
		/// choices, nShift pixels above their designer position. The instrument panel keeps its
		/// designer offset from the input tool panel.
		/// </summary>
		private void SetDeviceInfoPanelTop(int nShift)
		{
			int nSTInfoOffset = PanalSTInfo.Top - PanalItnInfo.Top;

			LineLabel.Top = m_LineLabelTop - nShift;
			PanalItnInfo.Top = m_PanelKikiTop - nShift;
			PanalSTInfo.Top = PanalItnInfo.Top + nSTInfoOffset;
			LineLabal2.Top = m_LineLabal2Top - nShift;
		}

		#endregion

		#region Resource strings

		/// <summary>
		/// Sets the captions from ResourceModule. The foot-switch list columns are set in Load.
		/// </summary>
		private void UpdateViewResourceString()
		{
			Text = ResourceModule.gToolAssignSetup;
			OK_Button.Text = ResourceModule.gOKButton;
			Cancel_Button.Text = ResourceModule.gCancelButton;
			WpfOK_Button.SetProperty(ResourceModule.gOKButton);
			WpfCancel_Button.SetProperty(ResourceModule.gCancelButton);

			// Cell range
			groupbox_ExcelCellSetting.Text = ResourceModule.gExcelCellRangeSetting;
			button_CellRangeSelect.SetProperty(ResourceModule.gSelectButton);

			// Device
			groupbox_DeviceSetting.Text = ResourceModule.gUsage;
			radiobutton_Data.Text = ResourceModule.gMeasurementDataEntry;
			label_DeviceList.Text = ResourceModule.gSelectDevice + " :";
			Label_Channel.Text = ResourceModule.gUWaveTChannel + " :";
			radiobutton_String.Text = ResourceModule.gStringDataEntry;
			radiobutton_DateTime.Text = ResourceModule.gDateTimeDataEntry;

			label_ItnTitle.Text = ResourceModule.gInputTool;
			label_COMPortRes.Text = ResourceModule.gComPortNumber + " :";
			label_TypeRes.Text = ResourceModule.gToolType + " :";
			label_SerialNoRes.Text = ResourceModule.gToolSerialNo + " :";
			label_KikiTitle.Text = ResourceModule.gKiki;
			label_ModelRes.Text = ResourceModule.gModel + " :";
			label_CodeNoRes.Text = ResourceModule.gCode + " :";
			label_KikiSerialNoRes.Text = ResourceModule.gSerialNo + " :";

			// Preset and tolerance
			checkbox_EnableSet.Text = ResourceModule.gPreSetting;
			radio_zeroset.Text = ResourceModule.gZeroset;
			radio_preset.Text = ResourceModule.gPreset;
			radio_peekreset.Text = ResourceModule.gPeekreset;
			label_preset.Text = ResourceModule.gPreset;
			if (CommonModule.m_strCulture == "de-DE")
			{
				label_kousaUp.Text = ResourceModule.gKousaUpLimit2;
				label_kousaDn.Text = ResourceModule.gKousaDnLimit2;
			}
			else
			{
				label_kousaUp.Text = ResourceModule.gKousa + " " + ResourceModule.gKousaUpLimit;
				label_kousaDn.Text = ResourceModule.gKousa + " " + ResourceModule.gKousaDnLimit;
			}
		}

		#endregion

		#region Preset and tolerance

		/// <summary>
		/// The preset operation choices are usable only while the preset setting is checked. When
		/// it is checked with no choice made, zero set (the first choice) is taken.
		/// </summary>
		private void checkboxEnableSet_CheckChange(object sender, EventArgs e)
		{
			bool bEnable = checkbox_EnableSet.Checked;
			radio_zeroset.Enabled = bEnable;
			radio_preset.Enabled = bEnable;
			radio_peekreset.Enabled = bEnable;

			if (bEnable && !radio_zeroset.Checked && !radio_preset.Checked && !radio_peekreset.Checked)
			{
				radio_zeroset.Checked = true;
			}
		}

		/// <summary>
		/// Checks the preset and tolerance inputs of the device to be assigned, and that its unit
		/// matches the devices already assigned in this task. Shows the error and returns false on
		/// the first failure.
		/// </summary>
		private bool CheckPrepareSet(string deviceId)
		{
			itpak.SetApl_Module.KikiItemChecker checker = new SetApl_Module.KikiItemChecker();

			// Preset value
			if (textBox_preset.Enabled && !string.IsNullOrEmpty(textBox_preset.Text))
			{
				if (!checker.Check(SetApl_Module.CreateKikiItemConf.CreateKikiItem("Preset1"), textBox_preset.Text, 0))
				{
					textBox_preset.Focus();
					CommonModule.DisplayError(this, string.Format(ResourceModule.gErrMessage3, label_preset.Text), ResourceModule.gCaption1);
					return false;
				}
			}

			// Tolerance: both limits or neither
			if (textBox_kousaUp.Enabled && !(string.IsNullOrEmpty(textBox_kousaUp.Text) && string.IsNullOrEmpty(textBox_kousaDn.Text)))
			{
				if (string.IsNullOrEmpty(textBox_kousaUp.Text))
				{
					textBox_kousaUp.Focus();
					CommonModule.DisplayError(this, string.Format(ResourceModule.gErrMessage2, label_kousaUp.Text), ResourceModule.gCaption1);
					return false;
				}
				if (string.IsNullOrEmpty(textBox_kousaDn.Text))
				{
					textBox_kousaDn.Focus();
					CommonModule.DisplayError(this, string.Format(ResourceModule.gErrMessage2, label_kousaDn.Text), ResourceModule.gCaption1);
					return false;
				}
				if (!checker.Check(SetApl_Module.CreateKikiItemConf.CreateKikiItem("KousaP1Up"), textBox_kousaUp.Text, 0))
				{
					textBox_kousaUp.Focus();
					CommonModule.DisplayError(this, string.Format(ResourceModule.gErrMessage3, label_kousaUp.Text), ResourceModule.gCaption1);
					return false;
				}
				// The lower limit is checked with the upper limit's rules, as in the other dialogs.
				if (!checker.Check(SetApl_Module.CreateKikiItemConf.CreateKikiItem("KousaP1Up"), textBox_kousaDn.Text, 0))
				{
					textBox_kousaDn.Focus();
					CommonModule.DisplayError(this, string.Format(ResourceModule.gErrMessage3, label_kousaDn.Text), ResourceModule.gCaption1);
					return false;
				}
				string sUp = Solronix.CommonModuleHelper.ConvertCulturetToStanDard(textBox_kousaUp.Text, "KousaP1Up");
				string sDn = Solronix.CommonModuleHelper.ConvertCulturetToStanDard(textBox_kousaDn.Text, "KousaP1Dn");
				if (!checker.IsBigSmallNumber(sUp, sDn))
				{
					textBox_kousaUp.Focus();
					CommonModule.DisplayError(this, ResourceModule.gErrMessage4, ResourceModule.gCaption1);
					return false;
				}
			}

			// Unit against the two-way devices already in m_XLDeviceInfo or m_KeyEmuDeviceInfo;
			// the entry being edited is skipped.
			if (!m_addTaskHelper.CheckUnitAllTask(this, m_nTaskType, deviceId, label_unit.Text, m_bDataEdit, m_nDataEditIndex))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Stores the preset operation, the preset and tolerance values (only from enabled boxes),
		/// the unit and the instrument shown (model, code, serial, management number) into a cell
		/// assignment entry. Counterpart of SetPrepareSetInfo.
		/// </summary>
		private void RegistPrepareSetInfoX(ref CommonModule.XLDEVICEINFO_LIST list)
		{
			list.PreSetFlg = checkbox_EnableSet.Enabled && checkbox_EnableSet.Checked;
			list.PreCommand = GetPreCommand(list.PreSetFlg);
			list.PresetVal = textBox_preset.Enabled ? Solronix.CommonModuleHelper.ConvertCulturetToStanDard(textBox_preset.Text, "Preset1") : string.Empty;
			list.KousaUpVal = textBox_kousaUp.Enabled ? Solronix.CommonModuleHelper.ConvertCulturetToStanDard(textBox_kousaUp.Text, "KousaP1Up") : string.Empty;
			list.KousaDnVal = textBox_kousaDn.Enabled ? Solronix.CommonModuleHelper.ConvertCulturetToStanDard(textBox_kousaDn.Text, "KousaP1Dn") : string.Empty;
			list.PreSeUnit = label_unit.Text;
			list.ST_Model = new string[1] { label_Model.Text };
			list.ST_Code = new string[1] { label_CodeNo.Text };
			list.ST_Serial = new string[1] { label_KikiSerialNo.Text };
			list.ST_UserMngNo = new string[1] { m_userMngNo };
		}

		/// <summary>
		/// Same as RegistPrepareSetInfoX for a key emulation entry.
		/// </summary>
		private void RegistPrepareSetInfoK(ref CommonModule.KEYEMUDEVICEINFO_LIST list)
		{
			list.PreSetFlg = checkbox_EnableSet.Enabled && checkbox_EnableSet.Checked;
			list.PreCommand = GetPreCommand(list.PreSetFlg);
			list.PresetVal = textBox_preset.Enabled ? Solronix.CommonModuleHelper.ConvertCulturetToStanDard(textBox_preset.Text, "Preset1") : string.Empty;
			list.KousaUpVal = textBox_kousaUp.Enabled ? Solronix.CommonModuleHelper.ConvertCulturetToStanDard(textBox_kousaUp.Text, "KousaP1Up") : string.Empty;
			list.KousaDnVal = textBox_kousaDn.Enabled ? Solronix.CommonModuleHelper.ConvertCulturetToStanDard(textBox_kousaDn.Text, "KousaP1Dn") : string.Empty;
			list.PreSeUnit = label_unit.Text;
			list.ST_Model = new string[1] { label_Model.Text };
			list.ST_Code = new string[1] { label_CodeNo.Text };
			list.ST_Serial = new string[1] { label_KikiSerialNo.Text };
			list.ST_UserMngNo = new string[1] { m_userMngNo };
		}

		/// <summary>
		/// Copies the preset settings of an existing cell assignment entry into a rebuilt one. The
		/// string arrays are new one-element arrays, so dest shares none with src.
		/// </summary>
		private void RegistCopyPrepareSetInfoX(ref CommonModule.XLDEVICEINFO_LIST dest, CommonModule.XLDEVICEINFO_LIST src)
		{
			dest.ST_UserMngNo = new string[] { src.ST_UserMngNo == null ? string.Empty : src.ST_UserMngNo[0] };
			dest.ST_Serial = new string[] { src.ST_Serial == null ? string.Empty : src.ST_Serial[0] };
			dest.ST_Code = new string[] { src.ST_Code == null ? string.Empty : src.ST_Code[0] };
			dest.ST_Model = new string[] { src.ST_Model == null ? string.Empty : src.ST_Model[0] };
			dest.PreSetFlg = src.PreSetFlg;
			dest.PreCommand = src.PreCommand;
			dest.PresetVal = src.PresetVal;
			dest.KousaUpVal = src.KousaUpVal;
			dest.KousaDnVal = src.KousaDnVal;
			dest.PreSeUnit = src.PreSeUnit;
		}

		/// <summary>
		/// Preset operation code as SetPrepareSetInfo reads it: "0" zero set, "1" preset, "2" peak
		/// reset; empty when the preset setting is off.
		/// </summary>
		private string GetPreCommand(bool bPreSet)
		{
			if (!bPreSet)
			{
				return string.Empty;
			}
			if (radio_zeroset.Checked)
			{
				return "0";
			}
			if (radio_preset.Checked)
			{
				return "1";
			}
			if (radio_peekreset.Checked)
			{
				return "2";
			}
			return string.Empty;
		}

		#endregion
	}
}
