/*
 * Renders a placement editor: a scaled-down grid canvas holding a draggable block that stands for
 * a visual, a toolbar to fill the canvas, move the block to the corner or restore its size, and
 * slider and number inputs for width and height. Real pixel sizes arrive as parameters and are
 * multiplied by Scalar into CSS strings by UpdateUI and UpdatePositioningStrings, while dragging
 * is handed to script functions through IJSRuntime once the elements exist. Size changes read the
 * element's current position back from the page, divide it by Scalar to get real coordinates, can
 * scale the other dimension by the same fraction, and report the new size through
 * OnNotifyDimensionsChanged. Committing reads the position again and passes a PlacementData to
 * OnCommitCallback. Parameter setters refresh the UI or call script only when a value actually
 * changes.
 */
using GIFBotBlazor.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Shared;
using System;
using System.Globalization;
using System.Linq.Expressions;
using System.Net.Http;
using System.Threading.Tasks;
using static GIFBotBlazor.Shared.AnimationEnums;
using Telerik.Blazor.Components;
using Microsoft.CSharp;

namespace GIFBotBlazor.Client.Components
{
   /// <summary>
   /// Derives from ComponentBase and writes its markup by hand in BuildRenderTree, so all element
   /// structure and sequence numbers live in this class.
   /// </summary>
   public class PlacementComponent : ComponentBase
   {
      #region Injected Services

      /// <summary>
      /// Used only by ResetPosition, to send the reset position to a local endpoint.
      /// </summary>
      [Inject]
      private HttpClient Http { get; set; }

      /// <summary>
      /// Carries every drag setup, position read and display refresh; the script functions it names
      /// must be loaded on the page, because they are first called once the first render completes.
      /// </summary>
      [Inject]
      private IJSRuntime JSRuntime { get; set; }

      #endregion

      #region Local Variables

      /// <summary>
      /// When true, changing one dimension scales the other by the same fraction; the "Use Uniform
      /// Scale" checkbox writes this field directly.
      /// </summary>
      private bool mUseUniformScale = true;

      /// <summary>
      /// Real, unscaled size of the visual in canvas pixels; these defaults hold until the parent
      /// passes Width and Height.
      /// </summary>
      private int mWidth = 150;
      private int mHeight = 75;
      /// <summary>
      /// Real canvas size, multiplied by Scalar to size the on-screen canvas; with Scalar 0.5, 1920
      /// becomes 960px.
      /// </summary>
      private int mCanvasWidthInt = 1920;
      private int mCanvasHeightInt = 1080;

      private bool mIsDisplayTestMode = false;
      private bool mIsOutOfBounds = false;

      /// <summary>
      /// CSS width and height of the canvas element, built by UpdateUI and empty before its first
      /// call.
      /// </summary>
      private string mCanvasWidth = String.Empty;
      private string mCanvasHeight = String.Empty;

      /// <summary>
      /// Real top and left of the visual, set by the toolbar buttons and by size changes, which
      /// read them back from the element.
      /// </summary>
      private int mTop = 0;
      private int mLeft = 0;

      /// <summary>
      /// CSS values for the visual element, scaled by Scalar and written with a dot as the decimal
      /// separator.
      /// </summary>
      private string mWidthString = String.Empty;
      private string mHeightString = String.Empty;
      private string mTopString = String.Empty;
      private string mLeftString = String.Empty;

      /// <summary>
      /// Values shown in the slider and numeric boxes, kept apart from Width and Height so a box
      /// can update its displayed value through ValueChanged without running the resize logic,
      /// which waits for OnChange.
      /// </summary>
      private int mFormWidth = 200;
      private int mFormHeight = 100;

      /// <summary>
      /// First size and position that came through the setters, null until then; ResetDimensions
      /// restores Width and Height from these.
      /// </summary>
      private int? mOriginalWidth = null;
      private int? mOriginalHeight = null;
      private int? mOriginalTop = null;
      private int? mOriginalLeft = null;

      #endregion

      #region Parameters

      /// <summary>
      /// The width of the canvas. This is expected to be the same as the
      /// capture target width being used for the video output.
      /// </summary>
      [Parameter] public int CanvasWidth
      {
         get => mCanvasWidthInt;
         set
         {
            // Blazor assigns parameters again whenever the parent renders, so equal values are
            // ignored and only a real change rebuilds the strings and rerenders.
            if (mCanvasWidthInt != value)
            {
               mCanvasWidthInt = value;
               UpdateUI();
            }
         }
      }

