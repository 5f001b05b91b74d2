/*
 * Builds the caption settings panel of an animation editor directly into a Blazor render tree. It
 * contains an instructions block, inputs for the caption's text, size, colors, font, weight and
 * position, and a live preview. Most inputs read from and write back to mData.Caption through
 * Value/ValueChanged pairs, while font and position are held as integer indexes into the two
 * static name arrays. Two helpers emit the repeated numeric box and radio item parts, each using a
 * fixed block of sequence numbers, so the hard-coded numbers in the tab must stay unique and must
 * not overlap those blocks.
 */
using System;
using System.Linq.Expressions;
using GIFBotBlazor.Shared;
using GIFBotBlazor.Shared.Enums;
using GIFBotBlazor.Shared.Models.Visualization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Radzen;
using Radzen.Blazor;
using Telerik.Blazor.Components;

namespace GIFBotBlazor.Client.Components
{
   public partial class AnimationComponent : ComponentBase
   {
      /// <summary>
      /// Font names shown as radio items, where an item's value is its index in this array: 0 is
      /// Arial and 2 is Impact. Reordering or inserting entries changes which font each index
      /// refers to.
      /// </summary>
      private static readonly string[] CaptionFonts = new string[]
      {
         "Arial", "Comic Sans", "Impact", "Monospace", "Aldrich", "Anton", "Barrio", "Creepster",
         "Eater", "Galada", "Ranchers", "Lobster", "Righteous", "BenchNine", "Oswald", "Ultra",
         "Frijole", "Viga", "Quantico", "Bungee", "Molle", "Sriracha", "Arsenal", "Gaegu", "VT323"
      };

      /// <summary>
      /// Position choices use the same index scheme, where 0 means Above and 1 means Below.
      /// </summary>
      private static readonly string[] CaptionLocations = new string[] { "Above", "Below" };

