/*
 * Builds LINQ predicates and selectors for Setting rows over IDSetting, NameSetting and
 * ValueSetting, and uses them to filter the set returned by ObjectSetWithInclude. Methods ending
 * in Q only compose and return an IQueryable. Their void counterparts hand that same query to
 * LoadFromQueryable, inherited from FindInDatabase. The static expression fields are shared by
 * every instance and by the static OrderByField, which sorts any Setting query by a field named at
 * run time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using System.Data.Entity;

using ExceptionUtils;
using FastDatabaseQuery;

namespace KinectDAL
{
    public class Setting_FindDB : FindInDatabase<Setting>
    {
        /// <summary>
        /// The enum has only None, which is also the default of flaginclude.
        /// </summary>
        public enum Include : ulong
        {
            None = 0UL,
		}
		/// <summary>
		/// The exp_ selectors are passed to OrderBy, LoadFrom1PropertyQ and BuildContainsExpression
		/// as the property to work on.
		/// </summary>
		public static Expression<Func<Setting, int>> exp_IDSetting = item => item.IDSetting;
		/// <summary>
		/// Each fexp_ factory captures its argument in a new predicate; fexp_IDSetting(5) yields
		/// item =&gt; item.IDSetting == 5.
		/// </summary>
		public static Func<int, Expression<Func<Setting, bool>>> fexp_IDSetting = value => item => item.IDSetting == value;
		public static Expression<Func<Setting, string>> exp_NameSetting = item => item.NameSetting;
		public static Func<string, Expression<Func<Setting, bool>>> fexp_NameSetting = value => item => item.NameSetting == value;
		/// <summary>
		/// The null test comes first, so Contains is never called on a missing name when the
		/// predicate is evaluated on objects in memory.
		/// </summary>
		public static Func<string, Expression<Func<Setting, bool>>> fexp_NameSettingContains = value => item => item.NameSetting != null && item.NameSetting.Contains(value);
		public static Func<string, Expression<Func<Setting, bool>>> fexp_NameSettingStartsWith = value => item => item.NameSetting != null && item.NameSetting.StartsWith(value);
		/// <summary>
		/// Example: value "Kin%Depth" with separator "%" becomes "kin%depth", then ["kin","depth"],
		/// reaching the two-term case, which matches names whose lower-cased text contains both.
		/// With four or more terms, as in "a%b%c%d", only "a", "b" and "c" are tested.
		/// </summary>
		public static Func<string, string, Expression<Func<Setting, bool>>> fexp_NameSettingContainsMultiple = (value, separator) => 
		{
            // The search text is lower-cased before splitting, and empty pieces are dropped, so
            // "a%%b" yields two terms. An input made only of separators yields zero pieces and
            // matches every row that has a name.
            string[] split = value.ToLower().Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries);
            switch (split.Length)
		    {
                case 0: return item => item.NameSetting != null;
                // A single term is matched alone, so "%abc" is searched as "abc".
                case 1: { var v1 = split[0]; return item => item.NameSetting != null && item.NameSetting.ToLower().Contains(v1); };
                case 2: { var v1 = split[0].Replace(separator, ""); var v2 = split[1].Replace(separator, ""); return item => item.NameSetting != null && item.NameSetting.ToLower().Contains(v1) && item.NameSetting.ToLower().Contains(v2); };
                default: { var v1 = split[0].Replace(separator, ""); var v2 = split[1].Replace(separator, ""); var v3 = split[2].Replace(separator, ""); return item => item.NameSetting != null && item.NameSetting.ToLower().Contains(v1) && item.NameSetting.ToLower().Contains(v2) && item.NameSetting.ToLower().Contains(v3); };
		    }
		};
		/// <summary>
		/// Fixes the separator to "%", so callers pass text such as "kin%depth" directly.
		/// </summary>
		public static Func<string, Expression<Func<Setting, bool>>> fexp_NameSettingContainsMultipleDef = value => fexp_NameSettingContainsMultiple(value, "%");
		public static Expression<Func<Setting, string>> exp_ValueSetting = item => item.ValueSetting;
		public static Func<string, Expression<Func<Setting, bool>>> fexp_ValueSetting = value => item => item.ValueSetting == value;
		public static Func<string, Expression<Func<Setting, bool>>> fexp_ValueSettingContains = value => item => item.ValueSetting != null && item.ValueSetting.Contains(value);
		public static Func<string, Expression<Func<Setting, bool>>> fexp_ValueSettingStartsWith = value => item => item.ValueSetting != null && item.ValueSetting.StartsWith(value);
		/// <summary>
		/// Same term handling as fexp_NameSettingContainsMultiple, applied to ValueSetting instead
		/// of NameSetting.
		/// </summary>
		public static Func<string, string, Expression<Func<Setting, bool>>> fexp_ValueSettingContainsMultiple = (value, separator) => 
		{
            // Lower-cases and splits the same way as the name search, so an input made only of
            // separators also matches every row that has a value.
            string[] split = value.ToLower().Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries);
            switch (split.Length)
		    {
                case 0: return item => item.ValueSetting != null;
                // A single term is matched alone, without the separators at its edges.
                case 1: { var v1 = split[0]; return item => item.ValueSetting != null && item.ValueSetting.ToLower().Contains(v1); };
                case 2: { var v1 = split[0].Replace(separator, ""); var v2 = split[1].Replace(separator, ""); return item => item.ValueSetting != null && item.ValueSetting.ToLower().Contains(v1) && item.ValueSetting.ToLower().Contains(v2); };
                default: { var v1 = split[0].Replace(separator, ""); var v2 = split[1].Replace(separator, ""); var v3 = split[2].Replace(separator, ""); return item => item.ValueSetting != null && item.ValueSetting.ToLower().Contains(v1) && item.ValueSetting.ToLower().Contains(v2) && item.ValueSetting.ToLower().Contains(v3); };
		    }
		};
		public static Func<string, Expression<Func<Setting, bool>>> fexp_ValueSettingContainsMultipleDef = value => fexp_ValueSettingContainsMultiple(value, "%");
        /// <summary>
        /// Holds an Include flag for this instance, defaulting to None.
        /// </summary>
        public Include flaginclude = Include.None;

		/// <summary>
		/// The collection is handed to the FindInDatabase base unchanged.
		/// </summary>
		public Setting_FindDB(ColList<Setting> col) : base(col) { }
		/// <summary>
		/// Unlike the ContainsMultiple factories, the search text is not lower-cased here, so it is
		/// matched exactly as given.
		/// </summary>
		public IQueryable<Setting> LoadFrom_NameSettingContainsQ(string value)
		{
			return ObjectSetWithInclude().Where<Setting>(fexp_NameSettingContains(value));
		}
		public IQueryable<Setting> LoadFrom_ValueSettingContainsQ(string value)
		{
			return ObjectSetWithInclude().Where<Setting>(fexp_ValueSettingContains(value));
		}
	    /// <summary>
	    /// Equality on IDSetting is built by LoadFrom1PropertyQ from the exp_IDSetting selector and
	    /// the given value.
	    /// </summary>
	    public IQueryable<Setting> LoadFrom_IDSettingQ(int Value)
		{
			return LoadFrom1PropertyQ(exp_IDSetting, Value);
		}
		public void LoadFrom_IDSetting(int Value) { LoadFromQueryable(LoadFrom_IDSettingQ(Value)); }
		/// <summary>
		/// The column name string must match a Setting property exactly, because LoadFindIDsColumnQ
		/// looks it up by reflection.
		/// </summary>
		public IQueryable<Setting> LoadFindIDsColumn_IDSettingQ(int[] ColumnValues)
		{
		    return LoadFindIDsColumnQ(ColumnValues, "IDSetting");
		}
		public void LoadFindIDsColumn_IDSetting(int[] ColumnValues) { LoadFromQueryable(LoadFindIDsColumnQ(ColumnValues, "IDSetting")); }
		/// <summary>
		/// List overloads convert to an array and delegate to the array versions, so both take the
		/// same path.
		/// </summary>
		public IQueryable<Setting> LoadFindIDsColumn_IDSettingQ(List<int> ColumnValues)
		{
			return LoadFindIDsColumn_IDSettingQ(ColumnValues.ToArray());
		}
		public void LoadFindIDsColumn_IDSetting(List<int> ColumnValues) { LoadFindIDsColumn_IDSetting(ColumnValues.ToArray()); }
	    public IQueryable<Setting> LoadFrom_NameSettingQ(string Value)
		{
			return LoadFrom1PropertyQ(exp_NameSetting, Value);
		}
		public void LoadFrom_NameSetting(string Value) { LoadFromQueryable(LoadFrom_NameSettingQ(Value)); }
		public IQueryable<Setting> LoadFindIDsColumn_NameSettingQ(string[] ColumnValues)
		{
		    return LoadFindIDsColumnQ(ColumnValues, "NameSetting");
		}
		public void LoadFindIDsColumn_NameSetting(string[] ColumnValues) { LoadFromQueryable(LoadFindIDsColumnQ(ColumnValues, "NameSetting")); }
		public IQueryable<Setting> LoadFindIDsColumn_NameSettingQ(List<string> ColumnValues)
		{
			return LoadFindIDsColumn_NameSettingQ(ColumnValues.ToArray());
		}
		public void LoadFindIDsColumn_NameSetting(List<string> ColumnValues) { LoadFindIDsColumn_NameSetting(ColumnValues.ToArray()); }
	    public IQueryable<Setting> LoadFrom_ValueSettingQ(string Value)
		{
			return LoadFrom1PropertyQ(exp_ValueSetting, Value);
		}
		public void LoadFrom_ValueSetting(string Value) { LoadFromQueryable(LoadFrom_ValueSettingQ(Value)); }
		public IQueryable<Setting> LoadFindIDsColumn_ValueSettingQ(string[] ColumnValues)
		{
		    return LoadFindIDsColumnQ(ColumnValues, "ValueSetting");
		}
		public void LoadFindIDsColumn_ValueSetting(string[] ColumnValues) { LoadFromQueryable(LoadFindIDsColumnQ(ColumnValues, "ValueSetting")); }
		public IQueryable<Setting> LoadFindIDsColumn_ValueSettingQ(List<string> ColumnValues)
		{
			return LoadFindIDsColumn_ValueSettingQ(ColumnValues.ToArray());
		}
		public void LoadFindIDsColumn_ValueSetting(List<string> ColumnValues) { LoadFindIDsColumn_ValueSetting(ColumnValues.ToArray()); }
		/// <summary>
		/// Loads the whole ObjectSetWithInclude result with no filter.
		/// </summary>
		public void LoadAll()
		{
			LoadFromQueryable(ObjectSetWithInclude());
		}
		public void LoadFrom1Property<T>(Expression<Func<Setting, T>> property, T Value)
		{
            LoadFromQueryable(LoadFrom1PropertyQ(property, Value));
		}
		/// <summary>
		/// Each property gets an equality predicate from HelperExpressions.PredicateBinary with
		/// "equal", and the two are joined by EFRebinder. Example: And false with (exp_IDSetting,
		/// 1) and (exp_NameSetting, "x") loads rows whose id is 1 or whose name is "x".
		/// </summary>
		public void LoadFrom2Property<T, U>(Expression<Func<Setting, T>> property1, T Value1, Expression<Func<Setting, U>> property2, U Value2, bool And)
		{
			Expression<Func<Setting, bool>> temp = HelperExpressions.PredicateBinary(property1, Value1, "equal");
			if (And) temp = EFRebinder.Utility.AndRebind(temp, HelperExpressions.PredicateBinary(property2, Value2, "equal"));
			else temp = EFRebinder.Utility.OrRebind(temp, HelperExpressions.PredicateBinary(property2, Value2, "equal"));
			LoadFromQueryable(ObjectSetWithInclude().Where<Setting>(temp));
		}
		public void LoadFindIDsColumn<T>(T[] ColumnValues, string ColumnName)
		{
			LoadFromQueryable(LoadFindIDsColumnQ(ColumnValues, ColumnName));
		}
		/// <summary>
		/// Builds item =&gt; item.ColumnName at run time, then asks BuildContainsExpression for a
		/// membership test against ColumnValues. An unknown or wrongly cased name makes GetProperty
		/// return null, and Expression.Property then throws. T must match the property type or
		/// Expression.Lambda throws.
		/// </summary>
		public IQueryable<Setting> LoadFindIDsColumnQ<T>(T[] ColumnValues, string ColumnName)
		{
			var type = typeof(Setting);
			var item = Expression.Parameter(type, "item");
			Expression property = item;
			var pi = type.GetProperty(ColumnName);
			property = Expression.Property(property, pi);
			var Lambda = Expression.Lambda<Func<Setting, T>>(property, item);
			Expression<Func<Setting, bool>> predicate = BuildContainsExpression<Setting, T>(Lambda, ColumnValues);
			return ObjectSetWithInclude().Where<Setting>(predicate);
		}
		/// <summary>
		/// Same membership filter as LoadFindIDsColumnQ, but on IDSetting through the prebuilt
		/// selector, so no reflection is needed.
		/// </summary>
		public IQueryable<Setting> LoadFindIDsQ(int[] IDSetting)
		{
			Expression<Func<Setting, bool>> predicate = BuildContainsExpression<Setting, int>(exp_IDSetting, IDSetting);
            return ObjectSetWithInclude().Where<Setting>(predicate);
		}
		public IQueryable<Setting> LoadFromPKQ(int IDSetting)
		{
			return ObjectSetWithInclude().Where<Setting>(fexp_IDSetting(IDSetting));
		}
		/// <summary>
		/// Reads ColToLoad after the load and returns its only element when Count is exactly 1;
		/// zero or several entries throw NoElementFoundException carrying the id.
		/// </summary>
		public Setting LoadFromPK(int IDSetting)
		{
			LoadFromQueryable(LoadFromPKQ(IDSetting));
			if (ColToLoad.Count == 1) return ColToLoad[0];
            else throw new NoElementFoundException(IDSetting);
		}
	    /// <summary>
	    /// Runs the query from LoadFindCustomPredicateQ through LoadFromQueryable, like the other
	    /// void loaders.
	    /// </summary>
	    public void LoadFindCustomPredicate()
	    {
	        LoadFromQueryable(LoadFindCustomPredicateQ());
	    }
	    /// <summary>
	    /// Sorts the result of LoadFindCustomPredicateQ by the named field through OrderByField.
	    /// </summary>
	    public IOrderedQueryable<Setting> LoadFindCustomPredicateOrderedQ(string FieldName)
	    {
	        return OrderByField(LoadFindCustomPredicateQ(), FieldName);
	    }
		/// <summary>
		/// Matching is case-insensitive through ToLower, so "NameSetting" and "namesetting" both
		/// sort ascending by NameSetting. A null or empty name throws, and so does any name other
		/// than the three columns.
		/// </summary>
		public static IOrderedQueryable<Setting> OrderByField(IQueryable<Setting> query, string Field1)
		{
			if (string.IsNullOrEmpty(Field1)) throw new ArgumentException("must order by a database field");
			IOrderedQueryable<Setting> instructionF = null;
            switch (Field1.ToLower())
			{
                case "idsetting": instructionF = query.OrderBy(exp_IDSetting); break;
                case "namesetting": instructionF = query.OrderBy(exp_NameSetting); break;
                case "valuesetting": instructionF = query.OrderBy(exp_ValueSetting); break;
				default: throw new ArgumentException("not found database field to order by : " + Field1);
			}
			return instructionF;
		}
    }
}
