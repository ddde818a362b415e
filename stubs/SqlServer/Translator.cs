// Stand-in for Microsoft SQL Server (TDS server over PostgreSQL) for this project:
// translates the T-SQL the project uses into PostgreSQL, by edits of the T-SQL token stream guided by ScriptDom's tree.
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

record struct Rg(int A, int B);           // a token range rendered in place
record struct VarRef(string Name);        // a variable rendered as a parameter

class TsqlError : Exception
{
    public int Number, Line;
    public TsqlError(int number, string msg, int line = 1) : base(msg) { Number = number; Line = line; }
}

class Translation : TSqlFragmentVisitor
{
    public readonly IList<TSqlParserToken> T;
    public readonly TSqlScript Script;
    readonly Dictionary<int, (int end, object[] parts)> rep = new();
    readonly Dictionary<int, List<object>> before = new(), after = new();
    readonly HashSet<int> bareVars = new();
    public readonly Dictionary<string, string> Aliases = new(StringComparer.OrdinalIgnoreCase);
    public readonly Dictionary<int, List<string>> Pre = new(), Post = new();  // first token of a statement -> SQL run before / after it
    public readonly Dictionary<int, List<string>> Names = new();  // first token of a DDL statement -> names it creates
    public readonly HashSet<string> TableVars = new(StringComparer.OrdinalIgnoreCase);
    int curStmt; string curTable;

    Translation(TSqlScript s) { Script = s; T = s.ScriptTokenStream; }

    public static Translation Parse(string sql)
    {
        var f = new TSql160Parser(true).Parse(new StringReader(sql), out var errs);
        if (errs.Count > 0) throw new TsqlError(102, errs[0].Message, errs[0].Line);
        var t = new Translation((TSqlScript)f);
        f.Accept(t);
        return t;
    }

    /// <summary>
    /// Every name is lowercased before quoting, so the case a name was created with is lost,
    /// whereas SQL Server keeps it as given.
    /// </summary>
    public static string Q(string name) => "\"" + name.ToLowerInvariant().Replace("\"", "\"\"") + "\"";

    // ---- edits ----
    void Rep(int a, int b, params object[] parts) { if (a <= b && !rep.ContainsKey(a)) rep[a] = (b, parts); }
    void Rep(TSqlFragment f, params object[] parts) => Rep(f.FirstTokenIndex, f.LastTokenIndex, parts);
    void Before(int i, object p) { if (!before.TryGetValue(i, out var l)) before[i] = l = new(); l.Add(p); }
    void After(int i, params object[] ps) { if (!after.TryGetValue(i, out var l)) after[i] = l = new(); l.InsertRange(0, ps); }
    static Rg R(TSqlFragment f) => new(f.FirstTokenIndex, f.LastTokenIndex);
    bool Ws(int i) => T[i].TokenType is TSqlTokenType.WhiteSpace or TSqlTokenType.SingleLineComment or TSqlTokenType.MultilineComment;
    int Prev(int i) { do i--; while (i > 0 && Ws(i)); return i; }
    int Next(int i) { do i++; while (i < T.Count - 1 && Ws(i)); return i; }
    void NameOf(string n) { if (!Names.TryGetValue(curStmt, out var l)) Names[curStmt] = l = new(); l.Add(n); }

    // ---- rendering ----
    public class Ctx
    {
        public readonly StringBuilder Sb = new();
        public readonly List<(string name, bool text)> Vars = new();
        public readonly Dictionary<int, string> Over = new();  // token -> text decided at run time
        public string Param(string name, bool text)
        {
            int i = Vars.IndexOf((name.ToLowerInvariant(), text));
            if (i < 0) { Vars.Add((name.ToLowerInvariant(), text)); i = Vars.Count - 1; }
            return "$" + (i + 1);
        }
    }

