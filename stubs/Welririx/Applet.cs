// Stand-in for the maker's Welririx.UI.Web applet framework: applets kept in the session, their
// windows, child applets and popups, state, bindings and the request cycle, written from the
// callers in src/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using Welririx.Core;
using Welririx.Core.Data.Paging;
using Welririx.Core.Search;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.UI.Web.Events
{
    /// <summary>
    /// Callback of a child applet or popup.
    /// </summary>
    public delegate Result EventDelegate(params object[] values);
}

namespace Welririx.UI.Web
{
    /// <summary>
    /// How a page validates.
    /// </summary>
    public enum PageValidationMode
    {
        Normal,
        Ajax
    }

    /// <summary>
    /// A page of an applet and the component it shows.
    /// </summary>
    public class BusObjPageItem
    {
        public BusObjPageItem(string pageName, string componentType, string componentId)
        {
        }
    }

    /// <summary>
    /// The pages of an applet.
    /// </summary>
    public class BusObjPageCollection : List<BusObjPageItem>
    {
    }

    /// <summary>
    /// The request context of an applet.
    /// </summary>
    public class Context
    {
        public Context(string instanceId)
        {
            InstanceId = instanceId;
            ControlValues = new Hashtable();
        }

        public string InstanceId { get; private set; }
        public Hashtable ControlValues { get; private set; }
        public string SourceID { get; internal set; }
        public HttpSessionState Session { get { return HttpContext.Current.Session; } }
        public User CurrentUser { get { return User.Current; } }
    }

    #region Page commands
    /// <summary>
    /// A command carried out on the page when it is next shown.
    /// </summary>
    public abstract class PageCommand
    {
        internal abstract void Apply(Controls.Page page);
    }

    /// <summary>
    /// Shows a message on the page.
    /// </summary>
    public class CmdSetPageLevelMsg : PageCommand
    {
        private readonly string m_message;

        public CmdSetPageLevelMsg(string controlId, string message, bool information)
        {
            m_message = message;
        }

        internal override void Apply(Controls.Page page)
        {
            page.Applet.Messages.Add(m_message);
        }
    }

    /// <summary>
    /// Removes the entry with that text from a drop down, from then on.
    /// </summary>
    public class CmdRemoveDropDownSelection : PageCommand
    {
        private readonly string m_id;
        private readonly string m_text;

        public CmdRemoveDropDownSelection(string dropDownId, string text)
        {
            m_id = dropDownId;
            m_text = text;
        }

        internal override void Apply(Controls.Page page)
        {
            DropDownBox box = ChildVisualApplet.Find(page, m_id) as DropDownBox;
            if (box != null)
            {
                box.RemoveItem(m_text);
            }
        }
    }

    /// <summary>
    /// Sets an attribute of a control; "TextValueNoFire" sets its text.
    /// </summary>
    public class CmdSetControlAttribute : PageCommand
    {
        private readonly string m_id;
        private readonly string m_attribute;
        private readonly object m_value;

        public CmdSetControlAttribute(string controlId, string attribute, object value)
        {
            m_id = controlId;
            m_attribute = attribute;
            m_value = value;
        }

        internal override void Apply(Controls.Page page)
        {
            Control control = ChildVisualApplet.Find(page, m_id);
            if (m_attribute == "TextValueNoFire")
            {
                ChildVisualApplet.SetValue(control, m_value);
            }
        }
    }

    /// <summary>
    /// The page as the applet sees it: commands queued for its next showing.
    /// </summary>
    public class ViewCommands
    {
        internal readonly List<PageCommand> Pending = new List<PageCommand>();

        public Result AddCommand(PageCommand command)
        {
            Pending.Add(command);
            return Result.Success;
        }
    }
    #endregion

