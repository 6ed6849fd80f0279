using System;
using System.Collections.Generic;
using System.Windows;
using Microsoft.VisualBasic;
using System.Windows.Media.Effects;
using Reactive.Bindings;
using System.Windows.Controls;
using itpak.Solronix;
using itpak.SetApl_WPF;

namespace itpak.SetApl_Module
{
    /// <summary>
    /// キキのアイテム（ファイル側）
    /// </summary>
    [Serializable]
    public class KikiItem
    {
        /// <summary>
        /// One setting as stored in the settings file. The same type is used both for the file-side
        /// copy and for the master copy that holds the device's support state.
        /// </summary>
        public string Name { get; set; }
        public string BtnName { get; set; }
        /// <summary> 値 </summary>
        public string Val { get; set; } = string.Empty;
        /// <summary> 戻り値 </summary>
        public string RetVal { get; set; } = string.Empty;
        /// <summary>
        /// Holds the unit split off Val for output-format keys. Writing appends ValUnit to Val, so
        /// any text left here ends up in the file.
        /// </summary>
        public string ValUnit { get; set; } = string.Empty;
        /// <summary>
        /// A non-empty value marks the item as failing. Loading sets it to gMes111 for unsupported
        /// items, and the channel check takes the first child with a non-empty value as the key to
        /// report.
        /// </summary>
        public string ValError { get; set; }

        /// <summary> キー </summary>
        public string KeyName { get; set; }
        /// <summary> 単体コマンドフラグ</summary>
        public bool IsBool { get; set; }
        /// <summary> 未使用フラグ </summary>
        public bool IsNotUse { get; set; }
        /// <summary> コマンドビットフラグ </summary>
        public byte BitFlag { get; set; }
        /// <summary> 状態ビットフラグ </summary>
        public byte StateBitFlag { get; set; }

        /// <summary> 範囲文字列ビットフラグ </summary>
        public int[] BitFlagNum { get; set; }
        /// <summary> 値リスト </summary>
        public List<string> NameList { get; set; } = new List<string>();
        /// <summary> 値リスト </summary>
        public List<bool> BoolList { get; set; } = new List<bool>();

        /// <summary> 選択位置（combo） </summary>
        public int SelectIndex { get; set; }

        /// <summary> 情報コード </summary>
        public string InfoCode { get; set; }
        /// <summary>設定コード</summary>
        public string SetCode { get; set; }
        /// <summary> セットコントロールフラグ</summary>
        public bool SetControlFlg { get; set; }

        /// <summary> 取得コマンドフラグ</summary>
        public bool GetCommandFlg { get; set; } = true;
        /// <summary> 設定コマンドフラグ</summary>
        public bool SetCommandFlg { get; set; } = true;
        /// <summary> 設定のみフラグ</summary>
        public bool ItnOnly { get; set; }

        /// <summary>
        /// Child items are matched by position. AutoOffTime keeps its time value at index 0,
        /// UMuTextMuCombox items keep one child per channel, bit-type items keep one child per bit
        /// in BitFlagNum order, and date items keep year, month and day at 0, 1 and 2.
        /// </summary>
        public List<KikiItem> KikiItemList = new List<KikiItem>();
        /// <summary>受信(ヘッダ)</summary>
        public string RcvHeader { get; set; }

        /// <summary>読込エラーがあるかどうか</summary>
        public bool NotSupportCmd { get; set; }
        /// <summary>更新ステータス</summary>
        public bool IsUpdate { get; set; }

        /// <summary>チェック値リスト</summary>
        public List<string> CheckValList = new List<string>();
        /// <summary> 設定値 </summary>
        public string SetVal { get; set; } = string.Empty;
    }

    /// <summary>
    /// キキのアイテムグループ
    /// </summary>
    [Serializable]
    public class KikiGroupItem
    {
        /// <summary>表示文字列</summary>
        public string Name { get; set; }
        /// <summary>キー文字列</summary>
        public string KeyName { get; set; }
        /// <summary>レイアウト名</summary>
        public string LayoutName { get; set; }
        /// <summary>アイテムリスト</summary>
        public List<KikiItem> ItemList { get; set; } = new List<KikiItem>();

    }

