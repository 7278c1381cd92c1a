/*
 * Holds a record of an integer key and two strings, with helpers to build, copy and compare
 * records, where a WithPrimaryKey flag decides whether the key takes part. A set type gathers
 * records and can be built implicitly from a Setting_List.
 */
using System.Collections.Generic;
using System.Data.Entity.Validation;
using ExceptionUtils;

using System.Security.Cryptography;

using FastDatabaseQuery;

namespace KinectDAL { 
	public class Setting : IReceiveVisitor, I_Setting {

		private int m_IDSetting;
		private string m_NameSetting;
		private string m_ValueSetting;

        public string Accept(IPropertiesVisitor visit) => visit.Visited(this);
		
        /// <summary>
        /// Only the key assignment depends on WithPrimaryKey; name and value are always copied, so
        /// without the flag IDSetting stays 0.
        /// </summary>
        public Setting(I_Setting oldItem, bool WithPrimaryKey) : this() {
            if (WithPrimaryKey) IDSetting = oldItem.IDSetting;
				NameSetting = oldItem.NameSetting;
				ValueSetting = oldItem.ValueSetting;

		}

		
        public static Setting GetNew (int IDSetting, string NameSetting, string ValueSetting, bool WithPrimaryKey) {
            var newItem = new Setting ();
            if (WithPrimaryKey) newItem.IDSetting = IDSetting;
			newItem.NameSetting = NameSetting;
			newItem.ValueSetting = ValueSetting;


            return newItem;
        }

		
        /// <summary>
        /// Returns false at the first differing field and compares strings by content, so records
        /// differing only in IDSetting count as equal when the flag is false.
        /// </summary>
        public static bool ArePropertiesEqual(I_Setting rhs, I_Setting lhs, bool WithPrimaryKey) { 
            if(WithPrimaryKey)  if (rhs.IDSetting != lhs.IDSetting) return false;
			if (rhs.NameSetting != lhs.NameSetting) return false;
			if (rhs.ValueSetting != lhs.ValueSetting) return false;


            return true;
        }
        /// <summary>
        /// Member lookups bind at run time, so a missing member throws instead of failing to
        /// compile.
        /// </summary>
        public static bool ArePropertiesEqualDynamic(dynamic rhs, dynamic lhs, bool WithPrimaryKey) { 
            if(WithPrimaryKey)  if (rhs.IDSetting != lhs.IDSetting) return false;
			if (rhs.NameSetting != lhs.NameSetting) return false;
			if (rhs.ValueSetting != lhs.ValueSetting) return false;


            return true;
        }

		public Setting () {
		}

        public void CopyFromItemSetting (I_Setting oldItem, bool WithPrimaryKey) {
            if (WithPrimaryKey) IDSetting = oldItem.IDSetting;
				NameSetting = oldItem.NameSetting;
				ValueSetting = oldItem.ValueSetting;
		}
	
		public int IDSetting {
			get{return m_IDSetting;}
			set{m_IDSetting=value;}
		}
		
		public string NameSetting {
			get{return m_NameSetting;}
			set{m_NameSetting=value;}
		}
		
		public string ValueSetting {
			get{return m_ValueSetting;}
			set{m_ValueSetting=value;}
		}
	}
	public class I_Setting_List : HashSet<I_Setting> {

        /// <summary>
        /// Setting overrides no Equals, so distinct Setting objects with equal values are all kept.
        /// </summary>
        public static implicit operator I_Setting_List(Setting_List l) {
            int C = l.Count;
            var R = new I_Setting_List();
            for (int I = 0; I < C; ++I)
                { R.Add(l[I]); }
            return R;
        } 
	}
}
