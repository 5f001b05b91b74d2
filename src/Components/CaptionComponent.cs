/*
 * Renders one caption as a styled div, either absolutely positioned and vertically centered over
 * its container or in normal flow with a maximum width. Every parameter setter except
 * PositionAbsolutely and TextAlignStyle calls UpdateCaptionData. That method rebuilds the display
 * text and all CSS strings from the current property values and requests a render, so the final
 * result does not depend on the order in which Blazor assigns parameters. BuildRenderTree only
 * reads those precomputed fields.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using GIFBotBlazor.Shared.Models.Visualization;

namespace GIFBotBlazor.Client.Components
{
   public class CaptionComponent : ComponentBase
   {
      protected override void BuildRenderTree(RenderTreeBuilder builder)
      {
         // In absolute mode, top 50% plus translateY(-50%) centers the caption vertically, and the
         // fixed width (not max-width) gives text-align a box to align within.
         if (PositionAbsolutely)
         {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "style", $"position: absolute; top: 50%; transform: translateY(-50%); z-index: 10000000000000; padding-left: 5px; padding-right: 5px; font-size: {mCaptionFontSize}; text-align: {mTextAlignStyle}; width: {mWidthStr}; font-family: {mCaptionFontFamily.Replace('_', ' ')}; font-weight: {mCaptionWeight}; -webkit-text-fill-color: {mCaptionFontColor}; -webkit-text-stroke-width: {mCaptionStrokeThickness}; -webkit-text-stroke-color: {mCaptionFontStrokeColor};");
            builder.AddContent(2, mCaption);
            builder.CloseElement();
            return;
         }

         builder.OpenElement(3, "div");
         // Underscores in the family name turn into spaces in both branches so enum names resolve
         // to real font names.
         builder.AddAttribute(4, "style", $"font-size: {mCaptionFontSize}; text-align: {mTextAlignStyle}; max-width: {mWidthStr}; font-family: {mCaptionFontFamily.Replace('_', ' ')}; font-weight: {mCaptionWeight}; -webkit-text-fill-color: {mCaptionFontColor}; -webkit-text-stroke-width: {mCaptionStrokeThickness}; -webkit-text-stroke-color: {mCaptionFontStrokeColor};");
         builder.AddContent(5, mCaption);
         builder.CloseElement();
      }

      [Parameter]
      public bool PositionAbsolutely { get; set; }
      [Parameter]
      public CaptionData CaptionData
      {
         get
         {
            return mCaptionData;
         }
         set
         {
            mCaptionData = value;
            UpdateCaptionData();
         }
      }

      [Parameter]
      public string TextAlignStyle
      {
         get
         {
            return mTextAlignStyle;
         }
         set
         {
            mTextAlignStyle = value;
            StateHasChanged();
         }
      }

      [Parameter]
      public string OverrideCaptionText
      {
         get
         {
            return mOverrideCaptionText;
         }
         set
         {
            mOverrideCaptionText = value;
            UpdateCaptionData();
         }
      }

      [Parameter]
      public int Width
      {
         get
         {
            return mWidth;
         }
         set
         {
            mWidth = value;
            UpdateCaptionData();
         }
      }
      [Parameter]
      public string Triggerer
      {
         get
         {
            return mTriggerer;
         }
         set
         {
            mTriggerer = value;
            UpdateCaptionData();
         }
      }
      [Parameter]
      public string Target
      {
         get
         {
            return mTarget;
         }
         set
         {
            mTarget = value;
            UpdateCaptionData();
         }
      }
      [Parameter]
      public string Amount
      {
         get
         {
            return mAmount;
         }
         set
         {
            mAmount = value;
            UpdateCaptionData();
         }
      }

      /// <summary>
      /// Starts from CaptionData.Text, or from the override when that is non-empty, then
      /// substitutes placeholders in the result, so override text also gets $user, $target and
      /// $amount filled in. For example, text "$user gave $amount" with Triggerer "viewer1" and
      /// Amount "500" becomes "viewer1 gave 500"; an empty triggerer, target or amount leaves its
      /// placeholder untouched.
      /// </summary>
      private void UpdateCaptionData()
      {
         mCaption = CaptionData.Text;
         if (!string.IsNullOrEmpty(OverrideCaptionText))
         {
            mCaption = OverrideCaptionText;
         }

         if (!string.IsNullOrEmpty(Triggerer))
         {
            mCaption = mCaption.Replace("$user", Triggerer);
         }

         if (!string.IsNullOrEmpty(Target))
         {
            mCaption = mCaption.Replace("$target", Target);
         }

         if (!string.IsNullOrEmpty(Amount))
         {
            mCaption = mCaption.Replace("$amount", Amount);
         }

         // Numeric sizes become CSS pixel strings, e.g. FontSize 32 gives "32px" and the default
         // Width of 700 gives "700px".
         mCaptionFontSize = string.Format("{0}px", CaptionData.FontSize);
         mCaptionFontColor = CaptionData.FontColor;
         mCaptionFontStrokeColor = CaptionData.FontStrokeColor;
         mCaptionStrokeThickness = string.Format("{0}px", CaptionData.StrokeThickness);
         mWidthStr = string.Format("{0}px", Width);

         mCaptionWeight = "normal";
         if (CaptionData.IsBold)
         {
            mCaptionWeight = "bold";
         }

         // The four named cases get quoted CSS font stacks with fallbacks; any other enum value
         // uses its own name as the family, relying on the render-time underscore replacement for
         // multi-word names.
         switch (CaptionData.FontFamily)
         {
            case FontFamily.Arial:
               mCaptionFontFamily = "Arial, helvetica, sans-serif";
               break;
            case FontFamily.ComicSansMS:
               mCaptionFontFamily = "\"Comic Sans MS\", cursive, sans-serif";
               break;
            case FontFamily.Impact:
               mCaptionFontFamily = "Impact, Charcoal, sans-serif";
               break;
            case FontFamily.MonoSpace:
               mCaptionFontFamily = "\"Courier New\", Courier, monospace";
               break;
            default:
               mCaptionFontFamily = Enum.GetName(typeof(FontFamily), CaptionData.FontFamily);
               break;
         }

         // Requesting a render here covers every setter that calls this method, so those setters
         // need no StateHasChanged of their own.
         StateHasChanged();
      }

      /// <summary>
      /// These defaults let the component render before any parameter arrives: empty caption, 700
      /// pixels wide, centered text and normal weight.
      /// </summary>
      private CaptionData mCaptionData = new CaptionData();
      private string mOverrideCaptionText = string.Empty;
      private int mWidth = 700;
      private string mTriggerer = string.Empty;
      private string mTarget = string.Empty;
      private string mAmount = string.Empty;
      private string mTextAlignStyle = "center";
      private string mCaption = string.Empty;
      private string mCaptionFontSize = string.Empty;
      private string mCaptionFontFamily = string.Empty;
      private string mCaptionFontColor = string.Empty;
      private string mCaptionWeight = "normal";
      private string mCaptionFontStrokeColor = string.Empty;
      private string mCaptionStrokeThickness = string.Empty;
      private string mWidthStr = "700px";
   }
}
