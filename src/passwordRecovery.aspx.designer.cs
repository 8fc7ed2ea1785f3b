namespace ComputerStore
{
    public partial class passwordRecovery
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl usernameLabel;
        protected global::System.Web.UI.HtmlControls.HtmlInputText usernameInput;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredUsername;
        protected global::System.Web.UI.WebControls.Button usernameBtn;
        protected global::System.Web.UI.WebControls.Label errorLabel;
        protected global::System.Web.UI.WebControls.Panel securityQuestionsPanel;
        protected global::System.Web.UI.WebControls.Label question1Label;
        protected global::System.Web.UI.HtmlControls.HtmlInputText answer1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.Label question2Label;
        protected global::System.Web.UI.HtmlControls.HtmlInputText answer2;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.Label question3Label;
        protected global::System.Web.UI.HtmlControls.HtmlInputText answer3;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.Button questionBtn;
        protected global::System.Web.UI.WebControls.Panel passRecoveryPanel;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox password1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox password2;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.Label resultLabel;
    }
}
