using GIFBotBlazor.Client.HttpRepository;
using GIFBotBlazor.Shared;
using Microsoft.AspNetCore.Components;
using Radzen;
using Radzen.Blazor;

namespace GIFBotBlazor.Client.Components
{
    public partial class AnimationComponent
    {
    }
}
