namespace ComputerStore
{
    public partial class productReview
    {
        protected global::System.Web.UI.WebControls.Label theProductName;
        protected global::System.Web.UI.HtmlControls.HtmlForm reviewForm;
        protected global::System.Web.UI.WebControls.Label theNameLabel;
        protected global::System.Web.UI.WebControls.TextBox theName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox theTitle;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.TextBox theReview;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
        protected global::System.Web.UI.ScriptManager ScriptManager2;
        protected global::System.Web.UI.WebControls.Image prodImg;
    }
}