    public Ctx Render(TSqlFragment f, Ctx c = null) => Render(f.FirstTokenIndex, f.LastTokenIndex, c ?? new Ctx());
    public Ctx Render(int s, int e, Ctx c)
    {
        for (int i = s; i <= e; i++)
        {
            if (before.TryGetValue(i, out var bl)) foreach (var p in bl) Part(p, c);
            int last = i;
            if (c.Over.TryGetValue(i, out var o)) c.Sb.Append(o);
            else if (rep.TryGetValue(i, out var r)) { foreach (var p in r.parts) Part(p, c); last = r.end; }
            else Tok(i, c);
            if (after.TryGetValue(last, out var al)) foreach (var p in al) Part(p, c);
            i = last;
        }
        return c;
    }

    void Part(object p, Ctx c)
    {
        if (p is string s) c.Sb.Append(s);
        else if (p is Rg g) Render(g.A, g.B, c);
        else if (p is VarRef v) c.Sb.Append(c.Param(v.Name, false));
    }

    void Tok(int i, Ctx c)
    {
        var t = T[i]; var x = t.Text;
        switch (t.TokenType)
        {
            case TSqlTokenType.Semicolon: return;
            case TSqlTokenType.UnicodeStringLiteral: c.Sb.Append(x, 1, x.Length - 1); return;
            // Every LIKE becomes ILIKE, so patterns match without regard to case whatever the
            // operands' collation, where SQL Server follows that collation.
            case TSqlTokenType.Like: c.Sb.Append("ILIKE"); return;
            case TSqlTokenType.HexLiteral: c.Sb.Append("'\\x").Append(x, 2, x.Length - 2).Append("'::bytea"); return;
            case TSqlTokenType.QuotedIdentifier: c.Sb.Append(Q(x.Substring(1, x.Length - 2))); return;
            case TSqlTokenType.Variable:
                if (TableVars.Contains(x)) c.Sb.Append(Q("tv_" + x.TrimStart('@')));
                else c.Sb.Append(c.Param(x, bareVars.Contains(i)));
                return;
            case TSqlTokenType.Identifier:
                // The CLUSTERED and NONCLUSTERED keywords are dropped, so the index kind has no
                // effect here, unlike in SQL Server.
                if (x.Equals("CLUSTERED", StringComparison.OrdinalIgnoreCase) || x.Equals("NONCLUSTERED", StringComparison.OrdinalIgnoreCase)) return;
                break;
        }
        c.Sb.Append(x);
    }

