/*
 * Backs the animation editor's parameters, its variant grid and its cleanup. OnParametersSet
 * copies the bound Data into mData and turns its enum settings into integer selection fields. The
 * variant handlers then change mData.Variants in place and call StateHasChanged so the grid
 * redraws. Dispose closes the modal and loads a fresh, empty AnimationData in place of the global
 * animation data.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GIFBotBlazor.Client.Services;
using GIFBotBlazor.Shared;
using GIFBotBlazor.Shared.Models;
using GIFBotBlazor.Shared.Models.Animation;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Telerik.Blazor.Components;

namespace GIFBotBlazor.Client.Components {
	public partial class AnimationComponent : IDisposable {

		[Parameter]
		public AnimationData Data { get; set; }

		[Parameter]
		public List<StreamElementsSoundEffect> SoundEffects { get; set; }

		/// <summary>
		/// Runs whenever the parent supplies parameters, so the selection fields are reset from
		/// Data each time.
		/// </summary>
		protected override void OnParametersSet () {
			mData = Data;
			mAccessSelection = (int) mData.Access;
			mBitBehaviorSelection = (int) mData.BitBehavior;
			mCaptionFontSelection = (int) mData.Caption.FontFamily;
			mCaptionLocationSelection = (int) mData.Caption.Location;
			mSelectedUserGroupName = mData.UserGroup;
		}

		#region Variants

		private Task HandlePlayVariant (GridCommandEventArgs args) {
			AnimationVariantData data = (AnimationVariantData) args.Item;

			SignalR.SendTestImage(data);
			// The test sends the parent animation's Highlight setting along with the variant's
			// image.
			Global.SendGlobalTestData(mData.Highlight);

			StateHasChanged();

			return Task.CompletedTask;
		}

		private Task HandleDeleteVariant (GridCommandEventArgs args) {
			mData.Variants.Remove((AnimationVariantData) args.Item);
			StateHasChanged();

			return Task.CompletedTask;
		}

		private Task UpdateVariationHandler (GridCommandEventArgs args) {
			AnimationVariantData item = (AnimationVariantData) args.Item;

			if(args.CommandName == GridCommandEventArgs.AddCommandName) {
				mData.Variants.Add(item);
			} else if(args.CommandName == GridCommandEventArgs.SaveCommandName) {
				int index;

				// Scans for the first variant whose Id equals the edited item's Id; index is left
				// at that entry.
				for(index = 0; index < mData.Variants.Count; index++) {
					if(mData.Variants[index].Id == item.Id) {
						break;
					}
				}

				mData.Variants[index] = item;
			}

			StateHasChanged();

			return Task.CompletedTask;
		}

		private void VariationPageChanged (int index) {
			mVariationPage = index;
			StateHasChanged();
		}

		private void DefaultNewAnimationVariantData (AnimationVariantData data) {
			data.Audio = "Default";
			data.Visual = "Default";
		}

		#endregion Variants



		#region Lifecycle

		public void Dispose() {
			ModalComponent.ModalPop();

			// Reset settings to defaults to avoid the globals showing up for every animation

			Global.SetSignalRLoadedAnimationData(
				new AnimationData{
					ChatBot = new AnimationChatBot()
				}
			);
		}

		#endregion Lifecycle

	}
}
