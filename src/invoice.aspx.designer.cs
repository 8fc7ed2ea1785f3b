namespace ComputerStore
{
    public partial class invoice
    {
        protected global::System.Web.UI.WebControls.Label orderNoLabel;
        protected global::System.Web.UI.WebControls.Label orderDateLabel;
        protected global::System.Web.UI.WebControls.Label orderTotalLabel;
        protected global::System.Web.UI.WebControls.Literal orderItemsHolder;
        protected global::System.Web.UI.WebControls.Label bottomTotalLabel;
    }
}
