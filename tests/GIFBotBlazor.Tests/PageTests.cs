/*
 * Drives whole client pages against the running server. Each test starts the server, renders a
 * page, interacts with it, and then checks server state, navigation, notifications or outgoing
 * requests. Rendering and server calls finish asynchronously, so checks after an interaction are
 * polled up to the shared ten-second limit instead of being asserted at once. The tests rely on
 * the server's starting data: Reactions and Alerts categories, animations such as !drinkwater and
 * !pizzabox, and the Regulars and Artists user groups.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Bunit;
using GIFBotBlazor.Client;
using GIFBotBlazor.Client.Components;
using GIFBotBlazor.Client.Pages.Animation_Editor;
using GIFBotBlazor.Client.Pages.Setup;
using GIFBotBlazor.Client.Services;
using GIFBotBlazor.Shared;
using GIFBotBlazor.Shared.Models.Animation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Radzen;
using Radzen.Blazor;
using Xunit;

namespace GIFBotBlazor.Tests
{
   public class PageTests
   {
      private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

      private static string[] Notifications(ClientTestContext context)
      {
         // Returns the detail text of every notification shown so far, in order; the list keeps
         // growing for the whole test.
         return context.Services.GetRequiredService<NotificationService>().Messages.Select(m => m.Detail).ToArray();
      }

      [Fact]
      public async Task AddCategoryStoresNewNameAndRefusesEmptyOrTakenOnes()
      {
         using ClientTestContext context = new ClientTestContext();
         await context.StartServerAsync();
         var cut = context.Render<AddCategory>();

         // A second render means the page's asynchronous initialization has finished, so
         // submitting now is not racing it.
         cut.WaitForState(() => cut.RenderCount > 1, Wait);
         cut.Find("form").Submit();
         cut.WaitForAssertion(() => Assert.Equal(new[] { "The category has no name!" }, Notifications(context)), Wait);
         cut.Find("input#uiValue").Change("Memes");
         cut.Find("form").Submit();
         // A successful add sends the user back to the editor root.
         cut.WaitForAssertion(() => Assert.EndsWith("/animationseditor/", context.Navigation.Uri), Wait);
         Assert.Contains("Memes", context.State.Categories.Keys);

         // The same rendered page is kept, with Memes still in its field, so submitting again
         // sends a name that now exists.
         context.Navigation.NavigateTo("animationseditor/addcategory");
         cut.Find("form").Submit();
         cut.WaitForAssertion(() => Assert.Contains("That category already exists!", Notifications(context)), Wait);
         // A refused add keeps the user on the add page.
         Assert.EndsWith("/addcategory", context.Navigation.Uri);

         cut.FindAll("button").Single(b => b.TextContent == "Cancel").Click();
         cut.WaitForAssertion(() => Assert.EndsWith("/animationseditor/", context.Navigation.Uri), Wait);
      }

      [Fact]
      public async Task StreamlabsSignInStoresTokenMadeFromCode()
      {
         using ClientTestContext context = new ClientTestContext();
         await context.StartServerAsync();
         // The code goes into the URL before rendering because the page reads it from the current
         // location.
         context.Navigation.NavigateTo("settings/streamlabsoauth?code=abc123");

         context.Render<StreamlabsOauth>();

         BotSettings settings = null;
         // Polls the server's settings through a JSON round trip until the setup step reaches
         // StreamlabsFinished or Wait runs out; settings keeps the last copy read. Task.Run keeps
         // the spinning off the test thread.
         await Task.Run(() => SpinWait.SpinUntil(() => (settings = JsonConvert.DeserializeObject<BotSettings>(context.State.BotSettings.ToJsonString())).CurrentSetupStep == SetupStep.StreamlabsFinished, Wait));
         Assert.Equal(SetupStep.StreamlabsFinished, settings.CurrentSetupStep);
         Assert.Contains("abc123", settings.StreamlabsOauthToken);
         // Single also proves exactly one HTTP request went out: the token request, whose
         // redirect_uri is checked next.
         string redirect = QueryHelpers.ParseQuery(context.Requests.Single().Query)["redirect_uri"];
         // The redirect path must equal this page's route template, so the sign-in returns to the
         // same page.
         Assert.Equal(typeof(StreamlabsOauth).GetCustomAttribute<RouteAttribute>().Template, new Uri(redirect).AbsolutePath);
      }

      [Fact]
      public async Task StreamlabsSignInWithoutSettingsGoesToError()
      {
         using ClientTestContext context = new ClientTestContext();
         await context.StartServerAsync();
         context.State.BotSettings = null;
         context.Navigation.NavigateTo("settings/streamlabsoauth?code=abc123");

         // App is rendered instead of the page alone so that the router shows the error page after
         // navigation.
         var cut = context.Render<App>();

         cut.WaitForAssertion(() => Assert.Contains("<h1>Error</h1>", cut.Markup), Wait);
         // Once it has gone to the error page, the sign-in page goes no further.
         Assert.NotSame(context.Renderer.UnhandledException, await Task.WhenAny(context.Renderer.UnhandledException, Task.Delay(500)));
      }

      [Fact]
      public async Task EditorChoosesEditsAndSavesAnAnimation()
      {
         using ClientTestContext context = new ClientTestContext();
         await context.StartServerAsync();
         var cut = context.Render<AnimationsEditor>();

         // The category list shows counts, so this waits until the server's categories have
         // loaded.
         cut.WaitForAssertion(() => Assert.Contains(cut.FindAll("li"), l => l.TextContent == "Reactions (2)"), Wait);
         cut.Find("input").Input("pizza");
         cut.Find("select").Change(cut.FindAll("option").Single(o => o.TextContent == "!pizzabox").GetAttribute("value"));
         // The editor fields appear only after an animation has been chosen.
         cut.WaitForElement("input#uiAnimationLabel", Wait).Change("!pizzaparty");
         cut.Find("input#uiDuration").Change("8000");
         var access = cut.FindComponents<RadzenRadioButtonList<int>>()[0];
         // Radzen callbacks are invoked through the renderer's dispatcher; the assertion below
         // shows value 5 ends up as AccessType.UserGroup.
         await cut.InvokeAsync(() => access.Instance.Change.InvokeAsync(5));
         var groups = cut.FindComponent<RadzenDropDown<string>>();
         // The group drop-down lists the server's groups in their stored order.
         Assert.Equal(new[] { "Regulars", "Artists" }, groups.Instance.Data.Cast<string>());
         await cut.InvokeAsync(() => groups.Instance.Change.InvokeAsync("Artists"));
         cut.FindAll("button").Single(b => b.TextContent == "Save").Click();

         // After a save the editor closes, so no AnimationComponent is left.
         cut.WaitForAssertion(() => Assert.Empty(cut.FindComponents<AnimationComponent>()), Wait);
         AnimationData saved = context.State.Categories["Alerts"][0];
         Assert.Equal(("!pizzaparty", 8000, AnimationEnums.AccessType.UserGroup, "Artists"), (saved.Label, saved.DurationMilliseconds, saved.Access, saved.UserGroup));
         // Saving also clears the animation loaded into GlobalService, leaving it with an empty
         // label.
         Assert.Equal(string.Empty, context.Services.GetRequiredService<GlobalService>().SignalRLoadedAnimationData.Label);
      }

      [Fact]
      public async Task EditorCloseDropsUnsavedEdits()
      {
         using ClientTestContext context = new ClientTestContext();
         await context.StartServerAsync();
         var cut = context.Render<AnimationsEditor>();

         cut.WaitForAssertion(() => Assert.Contains(cut.FindAll("option"), o => o.TextContent == "!drinkwater"), Wait);
         cut.Find("select").Change(cut.FindAll("option").Single(o => o.TextContent == "!drinkwater").GetAttribute("value"));
         cut.WaitForElement("input#uiAnimationLabel", Wait).Change("!coffee");
         cut.FindAll("button").Single(b => b.TextContent == "Close").Click();

         cut.WaitForAssertion(() => Assert.Empty(cut.FindComponents<AnimationComponent>()), Wait);
         // After closing, the selector still shows the old name, and the server copy is unchanged.
         cut.WaitForAssertion(() => Assert.Contains(cut.FindAll("option"), o => o.TextContent == "!drinkwater"), Wait);
         Assert.Equal("!drinkwater", context.State.Categories["Reactions"][0].Label);
      }
   }
}
