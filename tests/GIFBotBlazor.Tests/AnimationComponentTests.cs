/*
 * Renders the animation editor with bUnit against a shared AnimationData and checks that forms,
 * grid, uploads and radio lists write their results into that object. Other tests check that play
 * and volume actions reach the hub or JavaScript, and that file types follow extensions. Each test
 * builds its own ClientTestContext and disposes it at the end; one test also starts the server so
 * hub messages can be heard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Bunit;
using GIFBotBlazor.Client.Components;
using GIFBotBlazor.Shared;
using GIFBotBlazor.Shared.Models.Animation;
using Microsoft.AspNetCore.SignalR.Client;
using Radzen;
using Radzen.Blazor;
using Xunit;

namespace GIFBotBlazor.Tests
{
   public class AnimationComponentTests
   {
      /// <summary>
      /// Passes the same instance the test keeps, so the component's writes to Data can be asserted
      /// on afterwards.
      /// </summary>
      private static IRenderedComponent<AnimationComponent> Render(ClientTestContext context, AnimationData data)
      {
         return context.Render<AnimationComponent>(p => p.Add(c => c.Data, data));
      }

      /// <summary>
      /// A fresh Guid per call keeps the variants distinct in the grid, and the volume acts as a
      /// label to tell them apart in asserts. Because it takes a single int, it also works as the
      /// selector in Enumerable.Range(...).Select(Variant).
      /// </summary>
      private static AnimationVariantData Variant(int volume)
      {
         return new AnimationVariantData { Id = Guid.NewGuid(), Volume = volume };
      }

      [Fact]
      public void AddsVariantFromFormThenDeletesItFromGrid()
      {
         using ClientTestContext context = new ClientTestContext();
         AnimationData data = new AnimationData();
         var cut = Render(context, data);

         cut.Find("input#uiVariantDuration").Change("2000");
         cut.Find("input#uiVariantAudioOffset").Change("250");
         cut.FindAll("button.btn").Single(b => b.TextContent == "Add New Variant").Click();

         AnimationVariantData added = Assert.Single(data.Variants);
         Assert.NotEqual(Guid.Empty, added.Id);
         Assert.Equal(2000, added.DurationMilliseconds);
         Assert.Equal(250, added.AudioTimingOffsetMilliseconds);
         // After adding, the duration box reads 5000 again, so the form is reset for the next
         // variant.
         Assert.Equal("5000", cut.Find("input#uiVariantDuration").GetAttribute("value"));

         // Only one variant exists, so the first DeleteVariant button that Find returns belongs to
         // it.
         cut.Find("button[title=DeleteVariant]").Click();
         Assert.Empty(data.Variants);
      }

      [Fact]
      public void GridSaveKeepsEditedVariantInItsPlace()
      {
         using ClientTestContext context = new ClientTestContext();
         AnimationData data = new AnimationData { Variants = new List<AnimationVariantData> { Variant(10), Variant(20), Variant(40) } };
         Guid secondId = data.Variants[1].Id;
         var cut = Render(context, data);

         // Edit on row 1 opens the editor for the second variant, volume 20. The save must put 30
         // back in that same slot, giving 10, 30, 40, and keep its Id rather than append a copy.
         cut.FindAll("button[title=Edit]")[1].Click();
         cut.Find("#edit-Volume").Change("30");
         cut.Find(".k-window form").Submit();

         Assert.Equal(new[] { 10, 30, 40 }, data.Variants.Select(v => v.Volume));
         Assert.Equal(secondId, data.Variants[1].Id);
      }

      [Fact]
      public void GridPagesPastTenVariants()
      {
         using ClientTestContext context = new ClientTestContext();
         AnimationData data = new AnimationData();
         // Twelve variants with volumes 1 to 12: a page size of ten puts ten on page one and
         // volumes 11 and 12 on page two.
         data.Variants.AddRange(Enumerable.Range(1, 12).Select(Variant));
         var cut = Render(context, data);

         Assert.Equal(10, cut.FindAll("button[title=DeleteVariant]").Count);
         cut.FindAll(".k-pager button").Single(b => b.TextContent == "2").Click();
         Assert.Equal(2, cut.FindAll("button[title=DeleteVariant]").Count);
         // On page two, the first delete button belongs to the variant with volume 11.
         cut.FindAll("button[title=DeleteVariant]")[0].Click();
         Assert.DoesNotContain(data.Variants, v => v.Volume == 11);
      }

      [Fact]
      public async Task PlayVariantSendsItAndTheGlobalTestDataToServer()
      {
         using ClientTestContext context = new ClientTestContext();
         await context.StartServerAsync();
         HubConnection listener = new HubConnectionBuilder().WithUrl(context.Navigation.ToAbsoluteUri("/gifbothub")).Build();
         // Each TaskCompletionSource turns the first message of its kind into an awaitable result.
         // TrySetResult ignores later messages instead of throwing.
         TaskCompletionSource<AnimationVariantData> played = new TaskCompletionSource<AnimationVariantData>();
         TaskCompletionSource<bool> global = new TaskCompletionSource<bool>();
         listener.On<AnimationVariantData>("TestImage", v => played.TrySetResult(v));
         listener.On<bool>("GlobalTestData", h => global.TrySetResult(h));
         await listener.StartAsync();
         AnimationData data = new AnimationData { Highlight = true, Variants = new List<AnimationVariantData> { Variant(70) } };
         var cut = Render(context, data);

         cut.Find("button[title=PlayVariant]").Click();

         // WaitAsync makes a missing message fail after ten seconds instead of hanging. The
         // variant must arrive with its own Id, and the global data with Highlight true.
         Assert.Equal(data.Variants[0].Id, (await played.Task.WaitAsync(TimeSpan.FromSeconds(10))).Id);
         Assert.True(await global.Task.WaitAsync(TimeSpan.FromSeconds(10)));
         await listener.DisposeAsync();
      }

      [Fact]
      public async Task UploadsFillVisualAndAudioOrShowTheError()
      {
         using ClientTestContext context = new ClientTestContext();
         AnimationData data = new AnimationData();
         var cut = Render(context, data);
         var uploads = cut.FindComponents<RadzenUpload>();

         // cut.InvokeAsync runs each callback on the renderer's dispatcher, as a page event would.
         // The uploads are taken in render order, and the test expects the first to fill Visual
         // and the second to fill Audio from the name field of the JSON reply.
         await cut.InvokeAsync(() => uploads[0].Instance.Complete.InvokeAsync(new UploadCompleteEventArgs { JsonResponse = JsonDocument.Parse("{\"name\":\"pizza.gif\"}") }));
         await cut.InvokeAsync(() => uploads[1].Instance.Complete.InvokeAsync(new UploadCompleteEventArgs { JsonResponse = JsonDocument.Parse("{\"name\":\"pew.mp3\"}") }));
         await cut.InvokeAsync(() => uploads[2].Instance.Error.InvokeAsync(new UploadErrorEventArgs { Message = "Too large" }));

         Assert.Equal("pizza.gif", data.Visual);
         Assert.Equal("pew.mp3", data.Audio);
         // Find takes the first label.text-danger in the markup, so this holds only while no other
         // error label renders ahead of it.
         Assert.Equal("Too large", cut.Find("label.text-danger").TextContent);

         // The first button with the oi-x icon must clear Visual to an empty string, not to null.
         cut.FindAll("button").First(b => b.InnerHtml.Contains("oi-x")).Click();
         Assert.Equal(string.Empty, data.Visual);
      }

      [Fact]
      public void VolumeTestsPlayTheFileAtTheChosenVolume()
      {
         using ClientTestContext context = new ClientTestContext();
         AnimationData data = new AnimationData { Audio = "pew.mp3" };
         var cut = Render(context, data);

         cut.Find("#uiVolumeSlider").Change("30");
         // Single throws if the variant form also shows its own test button. It doesn't here,
         // because that button needs variant audio, which is empty.
         cut.FindAll("button").Single(b => b.TextContent.Trim() == "Test Audio File Volume").Click();

         Assert.Equal(30, data.Volume);
         Assert.Equal(new object[] { "media/pew.mp3", 30 }, context.JSInterop.VerifyInvoke("TestAudioVolume").Arguments);

         data.Audio = string.Empty;
         // An upper-case .MP4 must still count as MP4 for the video button to appear. The data
         // changed outside the component, so Render is called to show it.
         data.Visual = "pizza.MP4";
         cut.Render();
         cut.FindAll("button").Single(b => b.TextContent.Trim() == "Test Video File Volume").Click();
         cut.FindAll("button").Single(b => b.InnerHtml.Contains("oi-media-stop")).Click();

         Assert.Equal(new object[] { "videoAnimationAudioPreview", "media/pizza.MP4", 30 }, context.JSInterop.VerifyInvoke("TestVideoVolume").Arguments);
         context.JSInterop.VerifyInvoke("StopTestVideoVolume");
      }

      [Fact]
      public void CaptionPreviewFollowsTheText()
      {
         using ClientTestContext context = new ClientTestContext();
         AnimationData data = new AnimationData();
         var cut = Render(context, data);

         cut.Find("input#uiCaption").Change("$user just cheered $amount bits!");

         Assert.Equal("$user just cheered $amount bits!", data.Caption.Text);
         // As this test expects, the preview replaces $user with Viewer and $amount with 123.
         Assert.Contains(cut.FindAll("div.p-2 > div"), d => d.TextContent == "Viewer just cheered 123 bits!");
      }

      [Fact]
      public async Task RadioListsShowStoredChoicesAndStoreNewOnes()
      {
         using ClientTestContext context = new ClientTestContext();
         AnimationData data = new AnimationData { Access = AnimationEnums.AccessType.Moderator, IsBitAlert = true, BitBehavior = AnimationEnums.BitBehavior.Minimum };
         data.Caption.Location = Shared.Enums.CaptionLocation.Below;
         var cut = Render(context, data);
         var lists = cut.FindComponents<RadzenRadioButtonList<int>>();

         // Values in render order: list 2 holds the font family at its default 0 (Arial), and list
         // 3 holds the location Below, which is 1.
         Assert.Equal(new[] { 4, 1, 0, 1 }, lists.Select(l => l.Instance.Value));

         // 24 is the index of VT323, the last font.
         await cut.InvokeAsync(() => lists[2].Instance.Change.InvokeAsync(24));
         await cut.InvokeAsync(() => lists[0].Instance.Change.InvokeAsync(6));

         Assert.Equal(Shared.Models.Visualization.FontFamily.VT323, data.Caption.FontFamily);
         Assert.Equal(AnimationEnums.AccessType.SpecificViewer, data.Access);
         // Find already throws when nothing matches, so reaching NotNull shows that choosing
         // SpecificViewer brought up the restricted-user field.
         Assert.NotNull(cut.Find("#uiRestrictedToUser"));
      }

      [Fact]
      public void ChainedCommandFormAddsTheCommand()
      {
         using ClientTestContext context = new ClientTestContext();
         AnimationData data = new AnimationData();
         var cut = Render(context, data);

         // Input raises oninput rather than onchange, so the field must take its value as the user
         // types for Add to see it.
         cut.Find("input#uiChainedCommand").Input("!pizzabox");
         cut.FindAll("button").Single(b => b.TextContent == "Add").Click();

         Assert.Equal(new[] { "!pizzabox" }, data.ChainedCommands);
         Assert.Contains(cut.FindAll("li"), l => l.TextContent == "!pizzabox");
      }

      [Fact]
      public void PlacementCommitsAndSizesOntoTheAnimation()
      {
         using ClientTestContext context = new ClientTestContext();
         context.JSInterop.Setup<string>("GetElementTop", "animationVisual").SetResult("35px");
         context.JSInterop.Setup<string>("GetElementLeft", "animationVisual").SetResult("70px");
         AnimationData data = new AnimationData();
         var cut = Render(context, data);

         cut.Find("#uiWidthInputA").Change("300");
         // Only the width is entered, yet the expected height is 150, so the component derives it;
         // Top and Left are expected to be 100 and 200.
         Assert.Equal((300, 150, 100, 200), (data.Placement.Width, data.Placement.Height, data.Placement.Top, data.Placement.Left));

         cut.FindAll("button").Single(b => b.TextContent == "Commit Placement").Click();
         // The tuple is the same after the commit, so the 35px and 70px that the JS setups return
         // for animationVisual must not end up in Top and Left.
         Assert.Equal((300, 150, 100, 200), (data.Placement.Width, data.Placement.Height, data.Placement.Top, data.Placement.Left));
      }

      [Fact]
      public void FileTypeIsVideoByExtension()
      {
         // The extension decides, regardless of letter case: .MOV is Video, .webm counts as MP4,
         // and mp4.gif is an Image because mp4 appears only in the name. A null name is also an
         // Image.
         Assert.Equal(AnimationEnums.FileType.Video, AnimationLibrary.GetFileTypeOfAnimation("clip.MOV"));
         Assert.Equal(AnimationEnums.FileType.MP4, AnimationLibrary.GetFileTypeOfAnimation("clip.webm"));
         Assert.Equal(AnimationEnums.FileType.Image, AnimationLibrary.GetFileTypeOfAnimation("mp4.gif"));
         Assert.Equal(AnimationEnums.FileType.Image, AnimationLibrary.GetFileTypeOfAnimation(null));
      }
   }
}
