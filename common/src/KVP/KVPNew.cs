/*
 * Holds a key, a value and a free-text extra field. Equality and hashing use the key alone, so two
 * instances with the same key but different values count as the same item in sets, dictionaries
 * and Distinct.
 */
using System;

namespace KVP
{

    public class KVPNew<TKEY, TValue>
    {       

        private TKEY CKey;
        private TValue CValue;
        private string CAdditionalData;

        public KVPNew()
        {
        }

        public KVPNew(TKEY key, TValue value)
            : this()
        {
            this.Key = key;
            this.Value = value;
        }

        public TKEY Key
        {
            get { return CKey; }
            set { CKey = value; }
        }
        public TValue Value
        {
            get { return CValue; }
            set { CValue = value; }
        }

        public string AdditionalData
        {
            get { return CAdditionalData; }
            set { CAdditionalData = value; }
        }

        public long AdditionalDataLong
        {
            get
            {
                try
                {
                    // Null, non-numeric or out-of-range text all throw here. Examples: "abc" and
                    // null both return Int64.MinValue, so a stored MinValue cannot be told apart
                    // from unparsable data.
                    return Int64.Parse(AdditionalData);
                }
                catch
                {
                    return Int64.MinValue;
                }
            }
            // Stores the number as text, so the AdditionalData string and this property always
            // reflect one field.
            set { AdditionalData = value.ToString(); }
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            var kvp = obj as KVPNew<TKEY, TValue>;
            if (kvp == null) return false;
            // Two null keys are equal.
            return Equals(this.Key, kvp.Key);
        }

        public override int GetHashCode()
        {
            // A null Key hashes to 0.
            return this.Key == null ? 0 : this.Key.GetHashCode();
        }

        public string View()
        {
            // Null parts concatenate as empty text. For example, key 5 with a null value and null
            // data gives "5--".
            return this.Key + "-" + this.Value + "-" + this.AdditionalData;
        }


    }
}