    // ---- types ----
    // PostgreSQL type for a T-SQL type; kind: 's' string, 'd' date/time, 'n' other
    public static (string pg, char kind, int? len) MapType(DataTypeReference dt)
    {
        if (dt is not SqlDataTypeReference s) return dt.Name.BaseIdentifier.Value.ToLowerInvariant() == "sysname" ? ("citext", 's', 128) : ("text", 's', null);
        int? P(int i) => s.Parameters.Count > i && s.Parameters[i] is IntegerLiteral l ? int.Parse(l.Value) : null;
        bool max = s.Parameters.Count > 0 && s.Parameters[0] is MaxLiteral;
        switch (s.SqlDataTypeOption)
        {
            case SqlDataTypeOption.Int: return ("integer", 'n', null);
            case SqlDataTypeOption.BigInt: return ("bigint", 'n', null);
            // TINYINT becomes smallint, which accepts negatives and values above 255 that SQL
            // Server's tinyint rejects.
            case SqlDataTypeOption.SmallInt: case SqlDataTypeOption.TinyInt: return ("smallint", 'n', null);
            case SqlDataTypeOption.Bit: return ("boolean", 'n', null);
            case SqlDataTypeOption.Decimal: case SqlDataTypeOption.Numeric: return ($"numeric({P(0) ?? 18},{P(1) ?? 0})", 'n', null);
            case SqlDataTypeOption.Money: return ("numeric(19,4)", 'n', null);
            case SqlDataTypeOption.SmallMoney: return ("numeric(10,4)", 'n', null);
            case SqlDataTypeOption.Float: return (P(0) is int f && f <= 24 ? "real" : "double precision", 'n', null);
            case SqlDataTypeOption.Real: return ("real", 'n', null);
            // All three become timestamp, so values are not rounded to 1/300 second for DATETIME
            // or to the minute for SMALLDATETIME, as SQL Server rounds them.
            case SqlDataTypeOption.DateTime: case SqlDataTypeOption.DateTime2: case SqlDataTypeOption.SmallDateTime: return ("timestamp", 'd', null);
            case SqlDataTypeOption.DateTimeOffset: return ("timestamptz", 'd', null);
            case SqlDataTypeOption.Date: return ("date", 'd', null);
            case SqlDataTypeOption.Time: return ("time", 'd', null);
            // CHAR and NCHAR map to citext like the variable-length types, so values are not
            // padded with spaces as SQL Server pads them, and the length only caps CONVERT and
            // CAST results, never a column.
            case SqlDataTypeOption.Char: case SqlDataTypeOption.VarChar: case SqlDataTypeOption.NChar: case SqlDataTypeOption.NVarChar:
                return ("citext", 's', max ? null : P(0) ?? 30);
            case SqlDataTypeOption.Text: case SqlDataTypeOption.NText: return ("citext", 's', null);
            case SqlDataTypeOption.Binary: case SqlDataTypeOption.VarBinary: case SqlDataTypeOption.Image:
            // TIMESTAMP and ROWVERSION become plain bytea, which is not filled in on each insert
            // and update as SQL Server fills these columns.
            case SqlDataTypeOption.Timestamp: case SqlDataTypeOption.Rowversion: return ("bytea", 'n', null);
            case SqlDataTypeOption.UniqueIdentifier: return ("uuid", 'n', null);
            default: return ("text", 's', null);
        }
    }

    // ---- visits (parents are visited before their children; the first edit at a token wins) ----
    public override void Visit(TSqlStatement n) => curStmt = n.FirstTokenIndex;
    public override void Visit(Identifier n) => Rep(n, Q(n.Value));

    public override void Visit(SchemaObjectName n)
    {
        string b = n.BaseIdentifier.Value, s = n.SchemaIdentifier?.Value;
        if (s != null && s.Equals("information_schema", StringComparison.OrdinalIgnoreCase)) Rep(n, "tsql_info_" + b.ToLowerInvariant());
        else if (s != null && !s.Equals("dbo", StringComparison.OrdinalIgnoreCase)) Rep(n, Q(s) + "." + Q(b));
        else Rep(n, Q(b));
    }

    public override void Visit(SqlDataTypeReference n) => Rep(n, MapType(n).pg);
    public override void Visit(UserDataTypeReference n) => Rep(n, MapType(n).pg);

    public override void Visit(QuerySpecification n)
    {
        if (n.TopRowFilter is { } top) { Rep(top, ""); After(n.LastTokenIndex, " LIMIT ", R(top.Expression)); }
    }

    public override void Visit(SelectScalarExpression n)
    {
        var e = n.Expression;
        if (e is VariableReference) bareVars.Add(e.FirstTokenIndex);
        if (n.ColumnName == null) return;
        var alias = n.ColumnName.Value;
        Aliases[alias] = alias;
        if (n.FirstTokenIndex < e.FirstTokenIndex) Rep(n.FirstTokenIndex, e.FirstTokenIndex - 1, "");
        if (n.LastTokenIndex > e.LastTokenIndex) Rep(e.LastTokenIndex + 1, n.LastTokenIndex, "");
        After(e.LastTokenIndex, " AS ", Q(alias));
    }

