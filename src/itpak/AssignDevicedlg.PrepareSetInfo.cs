using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Windows.Forms;

namespace itpak
{
	public partial class AssignDevicedlg : Form
	{
        private void SetPrepareSetInfo(dynamic data)
        {
            // This runs first, so every value set below overwrites whatever it leaves.
            PrepareSetInfoClear();


            // This only enables or disables the radios. The radio chosen below is still checked
            // while disabled.
            if (data.PreSetFlg)
            {
                checkbox_EnableSet.Checked = true;
                radio_zeroset.Enabled = true;
                radio_preset.Enabled = true;
                radio_peekreset.Enabled = true;
            }
            else
            {
                checkbox_EnableSet.Checked = false;
                radio_zeroset.Enabled = false;
                radio_preset.Enabled = false;
                radio_peekreset.Enabled = false;
            }


            // Any PreCommand other than "0", "1" or "2" checks none of the three radios here.
            if (data.PreCommand.Equals("0"))
            {
                radio_zeroset.Checked = true;
            }
            else if (data.PreCommand.Equals("1"))
            {
                radio_preset.Checked = true;
            }
            else if (data.PreCommand.Equals("2"))
            {
                radio_peekreset.Checked = true;
            }

            textBox_preset.Text = itpak.Solronix.CommonModuleHelper.ConvertStanDardToCulturet(data.PresetVal, "Preset1");
            textBox_kousaUp.Text = itpak.Solronix.CommonModuleHelper.ConvertStanDardToCulturet(data.KousaUpVal, "KousaP1Up");
            textBox_kousaDn.Text = itpak.Solronix.CommonModuleHelper.ConvertStanDardToCulturet(data.KousaDnVal, "KousaP1Dn");

            label_unit.Text = data.PreSeUnit;
            label_unit2.Text = data.PreSeUnit;
            label_unit3.Text = data.PreSeUnit;
        }
    }
}
