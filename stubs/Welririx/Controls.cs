// Stand-in for the maker's Welririx.UI.Web.Controls: the page base and the controls the views and
// applets use (binding, grids, navigation bars), written from the callers in src/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Welririx.UI.Web.Controls
{
    /// <summary>
    /// Base of the applets' pages: ties the page to its applet (?aid=) and runs the request cycle.
    /// </summary>
    public class Page : System.Web.UI.Page
    {
        private string m_headerTitle;
        private readonly LiteralControl m_header = new LiteralControl();

        public string HeaderTitle
        {
            get { return m_headerTitle ?? Title; }
            set { m_headerTitle = value; }
        }

        internal ChildVisualApplet Applet { get; private set; }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            ((Control)Form ?? this).Controls.AddAt(0, m_header);
            Applet = ChildVisualApplet.Get(Request["aid"]);
            if (Applet != null)
            {
                ClientScript.RegisterHiddenField("aid", Applet.Id);
                Applet.Attach(this);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            if (Applet != null)
            {
                Applet.Load(this);
            }
            base.OnLoad(e);
        }

        protected override void OnPreRender(EventArgs e)
        {
            string messages = "";
            if (Applet != null)
            {
                Applet.Render(this);
                messages = string.Concat(Applet.Messages.Select(m => "<li>" + HttpUtility.HtmlEncode(m) + "</li>"));
                Applet.Messages.Clear();
            }
            m_header.Text = "<h2>" + HttpUtility.HtmlEncode(HeaderTitle) + "</h2>"
                + (messages.Length > 0 ? "<ul class=\"messages\">" + messages + "</ul>" : "");
            base.OnPreRender(e);
        }
    }

    /// <summary>
    /// A text box bound to a component property, typed by DataType.
    /// </summary>
    public class EditBox : TextBox
    {
        public string Bind { get; set; }
        public string DataType { get; set; }
        public bool Required { get; set; }
        public string Action { get; set; }
        public string LookupAction { get; set; }

        /// <summary>
        /// The typed value of a text; null when it does not convert.
        /// </summary>
        internal object Convert(string text)
        {
            text = (text ?? "").Trim();
            switch (DataType ?? "String")
            {
                case "Decimal":
                    decimal number;
                    return decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out number) ? (object)number : null;
                case "Int":
                    int whole;
                    return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out whole) ? (object)whole : null;
                case "Date":
                    DateTime date;
                    return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? (object)date : null;
                default:
                    return text;
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            if (!string.IsNullOrEmpty(Action))
            {
                Attributes["onchange"] = Page.ClientScript.GetPostBackEventReference(this, "");
            }
            base.OnPreRender(e);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            if (!string.IsNullOrEmpty(LookupAction))
            {
                writer.Write("<input type=\"submit\" name=\"" + UniqueID + "_lookup\" value=\"...\" />");
            }
        }
    }

    /// <summary>
    /// Multi-line comments.
    /// </summary>
    public class HTMLComments : EditBox
    {
        public HTMLComments()
        {
            TextMode = TextBoxMode.MultiLine;
        }
    }

    /// <summary>
    /// A label, optionally bound; line breaks are shown.
    /// </summary>
    public class Label : System.Web.UI.WebControls.Label
    {
        public string Bind { get; set; }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write(HttpUtility.HtmlEncode(Text).Replace("\n", "<br />"));
        }
    }

    /// <summary>
    /// A text shown as a button.
    /// </summary>
    public class TextButton : Label
    {
    }

    /// <summary>
    /// A captioned group of controls.
    /// </summary>
    public class GroupBox : Panel
    {
        public string Text
        {
            get { return GroupingText; }
            set { GroupingText = value; }
        }
    }

    /// <summary>
    /// Holds the user control that the applet swaps in.
    /// </summary>
    public class UserControlContainer : Panel
    {
    }

    /// <summary>
    /// A check box, optionally bound, posting back on change when it has an Action.
    /// </summary>
    public class CheckBox : System.Web.UI.WebControls.CheckBox
    {
        public string Bind { get; set; }
        public string Action { get; set; }

        protected override void OnPreRender(EventArgs e)
        {
            AutoPostBack = !string.IsNullOrEmpty(Action);
            base.OnPreRender(e);
        }
    }

    /// <summary>
    /// An entry of a drop down.
    /// </summary>
    public class DropDownItem : Control
    {
        public string Text { get; set; }
        public string Value { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
        }
    }

    /// <summary>
    /// A drop down of DropDownItem children.
    /// </summary>
    [ParseChildren(false)]
    public class DropDownBox : WebControl
    {
        public DropDownBox() : base(HtmlTextWriterTag.Select)
        {
        }

        public string Bind { get; set; }
        public string Action { get; set; }

        private readonly List<string> m_removed = new List<string>();

        public List<DropDownItem> Items
        {
            get { return Controls.OfType<DropDownItem>().Where(i => !m_removed.Contains(i.Text)).ToList(); }
        }

        public string SelectedValue
        {
            get { return ViewState["Value"] as string ?? Items.Select(i => i.Value).FirstOrDefault() ?? ""; }
            set { ViewState["Value"] = value; }
        }

        internal void RemoveItem(string text)
        {
            m_removed.Add(text);
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            if (!string.IsNullOrEmpty(Action) && Page != null)
            {
                writer.AddAttribute("onchange", Page.ClientScript.GetPostBackEventReference(this, ""));
            }
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            foreach (DropDownItem item in Items)
            {
                writer.Write("<option value=\"" + HttpUtility.HtmlAttributeEncode(item.Value) + "\""
                    + (item.Value == SelectedValue ? " selected=\"selected\"" : "") + ">"
                    + HttpUtility.HtmlEncode(item.Text) + "</option>");
            }
        }
    }

    /// <summary>
    /// A button of a navigation bar; calls its Action on the applet.
    /// </summary>
    public class Button : Control
    {
        /// <summary>
        /// The platform's predefined buttons.
        /// </summary>
        public enum PredefinedButtons
        {
            None,
            Next,
            Previous,
            Close
        }

        public string Text { get; set; }
        public string Action { get; set; }
        public PredefinedButtons Predefined { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<input type=\"submit\" name=\"" + UniqueID + "\" value=\""
                + HttpUtility.HtmlAttributeEncode(Text ?? Predefined.ToString()) + "\" />");
        }
    }

    /// <summary>
    /// The shown buttons of a navigation bar.
    /// </summary>
    public class ButtonCollection : IEnumerable<Button>
    {
        private readonly List<Button> m_buttons;

        internal ButtonCollection(Control bar)
        {
            m_buttons = bar.Controls.OfType<Button>().Where(b => b.Visible).ToList();
        }

        public int FindButton(Button.PredefinedButtons predefined)
        {
            return m_buttons.FindIndex(b => b.Predefined == predefined);
        }

        public void RemoveAt(int index)
        {
            m_buttons[index].Visible = false;
        }

        public void Remove(Button button)
        {
            button.Visible = false;
        }

        public IEnumerator<Button> GetEnumerator()
        {
            return m_buttons.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// A bar of Button children.
    /// </summary>
    [ParseChildren(false)]
    public class NavigationBar : WebControl
    {
        public NavigationBar() : base(HtmlTextWriterTag.Div)
        {
        }

        public ButtonCollection Items
        {
            get { return new ButtonCollection(this); }
        }
    }

    /// <summary>
    /// A column of a grid.
    /// </summary>
    public class GridColumn : Control
    {
        public string Bind { get; set; }
        public string HeaderText { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
        }
    }

    /// <summary>
    /// The rows of a grid and the selected ones, kept by the applet between requests.
    /// </summary>
    public class GridData
    {
        public DataTable Table = new DataTable();
        public List<int> Selected = new List<int>();
    }

    /// <summary>
    /// A posted grid: its selected rows with their cells, and the selected row's key.
    /// </summary>
    public class GridState
    {
        private readonly GridData m_data;

        /// <summary>
        /// A selected row.
        /// </summary>
        public class GridRow
        {
            public List<GridCell> Cells = new List<GridCell>();
        }

        /// <summary>
        /// A cell of a selected row.
        /// </summary>
        public class GridCell
        {
            public GridColumn Column { get; set; }
            public object Value { get; set; }
        }

        internal GridState(GridData data, List<GridColumn> columns, string keyColumn)
        {
            m_data = data;
            SelectedRows = new List<GridRow>();
            foreach (int index in data.Selected)
            {
                GridRow row = new GridRow();
                foreach (GridColumn column in columns)
                {
                    row.Cells.Add(new GridCell { Column = column, Value = Grid.ValueOf(data.Table.Rows[index], column) });
                }
                SelectedRows.Add(row);
                if (SelectedKey == null)
                {
                    GridColumn key = columns.FirstOrDefault(c => c.ID == keyColumn) ?? columns.FirstOrDefault();
                    SelectedKey = key == null ? null : Grid.ValueOf(data.Table.Rows[index], key);
                }
            }
        }

        public List<GridRow> SelectedRows { get; private set; }
        public object SelectedKey { get; private set; }

        public void AddData(DataTable table)
        {
            AddData(table, false);
        }

        public void AddData(DataTable table, bool append)
        {
            Grid.Fill(m_data, table, append);
        }
    }

    /// <summary>
    /// A grid of rows with single or multiple selection; columns are GridColumn children,
    /// else one per data column.
    /// </summary>
    [ParseChildren(false)]
    public class Grid : WebControl
    {
        private GridData m_local;

        public Grid() : base(HtmlTextWriterTag.Table)
        {
            SelectionMode = "Single";
        }

        public string SelectionMode { get; set; }
        public string KeyColumn { get; set; }
        public string Rows { get; set; }

        private GridData Data
        {
            get
            {
                Page page = Page as Page;
                if (page != null && page.Applet != null)
                {
                    return page.Applet.GetGridData(this);
                }
                return m_local ?? (m_local = new GridData());
            }
        }

        private List<GridColumn> Columns
        {
            get
            {
                List<GridColumn> columns = Controls.OfType<GridColumn>().ToList();
                if (columns.Count == 0)
                {
                    foreach (DataColumn column in Data.Table.Columns)
                    {
                        columns.Add(new GridColumn { ID = column.ColumnName, Bind = column.ColumnName, HeaderText = column.ColumnName });
                    }
                }
                return columns;
            }
        }

        internal static object ValueOf(DataRow row, GridColumn column)
        {
            string bind = column.Bind ?? "";
            string name = row.Table.Columns.Contains(column.ID) ? column.ID : bind.Substring(bind.LastIndexOf('.') + 1);
            return row.Table.Columns.Contains(name) ? row[name] : null;
        }

        internal static void Fill(GridData data, DataTable table, bool append)
        {
            if (append && data.Table.Columns.Count > 0)
            {
                data.Table.Merge(table);
            }
            else
            {
                data.Table = table.Copy();
                data.Selected.Clear();
            }
        }

        public void AddData(DataTable table)
        {
            AddData(table, false);
        }

        public void AddData(DataTable table, bool append)
        {
            Fill(Data, table, append);
        }

        /// <summary>
        /// Selects a row.
        /// </summary>
        public void SelectRow(int index)
        {
            if (SelectionMode != "Multiple")
            {
                Data.Selected.Clear();
            }
            Data.Selected.Add(index);
        }

        internal GridState GetState(string[] posted)
        {
            GridData data = Data;
            data.Selected = (posted ?? new string[0]).Select(p => int.Parse(p, CultureInfo.InvariantCulture))
                .Where(i => i >= 0 && i < data.Table.Rows.Count).ToList();
            return new GridState(data, Columns, KeyColumn);
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Border, "1");
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            GridData data = Data;
            List<GridColumn> columns = Columns.Where(c => c.Visible).ToList();
            string input = SelectionMode == "Multiple" ? "checkbox" : SelectionMode == "None" ? null : "radio";
            writer.Write("<tr>" + (input == null ? "" : "<th></th>"));
            foreach (GridColumn column in columns)
            {
                writer.Write("<th>" + HttpUtility.HtmlEncode(column.HeaderText ?? column.ID) + "</th>");
            }
            writer.Write("</tr>");
            for (int i = 0; i < data.Table.Rows.Count; i++)
            {
                writer.Write("<tr>");
                if (input != null)
                {
                    writer.Write("<td><input type=\"" + input + "\" name=\"" + UniqueID + "\" value=\"" + i + "\""
                        + (data.Selected.Contains(i) ? " checked=\"checked\"" : "") + " /></td>");
                }
                foreach (GridColumn column in columns)
                {
                    writer.Write("<td>" + HttpUtility.HtmlEncode(ChildVisualApplet.Format(ValueOf(data.Table.Rows[i], column))) + "</td>");
                }
                writer.Write("</tr>");
            }
        }
    }
}