    // NULL columns of UNION branches get the type of the first branch that has a value there (PostgreSQL would make them text)
    public readonly List<(int nullTok, QuerySpecification source, int col)> NullFixes = new();
    readonly HashSet<BinaryQueryExpression> seenUnions = new();
    public override void Visit(BinaryQueryExpression n)
    {
        if (!seenUnions.Add(n)) return;
        var leaves = new List<QuerySpecification>();
        void Walk(QueryExpression q)
        {
            if (q is BinaryQueryExpression b) { seenUnions.Add(b); Walk(b.FirstQueryExpression); Walk(b.SecondQueryExpression); }
            else if (q is QueryParenthesisExpression p) Walk(p.QueryExpression);
            else if (q is QuerySpecification s) leaves.Add(s);
        }
        Walk(n);
        // ORDER BY a column of the first branch that has an alias there: by its position, as SQL Server finds it
        foreach (var o in n.OrderByClause?.OrderByElements ?? new List<ExpressionWithSortOrder>())
            if (o.Expression is ColumnReferenceExpression { MultiPartIdentifier.Count: 1 } oc && oc.MultiPartIdentifier[0].Value is var on
                && !leaves[0].SelectElements.Any(e => e is SelectScalarExpression { ColumnName.Value: var a } && a.Equals(on, StringComparison.OrdinalIgnoreCase))
                && leaves[0].SelectElements.ToList().FindIndex(e => e is SelectScalarExpression { Expression: ColumnReferenceExpression c }
                    && c.MultiPartIdentifier?.Identifiers[^1].Value.Equals(on, StringComparison.OrdinalIgnoreCase) == true) is var k and >= 0)
                Rep(o.Expression, (k + 1).ToString());
        static bool IsNull(QuerySpecification q, int i) => q.SelectElements.Count > i && q.SelectElements[i] is SelectScalarExpression { Expression: NullLiteral };
        for (int i = 0; i < leaves[0].SelectElements.Count; i++)
        {
            var src = leaves.FirstOrDefault(l => l.SelectElements.Count > i && !IsNull(l, i));
            if (src != null) foreach (var l in leaves.Where(l => IsNull(l, i))) NullFixes.Add((((SelectScalarExpression)l.SelectElements[i]).Expression.FirstTokenIndex, src, i));
        }
    }

    public override void Visit(SelectSetVariable n) => Rep(n.FirstTokenIndex, n.Expression.FirstTokenIndex - 1, "");

    public override void Visit(SelectStatement n)
    {
        if (n.Into == null) return;
        var name = n.Into.BaseIdentifier.Value;
        if (name.StartsWith('#')) Before(n.Into.FirstTokenIndex, "TEMP ");
        NameOf(name);
        if (n.QueryExpression is QuerySpecification q)
            foreach (var el in q.SelectElements)
                if (el is SelectScalarExpression { ColumnName: { } cn }) { NameOf(cn.Value); NameOf(name + "." + cn.Value); }
                else if (el is SelectScalarExpression { Expression: ColumnReferenceExpression cr })
                { NameOf(cr.MultiPartIdentifier.Identifiers[^1].Value); NameOf(name + "." + cr.MultiPartIdentifier.Identifiers[^1].Value); }
    }

