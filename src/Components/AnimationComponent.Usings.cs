#pragma warning disable 1591

namespace GIFBotBlazor.Client.Components
{
   using Microsoft.AspNetCore.Components;
   using Microsoft.AspNetCore.Components.Forms;
   using Microsoft.AspNetCore.Components.Rendering;
   using Microsoft.AspNetCore.Components.Web;
   using Microsoft.AspNetCore.Components.Web.Virtualization;
   using Microsoft.AspNetCore.WebUtilities;
   using Microsoft.Extensions.Primitives;
   using Microsoft.JSInterop;
   using Newtonsoft.Json;
   using Radzen;
   using Radzen.Blazor;
}
#pragma warning restore 1591
