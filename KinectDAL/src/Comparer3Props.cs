/*
 * Sorts objects in memory by up to three keys, each key being a selector lambda plus an ascending
 * flag. The constructors fill FirstCompare, SecondCompare and ThirdCompare in that order, and they
 * turn property names into selectors through the overridable FromNameProperty. Compare moves to
 * the next key only on a tie, and stops at the first key that is not set. Sort orders a copy of an
 * ObservableCollection with this comparer and then moves the items into that order. The Setting
 * and UserFile subclasses map known property names to typed selectors, compare those values
 * directly, and hand any other name back to the base comparison.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

namespace KinectDAL
{
    public class Comparer3PropsInMemory<T> : IComparer<T> where T : class
    {
        /// <summary>
        /// A null FirstCompare makes Compare report every pair as equal, so Sort leaves the order
        /// unchanged.
        /// </summary>
        public CompareOption<T, object> FirstCompare;
        public CompareOption<T, object> SecondCompare;
        public CompareOption<T, object> ThirdCompare;

        public Comparer3PropsInMemory()
        {
        }

        public Comparer3PropsInMemory(Expression<Func<T,object>> Compare, bool Asc1)
            : this()
        {
            FirstCompare = new CompareOption<T, object>() { Asc = Asc1, CompareOn = Compare };
        }

        public Comparer3PropsInMemory(String NameProp1, bool Asc1)
            : this()
        {
            FirstCompare = new CompareOption<T, object>() { Asc = Asc1, CompareOn = FromNameProperty(NameProp1) };
        }

        /// <summary>
        /// Chains to the one-key constructor, so the first key is always set before the second.
        /// </summary>
        public Comparer3PropsInMemory(String NameProp1, bool Asc1, String NameProp2, bool Asc2)
            : this(NameProp1, Asc1)
        {
            SecondCompare = new CompareOption<T, object>() { Asc = Asc2, CompareOn = FromNameProperty(NameProp2) };
        }

        public Comparer3PropsInMemory(String NameProp1, bool Asc1, String NameProp2, bool Asc2, String NameProp3, bool Asc3)
            : this(NameProp1, Asc1, NameProp2, Asc2)
        {
            ThirdCompare = new CompareOption<T, object>() { Asc = Asc3, CompareOn = FromNameProperty(NameProp3) };
        }

        /// <summary>
        /// Subclasses override this to turn a property name into a selector; the base version
        /// returns null.
        /// </summary>
        public virtual Expression<Func<T, object>> FromNameProperty(String Name)
        {
            return null;
        }

        /// <summary>
        /// Gives the member name of a selector such as x =&gt; x.NameFile; the subclasses switch on
        /// that name to pick a typed comparison.
        /// </summary>
        protected static string GetPropertyName<T1, REF>(Expression<Func<T1, REF>> property)
        {
            var expression = GetMemberInfo(property);
            return expression.Member.Name;
        }

        /// <summary>
        /// OrderBy is stable, so items that tie on every key keep their relative order.
        /// </summary>
        public void Sort(ObservableCollection<T> col)
        {
            var v = col.OrderBy(x => x, this);

            // The sorted sequence is copied into a list before any Move, because OrderBy evaluates
            // lazily over col, which the loop changes.
            var vs = new List<T>(v);
            // Every earlier slot already holds its item, so each step only pulls the next item
            // forward. For example, [c,a,b] becomes [a,c,b] at i=0, then [a,b,c] at i=1, and c
            // already sits at index 2.
            for (int i = 0; i < vs.Count(); i++)
                col.Move(col.IndexOf(vs[i]), i);
        }

        private static MemberExpression GetMemberInfo(Expression method)
        {
            LambdaExpression lambda = method as LambdaExpression;
            if (lambda == null)
                throw new ArgumentNullException("lambda");

            MemberExpression memberExpr = null;

            // A value-type member such as an Int64 is boxed to object, so its body is a Convert
            // node that wraps the member access.
            if (lambda.Body.NodeType == ExpressionType.Convert)
            {
                memberExpr = ((UnaryExpression)lambda.Body).Operand as MemberExpression;
            }
            else if (lambda.Body.NodeType == ExpressionType.MemberAccess)
            {
                memberExpr = lambda.Body as MemberExpression;
            }

            // Any other body, such as a method call or a constant, has no member name and is
            // rejected.
            if (memberExpr == null)
                throw new ArgumentException("memberExpr");

            return memberExpr;
        }

        /// <summary>
        /// Compiles the selector again on every call. A value that is not IComparable counts as
        /// null, and null sorts before any non-null value. For example, with ox=5 and oy=null the
        /// result is 1.
        /// </summary>
        public virtual int CompareOptions(CompareOption<T, object> first, T x, T y)
        {
            var v = first.CompareOn.Compile();
            var ox = v(x) as IComparable;
            var oy = v(y) as IComparable;
            int iRet = 0;
            if (ox == null && oy == null) iRet = 0;
            if (ox != null && oy == null) iRet = 1;
            if (ox == null && oy != null) iRet = -1;
            if (ox != null && oy != null) iRet = ox.CompareTo(oy);
            // For a descending key the sign is flipped, so a CompareTo result of 1 becomes -1.
            if (!first.Asc) { iRet *= -1; }
            return iRet;
        }

        /// <summary>
        /// Lets a later key decide only when the earlier keys tie. For example, with Name ascending
        /// and then ID descending, two equal names are ordered by the larger ID first.
        /// </summary>
        public int Compare(T x, T y)
        {
            if (FirstCompare == null) return 0;
            int iRet = CompareOptions(FirstCompare, x, y); if (iRet != 0 || SecondCompare == null) return iRet;
            iRet = CompareOptions(SecondCompare, x, y); if (iRet != 0 || ThirdCompare == null) return iRet;
            iRet = CompareOptions(ThirdCompare, x, y);
            return iRet;
        }
    }

    public class Setting_Comparer : Comparer3PropsInMemory<Setting>
    {

        public Setting_Comparer(Expression<Func<Setting, object>> Compare1, bool Asc1) : base(Compare1, Asc1) { }
        public Setting_Comparer(String NameProp1, bool Asc1) : base(NameProp1, Asc1) { }
        public Setting_Comparer(String NameProp1, bool Asc1, String NameProp2, bool Asc2) : base(NameProp1, Asc1, NameProp2, Asc2) { }
        public Setting_Comparer(String NameProp1, bool Asc1, String NameProp2, bool Asc2, String NameProp3, bool Asc3) : base(NameProp1, Asc1, NameProp2, Asc2, NameProp3, Asc3) { }

        public override Expression<Func<Setting, object>> FromNameProperty(String Name)
        {
            switch (Name)
            {
                case "IDSetting":
                    return x => x.IDSetting;
                case "NameSetting":
                    return x => x.NameSetting;
                case "ValueSetting":
                    return x => x.ValueSetting;

                // Builds item => (object)item.Name for any other member name;
                // Expression.PropertyOrField throws ArgumentException when Setting has no such
                // property or field.
                default:
                    var itemType = typeof(Setting);
                    var item = Expression.Parameter(itemType, "item");
                    return Expression.Lambda<Func<Setting, object>>(Expression.Convert(Expression.PropertyOrField(item, Name), typeof(object)), item);
            }
        }


        /// <summary>
        /// Works out the member name on each call and picks a typed comparison for the known names.
        /// Unboxing to a type other than the exact boxed type throws InvalidCastException.
        /// </summary>
        public override int CompareOptions(CompareOption<Setting, object> first, Setting x, Setting y)
        {
            var key = GetPropertyName(first.CompareOn);
            var v = first.CompareOn.Compile();
            int iRet = 0;
            switch (key)
            {
                case "IDSetting":
                    var vIDSetting = (Int32)v(x); var tvIDSetting = (Int32)v(y);
                    iRet = vIDSetting.CompareTo(tvIDSetting);
                    break;

                case "NameSetting":
                    // String.Compare is culture-sensitive and, like the base path, orders nulls
                    // first.
                    var vNameSetting = (String)v(x); var tvNameSetting = (String)v(y);
                    iRet = String.Compare(vNameSetting, tvNameSetting);
                    break;

                case "ValueSetting":
                    var vValueSetting = (String)v(x); var tvValueSetting = (String)v(y);
                    // Same culture-sensitive string ordering as NameSetting, with nulls first.
                    iRet = String.Compare(vValueSetting, tvValueSetting);
                    break;

                // Returns straight away, because the base method applies the Asc flag itself;
                // applying it again here would cancel it.
                default: return base.CompareOptions(first, x, y);

            }
            // Applied only to the typed branches above.
            if (!first.Asc) { iRet *= -1; }
            return iRet;
        }
    }

    public class UserFile_Comparer : Comparer3PropsInMemory<UserFile>
    {

        public UserFile_Comparer(Expression<Func<UserFile, object>> Compare1, bool Asc1) : base(Compare1, Asc1) { }
        public UserFile_Comparer(String NameProp1, bool Asc1) : base(NameProp1, Asc1) { }
        public UserFile_Comparer(String NameProp1, bool Asc1, String NameProp2, bool Asc2) : base(NameProp1, Asc1, NameProp2, Asc2) { }
        public UserFile_Comparer(String NameProp1, bool Asc1, String NameProp2, bool Asc2, String NameProp3, bool Asc3) : base(NameProp1, Asc1, NameProp2, Asc2, NameProp3, Asc3) { }

        public override Expression<Func<UserFile, object>> FromNameProperty(String Name)
        {
            switch (Name)
            {
                case "IDFile":
                    return x => x.IDFile;
                case "NameFile":
                    return x => x.NameFile;
                case "PathFile":
                    return x => x.PathFile;
                case "CreatedDate":
                    return x => x.CreatedDate;
                case "SavedInCloud":
                    return x => x.SavedInCloud;

                // Other names resolve through an expression tree in the same way as in
                // Setting_Comparer.
                default:
                    var itemType = typeof(UserFile);
                    var item = Expression.Parameter(itemType, "item");
                    return Expression.Lambda<Func<UserFile, object>>(Expression.Convert(Expression.PropertyOrField(item, Name), typeof(object)), item);
            }
        }


        public override int CompareOptions(CompareOption<UserFile, object> first, UserFile x, UserFile y)
        {
            var key = GetPropertyName(first.CompareOn);
            var v = first.CompareOn.Compile();
            int iRet = 0;
            switch (key)
            {
                case "IDFile":
                    // The unboxing here requires the boxed value to be exactly Int64.
                    var vIDFile = (Int64)v(x); var tvIDFile = (Int64)v(y);
                    iRet = vIDFile.CompareTo(tvIDFile);
                    break;

                case "NameFile":
                    var vNameFile = (String)v(x); var tvNameFile = (String)v(y);
                    iRet = String.Compare(vNameFile, tvNameFile);
                    break;

                case "PathFile":
                    var vPathFile = (String)v(x); var tvPathFile = (String)v(y);
                    iRet = String.Compare(vPathFile, tvPathFile);
                    break;

                case "CreatedDate":
                    var vCreatedDate = (DateTime)v(x); var tvCreatedDate = (DateTime)v(y);
                    iRet = vCreatedDate.CompareTo(tvCreatedDate);
                    break;

                // A null flag sorts before a set one, and Boolean.CompareTo puts false before
                // true. For example, null, false and true sort in that order when ascending.
                case "SavedInCloud":
                    var vSavedInCloud = (Boolean?)v(x); var tvSavedInCloud = (Boolean?)v(y);
                    if (vSavedInCloud == null && tvSavedInCloud == null) iRet = 0;
                    if (vSavedInCloud != null && tvSavedInCloud == null) iRet = 1;
                    if (vSavedInCloud == null && tvSavedInCloud != null) iRet = -1;
                    if (vSavedInCloud.HasValue && tvSavedInCloud.HasValue) iRet = vSavedInCloud.Value.CompareTo(tvSavedInCloud.Value);
                    break;

                default: return base.CompareOptions(first, x, y);

            }
            if (!first.Asc) { iRet *= -1; }
            return iRet;
        }
    }
}
