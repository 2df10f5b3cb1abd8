/*
 * Lists raids one page at a time. It calls the LoadPagedRaids stored procedure with the page
 * number from the p query string and the gridPageSize setting, then binds the returned rows to
 * gvRaids. The procedure's @totalRecords output decides how many page links go into ltrPager, with
 * the current page shown as plain text. All of this runs only on the first request, not on
 * postbacks.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace RaidTracker {
  public partial class Raids : System.Web.UI.Page {
    protected void Page_Load(object sender, EventArgs e) {
      if (this.Page.IsPostBack) return;
      int p;
      Int32.TryParse(Request.QueryString["p"], out p);
      // A missing or non-numeric p parses to 0 and falls back to page 1.
      if (p == 0) p = 1;

      DataTable dt = new DataTable();
      string connectionString = ConfigurationManager.ConnectionStrings["DatabaseConnectionString"].ConnectionString;
      SqlConnection connection = new SqlConnection(connectionString);
      SqlDataAdapter da = new SqlDataAdapter();
      SqlCommand command = new SqlCommand("LoadPagedRaids");
      command.CommandType = CommandType.StoredProcedure;
      command.Parameters.Add("@totalRecords", SqlDbType.Int).Direction = ParameterDirection.Output;
      command.Parameters.AddWithValue("@pageSize", Convert.ToInt16(ConfigurationManager.AppSettings["gridPageSize"]));
      command.Parameters.AddWithValue("@pageIndex", p);
      command.Connection = connection;
      da.SelectCommand = command;
      da.Fill(dt);

      // An output parameter is filled only after the command has run, so this read must come after
      // Fill.
      int totalRecords = (int)command.Parameters["@totalRecords"].Value;
      gvRaids.PageIndex = p - 1;
      gvRaids.DataSource = dt;
      gvRaids.DataBind();

      // For example, 23 raids at a page size of 10 gives Ceiling(2.3) = 3 links, and 0 raids gives
      // none.
      int pageCount = Convert.ToInt32(Math.Ceiling(totalRecords / Convert.ToDouble(ConfigurationManager.AppSettings["gridPageSize"])));
      for (int i = 1; i <= pageCount; i++) {
        if (i == p) {
          ltrPager.Text += i.ToString() + " ";
        } else {
          ltrPager.Text += "<a href=\"Raids.aspx?p=" + i.ToString() + "\">" + i.ToString() + "</a> ";
        }
      }
      
    }
  }
}