    /// <summary>
    /// Base of applets: a clerk's walk through pages over a list of components.
    /// </summary>
    public abstract class ChildVisualApplet
    {
        #region Fields
        private const string SessionKey = "Welririx.Applets";
        private readonly ComponentList m_compList = new ComponentList();
        private readonly Hashtable m_state = new Hashtable();
        private readonly Dictionary<string, string> m_pendingValues = new Dictionary<string, string>();
        private readonly Dictionary<string, bool> m_enabled = new Dictionary<string, bool>();
        private readonly Dictionary<string, GridData> m_grids = new Dictionary<string, GridData>();
        private readonly Dictionary<string, string> m_swaps = new Dictionary<string, string>();
        private readonly ViewCommands m_page = new ViewCommands();
        private Context m_context;
        private string m_popupReturnUrl;
        private EventDelegate m_callback;
        private ChildVisualApplet m_parent;
        internal readonly List<string> Messages = new List<string>();
        internal string Id;
        internal string NextUrl;
        internal string InitialLoadPath;
        internal string CurrentPath;
        internal Controls.Page LivePage;
        #endregion

        #region Registry
        private static Dictionary<string, ChildVisualApplet> Registry
        {
            get
            {
                HttpSessionState session = HttpContext.Current.Session;
                Dictionary<string, ChildVisualApplet> registry = session[SessionKey] as Dictionary<string, ChildVisualApplet>;
                if (registry == null)
                {
                    registry = new Dictionary<string, ChildVisualApplet>();
                    session[SessionKey] = registry;
                }
                return registry;
            }
        }

        internal static ChildVisualApplet Get(string id)
        {
            ChildVisualApplet applet;
            return id != null && Registry.TryGetValue(id, out applet) ? applet : null;
        }

        internal static ChildVisualApplet Create(string typeName)
        {
            Type type = ServerApplication.FindType(typeName ?? "");
            if (type == null || type.IsAbstract || !typeof(ChildVisualApplet).IsAssignableFrom(type))
            {
                return null;
            }
            ChildVisualApplet applet = (ChildVisualApplet)Activator.CreateInstance(type);
            Dictionary<string, ChildVisualApplet> registry = Registry;
            applet.Id = (registry.Count == 0 ? 1 : registry.Keys.Max(k => int.Parse(k)) + 1).ToString();
            applet.m_context = new Context(applet.Id);
            registry[applet.Id] = applet;
            return applet;
        }

        /// <summary>
        /// Runs SetDefaultValues then InitView with the key.
        /// </summary>
        internal Result Start(object key)
        {
            Result result = RetrieveStateSettings();
            result += SetDefaultValues();
            if (result.IsSuccess)
            {
                result = InitView(key);
            }
            Report(result);
            return result;
        }
        #endregion

        #region Members the applets use
        protected ComponentList CompList { get { return m_compList; } }
        protected Context VContext { get { return m_context; } }
        protected Context Context { get { return m_context; } }
        protected User CurrentUser { get { return m_context.CurrentUser; } }
        protected string PagePath { get { return "/Use"; } }
        protected virtual string PageUrl { get { return ""; } }
        protected ViewCommands Page { get { return m_page; } }
        protected PageValidationMode PageValidationMode { get; set; }
        protected bool IsClean { get; set; }
        protected bool PerformToWindow { get; set; }

        protected virtual Result RetrieveStateSettings()
        {
            return Result.Success;
        }

        protected virtual void SaveStateSettings(bool final)
        {
        }

        protected virtual void CleanUpStateSettings()
        {
        }

        protected virtual Result SetDefaultValues()
        {
            return Result.Success;
        }

        public abstract Result InitView(object objKey);

        public virtual Result GetMainBusObjPageCollection(out BusObjPageCollection BusObjColl)
        {
            BusObjColl = new BusObjPageCollection();
            return Result.Success;
        }

