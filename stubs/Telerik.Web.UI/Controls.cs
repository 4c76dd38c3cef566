// Stand-in for the combo box, date picker and AJAX panels of Telerik UI for ASP.NET AJAX (Telerik.Web.UI, commercial, served by
// no registry): only the members that the zentatro pages call, written from their calls, as plain HTML controls with postbacks.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI {

    public delegate void RadComboBoxItemsRequestedEventHandler(object sender, RadComboBoxItemsRequestedEventArgs e);

    public class RadComboBoxContext : Dictionary<string, object> {
        public new object this[string Key] {
            get { object Value; return TryGetValue(Key, out Value) ? Value : null; }
            set { base[Key] = value; }
        }
    }

    public class RadComboBoxItemsRequestedEventArgs : EventArgs {
        public string Text { get; set; }
        public int NumberOfItems { get; set; }
        public bool EndOfItems { get; set; }
        public RadComboBoxContext Context { get; } = new RadComboBoxContext();
    }

    public class RadComboBoxItem : WebControl {
        public RadComboBoxItem(string Text, string Value = "") {
            this.Text = Text;
            this.Value = Value;
        }

        public string Text { get; set; }
        public string Value { get; set; }
    }

    // A text box whose typed text loads the items that match it (ItemsRequested), a link that loads them all, and the list of
    // items to choose from.
    public class RadComboBox : WebControl, IPostBackDataHandler, IPostBackEventHandler {
        public event RadComboBoxItemsRequestedEventHandler ItemsRequested;

        public List<RadComboBoxItem> Items { get; } = new List<RadComboBoxItem>();
        public string Text { get; set; } = "";
        public string SelectedValue { get; set; } = "";

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection) {
            Text = postCollection[postDataKey];
            SelectedValue = postCollection[postDataKey + "_Value"] ?? "";
            return false;
        }

        public void RaisePostDataChangedEvent() { }

        public void RaisePostBackEvent(string eventArgument) {
            var Args = new RadComboBoxItemsRequestedEventArgs { Text = eventArgument == "Text" ? Text : "", NumberOfItems = Items.Count };
            Args.Context["AllowFilter"] = Attributes["AllowFilter"];
            Args.Context["ItemsCount"] = Items.Count;
            // EndOfItems, as set by the handler, is never read in this stub, unlike Telerik, which
            // uses it to stop further load-on-demand requests from the client.
            if (ItemsRequested != null) ItemsRequested(this, Args);
        }

        protected override void Render(HtmlTextWriter writer) {
            AddAttributesToRender(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            writer.Write("<input name=\"{0}\" value=\"{1}\" onchange=\"{2}\"/><a href=\"javascript:{3}\">&#9660;</a><select name=\"{0}_Value\">", UniqueID, HttpUtility.HtmlAttributeEncode(Text),
                HttpUtility.HtmlAttributeEncode(Page.ClientScript.GetPostBackEventReference(this, "Text")), HttpUtility.HtmlAttributeEncode(Page.ClientScript.GetPostBackEventReference(this, "")));
            if (SelectedValue != "" && !Items.Exists(Item => Item.Value == SelectedValue)) Items.Insert(0, new RadComboBoxItem(Text, SelectedValue));
            foreach (RadComboBoxItem Item in Items)
                writer.Write("<option value=\"{0}\"{1}{2}>{3}</option>", HttpUtility.HtmlAttributeEncode(Item.Value), Item.Value == SelectedValue ? " selected" : "", Item.Font.Bold ? " style=\"font-weight:bold\"" : "", HttpUtility.HtmlEncode(Item.Text));
            writer.Write("</select>");
            writer.RenderEndTag();
        }
    }

    public class RadDateInput : TextBox { }

    // The date is edited as dd/MM/yyyy in its DateInput.
    public class RadDatePicker : WebControl {
        public RadDatePicker() { Controls.Add(DateInput); }

        public RadDateInput DateInput { get; } = new RadDateInput();

        public override string ID {
            get { return base.ID; }
            set { base.ID = value; DateInput.ID = value + "_dateInput"; }
        }

        public DateTime? SelectedDate {
            get { DateTime Date; return DateTime.TryParseExact(DateInput.Text, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out Date) ? Date : (DateTime?)null; }
            set { DateInput.Text = value.HasValue ? value.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) : ""; }
        }
    }

    public class AjaxRequestEventArgs : EventArgs {
        public AjaxRequestEventArgs(string Argument) { this.Argument = Argument; }

        public string Argument { get; private set; }
    }

    // Without AJAX: a request to the panel is a postback to it, and its response scripts run when the page shows.
    public class RadAjaxPanel : Panel, IPostBackEventHandler {
        public event EventHandler<AjaxRequestEventArgs> AjaxRequest;

        public List<string> ResponseScripts { get; } = new List<string>();

        public void RaisePostBackEvent(string eventArgument) {
            if (AjaxRequest != null) AjaxRequest(this, new AjaxRequestEventArgs(eventArgument));
        }

        protected override void RenderContents(HtmlTextWriter writer) {
            base.RenderContents(writer);
            foreach (string Script in ResponseScripts) writer.Write("<script>" + Script + "</script>");
        }
    }

    /// <summary>
    /// This is an empty panel in this stub, unlike Telerik, whose loading panel shows an indicator
    /// over the updated controls during AJAX requests.
    /// </summary>
    public class RadAjaxLoadingPanel : Panel { }
}
