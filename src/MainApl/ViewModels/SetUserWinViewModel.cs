/*
 * Binds the user registration window to the shared SetUserWinModel. Delete, cancel and combo box
 * changes go straight to the model. Registration is routed through this class, so that after the
 * model's RegistCommand returns it can move keyboard focus to the field named by the model's
 * m_focusNum. Five focus properties carry that request to the view, and each raises
 * PropertyChanged only when its value actually changes.
 */
using System;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using Reactive.Bindings.Helpers;
using Prism.Mvvm;
using itpak;
using itpak.Main_Module;
using itpak.Solronix;

namespace MainApl.ViewModels
{
    public class SetUserWinViewModel : BindableBase
    {
        private SetUserWinModel m_model;

        #region Binging用メンバ

        public SetUserPageItem PageItem { get; } = new SetUserPageItem();

        /// <summary>
        /// Backing fields for the focus requests; true asks the view to focus that field, and only
        /// RegistCommand changes them.
        /// </summary>
        private bool m_isNameFocused = false;
        private bool m_isUserIDFocused = false;
        private bool m_isPasswordFocused = false;
        private bool m_isNewPasswordFocused = false;
        private bool m_isRePasswordFocused = false;

        /// <summary>
        /// 機種名フォーカス制御
        /// </summary>
        public bool IsNameFocused
        {
            get
            {
                return this.m_isNameFocused;
            }
            set
            {
                // Assigning the current value raises nothing, which is why RegistCommand always
                // sets false before true.
                if (this.m_isNameFocused != value)
                {
                    this.m_isNameFocused = value;
                    this.RaisePropertyChanged("IsNameFocused");
                }
            }
        }


        /// <summary>
        /// ユーザーIDフォーカス制御
        /// </summary>
        public bool IsUserIDFocused
        {
            get { return m_isUserIDFocused; }
            set
            {
                if (this.m_isUserIDFocused != value)
                {
                    m_isUserIDFocused = value;
                    this.RaisePropertyChanged("IsUserIDFocused");
                }
            }
        }

        /// <summary>
        /// パスワードフォーカス制御
        /// </summary>
        public bool IsPasswordFocused
        {
            get { return this.m_isPasswordFocused; }
            set
            {
                if (this.m_isPasswordFocused != value)
                {
                    this.m_isPasswordFocused = value;
                    this.RaisePropertyChanged("IsPasswordFocused");
                }
            }
        }

        /// <summary>
        /// 新パスワードフォーカス制御
        /// </summary>
        public bool IsNewPasswordFocused
        {
            get { return this.m_isNewPasswordFocused; }
            set
            {
                if (this.m_isNewPasswordFocused != value)
                {
                    this.m_isNewPasswordFocused = value;
                    this.RaisePropertyChanged("IsNewPasswordFocused");
                }
            }
        }

        /// <summary>
        /// 再入力パスワードフォーカス制御
        /// </summary>
        public bool IsRePasswordFocused
        {
            get { return this.m_isRePasswordFocused; }
            set
            {
                if (this.m_isRePasswordFocused != value)
                {
                    this.m_isRePasswordFocused = value;
                    this.RaisePropertyChanged("IsRePasswordFocused");
                }
            }
        }

        public ReactiveCommand<string> BtnRegistCommand { get; set; } = new ReactiveCommand<string>();
        public ReactiveCommand<string> BtnDelCommand { get; set; } = new ReactiveCommand<string>();
        public ReactiveCommand<string> BtnCancelCommand { get; set; } = new ReactiveCommand<string>();

        #endregion

        #region コンストラクタ処理


        /// <summary>
        /// ViewModelコンストラクタ
        /// </summary>
        public SetUserWinViewModel()
        {
            m_model = ComFactory.SetUserWinModel;
            // Handed over before Init, because Init works on this page item.
            m_model.PageItem = PageItem;

            //イベント初期設定
            m_model.Init();


            //***** スレッドの書き換えエラー対応 *****//
            //バインドプロパティをスレッド指定「UIスレッド：DispatcherScheduler」→「現在のスレッド：CurrentThreadScheduler」に変更
            ReactivePropertyScheduler.SetDefault(System.Reactive.Concurrency.CurrentThreadScheduler.Instance);

            //初期設定
            m_model.UpdateViewResourceString();

            //ボタン押下時のイベント情報
            BtnRegistCommand.Subscribe(x => this.RegistCommand(x));
            // These commands skip this class and pass their parameter straight to the model.
            BtnDelCommand.Subscribe(x => m_model.DelCommand(x));
            BtnCancelCommand.Subscribe(x => m_model.CancelCommand(x));
            //Comboboxのイベント
            PageItem.ComboxSelectedIndex.Subscribe(_ => m_model.ComboxSelectedIndexChanged());
        }

        public void RegistCommand(string param)
        {
            // The model always receives null, whatever parameter the button sent.
            m_model.RegistCommand(null);

            // m_focusNum is read after RegistCommand returns, so it reflects the outcome of this
            // registration attempt.
            switch (m_model.m_focusNum)
            {
                //機種名
                case TpyDef.UserMngFormFocusNum.NAME_TEXT_BOX:
                    // If the flag is still true from an earlier attempt, assigning true alone
                    // would raise nothing; setting false first makes the view see a fresh change
                    // to true every time.
                    this.IsNameFocused = false;
                    this.IsNameFocused = true;
                    break;
                //ユーザーID
                case TpyDef.UserMngFormFocusNum.USERID_TEXT_BOX:
                    this.IsUserIDFocused = false;
                    this.IsUserIDFocused = true;
                    break;
                //パスワード
                case TpyDef.UserMngFormFocusNum.PASSWORD_TEXT_BOX:
                    this.IsPasswordFocused = false;
                    this.IsPasswordFocused = true;
                    break;
                case TpyDef.UserMngFormFocusNum.NEW_PASSWORD_TEXT_BOX:
                    //新パスワード
                    this.IsNewPasswordFocused = false;
                    this.IsNewPasswordFocused = true;
                    break;
                case TpyDef.UserMngFormFocusNum.RE_PASSWORD_TEXT_BOX:
                    //再入力新パスワード
                    this.IsRePasswordFocused = false;
                    this.IsRePasswordFocused = true;
                    break;
                // Any other value leaves every focus flag as it was.
                default:
                    break;
            }

        }
        #endregion
    }
}
