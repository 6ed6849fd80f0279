/*
 * Backs the device control screen: the constructor gives its display list, page-key array and page
 * item to ControlKikiModel, initializes it, then binds each button command to a handler. Each
 * handler builds a new ComPortManage, looks up the device group for the current
 * ViewComModel.ComPortName, picks one group by key and passes it to SendCmd, which sends it and
 * shows the returned message. Most buttons send their group unchanged. The initialize button first
 * asks for confirmation. The power, serial-mode and calibration-alarm buttons send only when the
 * matching ItemList entry has a selection past index 0, and they copy that selection into the
 * group first.
 */
using System;
using System.Windows;
using Prism.Mvvm;
using Reactive.Bindings;
using System.Collections.Generic;

using itpak;
using itpak.Solronix;
using itpak.SetApl_WPF;
using itpak.SetApl_Module;

namespace SetApl.ViewModels
{
    /// <summary>
    ///  制御画面
    /// </summary>
    public class ControlKikiViewModel : BindableBase
    {
        /// <summary>
        /// 表示パラメータリスト
        /// </summary>
        public List<KikiViewValue> ItemList { get; } = new List<KikiViewValue>();

        /// <summary>
        /// ページアイテム
        /// </summary>
        public ControlPageItem PageItem { get; } = new ControlPageItem();

        // 各ボタンコマンド
        public ReactiveCommand BtnOrgPreSetCommand { get; set; } = new ReactiveCommand();
        public ReactiveCommand BtnZeroSetCommand { get; set; } = new ReactiveCommand();
        public ReactiveCommand BtnPeekReSetCommand { get; set; } = new ReactiveCommand();
        public ReactiveCommand BtnPowerCommand { get; set; } = new ReactiveCommand();
        public ReactiveCommand BtnSerialCommand { get; set; } = new ReactiveCommand();
        public ReactiveCommand BtnForceErrCommand { get; set; } = new ReactiveCommand();
        public ReactiveCommand BtnClearErrCommand { get; set; } = new ReactiveCommand();
        public ReactiveCommand BtnInitCommand { get; set; } = new ReactiveCommand();
        public ReactiveCommand BtnSetSyanaiCommand { get; set; } = new ReactiveCommand();
        public ReactiveCommand BtnCalibAlarmForceCommand { get; set; } = new ReactiveCommand();
        public ReactiveCommand BtnAnalogVarCenterCommand { get;set;} = new ReactiveCommand();

        /// <summary>
        /// ページキーリスト
        /// </summary>
        private string[] m_pageKeyList = new string[] {
            "OriginPreset",
            "ZeroSet",
            "PeakReset",
            "ForceErrDisp",
            "ErrCancel",
            "SetInit",
            "EmployModeSet",
            "PowerControl",
            "SerialConMode",
            "DispError",
            "CalibeDayAlarmForce",
            "AnalogVarCenter"
        };

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ControlKikiViewModel()
        {
            // 初期化
            ControlKikiModel.ItemList = ItemList;
            // The key array holds twelve keys, with PowerControl, SerialConMode and
            // CalibeDayAlarmForce at positions 7, 8 and 10. These are the same indices the
            // handlers below read from ItemList, so reordering the array calls for the same change
            // in those handlers.
            ControlKikiModel.PageKeyList = m_pageKeyList;
            ControlKikiModel.PageItem = PageItem;
            // Init is called only after the list, key array and page item are assigned. Because
            // they are set through the type name, constructing another instance replaces the
            // objects the model holds.
            ControlKikiModel.Init();

            // 各コマンド初期化
            BtnOrgPreSetCommand.Subscribe(_ => BtnOrgPreSetCommandFnc());
            // Each subscription runs its handler every time the command executes; the lambda
            // ignores the command parameter, so no handler depends on what the view passes.
            BtnZeroSetCommand.Subscribe(_ => BtnZeroSetCommandFnc());
            BtnPeekReSetCommand.Subscribe(_ => BtnPeekReSetCommandFnc());

            BtnPowerCommand.Subscribe(_ => BtnPowerCommandFnc());
            BtnSerialCommand.Subscribe(_ => BtnSerialCommandFnc());

            BtnForceErrCommand.Subscribe(_ => BtnForceErrCommandFnc());
            BtnClearErrCommand.Subscribe(_ => BtnClearErrCommandFnc());
            BtnInitCommand.Subscribe(_ => BtnInitCommandFnc());
            BtnSetSyanaiCommand.Subscribe(_ => BtnSetSyanaiCommandFnc());
            BtnCalibAlarmForceCommand.Subscribe(_ => BtnCalibAlarmForceCommandFnc());
            BtnAnalogVarCenterCommand.Subscribe(_ => BtnAnalogVarCenterCommandFnc());
        }

        /// <summary>
        /// 原点自動調整
        /// </summary>
        private void BtnOrgPreSetCommandFnc()
        {
            // インスタンス取得
            var comPort = new ComPortManage();
            // The group is looked up again on every click from the port name current at that
            // moment, so changing the port between clicks needs no rebuild of this view model.
            var grpItem = comPort.GetKikiGroup(ViewComModel.ComPortName);

            // コマンド送信
            SendCmd(grpItem.GetGroupKey("OriginPreset"));
        }

        /// <summary>
        /// ゼロ点調整
        /// </summary>
        private void BtnZeroSetCommandFnc()
        {
            // インスタンス取得
            var comPort = new ComPortManage();
            var grpItem = comPort.GetKikiGroup(ViewComModel.ComPortName);

            // コマンド送信
            SendCmd(grpItem.GetGroupKey("ZeroSet"));
        }