      /// <summary>
      /// The height of the canvas. This is expected to be the same as the
      /// capture target height being used for the video output.
      /// </summary>
      [Parameter] public int CanvasHeight
      {
         get => mCanvasHeightInt;
         set
         {
            if (mCanvasHeightInt != value)
            {
               mCanvasHeightInt = value;
               UpdateUI();
            }
         }
      }

      /// <summary>
      /// The width of the visual.
      /// </summary>
      [Parameter] public int Width
      {
         get => mWidth;
         set
         {
            // The first value assigned becomes the size that "Reset Size" restores, even when it
            // equals the default of 150.
            if (!mOriginalWidth.HasValue)
            {
               mOriginalWidth = value;
            }
            if (mWidth != value)
            {
               mWidth = value;
               UpdateUI();
            }
         }
      }

      /// <summary>
      /// The height of the visual.
      /// </summary>
      [Parameter] public int Height
      {
         get => mHeight;
         set
         {
            // Same first-value capture as Width, read by ResetDimensions.
            if (!mOriginalHeight.HasValue)
            {
               mOriginalHeight = value;
            }
            if (mHeight != value)
            {
               mHeight = value;
               UpdateUI();
            }
         }
      }

      /// <summary>
      /// The vertical position of the visual.
      /// </summary>
      [Parameter] public int Top
      {
         get => mTop;
         set
         {
            if (mTop != value)
            {
               mTop = value;
               // This check sits inside the change test, so when the parent starts at 0 the value
               // equals the field default, nothing is recorded, and the first non-zero Top becomes
               // the original instead.
               if (!mOriginalTop.HasValue)
               {
                  mOriginalTop = mTop;
                  Console.WriteLine($"Top = {mTop}, OriginalTop = {mOriginalTop.Value}");
               }
               UpdateUI();
            }
         }
      }

      /// <summary>
      /// The horizontal position of the visual.
      /// </summary>
      [Parameter] public int Left
      {
         get => mLeft;
         set
         {
            if (mLeft != value)
            {
               mLeft = value;
               // Same capture as Top: an initial 0 is not recorded, and the first non-zero Left
               // is.
               if (!mOriginalLeft.HasValue)
               {
                  mOriginalLeft = mLeft;
                  Console.WriteLine($"Left = {mLeft}, OriginalLeft = {mOriginalLeft.Value}");
               }
               UpdateUI();
            }
         }
      }

      /// <summary>
      /// When true, the visual will continue to be displayed on the canvas after
      /// the user moves off of the placement page. It will no longer be draggable.
      /// </summary>
      [Parameter] public bool IsDisplayTestMode
      {
         get => mIsDisplayTestMode;
         set
         {
            // A flip reports the new flag and the current dimensions to the parent through
            // ToggleDisplayMode.
            if (mIsDisplayTestMode != value)
            {
               mIsDisplayTestMode = value;
               ToggleDisplayMode();
            }
         }
      }

      /// <summary>
      /// When true, the visual can be dragged outside of the container bounds.
      /// This can cause potential issues and usually its easier/safer to resize the
      /// visual to fit if it starts out of bounds.
      /// </summary>
      [Parameter] public bool IsOutOfBounds
      {
         get => mIsOutOfBounds;
         set
         {
            // A flip reruns the script drag setup, with or without containment in the canvas,
            // through DragBeyondBoundsChanged.
            if (mIsOutOfBounds != value)
            {
               mIsOutOfBounds = value;
               DragBeyondBoundsChanged();
            }
         }
      }

      /// <summary>
      /// When true, the button to commit changes will be visible.
      /// This can give us better styling control when embedding the placement
      /// component in other components as well.
      /// </summary>
      [Parameter] public bool ShowCommitButton { get; set; } = true;

      /// <summary>
      /// The text to display in the commit button.
      /// </summary>
      [Parameter] public string CommitButtonText { get; set; } = "Next Step";

      /// <summary>
      /// The DataEdit type - e.g. jumbotron, ticker, messages, chat history, etc.
      /// </summary>
      [Parameter] public UpdateVisualType DataEditType { get; set; }

      /// <summary>
      /// Delegate triggered by the commit button. Allows us to decouple this component
      /// from specific implementations for each data type for greater re-usability.
      /// </summary>
      [Parameter] public EventCallback<PlacementData> OnCommitCallback { get; set; }

      /// <summary>
      /// Callback to notify the parent component that the IsDisplayTestMode property has changed.
      /// </summary>
      [Parameter] public EventCallback<bool> OnDisplayTestModeChanged { get; set; }

