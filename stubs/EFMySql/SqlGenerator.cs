// Stands in for the SQL generation of the MySQL Entity Framework 6 provider (MySql.Data.Entity),
// which is not served: MariaDB SQL for the command trees the DAL and Entity Framework's own
// initializers send. Every value goes as a parameter.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;

namespace EFMySql
{
    class SqlGenerator
    {
        /// <summary>
        /// One SELECT being built; filters, sorts, a projection and a limit over the same rows
        /// merge into it, anything else wraps it as a derived table.
        /// </summary>
        class Select
        {
            public string Columns, From, Alias, OrderBy, Limit;
            public List<string> Where = new List<string>();
        }

        readonly DbCommand command;
        // Binding variable -> alias of the table its rows come from ("" in DML: bare columns).
        readonly Dictionary<string, string> vars = new Dictionary<string, string>();
        int count;

        public SqlGenerator(DbCommand command)
        {
            this.command = command;
        }

        public static string Quote(string name) => "`" + name.Replace("`", "``") + "`";

        public static string Table(EntitySetBase set) => set.Table ?? set.Name;

        public string Generate(DbCommandTree tree)
        {
            switch (tree)
            {
                case DbQueryCommandTree q:
                    return Render(Build(q.Query));
                case DbInsertCommandTree i:
                {
                    var table = Target(i.Target);
                    var sets = i.SetClauses.Cast<DbSetClause>().ToList();
                    var sql = "INSERT INTO " + table + " (" + string.Join(", ", sets.Select(s => Expr(s.Property))) + ") VALUES ("
                        + string.Join(", ", sets.Select(s => Expr(s.Value))) + ")";
                    if (i.Returning == null) return sql;
                    // The row just inserted: its identity key is the last one generated.
                    var set = (DbScanExpression)i.Target.Expression;
                    var keys = set.Target.ElementType.KeyMembers
                        .Where(k => !sets.Any(s => ((DbPropertyExpression)s.Property).Property.Name == k.Name));
                    return sql + ";\nSELECT " + Columns(i.Returning) + " FROM " + table
                        + " WHERE " + string.Join(" AND ", keys.Select(k => Quote(k.Name) + " = LAST_INSERT_ID()"));
                }
                case DbUpdateCommandTree u:
                    return "UPDATE " + Target(u.Target) + " SET "
                        + string.Join(", ", u.SetClauses.Cast<DbSetClause>().Select(s => Expr(s.Property) + " = " + Expr(s.Value)))
                        + " WHERE " + Expr(u.Predicate);
                case DbDeleteCommandTree d:
                    return "DELETE FROM " + Target(d.Target) + " WHERE " + Expr(d.Predicate);
                default:
                    throw new NotSupportedException("Command tree " + tree.CommandTreeKind);
            }
        }

        string Target(DbExpressionBinding target)
        {
            vars[target.VariableName] = "";
            return Quote(Table(((DbScanExpression)target.Expression).Target));
        }

        string Render(Select s)
        {
            var sql = "SELECT " + (s.Columns ?? "*") + "\nFROM " + s.From + " AS " + Quote(s.Alias);
            if (s.Where.Count > 0) sql += "\nWHERE " + string.Join(" AND ", s.Where);
            if (s.OrderBy != null) sql += "\nORDER BY " + s.OrderBy;
            if (s.Limit != null) sql += "\nLIMIT " + s.Limit;
            return sql;
        }

        Select Build(DbExpression e)
        {
            Select s;
            switch (e)
            {
                case DbScanExpression scan:
                    return new Select { From = Quote(Table(scan.Target)) };
                case DbNewInstanceExpression single when single.Arguments.Count == 1:
                    // The one-row table under a query Entity Framework knows matches nothing.
                    return new Select { From = "(SELECT 1)" };
                case DbFilterExpression f:
                    s = Bind(f.Input.Expression, f.Input.VariableName, x => x.Columns == null && x.Limit == null);
                    s.Where.Add(Expr(f.Predicate));
                    return s;
                case DbProjectExpression p:
                    s = Bind(p.Input.Expression, p.Input.VariableName, x => x.Columns == null);
                    s.Columns = Columns(p.Projection);
                    return s;
                case DbSortExpression sort:
                    // MariaDB ignores ORDER BY in a derived table without LIMIT, so a sort stays in
                    // the SELECT that the projection and limit above it merge into.
                    s = Bind(sort.Input.Expression, sort.Input.VariableName, x => x.Columns == null && x.Limit == null);
                    s.OrderBy = string.Join(", ", sort.SortOrder.Select(k => Expr(k.Expression) + (k.Ascending ? "" : " DESC")));
                    return s;
                case DbLimitExpression l:
                    s = Bind(l.Argument, "Limit" + ++count, x => x.Limit == null);
                    s.Limit = Expr(l.Limit);
                    return s;
                case DbGroupByExpression g when g.Keys.Count == 0:
                    // Aggregates over all rows (Count).
                    s = Bind(g.Input.Expression, g.Input.VariableName, x => x.Columns == null && x.Limit == null && x.OrderBy == null);
                    vars[g.Input.GroupVariableName] = s.Alias;
                    var names = ((RowType)((CollectionType)g.ResultType.EdmType).TypeUsage.EdmType).Properties;
                    s.Columns = string.Join(", ", g.Aggregates.Select((a, i) => ((DbFunctionAggregate)a).Function.Name.ToUpperInvariant()
                        + "(" + string.Join(", ", a.Arguments.Select(Expr)) + ") AS " + Quote(names[i].Name)));
                    return s;
                default:
                    throw new NotSupportedException("Query expression " + e.ExpressionKind);
            }
        }

