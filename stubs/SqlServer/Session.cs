// Stand-in for Microsoft SQL Server (TDS server over PostgreSQL) for this project:
// one client session: runs T-SQL batches on its own PostgreSQL connection, interpreting the control flow itself.
using System.Collections.Concurrent;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Npgsql;
using NpgsqlTypes;

class Var { public object Val; public NpgsqlDbType Type = NpgsqlDbType.Unknown; public string Pg; public Col Tds; }

class Session : IDisposable
{
    class ReturnSignal : Exception { }
    class BreakSignal : Exception { }
    class ContinueSignal : Exception { }
    const int More = 1, ErrorBit = 2, CountBit = 0x10;

    public NpgsqlConnection Pg;
    public string Db;
    public W Out = new();
    public bool NoCount, XactAbort, Rpc;
    public TsqlError LastError;
    int tranCount; long txId, txSeq; long rowCount;
    Dictionary<string, Var> vars = new();
    TsqlError caught;
    readonly List<string> tableVars = new();
    static readonly ConcurrentDictionary<string, ConcurrentDictionary<string, string>> nameMaps = new();
    static readonly ConcurrentDictionary<string, long> dbOids = new();
    ConcurrentDictionary<string, string> names;
    static readonly ConcurrentDictionary<string, ConcurrentDictionary<uint, string>> relNames = new();  // table oid -> name, per database
    static readonly ConcurrentDictionary<string, ConcurrentDictionary<string, bool>> intCols = new();  // column -> a whole-number column, per database

    public static Session Open(string cs, string db)
    {
        // dates written as text the Polish way (dd.MM.yyyy), as a Polish-language login reads them; ISO still parses
        var b = new NpgsqlConnectionStringBuilder(cs) { Database = db.ToLowerInvariant(), IncludeErrorDetail = true, Options = "-c DateStyle=ISO,DMY" };
        if (TimeZoneInfo.Local.Id.Contains('/')) b.Timezone = TimeZoneInfo.Local.Id;
        var s = new Session { Db = db, Pg = new NpgsqlConnection(b.ConnectionString) };
        try { s.Pg.Open(); }
        catch (PostgresException e) when (e.SqlState == "3D000")
        {
            throw new TsqlError(4060, $"Cannot open database \"{db}\" requested by the login. The login failed.");
        }
        // A database made anew (--load --fresh) has new type ids and names: forget what was cached for the old one.
        long oid = Convert.ToInt64(s.Scalar("SELECT oid FROM pg_database WHERE datname = current_database()"));
        if (dbOids.TryGetValue(b.Database, out long old) && old != oid) { nameMaps.TryRemove(b.Database, out _); relNames.TryRemove(b.Database, out _); intCols.TryRemove(b.Database, out _); s.Pg.ReloadTypes(); }
        dbOids[b.Database] = oid;
        s.EnsureHelpers();
        return s;
    }

    void EnsureHelpers()
    {
        string ver = null;
        try { ver = Scalar("SELECT name FROM tsql_names WHERE lname = '#version'") as string; } catch (PostgresException) { }
        if (ver != Helpers.Version) { Run0("BEGIN; SELECT pg_advisory_xact_lock(14330); " + Helpers.Sql + "; COMMIT"); Pg.ReloadTypes(); }
        names = nameMaps.GetOrAdd(Db.ToLowerInvariant(), _ =>
        {
            var m = new ConcurrentDictionary<string, string>();
            using var cmd = new NpgsqlCommand("SELECT lname, name FROM tsql_names", Pg);
            using var rd = cmd.ExecuteReader();
            while (rd.Read()) m[rd.GetString(0)] = rd.GetString(1);
            return m;
        });
    }

    public void Dispose() { Pg?.Dispose(); }

    public void Reset()
    {
        if (tranCount > 0) { try { Run0("ROLLBACK"); } catch { } tranCount = 0; }
        NoCount = XactAbort = false;
    }

