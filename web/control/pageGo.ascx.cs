/*
 * Renders paging controls for a list page: first, previous, next and last links, a window of
 * numbered page links, a page drop-down and a summary line. The host page calls one of the getData
 * overloads, which counts the rows of its SQL and returns the slice for the requested page,
 * leaving the total in countRecord. The control's Load then runs pageState, which removes the page
 * parameter from the current URL, works out the page count and sets the links. The count must
 * therefore be known before this control loads, for example by calling getData from the page's own
 * Page_Load, which ASP.NET raises first; otherwise countRecord stays 1 and one page is shown.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using cbClass;

public partial class control_pageGo : System.Web.UI.UserControl
{
    protected System.Web.UI.HtmlControls.HtmlAnchor a_upPage;

    protected System.Web.UI.HtmlControls.HtmlAnchor a_firstPage;

    protected System.Web.UI.HtmlControls.HtmlGenericControl label_firstPage;

    protected System.Web.UI.HtmlControls.HtmlGenericControl pageNumber;

    protected System.Web.UI.HtmlControls.HtmlAnchor a_endPage;

    protected System.Web.UI.HtmlControls.HtmlGenericControl label_endPage;

    protected System.Web.UI.HtmlControls.HtmlAnchor a_nextPage;

    /// <summary>
    /// Chooses the layout of getInfor: 1 gives the full summary with a jump box, 2 a short count,
    /// and any other value nothing.
    /// </summary>
    private int style = 1;

    private int pageSize = 20;

    /// <summary>
    /// The query string parameter that carries the page number.
    /// </summary>
    private string pageName = "page";

    /// <summary>
    /// Starts at 1, so the page count is 1 until getData has run.
    /// </summary>
    protected int countRecord = 1;

    protected int pageCount;

    /// <summary>
    /// Parsed from the request and left at 0 when missing or not a number; pageState raises it to
    /// at least 1.
    /// </summary>
    protected int pageNum;

    /// <summary>
    /// After pageState, the current URL without the page parameter and ending in "page=" or the
    /// PageName in use, ready for a number to be appended.
    /// </summary>
    protected string rawUrl = "";

    /// <summary>
    /// Runs after the containing page's Load, by which time getData has set countRecord.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        this.pageState();
    }

    public int Style
    {
        get { return this.style; }
        set { this.style = value; }
    }

    public int PageSize
    {
        get { return this.pageSize; }
        set { this.pageSize = value; }
    }

    public string PageName
    {
        get { return this.pageName; }
        set { this.pageName = value; }
    }

    protected void pageState()
    {
        // A missing or non-numeric parameter leaves pageNum at 0.
        int.TryParse(Request[this.PageName], out this.pageNum);
        this.rawUrl = Request.RawUrl;
        // Only an occurrence after the first character is looked at, and only a pair that follows
        // "?" or "&" is removed.
        if (this.rawUrl.IndexOf(this.PageName) > 0)
        {
            string pageParam = "";
            // The pair is cut from the URL up to the next "&".
            if (this.rawUrl.IndexOf("?" + this.PageName) != -1)
            {
                pageParam = this.rawUrl.Substring(this.rawUrl.IndexOf("?" + this.PageName) + 1);
                if (pageParam.IndexOf("&") != -1)
                {
                    pageParam = pageParam.Substring(0, pageParam.IndexOf("&"));
                }
            }
            else if (this.rawUrl.IndexOf("&" + this.PageName) != -1)
            {
                // For example, "/list.aspx?type=2&page=3&x=1" gives the pair "page=3".
                pageParam = this.rawUrl.Substring(this.rawUrl.IndexOf("&" + this.PageName) + 1);
                if (pageParam.IndexOf("&") != -1)
                {
                    pageParam = pageParam.Substring(0, pageParam.IndexOf("&"));
                }
            }
            // Every occurrence of the pair is removed, so the example becomes
            // "/list.aspx?type=2&&x=1".
            if (pageParam != "") this.rawUrl = this.rawUrl.Replace(pageParam, "");
        }
        // Closes the gap that is left and trims stray "?" and "&" from both ends, giving
        // "/list.aspx?type=2&x=1".
        this.rawUrl = this.rawUrl.Replace("&&", "&").Replace("?&", "?").Trim("?&".ToCharArray());
        // The example ends up as "/list.aspx?type=2&x=1&page=", while "/list.aspx" becomes
        // "/list.aspx?page=".
        if (this.rawUrl.IndexOf("?") > 0)
        {
            this.rawUrl = this.rawUrl + "&" + this.PageName + "=";
        }
        else
        {
            this.rawUrl = this.rawUrl + "?" + this.PageName + "=";
        }
        // This is ceiling division: 45 rows at 20 per page give 2 + 1 = 3 pages, and 40 rows give
        // 2.
        this.pageCount = this.countRecord / this.PageSize + (this.countRecord % this.PageSize == 0 ? 0 : 1);
        if (this.pageNum < 1)
        {
            this.pageNum = 1;
        }
        // On the first page the first and previous links get empty HRefs.
        if (this.pageNum == 1)
        {
            this.a_firstPage.HRef = "";
            this.a_upPage.HRef = "";
        }
        else
        {
            this.a_firstPage.HRef = this.rawUrl + "1";
            this.a_upPage.HRef = this.rawUrl + (this.pageNum - 1);
        }
        // On the last page, or beyond it, the next and last links get empty HRefs.
        if (this.pageNum < this.pageCount)
        {
            this.a_nextPage.HRef = this.rawUrl + (this.pageNum + 1);
            this.a_endPage.HRef = this.rawUrl + this.pageCount;
        }
        else
        {
            this.a_nextPage.HRef = "";
            this.a_endPage.HRef = "";
        }
        getPageNumber();
    }

    #region
    /// <summary>
    /// The page number is parsed here as well, because getData runs before pageState; the value is
    /// passed to staticClass.getSql without being raised to 1.
    /// </summary>
    public DataTable getData(string Sql)
    {
        int.TryParse(Request[this.PageName], out this.pageNum);
        // The count query's result is cast straight to int.
        this.countRecord = (int)DataClass.ExecuteScalar(staticClass.getCountSql(Sql));
        return DataClass.GetTable(staticClass.getSql(this.PageSize, this.pageNum, Sql));
    }

    /// <summary>
    /// Same as the first overload, with the same parameters passed to both the count query and the
    /// page query.
    /// </summary>
    public DataTable getData(string Sql, object[][] parameters)
    {
        int.TryParse(Request[this.PageName], out this.pageNum);
        this.countRecord = (int)DataClass.ExecuteScalar(staticClass.getCountSql(Sql), parameters);
        return DataClass.GetTable(staticClass.getSql(this.PageSize, this.pageNum, Sql), parameters);
    }

    /// <summary>
    /// Same again, with the parameters given as an ArrayList.
    /// </summary>
    public DataTable getData(string Sql, System.Collections.ArrayList array)
    {
        int.TryParse(Request[this.PageName], out this.pageNum);
        this.countRecord = (int)DataClass.ExecuteScalar(staticClass.getCountSql(Sql), array);
        return DataClass.GetTable(staticClass.getSql(this.PageSize, this.pageNum, Sql), array);
    }
    #endregion

    /// <summary>
    /// Chooses which numbered links to show around the current page and builds their HTML.
    /// </summary>
    protected void getPageNumber()
    {

        int showNumber = 10;

        // The window starts 5 pages before the current page, but never before page 1.
        int startNumber = this.pageNum - showNumber / 2;

        if (startNumber < 1)
        {

            startNumber = 1;

        }
        // This works out to startNumber + 10; for example, page 12 of 30 gives pages 7 to 17.
        int endNumber = showNumber - (this.pageNum - startNumber) + this.pageNum;

        if (endNumber > this.pageCount)
        {

            endNumber = this.pageCount;
        }
        // When the end was cut to the page count, the start moves back to pageCount − 10 (at least
        // 1); for example, page 28 of 30 gives pages 20 to 30.
        if (endNumber - startNumber < showNumber)
        {

            startNumber = this.pageCount - showNumber;

            if (startNumber < 1)
            {

                startNumber = 1;

            }

        }
        // Ellipsis labels are shown when pages exist beyond either end of the window.
        if (endNumber < this.pageCount)
        {

            this.label_endPage.Visible = true;
        }
        if (startNumber > 1)
        {

            this.label_firstPage.Visible = true;
        }
        System.Text.StringBuilder htmPage = new System.Text.StringBuilder();
        // The current page is drawn without an href and with class bg.
        for (int i = startNumber; i <= endNumber; i++)
        {
            // The base URL is attribute-encoded before the number is appended.
            htmPage.Append("<a" + (i == this.pageNum ? "" : " href='" + HttpUtility.HtmlAttributeEncode(this.rawUrl) + i + "'style='cursor:pointer'") + "><font " + (i == this.pageNum ? "class=bg" : "") + ">" + i + "</font></a>");
        }
        pageNumber.InnerHtml = htmPage.ToString();
    }

    /// <summary>
    /// Builds a select with one option per page that navigates as soon as the choice changes.
    /// </summary>
    protected string bindDrop()
    {
        System.Text.StringBuilder html = new System.Text.StringBuilder();
        // The URL is JavaScript-encoded and then attribute-encoded, since it sits in a JavaScript
        // string inside an HTML attribute.
        html.Append("<select onchange=\"location.href='" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(this.rawUrl)) + "'+this.value\" >");
        for (int i = 1; i <= this.pageCount; i++)
        {
            html.Append("<option value='" + i + "'" + (i == this.pageNum ? " selected" : "") + ">" + i + "</option>");
        }
        html.Append("</select>");
        return html.ToString();
    }

    /// <summary>
    /// Builds the summary text for the chosen Style.
    /// </summary>
    protected string getInfor()
    {
        string str = "";
        if (this.Style == 1)
        {
            // The jump box navigates on blur only when the number typed differs from the current
            // page, is numeric and does not exceed pageCount; otherwise it puts the current page
            // back.
            str = "<font>共有<label style='color:Red;'>" + this.countRecord + "</label>条</font>"
             + "<font>每页<label style='color:Red;'>" + this.PageSize + "</label>条</font> "
             + "<font>总页数<label style='color:Red;'>" + this.pageCount + "</label></font>"
             + "<font>GO:<input type='text' style='border:none;overflow:hidden;width:30px;height:12px;color:red;' onblur='if(this.value!=" + this.pageNum + "){if(!Number(this.value)){this.value=" + this.pageNum + "}else{if(this.value>" + this.pageCount + "){this.value=" + this.pageNum + "}else{location.href=\"" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(this.rawUrl)) + "\"+this.value}}}' value=" + this.pageNum + " /></font>";
        }
        else if (this.Style == 2)
        {
            // Shows the page size and total count as "size/total".
            str = "<font><label style='color:Red;'>" + this.PageSize + "</label>/<label style='color:Red;'>" + this.countRecord + "</label>条</font>";
        }
        return str;
    }
}
