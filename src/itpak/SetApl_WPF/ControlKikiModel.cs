/*
 * Static model for a page of control buttons, one per key in PageKeyList, each bound to the first
 * KikiItem of its group. Init creates one KikiViewValue per key in PageKeyList order, and
 * UpdateViewResourceString and GetViewValue index ItemList by that same position. For that reason
 * PageKeyList, ItemList and PageItem must be assigned before Init and kept in step afterwards.
 * Send writes one group with command "50", redraws its view and shows the result on the status
 * bar.
 */
using itpak.Solronix;
using itpak.SetApl_Module;
using Prism.Mvvm;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.Collections.Generic;

namespace itpak.SetApl_WPF
{
    public class ControlKikiModel
    {
        public static List<KikiViewValue> ItemList { get; set; }
        public static ControlPageItem PageItem { get; set; }
        public static string[] PageKeyList { get; set; }

        public static void Init()
        {
            ComPortManage comPortMng = new ComPortManage();
            KikiGroup keekiGroup = comPortMng.GetKikiGroup(ViewComModel.ComPortName);

            foreach (string keyName in PageKeyList)
            {
                // Only the first item of each group feeds the page.
                KikiItem curItem = keekiGroup.GetGroupKey(keyName).ItemList[0];

                KikiViewValue viewItem = new KikiViewValue();
                viewItem.PropName.Value = curItem.Name;
                viewItem.BtnName.Value = curItem.BtnName;

                foreach (string subItem in curItem.NameList)
                {
                    viewItem.NameList.Add(subItem);
                }

                // Every selection starts at the first name.
                viewItem.SelectIndex.Value = 0;

                ItemList.Add(viewItem);
            }

            UpdateViewResourceString();
        }

        public static int Send(KikiGroupItem grpItem)
        {
            ComPortManage comPortMng = new ComPortManage();
            int ret = comPortMng.SendRecvTwoWay(ViewComModel.ComPortIndex, grpItem, "50");
            // The view is redrawn with type 1 whatever the result.
            RefrshSelectItemErrorView(1, grpItem);

            // -111 is reported as -110, as in SendAll.
            if (ret == -111)
            {
                ret = -110;
            }

            // The status bar message uses the caption of the group's first item.
            ViewComModel.ViewSetStatusBar(ret, grpItem.ItemList[0].BtnName);

            return ret;
        }

        /// <summary>
        /// 言語切替
        /// </summary>
        public static void UpdateViewResourceString()
        {
            //デフォルトフォント
            PageItem.DefFontFamily.Value = ResourceModule.gDefaultFontFamily;
            PageItem.DefFontSize.Value = ResourceModule.gDefaultFontSize;

            ComPortManage comPortMng = new ComPortManage();
            KikiGroup keekiGroup = comPortMng.GetKikiGroup(ViewComModel.ComPortName);
            ResourceModule.SetModeResourceString(keekiGroup);

            int modelIdx = 0;
            foreach (string keyName in PageKeyList)
            {
                KikiItem curItem = keekiGroup.GetGroupKey(keyName).ItemList[0];
                KikiViewValue viewItem = ItemList[modelIdx++];

                viewItem.PropName.Value = curItem.Name;
                viewItem.BtnName.Value = curItem.BtnName;
                // A language switch also clears any shown error text.
                viewItem.PropError.Value = string.Empty;

                // Names are written by position into the list filled in Init, so they only line up
                // if the item keeps the same number of names.
                int k = 0;
                foreach (string subItem in curItem.NameList)
                {
                    viewItem.NameList[k++] = subItem;
                }
            }
        }

        /// <summary>
        /// 入力値チェックエラー情報、取得値情報を表示
        /// </summary>
        /// <param name="type"></param>
        /// <param name="groupItem"></param>
        private static void RefrshSelectItemErrorView(int type, KikiGroupItem groupItem)
        {
            // Always redraws with type 1; the type argument is not passed on.
            ViewComModel.ViewItemToView(1, groupItem, GetViewValue(groupItem.KeyName));
        }

        /// <summary>
        /// KeyListから指定の要素を取得
        /// </summary>
        /// <param name="keyName"></param>
        /// <returns></returns>
        private static KikiViewValue GetViewValue(string keyName)
        {
            // A key's position in PageKeyList is its ItemList index because Init added them in
            // that order; an unknown key gives -1.
            int index = Array.IndexOf(PageKeyList, keyName);
            return ItemList[index];
        }
    }
}
