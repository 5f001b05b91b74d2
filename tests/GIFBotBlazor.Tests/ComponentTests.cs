/*
 * Renders single client components in isolation with bUnit and checks the markup they produce,
 * with no server running. The caption tests cover placeholder substitution and the inline style
 * built from CaptionData. The progress bar test checks the element's size and value. The selector
 * test checks filtering by typed text and the id handed to its change callback. Each test creates
 * its own context and disposes it through using.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bunit;
using GIFBotBlazor.Client.Components;
using GIFBotBlazor.Shared.Models.Animation;
using GIFBotBlazor.Shared.Models.Visualization;
using Xunit;

namespace GIFBotBlazor.Tests
{
   public class ComponentTests
   {
      [Fact]
      public void CaptionFillsPlaceholdersAndStylesText()
      {
         using ClientTestContext context = new ClientTestContext();
         // $user, $amount and $target are filled from the Triggerer, Amount and Target parameters.
         CaptionData caption = new CaptionData { Text = "$user threw $amount pies at $target", FontSize = 40, IsBold = true, FontFamily = FontFamily.Impact, StrokeThickness = 2 };

         var cut = context.Render<CaptionComponent>(p => p.Add(c => c.CaptionData, caption).Add(c => c.Triggerer, "Viewer").Add(c => c.Target, "Streamer").Add(c => c.Amount, "3").Add(c => c.Width, 300));

         var div = cut.Find("div");
         Assert.Equal("Viewer threw 3 pies at Streamer", div.TextContent);
         string style = div.GetAttribute("style");
         Assert.Contains("font-size: 40px", style);
         Assert.Contains("font-weight: bold", style);
         Assert.Contains("max-width: 300px", style);
         // Impact expands to a font stack, while other fonts are written by their enum name, as
         // the next test shows.
         Assert.Contains("font-family: Impact, Charcoal, sans-serif", style);
         // A StrokeThickness of 2 becomes a 2px text stroke.
         Assert.Contains("-webkit-text-stroke-width: 2px", style);
      }

      [Fact]
      public void CaptionLeavesPlaceholderOfEmptyValueAndNamesOtherFontsByEnum()
      {
         using ClientTestContext context = new ClientTestContext();
         CaptionData caption = new CaptionData { Text = "$user hit $target", FontFamily = FontFamily.VT323 };

         var cut = context.Render<CaptionComponent>(p => p.Add(c => c.CaptionData, caption).Add(c => c.Triggerer, "Viewer"));

         // Target was never passed, so $target stays in the text unchanged.
         Assert.Equal("Viewer hit $target", cut.Find("div").TextContent);
         Assert.Contains("font-family: VT323", cut.Find("div").GetAttribute("style"));
      }

      [Fact]
      public void ProgressBarShowsPercentageAndSizesFromTitleFont()
      {
         using ClientTestContext context = new ClientTestContext();

         var cut = context.Render<ProgressBarComponent>(p => p.Add(c => c.CurrentPercentage, 42).Add(c => c.Width, 800).Add(c => c.TitleCaptionData, new CaptionData { FontSize = 40 }));

         Assert.Equal("42", cut.Find("progress").GetAttribute("value"));
         // A title font size of 40 gives a bar 70px high, both in the generated style block and on
         // the wrapper div.
         Assert.Contains("height: 70px", cut.Find("style").TextContent);
         Assert.Contains("width: 800px; height: 70px", cut.Find("div").GetAttribute("style"));
      }

      [Fact]
      public void SelectorKeepsMatchingAnimationsAndReportsChosenId()
      {
         using ClientTestContext context = new ClientTestContext();
         List<AnimationSelectorItem> items = new List<AnimationSelectorItem>
         {
            new AnimationSelectorItem { Id = Guid.NewGuid(), DisplayName = "!drinkwater" },
            new AnimationSelectorItem { Id = Guid.NewGuid(), DisplayName = "!pizzabox" },
            new AnimationSelectorItem { Id = Guid.NewGuid(), DisplayName = "!fingerguns" }
         };
         Guid chosen = Guid.Empty;

         var cut = context.Render<AnimationSelectorComponent>(p => p.Add(c => c.Animations, items).Add(c => c.OnSelectedAnimationChanged, id => chosen = id));
         // "ZZ" matches nothing. The later "inGER" replaces it rather than adding to it, and it
         // still matches "!fingerguns", so the filter ignores case.
         cut.Find("input").Input("ZZ");
         cut.Find("input").Input("inGER");

         // Options with empty text, such as a blank first entry, are left out of the comparison.
         string[] shown = cut.FindAll("option").Select(o => o.TextContent).Where(t => t != "").ToArray();
         Assert.Equal(new[] { "!fingerguns" }, shown);
         // Each option's value carries the animation id, so changing the select hands that Guid to
         // the callback.
         cut.Find("select").Change(cut.FindAll("option").Single(o => o.TextContent == "!fingerguns").GetAttribute("value"));
         Assert.Equal(items[2].Id, chosen);
      }
   }
}
