namespace ComputerStore
{
    public partial class product
    {
        protected global::System.Web.UI.WebControls.Panel prodName;
        protected global::System.Web.UI.WebControls.Image largeProdImg;
        protected global::System.Web.UI.WebControls.Panel productOverview;
        protected global::System.Web.UI.WebControls.Image starRating;
        protected global::System.Web.UI.WebControls.HyperLink reviewLink;
        protected global::System.Web.UI.WebControls.Panel prodPrice;
        protected global::System.Web.UI.HtmlControls.HtmlInputText quantity;
        protected global::System.Web.UI.WebControls.LinkButton addProductToCart;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Literal productSpecsHolder;
        protected global::System.Web.UI.WebControls.Literal reviewsHolder;
    }
}