    /// <summary>
    /// 全設定・一括設定の設定値ページアイテム
    /// </summary>
    public class AllSetPageItem
    {
        /// <summary> ReactiveProperty フォントファミリ </summary>
        public ReactiveProperty<string> DefFontFamily { get; } = new ReactiveProperty<string>("Segoe UI");
        /// <summary> ReactiveProperty フォントサイズ </summary>
        public ReactiveProperty<string> DefFontSize { get; } = new ReactiveProperty<string>("13");
    }

    /// <summary>
    /// １機器の設定値ページアイテム
    /// </summary>
    public class OneSetPageItem
    {
        /// <summary> ReactiveProperty フォントファミリ </summary>
        public ReactiveProperty<string> DefFontFamily { get; } = new ReactiveProperty<string>("Segoe UI");
        /// <summary> ReactiveProperty フォントサイズ </summary>
        public ReactiveProperty<string> DefFontSize { get; } = new ReactiveProperty<string>("13");

        /// <summary> ReactiveProperty 設定ボタン </summary>
        public ReactiveProperty<string> BtnSetClickCommandName { get; } = new ReactiveProperty<string>();
        /// <summary> ReactiveProperty 取消ボタン </summary>
        public ReactiveProperty<string> BtnGetClickCommandName { get; } = new ReactiveProperty<string>();
        /// <summary> ReactiveProperty 機器→読込ボタン </summary>
        public ReactiveProperty<string> BtnSaveClickCommandName { get; } = new ReactiveProperty<string>();
        /// <summary> ReactiveProperty ファイル→書出ボタン </summary>
        public ReactiveProperty<string> BtnReadClickCommandName { get; } = new ReactiveProperty<string>();


        /// <summary> ReactiveProperty 送信コンボボックスコピーボタン </summary>
        public ReactiveProperty<string> BtnCopySetClickCommandName { get; } = new ReactiveProperty<string>();
        /// <summary> ReactiveProperty 受信コンボボックスコピーボタン </summary>
        public ReactiveProperty<string> BtnCopyGetClickCommandName { get; } = new ReactiveProperty<string>();
        /// <summary> ReactiveProperty 送信クリアボタン </summary>
        public ReactiveProperty<string> BtnClearSendClickCommandName { get; } = new ReactiveProperty<string>();
        /// <summary> ReactiveProperty 送信ボタン </summary>
        public ReactiveProperty<string> BtnSendClickCommandName { get; } = new ReactiveProperty<string>();
        /// <summary> ReactiveProperty 受信クリアボタン </summary>
        public ReactiveProperty<string> BtnClearRecvClickCommandName { get; } = new ReactiveProperty<string>();

        /// <summary> SelectList名 </summary>
        public ReactiveProperty<string> SelectListName { get; } = new ReactiveProperty<string>();
        /// <summary> コンボボックス </summary>
        public ReactiveCollection<string> SelectList { get; } = new ReactiveCollection<string>();
        /// <summary> コンボボックス選択インデックス </summary>
        public ReactiveProperty<int> SelectListSelected { get; } = new ReactiveProperty<int>();

        /// <summary> ReactiveProperty 送信コンボボックスチェックボックス</summary>
        public ReactiveProperty<string> ComSendTitle { get; set; } = new ReactiveProperty<string>();
        /// <summary> ReactiveProperty 送信コンボボックス</summary>
        public ReactiveProperty<string> ComSendStr { get; set; } = new ReactiveProperty<string>();

        /// <summary> ReactiveProperty 受信コンボボックスチェックボックス</summary>
        public ReactiveProperty<string> ComRecvTitle { get; set; } = new ReactiveProperty<string>();
        /// <summary> ReactiveProperty 受信コンボボックス</summary>
        public ReactiveProperty<string> ComRecvStr { get; set; } = new ReactiveProperty<string>();
    }
}
