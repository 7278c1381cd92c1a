/*
 * Builds LINQ-to-Entities queries over UserFile rows and loads their results through the
 * FindInDatabase<UserFile> base class. Each column has a public static selector (exp_*) and
 * predicate factories (fexp_*) that close over the caller's values. The instance methods combine
 * these with the base query from ObjectSetWithInclude. Methods ending in Q return the query
 * unexecuted, and their partners without Q hand that same query to LoadFromQueryable. OrderByField
 * maps a field name to one of the selectors, and LoadFromPK reads ColToLoad right after loading to
 * return a single row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using FastDatabaseQuery;
using EFRebinder;
using ExceptionUtils;
using System.Data.Entity;
using System.Reflection;

namespace KinectDAL
{
    /// <summary>
    /// The collection given to the constructor goes straight to the base class; every Load* method
    /// below adds its rows through LoadFromQueryable rather than returning them.
    /// </summary>
    public class UserFile_FindDB : FindInDatabase<UserFile>
    {
        #region partial custom properties

        /// <summary>
        /// Only None is declared, so flaginclude can hold no other named flag until members are
        /// added here.
        /// </summary>
        public enum Include : ulong
        {
            None = 0,
        }

        public Include flaginclude = Include.None;

        #endregion

        #region partial custom functions

        /// <summary>
        /// The query starts from ObjectSetWithInclude and adds the Contains predicate, so rows
        /// whose NameFile is null are dropped by that predicate's null check; the query is returned
        /// without running it.
        /// </summary>
        public IQueryable<UserFile> LoadFrom_NameFileContainsQ(string value)
        {
            return ObjectSetWithInclude().Where(fexp_NameFileContains(value));
        }

        /// <summary>
        /// Works like LoadFrom_NameFileContainsQ but filters on PathFile, again excluding rows
        /// whose path is null.
        /// </summary>
        public IQueryable<UserFile> LoadFrom_PathFileContainsQ(string value)
        {
            return ObjectSetWithInclude().Where(fexp_PathFileContains(value));
        }



        #endregion

        /// <summary>
        /// The column list is handed to the base unchanged; this class keeps no state of its own
        /// apart from flaginclude.
        /// </summary>
        public UserFile_FindDB(ColList<UserFile> col) : base(col) { }



        #region load properties
        #region IDFile

        /// <summary>
        /// Shared selector, reused by LoadFrom_IDFileQ, LoadFindIDsQ and OrderByField; being public
        /// static and not readonly, an assignment here changes the queries of every instance.
        /// </summary>
        public static Expression<Func<UserFile, long>> exp_IDFile = item => item.IDFile;
        /// <summary>
        /// Each call captures value in a new expression, so the value becomes a query parameter
        /// rather than a constant fixed when the field is initialised; LoadFromPKQ uses this
        /// factory.
        /// </summary>
        public static Func<long, Expression<Func<UserFile, bool>>> fexp_IDFile = value =>
            item => item.IDFile == value;


        
        /// <summary>
        /// Passes the selector and value to the base LoadFrom1PropertyQ; how that method compares
        /// them is defined in the base class.
        /// </summary>
        public IQueryable<UserFile> LoadFrom_IDFileQ(long Value)
        {
            return LoadFrom1PropertyQ(exp_IDFile, Value);
        }

        public void LoadFrom_IDFile(long Value)
        {
            LoadFromQueryable(LoadFrom_IDFileQ(Value));
        }


        /// <summary>
        /// The column name is resolved by reflection in LoadFindIDsColumnQ&lt;T&gt;, and T is
        /// inferred as long here, which matches the IDFile property type.
        /// </summary>
        public IQueryable<UserFile> LoadFindIDsColumn_IDFileQ(long[] ColumnValues)
        {
            return LoadFindIDsColumnQ(ColumnValues, "IDFile");
        }

        public void LoadFindIDsColumn_IDFile(long[] ColumnValues)
        {
            LoadFromQueryable(LoadFindIDsColumnQ(ColumnValues, "IDFile"));
        }

        /// <summary>
        /// The list is copied to an array and passed to the array overload; a null list throws
        /// NullReferenceException at ToArray.
        /// </summary>
        public IQueryable<UserFile> LoadFindIDsColumn_IDFileQ(List<long> ColumnValues)
        {
            return LoadFindIDsColumn_IDFileQ(ColumnValues.ToArray());
        }

        public void LoadFindIDsColumn_IDFile(List<long> ColumnValues)
        {
            LoadFindIDsColumn_IDFile(ColumnValues.ToArray());
        }

        #endregion IDFile

        #region NameFile
        /// <summary>
        /// Selector used by LoadFrom_NameFileQ and by OrderByField for the "namefile" case.
        /// </summary>
        public static Expression<Func<UserFile, string>> exp_NameFile = item => item.NameFile;
        public static Func<string, Expression<Func<UserFile, bool>>> fexp_NameFile = value =>
            item => item.NameFile == value;


        /// <summary>
        /// No case folding happens here, unlike the ContainsMultiple variant, so matching follows
        /// whatever comparison the database applies.
        /// </summary>
        public static Func<string, Expression<Func<UserFile, bool>>> fexp_NameFileContains = value =>
            item => item.NameFile != null && item.NameFile.Contains(value);
        public static Func<string, Expression<Func<UserFile, bool>>> fexp_NameFileStartsWith = value =>
            item => item.NameFile != null && item.NameFile.StartsWith(value);

        /// <summary>
        /// Calling this with a null value throws NullReferenceException at ToLower, before any
        /// expression is built.
        /// </summary>
        public static Func<string, string, Expression<Func<UserFile, bool>>> fexp_NameFileContainsMultiple = (value, separator) =>
        {
            // Lower-cased before splitting, so every word is lower case and matches the
            // lower-cased column on both sides.
            var valueLower = value.ToLower(); 
            // Empty pieces are dropped, so "%%a%" yields one word. An input made only of
            // separators yields zero words and matches every file that has a name.
            var words = valueLower.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries);

            // The number of words picks how many Contains tests are combined with AND, so every
            // word must appear somewhere in the name, in any order.
            switch (words.Length)
            {
                case 0:
                    return item => item.NameFile != null;
                // With one word that word alone is matched, so "abc%" is searched as "abc".
                case 1:
                    {
                        var v1 = words[0];
                        return item => item.NameFile != null && item.NameFile.ToLower().Contains(v1);
                    }                                    
                case 2:
                    {
                        var v1 = words[0].Replace(separator, ""); var v2 = words[1].Replace(separator, ""); 
                        return item => (item.NameFile != null && item.NameFile.ToLower().Contains(v1) && item.NameFile.ToLower().Contains(v2));
                    }                    
                // Only the first three words are used: "a%b%c%d" matches names containing a, b and
                // c, whatever follows, and d is ignored.
                default:
                    {
                        var v1 = words[0].Replace(separator, ""); var v2 = words[1].Replace(separator, ""); var v3 = words[2].Replace(separator, "");
                        return item => (item.NameFile != null && item.NameFile.ToLower().Contains(v1) && item.NameFile.ToLower().Contains(v2) && item.NameFile.ToLower().Contains(v3));
                    }                    
            }                        
        };

        /// <summary>
        /// Fixes the separator to "%": "Red%Car" becomes the words "red" and "car" and matches a
        /// name such as "car_red".
        /// </summary>
        public static Func<string, Expression<Func<UserFile, bool>>> fexp_NameFileContainsMultipleDef = value => fexp_NameFileContainsMultiple(value, "%");
        

        

        
        public IQueryable<UserFile> LoadFrom_NameFileQ(string Value)
        {
            return LoadFrom1PropertyQ(exp_NameFile, Value);
        }

        public void LoadFrom_NameFile(string Value)
        {
            LoadFromQueryable(LoadFrom_NameFileQ(Value));
        }


        /// <summary>
        /// ColumnValues must be strings because the NameFile property is a string; a differing T
        /// makes the lambda in LoadFindIDsColumnQ&lt;T&gt; fail to build.
        /// </summary>
        public IQueryable<UserFile> LoadFindIDsColumn_NameFileQ(string[] ColumnValues)
        {
            return LoadFindIDsColumnQ(ColumnValues, "NameFile");
        }

        public void LoadFindIDsColumn_NameFile(string[] ColumnValues)
        {
            LoadFromQueryable(LoadFindIDsColumnQ(ColumnValues, "NameFile"));
        }

        public IQueryable<UserFile> LoadFindIDsColumn_NameFileQ(List<string> ColumnValues)
        {
            return LoadFindIDsColumn_NameFileQ(ColumnValues.ToArray());
        }

        public void LoadFindIDsColumn_NameFile(List<string> ColumnValues)
        {
            LoadFindIDsColumn_NameFile(ColumnValues.ToArray());
        }
        #endregion NameFile

        #region PathFile
        /// <summary>
        /// Selector used by LoadFrom_PathFileQ and by OrderByField for the "pathfile" case.
        /// </summary>
        public static Expression<Func<UserFile, string>> exp_PathFile = item => item.PathFile;
        public static Func<string, Expression<Func<UserFile, bool>>> fexp_PathFile = value =>
            item => item.PathFile == value;


        public static Func<string, Expression<Func<UserFile, bool>>> fexp_PathFileContains = value =>
            item => item.PathFile != null && item.PathFile.Contains(value);
        public static Func<string, Expression<Func<UserFile, bool>>> fexp_PathFileStartsWith = value =>
            item => item.PathFile != null && item.PathFile.StartsWith(value);

        /// <summary>
        /// Same word splitting and three-word limit as fexp_NameFileContainsMultiple, applied to
        /// PathFile; a null value throws at ToLower here too.
        /// </summary>
        public static Func<string, string, Expression<Func<UserFile, bool>>> fexp_PathFileContainsMultiple = (value, separator) =>
        {
            // Lower-cased before splitting, so every word is lower case and matches the
            // lower-cased column on both sides.
            var valueLower = value.ToLower(); 
            // Empty pieces are dropped. An input made only of separators yields zero words and
            // matches every file that has a path.
            var words = valueLower.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries);

            switch (words.Length)
            {
                case 0:
                    return item => item.PathFile != null;
                case 1:
                    {
                        var v1 = words[0];
                        return item => item.PathFile != null && item.PathFile.ToLower().Contains(v1);
                    }                                    
                case 2:
                    {
                        var v1 = words[0].Replace(separator, ""); var v2 = words[1].Replace(separator, ""); 
                        return item => (item.PathFile != null && item.PathFile.ToLower().Contains(v1) && item.PathFile.ToLower().Contains(v2));
                    }                    
                default:
                    {
                        var v1 = words[0].Replace(separator, ""); var v2 = words[1].Replace(separator, ""); var v3 = words[2].Replace(separator, "");
                        return item => (item.PathFile != null && item.PathFile.ToLower().Contains(v1) && item.PathFile.ToLower().Contains(v2) && item.PathFile.ToLower().Contains(v3));
                    }                    
            }                        
        };

        /// <summary>
        /// Example: "docs%%2" splits into "docs" and "2" and matches paths containing both.
        /// </summary>
        public static Func<string, Expression<Func<UserFile, bool>>> fexp_PathFileContainsMultipleDef = value => fexp_PathFileContainsMultiple(value, "%");
        

        

        
        public IQueryable<UserFile> LoadFrom_PathFileQ(string Value)
        {
            return LoadFrom1PropertyQ(exp_PathFile, Value);
        }

        public void LoadFrom_PathFile(string Value)
        {
            LoadFromQueryable(LoadFrom_PathFileQ(Value));
        }


        public IQueryable<UserFile> LoadFindIDsColumn_PathFileQ(string[] ColumnValues)
        {
            return LoadFindIDsColumnQ(ColumnValues, "PathFile");
        }

        public void LoadFindIDsColumn_PathFile(string[] ColumnValues)
        {
            LoadFromQueryable(LoadFindIDsColumnQ(ColumnValues, "PathFile"));
        }

        public IQueryable<UserFile> LoadFindIDsColumn_PathFileQ(List<string> ColumnValues)
        {
            return LoadFindIDsColumn_PathFileQ(ColumnValues.ToArray());
        }

        public void LoadFindIDsColumn_PathFile(List<string> ColumnValues)
        {
            LoadFindIDsColumn_PathFile(ColumnValues.ToArray());
        }
        #endregion PathFile

        #region CreatedDate
        /// <summary>
        /// Selector used by LoadFrom_CreatedDateQ and by OrderByField for the "createddate" case.
        /// </summary>
        public static Expression<Func<UserFile, DateTime>> exp_CreatedDate = item => item.CreatedDate;
        public static Func<DateTime, Expression<Func<UserFile, bool>>> fexp_CreatedDate = value =>
            item => item.CreatedDate == value;


        /// <summary>
        /// Both bounds are excluded, so a row stamped exactly at value1 or value2 is not matched;
        /// BetweenEq below includes both.
        /// </summary>
        public static Func<DateTime, DateTime, Expression<Func<UserFile, bool>>> fexp_CreatedDateBetween = (value1, value2) =>
                item => (item.CreatedDate > value1 && item.CreatedDate < value2);
        public static Func<DateTime, DateTime, Expression<Func<UserFile, bool>>> fexp_CreatedDateBetweenEq = (value1, value2) =>
                item => (item.CreatedDate >= value1 && item.CreatedDate <= value2);
        /// <summary>
        /// Widens the range to whole days: value1 on day 3 at 14:00 and value2 on day 5 at 09:00
        /// give day 3 at 00:00 up to, but not including, day 6 at 00:00.
        /// </summary>
        public static Func<DateTime, DateTime, Expression<Func<UserFile, bool>>> fexp_CreatedDateBetweenEqDate = (value1, value2) =>
                {
                    value1 = value1.Date;
                    // Adding one day and comparing with < keeps every time on value2's day,
                    // including times just before midnight, without naming a last instant of the
                    // day.
                    value2 = value2.Date.AddDays(1);
                    return item => (item.CreatedDate >= value1 && item.CreatedDate < value2);
                };

        /// <summary>
        /// Passing the same value twice selects the single calendar day of value1, whatever its
        /// time of day.
        /// </summary>
        public static Func<DateTime, Expression<Func<UserFile, bool>>> fexp_CreatedDateExactlyOnDate = value1 =>
                fexp_CreatedDateBetweenEqDate(value1, value1);

        public static Func<DateTime, Expression<Func<UserFile, bool>>> fexp_CreatedDateGreater = value =>
            item => item.CreatedDate > value;
        public static Func<DateTime, Expression<Func<UserFile, bool>>> fexp_CreatedDateGreaterEq = value =>
            item => item.CreatedDate >= value;
        public static Func<DateTime, Expression<Func<UserFile, bool>>> fexp_CreatedDateLess = value =>
            item => item.CreatedDate < value;
        public static Func<DateTime, Expression<Func<UserFile, bool>>> fexp_CreatedDateLessEq = value =>
            item => item.CreatedDate <= value;
        

        

        
        public IQueryable<UserFile> LoadFrom_CreatedDateQ(DateTime Value)
        {
            return LoadFrom1PropertyQ(exp_CreatedDate, Value);
        }

        public void LoadFrom_CreatedDate(DateTime Value)
        {
            LoadFromQueryable(LoadFrom_CreatedDateQ(Value));
        }


        public IQueryable<UserFile> LoadFindIDsColumn_CreatedDateQ(DateTime[] ColumnValues)
        {
            return LoadFindIDsColumnQ(ColumnValues, "CreatedDate");
        }

        public void LoadFindIDsColumn_CreatedDate(DateTime[] ColumnValues)
        {
            LoadFromQueryable(LoadFindIDsColumnQ(ColumnValues, "CreatedDate"));
        }

        public IQueryable<UserFile> LoadFindIDsColumn_CreatedDateQ(List<DateTime> ColumnValues)
        {
            return LoadFindIDsColumn_CreatedDateQ(ColumnValues.ToArray());
        }

        public void LoadFindIDsColumn_CreatedDate(List<DateTime> ColumnValues)
        {
            LoadFindIDsColumn_CreatedDate(ColumnValues.ToArray());
        }

        /// <summary>
        /// The day predicate must be added before LoadFindCustomPredicateOrderedQ builds the query,
        /// or the query is built without it; results are sorted ascending by CreatedDate.
        /// </summary>
        public void LoadFromCreatedDateExactly(DateTime dt)
        {
            AddToCustomPredicate(fexp_CreatedDateExactlyOnDate(dt), true);
            // OrderByField lower-cases this name and throws ArgumentException if it does not map
            // to one of its cases.
            IOrderedQueryable<UserFile> qry = LoadFindCustomPredicateOrderedQ(UserFile_List.FieldNames.CreatedDate);
            LoadFromQueryable(qry);
        }


        #endregion CreatedDate

        #region SavedInCloud
        /// <summary>
        /// The selector's type is bool?, so the column can hold null as well as true and false.
        /// </summary>
        public static Expression<Func<UserFile, bool?>> exp_SavedInCloud = item => item.SavedInCloud;
        /// <summary>
        /// The explicit null check means a null value matches no rows, and rows whose SavedInCloud
        /// is null never match any value.
        /// </summary>
        public static Func<bool?, Expression<Func<UserFile, bool>>> fexp_SavedInCloud = value =>
            item => item.SavedInCloud != null && item.SavedInCloud == value;


        

        

        
        /// <summary>
        /// Goes through LoadFrom1PropertyQ rather than fexp_SavedInCloud, so the null check in that
        /// factory does not apply on this path.
        /// </summary>
        public IQueryable<UserFile> LoadFrom_SavedInCloudQ(bool? Value)
        {
            return LoadFrom1PropertyQ(exp_SavedInCloud, Value);
        }

        public void LoadFrom_SavedInCloud(bool? Value)
        {
            LoadFromQueryable(LoadFrom_SavedInCloudQ(Value));
        }


        /// <summary>
        /// T is inferred as bool?, matching the nullable SavedInCloud property that
        /// LoadFindIDsColumnQ&lt;T&gt; looks up by name.
        /// </summary>
        public IQueryable<UserFile> LoadFindIDsColumn_SavedInCloudQ(bool?[] ColumnValues)
        {
            return LoadFindIDsColumnQ(ColumnValues, "SavedInCloud");
        }

        public void LoadFindIDsColumn_SavedInCloud(bool?[] ColumnValues)
        {
            LoadFromQueryable(LoadFindIDsColumnQ(ColumnValues, "SavedInCloud"));
        }

        public IQueryable<UserFile> LoadFindIDsColumn_SavedInCloudQ(List<bool?> ColumnValues)
        {
            return LoadFindIDsColumn_SavedInCloudQ(ColumnValues.ToArray());
        }

        public void LoadFindIDsColumn_SavedInCloud(List<bool?> ColumnValues)
        {
            LoadFindIDsColumn_SavedInCloud(ColumnValues.ToArray());
        }
        #endregion SavedInCloud

        #endregion load properties

        #region call from UI

        /// <summary>
        /// Loads the unfiltered base query, so every row it yields is passed to LoadFromQueryable.
        /// </summary>
        public void LoadAll()
        {
            LoadFromQueryable(ObjectSetWithInclude());
        }

        public void LoadFrom1Property<T>(Expression<Func<UserFile, T>> property, T Value)
        {
            LoadFromQueryable(LoadFrom1PropertyQ(property, Value));
        }

        /// <summary>
        /// Both comparisons are built by PredicateBinary with "equal" and then joined; with And
        /// false a row matching either property/value pair is loaded.
        /// </summary>
        public void LoadFrom2Property<T, U>(Expression<Func<UserFile, T>> property1, T Value1, Expression<Func<UserFile, U>> property2, U Value2, bool And)
        {
            var func1 = HelperExpressions.PredicateBinary(property1, Value1, "equal");
            Expression<Func<UserFile, bool>> func;
            if (And)
                func = func1.AndRebind(HelperExpressions.PredicateBinary(property2, Value2, "equal"));
            else
                func = func1.OrRebind(HelperExpressions.PredicateBinary(property2, Value2, "equal"));
            
            // The combined predicate is applied to ObjectSetWithInclude, so the same base query is
            // used as in the single-property loaders.
            LoadFromQueryable(ObjectSetWithInclude().Where(func));
        }


        public void LoadFindIDsColumn<T>(T[] ColumnValues, string ColumnName)
        {
            LoadFromQueryable(LoadFindIDsColumnQ<T>(ColumnValues, ColumnName));
        }

        /// <summary>
        /// Builds item =&gt; item.&lt;ColumnName&gt; at run time so one method serves every column;
        /// the name is matched case-sensitively against UserFile's public properties.
        /// </summary>
        public IQueryable<UserFile> LoadFindIDsColumnQ<T>(T[] ColumnValues, string ColumnName)
        {
            var itemType = typeof(UserFile);

            var paramItem = Expression.Parameter(itemType, "item");
            Expression propertyItem = paramItem;
            // An unknown name makes GetProperty return null, and Expression.Property then throws
            // ArgumentNullException.
            var propertyInfo = itemType.GetProperty(ColumnName);
            propertyItem = Expression.Property(propertyItem, propertyInfo);
            // T must match the property's type; for example passing int[] for the long IDFile
            // makes Expression.Lambda throw ArgumentException.
            var xsel = Expression.Lambda<Func<UserFile, T>>(propertyItem, paramItem);


            // The base BuildContainsExpression turns the selector and value array into a predicate
            // over those values.
            var xpred = BuildContainsExpression<UserFile, T>(xsel, ColumnValues);
            return ObjectSetWithInclude().Where(xpred);
        }


        /// <summary>
        /// Uses the static exp_IDFile selector directly, so no reflection lookup is needed as in
        /// LoadFindIDsColumnQ&lt;T&gt;.
        /// </summary>
        public IQueryable<UserFile> LoadFindIDsQ(long[] IDFile)
        {
            Expression<Func<UserFile, bool>> xpred = BuildContainsExpression<UserFile, long>(exp_IDFile, IDFile);
            return ObjectSetWithInclude().Where(xpred);
        }

        public IQueryable<UserFile> LoadFromPKQ(long IDFile)
        {
            return ObjectSetWithInclude().Where(fexp_IDFile(IDFile));
        }
        /// <summary>
        /// Returns the row only if ColToLoad holds exactly one item after the load; zero or several
        /// items throw NoElementFoundException carrying the requested key.
        /// </summary>
        public UserFile LoadFromPK(long IDFile)
        {
            LoadFromQueryable(LoadFromPKQ(IDFile));
            if (ColToLoad.Count == 1)
                return ColToLoad[0];
            throw new NoElementFoundException(IDFile);
        }

        /// <summary>
        /// Runs whatever predicate has been built up through the base class's custom-predicate
        /// methods, such as AddToCustomPredicate.
        /// </summary>
        public void LoadFindCustomPredicate()
        {
            LoadFromQueryable(LoadFindCustomPredicateQ());
        }


        /// <summary>
        /// Wraps the custom-predicate query with OrderByField, so an unmapped FieldName throws
        /// before anything is loaded.
        /// </summary>
        public IOrderedQueryable<UserFile> LoadFindCustomPredicateOrderedQ(string FieldName)
        {
            return OrderByField(LoadFindCustomPredicateQ(), FieldName);
        }

        #endregion

        #region OrderBy


        /// <summary>
        /// Sorts ascending by a single column; the name is lower-cased first, so "IDFile" and
        /// "idfile" both select exp_IDFile.
        /// </summary>
        public static IOrderedQueryable<UserFile> OrderByField(IQueryable<UserFile> query, string Field1)
        {
            // A null or empty name throws ArgumentException before the switch, so ToLower is never
            // called on null.
            if (String.IsNullOrEmpty(Field1))
                throw new ArgumentException("must order by a database field");
            IOrderedQueryable<UserFile> orderedqry = null;
            switch (Field1.ToLower())
            {
                case "idfile":
                    orderedqry = query.OrderBy(exp_IDFile);                    
                    break;
                case "namefile":
                    orderedqry = query.OrderBy(exp_NameFile);                    
                    break;
                case "pathfile":
                    orderedqry = query.OrderBy(exp_PathFile);                    
                    break;
                case "createddate":
                    orderedqry = query.OrderBy(exp_CreatedDate);                    
                    break;
                case "savedincloud":
                    orderedqry = query.OrderBy(exp_SavedInCloud);                    
                    break;
                // Any name not in the switch throws, and the message includes the name that was
                // given.
                default: throw new ArgumentException("not found database field to order by : " + Field1);
            }

                        
            return orderedqry;
        }


        #endregion OrderBy
    }


}
