/*
 * Checks the placement editor's size and position handling. A shared helper renders the component
 * at 150x75 under a comma-decimal culture and scripts the dragged position the browser would
 * report. Tests then read the component's properties, the visual's inline style scaled by 0.35,
 * the recorded JS calls and outgoing requests.
 */
using System;
using System.Globalization;
using System.Linq;
using Bunit;
using GIFBotBlazor.Client.Components;
using Shared;
using Xunit;

namespace GIFBotBlazor.Tests
{
   /// <summary>
   /// The browser script answers the visual's position as 35.7px down and 70.7px across, which is
   /// top 100 and left 200 at the default scalar of 0.35. The browser's culture writes decimals
   /// with a comma.
   /// </summary>
   public class PlacementTests
   {
      private static IRenderedComponent<PlacementComponent> Render(ClientTestContext context, Action<PlacementData> onCommit = null, Action<Tuple<int, int>> onSize = null)
      {
         // The culture is set before rendering so the component runs under de-DE while the
         // scripted positions use dots.
         CultureInfo.CurrentCulture = new CultureInfo("de-DE");
         context.JSInterop.Setup<string>("GetElementTop", "animationVisual").SetResult("35.7px");
         context.JSInterop.Setup<string>("GetElementLeft", "animationVisual").SetResult("70.7px");
         // Callbacks default to no-ops, so tests that ignore them can still render.
         return context.Render<PlacementComponent>(p => p
            .Add(c => c.Width, 150).Add(c => c.Height, 75).Add(c => c.Top, 40).Add(c => c.Left, 80)
            .Add(c => c.OnCommitCallback, onCommit ?? (_ => { }))
            .Add(c => c.OnNotifyDimensionsChanged, onSize ?? (_ => { })));
      }

      [Fact]
      public void WidthWithUniformScaleResizesHeightAndKeepsDraggedPosition()
      {
         using ClientTestContext context = new ClientTestContext();
         Tuple<int, int> reported = null;
         var cut = Render(context, onSize: size => reported = size);

         // Uniform scale keeps the 150:75 ratio, so a width of 300 gives a height of 150. The
         // visual is drawn at 300×0.35=105 by 150×0.35=52.5, and the position is read back from
         // the script instead of staying at 40/80.
         cut.Find("#uiWidthInputA").Change("300");

         Assert.Equal(Tuple.Create(300, 150), reported);
         Assert.Equal((100, 200), (cut.Instance.Top, cut.Instance.Left));
         Assert.Contains("width: 105px; height: 52.5px", cut.Find("#animationVisual").GetAttribute("style"));

         // A height of 30 keeps the 2:1 ratio, giving a width of 60, drawn at 21 by 10.5.
         cut.Find("input#uiHeightInput").Change("30");
         Assert.Equal(Tuple.Create(60, 30), reported);
         Assert.Contains("width: 21px; height: 10.5px", cut.Find("#animationVisual").GetAttribute("style"));
      }

      [Fact]
      public void WidthWithoutUniformScaleKeepsHeight()
      {
         using ClientTestContext context = new ClientTestContext();
         var cut = Render(context);

         cut.Find("#uiUniformScale").Change(false);
         // With uniform scale off, this test uses the uiWidthInput field rather than
         // uiWidthInputA.
         cut.Find("input#uiWidthInput").Change("600");

         Assert.Equal((600, 75), (cut.Instance.Width, cut.Instance.Height));
      }

      [Fact]
      public void FullScreenFillsCanvasAndTellsTheScript()
      {
         using ClientTestContext context = new ClientTestContext();
         var cut = Render(context);
         cut.Find("#uiDragBeyondBounds").Change(true);

         cut.FindAll("button").Single(b => b.TextContent == "Set Full Screen").Click();

         // Full screen fills the 1920x1080 canvas at the origin and clears the out-of-bounds flag
         // that was switched on just before.
         Assert.Equal((1920, 1080, 0, 0, false), (cut.Instance.Width, cut.Instance.Height, cut.Instance.Top, cut.Instance.Left, cut.Instance.IsOutOfBounds));
         // 1920×0.35 gives a drawn width of 672px.
         Assert.Equal("672px", cut.Find("#animationVisual").GetAttribute("style").Split("width: ")[1].Split(';')[0]);
         context.JSInterop.VerifyInvoke("SetupElementDragWithNoContainment");
         Assert.All(context.JSInterop.Invocations["SetupElementDrag"], i => Assert.Equal("animationCanvas", i.Arguments[1]));
         // Full screen sets up dragging with no containment, every SetupElementDrag call was given
         // the canvas, and the display refresh receives the scalar 0.35.
         Assert.Equal(new object[] { "animationVisual", 0.35, 0 }, context.JSInterop.VerifyInvoke("ForceUpdateDisplay").Arguments);
      }

      [Fact]
      public void MoveToTopLeftAndResetSizeGoBack()
      {
         using ClientTestContext context = new ClientTestContext();
         var cut = Render(context);
         cut.Find("#uiWidthInputA").Change("300");

         cut.FindAll("button").Single(b => b.TextContent == "Move to Top/Left").Click();
         cut.WaitForAssertion(() => context.JSInterop.VerifyInvoke("ClearElementDrag"), TimeSpan.FromSeconds(10));
         Assert.Equal((0, 0), (cut.Instance.Top, cut.Instance.Left));
         // The request writes the scalar with a dot even though the culture is de-DE.
         Assert.Contains("scalar=0.35&", context.Requests.Single().Query);
         cut.FindAll("button").Single(b => b.TextContent == "Reset Size").Click();

         // Reset returns to the starting 150x75 even after the resize to 300.
         cut.WaitForAssertion(() => Assert.Equal((150, 75), (cut.Instance.Width, cut.Instance.Height)), TimeSpan.FromSeconds(10));
      }

      [Fact]
      public void CommitSendsSizeAndBrowserPosition()
      {
         using ClientTestContext context = new ClientTestContext();
         PlacementData committed = null;
         var cut = Render(context, onCommit: data => committed = data);

         cut.FindAll("button").Single(b => b.TextContent == "Next Step").Click();

         // Commit sends the current size together with the position the script reports, not the
         // starting 40/80.
         Assert.Equal((150, 75, 100, 200, false), (committed.Width, committed.Height, committed.Top, committed.Left, committed.IsOutOfBounds));
      }
   }
}
