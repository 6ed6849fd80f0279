/*
 * Drives the page that writes, reads, saves and loads the full set of device information at once.
 * The constructor gives `AllSetReadKikiInfoModel` this view model's button names, item list and
 * page item, then calls `Init` and binds each button command to a handler. SET and GET run the
 * device transfer on a thread-pool task. While the transfer runs, the view is disabled and a
 * progress bar is shown. Afterwards the items are copied back to the view and the return code is
 * shown in the status bar and a dialog. SAVE and READ call the model's file operations, and six
 * commands check or clear every check box of one group.
 */
#region Using

using Prism.Mvvm;
using Reactive.Bindings;
using System;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Reactive.Disposables;

using itpak;
using itpak.Solronix;
using itpak.SetApl_WPF;
using itpak.SetApl_Module;
#endregion

namespace SetApl.ViewModels
{
    public class AllSetReadKikiInfoViewModel : BindableBase
    {
        #region Property
        /// <summary>
        /// [SAVE][READ]ボタンの名称
        /// </summary>
        public ReactiveCollection<string> BtnNameList { get; set; } = new ReactiveCollection<string>();
        /// <summary>
        /// 機器情報View値のリスト
        /// </summary>
        public ReactiveCollection<KikiViewValue> ItemList { get; } = new ReactiveCollection<KikiViewValue>();

        /// <summary>
        /// 画面View値を保持するプロパティー
        /// </summary>
        public AllSetPageItem PageItem { get; } = new AllSetPageItem();

        /// <summary>
        /// The handlers take their button captions from `BtnNameList` by position: SET uses index
        /// 0, GET index 1, SAVE index 2 and READ index 3.
        /// </summary>
        public ReactiveCommand BtnSetCommand { get; set; } = new ReactiveCommand();
        public ReactiveCommand BtnGetCommand { get; set; } = new ReactiveCommand();
        public ReactiveCommand BtnSaveCommand { get; set; } = new ReactiveCommand();
        public ReactiveCommand BtnReadCommand { get; set; } = new ReactiveCommand();

        /// <summary>
        /// Each pair works on one group key (KeyLock, ParamLock, ActMode). The select command
        /// passes true to `ItemToCheckBox` and the clear command passes false.
        /// </summary>
        public ReactiveCommand BtnCheckBoxAllSelCommandKeyLock { get; set; } = new ReactiveCommand();
        public ReactiveCommand BtnCheckBoxAllClearCommandKeyLock { get; set; } = new ReactiveCommand();
        public ReactiveCommand BtnCheckBoxAllSelCommandParamLock { get; set; } = new ReactiveCommand();
        public ReactiveCommand BtnCheckBoxAllClearCommandParamLock { get; set; } = new ReactiveCommand();
        public ReactiveCommand BtnCheckBoxAllSelCommandActMode { get; set; } = new ReactiveCommand();
        public ReactiveCommand BtnCheckBoxAllClearCommandActMode { get; set; } = new ReactiveCommand();
        #endregion
        #region compstructer
        /// <summary>
        /// The model gets references to these collections before `Init` runs. Whatever `Init` and
        /// later model calls write into them is therefore what the view is bound to.
        /// </summary>
        public AllSetReadKikiInfoViewModel()
        {
            //全機器情報Modelへ必要な物を設定する
            AllSetReadKikiInfoModel.BtnNameList = BtnNameList;
            AllSetReadKikiInfoModel.ItemList = ItemList;
            AllSetReadKikiInfoModel.PageItem = PageItem;
            AllSetReadKikiInfoModel.Init();
            //Command
            BtnSetCommand.Subscribe(_ => this.BtnSetCommandFncAsync());
            // The handlers are async void, so each subscription only starts the handler and
            // returns. Errors are handled inside each handler's own try block.
            BtnGetCommand.Subscribe(_ => this.BtnGetCommandFncAsync());
            BtnSaveCommand.Subscribe(_ => this.BtnSaveCommandFnc());
            BtnReadCommand.Subscribe(_ => this.BtnReadCommandFnc());
            BtnCheckBoxAllSelCommandKeyLock.Subscribe(_ => this.BtnCheckBoxAllSelCommandKeyLockFnc());
            BtnCheckBoxAllClearCommandKeyLock.Subscribe(_ => this.BtnCheckBoxAllClearCommandKeyLockFnc());
            BtnCheckBoxAllSelCommandParamLock.Subscribe(_ => this.BtnCheckBoxAllSelCommandParamLockFnc());
            BtnCheckBoxAllClearCommandParamLock.Subscribe(_ => this.BtnCheckBoxAllClearCommandParamLockFnc());
            BtnCheckBoxAllSelCommandActMode.Subscribe(_ => this.BtnCheckBoxAllSelCommandActModeFnc());
            BtnCheckBoxAllClearCommandActMode.Subscribe(_ => this.BtnCheckBoxAllClearCommandActModeFnc());
   }
        #endregion

