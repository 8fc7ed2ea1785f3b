namespace ComputerStore
{
    public partial class Login
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText usernameInput;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredUsername;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword passwordInput;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredPassword;
        protected global::System.Web.UI.WebControls.Button btnSubmitForm;
        protected global::System.Web.UI.WebControls.HyperLink passRecovery;
        protected global::System.Web.UI.WebControls.Label incorrectLogin;
    }
}
