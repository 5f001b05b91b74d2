/*
 * Wraps a filterable Telerik drop-down that lists animations by DisplayName and selects them by
 * their Guid Id. The parent supplies the list and the current selection as parameters. A pick in
 * the drop-down goes through ValueChanged into the SelectedAnimation setter, which stores the new
 * Guid and raises OnSelectedAnimationChanged so the parent learns of it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Headers;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using GIFBotBlazor.Shared.Models.Animation;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace GIFBotBlazor.Client.Components
{
   public class AnimationSelectorComponent : ComponentBase
   {
      protected override void BuildRenderTree(RenderTreeBuilder builder)
      {
         builder.OpenComponent<TelerikDropDownList<AnimationSelectorItem, Guid>>(0);
         builder.AddAttribute(1, "Data", Animations);
         builder.AddAttribute(2, "TextField", "DisplayName");
         builder.AddAttribute(3, "ValueField", "Id");
         builder.AddAttribute(4, "Filterable", true);
         // Contains filtering matches the typed text anywhere within a display name rather than
         // only at its start.
         builder.AddAttribute(5, "FilterOperator", StringFilterOperator.Contains);
         builder.AddAttribute(6, "Value", SelectedAnimation);
         builder.AddAttribute(7, "ValueChanged", EventCallback.Factory.Create<Guid>(this, value => SelectedAnimation = value));
         builder.AddAttribute(8, "ValueExpression", (Expression<Func<Guid>>)(() => SelectedAnimation));
         builder.CloseComponent();
      }

      [Parameter]
      public List<AnimationSelectorItem> Animations
      {
         get
         {
            return mAnimations;
         }
         set
         {
            // Comparison is by list reference, so mutating the same list in place does not trigger
            // a re-render from this setter.
            if (mAnimations != value)
            {
               mAnimations = value;
               StateHasChanged();
            }
         }
      }

      [Parameter]
      public Guid SelectedAnimation
      {
         get
         {
            return mSelectedAnimation;
         }
         set
         {
            // The equality guard stops the callback from firing when Blazor re-applies an
            // unchanged value during a parent render, which would otherwise notify the parent
            // again on every render.
            if (mSelectedAnimation != value)
            {
               mSelectedAnimation = value;
               OnSelectedAnimationChanged.InvokeAsync(mSelectedAnimation);
            }
         }
      }
      [Parameter]
      public EventCallback<Guid> OnSelectedAnimationChanged { get; set; }
      private List<AnimationSelectorItem> mAnimations = new List<AnimationSelectorItem>();
      private Guid mSelectedAnimation = Guid.Empty;
   }
}