        /// <summary>
        /// First showing of a page: fills the bound controls, and the grids that name a member for their rows.
        /// </summary>
        protected virtual Result InitialLoad()
        {
            Result result = Result.Success;
            if (LivePage != null)
            {
                RefreshBound(LivePage);
                foreach (Grid grid in All<Grid>(LivePage).Where(g => !string.IsNullOrEmpty(g.Rows)))
                {
                    int dot = grid.Rows.LastIndexOf('.');
                    object owner = ResolvePath(grid.Rows.Substring(0, dot));
                    MethodInfo member = owner == null ? null : owner.GetType().GetMethod(grid.Rows.Substring(dot + 1));
                    if (member != null)
                    {
                        object[] args = new object[member.GetParameters().Length];
                        result += member.Invoke(owner, args) as Result;
                        DataSet set = args[0] as DataSet;
                        DataSetPager pager = args[0] as DataSetPager;
                        DataTable table = set != null && set.Tables.Count > 0 ? set.Tables[0] : pager != null && pager.Tables.Count > 0 ? pager.Tables[0] : null;
                        if (table != null)
                        {
                            grid.AddData(table);
                        }
                    }
                }
            }
            return result;
        }

        protected void SaveStateValue(string key, object value)
        {
            m_state[key] = value;
        }

        protected object GetStateValue(string key)
        {
            return m_state[key];
        }

        protected void ClearStateValue(string key)
        {
            m_state.Remove(key);
        }

        protected IComponent NewComponent(string typeName, User user)
        {
            return ServerApplication.NewComponent(typeName, null, user) as IComponent;
        }

        protected T NewComponent<T>()
        {
            return ServerApplication.NewComponent<T>(CurrentUser);
        }

        protected Control FindControl(string id)
        {
            return LivePage == null ? null : Find(LivePage, id);
        }

        protected T FindControl<T>(string id) where T : Control
        {
            return FindControl(id) as T;
        }

        protected string GetDecoratedName(string id)
        {
            Control control = FindControl(id);
            return control == null ? id : control.ClientID;
        }

        /// <summary>
        /// The posted value of a control, by client id (or by its own id).
        /// </summary>
        protected object GetControlValue(string id)
        {
            if (id == null)
            {
                return null;
            }
            if (m_context.ControlValues.ContainsKey(id))
            {
                return m_context.ControlValues[id];
            }
            foreach (DictionaryEntry entry in m_context.ControlValues)
            {
                if (((string)entry.Key).EndsWith("_" + id))
                {
                    return entry.Value;
                }
            }
            return null;
        }

        protected Result SetControlValue(string id, string value)
        {
            if (id != null)
            {
                m_pendingValues[id] = value;
                m_context.ControlValues[id] = value;
            }
            return Result.Success;
        }

        protected void EnableControl(string id, bool enabled)
        {
            m_enabled[id] = enabled;
        }

        protected void SetValidationMessage(string id, string message)
        {
            Messages.Add(message);
        }

        protected Result OpenMessageBox(string message)
        {
            Messages.Add(message);
            return Result.Success;
        }

        protected void OpenErrorBox(Exception ex)
        {
            Messages.Add("Error: " + ex.Message);
        }

        /// <summary>
        /// Checks the page's required and typed edit boxes.
        /// </summary>
        protected bool ValidatePageControls()
        {
            bool valid = true;
            if (LivePage != null)
            {
                foreach (EditBox box in All<EditBox>(LivePage).Where(b => b.Visible))
                {
                    string text = LivePage.Request.Form[box.UniqueID] ?? box.Text;
                    if (box.Required && text.Trim().Length == 0)
                    {
                        SetValidationMessage(box.ID, box.ID + ": a value is required");
                        valid = false;
                    }
                    else if (text.Trim().Length > 0 && box.Convert(text) == null)
                    {
                        SetValidationMessage(box.ID, box.ID + ": invalid value");
                        valid = false;
                    }
                }
            }
            return valid;
        }

        protected Result ValidateChildApplets()
        {
            return Result.Success;
        }

        protected Result ToChildApplets()
        {
            return Result.Success;
        }

        protected string LoadLocalString(string name)
        {
            string value = "";
            ServerApplication.Strings.LoadStringFromResourceFile(ref value, name, "Welririx.CDR");
            return value;
        }
        #endregion