        /// <summary>
        /// The rows of e, named var: merged into e's SELECT when canMerge says so, else e becomes a
        /// derived table.
        /// </summary>
        Select Bind(DbExpression e, string var, Func<Select, bool> canMerge)
        {
            var s = Build(e);
            if (s.Alias == null) s.Alias = var;
            else if (!canMerge(s)) s = new Select { From = "(" + Render(s) + ")", Alias = var };
            vars[var] = s.Alias;
            return s;
        }

        string Columns(DbExpression projection)
        {
            var row = (RowType)projection.ResultType.EdmType;
            var values = ((DbNewInstanceExpression)projection).Arguments;
            return string.Join(", ", values.Select((v, i) => Expr(v) + " AS " + Quote(row.Properties[i].Name)));
        }

        string Expr(DbExpression e)
        {
            switch (e)
            {
                case DbPropertyExpression p:
                    var alias = vars[((DbVariableReferenceExpression)p.Instance).VariableName];
                    return (alias == "" ? "" : Quote(alias) + ".") + Quote(p.Property.Name);
                case DbConstantExpression c:
                    return Parameter("p" + count++, c.Value);
                case DbParameterReferenceExpression r:
                    // Entity Framework finds the parameter by its bare name and sets its value.
                    return command.Parameters.Contains(r.ParameterName) ? "@" + r.ParameterName : Parameter(r.ParameterName, null);
                case DbNullExpression _:
                    return "NULL";
                case DbComparisonExpression c:
                    return "(" + Expr(c.Left) + Comparison(c.ExpressionKind) + Expr(c.Right) + ")";
                case DbAndExpression a:
                    return "(" + Expr(a.Left) + " AND " + Expr(a.Right) + ")";
                case DbOrExpression o:
                    return "(" + Expr(o.Left) + " OR " + Expr(o.Right) + ")";
                case DbNotExpression n:
                    return "(NOT " + Expr(n.Argument) + ")";
                case DbIsNullExpression n:
                    return "(" + Expr(n.Argument) + " IS NULL)";
                case DbFunctionExpression f:
                    return Function(f.Function.Name, f.Arguments.Select(Expr).ToList());
                default:
                    throw new NotSupportedException("Expression " + e.ExpressionKind);
            }
        }

        static string Comparison(DbExpressionKind kind)
        {
            switch (kind)
            {
                case DbExpressionKind.Equals: return " = ";
                case DbExpressionKind.NotEquals: return " <> ";
                case DbExpressionKind.LessThan: return " < ";
                case DbExpressionKind.LessThanOrEquals: return " <= ";
                case DbExpressionKind.GreaterThan: return " > ";
                case DbExpressionKind.GreaterThanOrEquals: return " >= ";
                default: throw new NotSupportedException("Comparison " + kind);
            }
        }

        // Entity Framework's canonical string functions.
        static string Function(string name, List<string> args)
        {
            switch (name)
            {
                // IndexOf(a, b): 1-based position of a in b, 0 when missing (Contains, StartsWith).
                case "IndexOf": return "LOCATE(" + args[0] + ", " + args[1] + ")";
                case "ToLower": return "LOWER(" + args[0] + ")";
                default: throw new NotSupportedException("Function " + name);
            }
        }

        string Parameter(string name, object value)
        {
            var p = command.CreateParameter();
            p.ParameterName = name;
            p.Value = value ?? DBNull.Value;
            command.Parameters.Add(p);
            return "@" + name;
        }
    }
}