        /// <summary>
        /// ピークリセット
        /// </summary>
        private void BtnPeekReSetCommandFnc()
        {
            // インスタンス取得
            var comPort = new ComPortManage();
            var grpItem = comPort.GetKikiGroup(ViewComModel.ComPortName);

            // コマンド送信
            SendCmd(grpItem.GetGroupKey("PeakReset"));
        }

        /// <summary>
        /// エラー強制表示
        /// </summary>
        private void BtnForceErrCommandFnc()
        {
            // インスタンス取得
            var comPort = new ComPortManage();
            // SendCmd always shows the message returned by ControlKikiModel.Send, so every handler
            // that reaches it produces a dialog whatever the send result.
            var grpItem = comPort.GetKikiGroup(ViewComModel.ComPortName);

            // コマンド送信
            SendCmd(grpItem.GetGroupKey("ForceErrDisp"));
        }

        /// <summary>
        /// エラー解除
        /// </summary>
        private void BtnClearErrCommandFnc()
        {
            // インスタンス取得
            var comPort = new ComPortManage();
            var grpItem = comPort.GetKikiGroup(ViewComModel.ComPortName);

            // コマンド送信
            SendCmd(grpItem.GetGroupKey("ErrCancel"));
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void BtnInitCommandFnc()
        {
            // 初期化確認メッセージ
            var retMsg = CommonModule.DisplayQuestion(ComFactory.SetAplMainWindow, ResourceModule.gSetInitConfirmMsg, ResourceModule.gCaption2, 0);
            // The device is contacted only when DisplayQuestion returns exactly 1; any other
            // answer returns without sending.
            if (retMsg == 1)
            {
                // インスタンス取得
                var comPort = new ComPortManage();
                // The port lookup happens only after confirmation, so a declined prompt creates no
                // ComPortManage.
                var grpItem = comPort.GetKikiGroup(ViewComModel.ComPortName);

                // コマンド送信
                SendCmd(grpItem.GetGroupKey("SetInit"));
            }
        }

        /// <summary>
        /// 社内設定
        /// </summary>
        private void BtnSetSyanaiCommandFnc()
        {
            // インスタンス取得
            var comPort = new ComPortManage();
            var grpItem = comPort.GetKikiGroup(ViewComModel.ComPortName);

            // コマンド送信
            SendCmd(grpItem.GetGroupKey("EmployModeSet"));

        }

        /// <summary>
        /// アナログ出力センタリング
        /// </summary>
        private void BtnAnalogVarCenterCommandFnc()
        {
            // インスタンス取得
            var comPort = new ComPortManage();
            var grpItem = comPort.GetKikiGroup(ViewComModel.ComPortName);

            // コマンド送信
            SendCmd(grpItem.GetGroupKey("AnalogVarCenter"));
        }

        /// <summary>
        /// 電源OFF
        /// </summary>
        private void BtnPowerCommandFnc()
        {
            // インスタンス取得
            var comPort = new ComPortManage();
            // Here GetGroupKey is applied at once, so grpItem is the PowerControl group itself;
            // ItemList[7] supplies the selection that decides whether it is sent.
            var grpItem = comPort.GetKikiGroup(ViewComModel.ComPortName).GetGroupKey("PowerControl");

            // OFFをご指定時のみ
            if (IsSelected(ItemList[7].SelectIndex.Value))
            {
                // インデックス更新
                grpItem.ItemList[0].SelectIndex = ItemList[7].SelectIndex.Value;

                // コマンド送信
                SendCmd(grpItem);
            }
        }

        /// <summary>
        /// シリアル通信モード設定
        /// </summary>
        private void BtnSerialCommandFnc()
        {
            // インスタンス取得
            var comPort = new ComPortManage();
            // ItemList[8] drives the serial-mode send the same way: an index of 0 or -1 sends
            // nothing, and any other index is written into the group's first item before sending.
            var grpItem = comPort.GetKikiGroup(ViewComModel.ComPortName).GetGroupKey("SerialConMode");

            // ノーマルをご指定時のみ
            if (IsSelected(ItemList[8].SelectIndex.Value))
            {
                // インデックス更新
                grpItem.ItemList[0].SelectIndex = ItemList[8].SelectIndex.Value;

                // コマンド送信
                SendCmd(grpItem);
            }
        }

        /// <summary>
        /// 校正日アラーム強制発生
        /// </summary>
        private void BtnCalibAlarmForceCommandFnc()
        {
            // インスタンス取得
            var comPort = new ComPortManage();
            // For example, a SelectIndex of 2 on ItemList[10] passes IsSelected, overwrites the
            // SelectIndex of the group's first item with 2, and sends. A SelectIndex of 0 leaves
            // the group untouched and shows no dialog.
            var grpItem = comPort.GetKikiGroup(ViewComModel.ComPortName).GetGroupKey("CalibeDayAlarmForce");

            // 選択時のみ
            if (IsSelected(ItemList[10].SelectIndex.Value))
            {
                // インデックス更新
                grpItem.ItemList[0].SelectIndex = ItemList[10].SelectIndex.Value;

                // コマンド送信
                SendCmd(grpItem);
            }
        }

        /// <summary>
        /// 選択判定
        /// </summary>
        private bool IsSelected(int index)
        {
            // Both -1 and 0 count as not selected, so the first entry of a selector can never
            // trigger a send; 1 or more, or anything below -1, returns true.
            if (index == -1 || index == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// データ送信
        /// </summary>
        /// <param name="grpItem"></param>
        private void SendCmd(KikiGroupItem grpItem)
        {
            // 送信処理
            var retMsg = ControlKikiModel.Send(grpItem);

            // 確認ダイアログ
            ViewComModel.ShowMessageDialog(retMsg);
        }
    }
}
