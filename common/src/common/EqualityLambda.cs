using System;
using System.Collections.Generic;


namespace common
{
    /*
     * Lambda Compare 
     * usage : IEnumerable<PaymentTerms> list - collection data
     * list.Distinct(new EqualityLambda<PaymentTerms>((x, y) => x.ID == y.ID, null));
     */
    public class EqualityLambda<T> : IEqualityComparer<T>
    {
        Func<T, T, bool> comparer;
        Func<object, object, bool> comparerDynamic;

        /// <summary>
        /// Either delegate may be null; the typed one wins when both are given.
        /// </summary>
        public EqualityLambda(Func<T, T, bool> compare, Func<object, object, bool> compareDynamic)
        {
            comparer = compare;
            comparerDynamic = compareDynamic;
        }

        public bool Equals(T x, T y)
        {
            if (comparer != null)
                return comparer(x, y);
            else if (comparerDynamic != null)
                return comparerDynamic(x, y);
            // With no delegate, no two items are ever equal, not even an item with itself.
            return false;
        }

        /// <summary>
        /// One hash for every item, so Distinct and other hashed uses leave equality to the delegate.
        /// </summary>
        public int GetHashCode(T obj)
        {
            return 0;
        }
    }
}