      /// <summary>
      /// Callback to notify the parent component if dimensions have chagned.
      /// Can be used to notify other components that may need to update what they display/
      /// layout based on size.
      /// </summary>
      [Parameter] public EventCallback<Tuple<int, int>> OnNotifyDimensionsChanged { get; set; }

      /// <summary>
      /// The scalar to use for visualizing in this compnoent.
      /// Default = 0.35 which allows for a good sized drag visualizer.
      /// </summary>
      [Parameter] public double Scalar { get; set; } = 0.35;

      #endregion

      /// <summary>
      /// Blazor's diff matches frames by their sequence numbers, so each number is tied to one
      /// place in this code; the numbers inside the ShowCommitButton block are reserved whether or
      /// not it renders. The tree is a toolbar of three buttons, the canvas holding the visual,
      /// then a row with the form, the optional commit button and the overlay checkbox.
      /// </summary>
      protected override void BuildRenderTree(RenderTreeBuilder builder)
      {
         builder.OpenElement(0, "div");
         builder.AddAttribute(1, "class", "border border-dark");
         builder.OpenElement(2, "center");

         builder.OpenElement(3, "nav");
         builder.AddAttribute(4, "class", "navbar navbar-expand-sm mb-3");
         builder.AddAttribute(5, "style", "background-color:#1f0c24");
         builder.OpenElement(6, "ul");
         builder.AddAttribute(7, "class", "navbar-nav");

         builder.OpenElement(8, "li");
         builder.AddAttribute(9, "class", "nav-item");
         builder.OpenElement(10, "button");
         builder.AddAttribute(11, "class", "btn btn-secondary nav-item p-1 mr-3");
         // Each button wraps an async handler in an EventCallback, so Blazor rerenders again once
         // the handler's Task completes.
         builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SetFullScreen));
         builder.AddAttribute(13, "style", "background-color: #5c4872");
         builder.AddContent(14, "Set Full Screen");
         builder.CloseElement();
         builder.CloseElement();

