using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public partial class UnderConstruction : Page
    {
    }
}
