/*
 * Pairs an expression tree selecting a U key from T with a flag defaulting to true.
 */
using System;
using System.Linq.Expressions;

namespace KinectDAL
{
    public class CompareOption<T,U> where T:class
    {
        public System.Linq.Expressions.Expression<Func<T, U>> CompareOn;
        public bool Asc=true;
    }
}
