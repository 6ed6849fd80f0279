/*
 * Drives the page that works on one device information item at a time, namely the item selected in
 * the page's list. The constructor gives `OneSetReadKikiInfoModel` this view model's page item,
 * item list and visibility list, then calls `Init`, binds the buttons and runs a full GET whenever
 * the selection changes. SET and GET transfer the selected item on a thread-pool task, with the
 * view disabled and a two-step progress bar. The copy buttons build a SET (`"50"`) or GET (`"51"`)
 * request for the selected item into `ComSendStr`. The send button transmits that raw text and
 * puts the reply in `ComRecvStr`. Status code 200 marks the start of communication, and 998 is
 * shown for idle results or results with no dialog.
 */
using Prism.Mvvm;
using Reactive.Bindings;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Reactive.Disposables;

using itpak;
using itpak.Solronix;
using itpak.SetApl_WPF;
using itpak.SetApl_Module;

namespace SetApl.ViewModels
{
    public class OneSetReadKikiInfoViewModel : BindableBase
    {
        #region Property
        ///<summary>
        /// 機器情報View値保持用
        ///</summary>
        public OneSetPageItem PageItem { get; } = new OneSetPageItem();
        //機器情報View値保持用
        public List<KikiViewValue> ItemList { get; set; } = new List<KikiViewValue>();
        //機器情報View表示制御用
        public ReactiveCollection<Visibility> ItemVisbleList { get; set; } = new ReactiveCollection<Visibility>();

        /// <summary>
        /// SET and GET run transfers for the selected item. The two copy commands only fill the
        /// send text box and do not talk to the device.
        /// </summary>
        public ReactiveCommand BtnSetClickCommand { get; set; } = new ReactiveCommand();
        public ReactiveCommand BtnGetClickCommand { get; set; } = new ReactiveCommand();
        public ReactiveCommand BtnCopySetClickCommand { get; set; } = new ReactiveCommand();
        public ReactiveCommand BtnCopyGetClickCommand { get; set; } = new ReactiveCommand();

        /// <summary>
        /// The send command is the only one of these three that talks to the device, and it sends
        /// whatever text `ComSendStr` holds.
        /// </summary>
        public ReactiveCommand BtnClearSendClickCommand { get; set; } = new ReactiveCommand();
        public ReactiveCommand BtnSendClickCommand { get; set; } = new ReactiveCommand();
        public ReactiveCommand BtnClearRecvClickCommand { get; set; } = new ReactiveCommand();
        public ReactiveCommand BtnCheckBoxAllSelCommand { get; set; } = new ReactiveCommand();
        public ReactiveCommand BtnCheckBoxAllClearCommand { get; set; } = new ReactiveCommand();

        #endregion
        #region Constructer
        /// <summary>
        /// The model gets references to these collections before `Init`. `ItemList` is a plain
        /// `List`, so the view is not told when items are added to or removed from it. The last
        /// binding makes every selection change run the whole GET handler, so each change reads the
        /// item from the device.
        /// </summary>
        public OneSetReadKikiInfoViewModel()
        {
            //機器情報ModelへPropertyを設定する
            OneSetReadKikiInfoModel.PageItem = PageItem;
            OneSetReadKikiInfoModel.ItemList = ItemList;
            OneSetReadKikiInfoModel.ItemVisbleList = ItemVisbleList;
            OneSetReadKikiInfoModel.Init();

            //Command
            BtnSetClickCommand.Subscribe(_ => BtnSetClickCommandFncAsync());
            BtnGetClickCommand.Subscribe(_ => BtnGetClickCommandFncAsync());
            BtnCheckBoxAllSelCommand.Subscribe(_ => this.BtnCheckBoxAllSelCommandFnc());
            BtnCheckBoxAllClearCommand.Subscribe(_ => this.BtnCheckBoxAllClearCommandFnc());

            BtnCopySetClickCommand.Subscribe(_ => this.BtnCopySetClickCommandFnc());
            BtnCopyGetClickCommand.Subscribe(_ => this.BtnCopyGetClickCommandFnc());
            BtnClearSendClickCommand.Subscribe(_ => this.BtnClearSendClickCommandFnc());
            BtnSendClickCommand.Subscribe(_ => BtnSendClickCommandFncAsync());
            BtnClearRecvClickCommand.Subscribe(_ => this.BtnClearRecvClickCommandFnc());

            //Property
            PageItem.SelectListSelected.Subscribe(_ => BtnGetClickCommandFncAsync());
        }
        #endregion
        #region 機器情報処理

