/*
 * ASP.NET application class whose start and end events have empty handlers.
 */
using System;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
	public partial class Global : System.Web.HttpApplication
	{
		protected void Application_Start(Object sender, EventArgs e)
		{

		}

		protected void Application_End(Object sender, EventArgs e)
		{

		}
	}
}