        #region Windows
        private void Navigate(string url)
        {
            NextUrl = url + "?aid=" + Id;
            InitialLoadPath = url;
        }

        protected Result OpenWindow(string url, int width, int height)
        {
            Navigate(url);
            return Result.Success;
        }

        protected Result OpenModalWindow(string url, int width, int height, string title)
        {
            Navigate(url);
            return Result.Success;
        }

        protected Result OpenModalPopupWindow(string url, int width, int height, string title)
        {
            m_popupReturnUrl = CurrentPath + "?aid=" + Id;
            Navigate(url);
            return Result.Success;
        }

        protected void SetViewPage(string url)
        {
            Navigate(url);
        }

        /// <summary>
        /// Ends the applet: back to the parent's page, else the closed page.
        /// </summary>
        protected Result CloseView(bool final)
        {
            CleanUpStateSettings();
            Registry.Remove(Id);
            NextUrl = m_parent != null ? m_parent.CurrentPath + "?aid=" + m_parent.Id : "/Closed.aspx";
            return Result.Success;
        }

        /// <summary>
        /// Closes a popup page and calls the applet's method with the value.
        /// </summary>
        protected Result CloseModalView(string method, object value)
        {
            NextUrl = m_popupReturnUrl;
            return Invoke(method, new object[] { value });
        }

        /// <summary>
        /// Closes a child applet; when ok, calls the parent's callback with the values.
        /// </summary>
        protected Result CloseModalView(bool ok, object[] values)
        {
            Result result = CloseView(true);
            if (m_parent != null && ok && m_callback != null)
            {
                try
                {
                    result = m_callback(values);
                }
                catch (Exception ex)
                {
                    m_parent.OpenErrorBox(ex);
                }
                m_parent.Report(result);
                if (m_parent.NextUrl != null)
                {
                    NextUrl = m_parent.NextUrl;
                    m_parent.NextUrl = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Starts a child applet; its InitView gets the argument.
        /// </summary>
        protected Result CallChildApplet(string typeName, EventDelegate callback, params object[] args)
        {
            ChildVisualApplet child = Create(typeName);
            if (child == null)
            {
                return Result.Failure(1, "Unknown applet " + typeName);
            }
            child.m_parent = this;
            child.m_callback = callback;
            child.CurrentPath = CurrentPath;
            Result result = child.Start(args != null && args.Length == 1 ? args[0] : args);
            NextUrl = child.NextUrl;
            child.NextUrl = null;
            return result;
        }

        /// <summary>
        /// Lists the records of a component type for picking one.
        /// </summary>
        protected Result OpenGenericSearchWindow(EventDelegate callback, bool singleSelect, bool modal, string typeName, string keyBind)
        {
            return CallChildApplet(typeof(GenericSearchApplet).FullName, callback, new object[] { new[] { typeName, keyBind } });
        }

        /// <summary>
        /// Loads a user control into a container of the page and keeps it there.
        /// </summary>
        protected void SwapView(string containerId, string path)
        {
            m_swaps[CurrentPath + "|" + containerId] = path;
            if (LivePage != null)
            {
                LoadSwap(LivePage, containerId, path);
            }
        }
        #endregion

        #region Request cycle
        internal static IEnumerable<T> All<T>(Control root) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                if (child is T)
                {
                    yield return (T)child;
                }
                foreach (T inner in All<T>(child))
                {
                    yield return inner;
                }
            }
        }

        internal static Control Find(Control root, string id)
        {
            return All<Control>(root).FirstOrDefault(c => c.ID == id || (c.ID != null && c.ClientID == id));
        }

        private static void LoadSwap(Controls.Page page, string containerId, string path)
        {
            Control container = Find(page, containerId);
            if (container != null)
            {
                container.Controls.Clear();
                Control view = page.LoadControl(path);
                view.ID = "ucSwap";
                container.Controls.Add(view);
            }
        }

        internal void Report(Result result)
        {
            if (result != null && result.HasFailed && result.Message.Length > 0)
            {
                Messages.Add(result.Message);
            }
        }

        internal Result Invoke(string name, object[] args)
        {
            MethodInfo method = GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance);
            if (method == null)
            {
                return Result.Failure(1, "No action " + name);
            }
            try
            {
                object[] call = method.GetParameters().Length == 0 ? null : new object[] { args ?? new object[0] };
                return method.Invoke(this, call) as Result ?? Result.Success;
            }
            catch (TargetInvocationException ex)
            {
                OpenErrorBox(ex.InnerException);
                return Result.Success;
            }
        }

