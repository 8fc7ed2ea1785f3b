namespace ComputerStore
{
    public partial class Site1
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;
        protected global::System.Web.UI.WebControls.PlaceHolder signInOrOut;
        protected global::System.Web.UI.WebControls.PlaceHolder registerHolder;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder MainContent;
    }
}