    void Run0(string sql) { using var c = new NpgsqlCommand(sql, Pg); c.ExecuteNonQuery(); }
    object Scalar(string sql) { using var c = new NpgsqlCommand(sql, Pg); var v = c.ExecuteScalar(); return v is DBNull ? null : v; }

    // ---- batches ----
    public bool Batch(string sql, Dictionary<string, Var> parms, bool rpc)
    {
        vars = parms ?? new(); Rpc = rpc; LastError = null;
        try
        {
            var tr = Translation.Parse(sql);
            foreach (var b in tr.Script.Batches) foreach (var s in b.Statements) Exec(tr, s);
        }
        catch (ReturnSignal) { }
        catch (TsqlError e) { LastError = e; Out.Error(e.Number, e.Message, e.Line); }
        finally
        {
            foreach (var t in tableVars) try { Run0("DROP TABLE IF EXISTS " + t); } catch { }
            tableVars.Clear();
        }
        return LastError == null;
    }

    void Done(int status, int cmd, long rows) => Out.Done(Rpc ? 0xFF : 0xFD, status, cmd, rows);

    Var GetVar(string name) =>
        vars.TryGetValue(name.ToLowerInvariant(), out var v) ? v : throw new TsqlError(137, $"Must declare the scalar variable \"{name}\".");

    void Exec(Translation tr, TSqlStatement st)
    {
        switch (st)
        {
            case BeginEndBlockStatement b: foreach (var s in b.StatementList.Statements) Exec(tr, s); break;
            case IfStatement i:
                if (Cond(tr, i.Predicate)) Exec(tr, i.ThenStatement); else if (i.ElseStatement != null) Exec(tr, i.ElseStatement);
                break;
            case WhileStatement w:
                while (Cond(tr, w.Predicate))
                    try { Exec(tr, w.Statement); } catch (BreakSignal) { break; } catch (ContinueSignal) { }
                break;
            case BreakStatement: throw new BreakSignal();
            case ContinueStatement: throw new ContinueSignal();
            // caught is not cleared when the CATCH block ends, so the error values stay readable
            // afterwards, even in later batches. SQL Server's ERROR_NUMBER() and the like give
            // NULL outside a CATCH block.
            case TryCatchStatement tc:
                try { foreach (var s in tc.TryStatements.Statements) Exec(tr, s); }
                catch (TsqlError e) { caught = e; foreach (var s in tc.CatchStatements.Statements) Exec(tr, s); }
                break;
            case DeclareVariableStatement d:
                foreach (var el in d.Declarations)
                {
                    var pg = Translation.MapType(el.DataType).pg;
                    var v = new Var { Pg = pg, Type = DbType(pg) };
                    if (el.Value != null) v.Val = Eval(tr, el.Value, pg);
                    vars[el.VariableName.Value.ToLowerInvariant()] = v;
                }
                break;
            case DeclareTableVariableStatement dt:
                {
                    var name = Translation.Q("tv_" + dt.Body.VariableName.Value.TrimStart('@'));
                    Run0($"DROP TABLE IF EXISTS {name}; CREATE TEMP TABLE {name} ({tr.Render(dt.Body.Definition).Sb})");
                    tableVars.Add(name);
                    break;
                }
            case SetVariableStatement sv:
                {
                    var v = GetVar(sv.Variable.Name);
                    if (sv.AssignmentKind != AssignmentKind.Equals) throw new TsqlError(102, "Compound assignment is not supported by this stand-in.");
                    v.Val = Eval(tr, sv.Expression, v.Pg);
                    break;
                }
            case PredicateSetStatement ps:
                if ((ps.Options & SetOptions.NoCount) != 0) NoCount = ps.IsOn;
                if ((ps.Options & SetOptions.XactAbort) != 0) XactAbort = ps.IsOn;
                break;
            // These statements are accepted and do nothing here. SQL Server would switch the
            // database on USE, send PRINT text as a message, limit the rows handled under SET
            // ROWCOUNT and mark a savepoint on SAVE TRANSACTION.
            case SetCommandStatement: case SetTransactionIsolationLevelStatement: case SetIdentityInsertStatement:
            case UseStatement: case PrintStatement: case SetRowCountStatement: case SaveTransactionStatement: case SetOnOffStatement:
                break;
            case BeginTransactionStatement: Begin(); break;
            case CommitTransactionStatement: Commit(); break;
            case RollbackTransactionStatement: Rollback(); break;
            case ReturnStatement: throw new ReturnSignal();
            case RaiseErrorStatement re:
                {
                    var msg = Convert.ToString(Eval(tr, re.FirstParameter, "text"));
                    // %s and %d take the arguments after the state, in order.
                    int arg = 0;
                    // Only %s and %d are filled. SQL Server's RAISERROR also formats %i, %u, %x
                    // and other types, with widths and precision.
                    msg = System.Text.RegularExpressions.Regex.Replace(msg, "%[sd]", m => arg < re.OptionalParameters.Count ? Convert.ToString(Eval(tr, re.OptionalParameters[arg++], "text")) : m.Value);
                    // A severity of 10 or less drops the message here, where SQL Server sends it
                    // to the client as an informational message. The error number is always 50000,
                    // even when the first argument is a message number that SQL Server would look
                    // up among its stored messages.
                    if (Convert.ToInt32(Eval(tr, re.SecondParameter, "integer")) > 10) throw new TsqlError(50000, msg);
                    break;
                }
            case ThrowStatement th:
                // Outside a CATCH block this rethrows the last error caught earlier in the
                // session, if there was one. SQL Server raises error 10704 there whatever came
                // before.
                if (th.Message == null) throw caught ?? new TsqlError(10704, "To rethrow an error, a THROW statement must be used inside a CATCH block.");
                // The number is not checked here, while SQL Server requires THROW's error number
                // to be 50000 or greater.
                throw new TsqlError(Convert.ToInt32(Eval(tr, th.ErrorNumber, "integer")), Convert.ToString(Eval(tr, th.Message, "text")));
            case ExecuteStatement: throw new TsqlError(2812, "Stored procedures are not supported by this stand-in.");
            default: Statement(tr, st); break;
        }
    }