        /// <summary>
        /// [SET実行]ボタン押下時動作
        /// </summary>
        private async void BtnSetClickCommandFncAsync()
        {
            // SET handler. `groupItem` is read before the try block so the finally block can use
            // it. Code 999 marks a refused request, meaning no selection or a text-block item, and
            // is shown as status 998 without a dialog. Otherwise the code is -122 on a failed
            // check, a pre-fetch code, or the result of `Send`.
            string btnName = PageItem.BtnSetClickCommandName.Value;
            int retcode = 0;
            // The progress bar stays null until both checks pass, so the finally block calls
            // `ProgressFinish` only when the bar was actually shown.
            WinProgressBarModel barModel = null;
            KikiGroupItem groupItem = GetSelectKikiGroupItem();
            string fnc = "OneSetReadKikiInfoViewModel.BtnSetClickCommandFncAsync";
            bool exErr = false;
            try
            {
                // With no selected item there is nothing to send, and the finally block skips
                // every item-specific step.
                if (groupItem==null)
                {
                    retcode = 999;
                    return;
                }
                //テキストブロックはエラー
                if (groupItem.LayoutName.Equals("UTextBlock")|| groupItem.LayoutName.Equals("UMuTextBlock"))
                {
                    // Text-block layouts cannot be set, so the item is put into its error display
                    // and the request is refused with 999.
                    ViewComModel.InitViewItemError(groupItem);
                    retcode = 999;
                   return;
                }

                //200カラー通信開始をセットする
                ViewComModel.ViewSetStatusBar(200, btnName);
                //校正日時セットの場合は事前に、機器時間を取得する
                if (groupItem.KeyName.Equals("CalibeDay"))
                {
                    // Only the CalibeDay item needs the device time first, and a nonzero result is
                    // reported as the final code.
                    retcode = ViewComModel.GetPrekikiInfo();
                    if (retcode != 0)
                    {
                        return;
                    }
                }
                //機器情報Viewデータチェックを行う
                if (!OneSetReadKikiInfoModel.ViewToItemCheck(groupItem))
                {
                    retcode = -122;
                    return;
                }
                // The view is disabled only after every check has passed.
                ViewComModel.SetViewEnable(false);
                //プログレスバー開始
                barModel = ComFactory.WinProgressBarModel;
                // The bar has two steps and is moved to step 1 before the send, so it sits at step
                // 1 of 2 while the transfer runs.
                barModel.ProgressShow(ComFactory.SetAplMainWindow, 2, btnName);
                barModel.ProgressUpdate(1);

                //校差調整開始
                if (groupItem.KeyName.Equals("Kousa"))
                {
                    // A Kousa item is prepared with `KousaSortStart` before sending, and the
                    // finally block undoes this with `KousaSortReset`.
                    ViewComModel.KousaSortStart(groupItem);
                }
                //送信動作を行う
                retcode = await Task.Run(() => OneSetReadKikiInfoModel.Send(btnName));
                return;
            }
            catch (Exception e)
            {
                // No code is set here. `exErr` alone makes the finally block show 998 without a
                // result dialog, after the error box this catch block displays.
                ComLogger.Log.Exception(fnc, e);
                CommonModule.DisplayError(ComFactory.SetAplMainWindow, string.Format(ResourceModule.gErrMessage15, e.Message), ResourceModule.gCaption1);
                exErr = true;
                return;
            }
            finally
            {
                // For Kousa the reset runs whenever an item is selected, including the returns
                // made before `KousaSortStart` was called. The item's error display is always
                // refreshed.
                if (groupItem!=null)
                {
                    if (groupItem.KeyName.Equals("Kousa"))
                    {
                        ViewComModel.KousaSortReset(groupItem);
                    }
                    OneSetReadKikiInfoModel.RefrshSelectItemErrorView(groupItem);
                }

                //プログレスバー停止
                if (barModel != null)
                {
                    barModel.ProgressFinish();
                }
                ViewComModel.SetViewEnable(true);
                //途中停止を再使用可能にする
                if (retcode == -111)
                {
                    // For example, a send that returns -111 is reported as -110.
                    retcode = -110;
                }
                // Exceptions and refused requests (999) both show status 998 with no dialog. Every
                // other code is shown in the status bar and a dialog.
                if (exErr)
                {
                    ViewComModel.ViewSetStatusBar(998, btnName);
                }
                else if (retcode == 999)
                {
                    ViewComModel.ViewSetStatusBar(998, btnName);
                }
                else if(retcode != 999)
                {
                    ViewComModel.ViewSetStatusBar(retcode, btnName);
                    ViewComModel.ShowMessageDialog(retcode);
                }
            }
        }
        /// <summary>
        /// [GET実行]ボタン押下時動作
        /// </summary>
        private async void BtnGetClickCommandFncAsync()
        {
            // GET handler. The refresh and wrap-up run after the try/catch block rather than in a
            // finally block, so the early return for no selection skips them. An exception leaves
            // `retcode` unchanged and is shown as 998.
            string btnName = PageItem.BtnGetClickCommandName.Value;
            int retcode = 0;
            WinProgressBarModel barModel = ComFactory.WinProgressBarModel;
            string fnc = "OneSetReadKikiInfoViewModel.BtnGetClickCommandFncAsync";
            bool exErr = false;
            KikiGroupItem groupItem = null;
            try
            {
                groupItem = GetSelectKikiGroupItem();
                if (groupItem == null)
                {
                    // Without a selection only the status bar changes. The view is not disabled
                    // and the progress bar is not shown, so nothing needs restoring.
                    ViewComModel.ViewSetStatusBar(998, btnName);
                    return;
                }
                //200カラー通信開始をセットする
                ViewComModel.ViewSetStatusBar(200, btnName);
                ViewComModel.SetViewEnable(false);
                //プログレスバー開始
                barModel.ProgressShow(ComFactory.SetAplMainWindow, 2, btnName);
                barModel.ProgressUpdate(1);
                //取得動作を行う
                retcode = await Task.Run(() => OneSetReadKikiInfoModel.Get(null));
            }
            catch (Exception e)
            {
                ComLogger.Log.Exception(fnc, e);
                CommonModule.DisplayError(ComFactory.SetAplMainWindow, string.Format(ResourceModule.gErrMessage14, e.Message), ResourceModule.gCaption1);
                exErr = true;
            }
            //機器情報Viewを更新する
            groupItem = GetSelectKikiGroupItem();
            // The selection is read again after the await, so the refresh targets whatever item is
            // selected once the transfer ends.
            RefrshSelectItemView(groupItem);

            //プログレスバー停止
            barModel.ProgressFinish();

            ViewComModel.SetViewEnable(true);

            // The exception path shows 998 and no dialog because the catch block has already shown
            // an error box.
            if (exErr)
            {
                ViewComModel.ViewSetStatusBar(998, btnName);
            }
            else
            {
                ViewComModel.ViewSetStatusBar(retcode, btnName);
                ViewComModel.ShowMessageDialog(retcode);
            }
        }
        /// <summary>
        /// [SETコマンド送信]ボタン押下時動作
        /// </summary>
        private void BtnCopySetClickCommandFnc()
        {
            // Builds the SET request text without sending it. The status is set to 998 first. A
            // failed check shows -122, and otherwise the view values are copied into the item
            // before the request is built.
            string btnName = PageItem.BtnCopySetClickCommandName.Value;
            bool calibeSortRes = false;
            ViewComModel.ViewSetStatusBar(998, PageItem.BtnCopySetClickCommandName.Value);
            KikiGroupItem groupItem = GetSelectKikiGroupItem();
            if (groupItem == null)
            {
                return;
            }
            //機器情報Viewデータチェックを行う
            if (!OneSetReadKikiInfoModel.ViewToItemCheck(groupItem))
            {
                OneSetReadKikiInfoModel.RefrshSelectItemErrorView(groupItem);
                ViewComModel.ViewSetStatusBar(-122, btnName);
                ViewComModel.ShowMessageDialog(-122);
                return;
            }
           // The position returned by `GetItemIndex` is used straight away as an index into
           // `ItemList`.
           int i = OneSetReadKikiInfoModel.GetItemIndex(groupItem);
            ViewComModel.ViewToItem(groupItem, ItemList[i]);
            //校正日時
            if (groupItem.KeyName.Equals("CalibeDay"))
            {
                // The CalibeDay preparation reports whether it succeeded, and the reset below runs
                // only when it did. Kousa is prepared and reset unconditionally.
                calibeSortRes = ViewComModel.CalibeSortStart(groupItem);
            }
            else if (groupItem.KeyName.Equals("Kousa"))
            {
                ViewComModel.KousaSortStart(groupItem);
            }
            // `"50"` builds a SET request.
            PageItem.ComSendStr.Value = OneSetReadKikiInfoModel.CreateSendRequestCmd(groupItem, "50");
            //校正日時
            if (groupItem.KeyName.Equals("CalibeDay") & calibeSortRes)
            {
                ViewComModel.CalibeSortReset(groupItem);
            }
            else if (groupItem.KeyName.Equals("Kousa"))
            {
                ViewComModel.KousaSortReset(groupItem);
            }
            // The error display is refreshed last, after any sort reset.
            OneSetReadKikiInfoModel.RefrshSelectItemErrorView(groupItem);
        }
        /// <summary>
        /// [GETコマンド送信]ボタン押下時動作
        /// </summary>
        private void BtnCopyGetClickCommandFnc()
        {
            // Builds the GET request (`"51"`) for the selected item. It reads no view values and
            // runs no check or sort step.
            ViewComModel.ViewSetStatusBar(998, PageItem.BtnCopyGetClickCommandName.Value);
            PageItem.ComSendStr.Value = OneSetReadKikiInfoModel.CreateSendRequestCmd(GetSelectKikiGroupItem(), "51");
        }
        /// <summary>
        /// [送信クリア]ボタン押下時動作
        /// </summary>
        private void BtnClearSendClickCommandFnc()
        {
            // Only the send box is emptied. The received text is left as it was.
            ViewComModel.ViewSetStatusBar(998, PageItem.BtnClearSendClickCommandName.Value);
            PageItem.ComSendStr.Value = string.Empty;
        }
        /// <summary>
        /// [送信]ボタン押下時動作
        /// </summary>
        private async void BtnSendClickCommandFncAsync()
        {
            // Sends the raw text from the send box. It neither disables the view nor shows a
            // progress bar or result dialog. Empty text only sets status 998 with no button name
            // and clears the received box.
            string sendStr = PageItem.ComSendStr.Value;
            int retcode = 0;
            string recvStr = string.Empty;
            string fnc = "OneSetReadKikiInfoViewModel.BtnSendClickCommandFncAsync";
            if (String.IsNullOrEmpty(sendStr))
            {
                ViewComModel.ViewSetStatusBar(998, string.Empty);
                PageItem.ComRecvStr.Value = recvStr;
                return;
            }
            //200カラー通信開始をセットする
            ViewComModel.ViewSetStatusBar(200, PageItem.BtnSendClickCommandName.Value);
            //送信動作を行う
            try
            {
                // The lambda passes the captured `recvStr` as the out argument, so the reply is
                // available in it after the await.
                retcode = await Task.Run(() => OneSetReadKikiInfoModel.CommnadStrSend(sendStr, out recvStr));
            }
            catch (Exception e)
            {
                ComLogger.Log.Exception(fnc, e);
                // On an exception the code becomes `RET_ERR_SEND`, and `recvStr` keeps whatever it
                // held, which is written to the received box below.
                retcode = ComStatusCode.RET_ERR_SEND;
                CommonModule.DisplayError(ComFactory.SetAplMainWindow, string.Format(ResourceModule.gMes100, e.Message), ResourceModule.gCaption1);
            }
            //完了カラー通信開始をセットする
            ViewComModel.ViewSetStatusBar(retcode, PageItem.BtnSendClickCommandName.Value);
            PageItem.ComRecvStr.Value = recvStr;
        }
        /// <summary>
        /// [受信クリア]ボタン押下時動作
        /// </summary>
        private void BtnClearRecvClickCommandFnc()
        {
            // Only the received box is emptied. The send text stays for reuse.
            ViewComModel.ViewSetStatusBar(998, PageItem.BtnClearRecvClickCommandName.Value);
            PageItem.ComRecvStr.Value = string.Empty;
        }
        /// <summary>
        /// [全選択]ボタンコマンド動作
        /// </summary>
        private void BtnCheckBoxAllSelCommandFnc()
        {
            // The selected item is resolved to its position in `ItemList`, and every check box of
            // that item is checked.
            KikiGroupItem kikiGruopItem = GetSelectKikiGroupItem();
            int Index = OneSetReadKikiInfoModel.GetItemIndex(kikiGruopItem);
            ViewComModel.ItemToCheckBox(kikiGruopItem, ItemList[Index], true);
        }
        /// <summary>
        /// [全解除]ボタンコマンド動作
        /// </summary>
        private void BtnCheckBoxAllClearCommandFnc()
        {
            // Same lookup as select-all, but false clears every check box of the selected item.
            KikiGroupItem kikiGruopItem = GetSelectKikiGroupItem();
            int Index = OneSetReadKikiInfoModel.GetItemIndex(kikiGruopItem);
            ViewComModel.ItemToCheckBox(kikiGruopItem, ItemList[Index], false);
        }
        /// <summary>
        /// SelectListSelectedが変更された時の動作
        /// </summary>
        private void SelectListSelectedFnc()
        {
            // Refreshes only the selected item's view and does not read from the device.
            RefrshSelectItemView(GetSelectKikiGroupItem());
        }
        /// <summary>
        /// 機器情報Viewで、選択されている項目を取得
        /// </summary>
        /// <returns></returns>
        private KikiGroupItem GetSelectKikiGroupItem()
        {
            // The selection is held by the model, so this view model keeps no selection state of
            // its own.
            return OneSetReadKikiInfoModel.GetSelectKikiGroupItem();
        }
        /// <summary>
        /// 機器情報viewの指定された項目だけを更新する
        /// </summary>
        /// <param name="groupItem"></param>
        private void RefrshSelectItemView(KikiGroupItem groupItem)
        {
            // Passes the item to the model, which redraws only that item's part of the view.
            OneSetReadKikiInfoModel.RefrshSelectItemView(groupItem);
        }
        #endregion
    }
}
