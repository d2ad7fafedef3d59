/*
 * Runs SQL against the "Connection" connection string and maps results onto model objects by
 * property name. Each Table or Execute call gets its own connection from Command and closes it
 * when done, so calls share no connection. Insert and Update build their statements from the
 * public properties found by reflection, and pair each property with a positional parameter.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Reflection;
using Mono.Data.Sqlite;

namespace EvreTix.BLL.Helper
{
    // The data helper of every B_ class: SQLite (standing in for SQL Server) through Mono.Data.Sqlite.
    // Parameters are named @p0, @p1, ... in the order of args.
    public static class SqlHelper
    {
        static SqliteCommand Command(string sql, object[] args)
        {
            // The connection opens here and passes to the caller, which disposes it with the
            // command; a null args binds no parameters.
            SqliteConnection conn = new SqliteConnection(ConfigurationManager.ConnectionStrings["Connection"].ConnectionString);
            conn.Open();
            SqliteCommand cmd = new SqliteCommand(sql, conn);
            for (int i = 0; args != null && i < args.Length; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, args[i]);
            }
            return cmd;
        }

        public static DataTable Table(string sql, params object[] args)
        {
            using (SqliteCommand cmd = Command(sql, args))
            using (cmd.Connection)
            {
                DataTable dt = new DataTable();
                // The adapter copies every row into dt, which stays readable after the connection
                // closes.
                new SqliteDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }

        public static int Execute(string sql, params object[] args)
        {
            using (SqliteCommand cmd = Command(sql, args))
            using (cmd.Connection)
            {
                return cmd.ExecuteNonQuery();
            }
        }

        // The first row of dt as a T, or null when dt has no row.
        public static T Fill<T>(DataTable dt) where T : class, new()
        {
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            T model = new T();
            foreach (PropertyInfo p in typeof(T).GetProperties())
            {
                if (dt.Columns.Contains(p.Name) && !(dt.Rows[0][p.Name] is DBNull))
                {
                    // Properties with no matching column or with a null value keep their default,
                    // and Convert.ChangeType brings the value to the property type, such as a long
                    // to an int.
                    p.SetValue(model, Convert.ChangeType(dt.Rows[0][p.Name], p.PropertyType), null);
                }
            }
            return model;
        }

        // The first row that sql finds as a T, or an empty T.
        public static T Model<T>(string sql, params object[] args) where T : class, new()
        {
            return Fill<T>(Table(sql, args)) ?? new T();
        }

        public static void Insert(string table, object model)
        {
            PropertyInfo[] props = model.GetType().GetProperties().Where(p => !p.Name.Equals("id", StringComparison.OrdinalIgnoreCase)).ToArray();
            // Columns and values come from the same props array, so they line up: properties id,
            // Name and Num give insert into T(Name,Num) values(@p0,@p1).
            Execute("insert into " + table + "(" + string.Join(",", props.Select(p => p.Name)) + ") values(" + string.Join(",", props.Select((p, i) => "@p" + i)) + ")",
                props.Select(p => p.GetValue(model, null)).ToArray());
        }

        public static void Update(string table, object model, string key)
        {
            // OrderBy is stable and sorts false before true, so only the key property moves to the
            // end: properties Id, Title and Hits with key Id give set Title=@p0,Hits=@p1 where
            // Id=@p2.
            PropertyInfo[] props = model.GetType().GetProperties().OrderBy(p => p.Name == key).ToArray();
            Execute("update " + table + " set " + string.Join(",", props.Take(props.Length - 1).Select((p, i) => p.Name + "=@p" + i)) + " where " + key + "=@p" + (props.Length - 1),
                props.Select(p => p.GetValue(model, null)).ToArray());
        }
    }
}