    static NpgsqlDbType DbType(string pg) => pg switch
    {
        "integer" => NpgsqlDbType.Integer, "bigint" => NpgsqlDbType.Bigint, "smallint" => NpgsqlDbType.Smallint,
        "boolean" => NpgsqlDbType.Boolean, "real" => NpgsqlDbType.Real, "double precision" => NpgsqlDbType.Double,
        "timestamp" => NpgsqlDbType.Timestamp, "timestamptz" => NpgsqlDbType.TimestampTz, "date" => NpgsqlDbType.Date,
        "time" => NpgsqlDbType.Time, "bytea" => NpgsqlDbType.Bytea, "uuid" => NpgsqlDbType.Uuid,
        _ when pg.StartsWith("numeric") => NpgsqlDbType.Numeric, _ => NpgsqlDbType.Unknown
    };

    public static Var FromValue(object v, Col c = null)
    {
        var r = new Var { Val = v is DBNull ? null : v, Tds = c, Pg = c == null ? null : c.T switch
        {
            0x26 or 0x38 or 0x30 or 0x34 or 0x7F => c.Len == 8 ? "bigint" : c.Len == 4 ? "integer" : "smallint",
            0x68 or 0x32 => "boolean", 0x6A or 0x6C => $"numeric({c.Prec},{c.Scale})", 0x6E or 0x3C or 0x7A => "numeric(19,4)",
            0x6D or 0x3E or 0x3B => "double precision", 0x6F or 0x3D or 0x3A or 0x2A => "timestamp", 0x28 => "date", 0x29 => "time",
            0x24 => "uuid", 0xA5 or 0xAD or 0x22 => "bytea", _ => "citext"
        } };
        r.Type = v switch
        {
            int => NpgsqlDbType.Integer, long => NpgsqlDbType.Bigint, short => NpgsqlDbType.Smallint, bool => NpgsqlDbType.Boolean,
            decimal => NpgsqlDbType.Numeric, double => NpgsqlDbType.Double, float => NpgsqlDbType.Real,
            DateTime => c?.T == 0x28 ? NpgsqlDbType.Date : NpgsqlDbType.Timestamp, TimeSpan => NpgsqlDbType.Time,
            Guid => NpgsqlDbType.Uuid, byte[] => NpgsqlDbType.Bytea, _ => NpgsqlDbType.Unknown
        };
        if (r.Val is DateTime d && r.Type == NpgsqlDbType.Timestamp) r.Val = DateTime.SpecifyKind(d, DateTimeKind.Unspecified);
        return r;
    }