    public override void Visit(FunctionCall n)
    {
        var id = n.FunctionName; int nt = id.FirstTokenIndex; var ps = n.Parameters;
        string name = id.Value.ToUpperInvariant();
        switch (name)
        {
            // In other cases ISNULL becomes coalesce, whose result type is drawn from both
            // arguments, whereas SQL Server's ISNULL takes the type of its first argument.
            case "ISNULL": Rep(nt, nt, ps.Count == 2 && ps[1] is IntegerLiteral ? "tsql_isnull" : "coalesce"); break;  // isnull(bit, 0) as SQL Server
            // LOCALTIMESTAMP keeps one value for the whole PostgreSQL transaction, whereas SQL
            // Server reads GETDATE afresh for each statement.
            case "GETDATE": case "SYSDATETIME": Rep(n, "LOCALTIMESTAMP(3)"); break;
            case "GETUTCDATE": case "SYSUTCDATETIME": Rep(n, "(now() at time zone 'utc')"); break;
            case "LEN": case "CHARINDEX": case "YEAR": case "MONTH": case "DAY": case "SPACE": case "ISNUMERIC":
            case "OBJECT_ID": case "SCOPE_IDENTITY":
                Rep(nt, nt, "tsql_" + name.ToLowerInvariant()); break;
            case "STR": Rep(nt, nt, "tsql_strn"); break;
            case "DATEADD": case "DATEDIFF": case "DATEPART": case "DATENAME":
                if (ps.Count > 0) Rep(nt, ps[0].LastTokenIndex, $"tsql_{name.ToLowerInvariant()}('{DatePart(T[ps[0].FirstTokenIndex].Text)}'");
                break;
            case "NEWID": Rep(nt, nt, "gen_random_uuid"); break;
            case "CHAR": case "NCHAR": Rep(nt, nt, "chr"); break;
            case "REPLICATE": Rep(nt, nt, "repeat"); break;
            case "DATALENGTH": Rep(nt, nt, "octet_length"); break;
            case "RAND": Rep(nt, nt, "random"); break;
            case "COUNT_BIG": Rep(nt, nt, "count"); break;
            case "DB_NAME": Rep(n, "current_database()"); break;
            // These values are fixed: the user functions give 'dbo', HOST_NAME gives 'localhost'
            // and APP_NAME an empty string, where SQL Server reports the session's real login,
            // host and application.
            case "USER_NAME": case "SUSER_SNAME": case "SUSER_NAME": Rep(n, "'dbo'"); break;
            case "HOST_NAME": Rep(n, "'localhost'"); break;
            case "APP_NAME": Rep(n, "''"); break;
            case "ERROR_MESSAGE": case "ERROR_NUMBER": case "ERROR_LINE": case "ERROR_SEVERITY": case "ERROR_STATE": case "ERROR_PROCEDURE":
                Rep(n, new VarRef("@@" + name.ToLowerInvariant())); break;
            default: Rep(nt, nt, id.Value.ToLowerInvariant()); break;
        }
    }

    static string DatePart(string p) => p.Trim('[', ']').ToLowerInvariant() switch
    {
        "yy" or "yyyy" or "year" => "year", "qq" or "q" or "quarter" => "quarter", "mm" or "m" or "month" => "month",
        "dy" or "y" or "dayofyear" => "dayofyear", "dd" or "d" or "day" => "day", "wk" or "ww" or "week" => "week",
        "dw" or "w" or "weekday" => "weekday", "hh" or "hour" => "hour", "mi" or "n" or "minute" => "minute",
        "ss" or "s" or "second" => "second", "ms" or "millisecond" => "millisecond", var x => x
    };

    public override void Visit(GlobalVariableExpression n)
    {
        // @@IDENTITY gives the same value as SCOPE_IDENTITY here, while in SQL Server it also sees
        // identity values made by triggers in other scopes.
        if (n.Name.Equals("@@IDENTITY", StringComparison.OrdinalIgnoreCase)) Rep(n, "tsql_scope_identity()");
    }

    /// <summary>
    /// CURRENT_TIMESTAMP becomes LOCALTIMESTAMP(3), and every other parameterless call, such as
    /// SYSTEM_USER or SESSION_USER, becomes the fixed 'dbo'.
    /// </summary>
    public override void Visit(ParameterlessCall n) =>
        Rep(n, n.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp ? "LOCALTIMESTAMP(3)" : "'dbo'");

    public override void Visit(ConvertCall n) => Conv(n, n.DataType, n.Parameter, n.Style);
    public override void Visit(TryConvertCall n) => Conv(n, n.DataType, n.Parameter, n.Style);
    public override void Visit(CastCall n) => Conv(n, n.DataType, n.Parameter, null);
    public override void Visit(TryCastCall n) => Conv(n, n.DataType, n.Parameter, null);

