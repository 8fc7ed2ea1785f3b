/*
 * Renders a category page from the type query value: a banner image and two grids of product
 * tiles. GetProductRows loads a window of up to five rows from the table named by type, starting
 * at a given offset, into a DataSet table with that same name. getProductInfo walks that table and
 * emits one linked tile per row as raw HTML. Page_Load calls getProductInfo with offsets 0 and 5,
 * so the two grids show rows 1–5 and 6–10. A missing type parameter makes ToString on the null
 * query value throw.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.IO;
using System.Data;
using System.Web.UI.HtmlControls;

namespace ComputerStore
{
    public partial class monitors : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The type is attribute-encoded here because it is placed inside the src attribute.
            prodBan.InnerHtml = "<img src = \"images/products/" + HttpUtility.HtmlAttributeEncode(Request.QueryString["type"].ToString()) + "/banner.png\" style = \"width:100%\" />";

            //second page starts at 5th item
            
            productGridHolder.Text = getProductInfo(0);
            // Offset 5 matches the page size of 5 fixed in GetProductRows; changing one without
            // the other makes the grids overlap or skip rows.
            productGridHolder2.Text = getProductInfo(5);
        }
        /// <summary>
        /// Returns the HTML for one grid; an empty window gives an empty string.
        /// </summary>
        protected string getProductInfo(int startRecord)
        {
            StringWriter sw = new StringWriter();
            string type = Request.QueryString["type"].ToString();
            DataSet theRows = GetProductRows(startRecord);
            int index = 0;

            using (HtmlTextWriter writer = new HtmlTextWriter(sw))
            {
                // The table is read by the type name because GetProductRows fills the DataSet
                // under that name; if the two names differ, the lookup finds no table.
                foreach (DataRow dr in theRows.Tables[type].Rows)
                {
                    string model = dr["model"].ToString();
                    string name = dr["name"].ToString();
                    string price = dr["price"].ToString();
                    string divClass = "productCatg";

                    // The fifth tile (index 4) gets the extra class last. index counts within this
                    // call, so each grid marks its own fifth tile.
                    if (index == 4)
                    {
                        divClass += " last";
                    }

                    string imageClass = "prodcatImage";
                    string descClass = "smallDesc";
                    string priceClass = "smallPrice";
                    string prodURL = "product.aspx?model=" + model + "&type=" + type;

                    //for packages so that product.aspx is not used
                    if(type == "packages")
                    {
                        prodURL = "package.aspx?model=" + model;
                    }
                    
                    string imgURL = "images/products/" + type + "/" + model + ".jpg";

                    //outer div tag
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, divClass);
                    // HtmlTextWriter applies the attributes queued by AddAttribute to the next
                    // RenderBeginTag, so each group of AddAttribute calls must come directly
                    // before its tag.
                    writer.RenderBeginTag("div");

                    //image link
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, prodURL);
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, imageClass);
                    writer.RenderBeginTag("a");

                    writer.AddAttribute(HtmlTextWriterAttribute.Src, imgURL);
                    writer.AddAttribute(HtmlTextWriterAttribute.Alt, model);
                    writer.AddAttribute(HtmlTextWriterAttribute.Title, model);
                    writer.AddAttribute(HtmlTextWriterAttribute.Height, "105");
                    writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
                    writer.RenderBeginTag("img");

                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    //close image link

                    //desc link
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, prodURL);
                    writer.RenderBeginTag("a");
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, descClass);
                    writer.RenderBeginTag("div");
                    writer.Write(name);
                    writer.RenderEndTag(); //closes div
                    writer.RenderEndTag(); //closes anchor
                    //end desc link

                    //price div
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, priceClass);
                    writer.RenderBeginTag("div");
                    // The price is written as returned from the database with a dollar sign in
                    // front, e.g. 199.99 becomes $199.99.
                    writer.Write("$" + price); //adds a div and gives it a class of smallprice with the prcie in it
                    writer.RenderEndTag(); // closes div
                    //end price div

                    writer.RenderEndTag(); //closes div
                    //closing outer div tag
                    index++;
                }

            }



            return sw.ToString();
        }

        private DataSet GetProductRows(int startRecord)
        {
            MySqlConnection conn = new MySqlConnection();
            conn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["fcs"].ConnectionString;
            string type = Request.QueryString["type"].ToString();
            // Backticks in the type are doubled so the value stays one quoted identifier, e.g. a`b
            // becomes `a``b`.
            string sql = "SELECT model, name, price FROM `" + type.Replace("`", "``") + "`;";
            DataSet ds = new DataSet();

            try
            {
                conn.Open();
                MySqlDataAdapter da = new MySqlDataAdapter(sql, conn);
                // Fill skips startRecord rows, keeps at most 5, and names the result table after
                // type; e.g. startRecord 5 over 12 rows loads rows 6 to 10.
                da.Fill(ds, startRecord, 5, type);
            }
            catch (Exception e)
            {
                // The exception is written to the console and rethrown with its stack trace
                // intact, so the page request still fails.
                Console.WriteLine(e.ToString());
                throw;
            }
            finally
            {
                // Closing in finally releases the connection whether Fill succeeded or threw.
                if(conn.State != System.Data.ConnectionState.Closed)
                {
                    conn.Close();
                }
            }

            return ds;
        }
    }
}
