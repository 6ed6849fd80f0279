/*
 * Shows modal message boxes over a caller window, checks whether a device ID is enabled in one of
 * three port tables, and checks whether a dongle is present. The dialog helpers make the sender
 * topmost and show the box owned by it if it derives directly from Form; otherwise they activate
 * it first. Afterwards they clear topmost and return the button result as an int. The device
 * checks scan port arrays held elsewhere in the class, and the dongle check pairs a direct lookup
 * with a WMI fallback unless check mode is off.
 */
using System;
using System.Windows.Forms;
using itpak.Solronix;
using Microsoft.VisualBasic;
using static itpak.Solronix.CommonModuleHelper;

namespace itpak
{
	public static partial class CommonModule
	{
		public static int DisplayError(dynamic sender, string strMessage, string strCaption)
		{
			// Topmost is set before the box and cleared after it on both branches, so the sender
			// does not remain topmost once the dialog closes.
			CommonModuleHelper.SetTopMost(sender, true);
			
			int r;
			// Matches only when the immediate base class is named Form, so a form derived through
			// an intermediate base class takes the else branch and gets an unowned box.
			if (sender.GetType().BaseType.Name.Equals("Form"))
			{
				r = (int) MessageBox.Show((IWin32Window)sender, strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				sender.Activate();
				r = (int) MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			CommonModuleHelper.SetTopMost(sender, false);
			return r;
		}
		
		/// <summary>
		/// nType picks the buttons: 0 OK/Cancel, 1 Yes/No, 11 Yes/No defaulting to No, 2
		/// Yes/No/Cancel, 12 the same defaulting to No, and VK_RETURN a plain OK box without icon.
		/// Any other value shows nothing and returns 0, which equals DialogResult.None. For
		/// example, nType 11 with the user pressing Enter returns 7 (No).
		/// </summary>
		public static int DisplayQuestion(dynamic sender, string strMessage, string strCaption, int nType)
		{
			
			int argnResult = 0;
			CommonModuleHelper.SetTopMost(sender, true);
			
			if (sender.GetType().BaseType.Name.Equals("Form"))
			{
				if (nType == 0)
				{
					argnResult = (int) MessageBox.Show((IWin32Window)sender, strMessage, strCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
				} // YesNo
				else if (nType == 1)
				{
					argnResult = (int) MessageBox.Show((IWin32Window)sender, strMessage, strCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				}
				else if (nType == 11) // YesNoデフォルトNo
				{
					argnResult = (int) MessageBox.Show((IWin32Window)sender, strMessage, strCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				}
				else if (nType == 2) // YesNo,Cancel
				{
					argnResult = (int) MessageBox.Show((IWin32Window)sender, strMessage, strCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				}
				else if (nType == 12) // YesNo,Cancel デフォルトNo
				{
					argnResult = (int) MessageBox.Show((IWin32Window)sender, strMessage, strCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				}
				else if (nType == VK_RETURN) // OK
				{
					argnResult = (int) MessageBox.Show((IWin32Window)sender, strMessage, strCaption, MessageBoxButtons.OK);
				}
			} // Form
			else
			{
				// This repeats the nType table above without an owner window, so both branches
				// must be changed together when a type is added.
				sender.Activate();
				if (nType == 0)
				{
					argnResult = (int) MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
				} // YesNo
				else if (nType == 1)
				{
					argnResult = (int) MessageBox.Show(strMessage, strCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				}
				else if (nType == 11) // YesNoデフォルトNo
				{
					argnResult = (int) MessageBox.Show(strMessage, strCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				}
				else if (nType == 2) // YesNo,Cancel
				{
					argnResult = (int) MessageBox.Show(strMessage, strCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				}
				else if (nType == 12) // YesNo,Cancel デフォルトNo
				{
					argnResult = (int) MessageBox.Show(strMessage, strCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				}
				else if (nType == VK_RETURN) // OK
				{
					argnResult = (int) MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK);
				}
			
			}
			CommonModuleHelper.SetTopMost(sender, false);
			
			return argnResult;
		}
		/// <summary>
		/// Null IDs on either side compare as empty strings, so a null argument matches an entry
		/// whose ID is null or empty. A disabled entry does not end the search, so a later enabled
		/// entry with the same ID still yields true.
		/// </summary>
		public static bool IsEnableITDevice(string sDeviceID)
		{
			bool functionReturnValue = false;
			// ポートが有効配か調査
			functionReturnValue = false;
			int i = 0;
			// UBound gives the last index, so the bound is inclusive. A zero-length array gives
			// -1, and the result stays false.
			for (i = 0; i <= Information.UBound(m_sITComPortArray, 1); i++)
			{
				if ((m_sITComPortArray[i].DeviceID ?? "") == (sDeviceID ?? ""))
				{
					if ((m_sITComPortArray[i].Enabled))
					{
						functionReturnValue = true;
						break;
					}
				}
			}
			return functionReturnValue;
		}
		
		// 有効な検査機器か判定
		public static bool IsEnableFSW(string sDeviceID)
		{
			bool functionReturnValue = false;
			// ポートが有効配か調査
			functionReturnValue = false;
			int i = 0;
			// Uses the same matching rule as the IT table, applied to the FSW port array.
			for (i = 0; i <= Information.UBound(m_sFSWComPortArray, 1); i++)
			{
				if ((m_sFSWComPortArray[i].DeviceID ?? "") == (sDeviceID ?? ""))
				{
					if ((m_sFSWComPortArray[i].Enabled))
					{
						functionReturnValue = true;
						break;
					}
				}
			}
			return functionReturnValue;
		}
		
        public static bool IsEnableDPDevice(string sDeviceID)
        {
            bool functionReturnValue = false;
            // ポートが有効配か調査
            functionReturnValue = false;
            int i = 0;
            // Only the DP1 port array is searched.
            for (i = 0; i <= Information.UBound(m_sDP1ComPortArray, 1); i++)
            {
                if ((m_sDP1ComPortArray[i].DeviceID ?? "") == (sDeviceID ?? ""))
                {
                    if ((m_sDP1ComPortArray[i].Enabled))
                    {
                        functionReturnValue = true;
                        break;
                    }
                }
            }
            return functionReturnValue;
            
        }

        // dongleの存在を確認
        public static bool FindTheHidWithWMI()
        {
            // When dongle checking is off, this returns true at once without touching the device
            // or WMI.
            bool r = false;
			// 未装着を無視するなら常時成功
			if (!IsDongleCheckMode)
            {
                r = true;
                return r;
            }
			
            // dongleの取得
            r = FindTheHid();
            
            // dongleが取得できなかったとき
            bool wmiFindResult = ListupVCP.CheckHIDDongleInWMI();
            // The WMI query above runs even when FindTheHid succeeded. Its result is used only as
            // the fallback, so the dongle counts as present if either method finds it.
            if (!r)
            {
                // WMI方式でdongleの存在を確認
                r = wmiFindResult;
            }
            return r;
		}
		
	} // end of CommonModule
	
} // end of itpak