        #region command関数
        /// <summary>
        /// ANALYZERへSETコマンドを送信する
        /// </summary>
        private async void BtnSetCommandFncAsync()
        {
            // SET handler: `retcode` starts at 0 and ends as the pre-fetch code, -122 on a failed
            // view check, -100 on an exception, or the result of `SendAll`. The finally block runs
            // on every path, including the early returns made before the progress bar is shown or
            // the view is disabled.
            WinProgressBarModel barModel = ComFactory.WinProgressBarModel;
            string btnName = BtnNameList[0];
            int retcode = 0;
            string fnc = "AllSetReadKikiInfoViewModel.BtnSetCommandFncAsync";
            try
            {
                //200カラー通信開始をセットする
                ViewComModel.ViewSetStatusBar(200, btnName);

                //校正日時を設定するには事前準備を行う
                retcode = ViewComModel.GetPrekikiInfo();
                // A nonzero pre-fetch code ends the handler, and the finally block reports that
                // code unchanged.
                if (retcode != 0)
                {
                    return;
                }
                //機器情報Viewデータチェックを行う
                if(!AllSetReadKikiInfoModel.ViewToItemCheck(0))
                {
                    // A failed data check sends nothing, and the finally block shows -122 in both
                    // the status bar and the dialog.
                    retcode = -122;
                    return;
                }

                // The view is disabled only once both checks have passed. The progress bar gets
                // one step for each entry in `SortKeyList`.
                ViewComModel.SetViewEnable(false);
                //プログレスバー開始
                barModel.ProgressShow(ComFactory.SetAplMainWindow, AllSetReadKikiInfoModel.SortKeyList.Length, btnName);
                //送信動作を行う
                retcode = await Task.Run(() => AllSetReadKikiInfoModel.SendAll(btnName));
                return;

            }
            catch (Exception e)
            {
                // The exception path shows its own error box and sets -100, so the finally block
                // then also shows -100 in the status bar and a second dialog.
                ComLogger.Log.Exception(fnc, e);
                retcode = -100;
                CommonModule.DisplayError(ComFactory.SetAplMainWindow, string.Format(ResourceModule.gErrMessage15, e.Message), ResourceModule.gCaption1);
                return;
            }
            finally
            {
                //ViewModelからViewへ転送
                AllSetReadKikiInfoModel.ItemToView(1);
                //プログレスバー停止
                barModel.ProgressFinish();
                // The view is re-enabled before the status bar and result dialog are updated, so
                // the page is usable again when the dialog appears.
                ViewComModel.SetViewEnable(true);
                ViewComModel.ViewSetStatusBar(retcode, btnName);
                ViewComModel.ShowMessageDialog(retcode);
            }
        }
        /// <summary>
        /// ANALYZERからGETコマンドを送信する
        /// 校正日時はは取得できない
        /// </summary>
        private async void BtnGetCommandFncAsync()
        {
            // GET handler: unlike SET, it runs no pre-fetch or data check and goes straight to
            // `GetAll`. An exception gives -101. The finally block copies items to the view with
            // argument 0 rather than SET's 1, and it resets the scroll position.
            WinProgressBarModel barModel = ComFactory.WinProgressBarModel;
            string btnName = BtnNameList[1];
            int retcode = 0;
            string fnc = "AllSetReadKikiInfoViewModel.BtnGetCommandFncAsync";
            try
            {
                //200カラー通信開始をセットする
                ViewComModel.ViewSetStatusBar(200, btnName);
                // With no check to fail first, the view is disabled right after the 200 status is
                // set.
                ViewComModel.SetViewEnable(false);
                //プログレスバー開始
                barModel.ProgressShow(ComFactory.SetAplMainWindow, AllSetReadKikiInfoModel.SortKeyList.Length, btnName);
                //送信動作を行う
                retcode = await Task.Run(() => AllSetReadKikiInfoModel.GetAll(btnName));
            }
            catch (Exception e)
            {
                ComLogger.Log.Exception(fnc, e);
                // -101 separates a failed GET from the -100 used by SET. Both codes end up in the
                // status bar and the dialog from the finally block.
                retcode = -101;
                CommonModule.DisplayError(ComFactory.SetAplMainWindow, string.Format(ResourceModule.gErrMessage14, e.Message), ResourceModule.gCaption1);
            }
            finally
            {
                //ViewModelからViewへ転送
                AllSetReadKikiInfoModel.ItemToView(0);
                //最初にフォコスするように設定
                AllSetReadKikiInfoModel.SetInitScroll();
                //プログレスバー停止
                barModel.ProgressFinish();
                ViewComModel.SetViewEnable(true);

                // This repeats the SET order: re-enable the view, then report `retcode`.
                ViewComModel.ViewSetStatusBar(retcode, btnName);
                ViewComModel.ShowMessageDialog(retcode);
             }

        }
        /// <summary>
        /// SAVEボタンの動作
        /// </summary>
        private void BtnSaveCommandFnc()
        {
            // `SaveFile` returns a status code. For every code except 201 the items are rewritten
            // to the view with argument 1, while 201 leaves the view as it is. The dialog is shown
            // in both cases.
            int retcode = AllSetReadKikiInfoModel.SaveFile(BtnNameList[2]);
            if (retcode != 201)
            {
                AllSetReadKikiInfoModel.ItemToView(1);
            }
            ViewComModel.ShowMessageDialog(retcode);
        }
        /// <summary>
        /// READボタン動作
        /// </summary>
        private void BtnReadCommandFnc()
        {
             // The code from `ReadFile` goes straight to the dialog, and this handler does not
             // refresh the view.
             ViewComModel.ShowMessageDialog(AllSetReadKikiInfoModel.ReadFile(BtnNameList[3]));
        }
        /// <summary>
        /// [全選択]ハードウェアキーボタン押下時動作
        /// </summary>
        private void BtnCheckBoxAllSelCommandKeyLockFnc()
        {
            // The KeyLock group definition for the current COM port and its matching view value
            // are looked up, and every check box in the group is checked.
            string keyname = "KeyLock";
            ViewComModel.ItemToCheckBox(GetKikiGroupItem(keyname), GetViewValue(keyname), true);
        }
        /// <summary>
        ///[全解除]ハードウェアキーボタン押下時動作
        /// </summary>
        private void BtnCheckBoxAllClearCommandKeyLockFnc()
        {
            // Same lookup as select-all, but false clears every KeyLock check box.
            string keyname = "KeyLock";
            ViewComModel.ItemToCheckBox(GetKikiGroupItem(keyname), GetViewValue(keyname), false);
        }
        /// <summary>
        /// [全選択]機器状態パラメータボタン押下時動作
        /// </summary>
        private void BtnCheckBoxAllSelCommandParamLockFnc()
        {
            // Same as the KeyLock pair, using the ParamLock group.
            string keyname = "ParamLock";
            ViewComModel.ItemToCheckBox(GetKikiGroupItem(keyname), GetViewValue(keyname), true);
        }
        /// <summary>
        ///[全解除]機器状態パラメータボタン押下時動作
        /// </summary>
        private void BtnCheckBoxAllClearCommandParamLockFnc()
        {
            string keyname = "ParamLock";
            ViewComModel.ItemToCheckBox(GetKikiGroupItem(keyname), GetViewValue(keyname), false);
        }
        /// <summary>
        /// [全選択]起動モードボタン押下時動作
        /// </summary>
        private void BtnCheckBoxAllSelCommandActModeFnc()
        {
            // Same as the KeyLock pair, using the ActMode group.
            string keyname = "ActMode";
            ViewComModel.ItemToCheckBox(GetKikiGroupItem(keyname), GetViewValue(keyname), true);
        }
        /// <summary>
        ///[全解除]起動モードボタン押下時動作
        /// </summary>
        private void BtnCheckBoxAllClearCommandActModeFnc()
        {
            string keyname = "ActMode";
            ViewComModel.ItemToCheckBox(GetKikiGroupItem(keyname), GetViewValue(keyname), false);
        }
        #endregion
        #region 内部処理

        /// <summary>
        /// 機器情報KeyNameからKikiGroupItemを取得する
        /// </summary>
        /// <param name="keyName"></param>
        /// <returns></returns>
        private KikiGroupItem GetKikiGroupItem(string keyName)
        {
            // A new `ComPortManage` is created on every call. The group list is found by
            // `ViewComModel.ComPortName` and then searched by key name.
            ComPortManage comPortManage = new ComPortManage();
            return comPortManage.GetKikiGroup(ViewComModel.ComPortName).GetGroupKey(keyName);
        }
        /// <summary>
        /// KeyNameに対するビュー値を返す
        /// </summary>
        /// <param name="keyName"></param>
        /// <returns></returns>
        private KikiViewValue GetViewValue(string keyName)
        {
            // The view value for a key comes from the model's item list, so it matches what the
            // last transfer or file read put there.
            return AllSetReadKikiInfoModel.GetItemList(keyName);
        }


        #endregion
    }
}