    object ParamValue(string name, out NpgsqlDbType type)
    {
        type = NpgsqlDbType.Unknown;
        if (name.StartsWith("@@"))
        {
            object g = name switch
            {
                "@@rowcount" => (int)rowCount, "@@trancount" => tranCount, "@@error" => 0, "@@spid" => 51, "@@datefirst" => 7,
                "@@error_number" => caught?.Number, "@@error_line" => caught?.Line, "@@error_severity" => caught != null ? 16 : null,
                "@@error_state" => caught != null ? 1 : null, "@@error_message" => caught?.Message,
                "@@version" => "Microsoft SQL Server (stand-in over PostgreSQL)", "@@servername" => "localhost", "@@language" => "us_english",
                _ => throw new TsqlError(137, $"Unknown global variable {name}.")
            };
            type = g is int ? NpgsqlDbType.Integer : NpgsqlDbType.Text;
            return g;
        }
        var v = GetVar(name); type = v.Type;
        if (type == NpgsqlDbType.Unknown && v.Val != null && v.Val is not string) return W.AsString(v.Val);
        return v.Val;
    }

    NpgsqlCommand Cmd(string sql, Translation.Ctx c)
    {
        var cmd = new NpgsqlCommand(sql, Pg) { CommandTimeout = 0 };
        foreach (var (name, text) in c.Vars)
        {
            var val = ParamValue(name, out var t);
            if (text && t == NpgsqlDbType.Unknown) t = NpgsqlDbType.Text;
            cmd.Parameters.Add(new NpgsqlParameter { Value = val ?? DBNull.Value, NpgsqlDbType = t });
        }
        return cmd;
    }

    object Eval(Translation tr, TSqlFragment e, string pg)
    {
        var c = new Translation.Ctx();
        c.Sb.Append("SELECT CAST((");
        tr.Render(e, c).Sb.Append(") AS ").Append(pg == "citext" ? "text" : pg).Append(')');
        return Guarded(() => { using var cmd = Cmd(c.Sb.ToString(), c); var v = cmd.ExecuteScalar(); return v is DBNull ? null : v; });
    }

    bool Cond(Translation tr, BooleanExpression p)
    {
        var c = new Translation.Ctx();
        c.Sb.Append("SELECT CASE WHEN ");
        tr.Render(p, c).Sb.Append(" THEN 1 ELSE 0 END");
        return Guarded(() => { using var cmd = Cmd(c.Sb.ToString(), c); return Convert.ToInt32(cmd.ExecuteScalar()) == 1; });
    }

    // runs a statement; inside a transaction a failed statement is undone alone (a savepoint), unless XACT_ABORT is on
    T Guarded<T>(Func<T> f)
    {
        bool sp = tranCount > 0 && !XactAbort;
        if (sp) Run0("SAVEPOINT tsql_sp");
        try { var r = f(); if (sp) Run0("RELEASE SAVEPOINT tsql_sp"); return r; }
        catch (Exception e) when (e is NpgsqlException or InvalidCastException or OverflowException or FormatException or TsqlError)
        {
            if (sp) { try { Run0("ROLLBACK TO SAVEPOINT tsql_sp"); } catch { } }
            else if (tranCount > 0) Rollback();
            if (e is TsqlError te) throw te;
            throw Map(e);
        }
    }

