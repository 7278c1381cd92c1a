/*
 * Holds a key, a value and a free-text note as a mutable pair whose equality and hash code depend
 * only on the key, so pairs behave as keys in hash-based collections.
 */
using System; 
namespace KVP 
{
    /// <summary>
    /// Generic version of a simple key-value pair implementation.
    /// </summary>
    public class KVPNew<TKEY,TValue>
    {
        #region fields
        #region key
        private TKEY _key;
        #endregion

        #region value
        private TValue _value;
        #endregion

        #region additional data
        private string _additionalData;
        #endregion
        #endregion

        #region constructors

        /// <summary>
        /// Leaves the key and value at their type defaults and the note null.
        /// </summary>
        public KVPNew() {}

        public KVPNew(TKEY key, TValue value)
            : this()
        {
           Key   = key;
           Value = value;
        }
        #endregion

        #region properties

        public TKEY Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public TValue Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public string AdditionalData
        {
            get { return _additionalData; }
            set { _additionalData = value; }
        }
        #endregion

        #region instance methods

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            KVPNew<TKEY,TValue> kvp = obj as KVPNew<TKEY,TValue>;
            // The as cast yields null for any other type, including this class with different type
            // arguments, so those objects never compare equal.
            if (kvp == null) return false;
            // Only the key is compared, so pairs with different values or notes are equal.
            return Equals(this.Key, kvp.Key);
        }

        public override int GetHashCode()
        {
            // A null key hashes to 0, consistent with Equals, where the static object.Equals
            // treats two null keys as equal.
            return this.Key == null ? 0 : this.Key.GetHashCode();
        }
        #endregion
    }//end-class
} //end-namespace