        internal GridData GetGridData(Grid grid)
        {
            string key = CurrentPath + "|" + grid.ClientID;
            GridData data;
            if (!m_grids.TryGetValue(key, out data))
            {
                data = new GridData();
                m_grids[key] = data;
            }
            return data;
        }

        /// <summary>
        /// The page is created: it belongs to this applet; reload its swapped views.
        /// </summary>
        internal void Attach(Controls.Page page)
        {
            LivePage = page;
            CurrentPath = page.Request.Path;
            m_context.ControlValues.Clear();
            RetrieveStateSettings();
            foreach (KeyValuePair<string, string> swap in m_swaps.Where(s => s.Key.StartsWith(CurrentPath + "|")).ToList())
            {
                LoadSwap(page, swap.Key.Substring(CurrentPath.Length + 1), swap.Value);
            }
        }

        /// <summary>
        /// First showing: InitialLoad. Postback: posted values, bound components, then the action.
        /// </summary>
        internal void Load(Controls.Page page)
        {
            try
            {
                if (page.Request.HttpMethod != "POST")
                {
                    if (InitialLoadPath == CurrentPath)
                    {
                        InitialLoadPath = null;
                        Report(InitialLoad());
                    }
                }
                else
                {
                    PostBack(page);
                }
            }
            catch (Exception ex)
            {
                OpenErrorBox(ex);
            }
            if (NextUrl != null)
            {
                string url = NextUrl;
                NextUrl = null;
                SaveStateSettings(false);
                page.Response.Redirect(url, true);
            }
        }

        private void PostBack(Controls.Page page)
        {
            HttpRequest request = page.Request;
            foreach (Control control in All<Control>(page))
            {
                EditBox box = control as EditBox;
                Controls.CheckBox check = control as Controls.CheckBox;
                DropDownBox drop = control as DropDownBox;
                Grid grid = control as Grid;
                if (box != null)
                {
                    m_context.ControlValues[box.ClientID] = box.Convert(request.Form[box.UniqueID] ?? box.Text);
                }
                else if (check != null)
                {
                    m_context.ControlValues[check.ClientID] = check.Enabled ? request.Form[check.UniqueID] != null : check.Checked;
                }
                else if (drop != null)
                {
                    drop.SelectedValue = request.Form[drop.UniqueID] ?? drop.SelectedValue;
                    m_context.ControlValues[drop.ClientID] = drop.SelectedValue;
                }
                else if (grid != null)
                {
                    m_context.ControlValues[grid.ClientID] = grid.GetState(request.Form.GetValues(grid.UniqueID));
                }
            }
            foreach (Control control in All<Control>(page))
            {
                string bind = BindOf(control);
                object value = m_context.ControlValues[control.ClientID];
                System.Web.UI.WebControls.TextBox textBox = control as System.Web.UI.WebControls.TextBox;
                if (bind.Length > 0 && value != null && (textBox == null || !textBox.ReadOnly))
                {
                    AssignPath(bind, value);
                }
            }

            string action = null;
            string target = request.Form["__EVENTTARGET"];
            foreach (Control control in All<Control>(page))
            {
                Controls.Button button = control as Controls.Button;
                EditBox box = control as EditBox;
                if (button != null && button.Visible && request.Form[button.UniqueID] != null)
                {
                    action = string.IsNullOrEmpty(button.Action) && button.Predefined == Controls.Button.PredefinedButtons.Close ? "CloseView" : button.Action;
                }
                else if (box != null && !string.IsNullOrEmpty(box.LookupAction) && request.Form[box.UniqueID + "_lookup"] != null)
                {
                    action = box.LookupAction;
                }
                else if (!string.IsNullOrEmpty(target) && control.UniqueID == target)
                {
                    action = ActionOf(control);
                }
                else
                {
                    continue;
                }
                m_context.SourceID = control.ClientID;
                break;
            }
            if (action == "CloseView")
            {
                CloseView(true);
            }
            else if (!string.IsNullOrEmpty(action))
            {
                Report(Invoke(action, null));
            }
        }

