// Part of the SQL Server stand-in (see Program.cs): translates the T-SQL that this project's SQL
// uses into MariaDB's. It splits a batch into statements, maps names, functions, types, TOP and
// string concatenation, and turns CREATE PROCEDURE into a MariaDB procedure. Translation only.
using System.Text;

namespace SqlServerStandIn;

/// <summary>
/// Turns a T-SQL batch into MariaDB statements in one pass. The text is lexed into tokens,
/// parentheses are nested into groups, the groups are cut into statements, and each statement is
/// rewritten in place and rendered back to text. Unlike SQL Server, nothing is executed here. Only
/// the names, functions and types listed in this class are mapped; any other T-SQL passes through
/// unchanged.
/// </summary>
public enum StatementKind { Select, Insert, Update, Delete, Other, Skip, Use }

public class Statement
{
    public string Sql;
    public StatementKind Kind;
    public string Database;
}

enum Tk { Word, Quoted, Str, Num, Param, Var, Op, Group, Raw }

class Node
{
    public Tk Kind;
    public string Text;
    public bool Space;
    public List<Node> Children;

    public Node(Tk kind, string text, bool space = true) { Kind = kind; Text = text; Space = space; }

    public bool Is(string word) => Kind == Tk.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
    public bool IsOp(string op) => Kind == Tk.Op && Text == op;
    public string Lower => Text.ToLowerInvariant();
}

public class Translator
{
    private static readonly HashSet<string> StatementStarts = new(StringComparer.OrdinalIgnoreCase)
    {
        "select", "insert", "update", "delete", "declare", "set", "kill", "create", "drop", "alter",
        "truncate", "use", "begin", "commit", "rollback", "print", "return", "exec", "execute"
    };

    private static readonly HashSet<string> NotOperands = new(StringComparer.OrdinalIgnoreCase)
    {
        "select", "from", "where", "and", "or", "not", "as", "on", "when", "then", "else", "end", "in",
        "like", "is", "between", "union", "all", "by", "order", "group", "having", "join", "left", "right",
        "inner", "outer", "cross", "set", "values", "into", "top", "distinct", "desc", "asc", "limit", "exists"
    };

    private static readonly HashSet<string> StringFunctions = new(StringComparer.OrdinalIgnoreCase)
    {
        "concat", "ltrim", "rtrim", "trim", "upper", "lower", "substring", "left", "right", "replace", "date_format"
    };

    private static readonly HashSet<string> ReservedAliases = new(StringComparer.OrdinalIgnoreCase)
    {
        "rows", "desc", "asc", "key", "keys", "order", "group", "index", "read", "write", "from",
        "where", "table", "column", "check", "default", "delete", "insert", "update", "range", "div", "mod",
        "int", "interval", "lines", "lock", "match", "option", "release", "rename", "repeat", "schema", "sql"
    };

    /// <summary>
    /// LEN maps to CHAR_LENGTH, which counts trailing spaces, unlike SQL Server's LEN, which
    /// ignores them, so LEN('ab  ') gives 4 here and 2 on SQL Server.
    /// </summary>
    private static readonly Dictionary<string, string> Functions = new(StringComparer.OrdinalIgnoreCase)
    {
        ["isnull"] = "ifnull", ["getdate"] = "now", ["len"] = "char_length", ["charindex"] = "locate",
        ["schema_name"] = "schema", ["db_name"] = "database", ["newid"] = "uuid", ["scope_identity"] = "last_insert_id"
    };

    private static readonly Dictionary<string, string> Variables = new(StringComparer.OrdinalIgnoreCase)
    {
        ["@@spid"] = "connection_id()", ["@@rowcount"] = "row_count()", ["@@identity"] = "last_insert_id()"
    };

    private static readonly Dictionary<string, string> DateStyles = new()
    {
        ["23"] = "%Y-%m-%d", ["120"] = "%Y-%m-%d %H:%i:%s", ["121"] = "%Y-%m-%d %H:%i:%s.%f",
        ["108"] = "%H:%i:%s", ["112"] = "%Y%m%d", ["111"] = "%Y/%m/%d"
    };

