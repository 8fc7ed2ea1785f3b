namespace ComputerStore
{
    public partial class shoppingCart
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl prodBan;
        protected global::System.Web.UI.WebControls.Panel orderPanel;
        protected global::System.Web.UI.WebControls.Literal ordersLiteral;
        protected global::System.Web.UI.WebControls.Label prodTotalLabel;
        protected global::System.Web.UI.WebControls.Label subtotalLabel;
        protected global::System.Web.UI.WebControls.Label EVHLabel;
        protected global::System.Web.UI.WebControls.Label PSTLabel;
        protected global::System.Web.UI.WebControls.Label GSTLabel;
        protected global::System.Web.UI.WebControls.Label TotalLabel;
        protected global::System.Web.UI.WebControls.HiddenField hf;
        protected global::System.Web.UI.WebControls.LinkButton submitOrder;
    }
}
