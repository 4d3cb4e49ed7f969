using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("FENSAREX.SharePoint.WinApp.SPEM.Configurator.Tests")]
