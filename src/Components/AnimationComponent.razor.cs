using GIFBotBlazor.Client.Services;
using GIFBotBlazor.Shared;
using GIFBotBlazor.Shared.Enums;
using GIFBotBlazor.Shared.Models.Animation;
using GIFBotBlazor.Shared.Models.Visualization;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Radzen;
using Radzen.Blazor;
using Shared;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GIFBotBlazor.Client.Components
{
   public partial class AnimationComponent
   {
      [Inject]
      private SignalRService SignalR { get; set; }

      [Inject]
      private GlobalService Global { get; set; }

      [Inject]
      private IJSRuntime JSRuntime { get; set; }

      [Parameter]
      public List<string> UserGroupNames { get; set; } = new List<string>();

      [Parameter]
      public EventCallback<string> OnUserGroupSelected { get; set; }

      private AnimationData mData = new AnimationData();
      private PlacementComponent mPlacement;

      private double mUploadVisualProgress = 0;
      private string mUploadVisualErrorMessage = string.Empty;
      private double mUploadAudioProgress = 0;
      private string mUploadAudioErrorMessage = string.Empty;
      private double mUploadVariantVisualProgress = 0;
      private string mUploadVariantVisualErrorMessage = string.Empty;
      private double mUploadVariantAudioProgress = 0;
      private string mUploadVariantAudioErrorMessage = string.Empty;

      private int mFormVolume => mData.Volume;
      private int mAccessSelection = 0;
      private int mBitBehaviorSelection = 0;
      private int mCaptionFontSelection = 0;
      private int mCaptionLocationSelection = 0;
      private string mSelectedUserGroupName = string.Empty;

      private int mVariationPage = 1;
      private string mVariantVisual;
      private string mVariantAudio;
      private int mFormVariantVolume;
      private int mVariantDuration;
      private int mVariantAudioOffset;

      private string mFormChainedCommand = string.Empty;

      private string mWidthStr => $"{mData.Placement.Width}px";

      protected override void OnInitialized()
      {
         ClearNewVariantForm();
      }

      #region Files

      /// <summary>
      /// The server answers an upload with the stored name of the file.
      /// </summary>
      private static string CompleteUpload(UploadCompleteEventArgs args, ref double progress, ref string errorMessage)
      {
         progress = 0;
         errorMessage = string.Empty;
         return args.JsonResponse.RootElement.GetProperty("name").GetString();
      }

      private static void FailUpload(UploadErrorEventArgs args, ref double progress, ref string errorMessage)
      {
         progress = 0;
         errorMessage = args.Message;
      }

      private void OnImportVisualFileProgress(UploadProgressArgs args)
      {
         mUploadVisualProgress = args.Progress;
      }

      private void OnImportVisualFileError(UploadErrorEventArgs args)
      {
         FailUpload(args, ref mUploadVisualProgress, ref mUploadVisualErrorMessage);
      }

      private void OnImportVisualFileComplete(UploadCompleteEventArgs args)
      {
         mData.Visual = CompleteUpload(args, ref mUploadVisualProgress, ref mUploadVisualErrorMessage);
      }

      private void OnImportAudioFileProgress(UploadProgressArgs args)
      {
         mUploadAudioProgress = args.Progress;
      }

      private void OnImportAudioFileError(UploadErrorEventArgs args)
      {
         FailUpload(args, ref mUploadAudioProgress, ref mUploadAudioErrorMessage);
      }

      private void OnImportAudioFileComplete(UploadCompleteEventArgs args)
      {
         mData.Audio = CompleteUpload(args, ref mUploadAudioProgress, ref mUploadAudioErrorMessage);
      }

      private void OnImportVariantVisualFileProgress(UploadProgressArgs args)
      {
         mUploadVariantVisualProgress = args.Progress;
      }

      private void OnImportVariantVisualFileError(UploadErrorEventArgs args)
      {
         FailUpload(args, ref mUploadVariantVisualProgress, ref mUploadVariantVisualErrorMessage);
      }

      private void OnImportVariantVisualFileComplete(UploadCompleteEventArgs args)
      {
         mVariantVisual = CompleteUpload(args, ref mUploadVariantVisualProgress, ref mUploadVariantVisualErrorMessage);
      }

      private void OnImportVariantAudioFileProgress(UploadProgressArgs args)
      {
         mUploadVariantAudioProgress = args.Progress;
      }

      private void OnImportVariantAudioFileError(UploadErrorEventArgs args)
      {
         FailUpload(args, ref mUploadVariantAudioProgress, ref mUploadVariantAudioErrorMessage);
      }

      private void OnImportVariantAudioFileComplete(UploadCompleteEventArgs args)
      {
         mVariantAudio = CompleteUpload(args, ref mUploadVariantAudioProgress, ref mUploadVariantAudioErrorMessage);
      }

      private void ClearVisualFile()
      {
         mData.Visual = string.Empty;
      }

      private void ClearAudioFile()
      {
         mData.Audio = string.Empty;
      }

      #endregion Files

      #region Volume

      private void OnVolumeChanged(ChangeEventArgs args)
      {
         mData.Volume = int.Parse(args.Value.ToString());
      }

      private void OnVariantVolumeChanged(ChangeEventArgs args)
      {
         mFormVariantVolume = int.Parse(args.Value.ToString());
      }

      // The stored files are served from the server's media folder.
      private async Task HandleTestAudioVolume()
      {
         await JSRuntime.InvokeVoidAsync("TestAudioVolume", $"media/{mData.Audio}", mFormVolume);
      }

      private async Task HandleTestVideoVolume()
      {
         await JSRuntime.InvokeVoidAsync("TestVideoVolume", "videoAnimationAudioPreview", $"media/{mData.Visual}", mFormVolume);
      }

      private async Task HandleStopTestVideoVolume()
      {
         await JSRuntime.InvokeVoidAsync("StopTestVideoVolume", "videoAnimationAudioPreview");
      }

      private async Task HandleTestVariantAudioVolume()
      {
         await JSRuntime.InvokeVoidAsync("TestAudioVolume", $"media/{mVariantAudio}", mFormVariantVolume);
      }

      private async Task HandleTestVariantVideoVolume()
      {
         await JSRuntime.InvokeVoidAsync("TestVideoVolume", "variantVideoAnimationAudioPreview", $"media/{mVariantVisual}", mFormVariantVolume);
      }

      private async Task HandleStopTestVariantVideoVolume()
      {
         await JSRuntime.InvokeVoidAsync("StopTestVideoVolume", "variantVideoAnimationAudioPreview");
      }

      #endregion Volume

      #region Choices

      private void OnAccessLevelChange(int args)
      {
         mData.Access = (AnimationEnums.AccessType)args;
      }

      private void OnBitBehaviorChange(int args)
      {
         mData.BitBehavior = (AnimationEnums.BitBehavior)args;
      }

      private void OnCaptionFontChange(int args)
      {
         mData.Caption.FontFamily = (FontFamily)args;
      }

      private void OnCaptionLocationChange(int args)
      {
         mData.Caption.Location = (CaptionLocation)args;
      }

      private void UpdateCaptionPreview(object args)
      {
         mData.Caption.Text = args as string ?? string.Empty;
         StateHasChanged();
      }

      #endregion Choices

      #region Variants and chained commands

      private void HandleAddNewVariant()
      {
         mData.Variants.Add(new AnimationVariantData
         {
            Id = Guid.NewGuid(),
            Visual = mVariantVisual,
            Audio = mVariantAudio,
            Volume = mFormVariantVolume,
            DurationMilliseconds = mVariantDuration,
            AudioTimingOffsetMilliseconds = mVariantAudioOffset
         });

         ClearNewVariantForm();
      }

      /// <summary>
      /// The new-variant form starts from a blank variant's values.
      /// </summary>
      private void ClearNewVariantForm()
      {
         AnimationVariantData blank = new AnimationVariantData();
         mVariantVisual = blank.Visual;
         mVariantAudio = blank.Audio;
         mFormVariantVolume = blank.Volume;
         mVariantDuration = blank.DurationMilliseconds;
         mVariantAudioOffset = blank.AudioTimingOffsetMilliseconds;
      }

      private Task HandleAddNewChainedCommand()
      {
         if (!string.IsNullOrEmpty(mFormChainedCommand))
         {
            mData.ChainedCommands.Add(mFormChainedCommand);
            mFormChainedCommand = string.Empty;
         }

         return Task.CompletedTask;
      }

      #endregion Variants and chained commands

      #region Placement

      private void HandlePlacementCommit(PlacementData data)
      {
         mData.Placement = data;
      }

      /// <summary>
      /// The placement component's own top and left are kept too, so this re-render hands it back
      /// the position it holds.
      /// </summary>
      private void HandlePlacementDimensionsChanged(Tuple<int, int> size)
      {
         mData.Placement.Width = size.Item1;
         mData.Placement.Height = size.Item2;
         mData.Placement.Top = mPlacement.Top;
         mData.Placement.Left = mPlacement.Left;
      }

      #endregion Placement
   }
}
