/*
 * Builds reusable radio-button option lists and the chained-command entry form for the animation
 * editor. RadioItems turns an ordered label list into Radzen radio items whose integer value is
 * the label's position. The static fragments built from it are created once and shared by every
 * component instance. RenderChainedCommandForm emits a text box two-way bound to
 * mFormChainedCommand and an Add button that runs HandleAddNewChainedCommand.
 */
using System;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using GIFBotBlazor.Shared.Models.Animation;
using GIFBotBlazor.Shared.Models.Visualization;
using Radzen.Blazor;
using Telerik.Blazor.Components;

namespace GIFBotBlazor.Client.Components
{
   public partial class AnimationComponent : ComponentBase
   {
      /// <summary>
      /// Item values follow list position, so here Anyone is 0 and Bot Only is 7; reordering or
      /// inserting labels changes the number every later option submits.
      /// </summary>
      private static readonly RenderFragment PermissionItems = RadioItems(
         "Anyone", "Follower", "Subscriber", "VIP", "Moderator", "User Group", "Specific Viewer", "Bot Only");

      private static readonly RenderFragment AmountMatchItems = RadioItems(
         "Exact Match", "Minimum (>= Your Value)");

      private static readonly RenderFragment SubscriptionTierItems = RadioItems(
         "All", "Prime", "Tier 1", "Tier 2", "Tier 3");

      private static readonly RenderFragment ChannelPointItems = RadioItems(
         "Disabled",
         "Trigger on all channel point redemptions. Will be have as an alert and always be queued.",
         "Trigger by the redemption message. The command must be in the message (user input required).",
         "Trigger by the number of points spent (does not require user input).");

      /// <summary>
      /// The 25 font labels take values 0 to 24 in listed order, so Aldrich, the fifth, is 4.
      /// </summary>
      private static readonly RenderFragment FontFamilyItems = RadioItems(
         "Arial", "Comic Sans", "Impact", "Monospace", "Aldrich", "Anton", "Barrio", "Creepster", "Eater",
         "Galada", "Ranchers", "Lobster", "Righteous", "BenchNine", "Oswald", "Ultra", "Frijole", "Viga",
         "Quantico", "Bungee", "Molle", "Sriracha", "Arsenal", "Gaegu", "VT323");

      private static readonly RenderFragment CaptionPlacementItems = RadioItems(
         "Above", "Below");

      /// <summary>
      /// Returns a fragment that closes over labels, so the array is walked again each time the
      /// fragment renders; the loop reuses sequence numbers 0 to 2 for every item, which Blazor's
      /// diffing accepts for repeated loop content.
      /// </summary>
      private static RenderFragment RadioItems(params string[] labels)
      {
         return builder =>
         {
            for (int i = 0; i < labels.Length; i++)
            {
               builder.OpenComponent<RadzenRadioButtonListItem<int>>(0);
               builder.AddAttribute(1, "Text", labels[i]);
               builder.AddAttribute(2, "Value", i);
               builder.CloseComponent();
            }
         };
      }

      /// <summary>
      /// Appends the form directly to the caller's builder, so sequence numbers 0 to 17 here must
      /// stay unique and constant within this method.
      /// </summary>
      private void RenderChainedCommandForm(RenderTreeBuilder builder)
      {
         builder.OpenElement(0, "div");
         builder.AddAttribute(1, "class", "form-group");
         builder.AddMarkupContent(2, "<label for=\"uiChainedCommand\"><b>Command:</b></label>");
         builder.AddMarkupContent(3, "<small id=\"uiChainedCommand\" class=\"form-text text-white-50\">The animation command that should be executed in the chain.</small>");
         builder.OpenComponent<TelerikTextBox>(4);
         builder.AddAttribute(5, "Id", "uiChainedCommand");
         builder.AddAttribute(6, "Width", "100%");
         // Value, ValueChanged and ValueExpression together mirror what @bind-Value generates: the
         // callback stores typed text in mFormChainedCommand, and passing this as the receiver
         // makes Blazor re-render this component after each change.
         builder.AddAttribute(7, "Value", mFormChainedCommand);
         builder.AddAttribute(8, "ValueChanged", EventCallback.Factory.Create<string>(this, value => mFormChainedCommand = value));
         builder.AddAttribute(9, "ValueExpression", (Expression<Func<string>>)(() => mFormChainedCommand));
         builder.CloseComponent();
         builder.CloseElement();

         builder.OpenElement(10, "div");
         builder.AddAttribute(11, "class", "container-fluid text-right p-3");
         builder.OpenElement(12, "button");
         builder.AddAttribute(13, "type", "button");
         builder.AddAttribute(14, "class", "btn btn-secondary p-1");
         builder.AddAttribute(15, "style", "background-color: #6c4872; width: 150px");
         // Wrapping HandleAddNewChainedCommand as an EventCallback lets Blazor await the returned
         // task and re-render this component when it finishes.
         builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(HandleAddNewChainedCommand)));
         builder.AddContent(17, "Add");
         builder.CloseElement();
         builder.CloseElement();
      }
   }
}