    static TsqlError Map(Exception e)
    {
        if (e is not PostgresException p) return new TsqlError(e is InvalidCastException or FormatException ? 245 : 50000, e.Message);
        int n = p.SqlState switch
        {
            "23505" => 2627, "23502" => 515, "23503" => 547, "42P01" => 208, "42703" => 207, "42601" => 102, "42883" => 8117,
            "22P02" or "22007" or "22008" => 245, "22003" => 8115, "22001" => 8152, "22012" => 8134, "40P01" => 1205,
            "42P07" => 2714, "42701" => 2705, "57014" => 3617, _ => 50000
        };
        return new TsqlError(n, p.MessageText + (p.Detail != null ? " " + p.Detail : ""), p.Line != null && int.TryParse(p.Line, out var l) ? 1 : 1);
    }

    void Statement(Translation tr, TSqlStatement st)
    {
        var c = new Translation.Ctx();
        foreach (var (tok, src, col) in tr.NullFixes.Where(f => f.nullTok >= st.FirstTokenIndex && f.nullTok <= st.LastTokenIndex))
            try
            {
                var sc = new Translation.Ctx(); sc.Sb.Append("SELECT * FROM ("); tr.Render(src, sc).Sb.Append(") q LIMIT 0");
                using var cmd = Cmd(sc.Sb.ToString(), sc); using var rd = cmd.ExecuteReader();
                c.Over[tok] = "NULL::" + rd.GetDataTypeName(col);
            }
            catch (PostgresException) { if (tranCount > 0) throw; }
        foreach (var (tok, col) in tr.EmptyFixes.Where(f => f.tok >= st.FirstTokenIndex && f.tok <= st.LastTokenIndex))
            if (intCols.GetOrAdd(Db.ToLowerInvariant(), _ => new()).GetOrAdd(col.ToLowerInvariant(), _ =>
            {
                using var q = new NpgsqlCommand("SELECT 1 FROM information_schema.columns WHERE table_schema = 'public' AND column_name = $1 AND data_type IN ('integer', 'smallint', 'bigint')", Pg);
                q.Parameters.Add(new NpgsqlParameter { Value = col.ToLowerInvariant() });
                return q.ExecuteScalar() != null;
            })) c.Over[tok] = "0";
        tr.Render(st, c);
        var sql = c.Sb.ToString().Trim();
        if (sql.Length == 0) return;
        int cmdType = st switch { SelectStatement => 0xC1, InsertStatement => 0xC3, DeleteStatement => 0xC4, UpdateStatement => 0xC5, _ => 0 };
        var sets = (st as SelectStatement)?.QueryExpression is QuerySpecification q ? q.SelectElements.OfType<SelectSetVariable>().ToList() : null;
        Guarded(() =>
        {
            if (tr.Pre.TryGetValue(st.FirstTokenIndex, out var pre)) foreach (var p in pre) Run0(p);
            using var cmd = Cmd(sql, c);
            using var rd = cmd.ExecuteReader();
            if (sets?.Count > 0)
            {
                object[] last = null; rowCount = 0;
                while (rd.Read()) { last = new object[rd.FieldCount]; rd.GetValues(last); rowCount++; }
                if (last != null)
                    for (int i = 0; i < sets.Count; i++) { var v = GetVar(sets[i].Variable.Name); v.Val = Coerce(last[i], v); }
            }
            else if (rd.FieldCount > 0) SendRows(rd, st, tr);
            else
            {
                rowCount = Math.Max(0, rd.RecordsAffected);
                Done(More | (NoCount || cmdType == 0 && (st as SelectStatement)?.Into == null ? 0 : CountBit), cmdType, rowCount);
            }
            rd.Close();
            if (tr.Post.TryGetValue(st.FirstTokenIndex, out var post)) foreach (var p in post) Run0(p);
            return 0;
        });
        if (tr.Names.TryGetValue(st.FirstTokenIndex, out var nm)) { Remember(nm); intCols.TryRemove(Db.ToLowerInvariant(), out _); }
    }

