using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using EFRebinder;

namespace FastDatabaseQuery
{
    /// <summary>
    /// Builds queries over the list's context and loads their results into the list.
    /// </summary>
    public class FindInDatabase<T> where T : class
    {
        Expression<Func<T, bool>> customPredicate;

        public FindInDatabase(ColList<T> col)
        {
            ColToLoad = col;
        }

        public ColList<T> ColToLoad { get; private set; }

        public virtual IQueryable<T> ObjectSetWithInclude()
        {
            return ColToLoad.Conection.Set<T>();
        }

        public void LoadFromQueryable(IQueryable<T> query)
        {
            ColToLoad.Load(query.ToList());
        }

        public IQueryable<T> LoadFrom1PropertyQ<U>(Expression<Func<T, U>> property, U Value)
        {
            return ObjectSetWithInclude().Where(HelperExpressions.PredicateBinary(property, Value, "equal"));
        }

        /// <summary>
        /// item =&gt; values holds item's selected value, as one equality per value joined by OR;
        /// no values match nothing.
        /// </summary>
        public static Expression<Func<TElement, bool>> BuildContainsExpression<TElement, TValue>(Expression<Func<TElement, TValue>> valueSelector, IEnumerable<TValue> values)
        {
            Expression body = values
                .Select(value => HelperExpressions.PredicateBinary(valueSelector, value, "equal").Body)
                .DefaultIfEmpty(Expression.Constant(false))
                .Aggregate(Expression.OrElse);
            return Expression.Lambda<Func<TElement, bool>>(body, valueSelector.Parameters);
        }

        /// <summary>
        /// Joins the predicate to the ones added before, with AND when And is true, else with OR.
        /// </summary>
        public void AddToCustomPredicate(Expression<Func<T, bool>> predicate, bool And)
        {
            if (customPredicate == null) customPredicate = predicate;
            else customPredicate = And ? customPredicate.AndRebind(predicate) : customPredicate.OrRebind(predicate);
        }

        public IQueryable<T> LoadFindCustomPredicateQ()
        {
            var query = ObjectSetWithInclude();
            return customPredicate == null ? query : query.Where(customPredicate);
        }
    }

    public static class HelperExpressions
    {
        /// <summary>
        /// item =&gt; property(item) compared with value; "equal" is the one operator.
        /// </summary>
        public static Expression<Func<T, bool>> PredicateBinary<T, U>(Expression<Func<T, U>> property, U value, string operation)
        {
            if (operation != "equal") throw new ArgumentException("operation not implemented " + operation);
            var body = Expression.Equal(property.Body, Expression.Constant(value, typeof(U)));
            return Expression.Lambda<Func<T, bool>>(body, property.Parameters);
        }
    }
}

namespace EFRebinder
{
    /// <summary>
    /// Joins two predicates into one over the first one's parameter, a form Entity Framework can
    /// translate.
    /// </summary>
    public static class Utility
    {
        public static Expression<Func<T, bool>> AndRebind<T>(this Expression<Func<T, bool>> first, Expression<Func<T, bool>> second)
        {
            return Rebind(first, second, Expression.AndAlso);
        }

        public static Expression<Func<T, bool>> OrRebind<T>(this Expression<Func<T, bool>> first, Expression<Func<T, bool>> second)
        {
            return Rebind(first, second, Expression.OrElse);
        }

        static Expression<Func<T, bool>> Rebind<T>(Expression<Func<T, bool>> first, Expression<Func<T, bool>> second, Func<Expression, Expression, BinaryExpression> join)
        {
            var secondBody = new ParameterRebinder(second.Parameters[0], first.Parameters[0]).Visit(second.Body);
            return Expression.Lambda<Func<T, bool>>(join(first.Body, secondBody), first.Parameters);
        }

        class ParameterRebinder : ExpressionVisitor
        {
            readonly ParameterExpression from, to;

            public ParameterRebinder(ParameterExpression from, ParameterExpression to)
            {
                this.from = from;
                this.to = to;
            }

            protected override Expression VisitParameter(ParameterExpression node)
            {
                return node == from ? to : node;
            }
        }
    }
}
