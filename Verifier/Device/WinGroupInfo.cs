/*
 * Holds one Windows group's path name, display name and ContextType number, and builds a key from
 * the type and name at construction. The comparer orders these objects by name alone.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;

namespace Verifier.Device
{
    public class WinGroupInfoComparator : IComparer<WinGroupInfo>
    {
        #region IComparer<WinGroupInfo> メンバ
        public int Compare(WinGroupInfo x, WinGroupInfo y)
        {
            // Uses the culture-sensitive string.CompareTo, so Key, DisplayName and TypeOfGroup
            // play no part in the order.
            return x.Name.CompareTo(y.Name);
        }
        #endregion
    }

    public class WinGroupInfo
    {
        private string _key = "";
        /// <summary>
        /// 名刺ロールのキー：
        /// ContextTyp（DB,ドメイン、WorkGroup、or LightWeirhtGroup）＋Path
        /// </summary>
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        private string _name = "";
        /// <summary>
        /// 名刺ロールのパス名
        /// </summary>
        public string Name 
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _displayName = "";
        /// <summary>
        /// 名刺ロールの表示名
        /// </summary>
        public string DisplayName
        {
            get{ return _displayName;}
            set{ _displayName=value;}
        }

        private int _typeOfGroup = -1;
        /// <summary>
        /// 名刺ロールの属性：ContextType　
        /// </summary>
        public int TypeOfGroup
        {
            get { return _typeOfGroup; }
            set { _typeOfGroup = value; }
        }


        public WinGroupInfo(string name,  string displayName, int type)
        {
            _name = name;
            // A null display name is stored as an empty string, so DisplayName never returns null
            // from this constructor.
            if (String.IsNullOrEmpty(displayName))
            {
                _displayName = "";
            }
            else
            {
                _displayName = displayName;
            }
            _typeOfGroup = type;
            // Key is built only here, so setting Name or TypeOfGroup later leaves Key unchanged.
            _key = makeKeyString();
        }

        public WinGroupInfo(WinGroupInfo winGR)
        {
            _name = winGR.Name;
            _displayName = winGR.DisplayName;
            _typeOfGroup = winGR.TypeOfGroup;
            // Copies the stored key instead of rebuilding it, so a key changed through the setter
            // carries over.
            _key = winGR.Key;
        }


        private string makeKeyString()
        {
            string retVal="";
            
            ContextType ct = (ContextType)_typeOfGroup;
            if (ct == ContextType.ApplicationDirectory)
            {
                retVal="AD -LDS_"+_name; 
            }
            else
            {
                // For example, type 1 (ContextType.Domain) with name "Sales" gives "Domain_Sales".
                // A number with no enum member prints as digits, so -1 gives "-1_Sales".
                retVal=ct.ToString() +"_"+_name;
            }
            return retVal;
        }
    }
}