      /// <summary>
      /// Emits the whole tab in one pass. Each OpenElement or OpenComponent must be matched by a
      /// Close call in the same nesting order, and the sequence numbers are literals so the diffing
      /// renderer can line up frames between renders.
      /// </summary>
      private void RenderCaptionTab(RenderTreeBuilder builder)
      {
         // This outer container and the padded container opened next stay open until the two
         // CloseElement calls at the end of the method.
         builder.OpenElement(949, "div");
         builder.AddAttribute(950, "class", "container-fluid p-0 m-0 rounded");
         builder.AddAttribute(951, "style", "background-color: #1d161f");
         builder.OpenElement(952, "div");
         builder.AddAttribute(953, "class", "container-fluid p-2");
         builder.AddMarkupContent(954, "<div class=\"container-fluid text-white-50 p-0\"><p>\r\n                     You can have a caption appear alongside your animation. If you would like to have the viewer's name appear, you only need\r\n                     to use the $user tag and the viewer's name will appear there instead. If this is an animation that will be triggered by bits, tips, or donations,\r\n                     you can use the $amount tag to display the amount.\r\n                  </p>\r\n                  <p>\r\n                     Example #1: $user just threw a pie at me!\r\n                  </p>\r\n                  <p>\r\n                     Example #2: $user just cheered $amount bits!\r\n                  </p></div>\r\n               ");

         // Caption text
         builder.OpenElement(955, "div");
         builder.AddAttribute(956, "class", "mt-2");
         builder.AddMarkupContent(957, "<label for=\"uiCaption\"><b>Caption:</b></label>\r\n                  ");
         builder.AddMarkupContent(958, "<small id=\"uiCaption\" class=\"form-text text-white-50\">The caption text to appear with the animation.</small>\r\n                  ");
         builder.OpenComponent<TelerikTextBox>(959);
         builder.AddAttribute(960, "Id", "uiCaption");
         builder.AddAttribute(961, "Width", "100%");
         // OnChange hands the raw value to UpdateCaptionPreview, separately from ValueChanged,
         // which stores each new value in mData.Caption.Text.
         builder.AddAttribute(962, "OnChange", EventCallback.Factory.Create<object>(this, args => UpdateCaptionPreview(args)));
         builder.AddAttribute(963, "Value", mData.Caption.Text);
         builder.AddAttribute(964, "ValueChanged", EventCallback.Factory.Create<string>(this, value => mData.Caption.Text = value));
         // The expression identifies the bound property for the component, alongside the
         // Value/ValueChanged pair.
         builder.AddAttribute(965, "ValueExpression", (Expression<Func<string>>)(() => mData.Caption.Text));
         builder.CloseComponent();
         builder.CloseElement();
         builder.AddMarkupContent(966, "\r\n               ");

         // Font size
         builder.OpenElement(967, "div");
         builder.AddAttribute(968, "class", "form-group mt-2");
         builder.AddMarkupContent(969, "<label for=\"uiCaptionFontSize\"><b>Font Size:</b></label>\r\n                  ");
         builder.AddMarkupContent(970, "<small id=\"uiCaptionFontSize\" class=\"form-text text-white-50\">The size of the font used (bigger = better).</small>\r\n                  ");
         // The font size box accepts 18 to 100. The helper takes sequences 971 through 977, which
         // is why the next markup uses 978.
         AddNumericTextBox(builder, 971, "uiCaptionFontSize", 18, 100, mData.Caption.FontSize,
            EventCallback.Factory.Create<int>(this, value => mData.Caption.FontSize = value),
            () => mData.Caption.FontSize);
         builder.CloseElement();
         builder.AddMarkupContent(978, "\r\n               ");

         // Font color
         builder.OpenElement(979, "div");
         builder.AddAttribute(980, "class", "form-group mt-2");
         builder.AddMarkupContent(981, "<label for=\"uiCaptionFontColor\"><b>Font Color:</b></label>\r\n                  ");
         builder.AddMarkupContent(982, "<small id=\"uiCaptionFontColor\" class=\"form-text text-white-50\">The forecolor for the caption text.</small>\r\n                  ");
         builder.OpenElement(983, "input");
         builder.AddAttribute(984, "type", "color");
         builder.AddAttribute(985, "id", "uiCaptionFontColor");
         // FormatValue turns the stored color into the string the color input shows, and
         // CreateBinder parses the input's new value and writes it back, with the current color
         // given as the existing value.
         builder.AddAttribute(986, "value", BindConverter.FormatValue(mData.Caption.FontColor));
         builder.AddAttribute(987, "onchange", EventCallback.Factory.CreateBinder(this, value => mData.Caption.FontColor = value, mData.Caption.FontColor));
         // Marks the value attribute as one the browser updates through onchange, so the
         // renderer's diff accounts for the user's edit.
         builder.SetUpdatesAttributeName("value");
         builder.CloseElement();
         builder.CloseElement();
         builder.AddMarkupContent(988, "\r\n               ");

         // Stroke thickness
         builder.OpenElement(989, "div");
         builder.AddAttribute(990, "class", "form-group mt-2");
         builder.AddMarkupContent(991, "<label for=\"uiCaptionStrokeThickness\"><b>Stroke Thickness:</b></label>\r\n                  ");
         builder.AddMarkupContent(992, "<small id=\"uiCaptionStrokeThickness\" class=\"form-text text-white-50\">The width of the stroke (outline) on the caption text.</small>\r\n                  ");
         // Stroke thickness is limited to 0 through 5, with 0 allowed. Sequences 993 to 999 go to
         // the helper, so the next markup starts at 1000.
         AddNumericTextBox(builder, 993, "uiCaptionStrokeThickness", 0, 5, mData.Caption.StrokeThickness,
            EventCallback.Factory.Create<int>(this, value => mData.Caption.StrokeThickness = value),
            () => mData.Caption.StrokeThickness);
         builder.CloseElement();
         builder.AddMarkupContent(1000, "\r\n               ");

         // Stroke color
         builder.OpenElement(1001, "div");
         builder.AddAttribute(1002, "class", "form-group mt-2");
         builder.AddMarkupContent(1003, "<label for=\"uiCaptionFontStrokeColor\"><b>Stroke Color:</b></label>\r\n                  ");
         builder.AddMarkupContent(1004, "<small id=\"uiCaptionFontStrokeColor\" class=\"form-text text-white-50\">The stroke or outline color for the caption text.</small>\r\n                  ");
         builder.OpenElement(1005, "input");
         builder.AddAttribute(1006, "type", "color");
         builder.AddAttribute(1007, "id", "uiCaptionFontStrokeColor");
         builder.AddAttribute(1008, "value", BindConverter.FormatValue(mData.Caption.FontStrokeColor));
         builder.AddAttribute(1009, "onchange", EventCallback.Factory.CreateBinder(this, value => mData.Caption.FontStrokeColor = value, mData.Caption.FontStrokeColor));
         builder.SetUpdatesAttributeName("value");
         builder.CloseElement();
         builder.CloseElement();
         builder.AddMarkupContent(1010, "\r\n               ");

         // Font
         builder.OpenElement(1011, "div");
         builder.AddAttribute(1012, "class", "form-group mt-2");
         builder.AddMarkupContent(1013, "<label for=\"uiCaptionFont\"><b>Font:</b></label>\r\n                  ");
         builder.AddMarkupContent(1014, "<small id=\"uiCaptionFont\" class=\"form-text text-white-50\">What font should you use?</small>\r\n                  ");
         builder.OpenComponent<RadzenRadioButtonList<int>>(1015);
         // Change calls OnCaptionFontChange with the selected index, while ValueChanged separately
         // keeps mCaptionFontSelection in step with the list.
         builder.AddAttribute(1016, "Change", EventCallback.Factory.Create<int>(this, args => OnCaptionFontChange(args)));
         builder.AddAttribute(1017, "Orientation", Orientation.Horizontal);
         builder.AddAttribute(1018, "Value", mCaptionFontSelection);
         builder.AddAttribute(1019, "ValueChanged", EventCallback.Factory.Create<int>(this, value => mCaptionFontSelection = value));
         builder.AddAttribute(1020, "ValueExpression", (Expression<Func<int>>)(() => mCaptionFontSelection));
         // Items is a nested fragment with its own builder. With 25 fonts, its items use only
         // sequences 1022 to 1025, so the 1121 that follows does not clash.
         builder.AddAttribute(1021, "Items", (RenderFragment)(itemsBuilder => AddRadioItems(itemsBuilder, 1022, CaptionFonts)));
         builder.CloseComponent();
         builder.CloseElement();
         builder.AddMarkupContent(1121, "\r\n               ");

         // Font weight
         builder.OpenElement(1122, "div");
         builder.AddAttribute(1123, "class", "form-group mt-2");
         builder.AddMarkupContent(1124, "<label for=\"uiCaptionIsBold\"><b>Font Weight:</b></label>\r\n                  ");
         builder.AddMarkupContent(1125, "<small id=\"uiCaptionIsBold\" class=\"form-text text-white-50\">Would you like the font to be bold?</small>\r\n                  ");
         builder.OpenComponent<TelerikCheckBox<bool>>(1126);
         builder.AddAttribute(1127, "Id", "uiCaptionIsBold");
         // Bound directly to the bool on the caption, unlike font and location, which go through
         // index fields.
         builder.AddAttribute(1128, "Value", mData.Caption.IsBold);
         builder.AddAttribute(1129, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => mData.Caption.IsBold = value));
         builder.AddAttribute(1130, "ValueExpression", (Expression<Func<bool>>)(() => mData.Caption.IsBold));
         builder.CloseComponent();
         builder.AddMarkupContent(1131, "\r\n                  ");
         builder.AddMarkupContent(1132, "<label for=\"uiCaptionIsBold\">Bolded Text</label>");
         builder.CloseElement();
         builder.AddMarkupContent(1133, "\r\n               ");