    static object Coerce(object v, Var target)
    {
        if (v is DBNull) return null;
        try
        {
            return target.Type switch
            {
                NpgsqlDbType.Integer => Convert.ToInt32(v), NpgsqlDbType.Bigint => Convert.ToInt64(v), NpgsqlDbType.Smallint => Convert.ToInt16(v),
                NpgsqlDbType.Numeric => Convert.ToDecimal(v), NpgsqlDbType.Double => Convert.ToDouble(v), NpgsqlDbType.Boolean => Convert.ToBoolean(v),
                NpgsqlDbType.Unknown => W.AsString(v), _ => v
            };
        }
        catch (Exception e) when (e is FormatException or InvalidCastException or OverflowException) { throw new TsqlError(245, e.Message); }
    }

    void Remember(List<string> nm)
    {
        foreach (var n in nm)
        {
            names[n.ToLowerInvariant()] = n;
            try { using var c = new NpgsqlCommand("INSERT INTO tsql_names VALUES (lower($1), $1) ON CONFLICT (lname) DO UPDATE SET name = EXCLUDED.name", Pg); c.Parameters.Add(new NpgsqlParameter { Value = n }); c.ExecuteNonQuery(); }
            catch (PostgresException) { }
        }
    }

    // the select-list element that gave result column i of n (elements after a * count from the end)
    static SelectElement Element(TSqlStatement st, int i, int n)
    {
        var q = (st as SelectStatement)?.QueryExpression;
        while (q is BinaryQueryExpression or QueryParenthesisExpression) q = q is BinaryQueryExpression b ? b.FirstQueryExpression : ((QueryParenthesisExpression)q).QueryExpression;
        if (q is not QuerySpecification qs) return null;
        var els = qs.SelectElements; int first = els.ToList().FindIndex(e => e is SelectStarExpression), last = els.ToList().FindLastIndex(e => e is SelectStarExpression);
        if (first < 0) return els.Count == n ? els[i] : null;
        return i < first ? els[i] : i >= n - (els.Count - last - 1) ? els[els.Count - (n - i)] : null;
    }

    // a name written in the select list comes back as written; other columns take the case of their own table's column
    string ColName(string pg, SelectElement el, Translation tr, string table)
    {
        if (el is SelectScalarExpression se)
        {
            if (se.ColumnName != null) return se.ColumnName.Value;
            return se.Expression is ColumnReferenceExpression { MultiPartIdentifier: { } mp } ? mp.Identifiers[^1].Value : "";
        }
        if (table != null && names.TryGetValue(table + "." + pg, out var tc)) return tc.Substring(table.Length + 1);
        if (tr.Aliases.TryGetValue(pg, out var a)) return a;
        if (names.TryGetValue(pg, out var mm)) return mm;
        return pg == "?column?" ? "" : pg;
    }

    string TableName(uint oid)
    {
        if (oid == 0) return null;
        var m = relNames.GetOrAdd(Db.ToLowerInvariant(), _ => new());
        if (!m.TryGetValue(oid, out var t))
        {
            using var c = new NpgsqlCommand("SELECT relname FROM pg_class WHERE oid = $1", Pg);
            c.Parameters.Add(new NpgsqlParameter { Value = oid, NpgsqlDbType = NpgsqlDbType.Oid });
            m[oid] = t = c.ExecuteScalar() as string;
        }
        return t;
    }

    // money columns in the select-list element (money / int stays money in SQL Server)
    bool Money(SelectElement el, Translation tr)
    {
        if (el == null) return false;
        for (int k = el.FirstTokenIndex; k <= el.LastTokenIndex; k++)
            if (tr.T[k].TokenType is TSqlTokenType.Identifier or TSqlTokenType.QuotedIdentifier && names.ContainsKey("money:" + tr.T[k].Text.Trim('[', ']', '"').ToLowerInvariant()))
                return true;
        return false;
    }