    // What master..sysprocesses shows, read from MariaDB's process list and lock waits.
    private const string SysProcesses =
        "(SELECT p.ID AS spid, IFNULL((SELECT b.trx_mysql_thread_id FROM information_schema.INNODB_LOCK_WAITS w " +
        "JOIN information_schema.INNODB_TRX r ON r.trx_id = w.requesting_trx_id " +
        "JOIN information_schema.INNODB_TRX b ON b.trx_id = w.blocking_trx_id " +
        "WHERE r.trx_mysql_thread_id = p.ID LIMIT 1), 0) AS blocked, p.TIME * 1000 AS waittime, " +
        "IFNULL(p.STATE, '') AS status, p.USER AS loginame, p.HOST AS hostname, '' AS program_name, " +
        "p.COMMAND AS cmd, IFNULL(p.DB, '') AS dbname, " +
        "(SELECT COUNT(*) FROM information_schema.INNODB_TRX t WHERE t.trx_mysql_thread_id = p.ID) AS open_tran " +
        "FROM information_schema.PROCESSLIST p)";

    private class Ctx
    {
        public bool Proc;
        public ISet<string> StringParams;
    }

    /// <summary>
    /// Translates one T-SQL batch; stringParams names the parameters that hold text, so that
    /// '+' next to them becomes CONCAT.
    /// </summary>
    public List<Statement> Translate(string batch, ISet<string> stringParams)
    {
        var ctx = new Ctx { StringParams = stringParams ?? new HashSet<string>(StringComparer.OrdinalIgnoreCase) };
        var result = new List<Statement>();
        foreach (List<Node> st in Split(Parse(Lex(batch))))
        {
            result.Add(TranslateStatement(st, ctx));
        }
        return result;
    }

    // ---------------------------------------------------------------- lexing and parsing