         // Caption location
         builder.OpenElement(1134, "div");
         builder.AddAttribute(1135, "class", "form-group mt-2");
         builder.AddMarkupContent(1136, "<label for=\"uiCaptionLocation\"><b>Caption Location:</b></label>\r\n                  ");
         builder.AddMarkupContent(1137, "<small id=\"uiCaptionLocation\" class=\"form-text text-white-50\">Where would you like the caption to appear relative to the animation?</small>\r\n                  ");
         builder.OpenComponent<RadzenRadioButtonList<int>>(1138);
         builder.AddAttribute(1139, "Change", EventCallback.Factory.Create<int>(this, args => OnCaptionLocationChange(args)));
         builder.AddAttribute(1140, "Orientation", Orientation.Horizontal);
         builder.AddAttribute(1141, "Value", mCaptionLocationSelection);
         builder.AddAttribute(1142, "ValueChanged", EventCallback.Factory.Create<int>(this, value => mCaptionLocationSelection = value));
         builder.AddAttribute(1143, "ValueExpression", (Expression<Func<int>>)(() => mCaptionLocationSelection));
         // Location items take sequences 1145 to 1148 from the helper, below the 1152 used next.
         builder.AddAttribute(1144, "Items", (RenderFragment)(itemsBuilder => AddRadioItems(itemsBuilder, 1145, CaptionLocations)));
         builder.CloseComponent();
         builder.CloseElement();
         builder.AddMarkupContent(1152, "\r\n               ");

