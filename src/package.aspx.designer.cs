namespace ComputerStore
{
    public partial class package
    {
        protected global::System.Web.UI.WebControls.Label packageNameLabel;
        protected global::System.Web.UI.WebControls.Image packageImg;
        protected global::System.Web.UI.WebControls.Panel stockList;
        protected global::System.Web.UI.WebControls.Label monitorsLabel;
        protected global::System.Web.UI.WebControls.Label keyboardsLabel;
        protected global::System.Web.UI.WebControls.Label miceLabel;
        protected global::System.Web.UI.WebControls.Label harddrivesLabel;
        protected global::System.Web.UI.WebControls.Label ramLabel;
        protected global::System.Web.UI.WebControls.Label cpuLabel;
        protected global::System.Web.UI.WebControls.Label gpuLabel;
        protected global::System.Web.UI.WebControls.Label operatingsysLabel;
        protected global::System.Web.UI.WebControls.Image starRating;
        protected global::System.Web.UI.WebControls.HyperLink reviewLink;
        protected global::System.Web.UI.WebControls.Label prodPrice;
        protected global::System.Web.UI.HtmlControls.HtmlInputText quantity;
        protected global::System.Web.UI.WebControls.LinkButton addToCart;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Image monitorsImg;
        protected global::System.Web.UI.WebControls.DropDownList monitorsList;
        protected global::System.Web.UI.WebControls.Image keyboardsImg;
        protected global::System.Web.UI.WebControls.DropDownList keyboardsList;
        protected global::System.Web.UI.WebControls.Image miceImg;
        protected global::System.Web.UI.WebControls.DropDownList miceList;
        protected global::System.Web.UI.WebControls.Image harddrivesImg;
        protected global::System.Web.UI.WebControls.DropDownList harddrivesList;
        protected global::System.Web.UI.WebControls.Image ramImg;
        protected global::System.Web.UI.WebControls.DropDownList ramList;
        protected global::System.Web.UI.WebControls.Image cpuImg;
        protected global::System.Web.UI.WebControls.DropDownList cpuList;
        protected global::System.Web.UI.WebControls.Image gpuImg;
        protected global::System.Web.UI.WebControls.DropDownList gpuList;
        protected global::System.Web.UI.WebControls.Image operatingsysImg;
        protected global::System.Web.UI.WebControls.DropDownList operatingsysList;
        protected global::System.Web.UI.WebControls.Literal reviewsHolder;
    }
}
