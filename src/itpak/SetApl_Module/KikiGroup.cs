/*
 * Keeps several versions of a list of group items and lets GroupList point at any one of them. The
 * master list comes from CreateKikiItemConf.Create, the edited list is a deep copy of the master
 * or file list, and the file list is a freshly built default list. Lookups by key name or info
 * code search whichever list GroupList currently points to, except GetMasterGroupKey, which always
 * reads the master list. The Set methods and the copy methods change separate fields, so the order
 * in which callers invoke them decides which list lookups see.
 */
using System;
using System.Collections.Generic;
using System.IO;
using itpak.Solronix;

using System.Runtime.Serialization.Formatters.Binary;
// from Unit define

namespace itpak.SetApl_Module
{
    public static class ClassExtension
    {
        /// <summary>
        /// Copies an object graph by serializing it with BinaryFormatter into a memory stream and
        /// reading it back, so the result shares no objects with src; every type in the graph must
        /// be serializable or Serialize throws.
        /// </summary>
        public static T DeepClone<T> (this T src)
        {
                BinaryFormatter bf = new BinaryFormatter();
                using (MemoryStream ms = new MemoryStream()) 
                {
                bf.Serialize(ms, src);
                // Rewinds to the start so Deserialize reads the data just written rather than
                // starting at the end of the stream.
                ms.Seek(0, SeekOrigin.Begin);
                return (T)bf.Deserialize(ms);
            }
        } 
    }

    // ページリストグループ
    public class KikiGroup
    {
        // ゲッター、セッターがセットになったプロパティ
        private List<KikiGroupItem> m_groupList;                // 最新のグループリスト
        private List<KikiGroupItem> m_masterGroupList;          // 出荷状態のグループリスト，
        private List<KikiGroupItem> m_solronixGroupList;            // 現在編集しているリスト
        private List<KikiGroupItem> m_fileGroupList;            // ファイル読み込み後のリスト

        /// <summary>
        /// All key lookups except GetMasterGroupKey go through this field; the setter lets outside
        /// code swap in any list until one of the Set methods is called again.
        /// </summary>
        public List<KikiGroupItem> GroupList
        {
            get { return m_groupList; }
            set { m_groupList = value; }
        }

        public KikiGroup()
        {
            Init();
        }
        // マスターリストは出荷初期値，編集リストは編集リスト，
        public void Init()
        {
            m_masterGroupList = CreateKikiItemConf.Create();
            // The master and edited lists start as separate copies, so edits made through
            // GroupList leave the master values untouched.
            m_solronixGroupList = m_masterGroupList.DeepClone();
            m_groupList = m_solronixGroupList;
        }

        // マスターリストをセット
        public void SetMasterGroup()
        {
            // GroupList points at the master list itself, not a copy, so changes made through
            // GroupList now alter the master values.
            m_groupList = m_masterGroupList;
        }

        /// <summary>
        /// After MasterGroupToSolronixGroup or FileGroupToSolronixGroup, call this again; those replace the
        /// edited list but do not repoint GroupList.
        /// </summary>
        public void SetSolronixGroup()
        {
            m_groupList = m_solronixGroupList;
        }

        public void SetFileGroup()
        {
            m_fileGroupList = null;
            // The file list is rebuilt from the same factory as the master list, so it starts from
            // default values and any earlier file list is discarded.
            m_fileGroupList = CreateKikiItemConf.Create();
            m_groupList = m_fileGroupList;

        }
        public void InitMasterGroup()
        {
            m_masterGroupList = null;
            // GroupList is not repointed, so if it still refers to the old master list it keeps
            // seeing that old list.
            m_masterGroupList = CreateKikiItemConf.Create();            
        }

        public void MasterGroupToSolronixGroup()
        {
            m_solronixGroupList = null;
            m_solronixGroupList = m_masterGroupList.DeepClone();

        }
        public void FileGroupToSolronixGroup()
        {
            m_solronixGroupList = null;
            // Copies whatever list SetFileGroup last built; GroupList keeps pointing at the
            // previous edited list until SetSolronixGroup runs.
            m_solronixGroupList = m_fileGroupList.DeepClone();

        }
        //
        // keyNameでグループアイテムを取得
        //
        public KikiGroupItem GetGroupKey(string keyName)
        {
            return GetGroupKeyAt(this.GroupList, keyName);
        }

        //
        // keyNameでマスターグループアイテムを取得
        //
        public KikiGroupItem GetMasterGroupKey(string keyName)
        {
            return GetGroupKeyAt(m_masterGroupList, keyName);
        }
        //
        //　GetGroupKeyAt
        // keyNameで引数で渡されたグループアイテムリストのアイテムを取得
        // Param1  対象リスト
        // Param2  名前
        // RETURN グループ
        //
        private KikiGroupItem GetGroupKeyAt(List<KikiGroupItem> groupList, string keyName)
        {
            KikiGroupItem ret = null;

            // keyNameと同じものを見つけたら取得して終了
            foreach (var item in groupList)
            {
                // Exact, case-sensitive comparison; the first match is returned, and a missing or
                // null keyName gives null.
                if (item.KeyName.Equals(keyName))
                {
                    ret = item;
                    break;
                }
            }
            return ret;
        }

        //
        //　GetKikiItem
        //  keyNameからアイテムを取得
        //  Param1 引数アイテム
        //  RETURN グループ
        public KikiItem GetKikiItemKey(string keyName)
        {
            // init
            KikiItem ret = null;
            // keyNameで回して探して入手
            foreach (var gItem in GroupList)
            {
                foreach (var item in gItem.ItemList)
                {
                    if (item.KeyName.Equals(keyName))
                    {
                        ret = item;
                        // This break leaves only the inner loop, so the outer loop keeps scanning;
                        // if the key occurs in several groups, the item from the last such group
                        // is returned.
                        break;
                    }            
                }
            }
            return ret;
        }
        //
        //　GetKikiGroupItem
        //  keyNameからアイテムを取得
        //  Param1 引数アイテム
        //  RETURN グループ
        public KikiGroupItem GetKikiGroupItem(string keyName)
        {
            // init
            KikiGroupItem ret = null;
            // The flag lets the outer loop stop at the first group containing the key, and that
            // group, not the item, is returned.
            bool matchFlg = false;
            // keyNameで回して探して入手
            foreach (var gItem in GroupList)
            {
                foreach (var item in gItem.ItemList)
                {
                    if (item.KeyName.Equals(keyName))
                    {
                        matchFlg = true;
                        break;
                    }
                }
                if (matchFlg)
                {
                    // With no match ret stays null.
                    ret = gItem;
                    break;
                }
            }
            return ret;
        }


        //
        //　GetKikiItemFromCmd
        //  コマンドからアイテムを取得
        //  Param1 引数アイテム
        //  RETURN グループ
        public KikiItem GetKikiItemFromCmd(string cmd)
        {
            // init
            KikiItem ret = null;

            bool matchFlg = false;
            // keyNameで回して探して入手
            foreach (var gItem in GroupList)
            {
                foreach (var item in gItem.ItemList)
                {
                    // Items with a null or empty InfoCode are skipped, so an empty cmd never
                    // matches anything.
                    if (!string.IsNullOrEmpty(item.InfoCode)
                        &&item.InfoCode.Equals(cmd))
                    {
                        matchFlg = true;
                        ret = item;
                        break;
                    }
                }
                // Unlike GetKikiItemKey, both loops stop at the first match, so the earliest item
                // with this code wins.
                if (matchFlg)
                {
                    break;
                }
            }
            return ret;
        }



    }
}