    private static List<Node> Lex(string s)
    {
        var list = new List<Node>();
        int i = 0;
        bool space = false;
        while (i < s.Length)
        {
            char c = s[i];
            if (char.IsWhiteSpace(c)) { space = true; i++; continue; }
            if (c == '-' && i + 1 < s.Length && s[i + 1] == '-')
            {
                while (i < s.Length && s[i] != '\n') i++;
                space = true;
                continue;
            }
            if (c == '/' && i + 1 < s.Length && s[i + 1] == '*')
            {
                int end = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
                i = end < 0 ? s.Length : end + 2;
                space = true;
                continue;
            }
            int start = i;
            Node node;
            if ((c == 'N' || c == 'n') && i + 1 < s.Length && s[i + 1] == '\'')
            {
                i++;
                node = new Node(Tk.Str, ReadQuoted(s, ref i, '\'', '\''));
            }
            else if (c == '\'') node = new Node(Tk.Str, ReadQuoted(s, ref i, '\'', '\''));
            else if (c == '[') node = new Node(Tk.Quoted, ReadQuoted(s, ref i, '[', ']'));
            else if (c == '"') node = new Node(Tk.Quoted, ReadQuoted(s, ref i, '"', '"'));
            else if (c == '`') node = new Node(Tk.Quoted, ReadQuoted(s, ref i, '`', '`'));
            else if (char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
            {
                while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                if (i < s.Length && (s[i] == 'e' || s[i] == 'E') && i + 1 < s.Length && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+'))
                {
                    i += 2;
                    while (i < s.Length && char.IsDigit(s[i])) i++;
                }
                node = new Node(Tk.Num, s[start..i]);
            }
            else if (c == '@')
            {
                i++;
                bool system = i < s.Length && s[i] == '@';
                if (system) i++;
                while (i < s.Length && IsWordChar(s[i])) i++;
                node = new Node(system ? Tk.Var : Tk.Param, s[start..i]);
            }
            else if (IsWordStart(c))
            {
                while (i < s.Length && IsWordChar(s[i])) i++;
                node = new Node(Tk.Word, s[start..i]);
            }
            else
            {
                string two = i + 1 < s.Length ? s.Substring(i, 2) : "";
                if (two == "<>" || two == "!=" || two == ">=" || two == "<=" || two == "!<" || two == "!>") i += 2;
                else i++;
                node = new Node(Tk.Op, s[start..i]);
            }
            node.Space = space;
            space = false;
            list.Add(node);
        }
        return list;
    }

    private static bool IsWordStart(char c) => char.IsLetter(c) || c == '_' || c == '#' || c > 127;

    private static bool IsWordChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$' || c == '@' || c > 127;

    private static string ReadQuoted(string s, ref int i, char open, char close)
    {
        var sb = new StringBuilder();
        i++;
        while (i < s.Length)
        {
            if (s[i] == close)
            {
                if (i + 1 < s.Length && s[i + 1] == close) { sb.Append(close); i += 2; continue; }
                i++;
                return sb.ToString();
            }
            sb.Append(s[i++]);
        }
        return sb.ToString();
    }

    private static List<Node> Parse(List<Node> tokens)
    {
        var stack = new Stack<List<Node>>();
        var current = new List<Node>();
        foreach (Node t in tokens)
        {
            if (t.IsOp("("))
            {
                var group = new Node(Tk.Group, "", t.Space) { Children = new List<Node>() };
                current.Add(group);
                stack.Push(current);
                current = group.Children;
            }
            else if (t.IsOp(")") && stack.Count > 0) current = stack.Pop();
            else current.Add(t);
        }
        while (stack.Count > 0) current = stack.Pop();
        return current;
    }

    private static string Render(List<Node> list)
    {
        var sb = new StringBuilder();
        foreach (Node n in list)
        {
            if (n.Space && sb.Length > 0) sb.Append(' ');
            switch (n.Kind)
            {
                case Tk.Quoted: sb.Append('`').Append(n.Text.Replace("`", "``")).Append('`'); break;
                case Tk.Str: sb.Append('\'').Append(n.Text.Replace("'", "''")).Append('\''); break;
                case Tk.Group: sb.Append('(').Append(Render(n.Children)).Append(')'); break;
                default: sb.Append(n.Text); break;
            }
        }
        return sb.ToString();
    }

    // ---------------------------------------------------------------- statements

    /// <summary>
    /// Splits a batch at ';' and where a new statement begins without one, as T-SQL allows.
    /// </summary>
    private static List<List<Node>> Split(List<Node> nodes)
    {
        var result = new List<List<Node>>();
        var cur = new List<Node>();
        foreach (Node n in nodes)
        {
            if (n.IsOp(";"))
            {
                if (cur.Count > 0) result.Add(cur);
                cur = new List<Node>();
                continue;
            }
            if (n.Kind == Tk.Word && cur.Count > 0 && StartsStatement(n, cur))
            {
                result.Add(cur);
                cur = new List<Node>();
            }
            cur.Add(n);
        }
        if (cur.Count > 0) result.Add(cur);
        return result;
    }

    private static bool StartsStatement(Node word, List<Node> cur)
    {
        if (!StatementStarts.Contains(word.Text)) return false;
        Node first = cur[0];
        Node prev = cur[^1];
        bool has(string w) => cur.Any(x => x.Is(w));
        if (first.Is("create") && (has("procedure") || has("proc"))) return false;
        if (first.Is("begin") && cur.Count == 1) return false;
        if (first.Is("set") && cur.Count < 2) return false;
        if (word.Is("select"))
        {
            if (prev.Is("union") || prev.Is("all") || prev.Is("except") || prev.Is("intersect") || prev.Is("as")) return false;
            if (first.Is("insert") && !has("values") && !has("select")) return false;
        }
        if (word.Is("set") && first.Is("update") && !has("set")) return false;
        if (word.Is("set") && first.Is("declare")) return false;
        if (word.Is("drop") && first.Is("alter")) return false;
        return true;
    }

    private Statement TranslateStatement(List<Node> st, Ctx ctx)
    {
        Node first = st[0];
        string w = first.Kind == Tk.Word ? first.Lower : "";
        string second = st.Count > 1 && st[1].Kind == Tk.Word ? st[1].Lower : "";
        switch (w)
        {
            // SET options such as SET NOCOUNT ON, and PRINT, become Skip statements, so unlike SQL
            // Server they have no effect and print nothing. SET @var = ... is not caught here
            // because its second token is a parameter, not a word.
            case "set" when st.Count > 1 && st[1].Kind == Tk.Word && second != "transaction":
            case "print":
                return new Statement { Kind = StatementKind.Skip, Sql = "" };
            case "use":
                return new Statement { Kind = StatementKind.Use, Database = st[1].Text, Sql = "USE `" + st[1].Text + "`" };
            case "create" when second == "procedure" || second == "proc":
                return new Statement { Kind = StatementKind.Other, Sql = CreateProcedure(st) };
            case "create" when second == "table":
                CreateTable(st);
                break;
        }
        Rewrite(st, ctx);
        StatementKind kind = w switch
        {
            "select" => StatementKind.Select,
            "insert" => StatementKind.Insert,
            "update" => StatementKind.Update,
            "delete" => StatementKind.Delete,
            _ => StatementKind.Other
        };
        return new Statement { Kind = kind, Sql = Render(st) };
    }

    private void Rewrite(List<Node> list, Ctx ctx)
    {
        for (int i = 0; i < list.Count; i++)
        {
            Node n = list[i];
            Node next = i + 1 < list.Count ? list[i + 1] : null;
            if (n.Kind == Tk.Word && n.Is("dbo") && next != null && next.IsOp("."))
            {
                list.RemoveRange(i, 2);
                list[i].Space = n.Space;
                i--;
                continue;
            }
            if (n.Kind == Tk.Word && next != null && next.IsOp(".") && i + 2 < list.Count && list[i + 2].IsOp("."))
            {
                list.RemoveAt(i + 1);
                if (n.Is("master"))
                {
                    list.RemoveRange(i, 2);
                    list[i].Space = n.Space;
                    i--;
                }
                continue;
            }
            if (n.Is("sys") && next != null && next.IsOp(".") && i + 2 < list.Count && list[i + 2].Is("sysprocesses"))
            {
                list.RemoveRange(i, 2);
                list[i].Space = n.Space;
                i--;
                continue;
            }
            if (n.Is("sysprocesses") && !(i > 0 && list[i - 1].IsOp(".")))
            {
                // In this view program_name is always empty, and waittime is the seconds spent in
                // the current state times 1000, where SQL Server reports the client application
                // name and the current wait in milliseconds.
                list[i] = new Node(Tk.Raw, SysProcesses, n.Space);
                list.Insert(i + 1, new Node(Tk.Word, "sysprocesses"));
                i++;
                continue;
            }
            if (n.Kind == Tk.Var && Variables.TryGetValue(n.Text, out string v))
            {
                list[i] = new Node(Tk.Raw, v, n.Space);
                continue;
            }
            if (n.Kind == Tk.Param && ctx.Proc)
            {
                list[i] = new Node(Tk.Quoted, n.Text, n.Space);
                continue;
            }
            if (n.Kind == Tk.Word && next != null && next.Kind == Tk.Group && !(i > 0 && list[i - 1].IsOp(".")))
            {
                if (Functions.TryGetValue(n.Text, out string f)) n.Text = f;
                else if (n.Is("convert")) ConvertCall(n, next);
                else if (n.Is("cast")) CastCall(next);
            }
            if (n.Kind == Tk.Group) Rewrite(n.Children, ctx);
        }
        Top(list);
        Concat(list, ctx);
        for (int i = 0; i + 1 < list.Count; i++)
        {
            if (list[i].Is("as") && list[i + 1].Kind == Tk.Word && ReservedAliases.Contains(list[i + 1].Text))
                list[i + 1].Kind = Tk.Quoted;
        }
    }

    private static List<List<Node>> Args(List<Node> children)
    {
        var args = new List<List<Node>> { new List<Node>() };
        foreach (Node c in children)
        {
            if (c.IsOp(",")) args.Add(new List<Node>());
            else args[^1].Add(c);
        }
        return args;
    }

    private static List<Node> JoinArgs(IEnumerable<List<Node>> args)
    {
        var list = new List<Node>();
        foreach (List<Node> a in args)
        {
            if (list.Count > 0) list.Add(new Node(Tk.Op, ",", false));
            list.AddRange(a);
        }
        return list;
    }

    /// <summary>CONVERT(type, expr[, style]) becomes DATE_FORMAT for a date style, else CAST.</summary>
    private static void ConvertCall(Node name, Node group)
    {
        List<List<Node>> args = Args(group.Children);
        if (args.Count < 2) return;
        // A style outside DateStyles is ignored and CONVERT becomes a plain CAST, where SQL Server
        // would format the value by that style.
        if (args.Count == 3 && DateStyles.TryGetValue(Render(args[2]).Trim(), out string format))
        {
            name.Text = "date_format";
            group.Children = JoinArgs(new[] { args[1], new List<Node> { new Node(Tk.Str, format) } });
            return;
        }
        name.Text = "cast";
        var children = new List<Node>(args[1]) { new Node(Tk.Word, "as") };
        children.AddRange(CastType(args[0]));
        group.Children = children;
    }

    private static void CastCall(Node group)
    {
        int asAt = group.Children.FindLastIndex(c => c.Is("as"));
        if (asAt < 0) return;
        List<Node> type = CastType(group.Children.Skip(asAt + 1).ToList());
        group.Children.RemoveRange(asAt + 1, group.Children.Count - asAt - 1);
        group.Children.AddRange(type);
    }

    private static List<Node> CastType(List<Node> type)
    {
        string t = type.Count > 0 ? type[0].Lower : "";
        Node size = type.Count > 1 && type[1].Kind == Tk.Group ? type[1] : null;
        // int, bigint, smallint, tinyint and bit all cast to MariaDB's SIGNED, a 64-bit integer,
        // so CAST(5 AS bit) stays 5 here while SQL Server gives 1, and a CAST to int does not
        // overflow at 32 bits.
        string text = t switch
        {
            "varchar" or "nvarchar" or "char" or "nchar" or "text" or "ntext" =>
                size != null && !size.Children.Any(c => c.Is("max")) ? "char(" + Render(size.Children) + ")" : "char",
            "int" or "bigint" or "smallint" or "tinyint" or "bit" => "signed",
            "decimal" or "numeric" => size != null ? "decimal(" + Render(size.Children) + ")" : "decimal(18,0)",
            "money" => "decimal(19,4)",
            "float" or "real" => "double",
            "datetime" or "smalldatetime" or "datetime2" => "datetime",
            "varbinary" or "binary" or "image" => "binary",
            _ => Render(type)
        };
        return new List<Node> { new Node(Tk.Raw, text) };
    }

    /// <summary>The MariaDB column type for a T-SQL one.</summary>
    private static string ColumnType(string type, Node size)
    {
        bool max = size != null && size.Children.Any(c => c.Is("max"));
        string args = size != null ? "(" + Render(size.Children) + ")" : "";
        switch (type.ToLowerInvariant())
        {
            case "nvarchar": case "varchar": return max ? "longtext" : "varchar" + args;
            case "nchar": case "char": return "char" + args;
            case "text": case "ntext": case "xml": return "longtext";
            case "image": return "longblob";
            case "varbinary": return max ? "longblob" : "varbinary" + args;
            case "bit": return "tinyint(1)";
            case "money": return "decimal(19,4)";
            case "smallmoney": return "decimal(10,4)";
            case "float": return "double";
            case "real": return "float";
            case "datetime": case "smalldatetime": return "datetime(3)";
            case "datetime2": return "datetime(6)";
            case "uniqueidentifier": return "char(36)";
            // tinyint is 0 to 255 in SQL Server but -128 to 127 in MariaDB, so smallint is used to
            // hold values up to 255.
            case "tinyint": return "smallint";
            default: return type + args;
        }
    }

    /// <summary>Rewrites the column types of CREATE TABLE name (...) in place.</summary>
    private static void CreateTable(List<Node> st)
    {
        int groupAt = st.FindIndex(n => n.Kind == Tk.Group);
        if (groupAt < 0) return;
        // Everything after the column list, such as ON [PRIMARY], is dropped, which SQL Server
        // would apply.
        st.RemoveRange(groupAt + 1, st.Count - groupAt - 1);
        List<List<Node>> defs = Args(st[groupAt].Children);
        foreach (List<Node> def in defs)
        {
            def.RemoveAll(n => n.Is("clustered") || n.Is("nonclustered") || n.Is("rowguidcol"));
            if (def.Count < 2 || def[0].Is("constraint") || def[0].Is("primary") || def[0].Is("unique") || def[0].Is("foreign")) continue;
            Node size = def.Count > 2 && def[2].Kind == Tk.Group ? def[2] : null;
            string type = ColumnType(def[1].Text, size);
            def.RemoveRange(1, size != null ? 2 : 1);
            def.Insert(1, new Node(Tk.Raw, type));
            int identity = def.FindIndex(n => n.Is("identity"));
            if (identity >= 0)
            {
                // IDENTITY(100, 5) loses its seed and step and becomes a plain AUTO_INCREMENT
                // starting at MariaDB's default, where SQL Server would number rows 100, 105, 110.
                if (identity + 1 < def.Count && def[identity + 1].Kind == Tk.Group) def.RemoveAt(identity + 1);
                def[identity] = new Node(Tk.Word, "auto_increment");
            }
        }
        st[groupAt].Children = JoinArgs(defs);
    }

    /// <summary>
    /// CREATE PROCEDURE name @a type, @b type OUTPUT AS body becomes a MariaDB procedure whose
    /// parameters and variables keep their @names, quoted.
    /// </summary>
    private string CreateProcedure(List<Node> st)
    {
        string name = st[2].Kind == Tk.Quoted || st[2].Kind == Tk.Word ? st[2].Text : "";
        int i = 3;
        if (st.Count > 4 && st[2].Is("dbo") && st[3].IsOp("."))
        {
            name = st[4].Text;
            i = 5;
        }
        List<Node> header = new List<Node>();
        while (i < st.Count && !st[i].Is("as")) header.Add(st[i++]);
        if (header.Count == 1 && header[0].Kind == Tk.Group) header = header[0].Children;
        var parameters = new List<string>();
        foreach (List<Node> p in Args(header))
        {
            if (p.Count < 2) continue;
            Node size = p.Count > 2 && p[2].Kind == Tk.Group ? p[2] : null;
            bool output = p.Any(n => n.Is("output") || n.Is("out"));
            parameters.Add((output ? "INOUT `" : "IN `") + p[0].Text + "` " + ColumnType(p[1].Text, size));
        }
        List<Node> body = st.Skip(i + 1).ToList();
        if (body.Count > 1 && body[0].Is("begin") && body[^1].Is("end")) body = body.GetRange(1, body.Count - 2);
        var ctx = new Ctx { Proc = true, StringParams = new HashSet<string>() };
        var statements = new List<string>();
        foreach (List<Node> s in Split(body))
        {
            if (s[0].Is("declare"))
            {
                Node size = s.Count > 3 && s[3].Kind == Tk.Group ? s[3] : null;
                // Only the name and type of a DECLARE are kept, so DECLARE @n int = 5 leaves `@n`
                // NULL, unlike SQL Server, which sets it to 5.
                statements.Add("DECLARE `" + s[1].Text + "` " + ColumnType(s[2].Text, size));
                continue;
            }
            Statement t = TranslateStatement(s, ctx);
            if (t.Kind != StatementKind.Skip) statements.Add(t.Sql);
        }
        return "CREATE PROCEDURE `" + name + "`(" + string.Join(", ", parameters) + ")\nBEGIN\n" +
            string.Join(";\n", statements) + ";\nEND";
    }

    /// <summary>SELECT TOP n ... becomes SELECT ... LIMIT n at the end of that select.</summary>
    private static void Top(List<Node> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (!list[i].Is("select")) continue;
            int at = i + 1;
            if (at < list.Count && list[at].Is("distinct")) at++;
            if (at + 1 >= list.Count || !list[at].Is("top")) continue;
            Node count = list[at + 1];
            string n = count.Kind == Tk.Group ? Render(count.Children) : count.Text;
            list.RemoveRange(at, 2);
            int end = list.FindIndex(i + 1, x => x.Is("union") || x.Is("except") || x.Is("intersect"));
            if (end < 0) end = list.Count;
            list.Insert(end, new Node(Tk.Raw, "LIMIT " + n));
        }
    }

    /// <summary>a + b, where either side is text, becomes CONCAT(a, b).</summary>
    private static void Concat(List<Node> list, Ctx ctx)
    {
        for (int i = 0; i < list.Count; i++)
        {
            int end = PrimaryEnd(list, i);
            if (end < 0) continue;
            var spans = new List<List<Node>> { list.GetRange(i, end - i) };
            int j = end;
            while (j < list.Count && list[j].IsOp("+"))
            {
                int e = PrimaryEnd(list, j + 1);
                if (e < 0) break;
                spans.Add(list.GetRange(j + 1, e - j - 1));
                j = e;
            }
            if (spans.Count > 1 && spans.Any(s => Stringy(s, ctx)))
            {
                bool space = list[i].Space;
                list.RemoveRange(i, j - i);
                foreach (List<Node> s in spans) s[0].Space = false;
                list.Insert(i, new Node(Tk.Word, "concat", space));
                list.Insert(i + 1, new Node(Tk.Group, "", false) { Children = JoinArgs(spans) });
                i++;
            }
            else i = end - 1;
        }
    }

    private static int PrimaryEnd(List<Node> list, int k)
    {
        if (k >= list.Count) return -1;
        Node n = list[k];
        switch (n.Kind)
        {
            case Tk.Str: case Tk.Num: case Tk.Param: case Tk.Var: case Tk.Group: case Tk.Raw:
                return k + 1;
            case Tk.Word when n.Is("case"):
                int depth = 0;
                for (int i = k; i < list.Count; i++)
                {
                    if (list[i].Is("case")) depth++;
                    else if (list[i].Is("end") && --depth == 0) return i + 1;
                }
                return -1;
            case Tk.Word when NotOperands.Contains(n.Text):
                return -1;
            case Tk.Word: case Tk.Quoted:
                int end = k + 1;
                while (end + 1 < list.Count && list[end].IsOp(".") && (list[end + 1].Kind == Tk.Word || list[end + 1].Kind == Tk.Quoted || list[end + 1].IsOp("*")))
                    end += 2;
                if (end < list.Count && list[end].Kind == Tk.Group && n.Kind == Tk.Word) end++;
                return end;
            default:
                return -1;
        }
    }

    private static bool Stringy(List<Node> span, Ctx ctx)
    {
        Node n = span[0];
        if (span.Count == 1) return n.Kind == Tk.Str || (n.Kind == Tk.Param && ctx.StringParams.Contains(n.Text));
        if (n.Kind != Tk.Word || span.Count != 2 || span[1].Kind != Tk.Group) return false;
        if (StringFunctions.Contains(n.Text)) return true;
        if (n.Is("cast")) return span[1].Children.Any(c => c.Kind == Tk.Raw && c.Text.StartsWith("char"));
        if (n.Is("ifnull") || n.Is("coalesce")) return Args(span[1].Children).Any(a => a.Count > 0 && Stringy(a, ctx));
        return false;
    }
}