        /// <summary>
        /// Before the page renders: bound controls from the components, values the applet set,
        /// enabled states, commands and messages.
        /// </summary>
        internal void Render(Controls.Page page)
        {
            RefreshBound(page);
            foreach (KeyValuePair<string, string> pending in m_pendingValues.ToList())
            {
                Control control = Find(page, pending.Key);
                if (control != null)
                {
                    SetValue(control, pending.Value);
                    m_pendingValues.Remove(pending.Key);
                }
            }
            foreach (KeyValuePair<string, bool> enabled in m_enabled)
            {
                System.Web.UI.WebControls.WebControl control = Find(page, enabled.Key) as System.Web.UI.WebControls.WebControl;
                if (control != null)
                {
                    control.Enabled = enabled.Value;
                }
            }
            foreach (PageCommand command in m_page.Pending)
            {
                command.Apply(page);
            }
            m_page.Pending.RemoveAll(c => !(c is CmdRemoveDropDownSelection));
            SaveStateSettings(false);
        }

        private void RefreshBound(Control page)
        {
            foreach (Control control in All<Control>(page))
            {
                string bind = BindOf(control);
                if (bind.Length > 0 && !(control is Grid))
                {
                    SetValue(control, ResolvePath(bind));
                }
            }
        }
        #endregion

        #region Binding
        private static string BindOf(Control control)
        {
            EditBox box = control as EditBox;
            Controls.Label label = control as Controls.Label;
            Controls.CheckBox check = control as Controls.CheckBox;
            DropDownBox drop = control as DropDownBox;
            return (box != null ? box.Bind : label != null ? label.Bind : check != null ? check.Bind : drop != null ? drop.Bind : null) ?? "";
        }

        private static string ActionOf(Control control)
        {
            EditBox box = control as EditBox;
            Controls.CheckBox check = control as Controls.CheckBox;
            DropDownBox drop = control as DropDownBox;
            return box != null ? box.Action : check != null ? check.Action : drop != null ? drop.Action : null;
        }

        private static PropertyInfo PropertyOf(object owner, string name)
        {
            return owner.GetType().GetProperties().FirstOrDefault(p => p.Name == name);
        }

        /// <summary>
        /// The value at "Component.Property.Property".
        /// </summary>
        internal object ResolvePath(string path)
        {
            string[] parts = path.Split('.');
            object value = m_compList.GetByID(parts[0]);
            for (int i = 1; i < parts.Length && value != null; i++)
            {
                PropertyInfo property = PropertyOf(value, parts[i]);
                value = property == null ? null : property.GetValue(value, null);
            }
            return value;
        }

        private void AssignPath(string path, object value)
        {
            int dot = path.LastIndexOf('.');
            object owner = dot < 0 ? null : ResolvePath(path.Substring(0, dot));
            PropertyInfo property = owner == null ? null : PropertyOf(owner, path.Substring(dot + 1));
            if (property == null || property.GetSetMethod() == null)
            {
                return;
            }
            try
            {
                Type type = property.PropertyType;
                object converted = type.IsEnum ? Enum.Parse(type, value.ToString()) : System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
                property.SetValue(owner, converted, null);
            }
            catch (FormatException)
            {
            }
        }

