// Stand-in for the maker's data provider, business base class, access control, CDR configuration
// and Billing contract: written from the callers in src/, over SQLite (Mono.Data.Sqlite).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web;
using Mono.Data.Sqlite;
using Welririx.Core.Data.Paging;

namespace Welririx.Core.Data
{
    /// <summary>
    /// SQLite data provider. The database file is the CDR_DB environment setting,
    /// else App_Data/cdr.db of the site. Parameters are @p0, @p1, ...
    /// </summary>
    public class DataProvider
    {
        public static string DatabasePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("CDR_DB");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(HttpRuntime.AppDomainAppPath ?? ".", "App_Data", "cdr.db");
                }
                return path;
            }
        }

        private static SqliteCommand Command(SqliteConnection connection, string sql, object[] args)
        {
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < args.Length; i++)
            {
                object arg = args[i];
                if (arg is Enum)
                {
                    arg = Convert.ToInt32(arg);
                }
                command.Parameters.AddWithValue("@p" + i, arg ?? DBNull.Value);
            }
            return command;
        }

        private static SqliteConnection Open()
        {
            SqliteConnection connection = new SqliteConnection("Data Source=" + DatabasePath);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Converts a key read from the database to int.
        /// </summary>
        public int GetInt(object value)
        {
            return value == null || value is DBNull ? 0 : Convert.ToInt32(value);
        }

        /// <summary>
        /// Runs a query. Integers come back as int, reals and aggregates as decimal.
        /// </summary>
        public DataTablePager Query(string sql, params object[] args)
        {
            DataTablePager table = new DataTablePager();
            List<object[]> rows = new List<object[]>();
            using (SqliteConnection connection = Open())
            using (SqliteDataReader reader = Command(connection, sql, args).ExecuteReader())
            {
                Type[] types = new Type[reader.FieldCount];
                while (reader.Read())
                {
                    object[] row = new object[reader.FieldCount];
                    for (int i = 0; i < row.Length; i++)
                    {
                        object value = reader.GetValue(i);
                        if (value is long) value = Convert.ToInt32(value);
                        else if (value is double) value = Convert.ToDecimal(value);
                        row[i] = value;
                        if (types[i] == null && !(value is DBNull)) types[i] = value.GetType();
                    }
                    rows.Add(row);
                }
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    table.Columns.Add(reader.GetName(i), types[i] ?? typeof(string));
                }
            }
            foreach (object[] row in rows)
            {
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// Runs a statement; returns the rows changed.
        /// </summary>
        public int Execute(string sql, params object[] args)
        {
            using (SqliteConnection connection = Open())
            {
                return Command(connection, sql, args).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs an insert; returns the new row's key.
        /// </summary>
        public int Insert(string sql, params object[] args)
        {
            using (SqliteConnection connection = Open())
            {
                Command(connection, sql, args).ExecuteNonQuery();
                return Convert.ToInt32(Command(connection, "SELECT last_insert_rowid()", new object[0]).ExecuteScalar());
            }
        }

        /// <summary>
        /// First column of the first row, or null.
        /// </summary>
        public object Scalar(string sql, params object[] args)
        {
            using (SqliteConnection connection = Open())
            {
                object value = Command(connection, sql, args).ExecuteScalar();
                return value is DBNull ? null : value;
            }
        }

        /// <summary>
        /// A money sum or value: null counts as 0.
        /// </summary>
        public decimal Decimal(string sql, params object[] args)
        {
            object value = Scalar(sql, args);
            return value == null ? 0m : Convert.ToDecimal(value);
        }
    }
}

namespace Welririx.Core.Data.Paging
{
    /// <summary>
    /// A table of a paged result.
    /// </summary>
    public class DataTablePager : DataTable
    {
    }

    /// <summary>
    /// A paged result: its tables.
    /// </summary>
    public class DataSetPager
    {
        public DataSetPager(params DataTablePager[] tables)
        {
            Tables = new List<DataTablePager>(tables);
        }

        public List<DataTablePager> Tables { get; private set; }
    }
}

namespace Welririx.Core.Business
{
    using Welririx.Core.Data;

    /// <summary>
    /// Base of business components.
    /// </summary>
    public abstract class Component : IComponent
    {
        public User CurrentUser { get; set; }

        public abstract Result LoadByKey();

        public abstract void Clear();

        public DataProvider GetProvider()
        {
            return new DataProvider();
        }
    }
}

namespace Welririx.Core.Search
{
    using Welririx.Core.Data.Paging;

    /// <summary>
    /// A component whose records the generic search window lists.
    /// </summary>
    public interface ISearchable
    {
        Result Search(out DataSetPager pager);
    }
}

namespace Welririx.Core.AccessControl
{
    using Welririx.Core.Data;

    /// <summary>
    /// A user account of the users table.
    /// </summary>
    public interface IAccessUser
    {
        string UserName { get; set; }
        Result Load();
        Result ComparePassword(string password, ref bool match);
    }

    /// <summary>
    /// A user account of the users table, with its hashed password.
    /// </summary>
    public class AccessUser : IAccessUser
    {
        private string m_passwordHash = "";

        public string UserName { get; set; }

        public Result Load()
        {
            DataTable rows = new DataProvider().Query("SELECT password_hash FROM users WHERE user_name = @p0", UserName ?? "");
            if (rows.Rows.Count == 0)
            {
                m_passwordHash = "";
                return Result.NoDataFound;
            }
            m_passwordHash = rows.Rows[0][0].ToString();
            return Result.Success;
        }

        public Result ComparePassword(string password, ref bool match)
        {
            match = m_passwordHash.Length > 0 && m_passwordHash == PasswordHash.Of(password);
            return Result.Success;
        }
    }

    /// <summary>
    /// The employee record of a user.
    /// </summary>
    public class Employee
    {
        public bool IsSupervisor { get; set; }
    }

    /// <summary>
    /// A user who may approve: loaded by user name from the users table.
    /// </summary>
    public class Supervisor
    {
        public Supervisor()
        {
            UserName = "";
            Employee = new Employee();
        }

        public string UserName { get; set; }
        public Employee Employee { get; private set; }

        public Result Load()
        {
            DataTable rows = new DataProvider().Query("SELECT is_supervisor FROM users WHERE user_name = @p0", UserName);
            Employee = new Employee { IsSupervisor = rows.Rows.Count > 0 && Convert.ToInt32(rows.Rows[0][0]) != 0 };
            return rows.Rows.Count > 0 ? Result.Success : Result.NoDataFound;
        }
    }
}

namespace Welririx.Core.ConfigurationNew.Derived.CDR
{
    /// <summary>
    /// CDR configuration: the approval flags of the settings table, read at each use.
    /// </summary>
    public class CDRConfig
    {
        public bool RefundFeeRequiresApproval(object productFamily)
        {
            return Settings.Get("RefundFeeRequiresApproval") == "1";
        }

        public bool RefundOverpaymentsRequiresApproval(object productFamily)
        {
            return Settings.Get("RefundOverpaymentsRequiresApproval") == "1";
        }
    }
}

namespace Welririx.Billing
{
    using Welririx.Core;

    /// <summary>
    /// A payment of the licensed Billing module; only the CDR Billing branches use it.
    /// </summary>
    public interface IPayment
    {
        int PaymentKey { get; set; }
        Result LoadByKey();
    }
}