    void Conv(TSqlFragment n, DataTypeReference dt, ScalarExpression p, ScalarExpression style)
    {
        var (pg, kind, len) = MapType(dt);
        int a = n.FirstTokenIndex, b = n.LastTokenIndex, pa = p.FirstTokenIndex, pb = p.LastTokenIndex;
        object st = style != null ? R(style) : "NULL";
        if (kind == 's')
        {
            Rep(a, pa - 1, len != null ? "left(tsql_str(" : "tsql_str(");
            Rep(pb + 1, b, ", ", st, len != null ? $"), {len})" : ")");
        }
        else if (kind == 'd' && style != null) { Rep(a, pa - 1, "CAST(tsql_todt("); Rep(pb + 1, b, ", ", st, $") AS {pg})"); }
        else { Rep(a, pa - 1, "CAST(("); Rep(pb + 1, b, pg == "integer" && p is StringLiteral ? $")::text AS {pg})" : $") AS {pg})"); }  // '' is 0
    }

    public override void Visit(IIfCall n)
    {
        Rep(n.FirstTokenIndex, n.Predicate.FirstTokenIndex - 1, "CASE WHEN ");
        Rep(n.Predicate.LastTokenIndex + 1, n.ThenExpression.FirstTokenIndex - 1, " THEN ");
        Rep(n.ThenExpression.LastTokenIndex + 1, n.ElseExpression.FirstTokenIndex - 1, " ELSE ");
        Rep(n.ElseExpression.LastTokenIndex + 1, n.LastTokenIndex, " END");
    }

    public override void Visit(NamedTableReference n)
    {
        if (n.TableHints.Count == 0) return;
        // Table hints are dropped together with their parentheses and any WITH, so hints such as
        // NOLOCK or UPDLOCK have no effect, unlike in SQL Server.
        int a = Prev(n.TableHints[0].FirstTokenIndex), b = Next(n.TableHints[^1].LastTokenIndex);
        if (T[Prev(a)].TokenType == TSqlTokenType.With) a = Prev(a);
        Rep(a, b, "");
    }

    public override void Visit(UnqualifiedJoin n)
    {
        int a = n.FirstTableReference.LastTokenIndex + 1, b = n.SecondTableReference.FirstTokenIndex - 1;
        if (n.UnqualifiedJoinType == UnqualifiedJoinType.CrossApply) Rep(a, b, " CROSS JOIN LATERAL ");
        else if (n.UnqualifiedJoinType == UnqualifiedJoinType.OuterApply) { Rep(a, b, " LEFT JOIN LATERAL "); After(n.LastTokenIndex, " ON true"); }
    }

    public override void Visit(UnaryExpression n) { if (n.UnaryExpressionType == UnaryExpressionType.Positive) Rep(n.FirstTokenIndex, n.FirstTokenIndex, ""); }

    public override void Visit(BinaryLiteral n) => Rep(n, $"'\\x{n.Value.Substring(2)}'::bytea");

    // ---- DDL ----
    public override void Visit(CreateTableStatement n)
    {
        curStmt = n.FirstTokenIndex; curTable = n.SchemaObjectName.BaseIdentifier.Value;
        NameOf(curTable);
        if (curTable.StartsWith('#'))
            for (int i = n.FirstTokenIndex; i < n.SchemaObjectName.FirstTokenIndex; i++)
                if (T[i].TokenType == TSqlTokenType.Table) Rep(i, i, "TEMP TABLE");
        // Filegroup and partition placement is dropped, as is the TEXTIMAGE_ON clause below.
        if (n.OnFileGroupOrPartitionScheme is { } on) Rep(Prev(on.FirstTokenIndex), on.LastTokenIndex, "");
        if (n.TextImageOn is { } ti) Rep(Prev(ti.FirstTokenIndex), ti.LastTokenIndex, "");
    }

    public override void Visit(AlterTableAddTableElementStatement n)
    {
        curStmt = n.FirstTokenIndex; curTable = n.SchemaObjectName.BaseIdentifier.Value;
        var cols = n.Definition.ColumnDefinitions;
        for (int i = 1; i < cols.Count; i++) Before(cols[i].FirstTokenIndex, "ADD ");
    }

    public override void Visit(AlterTableAlterColumnStatement n) { if (n.DataType != null) Before(n.DataType.FirstTokenIndex, "TYPE "); }