        internal static string Format(object value)
        {
            if (value is DateTime)
            {
                return ((DateTime)value).ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
            }
            if (value is decimal)
            {
                return ((decimal)value).ToString("0.00", CultureInfo.InvariantCulture);
            }
            return Converter.CastToString(value);
        }

        internal static void SetValue(Control control, object value)
        {
            System.Web.UI.WebControls.TextBox box = control as System.Web.UI.WebControls.TextBox;
            System.Web.UI.WebControls.Label label = control as System.Web.UI.WebControls.Label;
            System.Web.UI.WebControls.CheckBox check = control as System.Web.UI.WebControls.CheckBox;
            DropDownBox drop = control as DropDownBox;
            if (box != null)
            {
                box.Text = Format(value);
            }
            else if (label != null)
            {
                label.Text = Format(value);
            }
            else if (check != null)
            {
                check.Checked = value is bool ? (bool)value : Format(value) == "True";
            }
            else if (drop != null)
            {
                drop.SelectedValue = Format(value);
            }
        }
        #endregion
    }

    /// <summary>
    /// The platform's generic search: lists the records of a component type for picking one.
    /// </summary>
    public class GenericSearchApplet : ChildVisualApplet
    {
        private const string m_strGridId = "gSearch";

        public override Result InitView(object objKey)
        {
            string[] args = (string[])objKey;
            SaveStateValue("TypeName", args[0]);
            SaveStateValue("KeyBind", args[1]);
            return OpenModalWindow(PagePath + "/GenericSearch.aspx", 600, 400, "Search");
        }

        protected override Result InitialLoad()
        {
            Result result = base.InitialLoad();
            ISearchable records = ServerApplication.NewComponent((string)GetStateValue("TypeName"), null, CurrentUser) as ISearchable;
            Grid grid = FindControl<Grid>(m_strGridId);
            if (records != null && grid != null)
            {
                DataSetPager pager;
                result += records.Search(out pager);
                string keyBind = (string)GetStateValue("KeyBind");
                grid.KeyColumn = keyBind.Substring(keyBind.LastIndexOf('.') + 1);
                grid.AddData(pager.Tables[0]);
            }
            return result;
        }

        public Result OnSelect()
        {
            GridState state = GetControlValue(m_strGridId) as GridState;
            if (state == null || state.SelectedRows.Count == 0)
            {
                return OpenMessageBox("There is no selected row");
            }
            return CloseModalView(true, new object[] { state });
        }

        public Result OnCancel()
        {
            return CloseModalView(false, null);
        }
    }

    /// <summary>
    /// Start URL (/Start.aspx?applet=type&amp;key=n) and the closed page.
    /// </summary>
    public class StartHandler : IHttpHandler, IRequiresSessionState
    {
        public bool IsReusable { get { return true; } }

        public void ProcessRequest(HttpContext context)
        {
            string title = "Closed";
            string message = "The applet is closed.";
            if (!context.Request.Path.EndsWith("Closed.aspx", StringComparison.OrdinalIgnoreCase))
            {
                int key;
                ChildVisualApplet applet = ChildVisualApplet.Create(context.Request["applet"]);
                if (applet == null || !int.TryParse(context.Request["key"], out key))
                {
                    context.Response.StatusCode = 404;
                    title = "Not opened";
                    message = "Unknown applet or key.";
                }
                else
                {
                    applet.Start(key);
                    if (applet.NextUrl != null)
                    {
                        context.Response.Redirect(applet.NextUrl, false);
                        applet.NextUrl = null;
                        return;
                    }
                    title = "Not opened";
                    message = string.Join(" ", applet.Messages.ToArray());
                }
            }
            context.Response.ContentType = "text/html";
            context.Response.Write("<html><body><h2>" + title + "</h2><p>" + HttpUtility.HtmlEncode(message) + "</p></body></html>");
        }
    }
}
