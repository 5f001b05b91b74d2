/*
 * Renders a horizontal progress bar with three text captions laid over it, sized and colored from
 * component parameters. Every parameter setter stores its value in a backing field and asks for a
 * re-render, and BuildRenderTree reads only those backing fields, so the output follows the latest
 * assigned values. The render first emits a style element whose progress rules embed the width, a
 * height derived from the title caption's font size, and both colors. It then emits a positioned
 * div holding an HTML progress element and three CaptionComponent children aligned left, center
 * and right across the same width.
 */
using GIFBotBlazor.Shared.Models.Visualization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace GIFBotBlazor.Client.Components
{
   public class ProgressBarComponent : ComponentBase
   {
      #region Component Properties

      /// <summary>
      /// Starts as a real instance so BuildRenderTree can read FontSize before any caption is
      /// supplied; assigning null here would make that read throw during rendering.
      /// </summary>
      private CaptionData mTitleCaptionData = new CaptionData();

      [Parameter]
      public CaptionData TitleCaptionData
      {
         get => mTitleCaptionData;
         // StateHasChanged queues a re-render so the new value reaches BuildRenderTree; every
         // setter below follows the same pattern.
         set { mTitleCaptionData = value; StateHasChanged(); }
      }

      private CaptionData mPercentageCaptionData = new CaptionData();

      [Parameter]
      public CaptionData PercentageCaptionData
      {
         get => mPercentageCaptionData;
         set { mPercentageCaptionData = value; StateHasChanged(); }
      }

      private CaptionData mTotalCaptionData = new CaptionData();

      [Parameter]
      public CaptionData TotalCaptionData
      {
         get => mTotalCaptionData;
         set { mTotalCaptionData = value; StateHasChanged(); }
      }

      /// <summary>
      /// Used until BackColor is supplied; like ProgressColor, it is written verbatim into a CSS
      /// declaration, so it must be a valid CSS color value.
      /// </summary>
      private string mBackColor = "#333333";

      [Parameter]
      public string BackColor
      {
         get => mBackColor;
         set { mBackColor = value; StateHasChanged(); }
      }

      private string mProgressColor = "#FFFFFF";

      [Parameter]
      public string ProgressColor
      {
         get => mProgressColor;
         set { mProgressColor = value; StateHasChanged(); }
      }

      /// <summary>
      /// Read against the progress element's max of 100, so 0 shows an empty bar and 100 a full
      /// one.
      /// </summary>
      private int mCurrentPercentage = 0;

      [Parameter]
      public int CurrentPercentage
      {
         get => mCurrentPercentage;
         set { mCurrentPercentage = value; StateHasChanged(); }
      }

      /// <summary>
      /// Pixel width shared by the progress style rule, the outer div and all three captions, which
      /// keeps them aligned.
      /// </summary>
      private int mWidth = 1080;

      [Parameter]
      public int Width
      {
         get => mWidth;
         set { mWidth = value; StateHasChanged(); }
      }

      #endregion

      /// <summary>
      /// The sequence numbers 0 to 38 are fixed literals because Blazor's diffing matches each call
      /// by its number across renders; new calls need fresh numbers rather than a renumbering of
      /// existing ones.
      /// </summary>
      protected override void BuildRenderTree(RenderTreeBuilder builder)
      {
         builder.OpenElement(0, "style");
         builder.AddMarkupContent(1, "@-webkit-keyframes pulse {\r\n      0% {\r\n         color: #e00000;\r\n      }\r\n\r\n      50% {\r\n         color: #FFF;\r\n      }\r\n\r\n      100% {\r\n         color: #e00000;\r\n      }\r\n   }\r\n\r\n   @-moz-keyframes pulse {\r\n      0% {\r\n         color: #e00000;\r\n      }\r\n\r\n      50% {\r\n         color: #FFF;\r\n      }\r\n\r\n      100% {\r\n         color: #e00000;\r\n      }\r\n   }\r\n\r\n   @-o-keyframes pulse {\r\n      0% {\r\n         color: #e00000;\r\n      }\r\n\r\n      50% {\r\n         color: #FFF;\r\n      }\r\n\r\n      100% {\r\n         color: #e00000;\r\n      }\r\n   }\r\n\r\n   @keyframes pulse {\r\n      0% {\r\n         color: #e00000;\r\n      }\r\n\r\n      50% {\r\n         color: #FFF;\r\n      }\r\n\r\n      100% {\r\n         color: #e00000;\r\n      }\r\n   }\r\n\r\n   .progress-text-static {\r\n      font-family: Arial, Helvetica, sans-serif;\r\n      font-size: 28px;\r\n      color: #FFFFFF;\r\n      font-weight: bold;\r\n      border: none;\r\n      background: transparent;\r\n      position: relative;\r\n      top: -55px;\r\n      left: 20px;\r\n      text-shadow: -1px 0 black, 0 1px black, 1px 0 black, 0 -1px black;\r\n   }\r\n\r\n   .progress-text-animated {\r\n      font-family: Arial, Helvetica, sans-serif;\r\n      font-size: 28px;\r\n      color: #FFFFFF;\r\n      font-weight: bold;\r\n      border: none;\r\n      background: transparent;\r\n      position: relative;\r\n      top: -87px;\r\n      left: 20px;\r\n      text-shadow: -1px 0 black, 0 1px black, 1px 0 black, 0 -1px black;\r\n      -webkit-animation: pulse 2s 300; /* Safari 4+ */\r\n      -moz-animation: pulse 2s 300; /* Fx 5+ */\r\n      -o-animation: pulse 2s 300; /* Opera 12+ */\r\n      animation: pulse 2s 300; /* IE 10+, Fx 29+ */\r\n   }\r\n\r\n   progress[value] {\r\n      -webkit-appearance: none;\r\n      appearance: none;\r\n      width: ");
         // Formats the width as pixels; the default 1080 becomes "1080px".
         builder.AddContent(2, string.Format("{0}px", mWidth));
         builder.AddMarkupContent(3, ";\r\n      height: ");
         builder.AddContent(4, string.Format("{0}px", mTitleCaptionData.FontSize + 30));
         builder.AddMarkupContent(5, ";\r\n   }\r\n\r\n   progress[value]::-webkit-progress-bar {\r\n      background-color: ");
         builder.AddContent(6, mBackColor);
         builder.AddMarkupContent(7, ";\r\n   }\r\n\r\n   progress[value]::-webkit-progress-value {\r\n      background-size: 35px 20px, 100% 100%, 100% 100%;\r\n      background: ");
         builder.AddContent(8, mProgressColor);
         builder.AddMarkupContent(9, ";\r\n   }\r\n");
         builder.CloseElement();
         builder.AddMarkupContent(10, "\r\n\r\n");
         builder.OpenElement(11, "div");
         // The outer div is relatively positioned so that the absolutely positioned container and
         // captions are placed against its corner rather than the page.
         builder.AddAttribute(12, "style", "position: relative; text-align: center; top: 0px; left: 0px; width: " + string.Format("{0}px", mWidth) + "; height: " + string.Format("{0}px", mTitleCaptionData.FontSize + 30));
         builder.OpenElement(13, "div");
         builder.AddAttribute(14, "id", "container");
         builder.AddAttribute(15, "style", "position: absolute");
         builder.AddAttribute(16, "height", string.Format("{0}px", mTitleCaptionData.FontSize + 30));
         builder.OpenElement(17, "progress");
         builder.AddAttribute(18, "id", "goal-progress");
         builder.AddAttribute(19, "max", "100");
         // Values outside 0 to 100 are clamped by the browser under the HTML progress element
         // rules, so no range check is done here.
         builder.AddAttribute(20, "value", mCurrentPercentage);
         builder.CloseElement();
         builder.CloseElement();
         builder.AddMarkupContent(21, "\r\n   ");
         // The three captions get the same PositionAbsolutely and Width values so they overlay the
         // bar's full span; only TextAlignStyle differs, placing the title left, the percentage
         // center and the total right.
         builder.OpenComponent<CaptionComponent>(22);
         builder.AddAttribute(23, "CaptionData", mTitleCaptionData);
         builder.AddAttribute(24, "PositionAbsolutely", true);
         builder.AddAttribute(25, "TextAlignStyle", "left");
         builder.AddAttribute(26, "Width", mWidth);
         builder.CloseComponent();
         builder.AddMarkupContent(27, "\r\n   ");
         builder.OpenComponent<CaptionComponent>(28);
         builder.AddAttribute(29, "CaptionData", mPercentageCaptionData);
         builder.AddAttribute(30, "PositionAbsolutely", true);
         builder.AddAttribute(31, "TextAlignStyle", "center");
         builder.AddAttribute(32, "Width", mWidth);
         builder.CloseComponent();
         builder.AddMarkupContent(33, "\r\n   ");
         builder.OpenComponent<CaptionComponent>(34);
         builder.AddAttribute(35, "CaptionData", mTotalCaptionData);
         builder.AddAttribute(36, "PositionAbsolutely", true);
         builder.AddAttribute(37, "TextAlignStyle", "right");
         builder.AddAttribute(38, "Width", mWidth);
         builder.CloseComponent();
         builder.CloseElement();
      }
   }
}