    public override void Visit(DeclareTableVariableBody n) { curTable = "tv_" + n.VariableName.Value.TrimStart('@'); TableVars.Add(n.VariableName.Value); }

    public override void Visit(ColumnDefinition n)
    {
        if (curTable?.StartsWith("tv_") == true) Aliases[n.ColumnIdentifier.Value] = n.ColumnIdentifier.Value;
        else { NameOf(n.ColumnIdentifier.Value); NameOf(curTable + "." + n.ColumnIdentifier.Value); }  // the column's case, for its own table
        if (n.DataType is SqlDataTypeReference { SqlDataTypeOption: SqlDataTypeOption.Money or SqlDataTypeOption.SmallMoney }) NameOf("money:" + n.ColumnIdentifier.Value);
        // A column's COLLATE clause is dropped, so string columns keep citext's case-insensitive
        // comparison whatever collation SQL Server would have used.
        if (n.Collation != null) Rep(Prev(n.Collation.FirstTokenIndex), n.Collation.LastTokenIndex, "");
        if (n.IdentityOptions is { } io)
        {
            var seq = (curTable + "_" + n.ColumnIdentifier.Value + "_seq").ToLowerInvariant().Replace("\"", "");
            string seed = io.IdentitySeed is Literal s ? s.Value : "1", inc = io.IdentityIncrement is Literal c ? c.Value : "1";
            if (!Pre.TryGetValue(curStmt, out var l)) Pre[curStmt] = l = new();
            l.Add($"CREATE SEQUENCE IF NOT EXISTS \"{seq}\" START {seed} INCREMENT {inc} MINVALUE {Math.Min(0, long.Parse(seed))}");
            Rep(io, $"DEFAULT nextval('\"{seq}\"')");
            if (!Post.TryGetValue(curStmt, out var pl)) Post[curStmt] = pl = new();
            pl.Add($"ALTER SEQUENCE \"{seq}\" OWNED BY {Q(curTable)}.{Q(n.ColumnIdentifier.Value)}");
        }
    }

    public override void Visit(UniqueConstraintDefinition n)
    {
        // Sort orders and index options of a key are dropped, and the PostgreSQL unique constraint
        // is built without them.
        foreach (var c in n.Columns) if (c.SortOrder != SortOrder.NotSpecified) Rep(c.LastTokenIndex, c.LastTokenIndex, "");
        if (n.IndexOptions.Count > 0) Rep(Prev(Prev(n.IndexOptions[0].FirstTokenIndex)), Next(n.IndexOptions[^1].LastTokenIndex), "");
        if (n.OnFileGroupOrPartitionScheme is { } on) Rep(Prev(on.FirstTokenIndex), on.LastTokenIndex, "");
    }

    // ---- DML ----
    public override void Visit(InsertSpecification n)
    {
        if (n.InsertOption == InsertOption.None) Before(n.Target.FirstTokenIndex, "INTO ");
        if (n.InsertSource is ValuesInsertSource vs)
            foreach (var row in vs.RowValues)
                for (int j = 0; j < row.ColumnValues.Count && j < n.Columns.Count; j++) Empty(row.ColumnValues[j], n.Columns[j]);
    }

    // '' given to a whole-number column is 0, as SQL Server converts it (the column's type is looked up at run time)
    public readonly List<(int tok, string col)> EmptyFixes = new();
    void Empty(ScalarExpression v, ScalarExpression col)
    {
        if (v is StringLiteral { Value: "" } && col is ColumnReferenceExpression { MultiPartIdentifier: { } mp }) EmptyFixes.Add((v.FirstTokenIndex, mp.Identifiers[^1].Value));
    }
    public override void Visit(AssignmentSetClause n) { if (n.Column != null) Empty(n.NewValue, n.Column); }
    public override void Visit(BooleanComparisonExpression n) { Empty(n.FirstExpression, n.SecondExpression); Empty(n.SecondExpression, n.FirstExpression); }

