using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("EbicsAdmin.Tests")]
