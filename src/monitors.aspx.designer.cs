namespace ComputerStore
{
    public partial class monitors
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl prodBan;
        protected global::System.Web.UI.WebControls.Literal productGridHolder;
        protected global::System.Web.UI.WebControls.Literal productGridHolder2;
    }
}