         builder.OpenElement(15, "li");
         builder.AddAttribute(16, "class", "nav-item");
         builder.OpenElement(17, "button");
         builder.AddAttribute(18, "class", "btn btn-secondary nav-item p-1 mr-3");
         builder.AddAttribute(19, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ResetPosition));
         builder.AddAttribute(20, "style", "background-color: #5c4872");
         builder.AddContent(21, "Move to Top/Left");
         builder.CloseElement();
         builder.CloseElement();

         builder.OpenElement(22, "li");
         builder.AddAttribute(23, "class", "nav-item");
         builder.OpenElement(24, "button");
         builder.AddAttribute(25, "class", "btn btn-secondary nav-item p-1 mr-3");
         builder.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ResetDimensions));
         builder.AddAttribute(27, "style", "background-color: #5c4872");
         builder.AddContent(28, "Reset Size");
         builder.CloseElement();
         builder.CloseElement();

         builder.CloseElement();
         builder.CloseElement();

         // The ids animationCanvas and animationVisual are the names passed to every script call
         // below; renaming one here means changing those calls too.
         builder.OpenElement(29, "div");
         builder.AddAttribute(30, "id", "animationCanvas");
         // The background gradients draw 24px grid lines whatever the Scalar, so the grid does not
         // mark real pixel units.
         builder.AddAttribute(31, "style", $"width: {mCanvasWidth}; height: {mCanvasHeight}; background-color: #dedede; top: 0px; left: 0px; position: relative; background-size: 24px 24px; background-image: linear-gradient(to right, lightgrey 1px, transparent 1px), linear-gradient(to bottom, lightgrey 1px, transparent 1px)");
         builder.OpenElement(32, "div");
         builder.AddAttribute(33, "id", "animationVisual");
         // Absolute positioning inside the relatively positioned canvas makes top and left count
         // from the canvas corner in scaled pixels, which is what GetVisualPosition reads and
         // divides by Scalar.
         builder.AddAttribute(34, "style", $"width: {mWidthString}; height: {mHeightString}; top: {mTopString}; left: {mLeftString}; background-color: #45356f; position: absolute; cursor: move");
         builder.CloseElement();
         builder.CloseElement();

         builder.OpenElement(35, "center");
         builder.OpenElement(36, "div");
         builder.AddAttribute(37, "class", "container text-right p-3");
         builder.AddAttribute(38, "style", "width: 700px");
         builder.OpenElement(39, "div");
         builder.AddAttribute(40, "class", "row");

         builder.OpenComponent<EditForm>(41);
         // EditForm needs a Model or an EditContext; this component serves as the model, and the
         // ChildContent lambda ignores its context and renders BuildEditFormContent.
         builder.AddAttribute(42, "Model", this);
         builder.AddAttribute(43, "ChildContent", (RenderFragment<EditContext>)(context => BuildEditFormContent));
         builder.CloseComponent();

         // Parents that set ShowCommitButton to false can still obtain the same data through
         // GetCurrentPositionData.
         if (ShowCommitButton)
         {
            builder.OpenElement(44, "div");
            builder.AddAttribute(45, "class", "col-sm");
            builder.AddAttribute(46, "style", "width: 300px");
            builder.OpenElement(47, "button");
            builder.AddAttribute(48, "class", "btn btn-primary p-1 mr-3");
            builder.AddAttribute(49, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CommitChanges));
            builder.AddAttribute(50, "style", "background-color: #5c4872; width: auto");
            builder.AddContent(51, CommitButtonText);
            builder.CloseElement();
            builder.CloseElement();
         }

         builder.OpenElement(52, "div");
         builder.AddAttribute(53, "class", "form-group form-check");
         builder.OpenElement(54, "label");
         builder.AddAttribute(55, "class", "form-check-label");
         builder.OpenComponent<TelerikCheckBox<bool>>(56);
         builder.AddAttribute(57, "Id", "uiDisplayTestMode");
         builder.AddAttribute(58, "Value", IsDisplayTestMode);
         // The checkbox writes through the IsDisplayTestMode property rather than its field, so
         // the setter's parent notification runs.
         builder.AddAttribute(59, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => IsDisplayTestMode = value));
         builder.AddAttribute(60, "ValueExpression", (Expression<Func<bool>>)(() => IsDisplayTestMode));
         builder.CloseComponent();
         builder.AddContent(61, " Show Visual in Overlay");
         builder.CloseElement();
         builder.CloseElement();

         builder.CloseElement();
         builder.CloseElement();
         builder.CloseElement();
         builder.CloseElement();
         builder.CloseElement();
      }

      /// <summary>
      /// Renders the width and height controls and the two option checkboxes. It is its own render
      /// fragment inside the EditForm, so its sequence numbers start again at 0 without clashing
      /// with BuildRenderTree.
      /// </summary>
      private void BuildEditFormContent(RenderTreeBuilder builder)
      {
         builder.OpenElement(0, "div");
         builder.AddAttribute(1, "class", "col-sm text-left");
         builder.AddAttribute(2, "style", "width: 400px");
         builder.OpenElement(3, "div");
         builder.AddAttribute(4, "class", "row");

         // Width
         builder.OpenElement(5, "div");
         builder.AddAttribute(6, "class", "col");
         builder.OpenElement(7, "div");
         builder.AddAttribute(8, "class", "form-group");
         builder.OpenElement(9, "div");
         builder.AddAttribute(10, "class", "slidecontainer");
         builder.AddMarkupContent(11, "<label for=\"uiWidthInput\">Width:</label>");
         builder.OpenElement(12, "input");
         builder.AddAttribute(13, "type", "range");
         builder.AddAttribute(14, "class", "slider");
         builder.AddAttribute(15, "min", "1");
         // The slider ranges from 1 to the real canvas width; its onchange passes the value as
         // text in ChangeEventArgs, which OnWidthChanged parses.
         builder.AddAttribute(16, "max", CanvasWidth);
         builder.AddAttribute(17, "value", mFormWidth);
         builder.AddAttribute(18, "id", "uiWidthInputA");
         builder.AddAttribute(19, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, args => OnWidthChanged(args)));
         builder.CloseElement();
         builder.OpenComponent<DataAnnotationsValidator>(20);
         builder.CloseComponent();
         builder.OpenComponent<ValidationSummary>(21);
         builder.CloseComponent();
         builder.OpenComponent<TelerikNumericTextBox<int>>(22);
         builder.AddAttribute(23, "Id", "uiWidthInput");
         builder.AddAttribute(24, "Width", "100%");
         builder.AddAttribute(25, "Min", 1);
         builder.AddAttribute(26, "Max", CanvasWidth);
         // The numeric box's OnChange hands over its value as an object rather than
         // ChangeEventArgs, so OnWidthChanged handles both shapes.
         builder.AddAttribute(27, "OnChange", EventCallback.Factory.Create<object>(this, args => OnWidthChanged(args)));
         builder.AddAttribute(28, "Value", mFormWidth);
         // Only the displayed value follows each edit here; the resize itself runs from OnChange.
         builder.AddAttribute(29, "ValueChanged", EventCallback.Factory.Create<int>(this, value => mFormWidth = value));
         builder.AddAttribute(30, "ValueExpression", (Expression<Func<int>>)(() => mFormWidth));
         builder.CloseComponent();
         builder.CloseElement();
         builder.CloseElement();
         builder.CloseElement();

         // Height
         builder.OpenElement(31, "div");
         builder.AddAttribute(32, "class", "col");
         builder.OpenElement(33, "div");
         builder.AddAttribute(34, "class", "form-group");
         builder.OpenElement(35, "div");
         builder.AddAttribute(36, "class", "slidecontainer");
         builder.AddMarkupContent(37, "<label for=\"uiHeightInput\">Height:</label>");
         builder.OpenElement(38, "input");
         builder.AddAttribute(39, "type", "range");
         builder.AddAttribute(40, "class", "slider");
         builder.AddAttribute(41, "min", "1");
         // Same pairing as width: the slider's max is the real canvas height, and both controls
         // lead to OnHeightChanged.
         builder.AddAttribute(42, "max", CanvasHeight);
         builder.AddAttribute(43, "value", mFormHeight);
         builder.AddAttribute(44, "id", "uiHeightInputA");
         builder.AddAttribute(45, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, args => OnHeightChanged(args)));
         builder.CloseElement();
         builder.OpenComponent<DataAnnotationsValidator>(46);
         builder.CloseComponent();
         builder.OpenComponent<ValidationSummary>(47);
         builder.CloseComponent();
         builder.OpenComponent<TelerikNumericTextBox<int>>(48);
         builder.AddAttribute(49, "Id", "uiHeightInput");
         builder.AddAttribute(50, "Width", "100%");
         builder.AddAttribute(51, "Min", 1);
         builder.AddAttribute(52, "Max", CanvasHeight);
         builder.AddAttribute(53, "OnChange", EventCallback.Factory.Create<object>(this, args => OnHeightChanged(args)));
         builder.AddAttribute(54, "Value", mFormHeight);
         builder.AddAttribute(55, "ValueChanged", EventCallback.Factory.Create<int>(this, value => mFormHeight = value));
         builder.AddAttribute(56, "ValueExpression", (Expression<Func<int>>)(() => mFormHeight));
         builder.CloseComponent();
         builder.CloseElement();
         builder.CloseElement();

         builder.OpenElement(57, "div");
         builder.AddAttribute(58, "class", "form-group form-check");
         builder.OpenElement(59, "label");
         builder.AddAttribute(60, "class", "form-check-label");
         builder.OpenComponent<TelerikCheckBox<bool>>(61);
         builder.AddAttribute(62, "Id", "uiUniformScale");
         builder.AddAttribute(63, "Value", mUseUniformScale);
         // Writing the field has no side effect; the next width or height change reads it.
         builder.AddAttribute(64, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => mUseUniformScale = value));
         builder.AddAttribute(65, "ValueExpression", (Expression<Func<bool>>)(() => mUseUniformScale));
         builder.CloseComponent();
         builder.AddContent(66, " Use Uniform Scale");
         builder.CloseElement();
         builder.CloseElement();
         builder.CloseElement();

         builder.CloseElement();

         // Drag beyond bounds
         builder.OpenElement(67, "div");
         builder.AddAttribute(68, "class", "row");
         builder.OpenElement(69, "div");
         builder.AddAttribute(70, "class", "col");
         builder.OpenElement(71, "div");
         builder.AddAttribute(72, "class", "form-group form-check");
         builder.OpenElement(73, "label");
         builder.AddAttribute(74, "class", "form-check-label");
         builder.OpenComponent<TelerikCheckBox<bool>>(75);
         builder.AddAttribute(76, "Id", "uiDragBeyondBounds");
         builder.AddAttribute(77, "Value", IsOutOfBounds);
         // Goes through the IsOutOfBounds property so its setter reconfigures dragging.
         builder.AddAttribute(78, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => IsOutOfBounds = value));
         builder.AddAttribute(79, "ValueExpression", (Expression<Func<bool>>)(() => IsOutOfBounds));
         builder.CloseComponent();
         builder.AddContent(80, " Drag Outside of the Container Bounds (warning: can get funky)");
         builder.CloseElement();
         builder.CloseElement();
         builder.CloseElement();
         builder.CloseElement();

         builder.CloseElement();
      }

      /// <summary>
      /// When every parameter arrives equal to its field default, no setter calls UpdateUI, so this
      /// call is what first fills the style strings.
      /// </summary>
      protected override void OnInitialized()
      {
         UpdateUI();
      }

      /// <summary>
      /// Rebuilds the canvas size strings, copies Width and Height into the form values, rebuilds
      /// the visual's strings and queues a render; with Scalar 0.5 and CanvasHeight 1080,
      /// mCanvasHeight becomes 540px.
      /// </summary>
      protected void UpdateUI()
      {
         mCanvasWidth = $"{CanvasWidth * Scalar}px";
         mCanvasHeight = $"{CanvasHeight * Scalar}px";
         mFormWidth = Width;
         mFormHeight = Height;

         UpdatePositioningStrings();

         StateHasChanged();
      }

      protected override async Task OnAfterRenderAsync(bool firstRender)
      {
         await base.OnAfterRenderAsync(firstRender);

         // Script can only reach the elements after they exist on the page, so the first drag
         // setup waits for the first completed render and runs just once.
         if (firstRender)
         {
            Console.WriteLine($"OnAfterRenderAsync first render, call SetupElementDrag");
            await JSRuntime.InvokeVoidAsync("SetupElementDrag", "animationVisual", "animationCanvas", Scalar, (int)DataEditType);
         }
      }

      /// <summary>
      /// Toggle display mode. In display mode, the visual will be drawn on the stream,
      /// but will not be able to be dragged. This is so the user can test the placement
      /// (and sizing) prior to committing changes. This is especially useful for the
      /// ticker, as they may want the ticker to react to their speed settings so they
      /// can see the actual scrolling.
      /// </summary>
      public async Task ToggleDisplayMode()
      {
         // Sends the flag first, then the current Width and Height.
         await OnDisplayTestModeChanged.InvokeAsync(mIsDisplayTestMode);
         await OnNotifyDimensionsChanged.InvokeAsync(new Tuple<int, int>(Width, Height));
      }

      /// <summary>
      /// Reads the element's current position and stores it as real Top and Left, parses the new
      /// width, then resizes and notifies. With uniform scale on, Width 200 changing to 300 gives a
      /// fraction of 100 / 200 = 0.5, so Height 100 grows by Ceiling(50) to 150.
      /// </summary>
      public async Task OnWidthChanged(object value)
      {
         // Grab the current top/left in case we have to reposition
         var position = await GetVisualPosition();
         // The block may have been dragged since the last render, so its on-page position is
         // converted back to real units; with Scalar 0.5, a top of 100px gives Top 200, truncated
         // toward zero.
         Top = (int)(position.Item1 / Scalar);
         mTopString = $"{position.Item1}px";

         Left = (int)(position.Item2 / Scalar);
         mLeftString = $"{position.Item2}px";

         int newWidth = 0;
         var changeArgs = value as ChangeEventArgs;
         if (changeArgs != null)
         {
            newWidth = Int32.Parse(changeArgs.Value.ToString());
         }
         else
         {
            // The numeric box delivers a boxed value whose type is only known at run time; the
            // dynamic cast converts it to int.
            newWidth = (int)(dynamic)value;
         }

         // The fraction is measured against the old width, so it is taken before Width is
         // overwritten.
         double deltaToMatch = (double)Math.Abs(Width - newWidth) / Width;

         bool grewLarger = false;
         if (newWidth > Width)
         {
            grewLarger = true;
         }

         // The Width setter also runs UpdateUI, which resets every style string and the form
         // values from the current fields before the lines below refine them.
         Width = newWidth;
         mFormWidth = newWidth;

         // Interpolation uses the current culture, which may write a decimal comma such as 52,5px;
         // swapping in a dot keeps the value valid CSS.
         mWidthString = $"{Width * Scalar}px".Replace(",", ".");

         if (mUseUniformScale)
         {
            if (grewLarger)
            {
               // Ceiling rounds the step up, so any growth adds at least 1 to Height.
               Height += (int)Math.Ceiling(Height * deltaToMatch);
            }
            else
            {
               // Shrinking takes the same fraction off. Because the step is rounded up, a large
               // drop would take Height to 0 or below (width 150 to 1), so it stops at 1.
               Height = Math.Max(1, Height - (int)Math.Ceiling(Height * deltaToMatch));
            }

            mFormHeight = Height;
            mHeightString = $"{Height * Scalar}px".Replace(",", ".");
         }

         // The parent is told once, after both dimensions have settled.
         await OnNotifyDimensionsChanged.InvokeAsync(new Tuple<int, int>(Width, Height));

         StateHasChanged();
      }

      /// <summary>
      /// Mirrors OnWidthChanged with the roles swapped: with uniform scale on, Height 100 dropping
      /// to 50 gives a fraction of 0.5, so Width 200 shrinks by Ceiling(100) to 100.
      /// </summary>
      public async Task OnHeightChanged(object value)
      {
         // Grab the current top/left in case we have to reposition
         var position = await GetVisualPosition();
         Top = (int)(position.Item1 / Scalar);
         mTopString = $"{position.Item1}px";

         Left = (int)(position.Item2 / Scalar);
         mLeftString = $"{position.Item2}px";

         int newHeight = 0;
         var changeArgs = value as ChangeEventArgs;
         if (changeArgs != null)
         {
            newHeight = Int32.Parse(changeArgs.Value.ToString());
         }
         else
         {
            newHeight = (int)(dynamic)value;
         }

         // Taken before Height is overwritten, so the fraction is measured against the old height.
         double deltaToMatch = (double)Math.Abs(Height - newHeight) / Height;

         bool grewLarger = false;
         if (newHeight > Height)
         {
            grewLarger = true;
         }

         Height = newHeight;
         mFormHeight = newHeight;

         mHeightString = $"{Height * Scalar}px".Replace(",", ".");

         if (mUseUniformScale)
         {
            if (grewLarger)
            {
               Width += (int)Math.Ceiling(Width * deltaToMatch);
            }
            else
            {
               // Because the step is rounded up, a large drop could take Width to 0 or below, so
               // it stops at 1, the inputs' minimum.
               Width = Math.Max(1, Width - (int)Math.Ceiling(Width * deltaToMatch));
            }
            mFormWidth = Width;
            mWidthString = $"{Width * Scalar}px".Replace(",", ".");
         }

         // The parent receives the final pair after both dimensions have settled.
         await OnNotifyDimensionsChanged.InvokeAsync(new Tuple<int, int>(Width, Height));

         StateHasChanged();
      }

      /// <summary>
      /// Reads the visual's top and left through script as strings such as "12.5px", strips the
      /// unit and parses them. A missing, empty or unparsable value becomes 0, because TryParse
      /// sets its output to 0 when it fails.
      /// </summary>
      public async Task<Tuple<int, int>> GetVisualPosition()
      {
         var topString = await JSRuntime.InvokeAsync<string>("GetElementTop", "animationVisual");
         var leftString = await JSRuntime.InvokeAsync<string>("GetElementLeft", "animationVisual");

         double topDouble = 0;
         if (!String.IsNullOrEmpty(topString))
         {
            // Invariant culture makes the dot the decimal separator, as CSS pixel strings use,
            // whatever the browser's culture.
            Double.TryParse(topString.Replace("px", String.Empty), NumberStyles.Float, CultureInfo.InvariantCulture, out topDouble);
         }

         double leftDouble = 0;
         if (!String.IsNullOrEmpty(leftString))
         {
            Double.TryParse(leftString.Replace("px", String.Empty), NumberStyles.Float, CultureInfo.InvariantCulture, out leftDouble);
         }

         // Item1 is top and Item2 is left, both in scaled on-screen pixels and truncated toward
         // zero; callers divide by Scalar to get real units.
         return new Tuple<int, int>((int)topDouble, (int)leftDouble);
      }

      /// <summary>
      /// Places the visual at the canvas origin at full canvas size and switches dragging back to
      /// contained mode. Each setter that changes a value runs UpdateUI on its own, and the strings
      /// are rebuilt once more after all four are set.
      /// </summary>
      public async Task SetFullScreen()
      {
         Top = 0;
         Left = 0;
         Width = CanvasWidth;
         Height = CanvasHeight;
         mFormWidth = CanvasWidth;
         mFormHeight = CanvasHeight;

         // Clearing the flag runs DragBeyondBoundsChanged only if it was true, so the explicit
         // call makes the contained drag setup run even when the flag was already false.
         IsOutOfBounds = false;
         await DragBeyondBoundsChanged();

         UpdatePositioningStrings();

         await OnNotifyDimensionsChanged.InvokeAsync(new Tuple<int, int>(Width, Height));

         // Asks the script to refresh the visual with the current Scalar and the DataEditType as
         // its integer value.
         await JSRuntime.InvokeVoidAsync("ForceUpdateDisplay", "animationVisual", Scalar, (int)DataEditType);

         StateHasChanged();
      }

      /// <summary>
      /// Moves the visual to the canvas corner, sends that position to the local endpoint, then
      /// rebuilds the strings.
      /// </summary>
      public async Task ResetPosition()
      {
         Top = 0;
         Left = 0;

         // Update the server with the new position as well.
         try
         {
            // The query carries the type as an integer and Scalar in invariant form, so its
            // decimal separator is a dot; any failure is written to the console and swallowed, so
            // the local reset still goes ahead.
            await Http.GetAsync($"http://localhost:5000/utility/updatevisual?visualType={(int)DataEditType}&top={Top}&left={Left}&scalar={Scalar.ToString(CultureInfo.InvariantCulture)}&updateclient=true");
         }
         catch (Exception)
         {
            Console.WriteLine("Unable to update position data.");
         }
         // Rebuilds the style strings from Top and Left, which are now 0, and queues a render.
         UpdateUI();
         // A drag in the script is dropped, so the visual shows the new position.
         await JSRuntime.InvokeVoidAsync("ClearElementDrag", "animationVisual");
      }

      /// <summary>
      /// Restores the first Width and Height the setters received and tells the parent; position is
      /// left as it is.
      /// </summary>
      public async Task ResetDimensions()
      {
         // If no original was recorded, the current value stands and the size is unchanged.
         Width = mOriginalWidth ?? Width;
         Height = mOriginalHeight ?? Height;

         await OnNotifyDimensionsChanged.InvokeAsync(new Tuple<int, int>(Width, Height));

         // Runs even when neither setter saw a change, so the form values and strings are
         // refreshed in every case.
         UpdateUI();
      }

      /// <summary>
      /// Reinstalls dragging on the visual through script: without containment when IsOutOfBounds
      /// is true, otherwise limited to the canvas; both calls pass Scalar and DataEditType as an
      /// integer.
      /// </summary>
      public async Task DragBeyondBoundsChanged()
      {
         if (IsOutOfBounds)
         {
            Console.WriteLine($"DragBeyondBoundsChanged, call SetupElementDragWithNoContainment");
            await JSRuntime.InvokeVoidAsync("SetupElementDragWithNoContainment", "animationVisual", "animationCanvas", Scalar, (int)DataEditType);
         }
         else
         {
            Console.WriteLine($"DragBeyondBoundsChanged, call SetupElementDrag");
            await JSRuntime.InvokeVoidAsync("SetupElementDrag", "animationVisual", "animationCanvas", Scalar, (int)DataEditType);
         }
      }

      /// <summary>
      /// Nothing in this class updates Top and Left when the user drags, so the position is read
      /// from the element and divided by Scalar, while the size comes from the fields. With Scalar
      /// 0.5, a visual at 40px by 60px is committed as Top 80 and Left 120.
      /// </summary>
      public async Task CommitChanges()
      {
         // Grab the current top/left in case we have to reposition
         var position = await GetVisualPosition();

         Console.WriteLine($"CommitChanges: Width = {Width}, Height {Height}");

         // Build the placement data to send back
         var data = new PlacementData
         {
            Width = Width,
            Height = Height,
            Top = (int)(position.Item1 / Scalar),
            Left = (int)(position.Item2 / Scalar),
            IsOutOfBounds = IsOutOfBounds
         };

         // Tell the owner to do what they want with the data
         await OnCommitCallback.InvokeAsync(data);
      }

      /// <summary>
      /// Builds the same PlacementData as CommitChanges but returns it to the caller instead of
      /// invoking OnCommitCallback.
      /// </summary>
      public async Task<PlacementData> GetCurrentPositionData()
      {
         // Grab the current top/left in case we have to reposition
         var position = await GetVisualPosition();

         return new PlacementData
         {
            Width = Width,
            Height = Height,
            Top = (int)(position.Item1 / Scalar),
            Left = (int)(position.Item2 / Scalar),
            IsOutOfBounds = IsOutOfBounds
         };
      }

      /// <summary>
      /// Converts the real size and position into scaled CSS pixels with a dot decimal; with Scalar
      /// 0.5, Width 150 becomes 75px and Top 25 becomes 12.5px.
      /// </summary>
      private void UpdatePositioningStrings()
      {
         mWidthString = $"{Width * Scalar}px".Replace(",", ".");
         mHeightString = $"{Height * Scalar}px".Replace(",", ".");
         mTopString = $"{Top * Scalar}px".Replace(",", ".");
         mLeftString = $"{Left * Scalar}px".Replace(",", ".");
      }
   }
}