    void SendRows(NpgsqlDataReader rd, TSqlStatement st, Translation tr)
    {
        int n = rd.FieldCount;
        var schema = rd.GetColumnSchema();
        var types = Enumerable.Range(0, n).Select(i => System.Text.RegularExpressions.Regex.Replace(rd.GetDataTypeName(i), @"\([^)]*\)", "")).ToArray();
        var rows = new List<object[]>();
        while (rd.Read())
        {
            var row = new object[n];
            for (int i = 0; i < n; i++)
                row[i] = rd.IsDBNull(i) ? null : types[i] is "numeric" ? rd.GetDecimal(i) : rd.GetValue(i);
            rows.Add(row);
        }
        rd.Close();  // the rest may look up table names
        var cols = new List<Col>();
        for (int i = 0; i < n; i++)
        {
            var el = Element(st, i, n);
            var c = new Col { Name = ColName(schema[i].ColumnName, el, tr, el == null ? TableName(schema[i].TableOID) : null) };
            int idx = i;
            switch (types[i])
            {
                case "smallint": c.T = 0x26; c.Len = 2; break;
                case "integer": c.T = 0x26; c.Len = 4; break;
                case "bigint":
                    c.T = 0x26;
                    c.Len = schema[i].TableOID == 0 && rows.All(r => r[idx] == null || (long)r[idx] is >= int.MinValue and <= int.MaxValue) ? 4 : 8;
                    break;
                case "boolean": c.T = 0x68; c.Len = 1; break;
                case "real": c.T = 0x6D; c.Len = 4; break;
                case "double precision": c.T = 0x6D; c.Len = 8; break;
                case "timestamp without time zone": case "timestamp with time zone": c.T = 0x6F; c.Len = 8; break;
                case "date": c.T = 0x28; break;
                case "time without time zone": c.T = 0x29; c.Scale = 7; break;
                case "bytea": c.T = 0xA5; c.Len = 0xFFFF; break;
                case "uuid": c.T = 0x24; c.Len = 16; break;
                case "numeric": case "money":
                    {
                        c.T = 0x6A;
                        int p = schema[i].NumericPrecision ?? 0, s = schema[i].NumericScale ?? 0;
                        // a computed number: money stays money (4 places), other results keep at most 6 places (not PostgreSQL's 16 digits of a quotient)
                        if (p == 0 || p > 38) { p = 38; s = Money(el, tr) ? 4 : Math.Min(6, rows.Select(r => r[idx] is decimal d ? d.Scale : 0).DefaultIfEmpty(0).Max()); }
                        c.Prec = (byte)p; c.Scale = (byte)Math.Min(s, 28);
                        c.Len = p <= 9 ? 5 : p <= 19 ? 9 : p <= 28 ? 13 : 17;
                        break;
                    }
                default:
                    c.T = 0xE7;
                    c.Len = rows.Any(r => r[idx] != null && W.AsString(r[idx]).Length > 4000) ? 0xFFFF : 8000;
                    break;
            }
            cols.Add(c);
        }
        Out.ColMetadata(cols);
        foreach (var r in rows) Out.Row(cols, r);
        rowCount = rows.Count;
        Done(More | (NoCount ? 0 : CountBit), 0xC1, rows.Count);
    }

    // ---- transactions ----
    byte[] TxBytes() => BitConverter.GetBytes(txId);

    public void Begin()
    {
        if (tranCount == 0) { Run0("BEGIN"); txId = ++txSeq; Out.EnvBytes(8, TxBytes(), Array.Empty<byte>()); }
        tranCount++;
    }

    public void Commit()
    {
        if (tranCount == 0) throw new TsqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        if (--tranCount == 0) { Run0("COMMIT"); Out.EnvBytes(9, Array.Empty<byte>(), TxBytes()); }
    }

    public void Rollback()
    {
        // With no open transaction this returns quietly. SQL Server raises error 3903 for a
        // ROLLBACK TRANSACTION that has no matching BEGIN TRANSACTION.
        if (tranCount == 0) return;
        tranCount = 0;
        try { Run0("ROLLBACK"); } catch (NpgsqlException) { }
        Out.EnvBytes(10, Array.Empty<byte>(), TxBytes());
    }

    public Var Var(string name) => vars.TryGetValue(name.ToLowerInvariant(), out var v) ? v : null;
}
