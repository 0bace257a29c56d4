using System;
using System.Collections.Generic;
using System.Reflection;
using System.Configuration;
using System.Data;
using Npgsql;

namespace AutoDCR.SWC.Global
{
    // The one data helper: Npgsql connections on the Web.config connection string "TELRELOR".
    // Values go in as parameters @p0, @p1 ... in the order given.
    public static class DataAccess
    {
        public static string ConnectionString
        {
            get { return ConfigurationManager.ConnectionStrings["TELRELOR"].ConnectionString; }
        }

        public static NpgsqlConnection Open()
        {
            NpgsqlConnection con = new NpgsqlConnection(ConnectionString);
            con.Open();
            return con;
        }

        private static NpgsqlCommand Command(NpgsqlConnection con, string sql, object[] values)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, con);
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
            return cmd;
        }

        public static DataTable GetTable(string sql, params object[] values)
        {
            using (NpgsqlConnection con = Open())
            using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(Command(con, sql, values)))
            {
                DataTable dt = new DataTable("Tbl1");
                da.Fill(dt);
                return dt;
            }
        }

        public static int Execute(string sql, params object[] values)
        {
            using (NpgsqlConnection con = Open())
                return Command(con, sql, values).ExecuteNonQuery();
        }

        public static object Scalar(string sql, params object[] values)
        {
            using (NpgsqlConnection con = Open())
            {
                object o = Command(con, sql, values).ExecuteScalar();
                return o == DBNull.Value ? null : o;
            }
        }
    
        // Pages double the quotes in a text for an SQL literal; values go in as parameters here, so they are undoubled.
        public static string Unquote(string s)
        {
            return (s ?? "").Replace("''", "'").Trim();
        }

        // The IDs in a comma-separated list (what the pages' hidden fields hold); blanks and non-numbers are left out.
        public static int[] IdList(string sIDs)
        {
            List<int> ids = new List<int>();
            int id;
            foreach (string s in (sIDs ?? "").Split(','))
                if (int.TryParse(s.Trim(), out id) && id > 0)
                    ids.Add(id);
            return ids.ToArray();
        }

        // Rows as entities: each column fills the property of the same name (case ignored), converted to its type.
        public static List<T> GetList<T>(string sql, params object[] values) where T : new()
        {
            List<T> list = new List<T>();
            foreach (DataRow dr in GetTable(sql, values).Rows)
                list.Add(Fill(new T(), dr));
            return list;
        }

        public static T Fill<T>(T obj, DataRow dr)
        {
            foreach (DataColumn dc in dr.Table.Columns)
            {
                PropertyInfo pi = typeof(T).GetProperty(dc.ColumnName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (pi == null || !pi.CanWrite || dr[dc] == DBNull.Value)
                    continue;
                Type t = Nullable.GetUnderlyingType(pi.PropertyType) ?? pi.PropertyType;
                pi.SetValue(obj, t.IsEnum ? Enum.ToObject(t, Convert.ToInt32(dr[dc])) : Convert.ChangeType(dr[dc], t), null);
            }
            return obj;
        }
    }
}
