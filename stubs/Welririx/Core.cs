// Stand-in for the maker's Welririx.Core (results, components, server application, settings,
// sign-in): written from the callers in src/, doing the real work over the SQLite database.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Security.Cryptography;
using System.Text;
using Welririx.Core.Data;
using Welririx.Core.ConfigurationNew.Derived.CDR;

namespace Welririx.Core
{
    /// <summary>
    /// Severity of a result.
    /// </summary>
    public enum ResultSeverity
    {
        None,
        Error
    }

    /// <summary>
    /// Outcome of an operation: a success (possibly NoDataFound) or a failure with code and message.
    /// </summary>
    public class Result
    {
        private const int NoDataFoundCode = 100;

        /// <summary>
        /// Creates a result.
        /// </summary>
        public Result(bool success, int code, string message)
        {
            IsSuccess = success;
            Code = code;
            Message = message ?? "";
            Severity = success ? ResultSeverity.None : ResultSeverity.Error;
        }

        /// <summary>
        /// A plain success.
        /// </summary>
        public static Result Success
        {
            get { return new Result(true, 0, ""); }
        }

        /// <summary>
        /// A success that found nothing.
        /// </summary>
        public static Result NoDataFound
        {
            get { return new Result(true, NoDataFoundCode, "No data found"); }
        }

        /// <summary>
        /// A failure with its code and message.
        /// </summary>
        public static Result Failure(int code, string message)
        {
            return new Result(false, code, message);
        }

        public bool IsSuccess { get; private set; }
        public bool HasFailed { get { return !IsSuccess; } }
        public bool IsNoDataFound { get { return IsSuccess && Code == NoDataFoundCode; } }
        public int Code { get; private set; }
        public string Message { get; private set; }
        public ResultSeverity Severity { get; private set; }

        /// <summary>
        /// Combines two results: the first failure wins, else the one with a code.
        /// </summary>
        public static Result operator +(Result a, Result b)
        {
            if (a == null) return b;
            if (b == null || a.HasFailed) return a;
            if (b.HasFailed || b.Code != 0) return b;
            return a;
        }

        /// <summary>
        /// Throws when the result has failed.
        /// </summary>
        public void Assert(string message)
        {
            if (HasFailed)
            {
                throw new InvalidOperationException(message + ": " + Message);
            }
        }
    }

    /// <summary>
    /// A business component.
    /// </summary>
    public interface IComponent
    {
        User CurrentUser { get; set; }
        Result LoadByKey();
        void Clear();
        DataProvider GetProvider();
    }

    /// <summary>
    /// The components of an applet, by id.
    /// </summary>
    public class ComponentList
    {
        private readonly Dictionary<string, object> m_items = new Dictionary<string, object>();

        public void Add(object component, string id)
        {
            m_items[id] = component;
        }

        public object GetByID(string id)
        {
            object component;
            return m_items.TryGetValue(id, out component) ? component : null;
        }

        public T GetById<T>(string id) where T : class
        {
            return GetByID(id) as T;
        }

        public void Clear()
        {
            m_items.Clear();
        }
    }

    /// <summary>
    /// The signed-in user. Its name is the "CurrentUser" setting; rights come from the rights table.
    /// </summary>
    public class User
    {
        public string UserName { get; set; }

        /// <summary>
        /// The user named by the "CurrentUser" setting.
        /// </summary>
        public static User Current
        {
            get { return new User { UserName = Settings.Get("CurrentUser") }; }
        }

        /// <summary>
        /// True when the rights table holds the joined path for this user.
        /// </summary>
        public bool HasAccess(string[] path)
        {
            object found = new DataProvider().Scalar("SELECT COUNT(*) FROM rights WHERE user_name = @p0 AND path = @p1",
                UserName, string.Join("/", path));
            return Convert.ToInt32(found) > 0;
        }

        /// <summary>
        /// Licence check: no licence server is reachable here, so no server licence is ever purchased.
        /// </summary>
        public bool HasPurchasedServerLicense(string licenseName)
        {
            return false;
        }
    }

    /// <summary>
    /// Settings table, read at each use.
    /// </summary>
    public static class Settings
    {
        public static string Get(string name)
        {
            object value = new DataProvider().Scalar("SELECT value FROM settings WHERE name = @p0", name);
            return value == null || value is DBNull ? "" : value.ToString();
        }
    }

    /// <summary>
    /// The server application: components, configuration and strings.
    /// </summary>
    public static class ServerApplication
    {
        private static readonly ConfigContext s_config = new ConfigContext();
        private static readonly Strings s_strings = new Strings();

        public static ConfigContext ConfigContext { get { return s_config; } }
        public static Strings Strings { get { return s_strings; } }

        /// <summary>
        /// Finds a type by full name over the loaded assemblies.
        /// </summary>
        public static Type FindType(string typeName)
        {
            return AppDomain.CurrentDomain.GetAssemblies()
                .Select(a => a.GetType(typeName, false))
                .FirstOrDefault(t => t != null);
        }

        /// <summary>
        /// Creates a component by its full type name; null when there is no such type.
        /// </summary>
        public static object NewComponent(string typeName, object owner, User user)
        {
            Type type = FindType(typeName);
            if (type == null || type.IsAbstract)
            {
                return null;
            }
            object component = Activator.CreateInstance(type);
            IComponent c = component as IComponent;
            if (c != null)
            {
                c.CurrentUser = user;
            }
            return component;
        }

        /// <summary>
        /// Creates the class X for the interface IX, from the same namespace.
        /// </summary>
        public static T NewComponent<T>(User user)
        {
            Type t = typeof(T);
            string name = t.IsInterface && t.Name.StartsWith("I") ? t.Name.Substring(1) : t.Name;
            return (T)NewComponent(t.Namespace + "." + name, null, user);
        }
    }

    /// <summary>
    /// Configuration sections by name.
    /// </summary>
    public class ConfigContext
    {
        public object GetConfig(string name)
        {
            return name == "CDR" ? new CDRConfig() : null;
        }
    }

    /// <summary>
    /// Localised strings from the resources that the assemblies embed.
    /// </summary>
    public class Strings
    {
        public Result LoadStringFromResourceFile(ref string value, string name, string resourceName)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.IsDynamic || !assembly.GetManifestResourceNames().Contains(resourceName + ".resources"))
                {
                    continue;
                }
                string found = new ResourceManager(resourceName, assembly).GetString(name, CultureInfo.InvariantCulture);
                if (found != null)
                {
                    value = found;
                    return Result.Success;
                }
            }
            value = name;
            return Result.NoDataFound;
        }
    }

    /// <summary>
    /// Conversions.
    /// </summary>
    public static class Converter
    {
        public static string CastToString(object value)
        {
            return value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Default values.
    /// </summary>
    public static class NullDefault
    {
        public const string StringDefault = "";
    }

    /// <summary>
    /// Password hashing of the users table.
    /// </summary>
    public static class PasswordHash
    {
        public static string Of(string password)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? ""));
                return string.Concat(hash.Select(b => b.ToString("x2")));
            }
        }
    }
}
