namespace ComputerStore.MemberPages
{
    public partial class orders
    {
        protected global::System.Web.UI.WebControls.Literal orderHolder;
    }
}