         // Preview
         builder.OpenElement(1153, "div");
         builder.AddAttribute(1154, "class", "mt-2");
         builder.AddMarkupContent(1155, "<label for=\"uiCaptionPreview\"><b>Preview:</b></label>\r\n                  ");
         builder.OpenElement(1156, "center");
         builder.OpenElement(1157, "div");
         builder.AddAttribute(1158, "class", "border-info");
         // Caps the preview box's width at mWidthStr, while the caption component gets
         // mData.Placement.Width as its own Width.
         builder.AddAttribute(1159, "style", string.Concat("max-width: ", mWidthStr, "; border: inset; border-color: #343434"));
         builder.OpenElement(1160, "div");
         builder.AddAttribute(1161, "class", "p-2");
         // Renders from the same mData.Caption object the inputs edit, with fixed strings for
         // Triggerer, Target and Amount, so changes written through the bindings show here on the
         // next render.
         builder.OpenComponent<CaptionComponent>(1162);
         builder.AddAttribute(1163, "CaptionData", mData.Caption);
         builder.AddAttribute(1164, "Width", mData.Placement.Width);
         builder.AddAttribute(1165, "Triggerer", "Viewer");
         builder.AddAttribute(1166, "Target", "Target");
         builder.AddAttribute(1167, "Amount", "123");
         builder.CloseComponent();
         // These four calls close, in order, the padded div, the bordered div, the center element
         // and the preview group.
         builder.CloseElement();
         builder.CloseElement();
         builder.CloseElement();
         builder.CloseElement();

         // Closes the padded container first and then the outer rounded container, matching the
         // two elements opened at the start.
         builder.CloseElement();
         builder.CloseElement();
      }

      /// <summary>
      /// This adds a Telerik integer box bound to a property. It takes the seven sequence
      /// numbers from sequence to sequence + 6. Min and max are passed through to the component,
      /// which limits the values it accepts to that range.
      /// </summary>
      private static void AddNumericTextBox(RenderTreeBuilder builder, int sequence, string id, int min, int max, int value, EventCallback<int> valueChanged, Expression<Func<int>> valueExpression)
      {
         // Attribute sequences are offsets from the caller's base, so a call at 971 fills 971 to
         // 977 whichever property is bound.
         builder.OpenComponent<TelerikNumericTextBox<int>>(sequence);
         builder.AddAttribute(sequence + 1, "Id", id);
         builder.AddAttribute(sequence + 2, "Min", min);
         builder.AddAttribute(sequence + 3, "Max", max);
         builder.AddAttribute(sequence + 4, "Value", value);
         builder.AddAttribute(sequence + 5, "ValueChanged", valueChanged);
         builder.AddAttribute(sequence + 6, "ValueExpression", valueExpression);
         builder.CloseComponent();
      }

      /// <summary>
      /// Adds one radio item per text, each valued by its array index, and an empty array emits
      /// nothing. Sequences sequence to sequence + 3 are reused on every pass, which the renderer
      /// allows for repeated content in a loop. With the two location names, it emits item Above
      /// with value 0, a whitespace markup at sequence + 3, then item Below with value 1.
      /// </summary>
      private static void AddRadioItems(RenderTreeBuilder builder, int sequence, string[] texts)
      {
         for (int i = 0; i < texts.Length; i++)
         {
            // Whitespace goes only between items and never before the first, so two items produce
            // exactly one separator.
            if (i > 0)
            {
               builder.AddMarkupContent(sequence + 3, "\r\n                        ");
            }

            builder.OpenComponent<RadzenRadioButtonListItem<int>>(sequence);
            builder.AddAttribute(sequence + 1, "Text", texts[i]);
            // The item's value is the index i rather than the text, which ties each selection
            // index to the array's order.
            builder.AddAttribute(sequence + 2, "Value", i);
            builder.CloseComponent();
         }
      }
   }
}
