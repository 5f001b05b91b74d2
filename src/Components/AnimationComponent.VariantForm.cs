/*
 * Builds the variant part of the animation editor as Blazor render-tree calls. It lays out two
 * columns, each with a read-only file-name box fed by an upload control, then a volume slider and
 * test buttons that appear only for audio or MP4 content, two millisecond fields, and a button
 * that passes the form to HandleAddNewVariant. Every value shown is read from the component's
 * mVariant*, mUpload* and mFormVariantVolume fields on each render. Every control writes back only
 * through the event callbacks it is given, so a field changed by a handler shows once the
 * component renders again. Frames must be opened and closed in strict pairs, and each call site
 * keeps its own fixed sequence number, rising from 806 to 944.
 */
namespace GIFBotBlazor.Client.Components {
    using System;
    using System.Linq.Expressions;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Forms;
    using Microsoft.AspNetCore.Components.Rendering;
    using Microsoft.AspNetCore.Components.Web;
    using Microsoft.AspNetCore.Components.Web.Virtualization;
    using Microsoft.AspNetCore.WebUtilities;
    using Microsoft.Extensions.Primitives;
    using Microsoft.JSInterop;
    using Newtonsoft.Json;
    using Radzen;
    using Radzen.Blazor;
    using GIFBotBlazor.Shared;
    public partial class AnimationComponent : Microsoft.AspNetCore.Components.ComponentBase {
        /// <summary>
        /// Writes frames into the caller's builder rather than rendering by itself, and closes
        /// every element it opens before returning. Sequence numbers are literals so that Blazor's
        /// diff can match frames between renders. A new frame needs a fresh literal that keeps the
        /// ascending order, never a computed number.
        /// </summary>
        private void BuildVariantFormRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder5)
        {
            // Outer layout table: a 45% cell for the visual, a 10% spacer cell written as raw
            // markup, and a 45% cell for the audio. The row and table close only after the audio
            // cell.
            __builder5.OpenElement(806, "table");
            __builder5.OpenElement(807, "tr");
            __builder5.OpenElement(808, "td");
            __builder5.AddAttribute(809, "style", "width: 45%");
            __builder5.AddAttribute(810, "valign", "top");
            __builder5.OpenElement(811, "div");
            __builder5.AddAttribute(812, "class", "form-group");
            __builder5.AddMarkupContent(813, "<label for=\"uiVariantVisual\"><b>Variant Visual:</b></label>\r\n                              ");
            __builder5.AddMarkupContent(814, "<small id=\"uiVariantVisual\" class=\"form-text text-white-50\">The visual file played with this variant (optional).</small>\r\n                              ");
            __builder5.OpenElement(815, "table");
            __builder5.OpenElement(816, "tr");
            __builder5.OpenElement(817, "td");
            __builder5.AddAttribute(818, "valign", "top");
            __builder5.OpenComponent<Telerik.Blazor.Components.TelerikTextBox>(819);
            __builder5.AddAttribute(820, "Id", "uiVariantVisual");
            __builder5.AddAttribute(821, "Width", "100%");
            // Disabled, so the user can't type a name; the box only shows mVariantVisual as it
            // stands at render time.
            __builder5.AddAttribute(822, "Enabled", false);
            __builder5.AddAttribute(823, "Value", mVariantVisual);
            __builder5.AddAttribute(824, "ValueChanged", EventCallback.Factory.Create<string>(this, value => mVariantVisual = value));
            __builder5.AddAttribute(825, "ValueExpression", (Expression<Func<string>>)(() => mVariantVisual));
            __builder5.CloseComponent();
            __builder5.AddMarkupContent(826, "\r\n                                       ");
            __builder5.OpenComponent<Radzen.Blazor.RadzenUpload>(827);
            __builder5.AddAttribute(828, "Style", "width: 100%; background-color: #1e1e1e");
            // Posts the chosen file to upload/animation, relative to the app's base address; the
            // audio column posts to the same URL. Error, Progress and Complete each go to a
            // Variant Visual handler, kept apart from the audio column's handlers.
            __builder5.AddAttribute(829, "Url", "upload/animation");
            // Limits the browser's file picker to GIF, JPEG, PNG, MP4 and WebM. This is a picker
            // filter, not a check on what reaches the endpoint.
            __builder5.AddAttribute(830, "Accept", "image/gif,image/jpeg,image/png,video/mp4,video/webm");
            __builder5.AddAttribute(831, "Error", EventCallback.Factory.Create<UploadErrorEventArgs>(this, args => OnImportVariantVisualFileError(args)));
            __builder5.AddAttribute(832, "Progress", EventCallback.Factory.Create<UploadProgressArgs>(this, args => OnImportVariantVisualFileProgress(args)));
            __builder5.AddAttribute(833, "Complete", EventCallback.Factory.Create<UploadCompleteEventArgs>(this, args => OnImportVariantVisualFileComplete(args)));
            __builder5.CloseComponent();
            __builder5.AddMarkupContent(834, "\r\n                                       ");
            __builder5.OpenComponent<Radzen.Blazor.RadzenProgressBar>(835);
            __builder5.AddAttribute(836, "Value", mUploadVariantVisualProgress);
            // Hidden at 0 or below, so the bar shows only once a positive progress value has been
            // set.
            __builder5.AddAttribute(837, "Visible", mUploadVariantVisualProgress > 0);
            __builder5.AddAttribute(838, "Style", "margin-bottom: 20px; width: 100%");
            __builder5.CloseComponent();
                                 // A null or empty message means no error, so the red label is
                                 // left out entirely rather than rendered empty.
                                 if (!string.IsNullOrEmpty(mUploadVariantVisualErrorMessage))
                                 {
            __builder5.OpenElement(839, "label");
            __builder5.AddAttribute(840, "class", "text-danger");
            __builder5.AddContent(841, mUploadVariantVisualErrorMessage);
            __builder5.CloseElement();
                                 }
            // Closes, in order, the inner td, tr and table, the form-group div and the 45% visual
            // cell. The outer row and table stay open for the cells that follow.
            __builder5.CloseElement();
            __builder5.CloseElement();
            __builder5.CloseElement();
            __builder5.CloseElement();
            __builder5.CloseElement();
            // The spacer cell is literal markup, so it adds no frames that need closing.
            __builder5.AddMarkupContent(842, "\r\n                        <td style=\"width: 10%\"></td>\r\n                        ");
            __builder5.OpenElement(843, "td");
            __builder5.AddAttribute(844, "style", "width: 45%");
            __builder5.AddAttribute(845, "valign", "top");
            __builder5.OpenElement(846, "div");
            __builder5.AddAttribute(847, "class", "form-group");
            __builder5.AddMarkupContent(848, "<label for=\"uiVariantAudio\"><b>Audio:</b></label>\r\n                              ");
            __builder5.AddMarkupContent(849, "<small id=\"uiVariantAudio\" class=\"form-text text-white-50\">The audio file played with this variant (optional).</small>\r\n                              ");
            __builder5.OpenElement(850, "table");
            __builder5.OpenElement(851, "tr");
            __builder5.OpenElement(852, "td");
            __builder5.AddAttribute(853, "valign", "top");
            __builder5.OpenComponent<Telerik.Blazor.Components.TelerikTextBox>(854);
            __builder5.AddAttribute(855, "Id", "uiVariantAudio");
            __builder5.AddAttribute(856, "Width", "100%");
            __builder5.AddAttribute(857, "Enabled", false);
            __builder5.AddAttribute(858, "Value", mVariantAudio);
            __builder5.AddAttribute(859, "ValueChanged", EventCallback.Factory.Create<string>(this, value => mVariantAudio = value));
            __builder5.AddAttribute(860, "ValueExpression", (Expression<Func<string>>)(() => mVariantAudio));
            __builder5.CloseComponent();
            __builder5.AddMarkupContent(861, "\r\n                                       ");
            __builder5.OpenComponent<Radzen.Blazor.RadzenUpload>(862);
            __builder5.AddAttribute(863, "Style", "width: 100%; background-color: #1e1e1e");
            __builder5.AddAttribute(864, "Url", "upload/animation");
            __builder5.AddAttribute(865, "Accept", "audio/*");
            __builder5.AddAttribute(866, "Error", EventCallback.Factory.Create<UploadErrorEventArgs>(this, args => OnImportVariantAudioFileError(args)));
            __builder5.AddAttribute(867, "Progress", EventCallback.Factory.Create<UploadProgressArgs>(this, args => OnImportVariantAudioFileProgress(args)));
            __builder5.AddAttribute(868, "Complete", EventCallback.Factory.Create<UploadCompleteEventArgs>(this, args => OnImportVariantAudioFileComplete(args)));
            __builder5.CloseComponent();
            __builder5.AddMarkupContent(869, "\r\n                                       ");
            __builder5.OpenComponent<Radzen.Blazor.RadzenProgressBar>(870);
            __builder5.AddAttribute(871, "Value", mUploadVariantAudioProgress);
            __builder5.AddAttribute(872, "Visible", mUploadVariantAudioProgress > 0);
            __builder5.AddAttribute(873, "Style", "margin-bottom: 20px; width: 100%");
            __builder5.CloseComponent();
                                 if (!string.IsNullOrEmpty(mUploadVariantAudioErrorMessage))
                                 {
            __builder5.OpenElement(874, "label");
            __builder5.AddAttribute(875, "class", "text-danger");
            __builder5.AddContent(876, mUploadVariantAudioErrorMessage);
            __builder5.CloseElement();
                                 }
            // Seven closes: the inner td, tr and table, the form-group div and the audio cell,
            // then the outer row and table opened at the top.
            __builder5.CloseElement();
            __builder5.CloseElement();
            __builder5.CloseElement();
            __builder5.CloseElement();
            __builder5.CloseElement();
            __builder5.CloseElement();
            __builder5.CloseElement();
                        // Shows the volume block when there is variant audio, or when the visual
                        // is a video whose sound can be played. The tests expect
                        // GetFileTypeOfAnimation to report MP4 for .webm and Video for .MOV, so a
                        // .webm visual shows the slider here and a .MOV does not. Example: with
                        // audio empty, visual clip.webm shows the block and pizza.gif hides it.
                        if (!string.IsNullOrEmpty(mVariantAudio) ||
                             AnimationLibrary.GetFileTypeOfAnimation(mVariantVisual) == AnimationEnums.FileType.MP4)
                           {
            __builder5.OpenElement(877, "div");
            __builder5.AddAttribute(878, "class", "form-group");
            __builder5.AddMarkupContent(879, "<label for=\"uiVariantVolumeSlider\" class=\"ml-2 mt-2\"><b>Variant Volume:</b></label>\r\n                        ");
            __builder5.OpenElement(880, "center");
            __builder5.OpenElement(881, "input");
            __builder5.AddAttribute(882, "type", "range");
            __builder5.AddAttribute(883, "class", "slider");
            __builder5.AddAttribute(884, "min", "0");
            __builder5.AddAttribute(885, "max", "100");
            // The slider runs from 0 to 100 and starts at mFormVariantVolume. It has no two-way
            // binding, so a new value reaches the component only through OnVariantVolumeChanged.
            __builder5.AddAttribute(886, "value", mFormVariantVolume);
            __builder5.AddAttribute(887, "id", "uiVariantVolumeSlider");
            // On a range input, onchange fires when the user lets go of the handle, not at each
            // step of a drag.
            __builder5.AddAttribute(888, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, args => OnVariantVolumeChanged(args)));
            __builder5.CloseElement();
            __builder5.CloseElement();
            __builder5.AddMarkupContent(889, "\r\n                        ");
            __builder5.OpenElement(890, "p");
            __builder5.AddAttribute(891, "align", "right");
                              // Audio wins: when both an audio file and an MP4 visual are set,
                              // only the audio test is offered. The video buttons and preview
                              // element below therefore appear only for a variant with no audio.
                              if (!string.IsNullOrEmpty(mVariantAudio))
                              {
            __builder5.OpenElement(892, "button");
            __builder5.AddAttribute(893, "type", "button");
            __builder5.AddAttribute(894, "class", "btn btn-primary p-1 mr-2 mb-2 text-center");
            __builder5.AddAttribute(895, "style", "background-color: #5c4872; width: 200px");
            __builder5.AddAttribute(896, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleTestVariantAudioVolume));
            __builder5.AddMarkupContent(897, "\r\n                                 Test Audio File Volume\r\n                              ");
            __builder5.CloseElement();
                              }
                              else if (!string.IsNullOrEmpty(mVariantVisual) && AnimationLibrary.GetFileTypeOfAnimation(mVariantVisual) == AnimationEnums.FileType.MP4)
                              {
            __builder5.OpenElement(898, "button");
            __builder5.AddAttribute(899, "type", "button");
            __builder5.AddAttribute(900, "class", "btn btn-primary p-1 mr-2 mb-2 mt-2 text-center");
            __builder5.AddAttribute(901, "style", "background-color: #5c4872; width: 200px");
            __builder5.AddAttribute(902, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleTestVariantVideoVolume));
            __builder5.AddMarkupContent(903, "\r\n                                 Test Video File Volume\r\n                              ");
            __builder5.CloseElement();
            __builder5.AddMarkupContent(904, "\r\n                              ");
            __builder5.OpenElement(905, "button");
            __builder5.AddAttribute(906, "type", "button");
            __builder5.AddAttribute(907, "class", "btn btn-primary p-1 mr-2 mb-2 mt-2 text-center");
            __builder5.AddAttribute(908, "style", "background-color: #5c4872; width: 50px");
            __builder5.AddAttribute(909, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleStopTestVariantVideoVolume));
            __builder5.AddMarkupContent(910, "<span class=\"oi oi-media-stop\"></span>");
            __builder5.CloseElement();
            __builder5.AddMarkupContent(911, "\r\n                              ");
            // Zero-sized, hidden and pinned to the top left, so it never shows or shifts the
            // layout. It exists only in this MP4 branch, so anything that targets
            // variantVideoAnimationAudioPreview finds it only while the video test buttons are
            // shown.
            __builder5.AddMarkupContent(912, "<video id=\"variantVideoAnimationAudioPreview\" width=\"0\" height=\"0\" style=\"position:absolute;top:0;left:0;visibility: hidden;background-color: transparent\"><source src></video>");
                              }
            // Closes the p and the form-group div. Both closes sit inside the if, so they are
            // skipped together with the opens when the block is not shown.
            __builder5.CloseElement();
            __builder5.CloseElement();
                           }
            __builder5.OpenElement(913, "div");
            __builder5.AddAttribute(914, "class", "form-group");
            __builder5.AddMarkupContent(915, "<label for=\"uiVariantDuration\"><b>Variant Duration (in milliseconds):</b></label>\r\n                     ");
            __builder5.AddMarkupContent(916, "<small id=\"uiVariantDuration\" class=\"form-text text-white-50\">The number of milliseconds this variant should play for (<i>Math Reminder: 1 second = 1000ms</i>).</small>\r\n                     ");
            // Duration is bounded from 1000 ms to 10 * 60000 = 600000 ms, which is ten minutes.
            // The helper's sequence numbers start at 917 and this method resumes at 924, so the
            // helper's frames must fit in 917 to 923 to keep the numbers rising.
            AddNumericTextBox(__builder5, 917, "uiVariantDuration", 1000, 10 * 60000, mVariantDuration,
               EventCallback.Factory.Create<int>(this, value => mVariantDuration = value),
               () => mVariantDuration);
            __builder5.CloseElement();
            __builder5.AddMarkupContent(924, "\r\n                  ");
            __builder5.OpenElement(925, "div");
            __builder5.AddAttribute(926, "class", "form-group");
            __builder5.AddMarkupContent(927, "<label for=\"uiVariantAudioOffset\"><b>Variant Audio Offset (in milliseconds):</b></label>\r\n                     ");
            __builder5.AddMarkupContent(928, "<small id=\"uiVariantAudioOffset\" class=\"form-text text-white-50\">Plays the audio file on a delay <i>after</i> the visual is played (<i>Math Reminder: 1 second = 1000ms</i>).</small>\r\n                     ");
            // The offset may be 0, so the audio starts with the visual, or any value up to 600000
            // ms. The helper's frames start at 929 and this method resumes at 936.
            AddNumericTextBox(__builder5, 929, "uiVariantAudioOffset", 0, 10 * 60000, mVariantAudioOffset,
               EventCallback.Factory.Create<int>(this, value => mVariantAudioOffset = value),
               () => mVariantAudioOffset);
            __builder5.CloseElement();
            __builder5.AddMarkupContent(936, "\r\n                  ");
            __builder5.OpenElement(937, "div");
            __builder5.AddAttribute(938, "class", "container-fluid text-right p-3");
            __builder5.OpenElement(939, "button");
            __builder5.AddAttribute(940, "type", "button");
            __builder5.AddAttribute(941, "class", "btn btn-secondary p-1");
            __builder5.AddAttribute(942, "style", "background-color: #6c4872");
            // The tests expect this handler to add one entry with a fresh Id to Data.Variants and
            // to reset the duration box to 5000.
            __builder5.AddAttribute(943, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleAddNewVariant));
            __builder5.AddContent(944, "Add New Variant");
            __builder5.CloseElement();
            __builder5.CloseElement();
        }
    }
}