    public override void Visit(UpdateSpecification n)
    {
        if (n.TopRowFilter != null) Rep(n.TopRowFilter, "");
        foreach (var sc in n.SetClauses)
            if (sc is AssignmentSetClause { Column: { } col } && col.MultiPartIdentifier.Count > 1)
                Rep(col, Q(col.MultiPartIdentifier.Identifiers[^1].Value));
        if (n.FromClause != null) DmlFrom(n.Target, n.FromClause, n.WhereClause, false, n.Target.FirstTokenIndex);
    }

    public override void Visit(DeleteSpecification n)
    {
        if (n.TopRowFilter != null) Rep(n.TopRowFilter, "");
        if (n.FromClause != null) DmlFrom(n.Target, n.FromClause, n.WhereClause, true, Next(n.FirstTokenIndex));
        else if (T[Next(n.FirstTokenIndex)].TokenType != TSqlTokenType.From) Before(n.Target.FirstTokenIndex, "FROM ");
    }

    // UPDATE t SET .. FROM t JOIN x ON c WHERE w  ->  UPDATE t SET .. FROM x WHERE c AND (w); other shapes: join on ctid
    void DmlFrom(TableReference target, FromClause from, WhereClause where, bool delete, int targetStart)
    {
        if (target is not NamedTableReference tn || from.TableReferences.Count != 1) return;
        string tname = tn.SchemaObject.BaseIdentifier.Value;
        NamedTableReference found = null; TableReference root = from.TableReferences[0], leaf = root;
        var joins = new List<QualifiedJoin>();
        while (leaf is QualifiedJoin qj) { joins.Insert(0, qj); leaf = qj.FirstTableReference; }
        foreach (var r in Leaves(root))
            if (r.Alias?.Value.Equals(tname, StringComparison.OrdinalIgnoreCase) == true ||
                r.Alias == null && r.SchemaObject.BaseIdentifier.Value.Equals(tname, StringComparison.OrdinalIgnoreCase)) { found = r; break; }
        if (found == null) { if (delete) Rep(from.FirstTokenIndex, Next(from.FirstTokenIndex) - 1, "USING "); return; }
        string real = Q(found.SchemaObject.BaseIdentifier.Value), kw = delete ? " FROM " : "";
        var conds = new List<object>();
        if (root == found) Rep(from, "");  // FROM only repeats the target
        else if (leaf == found && joins[0].QualifiedJoinType == QualifiedJoinType.Inner)
        {
            var j = joins[0];   // drop "t JOIN", move "ON c" into WHERE
            Rep(found.FirstTokenIndex, j.SecondTableReference.FirstTokenIndex - 1, "");
            Rep(j.SecondTableReference.LastTokenIndex + 1, j.LastTokenIndex, "");
            conds.Add(R(j.SearchCondition));
        }
        else conds.Add("_u.ctid = " + (found.Alias != null ? Q(found.Alias.Value) : real) + ".ctid");
        bool ctid = conds.Count > 0 && conds[0] is string;
        Rep(targetStart, tn.LastTokenIndex, kw + real + (ctid ? " AS _u " : found.Alias != null ? " AS " + Q(found.Alias.Value) + " " : " "));
        if (delete && root != found) Rep(from.FirstTokenIndex, from.FirstTokenIndex, "USING");
        if (conds.Count == 0) return;
        if (where != null) { Before(where.SearchCondition.FirstTokenIndex, "("); After(where.SearchCondition.LastTokenIndex, ") AND (", conds[0], ")"); }
        else After(from.LastTokenIndex, " WHERE ", conds[0]);
    }

    static IEnumerable<NamedTableReference> Leaves(TableReference r)
    {
        if (r is NamedTableReference n) yield return n;
        else if (r is JoinTableReference j) { foreach (var x in Leaves(j.FirstTableReference)) yield return x; foreach (var x in Leaves(j.SecondTableReference)) yield return x; }
    }
}
