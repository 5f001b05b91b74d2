#pragma warning disable 1591

namespace GIFBotBlazor.Client.Components {
    using System;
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
        #pragma warning disable 1998
        private void BuildVariantFormRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder5)
        {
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
            __builder5.AddAttribute(822, "Enabled", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(
                                      false
            ));
            __builder5.AddAttribute(823, "Value", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(
                                                            mVariantVisual
            ));
            __builder5.AddAttribute<System.String>(824, "ValueChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.String>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => mVariantVisual = __value, mVariantVisual))));
            __builder5.AddAttribute(825, "ValueExpression", (System.Object)(Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<System.String>>>(() => 
                                                                                                                 mVariantVisual
            )));
            __builder5.CloseComponent();
            __builder5.AddMarkupContent(826, "\r\n                                       ");
            __builder5.OpenComponent<Radzen.Blazor.RadzenUpload>(827);
            __builder5.AddAttribute(828, "Style", "width: 100%; background-color: #1e1e1e");
            __builder5.AddAttribute(829, "Url", "upload/animation");
            __builder5.AddAttribute(830, "Accept", "image/gif,image/jpeg,image/png,video/mp4,video/webm");
            __builder5.AddAttribute<Radzen.UploadErrorEventArgs>(831, "Error", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Radzen.UploadErrorEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Radzen.UploadErrorEventArgs>(this, new System.Action<Radzen.UploadErrorEventArgs>(args=>{OnImportVariantVisualFileError(args);}
))));
            __builder5.AddAttribute<Radzen.UploadProgressArgs>(832, "Progress", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Radzen.UploadProgressArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Radzen.UploadProgressArgs>(this, new System.Action<Radzen.UploadProgressArgs>(args=>{OnImportVariantVisualFileProgress(args);}
))));
            __builder5.AddAttribute<Radzen.UploadCompleteEventArgs>(833, "Complete", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Radzen.UploadCompleteEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Radzen.UploadCompleteEventArgs>(this, new System.Action<Radzen.UploadCompleteEventArgs>(args=>{OnImportVariantVisualFileComplete(args);}
))));
            __builder5.CloseComponent();
            __builder5.AddMarkupContent(834, "\r\n                                       ");
            __builder5.OpenComponent<Radzen.Blazor.RadzenProgressBar>(835);
            __builder5.AddAttribute(836, "Value", (System.Object)(Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Double>(
                                           mUploadVariantVisualProgress
            )));
            __builder5.AddAttribute(837, "Visible", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(
                                                                                 mUploadVariantVisualProgress > 0
            ));
            __builder5.AddAttribute(838, "Style", "margin-bottom: 20px; width: 100%");
            __builder5.CloseComponent();
                                 if (!string.IsNullOrEmpty(mUploadVariantVisualErrorMessage))
                                 {
            __builder5.OpenElement(839, "label");
            __builder5.AddAttribute(840, "class", "text-danger");
            __builder5.AddContent(841, 
                                               mUploadVariantVisualErrorMessage
            );
            __builder5.CloseElement();
                                 }
            __builder5.CloseElement();
            __builder5.CloseElement();
            __builder5.CloseElement();
            __builder5.CloseElement();
            __builder5.CloseElement();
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
            __builder5.AddAttribute(857, "Enabled", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(
                                      false
            ));
            __builder5.AddAttribute(858, "Value", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(
                                                            mVariantAudio
            ));
            __builder5.AddAttribute<System.String>(859, "ValueChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.String>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => mVariantAudio = __value, mVariantAudio))));
            __builder5.AddAttribute(860, "ValueExpression", (System.Object)(Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<System.String>>>(() => 
                                                                                                                 mVariantAudio
            )));
            __builder5.CloseComponent();
            __builder5.AddMarkupContent(861, "\r\n                                       ");
            __builder5.OpenComponent<Radzen.Blazor.RadzenUpload>(862);
            __builder5.AddAttribute(863, "Style", "width: 100%; background-color: #1e1e1e");
            __builder5.AddAttribute(864, "Url", "upload/animation");
            __builder5.AddAttribute(865, "Accept", "audio/*");
            __builder5.AddAttribute<Radzen.UploadErrorEventArgs>(866, "Error", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Radzen.UploadErrorEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Radzen.UploadErrorEventArgs>(this, new System.Action<Radzen.UploadErrorEventArgs>(args=>{OnImportVariantAudioFileError(args);}
))));
            __builder5.AddAttribute<Radzen.UploadProgressArgs>(867, "Progress", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Radzen.UploadProgressArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Radzen.UploadProgressArgs>(this, new System.Action<Radzen.UploadProgressArgs>(args=>{OnImportVariantAudioFileProgress(args);}
))));
            __builder5.AddAttribute<Radzen.UploadCompleteEventArgs>(868, "Complete", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Radzen.UploadCompleteEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Radzen.UploadCompleteEventArgs>(this, new System.Action<Radzen.UploadCompleteEventArgs>(args=>{OnImportVariantAudioFileComplete(args);}
))));
            __builder5.CloseComponent();
            __builder5.AddMarkupContent(869, "\r\n                                       ");
            __builder5.OpenComponent<Radzen.Blazor.RadzenProgressBar>(870);
            __builder5.AddAttribute(871, "Value", (System.Object)(Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Double>(
                                           mUploadVariantAudioProgress
            )));
            __builder5.AddAttribute(872, "Visible", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(
                                                                                 mUploadVariantAudioProgress > 0
            ));
            __builder5.AddAttribute(873, "Style", "margin-bottom: 20px; width: 100%");
            __builder5.CloseComponent();
                                 if (!string.IsNullOrEmpty(mUploadVariantAudioErrorMessage))
                                 {
            __builder5.OpenElement(874, "label");
            __builder5.AddAttribute(875, "class", "text-danger");
            __builder5.AddContent(876, 
                                               mUploadVariantAudioErrorMessage
            );
            __builder5.CloseElement();
                                 }
            __builder5.CloseElement();
            __builder5.CloseElement();
            __builder5.CloseElement();
            __builder5.CloseElement();
            __builder5.CloseElement();
            __builder5.CloseElement();
            __builder5.CloseElement();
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
            __builder5.AddAttribute(886, "value", 
                                  mFormVariantVolume
            );
            __builder5.AddAttribute(887, "id", "uiVariantVolumeSlider");
            __builder5.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(888, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, new System.Action<Microsoft.AspNetCore.Components.ChangeEventArgs>(args=>{OnVariantVolumeChanged(args);}
)));
            __builder5.CloseElement();
            __builder5.CloseElement();
            __builder5.AddMarkupContent(889, "\r\n                        ");
            __builder5.OpenElement(890, "p");
            __builder5.AddAttribute(891, "align", "right");
                              if (!string.IsNullOrEmpty(mVariantAudio))
                              {
            __builder5.OpenElement(892, "button");
            __builder5.AddAttribute(893, "type", "button");
            __builder5.AddAttribute(894, "class", "btn btn-primary p-1 mr-2 mb-2 text-center");
            __builder5.AddAttribute(895, "style", "background-color: #5c4872; width: 200px");
            __builder5.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(896, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, HandleTestVariantAudioVolume));
            __builder5.AddMarkupContent(897, "\r\n                                 Test Audio File Volume\r\n                              ");
            __builder5.CloseElement();
                              }
                              else if (!string.IsNullOrEmpty(mVariantVisual) && AnimationLibrary.GetFileTypeOfAnimation(mVariantVisual) == AnimationEnums.FileType.MP4)
                              {
            __builder5.OpenElement(898, "button");
            __builder5.AddAttribute(899, "type", "button");
            __builder5.AddAttribute(900, "class", "btn btn-primary p-1 mr-2 mb-2 mt-2 text-center");
            __builder5.AddAttribute(901, "style", "background-color: #5c4872; width: 200px");
            __builder5.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(902, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, HandleTestVariantVideoVolume));
            __builder5.AddMarkupContent(903, "\r\n                                 Test Video File Volume\r\n                              ");
            __builder5.CloseElement();
            __builder5.AddMarkupContent(904, "\r\n                              ");
            __builder5.OpenElement(905, "button");
            __builder5.AddAttribute(906, "type", "button");
            __builder5.AddAttribute(907, "class", "btn btn-primary p-1 mr-2 mb-2 mt-2 text-center");
            __builder5.AddAttribute(908, "style", "background-color: #5c4872; width: 50px");
            __builder5.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(909, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, HandleStopTestVariantVideoVolume));
            __builder5.AddMarkupContent(910, "<span class=\"oi oi-media-stop\"></span>");
            __builder5.CloseElement();
            __builder5.AddMarkupContent(911, "\r\n                              ");
            __builder5.AddMarkupContent(912, "<video id=\"variantVideoAnimationAudioPreview\" width=\"0\" height=\"0\" style=\"position:absolute;top:0;left:0;visibility: hidden;background-color: transparent\"><source src></video>");
                              }
            __builder5.CloseElement();
            __builder5.CloseElement();
                           }
            __builder5.OpenElement(913, "div");
            __builder5.AddAttribute(914, "class", "form-group");
            __builder5.AddMarkupContent(915, "<label for=\"uiVariantDuration\"><b>Variant Duration (in milliseconds):</b></label>\r\n                     ");
            __builder5.AddMarkupContent(916, "<small id=\"uiVariantDuration\" class=\"form-text text-white-50\">The number of milliseconds this variant should play for (<i>Math Reminder: 1 second = 1000ms</i>).</small>\r\n                     ");
            __Blazor.GIFBotBlazor.Client.Components.AnimationComponent.VariantFormTypeInference.CreateTelerikNumericTextBox_43(__builder5, 917, 918, "uiVariantDuration", 919, 
                                                                                                                                                1000
            , 920, 
                                                                                                                                                              10 * 60000
            , 921, 
                                                                                                                 mVariantDuration
            , 922, Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Int32>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => mVariantDuration = __value, mVariantDuration)), 923, () => 
                                                                                                                                                                                                                                                     mVariantDuration
            );
            __builder5.CloseElement();
            __builder5.AddMarkupContent(924, "\r\n                  ");
            __builder5.OpenElement(925, "div");
            __builder5.AddAttribute(926, "class", "form-group");
            __builder5.AddMarkupContent(927, "<label for=\"uiVariantAudioOffset\"><b>Variant Audio Offset (in milliseconds):</b></label>\r\n                     ");
            __builder5.AddMarkupContent(928, "<small id=\"uiVariantAudioOffset\" class=\"form-text text-white-50\">Plays the audio file on a delay <i>after</i> the visual is played (<i>Math Reminder: 1 second = 1000ms</i>).</small>\r\n                     ");
            __Blazor.GIFBotBlazor.Client.Components.AnimationComponent.VariantFormTypeInference.CreateTelerikNumericTextBox_44(__builder5, 929, 930, "uiVariantAudioOffset", 931, 
                                                                                                                                                       0
            , 932, 
                                                                                                                                                     10 * 60000
            , 933, 
                                                                                                                mVariantAudioOffset
            , 934, Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Int32>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => mVariantAudioOffset = __value, mVariantAudioOffset)), 935, () => 
                                                                                                                                                                                                                                                               mVariantAudioOffset
            );
            __builder5.CloseElement();
            __builder5.AddMarkupContent(936, "\r\n                  ");
            __builder5.OpenElement(937, "div");
            __builder5.AddAttribute(938, "class", "container-fluid text-right p-3");
            __builder5.OpenElement(939, "button");
            __builder5.AddAttribute(940, "type", "button");
            __builder5.AddAttribute(941, "class", "btn btn-secondary p-1");
            __builder5.AddAttribute(942, "style", "background-color: #6c4872");
            __builder5.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(943, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, HandleAddNewVariant));
            __builder5.AddContent(944, "Add New Variant");
            __builder5.CloseElement();
            __builder5.CloseElement();
        }
        #pragma warning restore 1998
    }
}
namespace __Blazor.GIFBotBlazor.Client.Components.AnimationComponent
{
    internal static class VariantFormTypeInference
    {
        public static void CreateTelerikNumericTextBox_43<TValue>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, TValue __arg1, int __seq2, TValue __arg2, int __seq3, TValue __arg3, int __seq4, global::Microsoft.AspNetCore.Components.EventCallback<TValue> __arg4, int __seq5, global::System.Linq.Expressions.Expression<global::System.Func<TValue>> __arg5)
        {
        __builder.OpenComponent<Telerik.Blazor.Components.TelerikNumericTextBox<TValue>>(seq);
        __builder.AddAttribute(__seq0, "Id", __arg0);
        __builder.AddAttribute(__seq1, "Min", __arg1);
        __builder.AddAttribute(__seq2, "Max", __arg2);
        __builder.AddAttribute(__seq3, "Value", __arg3);
        __builder.AddAttribute(__seq4, "ValueChanged", __arg4);
        __builder.AddAttribute(__seq5, "ValueExpression", __arg5);
        __builder.CloseComponent();
        }
        public static void CreateTelerikNumericTextBox_44<TValue>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, TValue __arg1, int __seq2, TValue __arg2, int __seq3, TValue __arg3, int __seq4, global::Microsoft.AspNetCore.Components.EventCallback<TValue> __arg4, int __seq5, global::System.Linq.Expressions.Expression<global::System.Func<TValue>> __arg5)
        {
        __builder.OpenComponent<Telerik.Blazor.Components.TelerikNumericTextBox<TValue>>(seq);
        __builder.AddAttribute(__seq0, "Id", __arg0);
        __builder.AddAttribute(__seq1, "Min", __arg1);
        __builder.AddAttribute(__seq2, "Max", __arg2);
        __builder.AddAttribute(__seq3, "Value", __arg3);
        __builder.AddAttribute(__seq4, "ValueChanged", __arg4);
        __builder.AddAttribute(__seq5, "ValueExpression", __arg5);
        __builder.CloseComponent();
        }
    }
}
#pragma warning restore 1591
